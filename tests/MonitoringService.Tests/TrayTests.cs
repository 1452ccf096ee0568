/*
 * Checks that the tray form's menu items start and stop the folder watcher. The test points the
 * form's watcher at a fresh temporary in/out folder pair and clicks Start through reflection. It
 * then drops an XML file and a text file and polls until the XML file is moved. Finally it clicks
 * Stop and checks that an XML file written afterwards stays where it was put.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MonitoringService.Tests
{
    /// <summary>The tray program (MonitoringTray.exe, Form1): its menu starts and stops watching the original folder.</summary>
    public class TrayTests : IDisposable
    {
        /// <summary>
        /// Unique for each test instance, so repeated runs never share folders; Dispose deletes it
        /// recursively, together with the in and out folders made under it.
        /// </summary>
        readonly string mstrRoot = Path.Combine(Path.GetTempPath(), "oitwatch." + Guid.NewGuid().ToString("N"));

        public void Dispose() { Directory.Delete(mstrRoot, true); }

        /// <summary>
        /// The menu items are private fields of Form1, so reflection fetches them by field name;
        /// PerformClick raises the same Click handler that a user's click would.
        /// </summary>
        static void Click(Form1 lfrm, string lstrItem)
        {
            ((ToolStripMenuItem)typeof(Form1).GetField(lstrItem, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lfrm)).PerformClick();
        }

        [Fact]
        public void StartFromTheMenu_MovesArrivingXmlFiles_StopEndsIt()
        {
            string lstrIn = Path.Combine(mstrRoot, "in"), lstrOut = Path.Combine(mstrRoot, "out");
            Directory.CreateDirectory(lstrIn);
            Directory.CreateDirectory(lstrOut);
            using (Form1 lfrm = new Form1())
            {
                lfrm.oOITwatchService.orig_folder = lstrIn;
                lfrm.oOITwatchService.dest_folder = lstrOut;

                Click(lfrm, "startToolStripMenuItem");
                File.WriteAllText(Path.Combine(lstrIn, "a.xml"), "<a/>");
                File.WriteAllText(Path.Combine(lstrIn, "a.txt"), "not xml");
                // Polls up to 40 times at 250 ms, about ten seconds, and stops early once the file
                // appears; on a timeout the next line throws while reading the missing file.
                for (int i = 0; i < 40 && !File.Exists(Path.Combine(lstrOut, "a.xml")); i++) Thread.Sleep(250);
                Assert.Equal("<a/>", File.ReadAllText(Path.Combine(lstrOut, "a.xml")));
                Assert.False(File.Exists(Path.Combine(lstrIn, "a.xml")));
                Assert.True(File.Exists(Path.Combine(lstrIn, "a.txt")));

                Click(lfrm, "stopToolStripMenuItem");
                // After Stop, the three-second sleep gives a watcher that was still running time
                // to act, so finding b.xml still in the in folder shows that watching ended.
                Assert.Null(lfrm.oOITwatchService.arrProcess);
                File.WriteAllText(Path.Combine(lstrIn, "b.xml"), "<b/>");
                Thread.Sleep(3000);
                Assert.True(File.Exists(Path.Combine(lstrIn, "b.xml")));
                Assert.False(File.Exists(Path.Combine(lstrOut, "b.xml")));
            }
        }
    }
}
