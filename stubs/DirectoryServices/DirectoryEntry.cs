// Stand-in for System.DirectoryServices over the ADSI providers the setup programs use: WinNT:// (local users and
// groups) and IIS:// (the IIS 6 metabase). Mono's DirectoryServices speaks LDAP only. Programs reference this
// assembly instead of the framework's. Each entry is a folder under $ADSI_DIR (else $RUN_DIR/adsi), named by its
// path ("WinNT/<machine>/<user>", "IIS/localhost/W3SVC/1/Root"), holding entry.xml with its schema class and
// properties. A WinNT machine always exists; IIS exists once its W3SVC entry is there (IIS installed).
// Methods: SetPassword (stored as a SHA-256 hash), Put, group Add/Remove/members, AppCreate, Delete(class, name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace System.DirectoryServices
{
	/// <summary>
	/// Keeps each ADSI object as a folder named by its path segments, matched without case, with
	/// entry.xml holding its schema class and typed property values. Load reads that file at
	/// construction, and CommitChanges writes back the properties that have values. Bind makes
	/// Children, SchemaClassName and the group methods throw for an entry that has neither that
	/// file nor a bare WinNT machine path.
	/// </summary>
	public class DirectoryEntry : IDisposable
	{
		internal string mFolder;
		bool mExists;
		string mClass;
		public string Path { get; private set; }
		public PropertyCollection Properties { get; private set; }
		public DirectoryEntries Children { get { Bind(); return new DirectoryEntries(this); } }

		public DirectoryEntry(string path)
		{
			Path = path;
			Properties = new PropertyCollection();
			int i = path.IndexOf("://");
			if (i < 0) throw new ArgumentException("Unknown ADSI path " + path);
			mFolder = Store.Folder(path.Substring(0, i), path.Substring(i + 3));
			Load();
		}

		/// <summary>Wraps a member object returned by Invoke("members").</summary>
		public DirectoryEntry(object adsObject) : this(((DirectoryEntry)adsObject).Path) { }

		internal DirectoryEntry(DirectoryEntry parent, string name, string schemaClass)
		{
			Path = parent.Path.TrimEnd('/') + "/" + name;
			Properties = new PropertyCollection();
			mFolder = System.IO.Path.Combine(parent.mFolder, name);
			mClass = schemaClass;
		}

		public string Name { get { return Path.TrimEnd('/').Substring(Path.TrimEnd('/').LastIndexOf('/') + 1); } }
		public string SchemaClassName { get { Bind(); return mClass; } }

		void Load()
		{
			string f = System.IO.Path.Combine(mFolder, "entry.xml");
			if (File.Exists(f))
			{
				XElement x = XElement.Load(f);
				mClass = (string)x.Attribute("class");
				foreach (XElement p in x.Elements("p"))
					foreach (XElement v in p.Elements("v")) Properties[(string)p.Attribute("name")].Add(Convert((string)v.Attribute("type"), v.Value));
				mExists = true;
			}
			else if (Path.StartsWith("WinNT://", StringComparison.OrdinalIgnoreCase) && Path.Substring(8).TrimEnd('/').IndexOf('/') < 0)
			{
				mClass = "Computer";
				mExists = true;
			}
		}

		static object Convert(string t, string v)
		{
			switch (t)
			{
				case "Int32": return int.Parse(v);
				case "Boolean": return bool.Parse(v);
				default: return v;
			}
		}

		void Bind()
		{
			if (!mExists) throw new DirectoryServicesCOMException("The object does not exist: " + Path);
		}

		public void CommitChanges()
		{
			if (mClass == "Computer") return;
			Directory.CreateDirectory(mFolder);
			XElement x = new XElement("entry", new XAttribute("class", mClass));
			foreach (PropertyValueCollection p in Properties.mItems.Values)
			{
				if (p.Count == 0) continue;
				x.Add(new XElement("p", new XAttribute("name", p.PropertyName), p.Cast<object>().Select(v => new XElement("v", new XAttribute("type", v.GetType().Name), v))));
			}
			x.Save(System.IO.Path.Combine(mFolder, "entry.xml"));
			mExists = true;
		}

		public object Invoke(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "SetPassword":
					// Keeps a SHA-256 hash in a PasswordHash property, which is written only by
					// CommitChanges; ADSI sets the account password instead of storing a property.
					Properties["PasswordHash"].Value = System.Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes((string)args[0])));
					break;
				case "Put":
					Properties[(string)args[0]].Value = args[1];
					break;
				case "Add":
					Bind();
					if (!Properties["Members"].Contains(args[0])) Properties["Members"].Add(args[0]);
					CommitChanges();
					break;
				case "Remove":
					Bind();
					Properties["Members"].Remove(args[0]);
					CommitChanges();
					break;
				case "members":
					Bind();
					return Properties["Members"].Cast<object>().Select(m => new DirectoryEntry((string)m)).ToList();
				case "AppCreate":
					Properties["AppRoot"].Value = Path;
					Properties["AppIsolated"].Value = (bool)args[0] ? 2 : 0;
					break;
				case "Delete":
					Bind();
					DirectoryEntry c = Children.Find((string)args[1], (string)args[0]);
					Directory.Delete(c.mFolder, true);
					break;
				default:
					throw new NotSupportedException("ADSI method " + methodName);
			}
			return null;
		}

		public void InvokeSet(string propertyName, params object[] args) { Properties[propertyName].Value = args.Length == 1 ? args[0] : args; }

		/// <summary>
		/// Close and Dispose do nothing here, while the framework releases the underlying ADSI
		/// object.
		/// </summary>
		public void Close() { }
		public void Dispose() { }

		internal IEnumerable<DirectoryEntry> ChildEntries()
		{
			if (!Directory.Exists(mFolder)) yield break;
			foreach (string d in Directory.GetDirectories(mFolder).OrderBy(d => d))
				if (File.Exists(System.IO.Path.Combine(d, "entry.xml"))) yield return new DirectoryEntry(Path.TrimEnd('/') + "/" + System.IO.Path.GetFileName(d));
		}
	}

	public class DirectoryEntries : IEnumerable
	{
		readonly DirectoryEntry mParent;
		internal DirectoryEntries(DirectoryEntry parent) { mParent = parent; }

		public DirectoryEntry Find(string name, string schemaClassName)
		{
			foreach (DirectoryEntry e in mParent.ChildEntries())
				if (e.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && (schemaClassName == null || e.SchemaClassName.Equals(schemaClassName, StringComparison.OrdinalIgnoreCase))) return e;
			throw new DirectoryServicesCOMException("The object does not exist: " + mParent.Path + "/" + name);
		}

		public DirectoryEntry Find(string name) { return Find(name, null); }

		/// <summary>The new entry exists once it is committed; a name already there fails then.</summary>
		public DirectoryEntry Add(string name, string schemaClassName)
		{
			// Throws at once when a child of that name exists, while the framework fails only when
			// the new entry is committed.
			foreach (DirectoryEntry e in mParent.ChildEntries())
				if (e.Name.Equals(name, StringComparison.OrdinalIgnoreCase)) throw new DirectoryServicesCOMException("The account already exists: " + name);
			return new DirectoryEntry(mParent, name, schemaClassName);
		}

		public void Remove(DirectoryEntry entry) { Directory.Delete(entry.mFolder, true); }

		public IEnumerator GetEnumerator() { return mParent.ChildEntries().GetEnumerator(); }
	}

	public class PropertyCollection : IEnumerable
	{
		internal Dictionary<string, PropertyValueCollection> mItems = new Dictionary<string, PropertyValueCollection>(StringComparer.OrdinalIgnoreCase);
		public PropertyValueCollection this[string propertyName]
		{
			get
			{
				PropertyValueCollection p;
				if (!mItems.TryGetValue(propertyName, out p)) mItems[propertyName] = p = new PropertyValueCollection(propertyName);
				return p;
			}
		}
		public bool Contains(string propertyName) { return mItems.ContainsKey(propertyName) && mItems[propertyName].Count > 0; }
		public IEnumerator GetEnumerator() { return mItems.Values.Where(p => p.Count > 0).GetEnumerator(); }
	}

	public class PropertyValueCollection : CollectionBase
	{
		public string PropertyName { get; private set; }
		internal PropertyValueCollection(string name) { PropertyName = name; }

		/// <summary>Null when empty, the value when single, else all values.</summary>
		public object Value
		{
			get { return Count == 0 ? null : Count == 1 ? List[0] : List.Cast<object>().ToArray(); }
			set { Clear(); if (value is object[]) foreach (object o in (object[])value) List.Add(o); else if (value != null) List.Add(value); }
		}

		/// <summary>Setting the item one past the end adds it, as ADSI's cache does.</summary>
		public object this[int index]
		{
			get { return List[index]; }
			set { if (index == Count) List.Add(value); else List[index] = value; }
		}

		public int Add(object value) { return List.Add(value); }
		public void Insert(int index, object value) { List.Insert(index, value); }
		public bool Contains(object value) { return List.Contains(value); }
		public void Remove(object value) { List.Remove(value); }
		public void CopyTo(object[] array, int index) { List.CopyTo(array, index); }
	}

	public class DirectoryServicesCOMException : System.Runtime.InteropServices.COMException
	{
		public DirectoryServicesCOMException(string message) : base(message) { }
	}

	static class Store
	{
		internal static string Folder(string provider, string path)
		{
			string root = Environment.GetEnvironmentVariable("ADSI_DIR");
			if (string.IsNullOrEmpty(root))
			{
				string r = Environment.GetEnvironmentVariable("RUN_DIR");
				root = System.IO.Path.Combine(string.IsNullOrEmpty(r) ? System.IO.Path.GetTempPath() : r, "adsi");
			}
			string f = System.IO.Path.Combine(root, provider.ToUpperInvariant() == "WINNT" ? "WinNT" : provider.ToUpperInvariant());
			// names are matched without case, as ADSI does
			foreach (string s in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string m = Directory.Exists(f) ? Directory.GetDirectories(f).FirstOrDefault(d => System.IO.Path.GetFileName(d).Equals(s, StringComparison.OrdinalIgnoreCase)) : null;
				f = m ?? System.IO.Path.Combine(f, s);
			}
			return f;
		}
	}
}
