using System;

namespace selriLor
{
	internal class myMisc
	{
		/// <summary>
		/// Copies the contents of the source folder into the target folder (not nested, unlike
		/// sysaVo's CopyDirectory), overwriting files. A missing source does nothing.
		/// </summary>
		public		static	void					CopyDirectory2(string lstrSrcDir, string lstrTargetDir)
		{
			if (System.IO.Directory.Exists(lstrSrcDir))
			{
				System.IO.DirectoryInfo			di;
				int								i;

				System.IO.Directory.CreateDirectory(lstrTargetDir);
				di								= new System.IO.DirectoryInfo(lstrSrcDir);
				System.IO.FileInfo[]			Files = di.GetFiles();
				for (i = 0; i < Files.Length; i ++)
				{
					Files[i].CopyTo(lstrTargetDir + "\\" + Files[i].Name, true);
				}
				System.IO.DirectoryInfo[]		SubDirs = di.GetDirectories();
				for (i = 0; i < SubDirs.Length; i ++)
				{
					CopyDirectory2(SubDirs[i].FullName, lstrTargetDir + "\\" + SubDirs[i].Name);
				}
			}
		}
		/// <summary>
		/// Empties the folder but keeps it. Files that cannot be deleted are left.
		/// </summary>
		public		static	void					CleanupDirectory(string lstrDir)
		{
			if (System.IO.Directory.Exists(lstrDir))
			{
				System.IO.DirectoryInfo			di = new System.IO.DirectoryInfo(lstrDir);
				foreach (System.IO.FileInfo fi in di.GetFiles())
				{
					try { fi.Attributes = System.IO.FileAttributes.Normal; fi.Delete(); }
					catch {}
				}
				foreach (System.IO.DirectoryInfo sdi in di.GetDirectories())
				{
					DeleteDirectory(sdi.FullName);
				}
			}
		}
		public		static void					DeleteDirectory(string lstrDir)
		{
			try
			{
				System.IO.Directory.Delete(lstrDir, true);
			}
			catch
			{}
		}
	}
}
