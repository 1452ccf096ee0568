using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace meldeNia
{
	/// <summary>The Outlook half of the add-in: the nordetra command bar, its buttons and the Sent Items hook.</summary>
	public partial class Connect
	{
		// The printer the PDF button prints through.
		public const string PDFPrinterName = "veltevikPDFPrinter";

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
			// Both settings are read before the ribbon asks for its dropdown values.
			AutoSendTo = GetAutoSendTo();
			outlookFileProcessingAction = GetOutlookFileProcessingAction();
			if (!(MyApplicationObject is Outlook.Application))
				return;
			Outlook.Application oApplication = (Outlook.Application)MyApplicationObject;
			object missing = System.Reflection.Missing.Value;

			#region CommandBars
			MyCommandBars = oApplication.ActiveExplorer().CommandBars;
			MyNordetraBar = MyCommandBars.Add("nordetra", MsoBarPosition.msoBarTop, false, true);
			MyButton1 = (CommandBarButton)MyNordetraBar.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
			MyButton1.Caption = "Send to nordetra";
			MyButton1.Style = MsoButtonStyle.msoButtonCaption;
			MyButton1.Click += new _CommandBarButtonEvents_ClickEventHandler(nordetraButton_Click);
			MyButton2 = (CommandBarButton)MyNordetraBar.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
			MyButton2.Caption = "Send Attachments to nordetra";
			MyButton2.Style = MsoButtonStyle.msoButtonCaption;
			MyButton2.Click += new _CommandBarButtonEvents_ClickEventHandler(nordetraAttachmentsButton_Click);
			MyButton3 = (CommandBarButton)MyNordetraBar.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, true);
			MyButton3.Caption = "Send to nordetra as PDF";
			MyButton3.Style = MsoButtonStyle.msoButtonCaption;
			MyButton3.Click += new _CommandBarButtonEvents_ClickEventHandler(nordetraPDFButton_Click);
			MyCombobox1 = (CommandBarComboBox)MyNordetraBar.Controls.Add(MsoControlType.msoControlComboBox, missing, missing, missing, true);
			MyCombobox1.Caption = "Push email on send";
			MyCombobox1.AddItem("Yes", missing);
			MyCombobox1.AddItem("No", missing);
			MyCombobox1.Text = (AutoSendTo == "1") ? "Yes" : "No";
			MyCombobox1.Change += new _CommandBarComboBoxEvents_ChangeEventHandler(nordetraCombobox_Change);
			MyNordetraBar.Visible = true;
			#endregion

			// Every mail sent lands in Sent Items; ItemAdd pushes it when push email on send is on.
			MySentItemsFolder = oApplication.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
			m_Items = MySentItemsFolder.Items;
			ItemEvent = new Outlook.ItemsEvents_ItemAddEventHandler(SentItems_ItemAdd);
			m_Items.ItemAdd += ItemEvent;
		}

		private void SentItems_ItemAdd(object Item)
		{
			if (AutoSendTo != "1")
				return;
			try
			{
				ProcessOutlookItem(Item, GetWorkingFolder());
			}
			catch (Exception vEx)
			{
				MessageBox.Show("Error occured while sending the email to nordetra." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Saves every selected item into the working folder.</summary>
		private void nordetraButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				string workingFolder = GetWorkingFolder();
				Outlook.Selection oSelection = ((Outlook.Application)MyApplicationObject).ActiveExplorer().Selection;
				for (int i = 1; i <= oSelection.Count; i++)
				{
					ProcessOutlookItem(oSelection[i], workingFolder);
				}
			}
			catch (Exception vEx)
			{
				MessageBox.Show("Error occured while sending to nordetra." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Saves the attachments of every selected mail into the working folder, with the same
		/// counter prefix as the items, so "a.pdf" becomes "0_a.pdf", then "1_a.pdf".
		/// </summary>
		private void nordetraAttachmentsButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			try
			{
				string workingFolder = GetWorkingFolder();
				Outlook.Selection oSelection = ((Outlook.Application)MyApplicationObject).ActiveExplorer().Selection;
				for (int i = 1; i <= oSelection.Count; i++)
				{
					// Only mails are looked at for attachments.
					if (!(oSelection[i] is Outlook.MailItem))
						continue;
					Outlook.MailItem oMailItem = (Outlook.MailItem)oSelection[i];
					try
					{
						for (int j = 1; j <= oMailItem.Attachments.Count; j++)
						{
							string sFileName = NormalizeFileName(oMailItem.Attachments[j].FileName);
							int counter = 0;
							while (System.IO.File.Exists(workingFolder + @"\" + counter + "_" + sFileName))
							{
								counter = counter + 1;
							}
							oMailItem.Attachments[j].SaveAsFile(workingFolder + @"\" + counter + "_" + sFileName);
						}
					}
					finally
					{
						Marshal.FinalReleaseComObject(oMailItem);
						oMailItem = null;
					}
				}
			}
			catch (Exception vEx)
			{
				MessageBox.Show("Error occured while sending attachments to nordetra." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Prints every selected item on the PDF printer: it is made the default printer for the
		/// print and the user's default printer is put back afterwards.
		/// </summary>
		private void nordetraPDFButton_Click(CommandBarButton Ctrl, ref bool CancelDefault)
		{
			string defaultPrinter = null;
			try
			{
				if (!GetDefaultPrn(out defaultPrinter))
					defaultPrinter = null;
				if (SetDefaultPrn(PDFPrinterName) != 0)
					throw new Exception("Printer " + PDFPrinterName + " could not be made the default printer.");
				Outlook.Selection oSelection = ((Outlook.Application)MyApplicationObject).ActiveExplorer().Selection;
				for (int i = 1; i <= oSelection.Count; i++)
				{
					ProcessOutlookItemPDF(oSelection[i]);
				}
			}
			catch (Exception vEx)
			{
				MessageBox.Show("Error occured while printing to nordetra." + "\n\r" + vEx.Message, "teldeRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (defaultPrinter != null && defaultPrinter != "")
					SetDefaultPrn(defaultPrinter);
			}
		}
	}
}
