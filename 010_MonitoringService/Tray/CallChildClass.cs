using System;
using System.IO;
using System.Threading;

namespace MonitoringService
{
    /// <summary>
    /// The tray program's worker for one arrived file: on its own thread it waits until the writer
    /// has let go of the file, then moves it into the destination folder (a file of that name
    /// there is replaced). StopThread ends a worker that is still waiting.
    /// </summary>
    public class CallChildClass
    {
        private string mstrFileNmPath;
        private string mstrDestFolder;
        private Thread mthrChild;
        private volatile bool mblnStop = false;

        public CallChildClass(string strFileNmPath, string strDestFolder)
        {
            mstrFileNmPath = strFileNmPath;
            mstrDestFolder = strDestFolder;
            mthrChild = new Thread(new ThreadStart(MoveFile));
            mthrChild.IsBackground = true;
            mthrChild.Start();
        }

        private void MoveFile()
        {
            while (!mblnStop)
            {
                try
                {
                    if (!File.Exists(mstrFileNmPath))
                        return;
                    // Opening it alone succeeds only once the writer has closed it.
                    using (FileStream lfs = new FileStream(mstrFileNmPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                    }
                    string lstrDest = Path.Combine(mstrDestFolder, Path.GetFileName(mstrFileNmPath));
                    if (File.Exists(lstrDest))
                        File.Delete(lstrDest);
                    File.Move(mstrFileNmPath, lstrDest);
                    return;
                }
                catch (IOException)
                {
                    Thread.Sleep(500);
                }
            }
        }

        public void StopThread()
        {
            mblnStop = true;
            mthrChild.Join(5000);
        }
    }
}
