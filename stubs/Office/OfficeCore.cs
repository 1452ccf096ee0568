// Stand-in for Microsoft.Office.Core (office.dll): the ribbon interfaces and the legacy command bars, kept in memory.
using System;
using System.Collections;
namespace Microsoft.Office.Core
{
	public interface IRibbonExtensibility { string GetCustomUI(string RibbonID); }
	public interface IRibbonUI { void Invalidate(); void InvalidateControl(string ControlID); }
	public interface IRibbonControl { string Id { get; } object Context { get; } string Tag { get; } }

	public enum MsoControlType { msoControlButton = 1, msoControlComboBox = 4 }
	public enum MsoBarPosition { msoBarTop = 1 }
	public enum MsoButtonStyle { msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
	public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);
	public delegate void _CommandBarComboBoxEvents_ChangeEventHandler(CommandBarComboBox Ctrl);

	public class CommandBars : IEnumerable
	{
		private ArrayList mBars = new ArrayList();
		public int Count { get { return mBars.Count; } }
		public CommandBar this[object Index]
		{
			get
			{
				foreach (CommandBar b in mBars) if (Index is string ? b.Name == (string)Index : false) return b;
				if (Index is int) return (CommandBar)mBars[(int)Index - 1];
				throw new ArgumentException("No command bar " + Index);
			}
		}
		/// <summary>
		/// Position, MenuBar and Temporary are ignored in this stub; Office deletes a Temporary bar
		/// when it closes.
		/// </summary>
		public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
		{
			foreach (CommandBar b in mBars) if (b.Name == (string)Name) throw new ArgumentException("Command bar exists: " + Name);
			CommandBar lbar = new CommandBar(this, (string)Name);
			mBars.Add(lbar);
			return lbar;
		}
		internal void Remove(CommandBar b) { mBars.Remove(b); }
		public IEnumerator GetEnumerator() { return mBars.GetEnumerator(); }
	}

	public class CommandBar
	{
		private CommandBars mParent;
		public string Name;
		public bool Visible;
		public CommandBarControls Controls = new CommandBarControls();
		internal CommandBar(CommandBars p, string n) { mParent = p; Name = n; }
		public void Delete() { mParent.Remove(this); }
	}

	public class CommandBarControls : IEnumerable
	{
		private ArrayList mControls = new ArrayList();
		public int Count { get { return mControls.Count; } }
		public CommandBarControl this[object Index] { get { return (CommandBarControl)mControls[(int)Index - 1]; } }
		/// <summary>
		/// Only Type is read in this stub, and the control always goes last; Office inserts it
		/// before the Before position.
		/// </summary>
		public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
		{
			CommandBarControl c = (MsoControlType)Type == MsoControlType.msoControlComboBox ? (CommandBarControl)new CommandBarComboBox() : new CommandBarButton();
			mControls.Add(c);
			return c;
		}
		public IEnumerator GetEnumerator() { return mControls.GetEnumerator(); }
	}

	public class CommandBarControl
	{
		public string Caption, Tag, TooltipText;
		public bool Visible = true, Enabled = true;
	}

	public class CommandBarButton : CommandBarControl
	{
		public MsoButtonStyle Style;
		public event _CommandBarButtonEvents_ClickEventHandler Click;
		/// <summary>What Office does when the user clicks the button.</summary>
		public void Execute() { bool c = false; if (Click != null && Enabled) Click(this, ref c); }
	}

	public class CommandBarComboBox : CommandBarControl
	{
		private ArrayList mItems = new ArrayList();
		public string Text;
		public int ListCount { get { return mItems.Count; } }
		/// <summary>
		/// Index is ignored in this stub, and the item always goes last; Office inserts it at that
		/// position.
		/// </summary>
		public void AddItem(string Text, object Index) { mItems.Add(Text); }
		public string get_List(int Index) { return (string)mItems[Index - 1]; }
		public event _CommandBarComboBoxEvents_ChangeEventHandler Change;
		/// <summary>What Office does when the user picks or types a value.</summary>
		public void SetText(string lstrText) { Text = lstrText; if (Change != null) Change(this); }
	}
}
