// Stand-in for IWshRuntimeLibrary (the Windows Script Host shell object): CreateShortcut and the shortcut's
// TargetPath/Description/Save. Save writes the shortcut file at its path as "key=value" lines (no Windows .lnk
// binary format); an existing shortcut is read back when created again, as the shell does.
using System.IO;
using System.Text;
namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string FullName { get; }
		string TargetPath { get; set; }
		string Arguments { get; set; }
		string Description { get; set; }
		string WorkingDirectory { get; set; }
		void Save();
	}

	public interface IWshShell { object CreateShortcut(string PathLink); }
	public interface WshShell : IWshShell { }

	public class WshShellClass : WshShell
	{
		public object CreateShortcut(string PathLink) { return new WshShortcut(PathLink); }
	}

	public class WshShortcut : IWshShortcut
	{
		public string FullName { get; private set; }
		public string TargetPath { get; set; }
		public string Arguments { get; set; }
		public string Description { get; set; }
		public string WorkingDirectory { get; set; }

		public WshShortcut(string lstrPath)
		{
			FullName = lstrPath;
			if (!File.Exists(lstrPath)) return;
			foreach (string l in File.ReadAllLines(lstrPath))
			{
				int i = l.IndexOf('=');
				if (i < 0) continue;
				string v = l.Substring(i + 1);
				switch (l.Substring(0, i))
				{
					case "TargetPath": TargetPath = v; break;
					case "Arguments": Arguments = v; break;
					case "Description": Description = v; break;
					case "WorkingDirectory": WorkingDirectory = v; break;
				}
			}
		}

		public void Save()
		{
			StringBuilder sb = new StringBuilder("[Shortcut]\n");
			sb.Append("TargetPath=").Append(TargetPath).Append('\n');
			sb.Append("Arguments=").Append(Arguments).Append('\n');
			sb.Append("Description=").Append(Description).Append('\n');
			sb.Append("WorkingDirectory=").Append(WorkingDirectory).Append('\n');
			File.WriteAllText(FullName, sb.ToString());
		}
	}
}
