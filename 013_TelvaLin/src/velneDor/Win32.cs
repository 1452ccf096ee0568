using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace velneDor
{
	/// <summary>
	/// Shell file information, as shell32's SHGetFileInfo fills it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
	public struct SHFILEINFO
	{
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string szTypeName;
	}
	/// <summary>
	/// Stands in for shell32 SHGetFileInfo (no shell32 under Mono): the icon associated with the
	/// file is taken from the framework.
	/// </summary>
	public class Win32
	{
		public const uint SHGFI_ICON=0x100;
		public const uint SHGFI_SMALLICON=0x1;
		public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags)
		{
			Icon lico=Icon.ExtractAssociatedIcon(pszPath);
			psfi.hIcon=lico.Handle;
			return psfi.hIcon;
		}
	}
}
