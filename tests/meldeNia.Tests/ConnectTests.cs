/*
 * Drives the Office add-in's Connect class through the calls its host makes: OnConnection then
 * OnStartupComplete to start, OnBeginShutdown then OnDisconnection to stop. Tests write machine
 * defaults and per-user choices to the registry keys the add-in reads. They check the ribbon
 * markup per host, the dropdown values, the files saved under MyNordeTra\sendto in the working
 * folder, and the printer switch for PDF output. Each test gets a new working folder and cleared
 * settings from the constructor, and Dispose removes that folder.
 */
using System;
using System.IO;
using System.Linq;
using Extensibility;
using Microsoft.Office.Core;
using Microsoft.Win32;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace meldeNia.Tests
{
    /// <summary>
    /// Minimal IRibbonControl for calling ribbon callbacks: only Id can be set, and Context and Tag
    /// are always null.
    /// </summary>
    class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get { return null; } }
        public string Tag { get { return null; } }
    }

    /// <summary>
    /// The add-in in the stand-in Outlook, connected as Outlook connects it. Settings live in a
    /// file registry of the test's own (MONO_REGISTRY_PATH, set before the first registry use);
    /// the 64-bit process reads HKLM under WOW6432Node and HKCU under software.
    /// </summary>
    public class ConnectTests : IDisposable
    {
        /// <summary>
        /// One temporary root per process. It is static so that the static constructor can point
        /// the registry and WMI paths under it before any instance exists.
        /// </summary>
        static readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "meldeNia." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A new working folder per test instance, under the root. Dispose deletes it; the root
        /// itself stays.
        /// </summary>
        readonly string mstrWork = Path.Combine(mstrRoot, "work" + Guid.NewGuid().ToString("N"));
        readonly Outlook.Application mapp = new Outlook.Application();
        readonly Connect mcon = new Connect();
        /// <summary>
        /// Empty custom array, passed by ref to every host call.
        /// </summary>
        Array mcustom = new object[0];

        static ConnectTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(mstrRoot, "reg"));
            // The PDF test writes its printer list as text files, one per printer, under this
            // folder.
            Environment.SetEnvironmentVariable("WMI_DIR", Path.Combine(mstrRoot, "wmi"));
        }

        public ConnectTests()
        {
            // throwOnMissingSubKey is false, so clearing works on the first run when the keys do
            // not exist yet. Each test starts with only the working folder set.
            Registry.LocalMachine.DeleteSubKeyTree(@"software\WOW6432Node\nordetra", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"software\nordetra", false);
            Machine("DefaultWorkingFolder", mstrWork);
            // Prints land under PrintFolder, in a subfolder per printer name, which the PDF test
            // counts.
            mapp.PrintFolder = Path.Combine(mstrWork, "print");
        }

        public void Dispose() { if (Directory.Exists(mstrWork)) Directory.Delete(mstrWork, true); }

        /// <summary>
        /// Machine values go under the WOW6432Node key and user values under Office\Outlook.
        /// UserValue returns null while the user key does not exist.
        /// </summary>
        static void Machine(string lstrName, string lstrValue) { Registry.LocalMachine.CreateSubKey(@"software\WOW6432Node\nordetra\nordetra").SetValue(lstrName, lstrValue); }
        static void User(string lstrName, string lstrValue) { Registry.CurrentUser.CreateSubKey(@"software\nordetra\Office\Outlook").SetValue(lstrName, lstrValue); }
        static object UserValue(string lstrName) { RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"software\nordetra\Office\Outlook"); return rk == null ? null : rk.GetValue(lstrName); }

        /// <summary>
        /// Connects as at host startup and completes startup. Tests that need machine defaults
        /// write them before calling this.
        /// </summary>
        void Start()
        {
            mcon.OnConnection(mapp, ext_ConnectMode.ext_cm_Startup, mcon, ref mcustom);
            mcon.OnStartupComplete(ref mcustom);
        }

        /// <summary>
        /// Binds the item to this application, sets its subject and adds it to the active
        /// explorer's selection, which the button handlers save.
        /// </summary>
        Outlook.OutlookItem Select(Outlook.OutlookItem litm, string lstrSubject)
        {
            litm.Application = mapp;
            litm.Subject = lstrSubject;
            mapp.ActiveExplorer().Selection.Add(litm);
            return litm;
        }

        /// <summary>
        /// Sorted file names in MyNordeTra\sendto under the working folder, or an empty array if
        /// nothing was ever sent.
        /// </summary>
        string[] Sent() { string d = Path.Combine(mstrWork, "MyNordeTra", "sendto"); return Directory.Exists(d) ? Directory.GetFiles(d).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0]; }

        /// <summary>
        /// Each Connect gets a different host. Outlook's explorer markup names the nordetra button
        /// handler, a Word host gets markup with the OnSelectItem callback, and any other object as
        /// host gets null.
        /// </summary>
        [Fact]
        public void Ribbon_OutlookGetsItsMarkup_OtherHostsTheShared_UnknownNone()
        {
            Start();
            Assert.Contains("nordetraButton_Click222", ((IRibbonExtensibility)mcon).GetCustomUI("Microsoft.Outlook.Explorer"));
            Connect lconWord = new Connect();
            lconWord.OnConnection(new Microsoft.Office.Interop.Word.Application(), ext_ConnectMode.ext_cm_AfterStartup, lconWord, ref mcustom);
            Assert.Contains("OnSelectItem", ((IRibbonExtensibility)lconWord).GetCustomUI("Microsoft.Word.Document"));
            Connect lconOther = new Connect();
            lconOther.OnConnection(new object(), ext_ConnectMode.ext_cm_AfterStartup, lconOther, ref mcustom);
            Assert.Null(((IRibbonExtensibility)lconOther).GetCustomUI("x"));
        }

        /// <summary>
        /// With the override flag at 1, the dropdowns start from the machine defaults, where 1
        /// shows as SendOutgoingEmails. A selection is then written to the user key:
        /// DONOTSendOutgoingEmails is stored as "0", the second dropdown stores the chosen text,
        /// and the first dropdown now reports the user's choice.
        /// </summary>
        [Fact]
        public void Dropdowns_ReadTheMachineDefaults_AndTheUsersChoiceWhenOverrideIsOn()
        {
            Machine("DefaultPushEmailOnSend", "1");
            Machine("DefaultOutlookFileProcessingAction", "Move Email");
            Machine("OverridePushEmailOnSend", "1");
            Start();
            RibbonControl lctl = new RibbonControl { Id = "PushEmailOnSend" };
            Assert.Equal("SendOutgoingEmails", mcon.OnSelectedItemId(lctl));
            Assert.Equal("Move Email", mcon.OnSelectedItemId2(lctl));
            mcon.OnSelectItem(lctl, "DONOTSendOutgoingEmails", 1);
            mcon.OnSelectItem2(lctl, "Attach Category", 0);
            Assert.Equal("0", UserValue("PushEmailOnSend"));
            Assert.Equal("Attach Category", UserValue("OutlookFileProcessingAction"));
            Assert.Equal("DONOTSendOutgoingEmails", mcon.OnSelectedItemId(lctl));
        }

        /// <summary>
        /// The user's stored 0 is ignored while the override flag is 0, so the machine default 1 is
        /// shown.
        /// </summary>
        [Fact]
        public void UserValue_CountsOnlyWhileOverrideIsOn()
        {
            Machine("DefaultPushEmailOnSend", "1");
            User("PushEmailOnSend", "0");
            Machine("OverridePushEmailOnSend", "0");
            Start();
            Assert.Equal("SendOutgoingEmails", mcon.OnSelectedItemId(new RibbonControl()));
        }

        /// <summary>
        /// Each .msg name is a counter prefix plus the title, with ':', '/' and '?' turned into
        /// spaces, so "Re: Q3/report?" gives "Re  Q3 report ". The second mail with the same title
        /// gets prefix 1. The contact is named by its full name, and a whitespace-only subject
        /// becomes "Untitled".
        /// </summary>
        [Fact]
        public void NordetraButton_SavesTheSelectedItems_NamedBySubject()
        {
            Start();
            Select(new Outlook.MailItemClass(), "Re: Q3/report?");
            Select(new Outlook.MailItemClass(), "Re: Q3/report?");
            Outlook.ContactItemClass lcon = (Outlook.ContactItemClass)Select(new Outlook.ContactItemClass(), null);
            lcon.FullName = "Jane Roe";
            Select(new Outlook.TaskItemClass(), "   ");
            mcon.nordetraButton_Click222(new RibbonControl { Id = "nordetraButton" });
            Assert.Equal(new[] { "0_Jane Roe.msg", "0_Re  Q3 report .msg", "0_Untitled.msg", "1_Re  Q3 report .msg" }, Sent());
        }

        /// <summary>
        /// The attachment is saved under its own file name with the 0_ prefix, and its content is
        /// unchanged.
        /// </summary>
        [Fact]
        public void AttachmentsButton_SavesTheMailsAttachments()
        {
            Start();
            string lstrFile = Path.Combine(mstrRoot, "scan.pdf");
            File.WriteAllText(lstrFile, "pdf");
            Select(new Outlook.MailItemClass(), "with file").Attachments.Add(lstrFile, null, null, null);
            mcon.nordetraAttachmentsButton_Click222(new RibbonControl());
            Assert.Equal(new[] { "0_scan.pdf" }, Sent());
            Assert.Equal("pdf", File.ReadAllText(Path.Combine(mstrWork, "MyNordeTra", "sendto", "0_scan.pdf")));
        }

        /// <summary>
        /// Two printers are listed, with "Laser" as the default. The PDF button prints the mail on
        /// Connect.PDFPrinterName, leaving one file in that printer's folder, and then makes
        /// "Laser" the default again.
        /// </summary>
        [Fact]
        public void PdfButton_PrintsOnThePdfPrinter_AndPutsTheDefaultPrinterBack()
        {
            string lstrWmi = Path.Combine(mstrRoot, "wmi", "Win32_Printer");
            Directory.CreateDirectory(lstrWmi);
            File.WriteAllLines(Path.Combine(lstrWmi, "Laser.txt"), new[] { "DeviceID=Laser", "Default=TRUE" });
            File.WriteAllLines(Path.Combine(lstrWmi, Connect.PDFPrinterName + ".txt"), new[] { "DeviceID=" + Connect.PDFPrinterName, "Default=FALSE" });
            Start();
            Select(new Outlook.MailItemClass(), "invoice");
            mcon.nordetraPDFButton_Click222(new RibbonControl());
            Assert.Single(Directory.GetFiles(Path.Combine(mapp.PrintFolder, Connect.PDFPrinterName)));
            Assert.Equal("Laser", mapp.DefaultPrinter());
        }

        /// <summary>
        /// The first mail is sent while the machine default pushes on send, and it is saved. Once
        /// the override is on and the user picks DONOTSendOutgoingEmails, the second mail is not
        /// saved. Shutdown is then checked by the rise in Marshal.Released.
        /// </summary>
        [Fact]
        public void SentMail_IsPushedOnlyWhilePushOnSendIsOn()
        {
            Machine("DefaultPushEmailOnSend", "1");
            Start();
            Outlook.MailItemClass lmail = (Outlook.MailItemClass)mapp.CreateItem(0);
            lmail.Subject = "pushed";
            lmail.Send();
            // The override is switched on after Start and still applies to the selection made
            // next.
            Machine("OverridePushEmailOnSend", "1");
            mcon.OnSelectItem(new RibbonControl(), "DONOTSendOutgoingEmails", 1);
            lmail = (Outlook.MailItemClass)mapp.CreateItem(0);
            lmail.Subject = "kept";
            lmail.Send();
            Assert.Equal(new[] { "0_pushed.msg" }, Sent());
            int lintReleased = Marshal.Released;
            mcon.OnBeginShutdown(ref mcustom);
            mcon.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref mcustom);
            // Sent Items' items, the folder, the command bars and the application
            Assert.Equal(lintReleased + 4, Marshal.Released);
        }
    }
}
