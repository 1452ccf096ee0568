// Stand-in for WMI (System.Management), which Mono leaves unimplemented. Programs reference this assembly instead
// of the framework's. The repository is a folder ($WMI_DIR, else $RUN_DIR/wmi): <Class>/<instance>.txt, one
// "Property=Value" line each. Win32_OperatingSystem, when no file is there, is this machine (Caption from
// /etc/os-release). Methods: Win32_Printer.SetDefaultPrinter (Default=TRUE on that printer only).
// Queries: "SELECT ... FROM <Class> [WHERE <Property>='<value>']"; object paths: "<Class>.<Property>='<value>'".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message) { }
	}

	public class ObjectQuery
	{
		public string QueryString;
		public ObjectQuery() { }
		public ObjectQuery(string query) { QueryString = query; }
	}

	public class PropertyData
	{
		public string Name { get; internal set; }
		public object Value { get; set; }
	}

	public class PropertyDataCollection : IEnumerable
	{
		internal Dictionary<string, PropertyData> mItems = new Dictionary<string, PropertyData>(StringComparer.OrdinalIgnoreCase);
		public PropertyData this[string propertyName]
		{
			get
			{
				PropertyData p;
				if (!mItems.TryGetValue(propertyName, out p)) throw new ManagementException("Not found");
				return p;
			}
		}
		public int Count { get { return mItems.Count; } }
		internal void Set(string n, object v) { mItems[n] = new PropertyData { Name = n, Value = v }; }
		public IEnumerator GetEnumerator() { return mItems.Values.GetEnumerator(); }
	}

	public class ManagementBaseObject : IDisposable
	{
		public PropertyDataCollection Properties { get; } = new PropertyDataCollection();
		public object this[string propertyName] { get { return Properties[propertyName].Value; } set { Properties.Set(propertyName, value); } }
		public void Dispose() { }
	}

	public class ManagementObject : ManagementBaseObject
	{
		internal string mClass, mFile;

		public ManagementObject() { }

		/// <summary>Binds to the instance the path names; a missing one throws "Not found" when used.</summary>
		public ManagementObject(string path)
		{
			Match m = Regex.Match(path, @"^\s*(\w+)\.(\w+)\s*=\s*(?:'((?:\\.|[^'])*)'|""((?:\\.|[^""])*)"")\s*$");
			if (!m.Success) throw new ArgumentException("Invalid object path " + path);
			mClass = m.Groups[1].Value;
			string lstrKey = m.Groups[2].Value;
			string lstrValue = Regex.Unescape(m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value);
			foreach (ManagementObject o in Repository.Instances(mClass))
			{
				if (string.Equals(Convert.ToString(o[lstrKey]), lstrValue, StringComparison.OrdinalIgnoreCase)) { mFile = o.mFile; foreach (PropertyData p in o.Properties) Properties.Set(p.Name, p.Value); }
			}
		}

		public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
		{
			if (mFile == null) throw new ManagementException("Not found");
			ManagementBaseObject lret = new ManagementBaseObject();
			if (mClass.Equals("Win32_Printer", StringComparison.OrdinalIgnoreCase) && methodName == "SetDefaultPrinter")
			{
				foreach (ManagementObject o in Repository.Instances(mClass))
				{
					o["Default"] = o.mFile == mFile ? "TRUE" : "FALSE";
					Repository.Save(o);
				}
				lret["ReturnValue"] = (uint)0;
				return lret;
			}
			throw new ManagementException("Invalid method " + methodName);
		}
	}

	public class InvokeMethodOptions { }

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		internal List<ManagementObject> mItems = new List<ManagementObject>();
		public int Count { get { return mItems.Count; } }
		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
		public void Dispose() { }
	}

	public class ManagementObjectSearcher : IDisposable
	{
		public ObjectQuery Query { get; set; }
		public ManagementObjectSearcher() { }
		public ManagementObjectSearcher(string queryString) { Query = new ObjectQuery(queryString); }

		public ManagementObjectCollection Get()
		{
			// The pattern is not anchored and only takes a first WHERE condition of the form
			// Property='value'. Anything after that condition, such as AND clauses, is ignored. A
			// condition in double quotes or with another operator leaves the optional group
			// unmatched, so every instance of the class is returned. WMI would apply such
			// conditions or reject the query.
			Match m = Regex.Match(Query.QueryString, @"from\s+(\w+)(?:\s+where\s+(\w+)\s*=\s*'([^']*)')?", RegexOptions.IgnoreCase);
			if (!m.Success) throw new ManagementException("Invalid query");
			ManagementObjectCollection c = new ManagementObjectCollection();
			foreach (ManagementObject o in Repository.Instances(m.Groups[1].Value))
			{
				if (!m.Groups[2].Success || string.Equals(Convert.ToString(o[m.Groups[2].Value]), m.Groups[3].Value, StringComparison.OrdinalIgnoreCase)) c.mItems.Add(o);
			}
			return c;
		}

		public void Dispose() { }
	}

	static class Repository
	{
		static string Folder
		{
			get
			{
				string d = Environment.GetEnvironmentVariable("WMI_DIR");
				if (!string.IsNullOrEmpty(d)) return d;
				string r = Environment.GetEnvironmentVariable("RUN_DIR");
				return Path.Combine(string.IsNullOrEmpty(r) ? Path.GetTempPath() : r, "wmi");
			}
		}

		internal static List<ManagementObject> Instances(string lstrClass)
		{
			List<ManagementObject> l = new List<ManagementObject>();
			string lstrDir = null;
			if (Directory.Exists(Folder))
			{
				foreach (string d in Directory.GetDirectories(Folder))
					if (Path.GetFileName(d).Equals(lstrClass, StringComparison.OrdinalIgnoreCase)) lstrDir = d;
			}
			if (lstrDir != null)
			{
				string[] lstrFiles = Directory.GetFiles(lstrDir, "*.txt");
				Array.Sort(lstrFiles);
				foreach (string f in lstrFiles)
				{
					ManagementObject o = new ManagementObject { mClass = lstrClass, mFile = f };
					foreach (string line in File.ReadAllLines(f))
					{
						int i = line.IndexOf('=');
						// Every value read from a file is kept as a string, unlike WMI, which
						// gives each property its CIM type. For example, Win32_Printer.Default is
						// a Boolean in WMI but the text TRUE or FALSE here.
						if (i > 0) o[line.Substring(0, i)] = line.Substring(i + 1);
					}
					l.Add(o);
				}
			}
			else if (lstrClass.Equals("Win32_OperatingSystem", StringComparison.OrdinalIgnoreCase) && File.Exists("/etc/os-release"))
			{
				ManagementObject o = new ManagementObject { mClass = lstrClass };
				foreach (string line in File.ReadAllLines("/etc/os-release"))
				{
					if (line.StartsWith("PRETTY_NAME=")) o["Caption"] = line.Substring(12).Trim('"');
				}
				l.Add(o);
			}
			return l;
		}

		internal static void Save(ManagementObject o)
		{
			List<string> lines = new List<string>();
			foreach (PropertyData p in o.Properties) lines.Add(p.Name + "=" + p.Value);
			File.WriteAllLines(o.mFile, lines.ToArray());
		}
	}
}
