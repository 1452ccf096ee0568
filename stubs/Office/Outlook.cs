// Stand-in for Microsoft.Office.Interop.Outlook: a plain in-process Outlook with folders of items, an explorer
// selection, Sent Items raising ItemAdd, SaveAs writing the item to a file, PrintOut printing it into a spool folder
// per printer (the default printer).
using System;
using System.Collections;
using System.IO;
using System.Text;
using Microsoft.Office.Core;
namespace Microsoft.Office.Interop.Outlook
{
	public enum OlSaveAsType { olTXT = 0, olRTF = 1, olTemplate = 2, olMSG = 3, olDoc = 4, olHTML = 5 }
	public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10 }
	public delegate void ItemsEvents_ItemAddEventHandler(object Item);

	public class Application
	{
		private Hashtable mFolders = new Hashtable();
		private Explorer mExplorer;
		/// <summary>Folder PrintOut writes to; a subfolder per printer.</summary>
		public string PrintFolder = Path.Combine(Path.GetTempPath(), "OutlookPrint");
		/// <summary>Outlook prints on the system's default printer (the WMI stand-in's Win32_Printer with Default=TRUE).</summary>
		public string DefaultPrinter()
		{
			foreach (System.Management.ManagementObject p in new System.Management.ManagementObjectSearcher("SELECT DeviceID FROM Win32_Printer WHERE Default='TRUE'").Get())
				return p["DeviceID"].ToString();
			throw new InvalidOperationException("No default printer");
		}
		public Application() { mExplorer = new Explorer(this); }
		public Explorer ActiveExplorer() { return mExplorer; }
		/// <summary>
		/// Type is ignored in this stub; Outlook supports only the "MAPI" namespace type.
		/// </summary>
		public NameSpace GetNamespace(string Type) { return new NameSpace(this); }
		internal MAPIFolder Folder(OlDefaultFolders f)
		{
			if (!mFolders.ContainsKey(f)) mFolders[f] = new MAPIFolder(f.ToString().Substring(8));
			return (MAPIFolder)mFolders[f];
		}
		/// <summary>
		/// ItemType is ignored in this stub, and a mail item always comes back; Outlook creates the
		/// kind of item that ItemType names.
		/// </summary>
		public object CreateItem(object ItemType) { MailItemClass m = new MailItemClass(); m.Application = this; return m; }
	}

	public class NameSpace
	{
		private Application mApp;
		internal NameSpace(Application a) { mApp = a; }
		public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType) { return mApp.Folder(FolderType); }
	}

	public class Explorer
	{
		public CommandBars CommandBars = new CommandBars();
		public Selection Selection = new Selection();
		private Application mApp;
		internal Explorer(Application a) { mApp = a; }
	}

	/// <summary>1-based, as in Outlook.</summary>
	public class Selection : IEnumerable
	{
		private ArrayList mItems = new ArrayList();
		public int Count { get { return mItems.Count; } }
		public object this[object Index] { get { return mItems[(int)Index - 1]; } }
		public void Clear() { mItems.Clear(); }
		public void Add(object Item) { mItems.Add(Item); }
		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
	}

	public class MAPIFolder
	{
		public string Name;
		public Items Items = new Items();
		internal MAPIFolder(string n) { Name = n; }
	}

	public class Items : IEnumerable
	{
		private ArrayList mItems = new ArrayList();
		public event ItemsEvents_ItemAddEventHandler ItemAdd;
		public int Count { get { return mItems.Count; } }
		public object this[object Index] { get { return mItems[(int)Index - 1]; } }
		/// <summary>Puts an item into the folder, raising ItemAdd as Outlook does.</summary>
		public void Add(object Item) { mItems.Add(Item); if (ItemAdd != null) ItemAdd(Item); }
		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
	}

	public class Attachment
	{
		public string FileName;
		public byte[] Content;
		public void SaveAsFile(string Path) { File.WriteAllBytes(Path, Content); }
	}

	public class Attachments : IEnumerable
	{
		private ArrayList mItems = new ArrayList();
		public int Count { get { return mItems.Count; } }
		public Attachment this[object Index] { get { return (Attachment)mItems[(int)Index - 1]; } }
		/// <summary>
		/// Type and Position are ignored in this stub; Outlook uses them to choose how the file is
		/// attached and where it sits in the item.
		/// </summary>
		public Attachment Add(object Source, object Type, object Position, object DisplayName)
		{
			Attachment a = new Attachment();
			a.FileName = DisplayName as string ?? System.IO.Path.GetFileName((string)Source);
			a.Content = File.ReadAllBytes((string)Source);
			mItems.Add(a);
			return a;
		}
		public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
	}

	/// <summary>What the item interfaces below share.</summary>
	public interface _OutlookItem
	{
		string Subject { get; set; }
		string Body { get; set; }
		Attachments Attachments { get; }
		void SaveAs(string Path, object Type);
		void PrintOut();
	}

	/// <summary>Keeps an item's fields; SaveAs and PrintOut write them out.</summary>
	public class OutlookItem
	{
		public Application Application;
		public string Subject { get; set; }
		public string Body { get; set; }
		public Attachments Attachments { get; } = new Attachments();
		protected virtual string Title { get { return Subject; } }
		public string Text()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Class: ").Append(GetType().Name.Replace("Class", "")).Append("\r\n");
			sb.Append("Subject: ").Append(Title).Append("\r\n");
			foreach (Attachment a in Attachments) sb.Append("Attachment: ").Append(a.FileName).Append("\r\n");
			sb.Append("\r\n").Append(Body);
			return sb.ToString();
		}
		/// <summary>
		/// Type is ignored in this stub, and the plain text from Text is always written; Outlook
		/// writes the format that the OlSaveAsType asks for, such as a .msg file.
		/// </summary>
		public void SaveAs(string Path, object Type) { File.WriteAllText(Path, Text()); }
		public void PrintOut()
		{
			Application a = Application ?? new Application();
			string lstrDir = System.IO.Path.Combine(a.PrintFolder, a.DefaultPrinter());
			Directory.CreateDirectory(lstrDir);
			File.WriteAllText(System.IO.Path.Combine(lstrDir, DateTime.Now.Ticks + ".txt"), Text());
		}
	}

	public interface _MailItem : _OutlookItem { string To { get; set; } void Send(); }
	public interface MailItem : _MailItem { }
	public class MailItemClass : OutlookItem, MailItem
	{
		public string To { get; set; }
		/// <summary>The sent mail lands in Sent Items.</summary>
		public void Send() { Application.GetNamespace("MAPI").GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Items.Add(this); }
	}
	public interface _ReportItem : _OutlookItem { }
	public interface ReportItem : _ReportItem { }
	public class ReportItemClass : OutlookItem, ReportItem { }
	public interface _ContactItem : _OutlookItem { string FullName { get; set; } }
	public interface ContactItem : _ContactItem { }
	public class ContactItemClass : OutlookItem, ContactItem
	{
		public string FullName { get; set; }
		protected override string Title { get { return FullName; } }
	}
	public interface _TaskItem : _OutlookItem { }
	public interface TaskItem : _TaskItem { }
	public class TaskItemClass : OutlookItem, TaskItem { }
	public interface _AppointmentItem : _OutlookItem { }
	public interface AppointmentItem : _AppointmentItem { }
	public class AppointmentItemClass : OutlookItem, AppointmentItem { }
	public interface _NoteItem : _OutlookItem { }
	public interface NoteItem : _NoteItem { }
	public class NoteItemClass : OutlookItem, NoteItem { }
	public interface _JournalItem : _OutlookItem { }
	public interface JournalItem : _JournalItem { }
	public class JournalItemClass : OutlookItem, JournalItem { }
	public interface _MeetingItem : _OutlookItem { }
	public interface MeetingItem : _MeetingItem { }
	public class MeetingItemClass : OutlookItem, MeetingItem { }
	public interface _DistListItem : _OutlookItem { }
	public interface DistListItem : _DistListItem { }
	public class DistListItemClass : OutlookItem, DistListItem { }
	public interface _DocumentItem : _OutlookItem { }
	public interface DocumentItem : _DocumentItem { }
	public class DocumentItemClass : OutlookItem, DocumentItem { }
}

// Stand-ins for the other hosts' Application objects, which the add-in only tells apart by type.
namespace Microsoft.Office.Interop.Word { public class Application { } }
namespace Microsoft.Office.Interop.Excel { public class Application { } }
namespace Microsoft.Office.Interop.PowerPoint { public class Application { } }
