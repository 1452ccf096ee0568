// Stand-in for System.ServiceProcess.ServiceController (the Windows service control manager),
// which Mono leaves unimplemented. Programs that query, start and stop Windows services reference
// this assembly instead of the framework's System.ServiceProcess.
//
// A service is installed when <dir>/<name>.service exists: its first line is the path of the
// service's exe, an optional second line its display name. <dir> is $SERVICES_DIR, else
// $RUN_DIR/services. Start runs the exe under mono-service with the lock file <dir>/<name>.lock;
// mono-service writes its process id there and removes the file when the service ends. The
// service runs while that file names a living process. Stop sends SIGTERM, which mono-service
// turns into the service's OnStop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		StartPending = 2,
		StopPending = 3,
		Running = 4,
		ContinuePending = 5,
		PausePending = 6,
		Paused = 7
	}

	public class ServiceController : IDisposable
	{
		private string mstrServiceName;
		private bool mblnStatusRead = false;
		private ServiceControllerStatus mStatus;

		public ServiceController(string name)
		{
			mstrServiceName = name;
		}

		public string ServiceName
		{
			get { return mstrServiceName; }
		}

		public string DisplayName
		{
			get
			{
				string[] larrLines = ReadServiceFile();
				return (larrLines.Length > 1 && larrLines[1].Trim().Length > 0) ? larrLines[1].Trim() : mstrServiceName;
			}
		}

		/// <summary>
		/// The status read at the first call or the last Refresh, as on Windows.
		/// </summary>
		public ServiceControllerStatus Status
		{
			get
			{
				if (!mblnStatusRead)
				{
					Refresh();
				}
				return mStatus;
			}
		}

		public static ServiceController[] GetServices()
		{
			List<ServiceController> llstServices = new List<ServiceController>();
			string lstrDir = ServicesDirectory();
			if (Directory.Exists(lstrDir))
			{
				foreach (string lstrFile in Directory.GetFiles(lstrDir, "*.service"))
				{
					llstServices.Add(new ServiceController(Path.GetFileNameWithoutExtension(lstrFile)));
				}
			}
			return llstServices.ToArray();
		}

		public void Refresh()
		{
			ReadServiceFile();
			mStatus = (RunningProcessId() > 0) ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
			mblnStatusRead = true;
		}

		public void Start()
		{
			string[] larrLines = ReadServiceFile();
			if (RunningProcessId() > 0)
			{
				throw new InvalidOperationException("Cannot start service " + mstrServiceName + " on computer '.'. An instance of the service is already running.");
			}
			string lstrExe = larrLines[0].Trim();
			if (!File.Exists(lstrExe))
			{
				throw new InvalidOperationException("Cannot start service " + mstrServiceName + " on computer '.'. The system cannot find the file " + lstrExe + ".");
			}
			ProcessStartInfo lpsi = new ProcessStartInfo("mono-service",
				"\"-l:" + LockFile() + "\" \"-d:" + Path.GetDirectoryName(Path.GetFullPath(lstrExe)) + "\" \"" + lstrExe + "\"");
			lpsi.UseShellExecute = false;
			Process lprc = Process.Start(lpsi);
			// mono-service forks the service into the background and returns.
			lprc.WaitForExit();
			lprc.Dispose();
		}

		public void Stop()
		{
			ReadServiceFile();
			int lintPid = RunningProcessId();
			if (lintPid <= 0)
			{
				throw new InvalidOperationException("Cannot stop " + mstrServiceName + " service on computer '.'. The service has not been started.");
			}
			Process lprc = Process.Start(new ProcessStartInfo("kill", "-TERM " + lintPid) { UseShellExecute = false });
			lprc.WaitForExit();
			lprc.Dispose();
		}

		public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
		{
			DateTime ldtEnd = DateTime.Now + timeout;
			Refresh();
			while (mStatus != desiredStatus)
			{
				if (DateTime.Now >= ldtEnd)
				{
					throw new System.TimeoutException("Time out has expired and the operation has not been completed.");
				}
				Thread.Sleep(250);
				Refresh();
			}
		}

		public void Close()
		{
		}

		public void Dispose()
		{
		}

		private static string ServicesDirectory()
		{
			string lstrDir = Environment.GetEnvironmentVariable("SERVICES_DIR");
			if (string.IsNullOrEmpty(lstrDir))
			{
				lstrDir = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? ".", "services");
			}
			return lstrDir;
		}

		private string LockFile()
		{
			return Path.Combine(ServicesDirectory(), mstrServiceName + ".lock");
		}

		/// <summary>
		/// The installed service's record; an unknown name throws as the service manager does.
		/// </summary>
		private string[] ReadServiceFile()
		{
			string lstrFile = Path.Combine(ServicesDirectory(), mstrServiceName + ".service");
			if (!File.Exists(lstrFile))
			{
				throw new InvalidOperationException("Service " + mstrServiceName + " was not found on computer '.'.");
			}
			return File.ReadAllLines(lstrFile);
		}

		/// <summary>
		/// The process id in the lock file when that process lives, else 0.
		/// </summary>
		private int RunningProcessId()
		{
			int lintPid;
			if (!File.Exists(LockFile()) || !int.TryParse(File.ReadAllText(LockFile()).Trim(), out lintPid))
			{
				return 0;
			}
			return Directory.Exists("/proc/" + lintPid) ? lintPid : 0;
		}
	}
}
