/*
 * Holds file-system and registry helpers: copying directory trees, deleting a tree, copying a file
 * into the Windows system folder, and adding an Explorer context-menu command for all files.
 * CopyDirectory and CopyDirectoryAs recurse through subfolders and use CopyFiles to overwrite
 * files already at the target. Several methods catch and discard every exception, so callers get
 * no sign of failure.
 */
using System;

namespace sysaVo
{
	internal class myMisc
	{

		public				void					CreateDirectory(string lstrDirNmPath)
		{
			System.IO.Directory.CreateDirectory(lstrDirNmPath);
		}
		/// <summary>
		/// Copies lstrSrcDir into lstrTargetDir as a subfolder with its own name, so copying
		/// C:\a\src to D:\out yields D:\out\src. A missing source does nothing.
		/// </summary>
		public		static	void					CopyDirectory(string lstrSrcDir, string lstrTargetDir)
		{
			if (System.IO.Directory.Exists(lstrSrcDir))
			{
				System.IO.DirectoryInfo			targetDir;
				System.IO.DirectoryInfo			di;
				System.IO.DirectoryInfo[]		SubDirs;
				int								i;

				targetDir						= System.IO.Directory.CreateDirectory(lstrTargetDir);
				di								= new System.IO.DirectoryInfo(lstrSrcDir);
				// Creates the destination subfolder named after the source folder.
				targetDir						= System.IO.Directory.CreateDirectory(targetDir.FullName + "\\" + di.Name);
				CopyFiles(lstrSrcDir, targetDir.FullName);
				SubDirs							= di.GetDirectories();
				for (i = 0; i < SubDirs.Length; i ++)
				{
					// Each child folder is copied into the folder just created, so the recursion
					// rebuilds the nesting.
					CopyDirectory(SubDirs[i].FullName, targetDir.FullName);
				}
			}
		}
		/// <summary>
		/// Works like CopyDirectory, but the top-level copy is named lstrName. Deeper folders keep
		/// their own names because the recursion calls CopyDirectory.
		/// </summary>
		static		public void					CopyDirectoryAs(string lstrSrcDir, string lstrTargetDir, string lstrName)
		{
			if (System.IO.Directory.Exists(lstrSrcDir))
			{
				System.IO.DirectoryInfo			targetDir;
				System.IO.DirectoryInfo			di;
				System.IO.DirectoryInfo[]		SubDirs;
				int								i;

				targetDir						= System.IO.Directory.CreateDirectory(lstrTargetDir);
				di								= new System.IO.DirectoryInfo(lstrSrcDir);
				targetDir						= System.IO.Directory.CreateDirectory(targetDir.FullName + "\\" + lstrName);
				CopyFiles(lstrSrcDir, targetDir.FullName);
				SubDirs							= di.GetDirectories();
				for (i = 0; i < SubDirs.Length; i ++)
				{
					CopyDirectory(SubDirs[i].FullName, targetDir.FullName);
				}
			}
		}
		static 	public	void					CopyFiles(string lstrSrcDir, string lstrTargetDir)
		{
			// Lists only the files directly in lstrSrcDir; the callers handle subfolders.
			string[]					lstrFiles			= System.IO.Directory.GetFiles(lstrSrcDir);
			int							j;

			for (j = 0; j < lstrFiles.Length; j ++)
			{
				System.IO.FileInfo			fi				= new System.IO.FileInfo(lstrFiles[j].ToString());
				string						lstrFileName	= fi.Name;
				if (System.IO.File.Exists(lstrTargetDir + "\\" +  lstrFileName))
				{
					// Resetting the attributes to Normal, which clears read-only, lets CopyTo
					// overwrite the existing file.
					System.IO.File.SetAttributes(lstrTargetDir + "\\" + lstrFileName, System.IO.FileAttributes.Normal);
				}
				fi.CopyTo(lstrTargetDir + "\\" + lstrFileName, true);
			}
		}
		public		static void					DeleteDirectory(string lstrDir)
		{
			try
			{
				// Deletes recursively; any error, such as a missing folder, is swallowed.
				System.IO.Directory.Delete(lstrDir, true);
			}
			catch
			{}
		}
		public		static		void			myCopyFile(string lstrFile, string Flag, bool lbolRegister)
		{
			try
			{
				// Only the value "system32", in any letter case, does anything; other Flag values
				// return silently.
				if (Flag.ToLower() == "system32")
				{
					System.Text.StringBuilder			lsbCommonAppLocation		= new System.Text.StringBuilder(2000);  
					string								lstrWindowsSystem32Folder	= null; 
					int									i;
					// Fills the StringBuilder with the path of shell folder 36, and "\\system32"
					// is appended to it below.
					myRegistry.SHGetSpecialFolderPath(System.IntPtr.Zero, 
													  lsbCommonAppLocation, 
													  36, 
													  false); 

					i												= 4;

					if (i == 4)
					{
						lstrWindowsSystem32Folder					= lsbCommonAppLocation + "\\system32";
					}
					else
					{
						lstrWindowsSystem32Folder					= lsbCommonAppLocation + "\\syswow64";
					}

					if (System.IO.File.Exists(lstrFile))
					{
						System.IO.FileInfo							myFileInfo	= new System.IO.FileInfo(lstrFile);
						// A file of the same name already in the folder is left untouched, and no
						// registration happens in that case either.
						if (!System.IO.File.Exists(lstrWindowsSystem32Folder + "\\" + myFileInfo.Name))
						{
							System.IO.File.Copy(lstrFile, lstrWindowsSystem32Folder + "\\" + myFileInfo.Name);
							if (lbolRegister)
							{
								// Registers only a freshly copied file, and only when lbolRegister
								// is set.
								myRegistry.Register(lstrWindowsSystem32Folder + "\\" + myFileInfo.Name);
							}
						}
					}
				}
			}
			catch
			{}
		}
		public				void					AddIntoTheContextMenu(
		string							lstrProgramNmPath,
		string							lstrDisplay)
		{
			try
			{	
				// The "*" key under HKEY_CLASSES_ROOT applies to every file type; it is opened for
				// writing.
				Microsoft.Win32.RegistryKey	rlocal					=  Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("*",true);
				// The lstrDisplay key name is the verb text that Explorer shows in the menu.
				Microsoft.Win32.RegistryKey rSubKey					= rlocal.CreateSubKey("Shell\\" + lstrDisplay + "\\Command");
				// The default value is the quoted program path followed by "%1", which Explorer
				// replaces with the clicked file's path.
				rSubKey.SetValue(null, "\"" + lstrProgramNmPath + "\" \"%1\"");
				rSubKey.Close() ;
				rlocal.Close();
		
			}
			catch(Exception )
			{
			}
		}
	}

}
