using System;
using System.Diagnostics;

namespace TrdInfConfigurator
{
	/// <summary>
	/// Single-instance support for Main: finds an earlier running copy of this program.
	/// </summary>
	public class ProcessUtils
	{
		/// <summary>
		/// True when another process runs the same program (same process name) as this one.
		/// </summary>
		public static bool ThisProcessIsAlreadyRunning()
		{
			return (GetPreviousInstance() != null);
		}

		/// <summary>
		/// Brings the earlier instance's window, found by its title, to the front. Windows does this
		/// through user32; Mono on X11 has no call that raises another process's window, so here the
		/// earlier instance is only looked up and its window is left as it is.
		/// </summary>
		public static void SetFocusToPreviousInstance(string lstrWindowTitle)
		{
			Process lprcPrevious = GetPreviousInstance();
			if (lprcPrevious != null && lprcPrevious.MainWindowTitle == lstrWindowTitle) {
				lprcPrevious.Refresh();
			}
		}

		private static Process GetPreviousInstance()
		{
			Process lprcCurrent = Process.GetCurrentProcess();
			foreach (Process lprc in Process.GetProcessesByName(lprcCurrent.ProcessName)) {
				if (lprc.Id != lprcCurrent.Id) {
					return lprc;
				}
			}
			return null;
		}
	}
}
