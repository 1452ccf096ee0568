// Host example for the Office stand-in: does what Outlook (or Word, Excel, PowerPoint) does with a COM add-in.
// It finds the add-ins registered for the host with LoadBehavior 3, creates each through HKCR (ProgId -> CLSID ->
// InprocServer32 CodeBase/Class, as regasm /codebase writes them), connects it, loads its ribbon, and then plays
// the user's actions given as arguments:
//   OfficeHost <Outlook|Word|Excel|PowerPoint> [action ...]
//   select:<Mail|Contact|Task|...>:<subject>   put a new item into the Inbox and the explorer selection
//   attach:<file>                               attach a file to the last selected item
//   click:<ribbon control id>                   press a ribbon button
//   choose:<ribbon dropdown id>:<index>         pick a dropdown entry
//   send:<subject>                              send a mail (it lands in Sent Items)
using System;
using System.Collections;
using System.Reflection;
using System.Xml;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OfficeHost
{
	/// <summary>
	/// Run connects each registered add-in and pairs it with its parsed ribbon XML in mRibbons;
	/// Control finds a control by id and tags it with its add-in via XmlUserData, so click and
	/// choose reach its callbacks through Call.
	/// </summary>
	class RibbonControl : IRibbonControl
	{
		public string Id { get; set; }
		/// <summary>
		/// Context and Tag are always null here, while Office passes the window holding the control
		/// and the control's tag attribute.
		/// </summary>
		public object Context { get { return null; } }
		public string Tag { get { return null; } }
	}

	class RibbonUI : IRibbonUI
	{
		public Program Host;
		public void Invalidate() { Host.ShowRibbon(); }
		/// <summary>
		/// The id is ignored and the whole ribbon is printed at once, unlike Office, which
		/// re-queries only that control's callbacks.
		/// </summary>
		public void InvalidateControl(string ControlID) { Host.ShowRibbon(); }
	}

	public class Program
	{
		object mApp;
		ArrayList mAddIns = new ArrayList();
		ArrayList mRibbons = new ArrayList();

		static int Main(string[] args)
		{
			return new Program().Run(args);
		}

		int Run(string[] args)
		{
			string lstrHost = args.Length > 0 ? args[0] : "Outlook";
			switch (lstrHost.ToLower())
			{
				case "word": mApp = new Microsoft.Office.Interop.Word.Application(); break;
				case "excel": mApp = new Microsoft.Office.Interop.Excel.Application(); break;
				case "powerpoint": mApp = new Microsoft.Office.Interop.PowerPoint.Application(); break;
				default: mApp = new Outlook.Application(); break;
			}
			Array custom = new object[0];
			foreach (string lstrProgId in RegisteredAddIns(lstrHost))
			{
				IDTExtensibility2 addin = (IDTExtensibility2)CreateObject(lstrProgId);
				Console.WriteLine("loaded " + lstrProgId);
				// Office passes a COMAddIn object as AddInInst, but here the add-in itself is
				// passed.
				addin.OnConnection(mApp, ext_ConnectMode.ext_cm_Startup, addin, ref custom);
				mAddIns.Add(addin);
			}
			foreach (IDTExtensibility2 addin in mAddIns)
			{
				addin.OnStartupComplete(ref custom);
				IRibbonExtensibility rx = addin as IRibbonExtensibility;
				// Word, Excel and PowerPoint ask with ids such as Microsoft.Word.Document, not
				// just Microsoft. followed by the host name.
				string lstrXml = rx == null ? null : rx.GetCustomUI(mApp is Outlook.Application ? "Microsoft.Outlook.Explorer" : "Microsoft." + lstrHost);
				if (lstrXml == null) continue;
				XmlDocument xd = new XmlDocument();
				xd.LoadXml(lstrXml);
				mRibbons.Add(new object[] { addin, xd });
				string lstrOnLoad = xd.DocumentElement.GetAttribute("onLoad");
				if (lstrOnLoad != "") Call(addin, lstrOnLoad, new RibbonUI { Host = this });
			}
			ShowRibbon();
			Outlook.OutlookItem lLast = null;
			for (int i = 1; i < args.Length; i++)
			{
				string[] a = args[i].Split(new char[] { ':' }, 3);
				Console.WriteLine("> " + args[i]);
				switch (a[0])
				{
					case "select":
						Outlook.Application oApp = (Outlook.Application)mApp;
						lLast = (Outlook.OutlookItem)Activator.CreateInstance(typeof(Outlook.Application).Assembly.GetType("Microsoft.Office.Interop.Outlook." + a[1] + "ItemClass", true));
						lLast.Application = oApp;
						lLast.Subject = a[2];
						if (lLast is Outlook.ContactItemClass) ((Outlook.ContactItemClass)lLast).FullName = a[2];
						oApp.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox).Items.Add(lLast);
						oApp.ActiveExplorer().Selection.Add(lLast);
						break;
					case "attach":
						lLast.Attachments.Add(args[i].Substring(7), null, null, null);
						break;
					case "click":
						XmlElement xb = Control(a[1]);
						Call((object)xb.GetUserData(), xb.GetAttribute("onAction"), new RibbonControl { Id = a[1] });
						break;
					case "choose":
						XmlElement xd = Control(a[1]);
						int lint = int.Parse(a[2]);
						object addin = xd.GetUserData();
						string lstrId = (string)Call(addin, xd.GetAttribute("getItemID"), new RibbonControl { Id = a[1] }, lint);
						Call(addin, xd.GetAttribute("onAction"), new RibbonControl { Id = a[1] }, lstrId, lint);
						ShowRibbon();
						break;
					case "send":
						Outlook.MailItemClass m = (Outlook.MailItemClass)((Outlook.Application)mApp).CreateItem(0);
						m.Subject = a[1];
						m.Send();
						break;
				}
			}
			foreach (IDTExtensibility2 addin in mAddIns)
			{
				addin.OnBeginShutdown(ref custom);
				addin.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			}
			return 0;
		}

		/// <summary>Add-ins with LoadBehavior 3 under HKCU, then HKLM, Software[\Wow6432Node]\Microsoft\Office\host\AddIns.</summary>
		static ArrayList RegisteredAddIns(string lstrHost)
		{
			ArrayList lal = new ArrayList();
			foreach (RegistryKey hive in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
			{
				foreach (string lstrKey in new string[] { @"Software\Microsoft\Office\", @"Software\Wow6432Node\Microsoft\Office\" })
				{
					RegistryKey rk = hive.OpenSubKey(lstrKey + lstrHost + @"\AddIns");
					if (rk == null) continue;
					foreach (string lstrProgId in rk.GetSubKeyNames())
					{
						object lb = rk.OpenSubKey(lstrProgId).GetValue("LoadBehavior");
						if (lb != null && Convert.ToInt32(lb) == 3 && !lal.Contains(lstrProgId)) lal.Add(lstrProgId);
					}
				}
			}
			return lal;
		}

		/// <summary>What COM does for a .NET class registered by regasm /codebase.</summary>
		static object CreateObject(string lstrProgId)
		{
			string lstrClsid = (string)Registry.ClassesRoot.OpenSubKey(lstrProgId + @"\CLSID").GetValue("");
			RegistryKey rk = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + lstrClsid + @"\InprocServer32");
			Assembly asm = Assembly.LoadFrom(new Uri((string)rk.GetValue("CodeBase")).LocalPath);
			return asm.CreateInstance((string)rk.GetValue("Class"), false);
		}

		XmlElement Control(string lstrId)
		{
			foreach (object[] r in mRibbons)
			{
				foreach (XmlElement x in ((XmlDocument)r[1]).GetElementsByTagName("*"))
				{
					if (x.GetAttribute("id") == lstrId) { x.SetUserData(r[0]); return x; }
				}
			}
			throw new ArgumentException("no ribbon control " + lstrId);
		}

		/// <summary>Prints the ribbon's controls and the values the add-in gives its dropdowns.</summary>
		public void ShowRibbon()
		{
			foreach (object[] r in mRibbons)
			{
				foreach (XmlElement x in ((XmlDocument)r[1]).GetElementsByTagName("*"))
				{
					if (x.LocalName == "button") Console.WriteLine("ribbon button " + x.GetAttribute("id") + " \"" + x.GetAttribute("label") + "\"");
					if (x.LocalName != "dropDown") continue;
					RibbonControl c = new RibbonControl { Id = x.GetAttribute("id") };
					int n = (int)Call(r[0], x.GetAttribute("getItemCount"), c);
					string s = "ribbon dropDown " + c.Id + ":";
					string sel = (string)Call(r[0], x.GetAttribute("getSelectedItemID"), c);
					for (int i = 0; i < n; i++)
					{
						string id = (string)Call(r[0], x.GetAttribute("getItemID"), c, i);
						s += " " + (id == sel ? "[" : "") + Call(r[0], x.GetAttribute("getItemLabel"), c, i) + (id == sel ? "]" : "");
					}
					Console.WriteLine(s);
				}
			}
		}

		static object Call(object o, string lstrMethod, params object[] args)
		{
			return o.GetType().InvokeMember(lstrMethod, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, o, args);
		}
	}

	static class XmlUserData
	{
		static Hashtable mData = new Hashtable();
		public static void SetUserData(this XmlElement x, object o) { mData[x] = o; }
		public static object GetUserData(this XmlElement x) { return mData[x]; }
	}
}
