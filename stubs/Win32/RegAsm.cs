// Stand-in for regasm.exe: registers (or with /unregister removes) the COM-visible public classes of an assembly
// under HKEY_CLASSES_ROOT as regasm does: <ProgId>\CLSID, CLSID\{guid}\InprocServer32 (Class, Assembly,
// RuntimeVersion and, with /codebase, CodeBase) and CLSID\{guid}\ProgId. /tlb and /silent are accepted; no type
// library is written. Usage: regasm [/unregister] [/silent] [/codebase] [/tlb:file] assembly.dll
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace regasm
{
	static class Program
	{
		/// <summary>ComVisible on the class, else on the assembly, else visible.</summary>
		static bool ComVisible(Type t)
		{
			ComVisibleAttribute c = (ComVisibleAttribute)Attribute.GetCustomAttribute(t, typeof(ComVisibleAttribute)) ?? (ComVisibleAttribute)Attribute.GetCustomAttribute(t.Assembly, typeof(ComVisibleAttribute));
			return c == null || c.Value;
		}

		static int Main(string[] args)
		{
			string lstrFile = null;
			bool lblnUnregister = false, lblnCodeBase = false, lblnSilent = false;
			foreach (string a in args)
			{
				string l = a.ToLower();
				if (l == "/unregister" || l == "/u") lblnUnregister = true;
				else if (l == "/codebase") lblnCodeBase = true;
				else if (l == "/silent" || l == "/s") lblnSilent = true;
				else if (!l.StartsWith("/") || File.Exists(a)) lstrFile = a;
			}
			try
			{
				Assembly asm = Assembly.LoadFrom(Path.GetFullPath(lstrFile));
				int lintCount = 0;
				foreach (Type t in asm.GetExportedTypes())
				{
					if (!t.IsClass || t.IsAbstract || t.IsGenericType || t.GetConstructor(Type.EmptyTypes) == null) continue;
					if (!ComVisible(t)) continue;
					string lstrClsid = "{" + t.GUID.ToString().ToUpper() + "}";
					ProgIdAttribute p = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
					string lstrProgId = p != null ? p.Value : t.FullName;
					if (lblnUnregister)
					{
						Registry.ClassesRoot.DeleteSubKeyTree(lstrProgId, false);
						Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + lstrClsid, false);
					}
					else
					{
						RegistryKey rk = Registry.ClassesRoot.CreateSubKey(lstrProgId);
						rk.SetValue("", t.FullName);
						rk.CreateSubKey("CLSID").SetValue("", lstrClsid);
						rk = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + lstrClsid);
						rk.SetValue("", t.FullName);
						rk.CreateSubKey("ProgId").SetValue("", lstrProgId);
						RegistryKey ri = rk.CreateSubKey("InprocServer32");
						ri.SetValue("", "mscoree.dll");
						ri.SetValue("ThreadingModel", "Both");
						ri.SetValue("Class", t.FullName);
						ri.SetValue("Assembly", asm.FullName);
						ri.SetValue("RuntimeVersion", asm.ImageRuntimeVersion);
						if (lblnCodeBase) ri.SetValue("CodeBase", new Uri(asm.Location).AbsoluteUri);
					}
					lintCount++;
				}
				if (!lblnSilent) Console.WriteLine("Types " + (lblnUnregister ? "un-registered" : "registered") + " successfully: " + lintCount);
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("RegAsm : error RA0000 : " + e.Message);
				return 100;
			}
		}
	}
}
