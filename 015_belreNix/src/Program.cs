/*
 * Installs or removes an Office COM add-in from the command line. Main reads the action and
 * folders from its arguments. In a 64-bit process it then finds the first App Paths entry for
 * Word, Excel, Outlook or PowerPoint and passes that executable to GetBitness, which reads the
 * machine type from its PE header, to set officeBit. On install it copies each file from the
 * deploy kit's files folder, registers oitAddin.dll through RegisterAsm and writes AddIns keys;
 * any other action calls UnRegisterAsm and deletes those keys. officeBit must be settled before
 * either call, since it picks both the regasm.exe launched and the registry branch used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace belreNix
{
    class Program
    {
        /// <summary>
        /// Starts at 32 and stays 32 in a 32-bit process, or when no App Paths key or Path value is
        /// found. Main sets it to 64 whenever GetBitness returns anything other than "i386",
        /// including "Unknown" and "Invalid image".
        /// </summary>
        static public int officeBit = 32;
        /// <summary>
        /// Assigned only when Main receives exactly three arguments; the install branch reads it to
        /// locate the files subfolder.
        /// </summary>
        static public String DeployKitLoc; 
        static public String InstallLoc; 
        static public String Action;
         
        /// <summary>
        /// Returns a label for the machine field of a PE image's COFF header. FileMode.Open throws
        /// if the file does not exist, so callers must pass a full path to an existing file. The
        /// file is only read, and the using block closes the stream on every return path.
        /// </summary>
        static public String GetBitness(String strFile)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(strFile, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                // ReadUInt16 is little-endian, so 0x5A4D matches the bytes M then Z at offset 0;
                // anything else is reported as "Invalid image".
                if (reader.ReadUInt16() == 0x5A4D)
                {
                    // MZ header, find the PE signature from location 0x3C
                    fs.Position = 60;
                    // The four bytes at 0x3C give the file offset of the PE signature; for example
                    // a value of 0x80 puts the signature at 0x80.
                    uint ofs = reader.ReadUInt32();

                    // Seek to the PE; signature should be PE\0\0
                    fs.Position = (Int64)(ofs + 4);
                    // The machine field is the first two bytes after the four-byte signature, so
                    // with an offset of 0x80 it is read at 0x84. The signature bytes themselves
                    // are not checked.
                    UInt16 machineType = reader.ReadUInt16();
                    switch (machineType)
                    {
                        case 0x8664: // AMD64
                            return "AMD64";
                        case 0x014C: // intel 386
                            return "i386";
                        case 0x0200: // IA64
                            return "IA64";
                        // Any other machine value, such as an ARM image, lands here, and Main then
                        // treats it as 64-bit Office.
                        default:
                            return "Unknown";

                    }
                }
                else
                {
                    return "Invalid image";
                }
            }
        }

        /// <summary>
        /// Launches regasm.exe to register the assembly for COM with /codebase and to export a type
        /// library. The type library is named from the file name up to its first dot:
        /// "C:\\x\\oitAddin.dll" gives "oitAddin.tlb", and "a.b.dll" would give "a.tlb". officeBit
        /// must already be set, because it selects the regasm.exe to run.
        /// </summary>
        public static void RegisterAsm(string lstrFileNmPath)
        {
            FileInfo fi = new FileInfo(lstrFileNmPath);
            string fName = fi.Name;
            string[] arrfName = fName.Split('.');

            // If neither "windir" nor "WINDIR" is present, sysWinDir stays null and the ToString
            // call below throws NullReferenceException.
            Object sysWinDir = Environment.GetEnvironmentVariables()["windir"];

            if (sysWinDir == null)
            {
                sysWinDir = Environment.GetEnvironmentVariables()["WINDIR"];
            }

            // 32 selects the 32-bit .NET 2.0 regasm under Framework, and 64 selects the 64-bit
            // .NET 4.0 regasm under Framework64. The two cases therefore register under different
            // runtime versions as well as different bitness.
            if (officeBit == 32)
            {
                Process p = Process.Start(sysWinDir.ToString() + "\\Microsoft.NET\\Framework\\v2.0.50727\\regasm.exe", "/silent \"" + lstrFileNmPath + "\" /tlb:" + arrfName[0] + ".tlb /codebase \"" + lstrFileNmPath + "\"");
                // Blocks until regasm finishes, so the registration is in place before Main writes
                // the AddIns keys. The exit code is not inspected, so a failed registration goes
                // unreported.
                p.WaitForExit();
            }
            else
            {
                Process p = Process.Start(sysWinDir.ToString() + "\\Microsoft.NET\\Framework64\\v4.0.30319\\regasm.exe", "/silent \"" + lstrFileNmPath + "\" /tlb:" + arrfName[0] + ".tlb /codebase \"" + lstrFileNmPath + "\"");
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Mirrors RegisterAsm with /unregister and picks the same regasm.exe through officeBit. It
        /// must see the same officeBit that was used at install time to undo the matching
        /// registration.
        /// </summary>
        public static void UnRegisterAsm(string lstrFileNmPath)
        {
            FileInfo fi = new FileInfo(lstrFileNmPath);

            string fName = fi.Name;
            string[] arrfName = fName.Split('.');
            Object sysWinDir = Environment.GetEnvironmentVariables()["windir"];

            if (sysWinDir == null)
            {
                sysWinDir = Environment.GetEnvironmentVariables()["WINDIR"];
            }

            if (officeBit == 32)
            {
                Process p = Process.Start(sysWinDir.ToString() + "\\Microsoft.NET\\Framework\\v2.0.50727\\regasm.exe", "/unregister /silent \"" + lstrFileNmPath + "\"");
                p.WaitForExit();
            }
            else
            {
                Process p = Process.Start(sysWinDir.ToString() + "\\Microsoft.NET\\Framework64\\v4.0.30319\\regasm.exe", "/unregister /silent \"" + lstrFileNmPath + "\"");
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Expects "install" (any casing), the deploy kit folder and the install folder. For any
        /// other action, the action and install folder are enough.
        /// </summary>
        static void Main(string[] args)
        {
            // Check for parameter(s) passed to installer 
            if (args.Length == 3)
               {
                // Three parameters: action type, the deploy kit folder and the install folder
                Action      = args[0];
                DeployKitLoc  = args[1];
                InstallLoc  = args[2];
               } 
            else
               {
                // Any argument count other than three is read as action plus install folder. With
                // fewer than two arguments this indexing throws IndexOutOfRangeException.
                Action = args[0];
                InstallLoc = args[1];
               }

            RegistryKey checkKey, checkKey64;
            RegistryKey checkKey32b, checkKey64b;
            RegistryKey checkKey32c, checkKey64c;
            RegistryKey checkKey32d, checkKey64d;
            // A 4-byte pointer means a 32-bit process, which can only host 32-bit Office. Here the
            // App Paths probing is skipped and officeBit stays 32.
            if (System.IntPtr.Size == 4)
               {
                   officeBit = 32;
               }
            else
            {
                // A 64-bit process reads the native 64-bit registry view. The four keys are opened
                // together, but the else-if chain below inspects only the first non-null one, in
                // the order Word, Excel, Outlook, PowerPoint.
                checkKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\WinWord.exe");
                checkKey64 = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\Excel.exe");
                checkKey32b = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\Outlook.exe");
                checkKey64b = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\powerpnt.exe");
                if (checkKey != null || checkKey64 != null || checkKey32b != null || checkKey64b != null)
                {
                    if (checkKey != null)
                    {
                        String psInstallLocWin32;

                        // Word
                        Object objvIR32 = checkKey.GetValue("Path");
                        if (objvIR32 != null)
                        {
                            // The Path value is concatenated directly with the executable name, so
                            // it must end with a backslash. Otherwise GetBitness opens a file that
                            // does not exist and throws.
                            psInstallLocWin32 = objvIR32.ToString() + "WinWord.exe";
                            String bitness = GetBitness(psInstallLocWin32);
                            // Only "i386" maps to 32. For example, a 64-bit winword.exe returns
                            // "AMD64" and sets officeBit to 64, and an unreadable header also sets
                            // 64.
                            if (bitness == "i386")
                            {
                                officeBit = 32;
                            }
                            else
                            {
                                officeBit = 64;
                            }
                        }
                        // Closes only the key that was inspected.
                        checkKey.Close();
                    }
                    else if (checkKey64 != null)
                    {
                        String psInstallLocWin64;

                        // Excel
                        Object objvIR32 = checkKey64.GetValue("Path");
                        if (objvIR32 != null)
                        {
                            psInstallLocWin64 = objvIR32.ToString() + "Excel.exe";
                            String bitness = GetBitness(psInstallLocWin64);
                            if (bitness == "i386")
                            {
                                officeBit = 32;
                            }
                            else
                            {
                                officeBit = 64;
                            }
                        }
                        checkKey64.Close();
                    }
                    else if (checkKey32b != null)
                    {
                        String psInstallLocWin32;

                        Object objvIR32 = checkKey32b.GetValue("Path");
                        if (objvIR32 != null)
                        {
                            psInstallLocWin32 = objvIR32.ToString() + "Outlook.exe";
                            String bitness = GetBitness(psInstallLocWin32);
                            if (bitness == "i386")
                            {
                                officeBit = 32;
                            }
                            else
                            {
                                officeBit = 64;
                            }
                        }
                        checkKey32b.Close();
                    }
                    else if (checkKey64b != null)
                    {
                        String psInstallLocWin64;

                        Object objvIR32 = checkKey64b.GetValue("Path");
                        if (objvIR32 != null)
                        {
                            psInstallLocWin64 = objvIR32.ToString() + "powerpnt.exe";
                            String bitness = GetBitness(psInstallLocWin64);
                            if (bitness == "i386")
                            {
                                officeBit = 32;
                            }
                            else
                            {
                                officeBit = 64;
                            }
                        }
                        checkKey64b.Close();
                    }
                }
                else
                {
                    // 32 bit version of Office may be installed on 64 bit OS:
                    checkKey32c = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\WinWord.exe");
                    checkKey32d = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Excel.exe");
                    checkKey64c = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\Outlook.exe");
                    checkKey64d = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\powerpnt.exe");
                    if (checkKey32c != null || checkKey32d != null || checkKey64c != null || checkKey64d != null)
                    {
                        if (checkKey32c != null)
                        {
                            String psInstallLocWin32;

                            // Word
                            Object objvIR32 = checkKey32c.GetValue("Path");
                            if (objvIR32 != null)
                            {
                                psInstallLocWin32 = objvIR32.ToString() + "WinWord.exe";
                                // The bitness still comes from the binary itself, not from where
                                // the key was found. A Wow6432Node entry pointing at a 64-bit
                                // image would still set 64.
                                String bitness = GetBitness(psInstallLocWin32);
                                if (bitness == "i386")
                                {
                                    officeBit = 32;
                                }
                                else
                                {
                                    officeBit = 64;
                                }
                            }
                            checkKey32c.Close();
                        }
                            else if (checkKey32d != null)
                            {
                                String psInstallLocWin64;

                                // Excel
                                Object objvIR32 = checkKey32d.GetValue("Path");
                                if (objvIR32 != null)
                                {
                                    psInstallLocWin64 = objvIR32.ToString() + "Excel.exe";
                                    String bitness = GetBitness(psInstallLocWin64);
                                    if (bitness == "i386")
                                    {
                                        officeBit = 32;
                                    }
                                    else
                                    {
                                        officeBit = 64;
                                    }
                                }
                                checkKey32d.Close();
                            }
                            else if (checkKey64c != null)
                            {
                                String psInstallLocWin32;

                                Object objvIR32 = checkKey64c.GetValue("Path");
                                if (objvIR32 != null)
                                {
                                    psInstallLocWin32 = objvIR32.ToString() + "Outlook.exe";
                                    String bitness = GetBitness(psInstallLocWin32);
                                    if (bitness == "i386")
                                    {
                                        officeBit = 32;
                                    }
                                    else
                                    {
                                        officeBit = 64;
                                    }
                                }
                                checkKey64c.Close();
                            }
                            else if (checkKey64d != null)
                            {
                                String psInstallLocWin64;

                                Object objvIR32 = checkKey64d.GetValue("Path");
                                if (objvIR32 != null)
                                {
                                    psInstallLocWin64 = objvIR32.ToString() + "powerpnt.exe";
                                    String bitness = GetBitness(psInstallLocWin64);
                                    if (bitness == "i386")
                                    {
                                        officeBit = 32;
                                    }
                                    else
                                    {
                                        officeBit = 64;
                                    }
                                }
                                checkKey64d.Close();
                            }
                        }
                    }
                }


            // DeployKit/DLLs Installer
            DirectoryInfo di = new DirectoryInfo(InstallLoc);


              // INSTALL:
              if (Action.ToLower() == "install")
                {
                 // Copy files, and register .dll files.
                 DirectoryInfo diWin7_64 = new DirectoryInfo(DeployKitLoc + "\\files");
                 // Lists only top-level files of the files subfolder. It throws
                 // DirectoryNotFoundException if that folder is absent.
                 FileInfo[] ffWin7_64 = diWin7_64.GetFiles();
                 for (int i = 0; i < ffWin7_64.Length; i++)
                     {
                         try
                         {
                             // CopyTo without an overwrite flag throws if the target exists, so
                             // any existing copy is removed first. File.Delete is a no-op for a
                             // missing file. Other failures, such as a locked file, are swallowed
                             // here, and the CopyTo that follows then throws.
                             File.Delete(di.FullName + "\\" + ffWin7_64[i].Name);
                         }
                         catch { }
                             ffWin7_64[i].CopyTo(di.FullName + "\\" + ffWin7_64[i].Name);
                         // The name comparison ignores case. Registration runs as soon as
                         // oitAddin.dll itself is copied, so files that GetFiles returns after it
                         // may not yet be in the install folder when regasm runs.
                         if (ffWin7_64[i].Name.ToLower() == "oitAddin.dll".ToLower())
                         {
                             RegisterAsm(di.FullName + "\\" + ffWin7_64[i].Name);

                             // A 32-bit process, or a 64-bit process with 64-bit Office, writes to
                             // the plain SOFTWARE path; in a 32-bit process Windows registry
                             // redirection maps that into the 32-bit view. Only a 64-bit process
                             // with 32-bit Office, for example officeBit 32 after a Wow6432Node
                             // hit, takes the else branch.
                             if (System.IntPtr.Size == 4 || officeBit == 64)
                             {
                                 // CreateSubKey opens the key if it already exists, so a reinstall
                                 // overwrites the three values instead of failing.
                                 RegistryKey WordKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office\\Word\\AddIns\\meldeNia.Connect");
                                 WordKey.SetValue("Description", "meldeNia");
                                 WordKey.SetValue("FriendlyName", "meldeNia");
                                 // A LoadBehavior of 3 makes Office load the add-in at startup and
                                 // treat it as connected.
                                 WordKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                 WordKey.Close();

                                 RegistryKey ExcelKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office\\Excel\\AddIns\\meldeNia.Connect");
                                 ExcelKey.SetValue("Description", "meldeNia");
                                 ExcelKey.SetValue("FriendlyName", "meldeNia");
                                 ExcelKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                 ExcelKey.Close();

                                 RegistryKey OutlookKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office\\Outlook\\AddIns\\meldeNia.Connect");
                                 OutlookKey.SetValue("Description", "meldeNia");
                                 OutlookKey.SetValue("FriendlyName", "meldeNia");
                                 OutlookKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                 OutlookKey.Close();

                                 RegistryKey PowerPointKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office\\PowerPoint\\AddIns\\meldeNia.Connect");
                                 PowerPointKey.SetValue("Description", "meldeNia");
                                 PowerPointKey.SetValue("FriendlyName", "meldeNia");
                                 PowerPointKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                 PowerPointKey.Close();

                             }
                             else{
                                    // A 64-bit process is not redirected, so it names Wow6432Node
                                    // explicitly for 32-bit Office to find the keys.
                                    RegistryKey WordKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Word\\AddIns\\meldeNia.Connect");
                                    WordKey.SetValue("Description", "meldeNia");
                                    WordKey.SetValue("FriendlyName", "meldeNia");
                                    WordKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                    WordKey.Close();

                                    RegistryKey ExcelKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Excel\\AddIns\\meldeNia.Connect");
                                    ExcelKey.SetValue("Description", "meldeNia");
                                    ExcelKey.SetValue("FriendlyName", "meldeNia");
                                    ExcelKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                    ExcelKey.Close();

                                    RegistryKey OutlookKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Outlook\\AddIns\\meldeNia.Connect");
                                    OutlookKey.SetValue("Description", "meldeNia");
                                    OutlookKey.SetValue("FriendlyName", "meldeNia");
                                    OutlookKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                    OutlookKey.Close();

                                    RegistryKey PowerPointKey = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\PowerPoint\\AddIns\\meldeNia.Connect");
                                    PowerPointKey.SetValue("Description", "meldeNia");
                                    PowerPointKey.SetValue("FriendlyName", "meldeNia");
                                    PowerPointKey.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                                    PowerPointKey.Close();                             
                             
                             }
                         }

                     }
                }              
              else
                 {
                   // Every action other than "install" ends up here. The DLL path is fixed to
                   // oitAddin.dll in the install folder, and the copied files themselves are left
                   // on disk.
                   UnRegisterAsm(di.FullName + "\\oitAddin.dll");
                   
                   // Uses the same branch rule as install, so the keys written there are the ones
                   // removed here, provided Office bitness has not changed in between.
                   if (System.IntPtr.Size == 4 || officeBit == 64)
                         {
                           // Passing false makes a missing key a no-op instead of an exception, so
                           // uninstalling twice or after a partial install does not fail.
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Microsoft\\Office\\Word\\AddIns\\meldeNia.Connect",false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Microsoft\\Office\\Excel\\AddIns\\meldeNia.Connect",false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Microsoft\\Office\\Outlook\\AddIns\\meldeNia.Connect",false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Microsoft\\Office\\PowerPoint\\AddIns\\meldeNia.Connect", false);
                         }
                   else{
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Word\\AddIns\\meldeNia.Connect",false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Excel\\AddIns\\meldeNia.Connect", false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\Outlook\\AddIns\\meldeNia.Connect", false);
                           Registry.LocalMachine.DeleteSubKey("SOFTWARE\\Wow6432Node\\Microsoft\\Office\\PowerPoint\\AddIns\\meldeNia.Connect", false);
                       }
                
                 }
 
            }
        }
}
