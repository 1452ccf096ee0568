/*
 * Drives the MineNor client's forms against a running web application. The constructor opens a
 * session as admin for company Demo through the web-service proxies, hands the messenger its
 * message catalogue, shows the main form and starts a timer that answers any modal window. Tests
 * open screens through menu Click handlers and act on controls read from private fields, sometimes
 * with synthetic window messages. They then check the outcome through the same services or by
 * querying a company database directly. dialogs and errors gather every modal window seen and
 * every UI-thread exception; OnDialog lets a test drive the windows it expects before the default
 * Answer button is tried.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using MineNor;
using MineNor.Adm;
using MineNor.App;
using MineNor.Bas;
using MineNor.Cmn;
using MineNor.Dms;
using Xunit;

namespace MineNor.Tests
{
    /// <summary>
    /// Jobs run through the forms against the running web application (scripts/test.sh starts it on WEB_PORT).
    /// </summary>
    [Collection("Live")]
    public class LiveTests : IDisposable
    {
        static readonly string Web = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8080") + "/veltevikWeb/";
        FrmAppMain main;
        /// <summary>
        /// A System.Windows.Forms timer ticks on the UI thread whenever messages are pumped,
        /// including inside a modal window's own loop. That is how modal windows are answered
        /// without a second thread while the test waits in ShowDialog.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 150 };
        /// <summary>Modal windows seen (title: texts), each answered with the button named in Answer or closed.</summary>
        readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Exceptions the message loop routes to Application.ThreadException, kept instead of
        /// ending the test; NoErrors and several asserts read them.
        /// </summary>
        readonly List<Exception> errors = new List<Exception>();
        /// <summary>
        /// Text of the button the timer clicks on a window OnDialog leaves alone, compared after
        /// removing ampersands, so &amp;Yes matches Yes. Tests set No or Cancel to answer
        /// otherwise.
        /// </summary>
        string Answer = "Yes";
        /// <summary>Drives a dialog the test knows; returns false to leave it to Answer.</summary>
        Func<Form, bool> OnDialog = f => false;

        /// <summary>
        /// The three security calls run in order: OITNewSession yields the session id, which
        /// ValidateLoggedUser and ValidateCompanyAccess both need. Each reply is unwrapped by
        /// GetResult into o.
        /// </summary>
        public LiveTests()
        {
            Program.proxySecurity = new VELTEVIKSecurityProxy.VELTEVIKSecurity { Url = Web + "VELTEVIKSecurity.asmx" };
            Program.proxyAdm = new VELTEVIKAdmProxy.VELTEVIKAdm { Url = Web + "VELTEVIKAdm.asmx" };
            Program.proxyCmn = new VELTEVIKCmnProxy.VELTEVIKCmn { Url = Web + "VELTEVIKCmn.asmx" };
            Program.proxyDms = new VELTEVIKDmsProxy.VELTEVIKDms { Url = Web + "VELTEVIKDms.asmx" };
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.OITNewSession("admin", true), ref o);
            Program.AppSessionId = (string)o;
            o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.ValidateLoggedUser(Program.AppSessionId, "oit123"), ref o);
            // Company 1 is taken as Demo's id: every helper below passes 1 as the company to the
            // services.
            Program.loginUsr = "admin";
            Program.loginComId = 1;
            o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.ValidateCompanyAccess(Program.AppSessionId, "Demo"), ref o);
            // The test host is not MineNor.exe: give the messenger the catalogue the build puts beside the exe.
            DataSet messages = new DataSet();
            // Climbs from the test's base directory one parent at a time until a folder holding
            // 011_MineNor is found. If there is none up to the root, the loop ends in an exception
            // rather than a match.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "011_MineNor"))) dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            messages.ReadXml(System.IO.Path.Combine(dir, "011_MineNor", "veltevikCommon", "messages.xml"));
            // The private static dataSetMessages field is set by reflection, so every message
            // VELTEVIKMessenger shows is looked up in this catalogue.
            typeof(VELTEVIKMessenger).GetField("dataSetMessages", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, messages);
            main = new FrmAppMain();
            // Both frmMain and frmLogin point at the one main form; Dispose disposes only main and
            // its MDI children.
            Program.frmMain = main;
            Program.frmLogin = main;
            main.Show();
            Application.DoEvents();
            // From here on, exceptions raised in UI event handlers and routed to ThreadException
            // are recorded rather than shown.
            Application.ThreadException += OnThreadException;
            // Each tick handles at most one window: the newest visible modal form. Its text is
            // recorded, then it is offered to OnDialog, then to the Answer button, and otherwise
            // closed.
            timer.Tick += (s, e) =>
            {
                // The newest modal window first: a dialog may open another over itself.
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse())
                    if (f.Modal && f.Visible)
                    {
                        // The record is the title, a colon, then the text of every label and text
                        // box. For example, it might read Question: Do you wish to Save. Tests
                        // search these strings for message codes such as 20001.
                        string text = f.Text + ":";
                        foreach (Control c in AllControls(f)) if (c is Label || c is TextBoxBase) text += " " + c.Text;
                        // A form with a private msgbox_text field has that value appended as well,
                        // since its message text is not in a label.
                        FieldInfo msg = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (msg != null) text += " " + msg.GetValue(f);
                        dialogs.Add(text);
                        // OnDialog is called after the window is recorded, so windows a test
                        // drives still count in dialogs. This is why several tests expect exactly
                        // one dialog.
                        if (OnDialog(f)) return;
                        foreach (Control c in AllControls(f))
                            if (c is Button && c.Text.Replace("&", "") == Answer) { ((Button)c).PerformClick(); return; }
                        // With no matching button the window is closed, which ends its ShowDialog
                        // with DialogResult.Cancel.
                        f.Close();
                        return;
                    }
            };
            timer.Start();
        }

        void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Only recorded here; the test fails later through NoErrors or an explicit assert on
            // errors.
            errors.Add(e.Exception);
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first and parent before children, so every nested control of a dialog is
            // visited.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        public void Dispose()
        {
            // The timer stops first so no tick touches forms being disposed. The session is logged
            // out last, after all forms are gone.
            timer.Stop();
            Application.ThreadException -= OnThreadException;
            foreach (Form f in main.MdiChildren) f.Dispose();
            main.Dispose();
            Program.proxySecurity.Logout(Program.AppSessionId);
            Program.AppSessionId = null;
        }

        static T Get<T>(object o, string name)
        {
            // Reads an instance field of any visibility by name. A missing field makes GetField
            // return null and the call throw NullReferenceException, and a wrong T throws
            // InvalidCastException. Only fields are found, not properties.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>The user clicks the button or menu item whose Click handler is named.</summary>
        static void Click(object frm, string handler)
        {
            // The field name is the handler name without _Click; for example, buttonFetchAll_Click
            // clicks the field buttonFetchAll. Anything that is not a ToolStripItem is taken to be
            // a Button.
            object item = Get<object>(frm, handler.Substring(0, handler.Length - "_Click".Length));
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick(); else ((Button)item).PerformClick();
        }

        T OpenMenu<T>(string handler) where T : Form
        {
            // DoEvents lets the new MDI child finish loading before it is looked for.
            Click(main, handler);
            Application.DoEvents();
            // Returns the first MDI child of type T, possibly one opened by an earlier step; null
            // when none is open, which makes the caller's next Get throw.
            foreach (Form f in main.MdiChildren) if (f is T) return (T)f;
            return null;
        }

        void NoErrors()
        {
            // Fails on any recorded dialog as well as any exception; the message lists all dialogs
            // and the first exception's full text.
            Assert.True(errors.Count == 0 && dialogs.Count == 0, string.Join("\n", dialogs) + (errors.Count == 0 ? "" : errors[0].ToString()));
        }

        [Fact]
        public void Domains_OpenFromMenu_StartsInSearchModeOnTheCriteriaRow()
        {
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            NoErrors();
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            // searchIsOn is true while the first row is the criteria row for a search, not a
            // record.
            Assert.True(Get<bool>(frm, "searchIsOn"));
            Assert.Equal(1, grid.CurrentCell.ColumnIndex);
            Assert.False(grid.CurrentRow.IsNewRow);
        }

        [Fact]
        public void Attributes_OpenFromMenu_StartsInSearchModeOnTheCriteriaRow()
        {
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            NoErrors();
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Assert.True(Get<bool>(frm, "searchIsOn"));
            Assert.False(grid.CurrentRow.IsNewRow);
        }

        [Fact]
        public void DocumentClass_OpenFromMenu_StartsInSearchModeOnTheCriteriaRow()
        {
            FrmDmsDocTypeAtr frm = OpenMenu<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click");
            NoErrors();
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDocType");
            Assert.True(Get<bool>(frm, "searchIsOn"));
            Assert.False(grid.CurrentRow.IsNewRow);
        }

        /// <summary>A domain with one value, saved through the web service as the Domains screen saves it.</summary>
        static string NewDomain(string prefix, string value)
        {
            // The tick count modulo 100000000 keeps at most eight digits; for example,
            // Size12345678. Names then rarely repeat across runs against the same database.
            string name = prefix + DateTime.Now.Ticks % 100000000;
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable dmn = new VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable();
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnRow row = dmn.NewTCmnDmnRow();
            row.Dmn_name = name;
            row.Datatype_id = 2;
            dmn.AddTCmnDmnRow(row);
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnvalDataTable val = new VELTEVIKCmnProxy.nordetraCompany.TCmnDmnvalDataTable();
            DataRow v = val.NewRow();
            v["Datatype_id"] = 2;
            v["valGeneric"] = value;
            val.Rows.Add(v);
            object o = "";
            // The domain row and its value rows go in one call; dmn is passed by ref, so the
            // service can send back the saved rows.
            VELTEVIKCommunicator.GetResult(null, Program.proxyCmn.Dmn_InsertUpdateRecordWithDetails(Program.AppSessionId, 1, ref dmn, val), ref o);
            return name;
        }

        [Fact]
        public void Domains_SearchByName_ListsTheDomainAndItsValues()
        {
            string name = NewDomain("Size", "Large");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            // The user types the start of the name into the criteria row and leaves the row.
            Type(grid, name.Substring(0, name.Length - 1));
            LeaveRow(grid);
            NoErrors();
            // Leaving the criteria row runs the search and ends search mode.
            Assert.False(Get<bool>(frm, "searchIsOn"));
            Assert.Equal(name, ((DataRowView)grid.Rows[0].DataBoundItem)["Dmn_name"]);
            Assert.Equal("Large", Convert.ToString(Get<DataGridView>(frm, "dataGridViewDmnval").Rows[0].Cells["valGeneric"].Value));
        }

        [Fact]
        public void Domains_FetchAll_ListsTheUsersDomains()
        {
            string name = NewDomain("Shape", "Round");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            Click(frm, "buttonFetchAll_Click");
            NoErrors();
            List<string> names = new List<string>();
            // The grid's new-row line is skipped; it holds no domain.
            foreach (DataGridViewRow r in Get<DataGridView>(frm, "dataGridViewDmn").Rows) if (!r.IsNewRow) names.Add(Convert.ToString(r.Cells["Dmn_name"].Value));
            Assert.Contains(name, names);
            // The system domain (id 1) is not the user's.
            Assert.DoesNotContain("Undefined", names);
        }

        static List<string> Column(DataGridView grid, string column)
        {
            List<string> values = new List<string>();
            // Convert.ToString turns a null or DBNull cell into an empty string, so such rows
            // still give an entry.
            foreach (DataGridViewRow r in grid.Rows) if (!r.IsNewRow) values.Add(Convert.ToString(r.Cells[column].Value));
            return values;
        }

        [Fact]
        public void Attributes_FetchAll_ListsAnAttributeSavedThroughTheService()
        {
            string name = NewAttribute("Colour", 1);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            Click(frm, "buttonFetchAll_Click");
            NoErrors();
            Assert.Contains(name, Column(Get<DataGridView>(frm, "dataGridViewAtr"), "Atr_name"));
        }

        [Fact]
        public void DocumentClass_FetchAll_ListsTheClassesWithTheirAttributes()
        {
            FrmDmsDocTypeAtr frm = OpenMenu<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click");
            Click(frm, "buttonFetchAll_Click");
            NoErrors();
            Assert.Contains("Unknown", Column(Get<DataGridView>(frm, "dataGridViewDocType"), "doctypename"));
        }

        /// <summary>The user moves the cursor to another row (a click on the row above, or on the second from the first).</summary>
        static void LeaveRow(DataGridView grid)
        {
            // Clicks the same column one row up, or row 1 when on row 0. For example, current row
            // 3 clicks row 2; current row 0 clicks row 1, which must exist.
            ClickCell(grid, grid.CurrentRow.Index == 0 ? 1 : grid.CurrentRow.Index - 1, grid.Columns[grid.CurrentCell.ColumnIndex].Name);
        }

        /// <summary>
        /// The protected Control.WndProc, through which synthetic window messages are delivered as
        /// if from the window system.
        /// </summary>
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>A mouse click at the point (the control's middle when none), as the window system hands it to the control (button down, button up).</summary>
        static void MouseClick(Control c, System.Drawing.Point? point = null)
        {
            // The window system hands a disabled control no click.
            if (!c.Enabled) return;
            // The message's lParam packs y in the high 16 bits and x in the low. A point (40, 10)
            // gives 10 << 16 | 40 = 655400.
            System.Drawing.Point p = point ?? new System.Drawing.Point(c.Width / 2, c.Height / 2);
            // 0x201 and 0x202 are WM_LBUTTONDOWN and WM_LBUTTONUP. The down message carries
            // MK_LBUTTON (1) in wParam to say the left button is held.
            foreach (int msg in new[] { 0x201, 0x202 })
                wndProc.Invoke(c, new object[] { Message.Create(c.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)(p.Y << 16 | p.X)) });
            // Handlers the click posts, such as a grid's deferred edit start, run before the
            // caller goes on.
            Application.DoEvents();
        }

        /// <summary>A mouse click on the cell's display rectangle (the row's header for no column).</summary>
        static void ClickCell(DataGridView grid, int row, string column)
        {
            // A column of -1 makes GetCellDisplayRectangle return the row header's rectangle, so a
            // null column clicks the header.
            int col = column == null ? -1 : grid.Columns[column].Index;
            // The horizontal scroll bar covers the bottom of the client area when visible, so its
            // height is subtracted when checking that a row is wholly in sight.
            ScrollBar across = (ScrollBar)typeof(DataGridView).GetProperty("HorizontalScrollBar", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
            // The grid is drawn (its scroll bars are measured then), and the user turns the mouse wheel until the row is wholly in sight.
            grid.Refresh();
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(col, row, false);
            // Sends up to 100 WM_MOUSEWHEEL (0x20A) messages. The wheel delta goes in the high
            // word: +120 while the row is not displayed at all (height 0), and -120 while it is
            // displayed but cut off at the bottom. After 100 tries the click goes ahead wherever
            // the rectangle is.
            for (int i = 0; i < 100 && (r.Height == 0 || r.Bottom > grid.ClientSize.Height - (across.Visible ? across.Height : 0)); i++)
            {
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x20A, (IntPtr)((r.Height == 0 ? 120 : -120) << 16), IntPtr.Zero) });
                r = grid.GetCellDisplayRectangle(col, row, false);
            }
            // Clicks the middle of the cell's rectangle in grid coordinates.
            MouseClick(grid, new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
        }

        /// <summary>A mouse click on the column's cell of the row that shows the name.</summary>
        static void ClickName(DataGridView grid, string column, string name)
        {
            // First throws InvalidOperationException when no row shows the name; the new-row line
            // is not excluded here.
            ClickCell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == name).Index, column);
        }

        /// <summary>A mouse click on a button: it takes the focus, then clicks.</summary>
        static void ClickButton(Form frm, string button)
        {
            Button b = Get<Button>(frm, button);
            // Focus first moves the focus off the previously focused control, so its Leave and
            // validation handlers run before Click, as with a real mouse press. AddInDialog relies
            // on this for the grid to save.
            b.Focus();
            b.PerformClick();
        }

        /// <summary>The user picks the item with the text in the current row's combo-box cell.</summary>
        static void Choose(DataGridView grid, string column, string text)
        {
            ClickCell(grid, grid.CurrentRow.Index, column);
            // The edit is started only when not already on, so a combo box opened by the click is
            // reused.
            if (!grid.IsCurrentCellInEditMode) grid.BeginEdit(false);
            ComboBox combo = (ComboBox)grid.EditingControl;
            // FindStringExact returns -1 when no item has the text, which leaves the combo box
            // with nothing selected instead of throwing.
            combo.SelectedIndex = combo.FindStringExact(text);
        }

        /// <summary>The user types into the current cell (its edit goes on).</summary>
        static void Type(DataGridView grid, string text)
        {
            if (!grid.IsCurrentCellInEditMode) grid.BeginEdit(false);
            // Only the editing control's text changes. The cell gets the value when the edit is
            // committed, for example by LeaveRow or a click on another cell.
            grid.EditingControl.Text = text;
        }

        [Fact]
        public void Domains_AddAfterFetchAll_SavedWhenLeavingTheRow()
        {
            NewDomain("Shape", "Round");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            Click(frm, "buttonNew_Click");
            string name = "Weight" + DateTime.Now.Ticks % 100000000;
            // Button New must have put the cursor on a bound new row, not on the grid's new-row
            // line.
            Assert.NotNull(grid.CurrentRow.DataBoundItem);
            Type(grid, name);
            Choose(grid, "Datatype_id", "Numeric");
            LeaveRow(grid);
            // A new domain is saved with no question.
            NoErrors();
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable saved = new VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable();
            object o = saved;
            // o carries the saved table in, and saved is read afterwards, so the reply's rows land
            // in that same table.
            VELTEVIKCommunicator.GetResult(null, Program.proxyCmn.Dmn_GetDataByWhere(Program.AppSessionId, 1, "(Dmn_name = '" + name + "')"), ref o);
            Assert.Single(saved.Rows);
            // The test expects choosing Numeric in the combo box to store Datatype_id 3.
            Assert.Equal(3, saved[0].Datatype_id);
        }

        [Fact]
        public void Domains_AddedThenDown_SavedOnTheNewRowLine()
        {
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            Click(frm, "buttonNew_Click");
            string name = "Depth" + DateTime.Now.Ticks % 100000000;
            Choose(grid, "Datatype_id", "Numeric");
            // The type is chosen first, then the name typed, so the name's edit is still open when
            // Down is pressed.
            ClickCell(grid, grid.CurrentRow.Index, "Dmn_name");
            Type(grid, name);
            int row = grid.CurrentCellAddress.Y;
            // Down from the edited row must commit it, save it and move one row down.
            Press(grid, Keys.Down);
            NoErrors();
            Assert.Equal(row + 1, grid.CurrentCellAddress.Y);
            Assert.Single(Domain(name));
        }

        /// <summary>A key pressed in the grid or its cell's editing control, as the window system hands it over (key down, key up).</summary>
        static void Press(DataGridView grid, Keys key)
        {
            // Each key is sent as WM_KEYDOWN (0x100) then WM_KEYUP (0x101). The target is worked
            // out again before each message, because key down may end the cell's edit and so
            // change which control has the keys.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (int msg in new[] { 0x100, 0x101 })
            {
                Control focused = grid.IsCurrentCellInEditMode ? grid.EditingControl : grid;
                Message m = Message.Create(focused.Handle, msg, (IntPtr)key, IntPtr.Zero);
                // PreProcessMessage runs first, as the message loop does, so the grid's dialog-key
                // handling sees navigation keys such as Down. Only when it does not consume the
                // message is WndProc called.
                if (!focused.PreProcessMessage(ref m)) wndProc.Invoke(focused, new object[] { m });
            }
            Application.DoEvents();
        }

        [Fact]
        public void Domains_FirstOfACompanyWithTwoValues_SavedWhenLeavingTheRow()
        {
            // The session now works in a fresh company, so Count reads that company's database for
            // the rows.
            int comId = NewCompanyOpened();
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn"), values = Get<DataGridView>(frm, "dataGridViewDmnval");
            Click(frm, "buttonFetchAll_Click");
            Click(frm, "buttonNew_Click");
            Type(grid, "Colour");
            Choose(grid, "Datatype_id", "String");
            // Each value is typed on the values grid's new-row line; a click on the domains' new-row line leaves the domain.
            ClickCell(values, values.NewRowIndex, "valGeneric");
            Type(values, "Red");
            ClickCell(values, values.NewRowIndex, "valGeneric");
            Type(values, "Blue");
            // The click on the domains' new-row line must save the domain and both values of the
            // values grid.
            ClickCell(grid, grid.NewRowIndex, "Dmn_name");
            Assert.Empty(errors);
            Assert.Equal(1, Count(comId, "TCmnDmn", "Dmn_name", "Colour"));
            Assert.Equal(1, Count(comId, "TCmnDmnval", "valGeneric", "Red"));
            Assert.Equal(1, Count(comId, "TCmnDmnval", "valGeneric", "Blue"));
        }

        [Fact]
        public void Domains_ValueAddedToADomain_SavedWhenAnotherDomainIsClicked()
        {
            // Two domains exist, so clicking the second one leaves the first.
            string name = NewDomain("Size", "10"), other = NewDomain("Shape", "Round"), value = "V" + DateTime.Now.Ticks % 100000000;
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn"), values = Get<DataGridView>(frm, "dataGridViewDmnval");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Dmn_name", name);
            ClickCell(values, values.NewRowIndex, "valGeneric");
            // The keys go to the clicked grid.
            Assert.True(values.ContainsFocus);
            Type(values, value);
            ClickName(grid, "Dmn_name", other);
            Assert.Empty(errors);
            // Count with company 1 reads Demo's database directly instead of through the service.
            Assert.Equal(1, Count(1, "TCmnDmnval", "valGeneric", value));
        }

        [Fact]
        public void Domains_EditAnsweredNo_IsDroppedAndTheClickGoesOn()
        {
            string name = NewDomain("Hue", "1"), other = NewDomain("Size", "2");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Dmn_name", name);
            Type(grid, "X" + name);
            // The user answers No to the save question (Cancel, should it come again).
            Answer = "No";
            OnDialog = f => { if (dialogs.Count > 1) Answer = "Cancel"; return false; };
            ClickName(grid, "Dmn_name", other);
            // Exactly one window, the save question, may appear, and the click must still move the
            // cursor to the other domain.
            Assert.True(1 == dialogs.Count && errors.Count == 0, string.Join("\n", dialogs) + string.Join("\n", errors));
            Assert.Equal(other, Convert.ToString(grid.CurrentRow.Cells["Dmn_name"].Value));
            Assert.Contains(name, Column(grid, "Dmn_name"));
            // Answering No drops the rename, so the domain is still saved under its old name.
            Assert.Single(Domain(name).Rows);
        }

        [Fact]
        public void Domains_SearchWithNoMatch_LeavesTheGridUsable()
        {
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            // Row 0 is the criteria row while the screen is in search mode.
            ClickCell(grid, 0, "Dmn_name");
            Type(grid, "Zzq" + DateTime.Now.Ticks);
            ClickCell(grid, 1, "Dmn_name");
            // A search with no match shows a message whose text contains 20001.
            Assert.Contains(dialogs, d => d.Contains("20001"));
            // The next click is on the new-row line, where the user types.
            ClickCell(grid, grid.NewRowIndex, "Dmn_name");
            Type(grid, "Foo");
            Assert.Empty(errors);
            Assert.Equal("Foo", grid.EditingControl.Text);
        }

        [Fact]
        public void Domains_DataTypeChosenForADomain_SavedWhenLeavingTheRow()
        {
            string name = NewDomain("Hue", "7");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Dmn_name", name);
            Choose(grid, "Datatype_id", "Numeric");
            LeaveRow(grid);
            // The only window expected is the save question, answered Yes by default.
            Assert.True(1 == dialogs.Count, string.Join("\n", dialogs));
            Assert.Equal(3, Domain(name)[0].Datatype_id);
        }

        static VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable Domain(string name)
        {
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable saved = new VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable();
            object o = saved;
            // The name is put between quotes in the filter as it stands; the generated names hold
            // no quote.
            VELTEVIKCommunicator.GetResult(null, Program.proxyCmn.Dmn_GetDataByWhere(Program.AppSessionId, 1, "(Dmn_name = '" + name + "')"), ref o);
            return saved;
        }

        [Fact]
        public void Domains_ClosedWithAnEditInProgress_AsksAndSavesIt()
        {
            string name = NewDomain("Shade", "Dark");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Dmn_name", name);
            Type(grid, name + "y");
            // The user closes the screen with the cell still being edited, and answers Yes.
            frm.Close();
            Application.DoEvents();
            // Answering Yes saves and lets the close go through, so the form ends disposed.
            Assert.True(frm.IsDisposed);
            Assert.Contains(dialogs, d => d.Contains("Do you wish to Save"));
            Assert.Single(Domain(name + "y").Rows);
        }

        /// <summary>Fetch All, tick the domain's Selected box, press Delete (answering Yes).</summary>
        DataGridView DeleteDomain(string name)
        {
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            // The user ticks the domain's Select box.
            ClickCell(grid, grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Dmn_name"].Value) == name).Index, "Selected");
            // Removing asks for confirmation, which the timer answers Yes.
            Click(frm, "buttonRemove_Click");
            return grid;
        }

        [Fact]
        public void Domains_Delete_RemovesAnUnusedDomain()
        {
            string name = NewDomain("Tone", "Dark");
            DataGridView grid = DeleteDomain(name);
            Assert.Empty(Domain(name).Rows);
            Assert.DoesNotContain(name, Column(grid, "Dmn_name"));
            // The one question asked is the confirmation.
            Assert.True(1 == dialogs.Count, string.Join("\n", dialogs));
            // Then the user edits the first domain's name.
            ClickCell(grid, 0, "Dmn_name");
            Type(grid, "Foo");
            Assert.Empty(errors);
            Assert.Equal("Foo", grid.EditingControl.Text);
        }

        [Fact]
        public void Domains_Delete_RefusesADomainAnAttributeUses()
        {
            string name = NewDomain("Grade", "A");
            // The attribute points at the domain by its Dmn_id, which is what makes the domain in
            // use.
            NewAttribute("Of" + name, Domain(name)[0].Dmn_id);
            DeleteDomain(name);
            Assert.Single(Domain(name).Rows);
            // The refusal message mentions Attribute, and the domain row stays.
            Assert.Contains(dialogs, d => d.Contains("Attribute"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Domains_SaveOfARecordAnotherUserChanged_IsRefused(bool afterDeleteWithNoneTicked)
        {
            string name = NewDomain("Band", "Low");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            // Also after the user presses Delete with no Select box ticked, which deletes nothing.
            if (afterDeleteWithNoneTicked) Click(frm, "buttonRemove_Click");
            ClickName(grid, "Dmn_name", name);
            // Another user renames the domain meanwhile.
            VELTEVIKCmnProxy.nordetraCompany.TCmnDmnDataTable other = Domain(name);
            other[0].Dmn_name = name + "y";
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxyCmn.Dmn_InsertUpdateRecordWithDetails(Program.AppSessionId, 1, ref other, new VELTEVIKCmnProxy.nordetraCompany.TCmnDmnvalDataTable()), ref o);
            Type(grid, name + "x");
            LeaveRow(grid);
            Assert.Single(Domain(name + "y").Rows);
            Assert.Empty(Domain(name + "x").Rows);
            // The screen's save of its stale row is refused with message 20010, and neither the x
            // name nor an overwrite reaches the database.
            Assert.Contains(dialogs, d => d.Contains("20010"));
            // The screen shows the record as the other user saved it.
            Assert.Contains(name + "y", Column(grid, "Dmn_name"));
        }

        /// <summary>An attribute saved through the web service as the Attributes screen saves it.</summary>
        static string NewAttribute(string prefix, int lintDmn_id)
        {
            // Built from untyped DataRows on the typed table, setting the columns the Attributes
            // screen sets. The false argument is passed as that screen passes it.
            string name = prefix + DateTime.Now.Ticks % 100000000;
            VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable atr = new VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
            DataRow row = atr.NewRow();
            row["Atr_name"] = name;
            row["Atr_hint"] = "hint";
            row["Datatype_id"] = 2;
            row["Dmn_id"] = lintDmn_id;
            row["isActive"] = true;
            atr.Rows.Add(row);
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Atr_InsertUpdateRecord(Program.AppSessionId, 1, ref atr, false), ref o);
            return name;
        }

        /// <summary>
        /// Values of one column for every attribute with exactly that name; the hint by default. An
        /// empty list means no such attribute.
        /// </summary>
        static List<string> Attributes(string name, string column = "Atr_hint")
        {
            VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable atr = new VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
            object o = atr;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, 1, "(Atr_name = '" + name + "')"), ref o);
            List<string> hints = new List<string>();
            foreach (DataRow r in atr.Rows) hints.Add(Convert.ToString(r[column]));
            return hints;
        }

        /// <summary>A new company's database, opened as the session's company.</summary>
        int NewCompanyOpened()
        {
            string lstrDb;
            int comId = NewCompany(out lstrDb);
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.ValidateCompanyAccess(Program.AppSessionId, lstrDb), ref o);
            // The assignment's value is returned, so callers get the new company's id and
            // Program.loginComId points at it.
            return Program.loginComId = comId;
        }

        [Fact]
        public void Attributes_FirstOfACompany_SavedWhenLeavingTheRow()
        {
            int comId = NewCompanyOpened();
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Click(frm, "buttonFetchAll_Click");
            // The user clicks the empty grid's new-row line, fills the row, and clicks the new-row line below it.
            ClickCell(grid, grid.NewRowIndex, "Atr_name");
            Type(grid, "Tone");
            Choose(grid, "Dmn_id", "Undefined");
            Choose(grid, "Datatype_id", "Numeric");
            // In the fresh company the typed row is row 0; the hint is filled after the type is
            // chosen.
            ClickCell(grid, 0, "Atr_hint");
            Type(grid, "in cm");
            ClickCell(grid, grid.NewRowIndex, "Atr_name");
            NoErrors();
            // Leaving for the new-row line must have saved the attribute into the new company's
            // database.
            Assert.Equal(1, Count(comId, "TDmsAtr", "Atr_hint", "in cm"));
        }

        [Fact]
        public void Attributes_SearchByName_ListsTheAttribute()
        {
            string name = NewAttribute("Tone", 1);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            // The user types the start of the name into the criteria row and leaves the row.
            ClickCell(grid, 0, "Atr_name");
            Type(grid, name.Substring(0, name.Length - 1));
            LeaveRow(grid);
            NoErrors();
            Assert.Equal(new List<string> { name }, Column(grid, "Atr_name"));
        }

        [Fact]
        public void Attributes_DomainChosenForAnAttribute_SavedWhenLeavingTheRow()
        {
            string dmn = NewDomain("Scale", "High"), name = NewAttribute("Level", 1);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Atr_name", name);
            Choose(grid, "Dmn_id", dmn);
            LeaveRow(grid);
            // The one question asked is whether to save; the user answers Yes.
            Assert.True(1 == dialogs.Count && errors.Count == 0, string.Join("\n", dialogs) + string.Join("\n", errors));
            // The attribute's Dmn_id must now be the id of the domain chosen by name in the combo
            // box.
            Assert.Equal(new List<string> { Convert.ToString(Domain(dmn)[0].Dmn_id) }, Attributes(name, "Dmn_id"));
        }

        /// <summary>
        /// Drives the add dialog a screen opens (once): types the name on its new row, chooses the
        /// data type, clicks Close (the grid loses the focus: it saves). Later, not inside the timer,
        /// as the save asks a question of its own.
        /// </summary>
        Func<Form, bool> AddInDialog<T>(string grid, string name, string datatype) where T : Form
        {
            // Drives only the first T window it is given. It still returns true for every T window
            // afterwards, so the timer never clicks Answer or closes it while the posted steps
            // run.
            bool done = false;
            return f =>
            {
                if (!(f is T) || done) return f is T;
                done = true;
                // BeginInvoke posts the steps to run after this tick's handler returns, so the
                // question the save raises is answered by a later tick.
                f.BeginInvoke((Action)(() =>
                {
                    DataGridView g = Get<DataGridView>(f, grid);
                    Type(g, name);
                    Choose(g, "Datatype_id", datatype);
                    ClickButton(f, "buttonClose");
                }));
                return true;
            };
        }

        [Fact]
        public void DocumentClass_AssociateCreatesAnAttributeWithANewDomain()
        {
            // Document Class > associate attributes > Create Attribute > New Domain, each a dialog.
            string cls = "Form" + DateTime.Now.Ticks % 100000000;
            NewClass(cls);
            string dmn = "Grade" + DateTime.Now.Ticks % 100000000, atr = "Mark" + DateTime.Now.Ticks % 100000000;
            // The domain dialog opens from inside the attribute dialog, so its driver is built
            // ahead and handed the window when it appears.
            Func<Form, bool> addDomain = AddInDialog<FrmDmsDomains>("dataGridViewDmn", dmn, "String");
            List<FrmDmsAttributes> seen = new List<FrmDmsAttributes>();
            OnDialog = f =>
            {
                FrmDmsAttributes a = f as FrmDmsAttributes;
                if (f is FrmDmsDomains) return addDomain(f);
                // A window already handled returns true on later ticks. It stays modal while its
                // own dialogs are open, and the default answer must not touch it.
                if (a == null || seen.Contains(a)) return a != null;
                seen.Add(a);
                // Two attribute windows come up in turn: the one for associating creates an
                // attribute, which opens the second, where a new domain is created and the
                // attribute filled in.
                if (Get<FrmDmsAttributes.PurposeForCalling>(a, "purposeForCalling") == FrmDmsAttributes.PurposeForCalling.AssociatingToDocumentTypes)
                    a.BeginInvoke((Action)(() => { Click(a, "buttonCreateAtr_Click"); Click(a, "buttonClose_Click"); }));
                else
                    a.BeginInvoke((Action)(() =>
                    {
                        Click(a, "buttonCreateDom_Click");
                        DataGridView g = Get<DataGridView>(a, "dataGridViewAtr");
                        Type(g, atr);
                        Choose(g, "Dmn_id", dmn);
                        Choose(g, "Datatype_id", "String");
                        ClickCell(g, g.CurrentRow.Index, "Atr_hint");
                        Type(g, "A to F");
                        ClickButton(a, "buttonClose");
                    }));
                return true;
            };
            FrmDmsDocTypeAtr frm = OpenClass(cls);
            Get<DataGridView>(frm, "dataGridViewDocTypeAtr").Focus();
            Click(frm, "buttonNew_Click");
            Assert.Single(Domain(dmn).Rows);
            Assert.Equal(new List<string> { "A to F" }, Attributes(atr));
        }

        [Fact]
        public void Attributes_Delete_RemovesAnUnusedAttribute()
        {
            string name = NewAttribute("Depth", 1);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Click(frm, "buttonFetchAll_Click");
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow && Convert.ToString(r.Cells["Atr_name"].Value) == name) r.Cells["Selected"].Value = ((DataGridViewCheckBoxCell)r.Cells["Selected"]).TrueValue;
            Click(frm, "buttonRemove_Click");
            Assert.Empty(Attributes(name));
        }

        /// <summary>
        /// Drives the document-class wizard: step 1 shows the class's name (recorded as an error
        /// when it is not the one expected), takes the new one, Next; the attribute step is
        /// closed; step 2 (naming): Finish.
        /// </summary>
        Func<Form, bool> Wizard(string shown, string name)
        {
            int steps = 0;
            return f =>
            {
                FrmDmsDocType wizard = f as FrmDmsDocType;
                // Only the first three calls for the wizard are driven. After that, and for any
                // other window such as the attribute step, false leaves it to the default Answer
                // or Close.
                if (wizard == null || steps++ > 2) return false;
                if (wizard.buttonFinish.Visible)
                    wizard.buttonFinish.PerformClick();
                else
                {
                    // A wrong name on step one is recorded in errors rather than asserted here,
                    // since this runs inside the timer, where a failed assert would not reach the
                    // test.
                    if (wizard.textBoxName.Text != shown) errors.Add(new Exception("wizard shows " + wizard.textBoxName.Text));
                    wizard.textBoxName.Text = name;
                    wizard.buttonNext.PerformClick();
                }
                return true;
            };
        }

        [Fact]
        public void DocumentClass_WizardAddsAClass()
        {
            string name = "Invoice" + DateTime.Now.Ticks % 100000000;
            // A new class starts with an empty name in the wizard.
            OnDialog = Wizard("", name);
            FrmDmsDocTypeAtr frm = OpenMenu<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click");
            Click(frm, "buttonNew_Click");
            Click(frm, "buttonFetchAll_Click");
            Assert.True(Column(Get<DataGridView>(frm, "dataGridViewDocType"), "doctypename").Contains(name), string.Join("|", dialogs) + string.Join("|", errors));
        }

        [Fact]
        public void DocumentClass_WizardRenamesAClass()
        {
            string name = "Letter" + DateTime.Now.Ticks % 100000000;
            NewClass(name);
            OnDialog = Wizard(name, name + "b");
            FrmDmsDocTypeAtr frm = OpenClass(name);
            Click(frm, "buttonEdit_Click");
            Assert.Empty(errors);
            // Listed once, under its new name.
            Assert.Single(Column(Get<DataGridView>(frm, "dataGridViewDocType"), "doctypename"), n => n.StartsWith(name));
            Assert.Contains(name + "b", Column(Get<DataGridView>(frm, "dataGridViewDocType"), "doctypename"));
        }

        /// <summary>A class with the given attributes (in that order), saved through the web service as the wizard and FrmDmsAttributeMap save them.</summary>
        static int NewClass(string name, params string[] atrNames)
        {
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable dt = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
            DataRow row = dt.NewRow();
            row["Doctype_name"] = name;
            row["isActive"] = true;
            row["isNameModifiable"] = true;
            dt.Rows.Add(row);
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Doctype_InsertUpdateRecord(Program.AppSessionId, 1, ref dt), ref o);
            // dt went by ref, so the service's reply carries the new row's Doctype_id.
            int id = Convert.ToInt32(dt.Rows[0]["Doctype_id"]);
            for (int i = 0; i < atrNames.Length; i++)
            {
                VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable atr = new VELTEVIKDmsProxy.nordetraCompany.TDmsAtrDataTable();
                o = atr;
                VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Atr_GetDataByWhere(Program.AppSessionId, 1, "(Atr_name = '" + atrNames[i] + "')"), ref o);
                VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable map = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable();
                DataRow m = map.NewRow();
                m["Doctype_id"] = id;
                m["Atr_id"] = atr.Rows[0]["Atr_id"];
                // Order numbers start at 1 in the order the names were given; for example, a gets
                // 1 and b gets 2.
                m["orderNumber"] = i + 1;
                m["valInputType"] = "O";
                map.Rows.Add(m);
                o = "";
                VELTEVIKCommunicator.GetResult(null, Program.proxyDms.DoctypeAtr_InsertUpdateRecord(Program.AppSessionId, 1, ref map), ref o);
            }
            return id;
        }

        static VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable ClassAttributes(int id)
        {
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable map = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable();
            object o = map;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Doctype_GetDoctypeAtr(Program.AppSessionId, 1, id), ref o);
            return map;
        }

        /// <summary>Document Class: Fetch All and put the cursor on the class.</summary>
        FrmDmsDocTypeAtr OpenClass(string name)
        {
            FrmDmsDocTypeAtr frm = OpenMenu<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDocType");
            Click(frm, "buttonFetchAll_Click");
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow && Convert.ToString(r.Cells["doctypename"].Value) == name) grid.CurrentCell = r.Cells["doctypename"];
            Application.DoEvents();
            return frm;
        }

        [Fact]
        public void DocumentClass_MoveDownAndSave_SwapsTheAttributeOrder()
        {
            string a = NewAttribute("First", 1), b = NewAttribute("Second", 1);
            string name = "Order" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name, a, b);
            FrmDmsDocTypeAtr frm = OpenClass(name);
            DataGridView atrGrid = Get<DataGridView>(frm, "dataGridViewDocTypeAtr");
            Assert.Equal(2, Column(atrGrid, "atridDataGridViewTextBoxColumn").Count);
            ClickCell(atrGrid, atrGrid.Rows[0].Index, "atridDataGridViewTextBoxColumn");
            // Moving the first attribute down should give the order b, a once the class is saved.
            Click(frm, "buttonMoveDown_Click");
            // The user clicks another class: the class left is saved with its attributes' order.
            LeaveRow(Get<DataGridView>(frm, "dataGridViewDocType"));
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeAtrDataTable saved = ClassAttributes(id);
            // The service's row order is not relied on; the view is sorted by orderNumber before
            // comparing.
            saved.DefaultView.Sort = "orderNumber";
            Assert.Equal(b, saved.DefaultView[0]["Atr_name"]);
            Assert.Equal(a, saved.DefaultView[1]["Atr_name"]);
        }

        [Fact]
        public void DocumentClass_ModifyAttribute_SavesTheMappingsHint()
        {
            string a = NewAttribute("Ref", 1);
            string name = "Memo" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name, a);
            OnDialog = f =>
            {
                FrmDmsAttributeMap map = f as FrmDmsAttributeMap;
                if (map == null) return false;
                // The hint is typed into the mapping dialog and Ok pressed; the test then expects
                // it both saved and shown in the grid.
                map.textBoxHint.Text = "our reference";
                map.buttonOk.PerformClick();
                return true;
            };
            FrmDmsDocTypeAtr frm = OpenClass(name);
            DataGridView atrGrid = Get<DataGridView>(frm, "dataGridViewDocTypeAtr");
            atrGrid.Focus();
            ClickCell(atrGrid, atrGrid.Rows[0].Index, "atridDataGridViewTextBoxColumn");
            Click(frm, "buttonEdit_Click");
            Assert.Equal("our reference", ClassAttributes(id)[0]["DoctypeAtr_hint"]);
            Assert.Equal("our reference", ((DataRowView)atrGrid.Rows[0].DataBoundItem)["DoctypeAtr_hint"]);
        }

        [Fact]
        public void DocumentClass_RemoveAttributeThenClass_DeletesBoth()
        {
            string a = NewAttribute("Stamp", 1);
            string name = "Note" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name, a);
            FrmDmsDocTypeAtr frm = OpenClass(name);
            DataGridView atrGrid = Get<DataGridView>(frm, "dataGridViewDocTypeAtr");
            atrGrid.Focus();
            // Cell 0 is the row's tick box, set directly.
            atrGrid.Rows[0].Cells[0].Value = true;
            Click(frm, "buttonRemove_Click");
            Assert.Empty(ClassAttributes(id).Rows);
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDocType");
            grid.Focus();
            grid.CurrentRow.Cells[0].Value = true;
            Click(frm, "buttonRemove_Click");
            Assert.DoesNotContain(name, Column(grid, "doctypename"));
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable left = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
            object o = left;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Doctype_GetDataByWhere(Program.AppSessionId, 1, "(Doctype_name = '" + name + "')"), ref o);
            Assert.Empty(left.Rows);
        }

        [Fact]
        public void Attributes_Delete_RefusesAnAttributeAClassUses()
        {
            string name = NewAttribute("Author", 1);
            NewClass("Letter" + DateTime.Now.Ticks % 100000000, name);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Click(frm, "buttonFetchAll_Click");
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow && Convert.ToString(r.Cells["Atr_name"].Value) == name) r.Cells["Selected"].Value = ((DataGridViewCheckBoxCell)r.Cells["Selected"]).TrueValue;
            Click(frm, "buttonRemove_Click");
            Assert.Single(Attributes(name));
            Assert.Contains(dialogs, d => d.Contains("Document Classes"));
        }

        /// <summary>A folder under a parent (createdb.sh makes none), as 016 creates it; the administrator's operations on the folder root reach it.</summary>
        static int NewFolder(int lintParent, string lstrName)
        {
            // BeginTransaction is called straight away, so the connection comes back open.
            // Disposing it without Commit, if CreateFolder throws, rolls the transaction back.
            using (System.Data.SqlClient.SqlConnection lcon = evvoDor.BLL.Msc.OITDatabase.GetComConnectionForWindows(null, null, 1))
            {
                System.Data.SqlClient.SqlTransaction ltrans = lcon.BeginTransaction();
                int lintRec = evvoDor.BLL.Dms.TDmsFldr.CreateFolder(1, lcon, ltrans, 1, lintParent, lstrName, false, false, -1, null);
                ltrans.Commit();
                return lintRec;
            }
        }

        static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            // Looks only at the given level, not deeper, and returns null when no node has the
            // text.
            foreach (TreeNode n in nodes) if (n.Text == text) return n;
            return null;
        }

        [Fact]
        public void TreeView_BrowseASiteAndAssociateAClassWithItsFolder()
        {
            string site = "Site" + DateTime.Now.Ticks % 100000000;
            int lintSite = NewFolder(1, site);
            int lintFldr = NewFolder(lintSite, "Orders");
            string name = "Order" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name);
            FrmDmsFldr frm = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            // Node 0 is the tree's root, Complete Database; sites are its direct children.
            TreeNode siteNode = Node(frm.treeViewFldr.Nodes[0].Nodes, site);
            Assert.NotNull(siteNode);
            siteNode.Expand();
            frm.treeViewFldr.SelectedNode = siteNode;
            Application.DoEvents();
            NoErrors();
            Assert.NotNull(Node(siteNode.Nodes, "Orders"));
            // Selecting the site must list its child folder in the children grid as well as under
            // the node.
            Assert.Contains("Orders", Column(frm.dataGridViewChildren, "Folder_Name"));
            // Associate: the class list for the folder opens; the user ticks the new class and presses Ok.
            frm.treeViewFldr.SelectedNode = Node(siteNode.Nodes, "Orders");
            OnDialog = f =>
            {
                FrmDmsDocTypeAtr pick = f as FrmDmsDocTypeAtr;
                if (pick == null) return false;
                foreach (DataGridViewRow r in Get<DataGridView>(pick, "dataGridViewDocType").Rows)
                    if (Convert.ToString(r.Cells["doctypename"].Value) == name) r.Cells[0].Value = true;
                Click(pick, "buttonOk_Click");
                return true;
            };
            Click(frm, "buttonAssociate_Click");
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable assoc = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
            object o = assoc;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Fldr_GetAssociatedDoctypes(Program.AppSessionId, 1, lintFldr), ref o);
            // The association is read back through the service for the Orders folder.
            Assert.Contains(assoc.Rows.Cast<DataRow>(), r => Convert.ToInt32(r["Doctype_id"]) == id);
        }

        [Fact]
        public void Search_LookInASiteFindsItsFolderByName()
        {
            string site = "Zone" + DateTime.Now.Ticks % 100000000;
            int lintSite = NewFolder(1, site);
            string folder = "Bills" + DateTime.Now.Ticks % 100000000;
            int lintFldr = NewFolder(lintSite, folder);
            FrmDmsFldr tree = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            Click(tree, "buttonSearch_Click");
            Application.DoEvents();
            FrmDmsSearch frm = null;
            // The last FrmDmsSearch among the MDI children is taken, the one just opened.
            foreach (Form f in main.MdiChildren) if (f is FrmDmsSearch) frm = (FrmDmsSearch)f;
            // Look In: the folder picker opens; the user picks the site and presses Ok.
            OnDialog = f =>
            {
                FrmDmsTree pick = f as FrmDmsTree;
                if (pick == null) return false;
                pick.treeViewFldr.SelectedNode = Node(pick.treeViewFldr.Nodes[0].Nodes, site);
                // Later, not inside the timer: Ok may open the import form, a dialog of its own.
                pick.BeginInvoke((Action)pick.buttonOk.PerformClick);
                return true;
            };
            Click(frm, "buttonLookIn_Click");
            Assert.Equal(lintSite, Get<int>(frm, "lookInFldrId"));
            // The folder picker was recorded; clearing lets NoErrors below see only windows raised
            // by the search.
            dialogs.Clear();
            // The label shows a backslash, the site, two spaces and the site node's Name in
            // brackets; for example, \Zone123  [ name ].
            Assert.Equal("\\" + site + "  [ " + Node(tree.treeViewFldr.Nodes[0].Nodes, site).Name + " ]", Get<Label>(frm, "labelLookInText").Text);
            Get<RadioButton>(frm, "radioButtonName").Checked = true;
            Get<ComboBox>(frm, "comboBoxMatchTypeName").SelectedItem = "Starting With";
            // The first seven characters, for example Bills12 from Bills12345678. Search is
            // limited to the site, so only this folder can match.
            Get<TextBox>(frm, "textBoxName").Text = folder.Substring(0, 7);
            Click(frm, "buttonSearchNow_Click");
            NoErrors();
            DataGridView results = Get<DataGridView>(frm, "dataGridViewResults");
            Assert.Single(results.Rows);
            // Column 0 of the result row holds the folder id.
            Assert.Equal(lintFldr, Convert.ToInt32(((DataRowView)results.Rows[0].DataBoundItem).Row.ItemArray[0]));
        }

        [Fact]
        public void Search_CompleteDatabaseShowsTheFoundFolderAndItsPath()
        {
            string site = "Ward" + DateTime.Now.Ticks % 100000000, folder = "Rolls" + DateTime.Now.Ticks % 100000000;
            NewFolder(NewFolder(1, site), folder);
            FrmDmsFldr tree = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            Click(tree, "buttonSearch_Click");
            FrmDmsSearch frm = main.MdiChildren.OfType<FrmDmsSearch>().First();
            Get<RadioButton>(frm, "radioButtonName").Checked = true;
            Get<ComboBox>(frm, "comboBoxMatchTypeName").SelectedItem = "Exactly as";
            Get<TextBox>(frm, "textBoxName").Text = folder;
            Click(frm, "buttonSearchNow_Click");
            DataGridViewRow found = Get<DataGridView>(frm, "dataGridViewResults").Rows[0];
            // Cell 4 shows the path below the root as site\folder, and cell 5 shows an empty
            // string.
            Assert.Equal(site + "\\" + folder, found.Cells[4].FormattedValue);
            Assert.Equal("", found.Cells[5].FormattedValue);
            NoErrors();
        }

        static int[] AssociatedClasses(int lintFldr)
        {
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable assoc = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeDataTable();
            object o = assoc;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Fldr_GetAssociatedDoctypes(Program.AppSessionId, 1, lintFldr), ref o);
            return assoc.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Doctype_id"])).ToArray();
        }

        /// <summary>Drives the class list a folder action opens: ticks the class, presses Ok once, then waits for it to close.</summary>
        Func<Form, bool> PickClass(string name)
        {
            // pressed keeps the class list from being driven twice; chosen keeps the action
            // window's Ok from being posted twice. Both windows return true on later ticks.
            bool pressed = false, chosen = false;
            return f =>
            {
                // Mono's timer does not tick inside its own handler: the action's Ok (which opens the class list) runs after it.
                FrmDmsSearchActions actions = f as FrmDmsSearchActions;
                if (actions != null && !chosen) actions.BeginInvoke((Action)actions.buttonOk.PerformClick);
                // Returns true, the value just assigned.
                if (actions != null) return chosen = true;
                FrmDmsDocTypeAtr pick = f as FrmDmsDocTypeAtr;
                if (pick == null) return false;
                if (pressed) return true;
                pressed = true;
                foreach (DataGridViewRow r in Get<DataGridView>(pick, "dataGridViewDocType").Rows)
                    if (Convert.ToString(r.Cells["doctypename"].Value) == name) r.Cells[0].Value = true;
                Click(pick, "buttonOk_Click");
                return true;
            };
        }

        [Fact]
        public void Search_ActionsOnTheFoundFolderAssociateAClass()
        {
            string site = "Area" + DateTime.Now.Ticks % 100000000;
            int lintSite = NewFolder(1, site);
            string folder = "Deeds" + DateTime.Now.Ticks % 100000000;
            int lintFldr = NewFolder(lintSite, folder);
            string name = "Deed" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name);
            FrmDmsFldr tree = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            tree.treeViewFldr.SelectedNode = Node(tree.treeViewFldr.Nodes[0].Nodes, site);
            Click(tree, "buttonSearch_Click");
            Application.DoEvents();
            FrmDmsSearch frm = null;
            foreach (Form f in main.MdiChildren) if (f is FrmDmsSearch) frm = (FrmDmsSearch)f;
            Get<RadioButton>(frm, "radioButtonName").Checked = true;
            Get<ComboBox>(frm, "comboBoxMatchTypeName").SelectedItem = "Exactly as";
            Get<TextBox>(frm, "textBoxName").Text = folder;
            Click(frm, "buttonSearchNow_Click");
            DataGridView results = Get<DataGridView>(frm, "dataGridViewResults");
            Assert.Single(results.Rows);
            // The tick box cell is given the text true.
            results.Rows[0].Cells[0].Value = "true";
            OnDialog = PickClass(name);
            Click(frm, "buttonActions_Click");
            Assert.Contains(id, AssociatedClasses(lintFldr));
        }

        [Fact]
        public void TreeView_DisassociateAClassFromAFolder()
        {
            string site = "Yard" + DateTime.Now.Ticks % 100000000;
            int lintSite = NewFolder(1, site);
            string name = "Plan" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name);
            object o = false;
            // The class is associated through the service first, so the test only has to remove it
            // through the screen.
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Fldr_AssociateDoctypes(Program.AppSessionId, 1, lintSite, new[] { id }), ref o);
            FrmDmsFldr tree = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            tree.treeViewFldr.SelectedNode = Node(tree.treeViewFldr.Nodes[0].Nodes, site);
            OnDialog = PickClass(name);
            Click(tree, "buttonDisassociate_Click");
            Assert.DoesNotContain(id, AssociatedClasses(lintSite));
        }

        [Fact]
        public void DocumentClass_WizardArchivingStepAddsARuleThroughTheExpressionBuilder()
        {
            string a = NewAttribute("Due", 1);
            string name = "Lease" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name, a);
            bool added = false;
            OnDialog = f =>
            {
                // The expression builder is searched among all open forms rather than taken from
                // f, since it may be open over another window. When visible it is handled before
                // anything else.
                FrmDmsDocTypeArchExpr expr = Application.OpenForms.Cast<Form>().OfType<FrmDmsDocTypeArchExpr>().FirstOrDefault(x => x.Visible);
                if (expr != null)
                {
                    // Attributes are referred to as $ plus the name. The blanks around the
                    // expression are expected to be trimmed before saving, per the assert below.
                    Get<JalriTec.ExprBldr>(expr, "textBoxArchExpr").Expr = " AddDays($" + a + ", 30) ";
                    Get<Button>(expr, "buttonOk").PerformClick();
                    return true;
                }
                // Step 1: tick Archiving rules, Next; the naming step: Finish.
                FrmDmsDocType wizard = f as FrmDmsDocType;
                if (wizard != null && wizard.buttonFinish.Visible) wizard.buttonFinish.PerformClick();
                else if (wizard != null) { wizard.checkBoxArch.Checked = true; wizard.buttonNext.PerformClick(); }
                // The rules step: Add (after this tick: Mono's timer does not tick inside its own handler), then close.
                FrmDmsDocTypeArchive rules = f as FrmDmsDocTypeArchive;
                if (rules == null) return wizard != null;
                // The first tick posts Add; later ticks close the rules window once Add has put a
                // rule in its list.
                if (!added) rules.BeginInvoke((Action)rules.buttonAdd.PerformClick);
                else if (rules.listBoxArch.Items.Count > 0) rules.Close();
                return added = true;
            };
            FrmDmsDocTypeAtr frm = OpenClass(name);
            Click(frm, "buttonEdit_Click");
            VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeArchDataTable arch = new VELTEVIKDmsProxy.nordetraCompany.TDmsDoctypeArchDataTable();
            object o = arch;
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Doctype_GetDoctypeArch(Program.AppSessionId, 1, id), ref o);
            Assert.Equal(new[] { "AddDays($" + a + ", 30)" }, arch.Rows.Cast<DataRow>().Select(r => r["SQLQuery"].ToString()).ToArray());
        }

        /// <summary>
        /// Id of the company SecondCompany creates, 0 until then. Being static, it is shared by
        /// every test in the process.
        /// </summary>
        static int secondComId;

        /// <summary>A new company the administrator may use, as 016 creates one; its name is its database's.</summary>
        static int NewCompany(out string lstrDb)
        {
            // For example, oit_mn12345678. The company name passed after it is mn12345678, since
            // Substring(4) drops oit_.
            lstrDb = "oit_mn" + DateTime.Now.Ticks % 100000000;
            evvoDor.BLL.Adm.TAdmCom.CreateCompany(null, null, Program.AppSessionId, lstrDb, lstrDb.Substring(4), lstrDb, "/tmp", "/tmp");
            return evvoDor.BLL.Adm.TAdmCom.GetDataByDatabase(null, null, lstrDb)[0].Com_id;
        }

        /// <summary>A second company (created once per run).</summary>
        static int SecondCompany()
        {
            string lstrDb;
            // Creates the company on the first call only and returns the cached id afterwards.
            return secondComId != 0 ? secondComId : (secondComId = NewCompany(out lstrDb));
        }

        [Fact]
        public void FetchAll_InACompanyWithNoDomainsOrAttributesOfItsOwn()
        {
            string lstrDb;
            int comId = NewCompany(out lstrDb);
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.ValidateCompanyAccess(Program.AppSessionId, lstrDb), ref o);
            Program.loginComId = comId;
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            Click(frm, "buttonFetchAll_Click");
            Application.DoEvents();
            NoErrors();
            Assert.Empty(Column(Get<DataGridView>(frm, "dataGridViewDmn"), "Dmn_name"));
            FrmDmsAttributes atr = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            Click(atr, "buttonFetchAll_Click");
            Application.DoEvents();
            NoErrors();
        }

        /// <summary>Drives the company picker: checks the company and presses Ok.</summary>
        Func<Form, bool> PickCompany(int comId)
        {
            return f =>
            {
                FrmCmnImportExport pick = f as FrmCmnImportExport;
                if (pick == null) return false;
                for (int i = 0; i < pick.checkedListBoxCompany.Items.Count; i++)
                    if (((FrmCmnImportExport.CompanyItem)pick.checkedListBoxCompany.Items[i]).ComId == comId) pick.checkedListBoxCompany.SetItemChecked(i, true);
                // Later, not inside the timer: Ok may open the import form, a dialog of its own.
                pick.BeginInvoke((Action)pick.buttonOk.PerformClick);
                return true;
            };
        }

        /// <summary>Rows of a company's table with the name (the session's company is 1, so read the other company's database directly).</summary>
        static int Count(int comId, string table, string column, string name)
        {
            using (System.Data.SqlClient.SqlConnection lcon = evvoDor.BLL.Msc.OITDatabase.GetComConnectionForWindows(null, null, comId))
            {
                // Table and column are written into the SQL; the name goes in as a parameter.
                System.Data.SqlClient.SqlCommand lcmd = new System.Data.SqlClient.SqlCommand("select count(*) from " + table + " where " + column + " = @name", lcon);
                lcmd.Parameters.AddWithValue("@name", name);
                return Convert.ToInt32(lcmd.ExecuteScalar());
            }
        }

        static void WaitFor(Func<bool> done)
        {
            // Waits up to 100 rounds of pumping messages and sleeping 100 ms, about ten seconds. A
            // timeout is not reported here; the assert that follows fails instead.
            for (int i = 0; i < 100 && !done(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
        }

        [Fact]
        public void Domains_ExportToASecondCompany()
        {
            int comTo = SecondCompany();
            string name = NewDomain("Finish", "Matt");
            FrmDmsDomains frm = OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewDmn");
            Click(frm, "buttonFetchAll_Click");
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow && Convert.ToString(r.Cells["Dmn_name"].Value) == name) r.Cells["Selected"].Value = true;
            OnDialog = PickCompany(comTo);
            Click(frm, "buttonExport_Click");
            WaitFor(() => Count(comTo, "TCmnDmn", "Dmn_name", name) > 0);
            Assert.Equal(1, Count(comTo, "TCmnDmn", "Dmn_name", name));
            // Every window recorded must be an export message; any other title fails the test.
            Assert.DoesNotContain(dialogs, d => !d.StartsWith("Export"));
        }

        static void Tick(DataGridView grid, string column, string name)
        {
            foreach (DataGridViewRow r in grid.Rows)
                if (!r.IsNewRow && Convert.ToString(r.Cells[column].Value) == name) r.Cells["Selected"].Value = ((DataGridViewCheckBoxCell)r.Cells["Selected"]).TrueValue;
        }

        [Fact]
        public void Attributes_ExportToASecondCompany()
        {
            int comTo = SecondCompany();
            string name = NewAttribute("Ref", Convert.ToInt32(Domain(NewDomain("Kind", "A"))[0].Dmn_id));
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            Click(frm, "buttonFetchAll_Click");
            Tick(Get<DataGridView>(frm, "dataGridViewAtr"), "Atr_name", name);
            OnDialog = PickCompany(comTo);
            Click(frm, "buttonExport_Click");
            WaitFor(() => Count(comTo, "TDmsAtr", "Atr_name", name) > 0);
            Assert.Equal(1, Count(comTo, "TDmsAtr", "Atr_name", name));
            // The screen reloads its attributes as the export completes; then the user closes it.
            WaitFor(() => !Get<ToolStripItem>(frm, "progressBar1").Visible);
            frm.Close();
            Application.DoEvents();
            Assert.True(frm.IsDisposed && errors.Count == 0, string.Join("\n", dialogs) + string.Join("\n", errors));
            Assert.DoesNotContain(dialogs, d => !d.StartsWith("Export"));
        }

        [Fact]
        public void DocumentClass_ExportToASecondCompany()
        {
            int comTo = SecondCompany();
            string name = "Memo" + DateTime.Now.Ticks % 100000000;
            NewClass(name);
            FrmDmsDocTypeAtr frm = OpenClass(name);
            Tick(Get<DataGridView>(frm, "dataGridViewDocType"), "doctypename", name);
            OnDialog = PickCompany(comTo);
            Click(frm, "buttonExport_Click");
            WaitFor(() => Count(comTo, "TDmsDoctype", "Doctype_name", name) > 0);
            Assert.Equal(1, Count(comTo, "TDmsDoctype", "Doctype_name", name));
        }

        /// <summary>
        /// Opens a new company, then imports from Demo through the screen's Import: the company
        /// picker, then the import list of Demo's records with the one named ticked, Start Importing.
        /// </summary>
        void ImportFromDemo<T>(string menu, string grid, string column, string name, string table, string tableColumn) where T : Form
        {
            string lstrDb;
            int comId = NewCompany(out lstrDb);
            object o = "";
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.ValidateCompanyAccess(Program.AppSessionId, lstrDb), ref o);
            Program.loginComId = comId;
            T frm = OpenMenu<T>(menu);
            bool started = false;
            OnDialog = f =>
            {
                // The picker is driven to tick company 1, Demo, as the source.
                if (f is FrmCmnImportExport) return PickCompany(1)(f);
                // The import list is driven once; later ticks on it return true so it is left
                // alone.
                if (!(f is T) || started) return f is T;
                started = true;
                Tick(Get<DataGridView>(f, grid), column, name);
                Click(f, "buttonStartImporting_Click");
                return true;
            };
            Click(frm, "buttonImport_Click");
            // The named record must have arrived once in the new company's database.
            Assert.Equal(1, Count(comId, table, tableColumn, name));
            Assert.DoesNotContain(dialogs, d => !d.StartsWith("Import"));
        }

        [Fact]
        public void Import_DomainsAttributesAndClassesFromAnotherCompany()
        {
            string dmn = NewDomain("Tone", "Warm");
            // Each import runs into a new company of its own, and Demo keeps all three records for
            // the next ones.
            ImportFromDemo<FrmDmsDomains>("menuItemDomains_Click", "dataGridViewDmn", "Dmn_name", dmn, "TCmnDmn", "Dmn_name");
            string atr = NewAttribute("Ink", Convert.ToInt32(Domain(dmn)[0].Dmn_id));
            ImportFromDemo<FrmDmsAttributes>("attributesToolStripMenuItem_Click", "dataGridViewAtr", "Atr_name", atr, "TDmsAtr", "Atr_name");
            string cls = "Note" + DateTime.Now.Ticks % 100000000;
            NewClass(cls, atr);
            ImportFromDemo<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click", "dataGridViewDocType", "doctypename", cls, "TDmsDoctype", "Doctype_name");
        }

        [Fact]
        public void Login_ThroughTheLoginForm_OpensTheChosenCompany()
        {
            FrmAppLogin login = new FrmAppLogin();
            login.textBoxLogin.Text = "admin";
            login.textBoxPassword.Text = "oit123";
            bool companyAsked = false;
            OnDialog = f =>
            {
                FrmAdmCompany company = f as FrmAdmCompany;
                if (company == null) return false;
                companyAsked = true;
                company.buttonOk.PerformClick();
                return true;
            };
            // Set to -1 so that a positive id afterwards shows DoLogin set it.
            Program.loginComId = -1;
            Assert.True(login.DoLogin());
            Assert.True(companyAsked);
            Assert.True(Program.loginComId > 0);
            // o starts as 0 so the reply is read as a number; the admin user's id is 1.
            object o = 0;
            VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.GetLoggedUserId(Program.AppSessionId), ref o);
            Assert.Equal(1, Convert.ToInt32(o));
            login.Dispose();
        }

        [Fact]
        public void FileExit_WithAScreenOpen_ClosesItAndLogsOut()
        {
            OpenMenu<FrmDmsDomains>("menuItemDomains_Click");
            Click(main, "exitToolStripMenuItem_Click");
            Application.DoEvents();
            Assert.True(main.IsDisposed);
            object o = "";
            // The session's variables are gone: 00004, no such variable.
            Assert.Equal("00004", Assert.Throws<VELTEVIKException>(() => VELTEVIKCommunicator.GetResult(null, Program.proxySecurity.GetLoggedUserId(Program.AppSessionId), ref o)).AppErrorCode);
        }

        [Fact]
        public void HelpAbout_ShowsTheCopyrightAndTheCompany()
        {
            Click(main, "aboutToolStripMenuItem_Click");
            Assert.Contains(dialogs, t => t.Contains("Copyright") && t.Contains("Sample Company Inc") && !t.Contains("Mono"));
        }

        [Fact]
        public void TreeView_OpensFromTheMenuAndExpandsTheRoot()
        {
            FrmDmsFldr frm = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            TreeNode root = frm.treeViewFldr.Nodes[0];
            root.Expand();
            Application.DoEvents();
            NoErrors();
            // The root node is labelled Complete Database.
            Assert.Equal("Complete Database", root.Text);
        }

        [Fact]
        public void TreeView_QuickFindListsTheMatchingFolderWithItsPath()
        {
            string site = "Quay" + DateTime.Now.Ticks % 100000000, folder = "Bills" + DateTime.Now.Ticks % 100000000;
            NewFolder(NewFolder(1, site), folder);
            FrmDmsFldr frm = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            // The box is in sight (Mono gives an empty one no width), and the user types into it.
            Assert.NotEqual(0, frm.textBoxQuickFind.Width);
            // All but the last character of the folder name is typed, so the quick find has to
            // match by prefix.
            frm.textBoxQuickFind.Text = folder.Substring(0, folder.Length - 1);
            Click(frm, "buttonQuickFind_Click");
            NoErrors();
            // The grid's full path starts at a backslash, for example \Quay12345678\Bills12345678.
            Assert.Equal(new List<string> { "\\" + site + "\\" + folder }, Column(frm.dataGridViewChildren, "Fullpath"));
        }

        [Fact]
        public void GridView_OpensFromTheMenuOnTheRootsChildren()
        {
            string site = "Dock" + DateTime.Now.Ticks % 100000000;
            NewFolder(1, site);
            FrmDmsFldrGrid frm = OpenMenu<FrmDmsFldrGrid>("organiseitGridViewToolStripMenuItem_Click");
            NoErrors();
            Assert.Contains(site, Column(frm.dataGridViewChildren, "Folder_Name"));
        }
        [Fact]
        public void Search_ByADocumentClassPickedInItsList_RunsAndTheFormCloses()
        {
            string site = "Moor" + DateTime.Now.Ticks % 100000000, folder = "Maps" + DateTime.Now.Ticks % 100000000;
            int lintFldr = NewFolder(NewFolder(1, site), folder);
            NewClass("Chart" + DateTime.Now.Ticks % 100000000);
            NewClass("Plot" + DateTime.Now.Ticks % 100000000);
            FrmDmsFldr tree = OpenMenu<FrmDmsFldr>("menuitemExploreOrganiseit_Click");
            Click(tree, "buttonSearch_Click");
            FrmDmsSearch frm = main.MdiChildren.OfType<FrmDmsSearch>().First();
            // MouseClick does nothing on a disabled control, so the box must be enabled to be
            // ticked.
            MouseClick(Get<CheckBox>(frm, "checkBoxDocType"));
            // The user picks the last class of the list, then clicks into the Name box and types.
            ComboBox classes = Get<ComboBox>(frm, "comboBoxDocumentClass");
            MouseClick(classes);
            DataRowView pick = (DataRowView)classes.Items[classes.Items.Count - 1];
            object o = false;
            // The class picked is associated with the folder first, so a search by that class can
            // find the folder.
            VELTEVIKCommunicator.GetResult(null, Program.proxyDms.Fldr_AssociateDoctypes(Program.AppSessionId, 1, lintFldr, new[] { Convert.ToInt32(pick["Doctype_id"]) }), ref o);
            classes.SelectedIndex = classes.Items.Count - 1;
            TextBox name = Get<TextBox>(frm, "textBoxName");
            MouseClick(name);
            Assert.True(name.Focused);
            Assert.Equal(pick["Doctype_name"], classes.Text);
            name.Text = folder;
            Get<ComboBox>(frm, "comboBoxMatchTypeName").SelectedItem = "Exactly as";
            ClickButton(frm, "buttonSearchNow");
            NoErrors();
            // Single throws unless exactly one row is found, and its column 0 must be the folder
            // id.
            Assert.Equal(lintFldr, Convert.ToInt32(((DataRowView)Get<DataGridView>(frm, "dataGridViewResults").Rows.Cast<DataGridViewRow>().Single().DataBoundItem).Row.ItemArray[0]));
            ClickButton(frm, "buttonClose");
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void DocumentClass_RowHeaderClickInTheAttributeStep_AssociatesThatRow()
        {
            NewAttribute("Tint", 1);
            NewAttribute("Glow", 1);
            string b = null, name = "Poster" + DateTime.Now.Ticks % 100000000;
            int id = NewClass(name);
            List<Form> seen = new List<Form>();
            OnDialog = f =>
            {
                FrmDmsDocType wizard = f as FrmDmsDocType;
                FrmDmsAttributes step = f as FrmDmsAttributes;
                FrmDmsAttributeMap map = f as FrmDmsAttributeMap;
                if (wizard == null && step == null && map == null) return false;
                // Windows already seen return true, so each is driven once and never answered
                // twice.
                if (seen.Contains(f)) return true;
                seen.Add(f);
                if (wizard != null) (wizard.buttonFinish.Visible ? wizard.buttonFinish : wizard.buttonNext).PerformClick();
                if (map != null) map.BeginInvoke((Action)map.buttonOk.PerformClick);
                if (step != null)
                    step.BeginInvoke((Action)(() =>
                    {
                        // The user clicks the row header of an attribute other than the current one, then Associate.
                        DataGridView grid = Get<DataGridView>(step, "dataGridViewAtr");
                        // A row that is neither the new-row line nor the current one, so the
                        // header click must move the cursor for the right attribute to be
                        // associated.
                        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => !r.IsNewRow && r.Index != grid.CurrentCellAddress.Y);
                        b = Convert.ToString(row.Cells["Atr_name"].Value);
                        // A null column clicks the row header.
                        ClickCell(grid, row.Index, null);
                        Click(step, "buttonAssociate_Click");
                        Click(step, "buttonClose_Click");
                    }));
                return true;
            };
            FrmDmsDocTypeAtr frm = OpenClass(name);
            Click(frm, "buttonEdit_Click");
            Assert.Equal(new[] { b }, ClassAttributes(id).Rows.Cast<DataRow>().Select(r => r["Atr_name"].ToString()).ToArray());
        }

        [Fact]
        public void Attributes_ActiveBoxOfAnAttributeAClassUsesRefuses_ItsNameSaysNothing()
        {
            string name = NewAttribute("Shade", 1);
            NewClass("Swatch" + DateTime.Now.Ticks % 100000000, name);
            FrmDmsAttributes frm = OpenMenu<FrmDmsAttributes>("attributesToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(frm, "dataGridViewAtr");
            Click(frm, "buttonFetchAll_Click");
            ClickName(grid, "Atr_name", name);
            NoErrors();
            ClickCell(grid, grid.CurrentRow.Index, "isActive");
            // The user clicks another attribute's name: nothing to save.
            ClickCell(grid, grid.CurrentRow.Index == 0 ? 1 : 0, "Atr_name");
            // Ticking Active on an attribute a class uses is refused with message 20038. That must
            // be the only window; no save question follows.
            Assert.True(dialogs.Count == 1 && dialogs[0].Contains("20038"), string.Join("\n", dialogs));
            // The attribute stays active in the database.
            Assert.Equal(new List<string> { "True" }, Attributes(name, "isActive"));
        }

        [Fact]
        public void DocumentClass_WizardAdd_ReachesTheArchivingRulesOnlyAfterTheAttributeStep()
        {
            string name = "Ledger" + DateTime.Now.Ticks % 100000000;
            List<Form> seen = new List<Form>();
            OnDialog = f =>
            {
                FrmDmsDocType wizard = f as FrmDmsDocType;
                if (wizard == null && !(f is FrmDmsAttributes) && !(f is FrmDmsDocTypeArchive)) return false;
                if (seen.Contains(f)) return true;
                seen.Add(f);
                if (wizard != null && wizard.buttonFinish.Visible) wizard.buttonFinish.PerformClick();
                else if (wizard != null)
                {
                    // The first page: the name, and Archiving rules ticked where the box takes a click.
                    wizard.textBoxName.Text = name;
                    // The box is clicked through MouseClick, which skips it while disabled, so
                    // Archiving rules is ticked only where the page enables it.
                    MouseClick(wizard.checkBoxArch);
                    wizard.buttonNext.PerformClick();
                }
                else f.BeginInvoke((Action)(() => { if (f is FrmDmsAttributes) Click(f, "buttonClose_Click"); else f.Close(); }));
                return true;
            };
            FrmDmsDocTypeAtr frm = OpenMenu<FrmDmsDocTypeAtr>("documentTypesToolStripMenuItem_Click");
            Click(frm, "buttonNew_Click");
            // The wizard's first page, the attribute step, then the wizard again. The archiving
            // window must not come before the attribute step.
            Assert.Equal(new[] { "FrmDmsDocType", "FrmDmsAttributes", "FrmDmsDocType" }, seen.Select(f => f.GetType().Name).ToArray());
        }
    }
}
