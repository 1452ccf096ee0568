using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace MonitoringService
{
    // The tray menu and the folder watcher's handlers of Form1.
    public partial class Form1
    {
        private void startToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OnStart(null);
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null arrProcess means monitoring is not running.
            if (oOITwatchService.arrProcess != null)
                OnStop();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (oOITwatchService.arrProcess != null)
                OnStop();
            notifyIcon.Visible = false;
            Application.Exit();
        }

        /// <summary>
        /// An XML file arrived in the original folder: a child worker moves it on to the
        /// destination folder. Each worker is kept in arrProcess under its own key until OnStop.
        /// </summary>
        private void watcher_Created(object sender, FileSystemEventArgs e)
        {
            Hashtable arrProcess = oOITwatchService.arrProcess;
            if (arrProcess == null)
                return;
            HelperClass oHelper = new HelperClass(watcher, Guid.NewGuid().ToString());
            lock (arrProcess.SyncRoot)
            {
                arrProcess[oHelper.guid] = new CallChildClass(e.FullPath, oOITwatchService.dest_folder);
            }
        }

        private void watcher_Renamed(object sender, RenamedEventArgs e)
        {
            watcher_Created(sender, e);
        }
    }
}
