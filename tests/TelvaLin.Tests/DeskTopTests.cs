/*
 * Drives the desktop form against a throwaway folder that holds a.pdf (three pages) and b.pdf (two
 * pages). The form is opened on that folder and messages are pumped once so its tree and file list
 * fill. Private handlers and controls are reached by reflection through Call and Click. Drops
 * raise OnDragDrop on the target panel with a DataObject holding a list entry's path, an outside
 * file path or a tile. Answering runs each action while a timer clicks the first button of any
 * modal form, so message boxes do not block the test. Tests then check the files on disk, page
 * counts read with PdfSharp, the listed names and the form's static tables mdtGrp and mdtFil.
 * Dispose removes the form and then the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using TelvaLin;
using velneDor;
using Xunit;

namespace TelvaLin.Tests
{
    /// <summary>
    /// The Scan Suite desktop on a temporary folder of PDFs the test makes; menu items and drops
    /// are raised through the tiles' own handlers. Needs an X display (xvfb-run -a) and MONO_IOMAP=all.
    /// </summary>
    public class DeskTopTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test gets its own
        /// folder, named from a new GUID.
        /// </summary>
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "TelvaLin." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The folder path as the form spells it, taken from the selected tree node. Tests append
        /// file names straight onto it, so it already ends with a separator.
        /// </summary>
        readonly string mstrDir;
        readonly CfDeskTop mfrm;

        /// <summary>
        /// Runs once, before any instance is made. It points Mono's registry at a fresh temporary
        /// folder, so the registry value written by the SendTo test lands there.
        /// </summary>
        static DeskTopTests() { Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "TelvaLin.reg." + Guid.NewGuid().ToString("N"))); }

        public DeskTopTests()
        {
            Directory.CreateDirectory(mstrRoot);
            // On Mono the application-data folder follows XDG_CONFIG_HOME, so per-user settings
            // also go into the temporary folder and are deleted with it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", mstrRoot);
            Pdf("a.pdf", 3);
            Pdf("b.pdf", 2);
            mfrm = new CfDeskTop(new string[] { mstrRoot });
            mfrm.Show();
            // Lets pending messages run, so the tree and list are filled before the selected node
            // is read.
            Application.DoEvents();
            mstrDir = mfrm.etvFolders.SelectedNode.Tag.ToString();
        }

        /// <summary>
        /// The form is disposed first, then the folder is deleted recursively.
        /// </summary>
        public void Dispose() { mfrm.Dispose(); Directory.Delete(mstrRoot, true); }

        void Pdf(string lstrName, int lintPages)
        {
            PdfDocument ldoc = new PdfDocument();
            for (int i = 0; i < lintPages; i++) ldoc.AddPage();
            ldoc.Save(Path.Combine(mstrRoot, lstrName));
        }

        /// <summary>
        /// Opens the file in import mode just to read its page count.
        /// </summary>
        static int Pages(string lstrPath) { return PdfReader.Open(lstrPath, PdfDocumentOpenMode.Import).PageCount; }

        static object Call(object o, string lstrMethod, params object[] args)
        {
            // Looks up the method by name among public and non-public instance methods. If the
            // name were overloaded, GetMethod would throw AmbiguousMatchException.
            return o.GetType().GetMethod(lstrMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        /// <summary>
        /// The tile at index i in the group's inner panel; the cast fails if that control is not a
        /// tile.
        /// </summary>
        CcPhysicalFile Tile(CcGroup lgrp, int i = 0) { return (CcPhysicalFile)lgrp.epanGOuter.Controls[i]; }

        CcPhysicalFile TileOf(string lstrName)
        {
            // Searches the tiles of every group for the first path ending in a backslash plus the
            // name. Paths use backslashes here, and First throws when no tile matches.
            return mfrm.epanDeskTop.Controls.Cast<CcGroup>().SelectMany(g => g.epanGOuter.Controls.Cast<CcPhysicalFile>()).First(p => p.mstrNmPath.EndsWith("\\" + lstrName));
        }

        /// <summary>
        /// The names in the order the list shows them, which is how the tests check both content
        /// and order.
        /// </summary>
        string[] Listed() { return mfrm.elvContents.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        // The list entry dragged onto the desktop, as elvContents_ItemDrag hands it to the panel's drop.
        void Drop(string lstrName)
        {
            // The entry's path is dropped at client point (10, 10), with Move both allowed and
            // chosen, and no keys held.
            Call(mfrm.epanDeskTop, "OnDragDrop", new DragEventArgs(Entry(lstrName), 0, 10, 10, DragDropEffects.Move, DragDropEffects.Move));
        }

        // The user's action; a message box it shows is answered with its button.
        static void Answering(Action lact)
        {
            // A Windows Forms timer ticks on the UI thread. A modal dialog runs its own message
            // loop, so the tick still fires while lact is blocked in that dialog.
            Timer ltmr = new Timer { Interval = 200 };
            ltmr.Tick += delegate
            {
                // ToArray takes a snapshot first, because each click closes a form and changes
                // OpenForms. First throws if a modal form has no button.
                foreach (Form lfrm in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    lfrm.Controls.OfType<Button>().First().PerformClick();
            };
            ltmr.Start();
            lact();
            // Stops the timer once the action has returned, so it cannot click a dialog in a later
            // step.
            ltmr.Dispose();
        }

        // A tile's button or menu item, clicked.
        static void Click(CcPhysicalFile lpf, string lstrField)
        {
            // The control is read from the tile's private field of that name. A Button is clicked
            // directly, and anything else is cast to MenuItem.
            object lctl = lpf.GetType().GetField(lstrField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lpf);
            Answering(() => { if (lctl is Button) ((Button)lctl).PerformClick(); else ((MenuItem)lctl).PerformClick(); });
        }

        // Data dropped onto the group's panel.
        static void DropOn(CcGroup lgrp, DataObject ldata)
        {
            Answering(() => Call(lgrp.epanGOuter, "OnDragDrop", new DragEventArgs(ldata, 0, 10, 10, DragDropEffects.Move, DragDropEffects.Move)));
        }

        /// <summary>
        /// The entry's Tag holds the file's full path, wrapped as a one-element string array.
        /// </summary>
        DataObject Entry(string lstrName) { return new DataObject(new string[] { mfrm.elvContents.Items.Cast<ListViewItem>().First(i => i.Text == lstrName).Tag.ToString() }); }

        [Fact]
        public void Browse_ListsTheFolderFiles()
        {
            // Both files are listed, a.pdf before b.pdf.
            Assert.Equal(new[] { "a.pdf", "b.pdf" }, Listed());
        }

        [Fact]
        public void Groups_DropsJoinTheTargetGroup_AndDesktopIsRestored()
        {
            // A drop on the empty desktop makes the first group, which becomes Controls[0].
            Drop("a.pdf");
            CcGroup lg1 = (CcGroup)mfrm.epanDeskTop.Controls[0];
            // a list entry; the entry of a file already on the desktop adds no second tile
            DropOn(lg1, Entry("b.pdf"));
            DropOn(lg1, Entry("a.pdf"));
            Assert.Equal(2, lg1.epanGOuter.Controls.Count);
            // a file from another folder is copied, listed once and placed
            Directory.CreateDirectory(Path.Combine(mstrRoot, "other"));
            Pdf(Path.Combine("other", "c.pdf"), 1);
            // A path in the FileDrop format, as a drop from outside the form would give it.
            DropOn(lg1, new DataObject(DataFormats.FileDrop, new string[] { Path.Combine(mstrRoot, "other", "c.pdf") }));
            Assert.Equal(new[] { "a.pdf", "b.pdf", "c.pdf" }, Listed());
            Assert.Equal(3, lg1.epanGOuter.Controls.Count);
            // a tile from another group; the group it leaves empty goes
            Click(TileOf("c.pdf"), "emitmRemove");
            Drop("c.pdf");
            // c.pdf's tile is in a second group, made by the Drop just above, and that group is
            // left empty by this move.
            DropOn(lg1, new DataObject(TileOf("c.pdf")));
            Assert.Equal(new[] { lg1 }, mfrm.epanDeskTop.Controls.Cast<CcGroup>());
            // a page torn off a tile that joined the group is one with its entry
            Click(TileOf("b.pdf"), "emitmTear");
            // The tear named its piece "b_Page_1 of 2.pdf": b's current page (1) of its page count
            // (2).
            DropOn(lg1, Entry("b_Page_1 of 2.pdf"));
            Assert.Equal(4, lg1.epanGOuter.Controls.Count);
            // closed and started again
            mfrm.Close();
            using (CfDeskTop lfrm = new CfDeskTop(new string[] { mstrRoot }))
            {
                lfrm.Show();
                Application.DoEvents();
                CcGroup lgrp = lfrm.epanDeskTop.Controls.Cast<CcGroup>().Single();
                // Backslashes are swapped for '/' so GetFileName can split the path on Mono. Names
                // are sorted ordinally so the order in which tiles were restored does not matter.
                Assert.Equal(new[] { "a.pdf", "b.pdf", "b_Page_1 of 2.pdf", "c.pdf" }, lgrp.epanGOuter.Controls.Cast<CcPhysicalFile>().Select(p => Path.GetFileName(p.mstrNmPath.Replace('\\', '/'))).OrderBy(n => n, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void NextPage_IsStoredForTheTile_AndStopsAtTheLastPage()
        {
            // CreateGroup returns the new group, and its first tile is the file's tile.
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "b.pdf"));
            Call(lpf, "ebtnNext_Click", lpf, EventArgs.Empty);
            // b.pdf has two pages, so the second Next leaves the tile on page 2 rather than going
            // past it.
            Call(lpf, "ebtnNext_Click", lpf, EventArgs.Empty);
            Assert.Equal(2, lpf.mintPage);
            // The tile's only row in mdtFil stores the page too.
            Assert.Equal(2, Convert.ToInt32(CfDeskTop.mdtFil.Select()[0]["Page"]));
            Call(lpf, "ebtnPrior_Click", lpf, EventArgs.Empty);
            Assert.Equal(1, lpf.mintPage);
        }

        [Fact]
        public void Split_AtCurrentPage_SavesBothPieces_AndRemovesTheOriginal()
        {
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "a.pdf"));
            // Split at page 2 of 3: pages 2–3 go to "a_Page_2 to 3", page 1 goes to "a_Page_1 to
            // 1", and a.pdf is removed.
            lpf.mintPage = 2;
            Call(lpf, "emitmSplit_Click", lpf, EventArgs.Empty);
            Assert.False(File.Exists(Path.Combine(mstrRoot, "a.pdf")));
            Assert.Equal(2, Pages(Path.Combine(mstrRoot, "a_Page_2 to 3.pdf")));
            Assert.Equal(1, Pages(Path.Combine(mstrRoot, "a_Page_1 to 1.pdf")));
            // The new pieces are added after b.pdf rather than sorted in.
            Assert.Equal(new[] { "b.pdf", "a_Page_2 to 3.pdf", "a_Page_1 to 1.pdf" }, Listed());
        }

        [Fact]
        public void Pieces_AreOneWithTheirListEntries()
        {
            Drop("a.pdf");
            CcPhysicalFile lpf = TileOf("a.pdf");
            // Two Next clicks bring the tile to page 3, and the tear names its piece "a_Page_3 of
            // 3.pdf".
            Click(lpf, "ebtnNext"); Click(lpf, "ebtnNext"); Click(lpf, "emitmTear");
            Drop("a_Page_3 of 3.pdf");
            // The torn piece's entry joins the existing group rather than making a second one.
            Assert.Single(mfrm.epanDeskTop.Controls);
            // a split piece whose file has gone is torn: its entry leaves the list
            Drop("b.pdf");
            lpf = TileOf("b.pdf");
            // Splitting b.pdf at page 2 makes "b_Page_2 to 2.pdf" and "b_Page_1 to 1.pdf".
            Click(lpf, "ebtnNext"); Click(lpf, "emitmSplit");
            File.Delete(Path.Combine(mstrRoot, "b_Page_2 to 2.pdf"));
            Click(TileOf("b_Page_2 to 2.pdf"), "emitmTear");
            Assert.DoesNotContain("b_Page_2 to 2.pdf", Listed());
        }

        [Fact]
        public void SplitAll_MakesOneFilePerPage()
        {
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "a.pdf"));
            Call(lpf, "emitmSplitAll_Click", lpf, EventArgs.Empty);
            // Each piece is named by its page number and the original page count of 3.
            for (int i = 1; i <= 3; i++) Assert.Equal(1, Pages(Path.Combine(mstrRoot, "a_Page_" + i + " of 3.pdf")));
            Assert.False(File.Exists(Path.Combine(mstrRoot, "a.pdf")));
        }

        [Fact]
        public void SplitAll_WhenAPieceNameIsTaken_KeepsThatFile_AndSavesThePieceUnderAnotherName()
        {
            // A two-page file already holds the name the second piece would get.
            Pdf("a_Page_2 of 3.pdf", 2);
            string lstrTaken = Path.Combine(mstrRoot, "a_Page_2 of 3.pdf");
            Drop("a.pdf");
            // Should the split wait for the name to come free, the file goes after 5 s and the wait ends.
            using (new System.Threading.Timer(s => File.Delete(lstrTaken), null, 5000, System.Threading.Timeout.Infinite))
                Click(TileOf("a.pdf"), "emitmSplitAll");
            // The existing file still has two pages, so it was kept, and the one-page piece was
            // saved with "Copy of " in front.
            Assert.Equal(2, Pages(lstrTaken));
            Assert.Equal(1, Pages(Path.Combine(mstrRoot, "Copy of a_Page_2 of 3.pdf")));
            Assert.Contains("Copy of a_Page_2 of 3.pdf", Listed());
            Assert.False(File.Exists(Path.Combine(mstrRoot, "a.pdf")));
        }

        [Fact]
        public void Tear_TakesOutTheCurrentPage_AndKeepsTheRest()
        {
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "a.pdf"));
            // The tile starts on the last page, 3 of 3.
            lpf.mintPage = 3;
            Call(lpf, "emitmTear_Click", lpf, EventArgs.Empty);
            Assert.Equal(1, Pages(Path.Combine(mstrRoot, "a_Page_3 of 3.pdf")));
            Assert.Equal(2, Pages(Path.Combine(mstrRoot, "a.pdf")));
            Assert.Equal(2, lpf.mintTotaPages);
            // The torn page was the last, so the tile is now on the new last page, and tears it.
            Assert.Equal("2 / 2", ((Label)lpf.GetType().GetField("elabPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lpf)).Text);
            Click(lpf, "emitmTear");
            // The piece's name uses the new count, so it is "of 2" rather than "of 3".
            Assert.Equal(1, Pages(Path.Combine(mstrRoot, "a_Page_2 of 2.pdf")));
        }

        [Fact]
        public void Merge_DropOnAnotherTile_InsertsItsPagesAtTheCurrentPage()
        {
            CcPhysicalFile lpfA = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "a.pdf"));
            CcPhysicalFile lpfB = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "b.pdf"));
            // B is dropped on A's name label while A is on page 1, and B's two pages are added to
            // A's three.
            Call(lpfA, "elabFileNm_DragDrop", lpfA, new DragEventArgs(new DataObject(lpfB), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(5, Pages(Path.Combine(mstrRoot, "a.pdf")));
            // After the merge, b.pdf is gone from the disk, from the list and from the desktop
            // tables.
            Assert.False(File.Exists(Path.Combine(mstrRoot, "b.pdf")));
            Assert.Equal(new[] { "a.pdf" }, Listed());
            string lstrGrp = null;
            Assert.False(CfDeskTop.FileOnDesktop(mstrDir, mstrDir + "b.pdf", ref lstrGrp));
        }

        [Fact]
        public void Merge_OfAFileThatIsNotAPdf_IsRefusedWhileDragging_AndOfAPdfTaken()
        {
            File.WriteAllText(Path.Combine(mstrRoot, "c.txt"), "c");
            CcPhysicalFile lpfA = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "a.pdf"));
            CcPhysicalFile lpfB = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "b.pdf"));
            CcPhysicalFile lpfC = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "c.txt"));
            // Each case is (target tile, dragged tile, expected effect): a text file and a PDF
            // refuse each other either way, and a PDF on a PDF gives Move.
            foreach (Tuple<CcPhysicalFile, CcPhysicalFile, DragDropEffects> lcase in new[] { Tuple.Create(lpfA, lpfC, DragDropEffects.None),
                Tuple.Create(lpfC, lpfA, DragDropEffects.None), Tuple.Create(lpfA, lpfB, DragDropEffects.Move) })
            {
                // The effect starts as None, so any other value must have been set by the label's
                // DragOver handler.
                DragEventArgs le = new DragEventArgs(new DataObject(lcase.Item2), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
                Call(lcase.Item1.GetType().GetField("elabFileNm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lcase.Item1), "OnDragOver", le);
                Assert.Equal(lcase.Item3, le.Effect);
            }
        }

        [Fact]
        public void SendTo_StartsTheProgramInProgramLocation_WithTheFile()
        {
            string lstrScript = Path.Combine(mstrRoot, "nordetra.sh");
            // The script writes its first argument, without a newline, into sent.txt.
            File.WriteAllText(lstrScript, "#!/bin/sh\nprintf '%s' \"$1\" > '" + Path.Combine(mstrRoot, "sent.txt") + "'\n");
            // chmod makes the script runnable; WaitForExit makes sure the bit is set before the
            // click.
            System.Diagnostics.Process.Start("chmod", "+x '" + lstrScript + "'").WaitForExit();
            // Stores the script's path as the ProgramLocation value under the key this test
            // writes.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"software\WOW6432Node\nordetra\nordetra").SetValue("ProgramLocation", lstrScript);
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "b.pdf"));
            Call(lpf, "emitmSendtoVELTEVIK_Click", lpf, EventArgs.Empty);
            // The program runs on its own, so the test polls for up to 50 × 100 ms = 5 s for
            // sent.txt to appear.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(mstrRoot, "sent.txt")); i++) System.Threading.Thread.Sleep(100);
            // The program received the tile's full path as its argument.
            Assert.Equal(mstrDir + "b.pdf", File.ReadAllText(Path.Combine(mstrRoot, "sent.txt")).Trim());
        }

        [Fact]
        public void Close_OfTheOnlyTile_RemovesItsGroup_ButNotTheFile()
        {
            CcPhysicalFile lpf = Tile(mfrm.CreateGroup(mstrDir, mstrDir + "b.pdf"));
            // Removing the only tile also removes its group: both desktop tables end up empty.
            Call(lpf, "emitmRemove_Click", lpf, EventArgs.Empty);
            Assert.Empty(CfDeskTop.mdtGrp.Select());
            Assert.Empty(CfDeskTop.mdtFil.Select());
            Assert.True(File.Exists(Path.Combine(mstrRoot, "b.pdf")));
        }
    }
}
