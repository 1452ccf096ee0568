/*
 * Drives the configurator's Windows Forms UI in-process and checks the results both in the forms'
 * private state and directly in the database. Each test opens the main form and queues answers for
 * the modal dialogs it will raise in mdicAnswers, keyed by the form's type name. It then presses
 * toolbar buttons or clicks buttons through reflection. The constructor's timer, ticking inside
 * whichever modal loop is pumping messages, finds those dialogs and runs their answers, and it
 * records every message box's text in mlstMessages for the asserts. Sql, Insert and NewFolder set
 * up rows directly, and names carry a GUID fragment so that runs against the same database never
 * collide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using TrdInfConfigurator;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrdInfConfigurator.Tests
{
    /// <summary>
    /// Drives the configurator's forms under Xvfb against the web application ($WEB_PORT, default
    /// 8080) and the SQL Server stand-in ($SQLSERVER_PORT, default 14330), as scripts/test.sh
    /// starts them. A timer on the UI thread answers the dialogs the forms open (the login, the
    /// edit dialogs) and closes message boxes (or clicks their button mstrMessageButton), keeping their texts.
    /// </summary>
    public class ConfiguratorTests : IDisposable
    {
        /// <summary>
        /// Read once for the process; the default applies only when the variable is unset, not when
        /// it is set to an empty string.
        /// </summary>
        static readonly string SqlPort = Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "14330";
        /// <summary>
        /// A directory for each test instance: the constructor writes the service definition file
        /// into it and exports it as SERVICES_DIR, and StartAndStopTheMonitoringService looks for
        /// the lock file there.
        /// </summary>
        readonly string mstrServices = Path.Combine(Path.GetTempPath(), "services." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of every message box the timer handled, in the order seen, plus the full text of
        /// any exception an answer threw; tests assert it is empty or equal to an exact ordered
        /// list of texts.
        /// </summary>
        readonly List<string> mlstMessages = new List<string>();
        /// <summary>
        /// One-shot answers keyed by a dialog's type name: the tick removes an entry before running
        /// it, so a queued answer serves a single dialog. A second showing of the same form is
        /// answered only if the answer queued itself again, as Refuse and the wrong-password test
        /// do.
        /// </summary>
        readonly Dictionary<string, Action<Form>> mdicAnswers = new Dictionary<string, Action<Form>>();
        /// <summary>
        /// A System.Windows.Forms.Timer ticks on the thread that pumps messages. While a test is
        /// blocked in a modal dialog opened by its own call, the modal loop still delivers ticks,
        /// and that is how answers reach those dialogs.
        /// </summary>
        readonly Timer mtmr = new Timer();

        public ConfiguratorTests()
        {
            // The proxy is static, so this address holds for every form the test creates; it must
            // be set before Open, because the login in the form's Load talks to it.
            CfTrdApp.proxySecurity.Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/VELTEVIKWeb/VELTEVIKSecurity.asmx";
            // The monitoring service as the stand-in's service manager knows it.
            Directory.CreateDirectory(mstrServices);
            // First line: the path of MonitoringService.exe in the test assembly's own base
            // directory; second line: a fixed line of text. Each line ends with a newline.
            File.WriteAllText(Path.Combine(mstrServices, "draraRa.service"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MonitoringService.exe") + "\nveltevik Windows Folder QualaTec\n");
            Environment.SetEnvironmentVariable("SERVICES_DIR", mstrServices);
            // The default login answer fills in the admin account and presses OK; every Open
            // consumes it, because the tick removes it when it runs.
            mdicAnswers["CfLogin"] = f => { Set(f, "etbxLogin", "admin"); Set(f, "etbxPassword", "oit123"); Click(f, "ebtnOk"); };
            // At 200 ms a newly opened dialog waits at most about one interval before its answer
            // is started.
            mtmr.Interval = 200;
            mtmr.Tick += (s, e) =>
            {
                // Copied to an array first because closing forms or opening new ones during the
                // loop changes OpenForms, which would break a live enumeration.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Message boxes are matched by the runtime's internal type name and read
                    // through its private msgbox_text field, which ties this harness to the
                    // Windows Forms implementation it runs under.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        mlstMessages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // When mstrMessageButton is null, or no button has that caption, the box
                        // is simply closed; otherwise that button is clicked, so the form's code
                        // sees that choice.
                        Button lbtn = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == mstrMessageButton);
                        if (lbtn != null) lbtn.PerformClick(); else f.Close();
                    }
                    else if (f.Modal && mdicAnswers.ContainsKey(f.GetType().Name))
                    {
                        Action<Form> a = mdicAnswers[f.GetType().Name];
                        // Removed before the answer is queued with BeginInvoke, so a later tick
                        // cannot start the same answer again while the call is still pending.
                        mdicAnswers.Remove(f.GetType().Name);
                        // Run outside the tick (Mono does not tick a timer again while its handler runs, so a message
                        // box the answer raises would stay open); a failing answer closes its dialog and counts as a message.
                        f.BeginInvoke((MethodInvoker)(() => { try { a(f); } catch (Exception lexc) { mlstMessages.Add(lexc.ToString()); f.Close(); } }));
                    }
                }
            };
            // Started in the constructor so that even the login inside Open is answered; xUnit
            // builds a new instance for each test, so each test has its own timer, answers and
            // messages.
            mtmr.Start();
        }

        public void Dispose()
        {
            // Stopping the timer here keeps a finished test's ticks away from the forms of the
            // next test.
            mtmr.Dispose();
            Directory.Delete(mstrServices, true);
        }

        /// <summary>
        /// Fields are looked up on the runtime type, public or private; a misspelt name makes
        /// GetField return null, and the GetValue call then throws, failing the test inside this
        /// helper.
        /// </summary>
        static object Field(object o, string lstrName) { return o.GetType().GetField(lstrName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }
        static void Set(Form f, string lstrName, string lstrText) { ((Control)Field(f, lstrName)).Text = lstrText; }
        static void Click(Form f, string lstrName) { ((Button)Field(f, lstrName)).PerformClick(); }
        /// <summary>
        /// Only non-public instance methods are found, which covers the forms' private event
        /// handlers and the controls' protected On... methods; GetMethod throws if the name has
        /// several such overloads.
        /// </summary>
        static void Call(object o, string lstrMethod, params object[] larrArgs) { o.GetType().GetMethod(lstrMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, larrArgs); }

        /// <summary>
        /// Counts the dialogs that were still open after their refused entry, each of which
        /// Refuse's follow-up answer had to abort.
        /// </summary>
        int mintStillOpen;
        /// <summary>
        /// Caption of the message-box button the tick presses; it stays null unless a test sets it,
        /// and null means the box is just closed.
        /// </summary>
        string mstrMessageButton;

        /// <summary>Answers a dialog with an entry it refuses; a dialog still open for the next answer is counted and closed with Abort.</summary>
        void Refuse(string lstrForm, Action<Form> lactEntry)
        {
            // The entry answer replaces itself with a follow-up. If the dialog stays open after
            // the refusal, the next tick finds the same key again, counts the dialog and closes it
            // with Abort. If the dialog closes instead, the follow-up never runs and the count
            // stays 0. For example, two refused dialogs in one test leave mintStillOpen at 2.
            mdicAnswers[lstrForm] = f => { lactEntry(f); mdicAnswers[lstrForm] = g => { mintStillOpen++; g.DialogResult = DialogResult.Abort; }; };
        }

        static object Sql(string lstrSql)
        {
            // Each call opens and disposes its own connection on the local port, with Windows
            // integrated security and the oit_master catalog.
            using (SqlConnection c = new SqlConnection("Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=oit_master;Integrated Security=SSPI;"))
            {
                c.Open();
                // ExecuteScalar gives the first column of the first row, null when there is no
                // result set (as for a plain insert), or DBNull for a SQL null.
                return new SqlCommand(lstrSql, c).ExecuteScalar();
            }
        }

        /// <summary>The main form, shown as Main shows it: its Load (run within Show) logs in and lists the applications.
        /// No DoEvents after it: on Mono under Xvfb the form's queue kept refilling, and DoEvents ran from seconds to minutes.</summary>
        CfTrdApp Open()
        {
            CfTrdApp lfrm = new CfTrdApp();
            // The login is a modal dialog inside Load, so Show returns only after the timer's
            // CfLogin answer has run; asserts made right after Open therefore see the logged-in
            // state.
            lfrm.Show();
            return lfrm;
        }

        [Fact]
        public void LogIn_ListsApplications_ClosingLogsOut()
        {
            string lstrName = "App " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Inserted before Open so that the form's initial listing already contains it.
            Sql("insert into TrdApp_TrdApplication (TrdApp_nm, TrdApp_isnative) values ('" + lstrName + "', 1)");
            CfTrdApp lfrm = Open();
            Assert.Empty(mlstMessages);
            // A non-empty session id shows that the login went through.
            Assert.NotEqual("", lfrm.mstrAppSessId);
            DataTable ldt = (DataTable)Field(lfrm, "mdtTrdApp");
            Assert.Contains(ldt.Rows.Cast<DataRow>(), r => r["TrdApp_nm"].ToString() == lstrName);
            Assert.Equal("Start Service", ((Button)Field(lfrm, "ebtnService")).Text);

            lfrm.Close();
            // The session id is kept on the form after Close, so it can be put to the web service
            // again to see whether it still works.
            System.Xml.XmlNode xmln = CfTrdApp.proxySecurity.GetMasterConnectionString(lfrm.mstrAppSessId);
            Assert.NotEqual("1", xmln.ChildNodes[0].InnerText);    // the session is gone
        }

        [Fact]
        public void WrongPassword_IsRefused_AndTheLoginStaysOpenForTheRightOne()
        {
            // The wrong-password answer restores this default after pressing OK. The refused login
            // stays open, the next tick answers it correctly, and exactly one message, the
            // refusal, is recorded.
            Action<Form> lactRight = mdicAnswers["CfLogin"];
            mdicAnswers["CfLogin"] = f => { Set(f, "etbxLogin", "admin"); Set(f, "etbxPassword", "wrong"); Click(f, "ebtnOk"); mdicAnswers["CfLogin"] = lactRight; };
            CfTrdApp lfrm = Open();
            Assert.Single(mlstMessages);
            Assert.NotEqual("", lfrm.mstrAppSessId);
            lfrm.Close();
        }

        [Fact]
        public void AddApplication_ThenAnEntityTypeOfIt()
        {
            string lstrApp = "App " + Guid.NewGuid().ToString("N").Substring(0, 8);
            CfTrdApp lfrm = Open();
            mdicAnswers["CfTrdAppM"] = f => { Set(f, "etbxTrdAppNm", lstrApp); Click(f, "ebtnTrdAppOk"); };
            // The add dialog opens modally inside the toolbar handler, so Tool returns only after
            // the answer ran and the row was saved.
            Tool(lfrm, "etbbtnTrdAppAdd");
            DataRow ldrApp = lfrm.mdrTrdApp;
            Assert.Equal(lstrApp, ldrApp["TrdApp_nm"]);
            // The form's current row must carry the id the database assigned to the new name.
            Assert.Equal(Convert.ToInt32(ldrApp["TrdApp_id"]), Convert.ToInt32(Sql("select TrdApp_id from TrdApp_TrdApplication where TrdApp_nm = '" + lstrApp + "'")));

            // The first entity type goes into the application's empty grid; each added one is selected.
            foreach (string lstrEty in new[] { "Customer", "Supplier" })
            {
                mdicAnswers["CfTrdEtyM"] = f => { Set(f, "etbxTrdEtyNm", lstrEty); Click(f, "ebtnTrdEtyOk"); };
                Tool(lfrm, "etbbtnTrdEtyAdd");
                Assert.Equal(lstrEty, lfrm.mdrTrdEty["TrdEty_nm"]);
            }
            ((DataGrid)Field(lfrm, "edgTrdEty")).CurrentCell = new DataGridCell(0, 0);
            Assert.Equal("Customer", lfrm.mdrTrdEty["TrdEty_nm"]);
            Assert.Equal(2, Convert.ToInt32(Sql("select count(*) from TrdEty_TrdEntity where TrdApp_id = " + ldrApp["TrdApp_id"])));
            // The application came with its default database mapping.
            Assert.Equal("Any Database", Sql("select TrdPrtyDb_nm from TrdPrtyDb_DbMappings where TrdApp_id = " + ldrApp["TrdApp_id"]));
            Assert.Empty(mlstMessages);
            lfrm.Close();
        }

        [Fact]
        public void DefaultApplication_CannotBeModifiedNorHaveEntityTypes()
        {
            CfTrdApp lfrm = Open();
            ((DataGrid)Field(lfrm, "edgTrdApp")).CurrentRowIndex = 0;    // application 1 comes first
            Assert.Equal("1", lfrm.mdrTrdApp["TrdApp_id"].ToString());
            Tool(lfrm, "etbbtnTrdAppModify");
            Tool(lfrm, "etbbtnTrdEtyAdd");
            // Both actions are refused with message boxes and open no dialog, so no answers are
            // queued; the asserted texts must appear in this order.
            Assert.Equal(new[] { "Default-Application cannot be Modified or Deleted.", "Entity Types cannot exists with Default-Application." }, mlstMessages);
            lfrm.Close();
        }

        [Fact]
        public void ApplicationOrEntityTypeWithoutName_IsRefused_AndItsDialogStaysOpen()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp);
            string lstrApp = lfrm.mdrTrdApp["TrdApp_nm"].ToString();
            // Emptying the name and pressing OK raises the refusal; the dialog stays open and is
            // aborted by Refuse's follow-up, which counts it.
            Refuse("CfTrdAppM", f => { Set(f, "etbxTrdAppNm", ""); Click(f, "ebtnTrdAppOk"); });
            Tool(lfrm, "etbbtnTrdAppModify");
            Refuse("CfTrdEtyM", f => Click(f, "ebtnTrdEtyOk"));
            Tool(lfrm, "etbbtnTrdEtyAdd");
            Assert.Equal(new[] { " \"Application Name\" cannot be empty.", " \"Entity Type Name\" cannot be empty." }, mlstMessages);
            Assert.Equal(2, mintStillOpen);
            // Neither the form's row nor the database row changed, so the refused modify wrote
            // nothing.
            Assert.Equal(lstrApp, lfrm.mdrTrdApp["TrdApp_nm"]);
            Assert.Equal(lstrApp, Sql("select TrdApp_nm from TrdApp_TrdApplication where TrdApp_id = " + lintApp));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from TrdEty_TrdEntity where TrdApp_id = " + lintApp)));
            lfrm.Close();
        }

        [Fact]
        public void CancelAnsweredNo_KeepsTheDialogOpen()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(true, out lintApp);
            // Pressing "No" on the cancel question must leave each dialog open, which Refuse's
            // follow-up then detects; the setting lasts for this test instance only.
            mstrMessageButton = "No";
            // Inside the database-mapping dialog: starts an add so there is unsaved data, then
            // Cancel asks the question.
            Refuse("ThirdPartyDbConfigForm", f => { Tool(f, "etbbtnTrdPrtyDbAdd"); Click(f, "ebtnTrdPrtyDbCancel"); });
            Tool(lfrm, "etbbtnDbMap");
            // Next returns while the folder list is still open, so the folder list is modeless,
            // and toolbar presses on it can follow directly.
            CfWinFldData lfrmFld = Next<CfWinFldData>(lfrm);
            Refuse("CfWinFldDataM", f => Click(f, "ebtnWinFldCancel"));
            Tool(lfrmFld, "etbbtnWinFldAdd");
            string lstrAsk = "All Unsaved Data will be Lost. Are You Sure Want to Cancel?";
            Assert.Equal(new[] { lstrAsk, lstrAsk }, mlstMessages);
            Assert.Equal(2, mintStillOpen);
            lfrmFld.Close();
            lfrm.Close();
        }

        /// <summary>The main form with a new application (native or not) added to the table and selected in its grid.</summary>
        CfTrdApp OpenWithApplication(bool lbolNative, out int lintApp, string lstrXslt = "")
        {
            string lstrApp = "App " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The XSLT path is quoted straight into the insert; the default empty string stores an
            // empty path.
            Sql("insert into TrdApp_TrdApplication (TrdApp_nm, TrdApp_isnative, TrdApp_xslt) values ('" + lstrApp + "', " + (lbolNative ? 1 : 0) + ", '" + lstrXslt + "')");
            lintApp = Convert.ToInt32(Sql("select TrdApp_id from TrdApp_TrdApplication where TrdApp_nm = '" + lstrApp + "'"));
            CfTrdApp lfrm = Open();
            DataView ldv = ((DataTable)Field(lfrm, "mdtTrdApp")).DefaultView;
            // Rows are searched in the DefaultView because grid row indexes follow the view's
            // order, not the table's order.
            for (int i = 0; i < ldv.Count; i++)
                if (ldv[i]["TrdApp_nm"].ToString() == lstrApp) ((DataGrid)Field(lfrm, "edgTrdApp")).CurrentRowIndex = i;
            // Confirms that setting the grid's row updated the form's current application row.
            Assert.Equal(lstrApp, lfrm.mdrTrdApp["TrdApp_nm"]);
            return lfrm;
        }

        /// <summary>A click on a toolbar button: its toolbar raises ButtonClick, which the form handles.</summary>
        static void Tool(Form f, string lstrButton)
        {
            ToolBarButton lbtn = (ToolBarButton)Field(f, lstrButton);
            // OnButtonClick is protected on the toolbar, so it is invoked by reflection; it raises
            // ButtonClick with this button, as a user's click would.
            Call(lbtn.Parent, "OnButtonClick", new ToolBarButtonClickEventArgs(lbtn));
        }

        [Fact]
        public void DatabaseMappings_AddThenModify()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp);
            mdicAnswers["ThirdPartyDbConfigForm"] = f =>
            {
                Tool(f, "etbbtnTrdPrtyDbAdd");
                Set(f, "etbxTrdPrtyDbNm", "Sales");
                Click(f, "ebtnTrdPrtyDbInsert");
                Tool(f, "etbbtnTrdPrtyDbModify");    // the added row is the current one
                Set(f, "etbxTrdPrtyDbNm", "Sales 2");
                Click(f, "ebtnTrdPrtyDbUpdate");
                // Finish closes the dialog, letting Tool return; the read-back then leaves out the
                // default mapping every new application gets.
                Click(f, "ebtnFinish");
            };
            Tool(lfrm, "etbbtnDbMap");
            Assert.Empty(mlstMessages);
            Assert.Equal("Sales 2", Sql("select TrdPrtyDb_nm from TrdPrtyDb_DbMappings where TrdApp_id = " + lintApp + " and TrdPrtyDb_nm <> 'Any Database'"));
            lfrm.Close();
        }

        [Fact]
        public void DatabaseMapping_NameTwiceInOneApplication_IsRefused()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp);
            mdicAnswers["ThirdPartyDbConfigForm"] = f =>
            {
                // The second insert of the same name is refused with a message box; the answer
                // runs only once, so it closes the dialog itself with Abort.
                for (int i = 0; i < 2; i++)
                {
                    Tool(f, "etbbtnTrdPrtyDbAdd");
                    Set(f, "etbxTrdPrtyDbNm", "Sales");
                    Click(f, "ebtnTrdPrtyDbInsert");
                }
                f.DialogResult = DialogResult.Abort;
            };
            Tool(lfrm, "etbbtnDbMap");
            Assert.Equal("Database with name <Sales> already exists.", Assert.Single(mlstMessages));
            // Only the first insert reached the database.
            Assert.Equal(1, Convert.ToInt32(Sql("select count(*) from TrdPrtyDb_DbMappings where TrdApp_id = " + lintApp + " and TrdPrtyDb_nm = 'Sales'")));
            lfrm.Close();
        }

        /// <summary>A folder of company 1 under a parent (createdb.sh makes none), as 016 creates it.</summary>
        static int NewFolder(int lintParent, string lstrName)
        {
            // The connection comes back open, because BeginTransaction is called on it directly;
            // the folder is created inside a transaction that is committed before the connection
            // is disposed. Callers use the returned number as the folder's record id, both as the
            // next parent and in asserts.
            using (SqlConnection lcon = evvoDor.BLL.Msc.OITDatabase.GetComConnectionForWindows(null, null, 1))
            {
                SqlTransaction ltrans = lcon.BeginTransaction();
                int lintRec = evvoDor.BLL.Dms.TDmsFldr.CreateFolder(1, lcon, ltrans, 1, lintParent, lstrName, false, false, -1, null);
                ltrans.Commit();
                return lintRec;
            }
        }

        static TreeNode Node(TreeNodeCollection lcol, string lstrText)
        {
            // Single throws when no child, or more than one child, has that text, so a missing or
            // duplicated folder fails here.
            return lcol.Cast<TreeNode>().Single(n => n.Text == lstrText);
        }

        /// <summary>Selects nordetra\site\Customers\Orders (or another folder under Customers) node by node in the form's folder tree (each selection loads the node's children), then double-clicks it.</summary>
        static void PickOrders(Form f, string lstrTree, string lstrSite, string lstrFolder = "Orders")
        {
            // The tree's field name doubles as the prefix of its handler's name, as in etvOitFld
            // and etvOitFld_DoubleClick.
            TreeView ltv = (TreeView)Field(f, lstrTree);
            TreeNode ltn = Node(ltv.Nodes, "nordetra");
            foreach (string lstrName in new[] { lstrSite, "Customers", lstrFolder })
            {
                ltn = Node(ltn.Nodes, lstrName);
                // Each node is selected before the next lookup, because selecting it is what loads
                // its children into Nodes.
                ltv.SelectedNode = ltn;
            }
            // The double-click handler is called directly, with the tree as sender, to take the
            // selected folder.
            Call(f, lstrTree + "_DoubleClick", ltv, EventArgs.Empty);
        }

        /// <summary>Next on a selected application opens its folder list (CfWinFldData or CfWinFldXml) in place of the main form.</summary>
        static T Next<T>(CfTrdApp lfrm) where T : Form
        {
            Click(lfrm, "ebtnNext");
            // Last takes the most recently opened form of that type, in case an earlier one is
            // still listed.
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void DataFolder_AddWithFolderFromTheTree_ThenInactive_ListedUnderAllOnly()
        {
            string lstrSite = "Site " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Builds a three-level chain under folder 1 and keeps the innermost id, which is later
            // compared with the folder stored for the new row.
            int lintFolder = NewFolder(NewFolder(NewFolder(1, lstrSite), "Customers"), "Orders");
            string lstrDir = Path.Combine(Path.GetTempPath(), "winfld." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lstrDir);
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(true, out lintApp);
            CfWinFldData lfrmFld = Next<CfWinFldData>(lfrm);

            mdicAnswers["CfWinFldDataM"] = f =>
            {
                Call(f, "etvOitFld_DoubleClick", f, EventArgs.Empty);    // on the tree, still empty before a user is chosen
                Set(f, "etbxWinFldNmPath", lstrDir);
                ComboBox lcboCom = (ComboBox)Field(f, "ecobxWinFldComId");
                // Setting SelectedValue in code does not raise SelectionChangeCommitted, which
                // only a user's choice raises, so the handler is invoked by hand right after.
                lcboCom.SelectedValue = 1;
                Call(f, "ecobxWinFldComId_SelectionChangeCommitted", f, EventArgs.Empty);
                ((ComboBox)Field(f, "ecobxWinFldUserId")).SelectedValue = 1;
                Call(f, "ecobxWinFldUserId_SelectionChangeCommitted", f, EventArgs.Empty);
                PickOrders(f, "etvOitFld", lstrSite);
                Click(f, "ebtnWinFldOk");
            };
            Tool(lfrmFld, "etbbtnWinFldAdd");
            Assert.Empty(mlstMessages);
            DataTable ldt = (DataTable)Field(lfrmFld, "mdtWinFld");
            DataRow ldr = Assert.Single(ldt.Rows.Cast<DataRow>());
            Assert.Equal("\\nordetra\\" + lstrSite + "\\Customers\\Orders", ldr["WinFld_oitfldnmpath"]);
            // concat turns the stored id into text, so it compares with the id's string form
            // whatever the column type.
            Assert.Equal(lintFolder.ToString(), Sql("select concat(Rec_ID, '') from WinFld_WindowsFolders where Usr_id = 1 and Com_id = 1 and WinFld_isdata = 1 and WinFld_isactive = 1 and TrdApp_id = " + lintApp));

            mdicAnswers["CfWinFldDataM"] = f => { ((CheckBox)Field(f, "ecbxWinFldIs_Active")).Checked = false; Click(f, "ebtnWinFldOk"); };
            Tool(lfrmFld, "etbbtnWinFldModify");
            Assert.Empty(mlstMessages);
            // Only this application's folder row exists, so the scalar is that row's active flag.
            Assert.Equal(0, Convert.ToInt32(Sql("select WinFld_isactive from WinFld_WindowsFolders where TrdApp_id = " + lintApp)));

            ToolBarButton lbtnActive = (ToolBarButton)Field(lfrmFld, "etbbtnIsActive");
            lbtnActive.Pushed = false;    // the toggle, as a click leaves it: all folders
            // The handler reads the button's Pushed state to choose between all folders and active
            // ones only.
            Tool(lfrmFld, "etbbtnIsActive");
            Assert.Single(((DataTable)Field(lfrmFld, "mdtWinFld")).Rows);
            lbtnActive.Pushed = true;     // active folders only
            Tool(lfrmFld, "etbbtnIsActive");
            Assert.Empty(((DataTable)Field(lfrmFld, "mdtWinFld")).Rows);
            Assert.Empty(mlstMessages);

            Click(lfrmFld, "ebtnFinish");
            Assert.True(lfrm.Visible);    // Finish shows the main form again
            lfrm.Close();
            Directory.Delete(lstrDir);
        }

        [Fact]
        public void XmlFolder_OfACompanyWithTheApplicationsXslt_ThenPushDetailsIntoAFolderInColour()
        {
            string lstrSite = "Site " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int lintFolder = NewFolder(NewFolder(NewFolder(1, lstrSite), "Customers"), "Orders");
            string lstrDir = Path.Combine(Path.GetTempPath(), "winfld." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lstrDir);
            string lstrXslt = Path.Combine(lstrDir, "app.xslt");
            File.WriteAllText(lstrXslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"/>");
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp, lstrXslt);
            Sql("insert into TrdEty_TrdEntity (TrdApp_id, TrdEty_nm) values (" + lintApp + ", 'Customer')");
            CfWinFldXml lfrmFld = Next<CfWinFldXml>(lfrm);

            mdicAnswers["CfWinFldXmlM"] = f =>
            {
                Set(f, "etbxWinFldNmPath", lstrDir);
                // Clears the XSLT box so that only Restore can fill it in, with the application's
                // own path.
                Set(f, "etbxWinFldXslt", "");
                ((ComboBox)Field(f, "ecobxWinFldComId")).SelectedValue = 1;
                Click(f, "ebtnRestore");    // the application's XSLT
                Click(f, "ebtnWinFldInsert");
            };
            Tool(lfrmFld, "etbbtnWinFldAdd");
            Assert.Empty(mlstMessages);
            Assert.Equal(lstrXslt, Sql("select WinFld_xslt from WinFld_WindowsFolders where Com_id = 1 and WinFld_dbfromxml = 0 and TrdApp_id = " + lintApp));

            mdicAnswers["CfPshDtlsXmlM"] = f =>
            {
                ComboBox lcboEty = (ComboBox)Field(f, "ecobxPshDtlsTrdEtyId");
                lcboEty.SelectedIndex = 0;
                ((ComboBox)Field(f, "ecobxFolderColor")).SelectedValue = 2;    // Red
                PickOrders(f, "etvVeltevikFld", lstrSite);
                Click(f, "ebtnWinFldInsert");
            };
            Tool(lfrmFld, "etbbtnPshDtlsAdd");
            Assert.Empty(mlstMessages);
            DataRow ldr = Assert.Single(((DataTable)Field(lfrmFld, "mdtPshDtls")).Rows.Cast<DataRow>());
            Assert.Equal(lintFolder.ToString(), ldr["Rec_id"].ToString());
            Assert.Equal("2", Sql("select concat(PshDtls_fldclr, '') from PshDtls_PushDetails where Com_id = 1 and Rec_ID = " + lintFolder + " and TrdApp_id = " + lintApp));
            // the import set-up in the company's database, for the monitoring service
            Assert.Equal("2", Sql("select concat(icon_rec_id, ' ', imp_flg = 'H') from oit_demo..oit_imp_setup_dtls where imp_rec_id = " + ldr["imp_rec_id"]).ToString().Split(' ')[0]);

            Click(lfrmFld, "ebtnFinish");
            lfrm.Close();
            Directory.Delete(lstrDir, true);
        }

        /// <summary>A click on a grid's row as the mouse gives it: down and up at the centre of the row's first cell.</summary>
        static void ClickRow(Form f, string lstrGrid, int lintRow)
        {
            DataGrid ldg = (DataGrid)Field(f, lstrGrid);
            // Cell bounds are in the grid's client coordinates, the same coordinates the mouse
            // handlers expect.
            System.Drawing.Rectangle lrct = ldg.GetCellBounds(lintRow, 0);
            // The centre of the first cell: a cell at (40, 20) sized 100 by 18 gives (90, 29); one
            // click, with no wheel delta.
            MouseEventArgs le = new MouseEventArgs(MouseButtons.Left, 1, lrct.X + lrct.Width / 2, lrct.Y + lrct.Height / 2, 0);
            // Down then up through the protected handlers, so the grid changes its current row
            // from mouse events as it does for a user.
            Call(ldg, "OnMouseDown", le);
            Call(ldg, "OnMouseUp", le);
        }

        [Fact]
        public void DataFolders_AddedToAnEmptyList_TheSecondIsSelectedByAClick()
        {
            string lstrDir = Path.Combine(Path.GetTempPath(), "winfld." + Guid.NewGuid().ToString("N"));
            string[] larrDirs = { Path.Combine(lstrDir, "a"), Path.Combine(lstrDir, "b") };
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(true, out lintApp);
            CfWinFldData lfrmFld = Next<CfWinFldData>(lfrm);
            foreach (string lstrFld in larrDirs)
            {
                Directory.CreateDirectory(lstrFld);
                mdicAnswers["CfWinFldDataM"] = f => { Set(f, "etbxWinFldNmPath", lstrFld); ((CheckBox)Field(f, "echkbxIsData")).Checked = false; Click(f, "ebtnWinFldOk"); };
                Tool(lfrmFld, "etbbtnWinFldAdd");
                Assert.Equal(lstrFld, ((DataRow)Field(lfrmFld, "mdrWinFld"))["WinFld_nmpath"]);    // the added folder is the current row
            }
            // Row 0 then row 1, so that the second folder becomes current through a click rather
            // than being left current by its add.
            ClickRow(lfrmFld, "edgWinFld", 0);
            ClickRow(lfrmFld, "edgWinFld", 1);
            string lstrModified = null;
            // Captures the path the modify dialog was filled with and aborts, so nothing is saved.
            mdicAnswers["CfWinFldDataM"] = f => { lstrModified = ((Control)Field(f, "etbxWinFldNmPath")).Text; f.DialogResult = DialogResult.Abort; };
            Tool(lfrmFld, "etbbtnWinFldModify");
            Assert.Equal(larrDirs[1], lstrModified);
            Assert.Empty(mlstMessages);
            lfrmFld.Close();
            lfrm.Close();
            Directory.Delete(lstrDir, true);
        }

        [Fact]
        public void XmlFolders_AddedToAnEmptyList_PushDetailsGoToTheClickedSecond()
        {
            string lstrSite = "Site " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int lintCustomers = NewFolder(NewFolder(1, lstrSite), "Customers");
            int[] larrFolders = { NewFolder(lintCustomers, "Orders"), NewFolder(lintCustomers, "Invoices") };
            string lstrDir = Path.Combine(Path.GetTempPath(), "winfld." + Guid.NewGuid().ToString("N"));
            string[] larrDirs = { Path.Combine(lstrDir, "a"), Path.Combine(lstrDir, "b") };
            Directory.CreateDirectory(lstrDir);
            string lstrXslt = Path.Combine(lstrDir, "app.xslt");
            File.WriteAllText(lstrXslt, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"/>");
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp, lstrXslt);
            Sql("insert into TrdEty_TrdEntity (TrdApp_id, TrdEty_nm) values (" + lintApp + ", 'Customer'), (" + lintApp + ", 'Supplier')");
            CfWinFldXml lfrmFld = Next<CfWinFldXml>(lfrm);
            foreach (string lstrFld in larrDirs)
            {
                Directory.CreateDirectory(lstrFld);
                mdicAnswers["CfWinFldXmlM"] = f => { Set(f, "etbxWinFldNmPath", lstrFld); ((ComboBox)Field(f, "ecobxWinFldComId")).SelectedValue = 1; Click(f, "ebtnWinFldInsert"); };
                Tool(lfrmFld, "etbbtnWinFldAdd");
            }
            ClickRow(lfrmFld, "edgWinFld", 0);
            ClickRow(lfrmFld, "edgWinFld", 1);
            // Two push details into the second folder's empty list, each the current row after its Add.
            for (int i = 0; i < 2; i++)
            {
                // The answer captures the loop's single variable i, which still holds this pass's
                // value because Tool runs the answer before the loop advances.
                mdicAnswers["CfPshDtlsXmlM"] = f =>
                {
                    ((ComboBox)Field(f, "ecobxPshDtlsTrdEtyId")).SelectedIndex = i;
                    PickOrders(f, "etvVeltevikFld", lstrSite, new[] { "Orders", "Invoices" }[i]);
                    Click(f, "ebtnWinFldInsert");
                };
                Tool(lfrmFld, "etbbtnPshDtlsAdd");
                Assert.Equal(larrFolders[i].ToString(), ((DataRow)Field(lfrmFld, "mdrPshDtls"))["Rec_id"].ToString());
            }
            Assert.Empty(mlstMessages);
            // Both push-detail rows must belong to the clicked second folder.
            Assert.Equal(2, Convert.ToInt32(Sql("select count(*) from PshDtls_PushDetails p join WinFld_WindowsFolders w on p.WinFld_id = w.WinFld_id where w.WinFld_nmpath = '" + larrDirs[1] + "'")));
            lfrmFld.Close();
            lfrm.Close();
            Directory.Delete(lstrDir, true);
        }

        [Fact]
        public void DataFolders_ActiveOnlyAgain_WithAFolderForXmlData()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(true, out lintApp);
            // The folder row has no Com_id, so the list must show it under the fixed "(Company
            // From XML)" name instead of asking for a company.
            Sql("insert into WinFld_WindowsFolders (WinFld_nmpath, TrdApp_id, WinFld_isdata, WinFld_isactive) values ('/in/" + lintApp + "', " + lintApp + ", 0, 1)");
            CfWinFldData lfrmFld = Next<CfWinFldData>(lfrm);
            ToolBarButton lbtnActive = (ToolBarButton)Field(lfrmFld, "etbbtnIsActive");
            // Turning the toggle off and then on again reloads the list with active folders only.
            lbtnActive.Pushed = false;
            Tool(lfrmFld, "etbbtnIsActive");
            lbtnActive.Pushed = true;
            Tool(lfrmFld, "etbbtnIsActive");
            Assert.Empty(mlstMessages);    // no company "(Company From XML)" is asked for
            Assert.Equal("(Company From XML)", Assert.Single(((DataTable)Field(lfrmFld, "mdtWinFld")).Rows.Cast<DataRow>())["WinFld_comnm"]);
            lfrmFld.Close();
            lfrm.Close();
        }

        [Fact]
        public void WindowsFolder_ActiveForAnotherApplication_IsRefused()
        {
            string lstrOther = "App " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sql("insert into TrdApp_TrdApplication (TrdApp_nm, TrdApp_isnative) values ('" + lstrOther + "', 1)");
            int lintOther = Convert.ToInt32(Sql("select TrdApp_id from TrdApp_TrdApplication where TrdApp_nm = '" + lstrOther + "'"));
            string lstrDir = Path.Combine(Path.GetTempPath(), "winfld." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lstrDir);
            // The other application already holds this path as an active folder.
            Sql("insert into WinFld_WindowsFolders (WinFld_nmpath, TrdApp_id, WinFld_isdata, WinFld_isactive) values ('" + lstrDir + "', " + lintOther + ", 0, 1)");
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(true, out lintApp);
            CfWinFldData lfrmFld = Next<CfWinFldData>(lfrm);
            Refuse("CfWinFldDataM", f =>
            {
                Set(f, "etbxWinFldNmPath", lstrDir);
                ((CheckBox)Field(f, "echkbxIsData")).Checked = false;
                Click(f, "ebtnWinFldOk");
            });
            Tool(lfrmFld, "etbbtnWinFldAdd");
            // The message has a literal newline between its two sentences.
            Assert.Equal("Windows-Folder <" + lstrDir + "> is already in use by application <" + lstrOther + ">.\nSelect another Windows-Folder.", Assert.Single(mlstMessages));
            Assert.Equal(1, mintStillOpen);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from WinFld_WindowsFolders where TrdApp_id = " + lintApp)));
            lfrmFld.Close();
            lfrm.Close();
            Directory.Delete(lstrDir);
        }

        [Fact]
        public void XmlFolder_WithAnXsltFileThatIsNotThere_IsRefused()
        {
            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp, "/nowhere/app.xslt");
            CfWinFldXml lfrmFld = Next<CfWinFldXml>(lfrm);
            Refuse("CfWinFldXmlM", f =>
            {
                Set(f, "etbxWinFldNmPath", Path.GetTempPath());
                ((ComboBox)Field(f, "ecobxWinFldComId")).SelectedValue = 1;
                Click(f, "ebtnWinFldInsert");    // with the application's XSLT, which is not there
            });
            Tool(lfrmFld, "etbbtnWinFldAdd");
            Assert.Equal("Specified XSLT File does not exist. Specify existing XSLT File...", Assert.Single(mlstMessages));
            Assert.Equal(1, mintStillOpen);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from WinFld_WindowsFolders where TrdApp_id = " + lintApp)));
            lfrmFld.Close();
            lfrm.Close();
        }

        /// <summary>Inserts a row and gives its identity.</summary>
        static int Insert(string lstrSql)
        {
            // @@identity returns the last identity value generated on this connection, and the
            // insert and the select run in one batch on the same connection.
            return Convert.ToInt32(Sql(lstrSql + "; select @@identity"));
        }

        [Fact]
        public void PushDetails_IntoAFolderAnotherApplicationPushesTo_IsRefused()
        {
            string lstrSite = "Site " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int lintFolder = NewFolder(NewFolder(NewFolder(1, lstrSite), "Customers"), "Orders");
            string lstrOther = "App " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int lintOther = Insert("insert into TrdApp_TrdApplication (TrdApp_nm, TrdApp_isnative) values ('" + lstrOther + "', 0)");
            int lintWinFld = Insert("insert into WinFld_WindowsFolders (WinFld_nmpath, Com_id, TrdApp_id, WinFld_dbfromxml, WinFld_isactive) values ('/in/" + lstrOther + "', 1, " + lintOther + ", 0, 1)");
            int lintEty = Insert("insert into TrdEty_TrdEntity (TrdApp_id, TrdEty_nm) values (" + lintOther + ", 'Invoice')");
            // Every application gets an "Any Database" mapping, so the other application's id for
            // it is looked up instead of being inserted.
            int lintDb = Convert.ToInt32(Sql("select TrdPrtyDb_id from TrdPrtyDb_DbMappings where TrdApp_id = " + lintOther + " and TrdPrtyDb_nm = 'Any Database'"));
            // The other application now pushes to the same folder with entity Invoice, which the
            // new application's push detail must collide with.
            Sql("insert into PshDtls_PushDetails (WinFld_id, TrdApp_id, TrdEty_id, TrdPrtyDb_id, Com_id, Rec_ID, PshDtls_isactive) values (" + lintWinFld + ", " + lintOther + ", " + lintEty + ", " + lintDb + ", 1, " + lintFolder + ", 1)");

            int lintApp;
            CfTrdApp lfrm = OpenWithApplication(false, out lintApp);
            Sql("insert into WinFld_WindowsFolders (WinFld_nmpath, Com_id, TrdApp_id, WinFld_dbfromxml, WinFld_isactive) values ('/in/" + lintApp + "', 1, " + lintApp + ", 0, 1)");
            Sql("insert into TrdEty_TrdEntity (TrdApp_id, TrdEty_nm) values (" + lintApp + ", 'Customer')");
            CfWinFldXml lfrmFld = Next<CfWinFldXml>(lfrm);
            string lstrPath = null;
            Refuse("CfPshDtlsXmlM", f =>
            {
                ((ComboBox)Field(f, "ecobxPshDtlsTrdEtyId")).SelectedIndex = 0;
                PickOrders(f, "etvVeltevikFld", lstrSite);
                // Read after picking the folder; the refusal is expected to leave the text box
                // empty.
                lstrPath = ((Control)Field(f, "etbxPshDtlsRecId")).Text;
                Click(f, "ebtnWinFldInsert");    // without a folder
            });
            Tool(lfrmFld, "etbbtnPshDtlsAdd");
            Assert.Equal(new[] { "This nordetra folder cannot be used since it is already in use by application <" + lstrOther + "> and entity <Invoice>", "nordetra Folder cannot be empty." }, mlstMessages);
            Assert.Equal("", lstrPath);    // the folder is not taken
            Assert.Equal(1, mintStillOpen);
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from PshDtls_PushDetails where TrdApp_id = " + lintApp)));
            lfrmFld.Close();
            lfrm.Close();
        }

        [Fact]
        public void StartAndStopTheMonitoringService()
        {
            CfTrdApp lfrm = Open();
            Button lbtn = (Button)Field(lfrm, "ebtnService");
            // Each click toggles the service and the button's caption, starting from "Start
            // Service".
            lbtn.PerformClick();
            Assert.Equal("Stop Service", lbtn.Text);
            // mono-service runs it: its lock file names the living process.
            Assert.True(Directory.Exists("/proc/" + File.ReadAllText(Path.Combine(mstrServices, "draraRa.lock")).Trim()));
            lbtn.PerformClick();
            Assert.Equal("Start Service", lbtn.Text);
            // Stopping removes the lock file, so no process is named any more.
            Assert.False(File.Exists(Path.Combine(mstrServices, "draraRa.lock")));
            Assert.Empty(mlstMessages);
            lfrm.Close();
        }
    }
}
