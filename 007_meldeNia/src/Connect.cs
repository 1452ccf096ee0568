/*
 * Office COM add-in that serves a ribbon definition matched to the host (Outlook, or Word, Excel
 * and PowerPoint), keeps two per-user Outlook settings in the registry, exports Outlook items and
 * releases COM references when it unloads. Two settings are stored: whether outgoing mail is
 * pushed on send ("0"/"1"), and a file processing action ("Attach Category" or "Move Email"). Each
 * setting is resolved from a machine default, and a per-user value replaces it only when a
 * machine-wide override flag is "1". Ribbon callbacks and the command bar combo box write the
 * settings and keep AutoSendTo, outlookFileProcessingAction and the combo text in step. On a
 * failed write, the ribbon control is invalidated so it reads the stored value back. The registry
 * helpers add the "software\" prefix and, in a 64-bit process, read and write machine keys under
 * WOW6432Node. Item export builds a numbered .msg file name in a working folder and gives each
 * exported item a final COM release.
 */
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.IO;
using System.Management;


namespace meldeNia
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	[GuidAttribute("95F46BE9-09C9-4B54-ADB5-761AF9C60221"), ProgId("meldeNia.Connect")]
	public partial class Connect : Object, Extensibility.IDTExtensibility2, Microsoft.Office.Core.IRibbonExtensibility
	{ 

		#region " Ribbon Overrides "
		/// <summary>
		/// Shell folder id for the user's Personal (Documents) folder, in the form
		/// SHGetSpecialFolderPath takes as nFolder.
		/// </summary>
		public const int CSIDL_PERSONAL = 0x0005;

		/// <summary>
		/// Fills lpszPath with the path of the shell folder named by nFolder; if fCreate is true,
		/// the folder is created when it is missing.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shell32.dll")]
		public static extern bool SHGetSpecialFolderPath(
			IntPtr hwndOwner,
			[Out] System.Text.StringBuilder lpszPath,
			int nFolder,
			bool fCreate);

		#region " Get Custom UI "
		/// <summary>
		/// Set by the ribbon onLoad callback and null until then, so every use checks it before
		/// invalidating controls.
		/// </summary>
		private IRibbonUI myRibbon;
		/// <summary>
		/// Cached push-on-send setting, "1" or "0"; any value other than "0" is shown as the "Yes"
		/// item.
		/// </summary>
		private string AutoSendTo;
		/// <summary>
		/// Cached processing action, expected to be "Attach Category" or "Move Email".
		/// </summary>
		private string outlookFileProcessingAction;
		/// <summary>
		/// The host calls this once per ribbon. The runtime type of the host object picks the XML,
		/// so Word, Excel and PowerPoint share one definition. Any other host gets null, which
		/// means no ribbon customization.
		/// </summary>
		string IRibbonExtensibility.GetCustomUI(string RibbonID)
		{
			if (MyApplicationObject is Microsoft.Office.Interop.Outlook.Application)
			{
				return GetResource("customUIOutlook.xml");
			}
			else if (MyApplicationObject is Microsoft.Office.Interop.Excel.Application)
			{
				return GetResource("customUIWordExcelPowerpoint.xml");
			}
			else if (MyApplicationObject is Microsoft.Office.Interop.Word.Application)
			{
				return GetResource("customUIWordExcelPowerpoint.xml");
			}
			else if (MyApplicationObject is Microsoft.Office.Interop.PowerPoint.Application)
			{
				return GetResource("customUIWordExcelPowerpoint.xml");
			}
			return null;
		}

		/// <summary>
		/// Manifest resource names carry a namespace prefix, so the match is by suffix: a request
		/// for "customUIOutlook.xml" finds a resource ending in ".customUIOutlook.xml". The first
		/// match is returned, and null if none ends with the name.
		/// </summary>
		private string GetResource(string resourceName)
		{
			Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

			foreach (string s in asm.GetManifestResourceNames())
			{
				if (s.EndsWith(resourceName))
				{
					TextReader tr = new System.IO.StreamReader(asm.GetManifestResourceStream(s));
					string resource = tr.ReadToEnd();
					tr.Close();
					return resource;
				}
			}
			return null;
		} 
		#endregion
		#endregion



		#region " Class Variables "

		/// <summary>
		/// Host root object stored by OnConnection; its type decides both the ribbon XML and how it
		/// is released at shutdown.
		/// </summary>
		private object MyApplicationObject = null;
		// The Outlook MAPIFolder object representing the Sent Items folder.
		private Outlook.MAPIFolder MySentItemsFolder = null;
		// The Outlook Items object representing the items in the folder.
		private Outlook.Items m_Items = null;
		// To avoid garbage collection problems, we need the following
		// declaration. If we pass the event handler directly to AddHandler
		// it will be garbage collected/released too soon, causing
		// the event procedure to never fire.
		private Outlook.ItemsEvents_ItemAddEventHandler ItemEvent = null;
		/// <summary>
		/// The add-in instance the host passes to OnConnection, kept as given.
		/// </summary>
		private object addInInstance;

		#region CommandBars

		/// <summary>
		/// Command bar objects for the older menu UI; each one is null-checked before use because
		/// the ribbon path can run without them.
		/// </summary>
		private CommandBars MyCommandBars;
		private CommandBarButton MyButton1 = null;
		private CommandBarButton MyButton2 = null;
		private CommandBarButton MyButton3 = null;
		/// <summary>
		/// Mirrors the push-on-send setting as "Yes"/"No" text; the ribbon handlers update it as
		/// well so both UIs agree.
		/// </summary>
		private CommandBarComboBox MyCombobox1 = null;
		private Microsoft.Office.Core.CommandBar MyNordetraBar;

		#endregion

		#endregion

		#region " Class Methods "

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}

		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			// Stored before the early return so the host object is available even when startup
			// work is deferred.
			MyApplicationObject = application;
			addInInstance = addInInst;
			// At host startup the host calls OnStartupComplete itself later. When the add-in is
			// connected after startup that call never comes, so it is made here.
			if (connectMode == Extensibility.ext_ConnectMode.ext_cm_Startup)
			return;
			OnStartupComplete(ref custom);
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
			// On host shutdown the host calls OnBeginShutdown itself; for any other unload the
			// cleanup is run directly so COM references are still released.
			if (disconnectMode == Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
				return;
			OnBeginShutdown(ref custom);
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification that the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}

		#region ribbonCallback

		#region Option push button
		/// <summary>
		/// Both dropdowns have exactly two items; the index-based label and id callbacks below
		/// treat any index other than 0 as the second item.
		/// </summary>
		public int OnGetItemCount(IRibbonControl control)
		{
			return 2;
		}

		/// <summary>
		/// onLoad callback; the stored IRibbonUI is what lets later handlers force controls to
		/// re-query their state.
		/// </summary>
		public void ribbonLoaded(IRibbonUI ribbon)
		{
			this.myRibbon = ribbon;
		}

		/// <summary>
		/// Gives the ribbon the id of the item to show as selected. Only "0" maps to the "No" item;
		/// "1", null or anything else maps to "Yes".
		/// </summary>
		public string OnSelectedItemId(IRibbonControl control)
		{
			if (AutoSendTo == "0")
				return "DONOTSendOutgoingEmails";
			else
				return "SendOutgoingEmails";
		}

		/// <summary>
		/// The comparison ignores case, so a stored "move email" still selects the Move Email item;
		/// every other value selects Attach Category.
		/// </summary>
		public string OnSelectedItemId2(IRibbonControl control)
		{
			if (outlookFileProcessingAction.ToLower() == "Move Email".ToLower())
				return "Move Email";
			else
				return "Attach Category";
		}

		/// <summary>
		/// Index 0 is "Yes" and pairs with id "SendOutgoingEmails" from OnGetItemId, so a label and
		/// its id must be changed together.
		/// </summary>
		public string OnGetItemLabel(IRibbonControl control, int index)
		{
			if (index == 0)
				return "Yes";
			else
				return "No";
		}
		/// <summary>
		/// Item order for the second dropdown: index 0 is Attach Category, index 1 is Move Email,
		/// matching OnGetItemId2 and the index test in OnSelectItem2.
		/// </summary>
		public string OnGetItemLabel2(IRibbonControl control, int index)
		{
			if (index == 0)
				return "Attach Category";
			else
				return "Move Email";
		}

		/// <summary>
		/// These ids must equal the strings OnSelectedItemId returns, or the ribbon will show no
		/// selection.
		/// </summary>
		public string OnGetItemId(IRibbonControl control, int index)
		{
			if (index == 0)
				return "SendOutgoingEmails";
			else
				return "DONOTSendOutgoingEmails";
		}
		public string OnGetItemId2(IRibbonControl control, int index)
		{
			if (index == 0)
				return "Attach Category";
			else
				return "Move Email";
		}

		/// <summary>
		/// The handler reads the selected index, not the id: index 0 saves "1" and any other index
		/// saves "0". The stored value is read first so a failed save can fall back to it; for
		/// example, if "0" is stored and saving "1" is refused, AutoSendTo returns to "0".
		/// </summary>
		public void OnSelectItem(IRibbonControl control, String selectedId, int selectedIndex)
		{
			string previousValue = GetAutoSendTo();
			if (selectedIndex == 0)
			{
				if (saveAutoSendTo("1"))
				{
					if (MyCombobox1 != null)
						MyCombobox1.Text = "Yes";
					AutoSendTo = "1";
				}
				else
				{
					AutoSendTo = previousValue;
					if (MyCombobox1 != null)
					{
						if (AutoSendTo == "0")
							MyCombobox1.Text = "No";
						else
							MyCombobox1.Text = "Yes";
					}
					// After a failed save the ribbon still shows the item the user clicked;
					// invalidating the control makes it call OnSelectedItemId again and show the
					// stored value.
					if (myRibbon != null)
					{
						myRibbon.InvalidateControl(control.Id);
					}
				}
			}
			else
			{

				if (saveAutoSendTo("0"))
				{
					if (MyCombobox1 != null)
						MyCombobox1.Text = "No";
					AutoSendTo = "0";
				}
				else
				{
					AutoSendTo = previousValue;
					if (MyCombobox1 != null)
					{
						if (AutoSendTo == "1")
							MyCombobox1.Text = "Yes";
						else
							MyCombobox1.Text = "No";
					}
					if (myRibbon != null)
					{
						myRibbon.InvalidateControl(control.Id);
					}
				}
			}

		}

		/// <summary>
		/// Same flow as OnSelectItem for the processing action: index 0 saves "Attach Category" and
		/// any other index saves "Move Email". A failure restores the stored value and refreshes
		/// the control.
		/// </summary>
		public void OnSelectItem2(IRibbonControl control, String selectedId, int selectedIndex)
		{
			string previousValue = GetOutlookFileProcessingAction();
			if (selectedIndex == 0)
			{
				if (saveOutlookFileProcessingAction("Attach Category"))
				{
					if (MyCombobox1 != null)
						MyCombobox1.Text = "Attach Category";
					outlookFileProcessingAction = "Attach Category";
				}
				else
				{
					outlookFileProcessingAction = previousValue;
					if (MyCombobox1 != null)
					{
						if (outlookFileProcessingAction == "Move Email")
							MyCombobox1.Text = "Move Email";
						else
							MyCombobox1.Text = "Attach Category";
					}
					if (myRibbon != null)
					{
						myRibbon.InvalidateControl(control.Id);
					}
				}
			}
			else
			{

				if (saveOutlookFileProcessingAction("Move Email"))
				{
					if (MyCombobox1 != null)
						MyCombobox1.Text = "Move Email";
					outlookFileProcessingAction = "Move Email";
				}
				else
				{
					outlookFileProcessingAction = previousValue;
					if (MyCombobox1 != null)
					{
						if (outlookFileProcessingAction == "Move Email")
							MyCombobox1.Text = "Move Email";
						else
							MyCombobox1.Text = "Attach Category";
					}
					if (myRibbon != null)
					{
						myRibbon.InvalidateControl(control.Id);
					}
				}

			}
		}

		/// <summary>
		/// Writes are allowed only when the machine override flag reads "1"; otherwise the user
		/// sees a message and the method returns false without touching the registry.
		/// </summary>
		private bool saveAutoSendTo(string value)
		{
			string allowPushEmailOverride = GetAllowPushEmailOverride();
			if (allowPushEmailOverride == "1")
			{
				try
				{
					// The value goes under HKCU software\...\Office\Outlook, the same key and name
					// GetAutoSendTo reads back.
					SetRegistryValue_new(Microsoft.Win32.Registry.CurrentUser, @"nordetra\Office\Outlook", "PushEmailOnSend", value);
					return true;
				}
				catch (Exception vEx)
				{
					// SetRegistryValue_new has already shown its own dialog before rethrowing, so
					// a failed write produces two messages; false tells the caller to roll back.
					MessageBox.Show("Error occured while saving to registry." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				MessageBox.Show(string.Format("Administrator does not allow to change this setting.\nPlease contact your administrator."), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Gated by the same override flag as the push setting, so one machine flag controls
		/// whether either per-user setting can be changed.
		/// </summary>
		private bool saveOutlookFileProcessingAction(string value)
		{
			string allowPushEmailOverride = GetAllowPushEmailOverride();
			if (allowPushEmailOverride == "1")
			{
				try
				{
					SetRegistryValue_new(Microsoft.Win32.Registry.CurrentUser, @"nordetra\Office\Outlook", "OutlookFileProcessingAction", value);
					return true;
				}
				catch (Exception vEx)
				{
					MessageBox.Show("Error occured while saving to registry." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			else
			{
				MessageBox.Show(string.Format("Administrator does not allow to change this setting.\nPlease contact your administrator."), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Builds the export folder from registry settings, where the user value takes precedence
		/// over the machine default. "Administrator Provided Value" defers to the machine value.
		/// "Windows User Default" at either level, or a missing machine value, means the Documents
		/// folder. Any other text is used as a literal path.
		/// </summary>
		private string GetWorkingFolder()
		{
			System.Text.StringBuilder path = new System.Text.StringBuilder();
			try
			{

				string sCurrentuserWorkingFolder = GetRegistryValue_new(Microsoft.Win32.Registry.CurrentUser, @"nordetra\nordetra", "UserWorkingFolder");
				// A null or empty user value falls through to the machine setting; a value of only
				// spaces is not treated as empty here, unlike the machine value below, which is
				// trimmed.
				if ((sCurrentuserWorkingFolder != null) && (sCurrentuserWorkingFolder != ""))
				{
					if (sCurrentuserWorkingFolder.ToLower() == "Administrator Provided Value".ToLower())
					{
						string sMachineWorkingFolder = GetRegistryValue_new(Microsoft.Win32.Registry.LocalMachine, @"nordetra\nordetra", "DefaultWorkingFolder");
						// Example: a user value of "Administrator Provided Value" with a machine
						// value of "D:\Work" gives a base of "D:\Work"; if the machine value is
						// blank, the base is Documents.
						if ((sMachineWorkingFolder != null) && (sMachineWorkingFolder.Trim() != ""))
						{
							if (sMachineWorkingFolder.ToLower() == "Windows User Default".ToLower())
							{
								path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
							}
							else
							{
								path.Append(sMachineWorkingFolder);
							}
						}
						else
						{
							path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
						}
					}
					else if (sCurrentuserWorkingFolder.ToLower() == "Windows User Default".ToLower())
					{
						path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
					}
					else
					{
						path.Append(sCurrentuserWorkingFolder);
					}
				}
				else
				{
					// Without a user value the machine default decides alone, using the same
					// three-way choice as the branch above.
					string sMachineWorkingFolder = GetRegistryValue_new(Microsoft.Win32.Registry.LocalMachine, @"nordetra\nordetra", "DefaultWorkingFolder");
					if ((sMachineWorkingFolder != null) && (sMachineWorkingFolder.Trim() != ""))
					{
						if (sMachineWorkingFolder.ToLower() == "Windows User Default".ToLower())
						{
							path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
						}
						else
						{
							path.Append(sMachineWorkingFolder);
						}
					}
					else
					{
						path.Append(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
					}
				}

				// The subfolder is always appended, so the result is "<base>\MyNordeTra\sendto".
				// For example, "D:\Work" becomes "D:\Work\MyNordeTra\sendto".
				path.Append(@"\MyNordeTra");

				// The folder is created if missing, including any missing parent folders, so
				// callers can save into the returned path straight away.
				path.Append(@"\sendto");
				System.IO.DirectoryInfo thisDir = new System.IO.DirectoryInfo(path.ToString());
				if (!thisDir.Exists)
				{
					System.IO.Directory.CreateDirectory(path.ToString());
				}
				return path.ToString();
			}
			catch (Exception vEx)
			{
				// Any failure, including a registry read error, is rethrown as a new exception
				// whose message carries the original message and stack trace.
				throw new Exception("Error while preparing working folder." + "\n\r" + vEx.Message + vEx.StackTrace.ToString());
			}

		}

		/// <summary>
		/// Defaults to "0" (no user changes) and accepts only the exact strings "0" or "1" from the
		/// machine key. A missing value, any other text or a read error leaves "0". A read error
		/// still shows the dialog from GetRegistryValue_new before it is swallowed here.
		/// </summary>
		private string GetAllowPushEmailOverride()
		{
			string allowPushEmailOverride = "0";
			try
			{
				string sWorkingFolder = GetRegistryValue_new(Microsoft.Win32.Registry.LocalMachine, @"nordetra\nordetra", "OverridePushEmailOnSend");
				if ((sWorkingFolder == "0") || (sWorkingFolder == "1"))
				{

					allowPushEmailOverride = sWorkingFolder;
				}
			}

			catch
			{
			}
			return allowPushEmailOverride;
		}

		/// <summary>
		/// Machine default for push-on-send, with the same rules: exact "0" or "1" is taken, and
		/// anything else, including a failed read, gives "0".
		/// </summary>
		private string GetDefaultPushEmailOnSend()
		{
			string pushEmailOnSend = "0";
			try
			{
				string sWorkingFolder = GetRegistryValue_new(Microsoft.Win32.Registry.LocalMachine, @"nordetra\nordetra", "DefaultPushEmailOnSend");
				if ((sWorkingFolder == "0") || (sWorkingFolder == "1"))
				{

					pushEmailOnSend = sWorkingFolder;
				}
			}

			catch
			{
			}
			return pushEmailOnSend;
		}

		/// <summary>
		/// The user value replaces the machine default only when overrides are allowed and the user
		/// value is exactly "0" or "1". Example: with override "1", default "0" and user "1", the
		/// result is "1"; with override "0" the result is "0" whatever the user key holds.
		/// </summary>
		private string GetAutoSendTo()
		{
			string vallowPushEmailOverride = GetAllowPushEmailOverride();
			string vpushEmailOnSend = GetDefaultPushEmailOnSend();
			if (vallowPushEmailOverride == "1")
			{
				try
				{
					string userPushEmailOnSend = GetRegistryValue_new(Microsoft.Win32.Registry.CurrentUser, @"nordetra\Office\Outlook", "PushEmailOnSend");
					if ((userPushEmailOnSend == "0") || (userPushEmailOnSend == "1"))
					{
						vpushEmailOnSend = userPushEmailOnSend;
					}
				}

				catch
				{
				}
			}
			return vpushEmailOnSend;
		}

		/// <summary>
		/// Falls back to "Attach Category"; the machine value must match one of the two action
		/// strings exactly, case included.
		/// </summary>
		private string GetDefaultOutlookFileProcessingAction()
		{
			string vOutlookFileProcessingAction = "Attach Category";
			try
			{
				string sOutlookFileProcessingAction = GetRegistryValue_new(Microsoft.Win32.Registry.LocalMachine, @"nordetra\nordetra", "DefaultOutlookFileProcessingAction");
				if ((sOutlookFileProcessingAction == "Attach Category") || (sOutlookFileProcessingAction == "Move Email"))
				{
					vOutlookFileProcessingAction = sOutlookFileProcessingAction;
				}
			}

			catch
			{
			}
			return vOutlookFileProcessingAction;
		}

		/// <summary>
		/// Resolved like GetAutoSendTo. A per-user action is honoured only when the override flag
		/// is "1" and the stored text matches a valid action exactly.
		/// </summary>
		private string GetOutlookFileProcessingAction()
		{
			string vallowPushEmailOverride = GetAllowPushEmailOverride();
			string vOutlookFileProcessingAction = GetDefaultOutlookFileProcessingAction();
			if (vallowPushEmailOverride == "1")
			{
				try
				{
					string userOutlookFileProcessingAction = GetRegistryValue_new(Microsoft.Win32.Registry.CurrentUser, @"nordetra\Office\Outlook", "OutlookFileProcessingAction");
					if ((userOutlookFileProcessingAction == "Attach Category") || (userOutlookFileProcessingAction == "Move Email"))
					{
						vOutlookFileProcessingAction = userOutlookFileProcessingAction;
					}
				}

				catch
				{
				}
			}
			return vOutlookFileProcessingAction;
		}
		#endregion
		#endregion

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnBeginShutdown(ref System.Array custom)
		{
			// missing is not used by the release steps that follow.
			object missing = System.Reflection.Missing.Value;

			// The ItemAdd handler is removed before m_Items is released, because detaching needs
			// the live event source.
			if (m_Items != null)
			{
				if (ItemEvent != null)
					m_Items.ItemAdd -= ItemEvent;

				Marshal.FinalReleaseComObject(m_Items);
				m_Items = null;
			}

			// The delegate is a managed object, not a COM object: it is only dropped, after it has been removed from m_Items above.
			if (ItemEvent != null)
			{
				ItemEvent = null;
			}
			if (MySentItemsFolder != null)
			{
				Marshal.FinalReleaseComObject(MySentItemsFolder);
				MySentItemsFolder = null;
			}
			// The command bar collection is released, but the button and combo box fields are left
			// as they are.
			if (MyCommandBars != null)
			{
				Marshal.FinalReleaseComObject(MyCommandBars);
				MyCommandBars = null;
			}
			if (MyApplicationObject != null)
			{
				if (MyApplicationObject is Microsoft.Office.Interop.Excel.Application)
				{
					//Excel requires ReleaseComObject
					Marshal.ReleaseComObject(MyApplicationObject);
				}
				else
				{
					//All outlook specific items need to be FinallyReleased.
					Marshal.FinalReleaseComObject(MyApplicationObject);
				}
				MyApplicationObject = null;
			}
		}
		#region Get and set Default Printer
		[DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool GetDefaultPrinter(StringBuilder pszBuffer, ref int size);

		/// <summary>
		/// On success the trimmed printer name is returned with true. On failure the name is "" and
		/// the Win32 error code is written to the console in hex.
		/// </summary>
		private bool GetDefaultPrn(out string PrinterName)
		{
			// The buffer holds 256 characters. bufLen is in/out: it goes in as the buffer capacity
			// and comes back as the length actually used, or as the size needed when the call
			// fails for a short buffer.
			const int nChars = 256;
			StringBuilder bufDefaultPrinter = new StringBuilder(nChars);
			// capacity is the number of chars needed
			int bufLen = bufDefaultPrinter.Capacity;
			if (GetDefaultPrinter(bufDefaultPrinter, ref bufLen))
			{
				Console.WriteLine("Printer: {0}, name length {1}",
				bufDefaultPrinter.ToString().Trim(), bufLen);
				PrinterName = bufDefaultPrinter.ToString().Trim();
				return true;
			}
			int error = Marshal.GetLastWin32Error();
			Console.WriteLine(String.Format("Failed. Size: {0}, error: {1:X}",
			bufLen, error));
			PrinterName = "";
			return false;
		}

		/// <summary>
		/// Sets the Windows default printer through WMI and returns the ReturnValue of
		/// Win32_Printer.SetDefaultPrinter, where 0 means success. A null name is treated as "".
		/// </summary>
		private static int SetDefaultPrn(string printerDevice)
		{
			int result = 0;
			// The name sits inside a quoted WMI key, so backslashes are doubled and single quotes
			// escaped; for example, \\srv\Lab becomes win32_printer.DeviceId='\\\\srv\\Lab'.
			string deviceName = "win32_printer.DeviceId='" + (printerDevice ?? "").Replace(@"\", @"\\").Replace("'", @"\'") + "'";

			using (ManagementObject printer = new ManagementObject(deviceName))
			{
				ManagementBaseObject retVal = printer.InvokeMethod("SetDefaultPrinter", null, null);
				// WMI returns the value boxed as a UInt32, so it has to be unboxed to UInt32
				// before the conversion to int; a direct cast from object to int would throw.
				result = (int)((UInt32)retVal.Properties["ReturnValue"].Value);
			}

			return result;
		} 
		#endregion
		/// <summary>
		/// Makes a subject usable as a file name by replacing the nine characters Windows forbids
		/// in names with spaces. Example: "Re: Q1/Q2?" becomes "Re  Q1 Q2 ". A null name, or one
		/// that is blank after replacement, becomes "Untitled".
		/// </summary>
		private string NormalizeFileName(string fileName)
		{
			string tempFileName = fileName;

			if (tempFileName == null)
			{
				tempFileName = "Untitled";
			}
			else
			{

				tempFileName = tempFileName.Replace(@"\", " ");
				tempFileName = tempFileName.Replace(@"/", " ");
				tempFileName = tempFileName.Replace(@":", " ");
				tempFileName = tempFileName.Replace(@"*", " ");
				tempFileName = tempFileName.Replace(@"?", " ");
				tempFileName = tempFileName.Replace(@"""", " ");
				tempFileName = tempFileName.Replace(@"<", " ");
				tempFileName = tempFileName.Replace(@">", " ");
				tempFileName = tempFileName.Replace(@"|", " ");
				if (tempFileName.Trim() == "")
				{
					tempFileName = "Untitled";
				}
			}

			return tempFileName;
		} 


		/// <summary>
		/// Change event of the command bar combo box, which accepts typed text. Anything other than
		/// exactly "Yes" or "No" is rejected, and the text is reset from the cached AutoSendTo
		/// value rather than from the registry.
		/// </summary>
		private void nordetraCombobox_Change(CommandBarComboBox Ctrl)
		{
			if (Ctrl.Text != "Yes" && Ctrl.Text != "No")
			{
				MessageBox.Show("Select the value from the drop down list!!!");
				if (AutoSendTo == "1")
				{
					Ctrl.Text = "Yes";
				}
				else
				{					
						Ctrl.Text = "No";
				}
			}
			else
			{
				// The save and rollback match OnSelectItem, with the choice taken from the typed
				// text instead of a ribbon index.
				string previousValue = GetAutoSendTo();
				if (Ctrl.Text == "Yes")
				{
					if (saveAutoSendTo("1"))
					{
						if (MyCombobox1 != null)
							MyCombobox1.Text = "Yes";
						AutoSendTo = "1";
					}
					else
					{
						AutoSendTo = previousValue;
						if (MyCombobox1 != null)
						{
							if (AutoSendTo == "0")
								MyCombobox1.Text = "No";
							else
								MyCombobox1.Text = "Yes";
						}
					}
				}
				else
				{					
					if (saveAutoSendTo("0"))
					{
						if (MyCombobox1 != null)
							MyCombobox1.Text = "No";
						AutoSendTo = "0";
					}
					else
					{
						AutoSendTo = previousValue;
						if (MyCombobox1 != null)
						{
							if (AutoSendTo == "1")
								MyCombobox1.Text = "Yes";
							else
								MyCombobox1.Text = "No";
						}
					}
				}
				// The whole ribbon is invalidated even after a successful save, so the ribbon
				// dropdown picks up a change made in the combo box.
				if (myRibbon != null)
				{
					myRibbon.Invalidate();
				}
			}


		}


		/// <summary>
		/// Ribbon button callback that forwards to the command bar click handler, passing a null
		/// button and a throwaway ref flag.
		/// </summary>
		public void nordetraButton_Click222(IRibbonControl control)
		{
			bool var = false;

			nordetraButton_Click(null, ref var);
		}

		/// <summary>
		/// Same forwarding pattern for the attachments button.
		/// </summary>
		public void nordetraAttachmentsButton_Click222(IRibbonControl control)
		{
			bool var = false;

			nordetraAttachmentsButton_Click(null, ref var);
		}


		/// <summary>
		/// Saves one Outlook item as a .msg file in workingFolder. The supported types are tested
		/// in turn, and the first that matches is used. The caller's reference must not be used
		/// afterwards, because each supported branch calls FinalReleaseComObject on the item even
		/// when the save throws.
		/// </summary>
		private void ProcessOutlookItem(object _item, string workingFolder)
		{
			#region mail item
			string sSubject = "";
			if (_item is Outlook.MailItem)
			{
				Outlook.MailItem oMailItem = ((Outlook.MailItem)_item);

				try
				{
					// The file name takes the form counter_subject.msg. For example, if
					// 0_Hello.msg and 1_Hello.msg already exist, the loop stops at 2 and the item
					// is saved as 2_Hello.msg.
					sSubject = (oMailItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._MailItem)oMailItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oMailItem != null)
					{
						Marshal.FinalReleaseComObject(oMailItem);
						oMailItem = null;
					}
				}
			}
			#endregion
			#region report item
			else if (_item is Outlook.ReportItem)
			{
				Outlook.ReportItem oReportItem = ((Outlook.ReportItem)_item);

				try
				{
					sSubject = (oReportItem.Subject);
					sSubject = NormalizeFileName(sSubject);
					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._ReportItem)oReportItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oReportItem != null)
					{
						Marshal.FinalReleaseComObject(oReportItem);
						oReportItem = null;
					}
				}
			}
			#endregion
			#region contact item
			else if (_item is Outlook.ContactItem)
			{
				Outlook.ContactItem oContactItem = ((Outlook.ContactItem)_item);

				try
				{
					// Contacts are named by FullName instead of Subject; NormalizeFileName turns a
					// null name into "Untitled".
					sSubject = (oContactItem.FullName);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._ContactItem)oContactItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oContactItem != null)
					{
						Marshal.FinalReleaseComObject(oContactItem);
						oContactItem = null;
					}
				}
			}
			#endregion
			#region task item
			else if (_item is Outlook.TaskItem)
			{
				Outlook.TaskItem oTaskItem = ((Outlook.TaskItem)_item);

				try
				{
					sSubject = (oTaskItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._TaskItem)oTaskItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oTaskItem != null)
					{
						Marshal.FinalReleaseComObject(oTaskItem);
						oTaskItem = null;
					}
				}
			}
			#endregion
			#region appointment item
			else if (_item is Outlook.AppointmentItem)
			{

				Outlook.AppointmentItem oAppointmentItem = ((Outlook.AppointmentItem)_item);

				try
				{
					sSubject = (oAppointmentItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._AppointmentItem)oAppointmentItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oAppointmentItem != null)
					{
						Marshal.FinalReleaseComObject(oAppointmentItem);
						oAppointmentItem = null;
					}
				}
			}
			#endregion
			#region note item
			else if (_item is Outlook.NoteItem)
			{

				Outlook.NoteItem oNoteItem = ((Outlook.NoteItem)_item);

				try
				{
					sSubject = (oNoteItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._NoteItem)oNoteItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oNoteItem != null)
					{
						Marshal.FinalReleaseComObject(oNoteItem);
						oNoteItem = null;
					}
				}
			}
			#endregion
			#region journal item
			else if (_item is Outlook.JournalItem)
			{
				Outlook.JournalItem oJournalItem = ((Outlook.JournalItem)_item);

				try
				{
					sSubject = (oJournalItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._JournalItem)oJournalItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oJournalItem != null)
					{
						Marshal.FinalReleaseComObject(oJournalItem);
						oJournalItem = null;
					}
				}
			}
			#endregion
			#region meeting item
			else if (_item is Outlook.MeetingItem)
			{
				Outlook.MeetingItem oMeetingItem = ((Outlook.MeetingItem)_item);

				try
				{
					sSubject = (oMeetingItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._MeetingItem)oMeetingItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oMeetingItem != null)
					{
						Marshal.FinalReleaseComObject(oMeetingItem);
						oMeetingItem = null;
					}
				}
			}
			#endregion
			#region distlist item
			else if (_item is Outlook.DistListItem)
			{
				Outlook.DistListItem oDistListItem = ((Outlook.DistListItem)_item);

				try
				{
					sSubject = (oDistListItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._DistListItem)oDistListItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oDistListItem != null)
					{
						Marshal.FinalReleaseComObject(oDistListItem);
						oDistListItem = null;
					}
				}
			}
			#endregion
			#region document item
			else if (_item is Outlook.DocumentItem)
			{
				Outlook.DocumentItem oDocumentItem = ((Outlook.DocumentItem)_item);

				try
				{
					sSubject = (oDocumentItem.Subject);
					sSubject = NormalizeFileName(sSubject);

					int counter = 0;
					while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sSubject + ".msg"))
					{
						counter = counter + 1;
					}
					((Outlook._DocumentItem)oDocumentItem).SaveAs(workingFolder + @"\" + counter + "_" + sSubject + ".msg", Outlook.OlSaveAsType.olMSG);
				}
				finally
				{
					if (oDocumentItem != null)
					{
						Marshal.FinalReleaseComObject(oDocumentItem);
						oDocumentItem = null;
					}
				}

			}
			#endregion
			else
			{
				// An unsupported type only produces a message naming the runtime type; this branch
				// saves nothing and does not release the item.
				MessageBox.Show("nordetra Addin does not support: " + _item.GetType().ToString());
			}
		}

		/// <summary>
		/// Prints one Outlook item through the item's PrintOut, using the same type dispatch as
		/// ProcessOutlookItem. Each supported branch releases the item in a finally block, so the
		/// reference is unusable after the call.
		/// </summary>
		private void ProcessOutlookItemPDF(object _item)
		{
			#region mail item
			if (_item is Outlook.MailItem)
			{
				Outlook.MailItem oMailItem = ((Outlook.MailItem)_item);

				try
				{
					((Outlook._MailItem)oMailItem).PrintOut();
				}
				finally
				{
					if (oMailItem != null)
					{
						Marshal.FinalReleaseComObject(oMailItem);
						oMailItem = null;
					}
				}
			}
			#endregion
			#region report item
			else if (_item is Outlook.ReportItem)
			{
				Outlook.ReportItem oReportItem = ((Outlook.ReportItem)_item);

				try
				{
					((Outlook._ReportItem)oReportItem).PrintOut();
				}
				finally
				{
					if (oReportItem != null)
					{
						Marshal.FinalReleaseComObject(oReportItem);
						oReportItem = null;
					}
				}
			}
			#endregion
			#region contact item
			else if (_item is Outlook.ContactItem)
			{
				Outlook.ContactItem oContactItem = ((Outlook.ContactItem)_item);

				try
				{
					((Outlook._ContactItem)oContactItem).PrintOut();
				}
				finally
				{
					if (oContactItem != null)
					{
						Marshal.FinalReleaseComObject(oContactItem);
						oContactItem = null;
					}
				}
			}
			#endregion
			#region task item
			else if (_item is Outlook.TaskItem)
			{
				Outlook.TaskItem oTaskItem = ((Outlook.TaskItem)_item);

				try
				{
					((Outlook._TaskItem)oTaskItem).PrintOut();
				}
				finally
				{
					if (oTaskItem != null)
					{
						Marshal.FinalReleaseComObject(oTaskItem);
						oTaskItem = null;
					}
				}
			}
			#endregion
			#region appointment item
			else if (_item is Outlook.AppointmentItem)
			{

				Outlook.AppointmentItem oAppointmentItem = ((Outlook.AppointmentItem)_item);

				try
				{
					((Outlook._AppointmentItem)oAppointmentItem).PrintOut();
				}
				finally
				{
					if (oAppointmentItem != null)
					{
						Marshal.FinalReleaseComObject(oAppointmentItem);
						oAppointmentItem = null;
					}
				}
			}
			#endregion
			#region note item
			else if (_item is Outlook.NoteItem)
			{

				Outlook.NoteItem oNoteItem = ((Outlook.NoteItem)_item);

				try
				{
					((Outlook._NoteItem)oNoteItem).PrintOut();
				}
				finally
				{
					if (oNoteItem != null)
					{
						Marshal.FinalReleaseComObject(oNoteItem);
						oNoteItem = null;
					}
				}
			}
			#endregion
			#region journal item
			else if (_item is Outlook.JournalItem)
			{
				Outlook.JournalItem oJournalItem = ((Outlook.JournalItem)_item);

				try
				{
					((Outlook._JournalItem)oJournalItem).PrintOut();
				}
				finally
				{
					if (oJournalItem != null)
					{
						Marshal.FinalReleaseComObject(oJournalItem);
						oJournalItem = null;
					}
				}
			}
			#endregion
			#region meeting item
			else if (_item is Outlook.MeetingItem)
			{
				Outlook.MeetingItem oMeetingItem = ((Outlook.MeetingItem)_item);

				try
				{
					((Outlook._MeetingItem)oMeetingItem).PrintOut();
				}
				finally
				{
					if (oMeetingItem != null)
					{
						Marshal.FinalReleaseComObject(oMeetingItem);
						oMeetingItem = null;
					}
				}
			}
			#endregion
			#region distlist item
			else if (_item is Outlook.DistListItem)
			{
				Outlook.DistListItem oDistListItem = ((Outlook.DistListItem)_item);

				try
				{
					((Outlook._DistListItem)oDistListItem).PrintOut();
				}
				finally
				{
					if (oDistListItem != null)
					{
						Marshal.FinalReleaseComObject(oDistListItem);
						oDistListItem = null;
					}
				}
			}
			#endregion
			#region document item
			else if (_item is Outlook.DocumentItem)
			{
				Outlook.DocumentItem oDocumentItem = ((Outlook.DocumentItem)_item);

				try
				{
					((Outlook._DocumentItem)oDocumentItem).PrintOut();
				}
				finally
				{
					if (oDocumentItem != null)
					{
						Marshal.FinalReleaseComObject(oDocumentItem);
						oDocumentItem = null;
					}
				}

			}
			#endregion
			else
			{
				// An unsupported type is reported by name and left unreleased, as in
				// ProcessOutlookItem.
				MessageBox.Show("Printing not supported for: " + _item.GetType().ToString());
			}
		}

		/// <summary>
		/// Ribbon callback forwarding to the command bar PDF handler with a null button and a
		/// throwaway ref flag.
		/// </summary>
		public void nordetraPDFButton_Click222(IRibbonControl control)
		{
			bool var = false;

			nordetraPDFButton_Click(null, ref var);
		}
		#region registry function
		/// <summary>
		/// Writes a string value under software\&lt;location&gt;, creating the key if needed.
		/// Errors are shown in a message box and swallowed, so the caller cannot tell whether the
		/// write succeeded.
		/// </summary>
		public void SetRegistryValue(Microsoft.Win32.RegistryKey rk, string lstrLocation, string lstrName, string lstrValue)
		{
			Microsoft.Win32.RegistryKey lrkSubKey = null;

			try
			{
				//  First, create the specified sub-key...

				lrkSubKey = rk.CreateSubKey((@"software\" + lstrLocation));

				//  Now, set the value...

				if (lrkSubKey != null)
				{
					lrkSubKey.SetValue(lstrName, lstrValue);
				}
			}
			catch (System.Exception vEx)
			{
				MessageBox.Show(vEx.Message);
			}
			finally
			{
				if (lrkSubKey != null)
				{
					lrkSubKey.Close();
				}
			}
		}
		
		/// <summary>
		/// Returns the named value as text, or null when the key or value is missing; a DWORD 1,
		/// for example, comes back as "1". Errors show a dialog and are rethrown. Callers such as
		/// GetAllowPushEmailOverride catch them, but the dialog has already appeared.
		/// </summary>
		public string GetRegistryValue_new(Microsoft.Win32.RegistryKey rk, string lstrLocation, string lstrName)
		{
			Microsoft.Win32.RegistryKey lrkSubKey = null;
			string myValue = null;
			string myKey = "";

			// A 4-byte IntPtr means a 32-bit process, where the plain software path is used.
			if (IntPtr.Size == 4)
			{
				try
				{

					myKey = @"software\" + lstrLocation;
					lrkSubKey = rk.OpenSubKey(myKey, false);

					if (lrkSubKey != null)
					{
						try
						{
							object value = lrkSubKey.GetValue(lstrName);
							if (value != null)
							{
								myValue = value.ToString();
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + ex.Message + ex.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
							throw;
						}
					}
					return myValue;
				}
				catch (Exception vEx)
				{
					MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + vEx.Message + vEx.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw;
				}
				finally
				{
					if (lrkSubKey != null)
					{
						lrkSubKey.Close();
					}
				}
			}
			else
			{
				try
				{
					// In a 64-bit process, machine-level keys are read under WOW6432Node so they
					// match what a 32-bit process would see through registry redirection; HKCU
					// paths are left as they are.
					if (rk != Microsoft.Win32.Registry.CurrentUser)
					{
						myKey = @"software\WOW6432Node\" + lstrLocation;
					}
					else
					{
						myKey = @"software\" + lstrLocation;
					}
					lrkSubKey = rk.OpenSubKey(myKey, false);

					if (lrkSubKey != null)
					{
						try
						{
							object value = lrkSubKey.GetValue(lstrName);
							if (value != null)
							{
								myValue = value.ToString();
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + ex.Message + ex.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
							throw;
						}
					}
					return myValue;
				}
				catch (Exception vEx)
				{
					MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + vEx.Message + vEx.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw;
				}
				finally
				{
					if (lrkSubKey != null)
					{
						lrkSubKey.Close();
					}
				}
			}
		}
		/// <summary>
		/// Write counterpart of GetRegistryValue_new with the same path rules. CreateSubKey opens
		/// the key or creates it, and a string argument is stored as a string value. Failures show
		/// a dialog and are rethrown to the caller.
		/// </summary>
		public void SetRegistryValue_new(Microsoft.Win32.RegistryKey rk, string lstrLocation, string lstrName, string value)
		{
			Microsoft.Win32.RegistryKey lrkSubKey = null;

			string myKey = "";

			if (IntPtr.Size == 4)
			{
				try
				{
					myKey = @"software\" + lstrLocation;
					lrkSubKey = rk.CreateSubKey(myKey);
					if (lrkSubKey != null)
					{
						try
						{
							lrkSubKey.SetValue(lstrName, value);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + ex.Message + ex.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
							throw;
						}
					}
				}
				catch (Exception vEx)
				{
					MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + vEx.Message + vEx.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw;
				}
				finally
				{

					if (lrkSubKey != null)
					{
						lrkSubKey.Close();
					}
				}
			}
			else
			{
				try
				{
					if (rk != Microsoft.Win32.Registry.CurrentUser)
					{
						myKey = @"software\WOW6432Node\" + lstrLocation;
					}
					else
					{
						myKey = @"software\" + lstrLocation;
					}
					lrkSubKey = rk.CreateSubKey(myKey);
					if (lrkSubKey != null)
					{
						try
						{
							lrkSubKey.SetValue(lstrName, value);
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + ex.Message + ex.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
							throw;
						}
					}
				}
				catch (Exception vEx)
				{
					MessageBox.Show("Error reading registry " + rk.Name + "\\" + myKey + "\r\n" + vEx.Message + vEx.StackTrace.ToString(), "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
					throw;
				}
				finally
				{

					if (lrkSubKey != null)
					{
						lrkSubKey.Close();
					}
				}
			}
		}

		/// <summary>
		/// Plain read under software\&lt;location&gt; with no WOW6432Node handling and no dialogs;
		/// exceptions go straight to the caller after the key is closed.
		/// </summary>
		public string GetRegistryValue(Microsoft.Win32.RegistryKey rk, string lstrLocation, string lstrName)
		{
			Microsoft.Win32.RegistryKey lrkSubKey = null;
			string lstrValue = null;

			try
			{
				lrkSubKey = rk.OpenSubKey((@"software\" + lstrLocation), false);

				if (lrkSubKey != null)
				{
					object value = lrkSubKey.GetValue(lstrName);
					if (value != null)
					{
						lstrValue = value.ToString();
					}
				}
				return lstrValue;
			}
			finally
			{
				if (lrkSubKey != null)
				{
					lrkSubKey.Close();
				}
			}
		}

		/// <summary>
		/// Like GetRegistryValue, but in a 64-bit process it reads under WOW6432Node for every
		/// hive, HKCU included, whereas GetRegistryValue_new leaves HKCU unchanged.
		/// </summary>
		public string GetRegistryValueSysWow(Microsoft.Win32.RegistryKey rk, string lstrLocation, string lstrName)
		{
			Microsoft.Win32.RegistryKey lrkSubKey = null;
			string lstrValue = null;

			try
			{
				if (IntPtr.Size == 4)
				{
					lrkSubKey = rk.OpenSubKey((@"software\" + lstrLocation), false);
					if (lrkSubKey != null)
					{
						object value = lrkSubKey.GetValue(lstrName);
						if (value != null)
						{
							lstrValue = value.ToString();
						}
					}
				}
				else
				{
					lrkSubKey = rk.OpenSubKey((@"software\WOW6432Node\" + lstrLocation), false);
					if (lrkSubKey != null)
					{
						object value = lrkSubKey.GetValue(lstrName);
						if (value != null)
						{
							lstrValue = value.ToString();
						}
					}
				}
				return lstrValue;
			}
			finally
			{
				if (lrkSubKey != null)
				{
					lrkSubKey.Close();
				}
			}
		} 
		#endregion
		#endregion

	}
}
