/*
 * Tests the client's reply parsing and several of its forms without a web server. The static
 * constructor points every proxy at an unreachable address, so tests that reach the server see a
 * connection failure. The GetResult tests build reply documents with T, C, M and S elements and
 * check the conversion or exception that comes back. Form tests create windows directly, and
 * CloseDialogs dismisses any modal dialog they raise while recording its title. Tests share
 * Program's static fields, such as the proxies, frmLogin and AppSessionId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using MineNor;
using MineNor.App;
using MineNor.Bas;
using MineNor.Cmn;
using MineNor.Dms;
using Xunit;

namespace MineNor.Tests
{
    /// <summary>
    /// xUnit runs tests in one named collection one at a time, which matters here because they
    /// change Program's static fields and Application.OpenForms.
    /// </summary>
    [Collection("Live")]
    public class MineNorTests
    {
        /// <summary>
        /// Runs once, before any test touches this class, so all four proxies are replaced before
        /// any test can reach the server.
        /// </summary>
        static MineNorTests()
        {
            // Nothing listens here: every web call fails with a connection error.
            Program.proxySecurity = new VELTEVIKSecurityProxy.VELTEVIKSecurity { Url = "http://127.0.0.1:9/veltevikWeb/VELTEVIKSecurity.asmx" };
            Program.proxyAdm = new VELTEVIKAdmProxy.VELTEVIKAdm { Url = "http://127.0.0.1:9/veltevikWeb/VELTEVIKAdm.asmx" };
            Program.proxyCmn = new VELTEVIKCmnProxy.VELTEVIKCmn { Url = "http://127.0.0.1:9/veltevikWeb/VELTEVIKCmn.asmx" };
            Program.proxyDms = new VELTEVIKDmsProxy.VELTEVIKDms { Url = "http://127.0.0.1:9/veltevikWeb/VELTEVIKDms.asmx" };
        }

        /// <summary>
        /// Builds a reply whose T, C and M hold the given text and whose S is fixed to "trace". The
        /// values are concatenated unescaped, so they must not contain markup.
        /// </summary>
        static XmlNode Reply(string t, string c, string m)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<X><T>" + t + "</T><C>" + c + "</C><M>" + m + "</M><S>trace</S></X>");
            return doc.DocumentElement;
        }

        /// <summary>Closes every modal dialog that opens while action runs; returns their titles.</summary>
        static List<string> CloseDialogs(Action action)
        {
            List<string> titles = new List<string>();
            // A Windows Forms timer ticks through the message loop of this thread, so it only
            // fires while action is pumping messages, as inside a modal dialog's loop.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Closing a form changes OpenForms, so the loop stops after closing one; with a
                // 200 ms interval, several dialogs are closed one per tick.
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { titles.Add(f.Text); f.Close(); break; }
            };
            timer.Start();
            // Stopping in finally means no tick fires after action returns, even when it throws.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return titles;
        }

        [Fact]
        public void GetResult_ReadsTableSentWithSchema()
        {
            DataTable sent = new DataTable("TCmnDatatype");
            sent.Columns.Add("Datatype_id", typeof(int));
            sent.Columns.Add("Datatype_name", typeof(string));
            sent.Rows.Add(3, "Numeric");
            // As the web service's OITCommunicator sends it: the table with its schema inside C.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
                sent.WriteXml(w, XmlWriteMode.WriteSchema);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<X><T>1</T><C/><M/><S/></X>");
            // X's children are T, C, M and S, so index 1 is C, which receives the table and its
            // schema.
            doc.DocumentElement.ChildNodes[1].InnerXml = sb.ToString();

            VELTEVIKCmnProxy.nordetraCompany.TCmnDatatypeDataTable table = new VELTEVIKCmnProxy.nordetraCompany.TCmnDatatypeDataTable();
            // result refers to the same typed table, so the rows GetResult reads land in table.
            object result = table;
            VELTEVIKCommunicator.GetResult(null, doc.DocumentElement, ref result);

            Assert.Single(table.Rows);
            Assert.Equal("Numeric", table.Rows[0]["Datatype_name"]);
        }

        [Fact]
        public void GetResult_ConvertsByTheTypePassedIn()
        {
            // The type of the value passed in chooses the conversion. For example, bool turns "1"
            // into true, int turns "42" into 42, and string keeps "abc".
            object flag = false;
            VELTEVIKCommunicator.GetResult(null, Reply("1", "1", ""), ref flag);
            object number = 0;
            VELTEVIKCommunicator.GetResult(null, Reply("1", "42", ""), ref number);
            object text = "";
            VELTEVIKCommunicator.GetResult(null, Reply("1", "abc", ""), ref text);
            Assert.Equal(true, flag);
            Assert.Equal(42, number);
            Assert.Equal("abc", text);
        }

        [Fact]
        public void GetResult_ApplicationErrorCarriesServerCode()
        {
            object result = "";
            // With T "0", the exception carries C as the code, M as the message and S as the stack
            // trace.
            VELTEVIKException ex = Assert.Throws<VELTEVIKException>(() => VELTEVIKCommunicator.GetResult(null, Reply("0", "90002", "Record changed"), ref result));
            Assert.Equal("90002", ex.AppErrorCode);
            Assert.Equal("Record changed", ex.AppErrorMessage);
            Assert.Equal("trace", ex.AppStackTrace);
        }

        [Fact]
        public void GetResult_SystemErrorWithoutCodeIsMinusOne_SessionErrorKeepsCode()
        {
            object result = "";
            // With T "-1" and an empty C, the code becomes "-1"; a non-empty C such as "00001" is
            // kept.
            Assert.Equal("-1", Assert.Throws<VELTEVIKException>(() => VELTEVIKCommunicator.GetResult(null, Reply("-1", "", "boom"), ref result)).AppErrorCode);
            Assert.Equal("00001", Assert.Throws<VELTEVIKException>(() => VELTEVIKCommunicator.GetResult(null, Reply("-1", "00001", "no session"), ref result)).AppErrorCode);
        }

        [Fact]
        public void Login_WithoutWebServer_ShowsErrorAndStaysLoggedOut()
        {
            // With no server, DoLogin shows a modal error and returns false; CloseDialogs
            // dismisses it so the test does not block.
            FrmAppLogin frmLogin = new FrmAppLogin();
            Program.frmLogin = frmLogin;
            frmLogin.textBoxLogin.Text = "admin";
            frmLogin.textBoxPassword.Text = "pwd";
            bool loggedIn = true;
            List<string> dialogs = CloseDialogs(() => loggedIn = frmLogin.DoLogin());
            Assert.False(loggedIn);
            Assert.Null(Program.AppSessionId);
            Assert.Contains(dialogs, t => t.Contains("Error"));
            frmLogin.Dispose();
        }

        [Fact]
        public void CallForm_MdiChild_OpensInsideMainWindowWithArguments()
        {
            FrmBasMdiParent main = new FrmBasMdiParent();
            main.Show();
            FrmDmsSearchActions child = new FrmDmsSearchActions();
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("CurrentComId", 1);
            args.Add("FolderList", new List<int> { 4, 5 });
            // The arguments reach the child under the "DoSearchActions" call; the test then checks
            // the child is parented to main and visible.
            main.CallForm(child, CallingType.MdiChild, "DoSearchActions", args);
            Assert.Same(main, child.MdiParent);
            Assert.True(child.Visible);
            main.Close();
        }

        [Fact]
        public void Messages_EveryCodeOfTheMessengerHasAText()
        {
            // The test host is not MineNor.exe: load the catalogue the build puts beside the exe.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "011_MineNor"))) dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            DataSet messages = new DataSet();
            messages.ReadXml(System.IO.Path.Combine(dir, "011_MineNor", "veltevikCommon", "messages.xml"));
            // Puts the catalogue into VELTEVIKMessenger's private static dataSetMessages field, so
            // GetMessageCode reads these messages.
            typeof(VELTEVIKMessenger).GetField("dataSetMessages", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, messages);
            string source = System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "011_MineNor", "src", "Bas", "VELTEVIKMessenger.cs"));
            // Each five-digit case label in the messenger's source must map to non-empty text; the
            // code itself is the failure message, so a failure names the missing code.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(source, "case \"(\\d{5})\""))
                Assert.False(string.IsNullOrEmpty(VELTEVIKMessenger.GetMessageCode(m.Groups[1].Value)), m.Groups[1].Value);
        }

        [Fact]
        public void FolderPath_IsTheFormTheSearchCutsItsSuffixFrom()
        {
            TreeNode root = FrmDmsTree.NewRootNode();
            TreeNode site = new TreeNode("Sales") { Tag = 5, Name = "SITE" };
            TreeNode folder = new TreeNode("2024") { Tag = 9, Name = "FOLDER" };
            root.Nodes.Add(site);
            site.Nodes.Add(folder);
            // The path joins node texts below the root with "\" and appends the node's Name in "
            // [ ]".
            string path = FrmDmsTree.GetFolderPath(folder);
            Assert.Equal("\\Sales\\2024  [ FOLDER ]", path);
            // Worked example: "\Sales\2024" is 11 characters, so "  [ " starts at 11 and " ]" at
            // 21. The second part starts at 23, the string's length, so it is empty.
            Assert.Equal("\\Sales\\2024", path.Substring(0, path.IndexOf("  [ ")) + path.Substring(path.IndexOf(" ]") + 2));
            Assert.Equal("\\", FrmDmsTree.GetFolderPath(root));
        }

        [Fact]
        public void ImportExport_ImportKeepsOneCompany_ExportReturnsAllChecked()
        {
            FrmCmnImportExport frm = new FrmCmnImportExport();
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("CurrentComId", 1);
            args.Add("ObjectType", FrmCmnImportExport.ObjectType.Domains);
            // In Import mode, checking companies 2 and 3 returns only 3; in Export mode below, the
            // same checks return both.
            frm.InitializeArguments("Import", args);
            frm.checkedListBoxCompany.Items.Add(new FrmCmnImportExport.CompanyItem(2, "B"));
            frm.checkedListBoxCompany.Items.Add(new FrmCmnImportExport.CompanyItem(3, "C"));
            frm.checkedListBoxCompany.SetItemChecked(0, true);
            frm.checkedListBoxCompany.SetItemChecked(1, true);
            Assert.Equal(new List<int> { 3 }, frm.GetCheckedCompanies());

            FrmCmnImportExport frmExport = new FrmCmnImportExport();
            frmExport.InitializeArguments("Export", args);
            frmExport.checkedListBoxCompany.Items.Add(new FrmCmnImportExport.CompanyItem(2, "B"));
            frmExport.checkedListBoxCompany.Items.Add(new FrmCmnImportExport.CompanyItem(3, "C"));
            frmExport.checkedListBoxCompany.SetItemChecked(0, true);
            frmExport.checkedListBoxCompany.SetItemChecked(1, true);
            Assert.Equal(new List<int> { 2, 3 }, frmExport.GetCheckedCompanies());
        }

        [Fact]
        public void Proxies_SpeakTheServersNamespace()
        {
            // Only methods with SoapDocumentMethodAttribute are checked; methods inherited from
            // the proxy base class have none and add no assertions.
            foreach (Type proxy in new[] { typeof(VELTEVIKSecurityProxy.VELTEVIKSecurity), typeof(VELTEVIKDmsProxy.VELTEVIKDms), typeof(VELTEVIKCmnProxy.VELTEVIKCmn), typeof(VELTEVIKAdmProxy.VELTEVIKAdm) })
                foreach (MethodInfo m in proxy.GetMethods())
                    foreach (SoapDocumentMethodAttribute a in m.GetCustomAttributes(typeof(SoapDocumentMethodAttribute), false))
                        Assert.Equal("http://nordetra.com.au/", a.RequestNamespace);
        }

        [Fact]
        public void MaintenanceForms_ConstructAndResizeUnderMono()
        {
            // Each form is built, widened by 300 pixels so its layout runs, and disposed; the test
            // passes if nothing throws.
            foreach (Form frm in new Form[] { new FrmDmsDomains(), new FrmDmsAttributes(), new FrmDmsDocTypeAtr(), new FrmDmsSearch(), new FrmCmnAbout() })
            {
                frm.Width += 300;
                frm.Dispose();
            }
        }
        [Fact]
        public void MdiChild_WhoseLoadFails_LeavesTheMainWindowUsable()
        {
            FrmBasMdiParent main = new FrmBasMdiParent();
            main.Show();
            // Binds Program's private Application_ThreadException handler, so a failure in the
            // child's load is handled as the application handles it.
            System.Threading.ThreadExceptionEventHandler handler = (System.Threading.ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(System.Threading.ThreadExceptionEventHandler),
                typeof(Program).GetMethod("Application_ThreadException", BindingFlags.Static | BindingFlags.NonPublic));
            Application.ThreadException += handler;
            Program.frmLogin = main;
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("CurrentComId", 1);
            // Maintenance on the domains form fails to load because the proxies reach no server,
            // and the handler shows an error dialog that CloseDialogs records.
            List<string> dialogs = CloseDialogs(() => main.CallForm(new FrmDmsDomains(), CallingType.MdiChild, "Maintenance", args));
            // Removed right away so the handler does not stay attached for later tests.
            Application.ThreadException -= handler;
            Assert.Contains(dialogs, t => t.Contains("Error"));
            // After the failure, main must still exist and open another child with its arguments.
            Assert.False(main.IsDisposed);
            FrmDmsSearchActions next = new FrmDmsSearchActions();
            args.Add("FolderList", new List<int> { 4 });
            main.CallForm(next, CallingType.MdiChild, "DoSearchActions", args);
            Assert.True(next.Visible);
            main.Close();
        }
    }
}
