// Stand-in for Microsoft.Web.Administration (IIS 7+ configuration API): ServerManager.ApplicationPools with each
// pool's pipeline mode, runtime version and process model. The configuration is an XML file standing for
// applicationHost.config: $IIS_CONFIG, else $RUN_DIR/iis/applicationHost.xml, else %TEMP%\iis\applicationHost.xml.
// CommitChanges writes it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
namespace Microsoft.Web.Administration
{
	/// <summary>
	/// Keeps pools in a list: the constructor loads it from the file at ConfigPath when present,
	/// and CommitChanges rewrites the file from the whole list.
	/// </summary>
	public enum ManagedPipelineMode { Integrated = 0, Classic = 1 }
	public enum ProcessModelIdentityType { LocalSystem = 0, LocalService = 1, NetworkService = 2, SpecificUser = 3, ApplicationPoolIdentity = 4 }

	public class ApplicationPoolProcessModel
	{
		public ProcessModelIdentityType IdentityType { get; set; } = ProcessModelIdentityType.ApplicationPoolIdentity;
		public string UserName { get; set; } = "";
		public string Password { get; set; } = "";
		public TimeSpan IdleTimeout { get; set; } = TimeSpan.FromMinutes(20);
	}

	public class ApplicationPool
	{
		public string Name { get; internal set; }
		public ManagedPipelineMode ManagedPipelineMode { get; set; }
		public string ManagedRuntimeVersion { get; set; } = "v4.0";
		public ApplicationPoolProcessModel ProcessModel { get; } = new ApplicationPoolProcessModel();
	}

	public class ApplicationPoolCollection : List<ApplicationPool>
	{
		/// <summary>The pool of that name, or null.</summary>
		public ApplicationPool this[string name]
		{
			get { return Find(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
		}
		public ApplicationPool Add(string name)
		{
			if (this[name] != null) throw new InvalidOperationException("Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '" + name + "'");
			ApplicationPool p = new ApplicationPool { Name = name };
			Add(p);
			return p;
		}
	}

	public class ServerManager : IDisposable
	{
		public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();

		public static string ConfigPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("IIS_CONFIG");
				if (!string.IsNullOrEmpty(p)) return p;
				string d = Environment.GetEnvironmentVariable("RUN_DIR");
				return Path.Combine(Path.Combine(string.IsNullOrEmpty(d) ? Path.GetTempPath() : d, "iis"), "applicationHost.xml");
			}
		}

		public ServerManager()
		{
			if (!File.Exists(ConfigPath)) return;
			XmlDocument x = new XmlDocument();
			x.Load(ConfigPath);
			// Each pool needs every one of these attributes and a processModel child, or parsing
			// throws; IIS fills missing values from its schema defaults.
			foreach (XmlElement e in x.SelectNodes("/configuration/applicationPools/add"))
			{
				ApplicationPool p = new ApplicationPool { Name = e.GetAttribute("name") };
				p.ManagedPipelineMode = (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), e.GetAttribute("managedPipelineMode"));
				p.ManagedRuntimeVersion = e.GetAttribute("managedRuntimeVersion");
				XmlElement m = (XmlElement)e.SelectSingleNode("processModel");
				p.ProcessModel.IdentityType = (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), m.GetAttribute("identityType"));
				p.ProcessModel.UserName = m.GetAttribute("userName");
				p.ProcessModel.Password = m.GetAttribute("password");
				p.ProcessModel.IdleTimeout = TimeSpan.Parse(m.GetAttribute("idleTimeout"));
				ApplicationPools.Add(p);
			}
		}

		public void CommitChanges()
		{
			XmlDocument x = new XmlDocument();
			// Only application pools are written, so anything else in the file is dropped, unlike
			// IIS, which keeps the rest of applicationHost.config.
			XmlElement pools = (XmlElement)x.AppendChild(x.CreateElement("configuration")).AppendChild(x.CreateElement("applicationPools"));
			foreach (ApplicationPool p in ApplicationPools)
			{
				XmlElement e = (XmlElement)pools.AppendChild(x.CreateElement("add"));
				e.SetAttribute("name", p.Name);
				e.SetAttribute("managedPipelineMode", p.ManagedPipelineMode.ToString());
				e.SetAttribute("managedRuntimeVersion", p.ManagedRuntimeVersion);
				XmlElement m = (XmlElement)e.AppendChild(x.CreateElement("processModel"));
				m.SetAttribute("identityType", p.ProcessModel.IdentityType.ToString());
				m.SetAttribute("userName", p.ProcessModel.UserName);
				m.SetAttribute("password", p.ProcessModel.Password);
				m.SetAttribute("idleTimeout", p.ProcessModel.IdleTimeout.ToString());
			}
			Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
			x.Save(ConfigPath);
		}

		public void Dispose() { }
	}
}
