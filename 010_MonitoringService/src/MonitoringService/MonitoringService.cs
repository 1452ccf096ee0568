/*
 * Runs as a Windows service that reads a list of active folders from SQL Server, puts a
 * FileSystemWatcher on each folder and pairs it with a WorkerThread, whose queue mQ receives the
 * full paths of files found in or arriving in that folder. Main reads settings from HKLM into
 * static fields and copies the mail and database settings onto WorkerThread's statics before the
 * service runs. OnStart fires a one-shot timer that calls tim_Elapsed, which fills three parallel
 * lists of watchers, workers and threads; each event handler finds its worker by the watcher's
 * index in malWatchers. A background thread sleeps until a configured time each day, then DoFlush
 * tears the lists down and tim_Elapsed builds them again. Errors go to an event log and, when
 * sender, recipients and SMTP server are all set, are also mailed.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Collections;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using System.Web.Mail;
using Microsoft.Win32;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Web.Services.Protocols;
namespace MonitoringService
{
	public class MonitoringService : System.ServiceProcess.ServiceBase
	{
		// You can switch between monitoring the original Windows Folder table
		// and the Infrastructure Windows Folder table
		public static int MonitoringType=1;
		// You can set error email notification, if supplied, that will be sent
		public static string ostrDatabaseServer=null;
		public static string ostrErrorEmailFrom=null;
		/// <summary>
		/// Semicolon-separated list built in Main from up to five ErrorEmail values. It stays null
		/// when all of them are missing or empty, and that turns off every mail notification in
		/// this class.
		/// </summary>
		public static string ostrErrorEmailTo=null;
		public static string ostrSmtpServer=null;
		/// <summary>
		/// Started in the constructor and aborted in OnStop.
		/// </summary>
		public static System.Threading.Thread rThread=null;

        /// <summary>
        /// Sorts FileInfo objects by LastWriteTime, oldest first, so files already in a folder when
        /// watching starts are queued in the order they were last written. Both arguments are cast
        /// to FileInfo, so any other element type throws InvalidCastException.
        /// </summary>
        public class SortFileInfoByDateAsc : System.Collections.IComparer
        {
            int System.Collections.IComparer.Compare(Object x, Object y)
            {
                FileInfo f1 = (FileInfo)x;
                FileInfo f2 = (FileInfo)y;
                return DateTime.Compare(f1.LastWriteTime, f2.LastWriteTime);
            }
        }

        /// <summary>
        /// Never returns. Each pass reads MonitoringRestartTime again, so a changed value takes
        /// effect from the next cycle without restarting the service.
        /// </summary>
        public void restartThread() 
            // This monitors time of day for auto restart
        {
            while (true) // for ever
            {
                //calculate the time to sleep
                string newTime = GetRegistryValue("nordetra\\nordetra", "MonitoringRestartTime"); 
                // A missing value means a daily restart at 23:59.
                if (newTime == null)
                {
                    newTime = "23:59";
                }
                int hour = 0;
                int minute = 0;
                // TryParse leaves 0 in a part that is not a number, so "ab:30" is read as 00:30.
                string[] sParts = newTime.Split(new char[] { ':' });
                int.TryParse(sParts[0], out hour);
                int.TryParse(sParts[1], out minute);

                DateTime startDate = DateTime.Now;
                // Target is today at the configured hour and minute, seconds and milliseconds
                // zero.
                DateTime endDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, 0, 0);
                TimeSpan ts = endDate.Subtract(startDate);
                // A negative span means today's time has already passed, so the target moves to
                // tomorrow. Example: at 14:00 with "02:30", today's 02:30 is 11.5 hours back, so
                // the thread sleeps until 02:30 tomorrow, 12.5 hours.
                if (ts.TotalMilliseconds < 0)
                {
                    endDate = endDate.AddDays(1);
                }
                // Recomputed after the possible AddDays so the sleep below is never negative.
                ts = endDate.Subtract(startDate);
                EventLog log = new EventLog("veltevikEventLog");
                log.Source = "veltevikEventLog";
                log = null;
                // The span is at most one day, well inside the int range of milliseconds that
                // Sleep accepts.
                System.Threading.Thread.Sleep((int)ts.TotalMilliseconds);
                // Order matters: DoFlush disables and aborts the current watchers and threads
                // while the lists still hold them, then tim_Elapsed replaces the lists with new
                // ones and rescans every folder. Calling them the other way round would lose the
                // references to the running threads.
                DoFlush();
                tim_Elapsed(null, null);
                // A further 10 seconds pass before the next target is computed; by then the
                // current minute is in the past and the target moves to the next day.
                System.Threading.Thread.Sleep(10000);
            }
        }

		/// <summary>
		/// The restart thread starts here, when the service object is created, not in OnStart.
		/// </summary>
		public MonitoringService()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The thread is created in the foreground, so its endless loop keeps the process alive
			// until OnStop aborts it.
			rThread = new System.Threading.Thread(restartThread);
            rThread.Start();
            
		}

        /// <summary>
        /// Returns the named value under HKLM\software\ plus lstrLocation, converted with ToString,
        /// or null when the key or value is missing. IntPtr.Size of 4 means a 32-bit process, which
        /// reads the path directly; a 64-bit process reads the WOW6432Node branch instead, so both
        /// builds see the values a 32-bit installer wrote.
        /// </summary>
        public static string GetRegistryValue(string lstrLocation, string lstrName)
        { 
            Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine; ;
            object oResult;
            string strResult = null;
            try
            {
                if (IntPtr.Size == 4)
                {   
                    oKey = oKey.OpenSubKey(@"software\\" + lstrLocation, false);
                    if (oKey != null)
                    {
                        oResult = oKey.GetValue(lstrName);
                        if (oResult != null)
                        {
                            strResult = oResult.ToString();
                        }
                    }
                }
                else
                {
                    oKey = oKey.OpenSubKey(@"software\\WOW6432Node\\" + lstrLocation, false);
                    if (oKey != null)
                    {
                        oResult = oKey.GetValue(lstrName);
                        if (oResult != null)
                        {
                            strResult = oResult.ToString();
                        }
                    }
                }

                return strResult;
            }
            catch
            {
                // Any exception returns whatever was read so far, which is null unless the value
                // had already been converted.
                return strResult;
            }
            finally
            {
                // oKey now points at the opened subkey (or null), and it is closed on every path
                // out of the method.
                if (oKey != null)
                {
                    oKey.Close();
                }
            }

        }

		/// <summary>
		/// The main entry point for the process
		/// </summary>

		static void Main()
		{
			System.ServiceProcess.ServiceBase[] ServicesToRun;
			try
			{
                // A value that is not an integer makes int.Parse throw; the catch below then
                // reports it and the service is never run.
                string monType = GetRegistryValue("nordetra\\nordetra", "MonitoringType");
                if (monType == null)
                {
                    MonitoringType = 1; //default still to original just regular process
                }
                else
                {
                    MonitoringType = int.Parse(monType);
                }
                ostrSmtpServer = GetRegistryValue("nordetra\\nordetra", "SmtpServer");
                ostrErrorEmailFrom = GetRegistryValue("nordetra\\nordetra", "ErrorEmailFrom");
                // Empty registry strings are turned into null, because every mail notification
                // checks these fields only for null.
                if (ostrSmtpServer == "")
                {
                    ostrSmtpServer = null;
                }
                if (ostrErrorEmailFrom == "")
                {
                    ostrErrorEmailFrom = null;
                }
                // Each of ErrorEmail1 to ErrorEmail5 is appended with a ';' separator only when
                // non-empty, and the first non-empty one starts the list. Example: values A,
                // empty, C, missing, E give "A;C;E".
                string addr = GetRegistryValue("nordetra\\nordetra", "ErrorEmail1");
                if (ostrErrorEmailTo != null)
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = ostrErrorEmailTo + ";" + addr;
                    }
                }
                else
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = addr;
                    }
                }
                addr = GetRegistryValue("nordetra\\nordetra", "ErrorEmail2");
                if (ostrErrorEmailTo != null)
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = ostrErrorEmailTo + ";" + addr;
                    }
                }
                else
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = addr;
                    }
                }
                addr = GetRegistryValue("nordetra\\nordetra", "ErrorEmail3");
                if (ostrErrorEmailTo != null)
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = ostrErrorEmailTo + ";" + addr;
                    }
                }
                else
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = addr;
                    }
                }
                addr = GetRegistryValue("nordetra\\nordetra", "ErrorEmail4");
                if (ostrErrorEmailTo != null)
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = ostrErrorEmailTo + ";" + addr;
                    }
                }
                else
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = addr;
                    }
                }
                addr = GetRegistryValue("nordetra\\nordetra", "ErrorEmail5");
                if (ostrErrorEmailTo != null)
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = ostrErrorEmailTo + ";" + addr;
                    }
                }
                else
                {
                    if ((addr != null) && (addr != ""))
                    {
                        ostrErrorEmailTo = addr;
                    }
                }
                // WorkerThread keeps its own static copies, so they must be set here, before any
                // worker is created, for workers to report errors the same way.
                WorkerThread.ostrErrorEmailFrom = ostrErrorEmailFrom;
                WorkerThread.ostrErrorEmailTo = ostrErrorEmailTo;
                WorkerThread.ostrSmtpServer = ostrSmtpServer;
                // The plain server name; GetConnectionStringForWindows reads the same value again
                // on its own.
                ostrDatabaseServer = GetRegistryValue("nordetra\\nordetra", "oitDatabaseServer");
                WorkerThread.ostrDatabaseServer = ostrDatabaseServer;

                string dwt = GetRegistryValue("nordetra\\nordetra", "DataFileWaitTime");
                // TryParse writes straight into the static field; a missing (null) or non-numeric
                // value makes it fail and the default is stored instead.
                if (!int.TryParse(dwt, out WorkerThread.dataFileWaitTime))
                {
                    //default is 30
                    WorkerThread.dataFileWaitTime = 30;
                }
                string xwt = GetRegistryValue("nordetra\\nordetra", "XMLDataFileWaitTime");
                if (!int.TryParse(xwt, out WorkerThread.XMLdataFileWaitTime))
                {
                    //default is 1440
                    WorkerThread.XMLdataFileWaitTime = 1440;
                }
                // Run blocks for the life of the service; the constructor starts the restart
                // thread here.
                ServicesToRun = new System.ServiceProcess.ServiceBase[] { new MonitoringService() };
				System.ServiceProcess.ServiceBase.Run(ServicesToRun);

			}
			catch(Exception ex)
			{
				// A failure before Run is mailed only when all three mail settings were read
				// before the failure, and is always written to the event log.
				if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
				{
					try
					{
						// attempt to notify of error
						MailMessage oErrMessage = new MailMessage();
						oErrMessage.From = ostrErrorEmailFrom;
						oErrMessage.To = ostrErrorEmailTo;
						oErrMessage.BodyFormat = MailFormat.Text;
						oErrMessage.Priority = MailPriority.High;
						oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
						oErrMessage.Body = ex.Message;
						SmtpMail.SmtpServer = ostrSmtpServer;
						SmtpMail.Send(oErrMessage);
					}
					catch (Exception e)
					{
						// A failed mail send is logged on its own, and the original error is
						// logged after it.
						EventLog log2 = new EventLog("veltevikEventLog");
						log2.Source = "veltevikEventLog";
						log2.WriteEntry(e.Message, EventLogEntryType.Warning, 1, 1);
						log2 = null;
					}
				}
				EventLog log = new EventLog("veltevikEventLog");
				log.Source = "veltevikEventLog";
				log.WriteEntry(ex.Message, EventLogEntryType.Warning, 1, 1);
				log = null;
				return;
			}
		}

		private void InitializeComponent()
		{
			this.ServiceName = "draraRa";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private System.Collections.ArrayList malWatchers;
		/// <summary>
		/// malWatchers, malWorkers and malThreads are parallel: entry i of each belongs to the same
		/// folder, and handlers and DoFlush rely on that alignment. They are null until tim_Elapsed
		/// first runs, and each run replaces them.
		/// </summary>
		private System.Collections.ArrayList malWorkers;
		private System.Collections.ArrayList malThreads;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Only the designer container is disposed here; watchers and threads are released by
		/// DoFlush.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Set things in motion so your service can do its work.
		/// </summary>
		protected override void OnStart(string[] args)
		{
			// OnStart event is called when the service is started.  However, we need to
			// delay our monitor until the validation service is running.  This timer does that.
			System.Timers.Timer myTimer = new System.Timers.Timer(1000.0);
			// AutoReset false makes the timer fire once, one second later, on a thread-pool
			// thread, so OnStart returns at once. The handler is attached while the timer is
			// disabled, so it cannot fire before the handler is in place.
			myTimer.Enabled = false;
			myTimer.AutoReset = false;
			myTimer.Elapsed += new System.Timers.ElapsedEventHandler(tim_Elapsed); // handler for the timer elapsed call-back 
			myTimer.Enabled = true;
		}
		/// <summary>
		/// Empties all three lists together by always taking index 0 from each, so they stay
		/// aligned until malWatchers is empty. If it is called before tim_Elapsed has created the
		/// lists, the resulting exception goes to the catch block below and is reported.
		/// </summary>
		private void DoFlush()
		{
			try
			{
				while (malWatchers.Count>0) 
				{				                    // free up resources when done.
					//disable the change watcher
					FileSystemWatcher watch = (FileSystemWatcher) malWatchers[0];
					// Events are stopped before the worker is cleared, so no handler can enqueue
					// to a worker that is being removed.
					watch.EnableRaisingEvents = false;
					malWatchers.RemoveAt(0); //remove watcher from collection
					//kill the thread
					Thread t = (Thread) malThreads[0];
					// Abort raises ThreadAbortException inside the worker's loop wherever it
					// happens to be.
					t.Abort();
					malThreads.RemoveAt(0); // remove thread from collection
					//clear the worker 
					WorkerThread worker = (WorkerThread) malWorkers[0];
					// Paths still waiting in the queue are dropped; the next tim_Elapsed rescans
					// the folders and queues the files that remain in them.
					worker.mQ.Clear();
					malWorkers.RemoveAt(0); // remove worker from collection
				}			
			}
			catch (Exception ex)
			{
				EventLog log;
				string strLogMessage = "Error:<MonitoringService.DoFlush>"+ex.Message;
				if (ostrErrorEmailFrom!=null && ostrErrorEmailTo!=null && ostrSmtpServer!=null) {
					try {
						// attempt to notify of error
						MailMessage oErrMessage = new MailMessage();
						oErrMessage.From = ostrErrorEmailFrom;
						oErrMessage.To = ostrErrorEmailTo;
						oErrMessage.BodyFormat = MailFormat.Text;
						oErrMessage.Priority = MailPriority.High;
						oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
						oErrMessage.Body = strLogMessage;
						SmtpMail.SmtpServer = ostrSmtpServer;
						SmtpMail.Send(oErrMessage);
					}
					catch (Exception e1) 
					{
						log = new EventLog("veltevikEventLog");
						log.Source = "veltevikEventLog";
						log.WriteEntry(e1.Message, EventLogEntryType.Warning, 1, 1);
						log = null;
					}
				}
				log = new EventLog("veltevikEventLog");
				log.Source = "veltevikEventLog";
				log.WriteEntry(strLogMessage, EventLogEntryType.Warning, 1, 1);
				log = null;
			}
		}

		/// <summary>
		/// Stop this service.
		/// </summary>
		protected override void OnStop()
		{
			//stop the thread that waits till the restart time
            rThread.Abort();
            // Remove all watchers and kill the threads.
			DoFlush();
		}
		/// <summary>
		/// Sets up one folder from the InfWinFldr_WindowsFolder table. App_id 1 and 2 pick the data
		/// and OITXML handlers, and any other App_id is split by appType: 4 gets only a Created
		/// handler, any other value also gets Renamed and Changed. The same choice sets the
		/// worker's myType, which is fixed before its thread starts. Files already present are
		/// queued oldest first once the thread is running.
		/// </summary>
		private void watch2(DataRow ldrWinFld, int appType)
		{
            // Watch creation, change or rename of a file
			// watch for changes in LastWrite and the name of a file in the supplied directory.
            try
            {
                FileSystemWatcher watch = new FileSystemWatcher();
                watch.Path = ldrWinFld["Location"].ToString();
                // A larger internal buffer lets more events pile up before the watcher overflows;
                // an overflow raises the Error event, which WatcherError reports.
                watch.InternalBufferSize = 61440; //60k
                // With only FileName in the filter, creations and renames are reported; Changed
                // events arrive only in the standard XML branch, which adds Size.
                watch.NotifyFilter = NotifyFilters.FileName;
                watch.Error += new ErrorEventHandler(WatcherError);
                if (Convert.ToInt32(ldrWinFld["App_id"]) == 1)    //App is VELTEVIK data
                {
                    watch.Created += new FileSystemEventHandler(FileCreatedData);
                }
                else
                {
                    if (Convert.ToInt32(ldrWinFld["App_id"]) == 2)    //App is OITXML data
                    {
                        watch.Created += new FileSystemEventHandler(FileCreatedOITXML);
                    }
                    else
                    {
                        if (appType == 4)
                        {
                            //native xml file
                            watch.Created += new FileSystemEventHandler(FileCreatedNativeXml);
                        }
                        else
                        {
                            //standard xml file
                            watch.Created += new FileSystemEventHandler(FileCreatedXml);
                            watch.Renamed += new RenamedEventHandler(FileRenamedXml);
                            watch.Changed += new FileSystemEventHandler(FileChangedXml);
                            // Size makes a file that is still being written raise Changed
                            // repeatedly, and each of those events queues the same path again.
                            watch.NotifyFilter = watch.NotifyFilter | NotifyFilters.Size;
                        }
                    }
                }
                watch.IncludeSubdirectories = false;
                //add watch to the array
                malWatchers.Add(watch);
                //create worker thread instance and start it.
                WorkerThread oWorker = new WorkerThread();
                //add worker to array
                malWorkers.Add(oWorker);
                // Events are raised only once the watcher and its worker are both in the lists,
                // where the handlers look the worker up.
                watch.EnableRaisingEvents = true;
                // The same App_id and appType checks as above, so myType always matches the
                // handler the watcher got.
                if (Convert.ToInt32(ldrWinFld["App_id"]) == 1)    //App is VELTEVIK data
                {
                    oWorker.myType = "ProcessDataFile";
                }
                else
                {
                    if (Convert.ToInt32(ldrWinFld["App_id"]) == 2)    //App is OITXML data
                    {
                        oWorker.myType = "ProcessOITXMLFile";
                    }
                    else
                    {
                        if (appType == 4) 
                        {
                            //native xml file
                            oWorker.myType = "ProcessNativeXmlFile";
                        }
                        else
                        {
                            //standard xml file
                            oWorker.myType = "ProcessXmlFile";
                        }
                    }
                }
                // The directory is listed after events are enabled, so a file created during
                // startup is not missed, although it can then be queued both by its event and by
                // this scan.
                DirectoryInfo di = new DirectoryInfo(ldrWinFld["Location"].ToString());
                FileInfo[] rgFiles = di.GetFiles();
                Array.Sort(rgFiles, new SortFileInfoByDateAsc());
                // myType has already been set, so the thread knows what kind of file it is
                // processing from its first run.
                Thread t = new Thread(oWorker.myProcess);
                t.Start();
                //add thread to array
                malThreads.Add(t);
                for (int i = 0; i < rgFiles.Length; i++)
                {
                    // Locks on the queue's SyncRoot because watcher events, raised on thread-pool
                    // threads, may be enqueueing at the same time.
                    lock (oWorker.mQ.SyncRoot)
                    {
                        oWorker.mQ.Enqueue(rgFiles[i].FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, for example a Location that does not exist, which makes the
                // Path setter throw, is reported. Entries already added to the lists for this
                // folder stay there.
                EventLog log;
                string strLogMessage = "Error:<MonitoringService.watch2>" + ex.Message;

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        // attempt to notify of error
                        MailMessage oErrMessage = new MailMessage();
                        oErrMessage.From = ostrErrorEmailFrom;
                        oErrMessage.To = ostrErrorEmailTo;
                        oErrMessage.BodyFormat = MailFormat.Text;
                        oErrMessage.Priority = MailPriority.High;
                        oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
                        oErrMessage.Body = strLogMessage;
                        SmtpMail.SmtpServer = ostrSmtpServer;
                        SmtpMail.Send(oErrMessage);
                    }
                    catch (Exception e1)
                    {
                        log = new EventLog("veltevikEventLog");
                        log.Source = "veltevikEventLog";
                        log.WriteEntry(e1.Message, EventLogEntryType.Warning, 1, 1);
                        log = null;
                    }
                }
                log = new EventLog("veltevikEventLog");
                log.Source = "veltevikEventLog";
                log.WriteEntry(strLogMessage, EventLogEntryType.Warning, 1, 1);
                log = null;
            }
		}
		/// <summary>
		/// Sets up one folder from the winfld_windowsfolders table. A null WinFld_dbfromxml selects
		/// the data or OITXML handler according to WinFld_isdata; a non-null one selects the XML
		/// handlers, including Renamed and Changed. Apart from the column names, the steps match
		/// watch2.
		/// </summary>
		private void watch(System.Data.DataRow ldrWinFld)
		{
			// Watch creation, change or rename of a file
			// watch for changes in LastWrite and the name of a file in the supplied directory.
			try
			{
				FileSystemWatcher watch = new FileSystemWatcher();
				watch.Path = ldrWinFld["WinFld_nmpath"].ToString();
                watch.InternalBufferSize = 61440;//60k
				watch.NotifyFilter = NotifyFilters.FileName;
				watch.Error += new ErrorEventHandler(WatcherError); //Error event handler
				// Convert.ToBoolean on a DBNull WinFld_isdata throws InvalidCastException, which
				// the catch below reports.
				if (ldrWinFld.IsNull("WinFld_dbfromxml")) 
				{
					if (Convert.ToBoolean(ldrWinFld["WinFld_isdata"]))
					{
						// renamed files fire the created event anyway
						watch.Created += new FileSystemEventHandler(FileCreatedData);
					}
					else
					{
						watch.Created += new FileSystemEventHandler(FileCreatedOITXML);
					}
				}
				else
				{
					watch.Created += new FileSystemEventHandler(FileCreatedXml);
					watch.Renamed += new RenamedEventHandler(FileRenamedXml);
					watch.Changed += new FileSystemEventHandler(FileChangedXml);
					watch.NotifyFilter = watch.NotifyFilter | NotifyFilters.Size;
				}
				watch.IncludeSubdirectories = false;
				//add watch to the array
				malWatchers.Add(watch);
				//create worker thread instance and start it.
				WorkerThread oWorker = new WorkerThread();
				//add worker to array
				malWorkers.Add(oWorker);
				// Events are raised only once the watcher and its worker are both in the lists,
				// where the handlers look the worker up.
				watch.EnableRaisingEvents = true;
				DirectoryInfo di = new DirectoryInfo(ldrWinFld["WinFld_nmpath"].ToString());
				FileInfo[] rgFiles = di.GetFiles();
				Array.Sort(rgFiles, new SortFileInfoByDateAsc());
				// myType is set here, after the listing but still before the thread below starts.
				if (ldrWinFld.IsNull("WinFld_dbfromxml")) 
				{
					if  (Convert.ToBoolean(ldrWinFld["WinFld_isdata"]))
					{
						oWorker.myType="ProcessDataFile";
					}
					else
					{
						oWorker.myType="ProcessOITXMLFile";
					}
				}
				else 
				{
					oWorker.myType = "ProcessXmlFile"; 
				}
				Thread t = new Thread(oWorker.myProcess);
				t.Start();
				//add thread to array
				malThreads.Add(t);
				for (int i = 0; i < rgFiles.Length; i++) 
				{
					lock (oWorker.mQ.SyncRoot) 
					{
						oWorker.mQ.Enqueue(rgFiles[i].FullName);
					}
				}
			}
			catch (Exception ex)
			{
				EventLog log;
				string strLogMessage = "Error:<MonitoringService.watch>"+ex.Message;

				if (ostrErrorEmailFrom!=null && ostrErrorEmailTo!=null && ostrSmtpServer!=null) {
					try {
						// attempt to notify of error
						MailMessage oErrMessage = new MailMessage();
						oErrMessage.From = ostrErrorEmailFrom;
						oErrMessage.To = ostrErrorEmailTo;
						oErrMessage.BodyFormat = MailFormat.Text;
						oErrMessage.Priority = MailPriority.High;
						oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
						oErrMessage.Body = strLogMessage;
						SmtpMail.SmtpServer = ostrSmtpServer;
						SmtpMail.Send(oErrMessage);
					}
					catch (Exception e1) 
					{
						log = new EventLog("veltevikEventLog");
						log.Source = "veltevikEventLog";
						log.WriteEntry(e1.Message, EventLogEntryType.Warning, 1, 1);
						log = null;
					}
				}
				log = new EventLog("veltevikEventLog");
				log.Source = "veltevikEventLog";
				log.WriteEntry(strLogMessage, EventLogEntryType.Warning, 1, 1);
				log = null;
			}
		}

		/// <summary>
		/// Queues the new full path of a renamed file on the worker paired with the watcher that
		/// raised the event.
		/// </summary>
		private void FileRenamedData(object source, RenamedEventArgs e)
		{
			if (e.ChangeType == System.IO.WatcherChangeTypes.Renamed)
			{
				// IndexOf matches the watcher object that raised the event, and that index is
				// valid in malWorkers because watch and watch2 add each watcher and its worker in
				// the same order.
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}
		/// <summary>
		/// Raised when a watcher's buffer overflows or it can no longer watch its folder. Unlike
		/// the other handlers it writes an Error entry rather than a Warning, and both mail and log
		/// carry only the exception message.
		/// </summary>
		private static void WatcherError(object source, ErrorEventArgs e)
		{
			System.Exception ex;
			ex = e.GetException();

			EventLog log;
			string strLogMessage = "Error: " + ex.Message;

			if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
			{
				try
				{
					// attempt to notify of error
					MailMessage oErrMessage = new MailMessage();
					oErrMessage.From = ostrErrorEmailFrom;
					oErrMessage.To = ostrErrorEmailTo;
					oErrMessage.BodyFormat = MailFormat.Text;
					oErrMessage.Priority = MailPriority.High;
					oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
					oErrMessage.Body = ex.Message;
					SmtpMail.SmtpServer = ostrSmtpServer;
					SmtpMail.Send(oErrMessage);
				}
				catch (Exception e1)
				{
					log = new EventLog("veltevikEventLog");
					log.Source = "veltevikEventLog";
					log.WriteEntry(e1.Message, EventLogEntryType.Warning, 1, 1);
					log = null;
				}
			}
			log = new EventLog("veltevikEventLog");
			log.Source = "veltevikEventLog";
			log.WriteEntry(ex.Message, EventLogEntryType.Error, 1, 1);
			log = null;
		}

		/// <summary>
		/// Queues a changed file's path on the worker paired with the source watcher, found by the
		/// same index lookup as the other handlers.
		/// </summary>
		private void FileChangedData(object source, FileSystemEventArgs e)
		{
			// For changed seek an existing thread to process the new data
			// for new files arrayCount returned will be 1 => 0
			if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}

		private void FileCreatedData(object source, FileSystemEventArgs e)
		{
			// The ChangeType check keeps this handler to creations even if it is attached to other
			// events; e.FullPath is the absolute path the worker receives.
			if (e.ChangeType == System.IO.WatcherChangeTypes.Created)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}
        private void FileCreatedNativeXml(object source, FileSystemEventArgs e)
		{
			// Same lookup and enqueue as FileCreatedXml; only the worker's myType, set in watch2,
			// makes native XML files be handled differently.
			if (e.ChangeType == System.IO.WatcherChangeTypes.Created)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}
		private void FileCreatedOITXML(object source, FileSystemEventArgs e)
		{
			if (e.ChangeType == System.IO.WatcherChangeTypes.Created)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}

		/// <summary>
		/// Returns true without reading the path.
		/// </summary>
		private bool ExecuteXml(string lstrFileNmPath)
		{
            bool retVal = true;

			return retVal;
		}

		private void FileRenamedXml(object source, RenamedEventArgs e)
		{
			// e.FullPath holds the new name, so a file renamed into the folder or to a new name is
			// queued under that name.
			if (e.ChangeType == System.IO.WatcherChangeTypes.Renamed)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}

		private void FileChangedXml(object source, FileSystemEventArgs e)
		{
			// May fire several times for one file while it grows, queuing the same path each time.
			if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}

		private void FileCreatedXml(object source, FileSystemEventArgs e)
		{
			if (e.ChangeType == System.IO.WatcherChangeTypes.Created)
			{
				int arrayIndex = malWatchers.IndexOf(source); // find the index of the thread in the array
				WorkerThread oWorker = (WorkerThread) malWorkers[arrayIndex]; //cast the object to the WorkThread
				lock (oWorker.mQ.SyncRoot) 
				{
					oWorker.mQ.Enqueue(e.FullPath);//queue the path to the file
				}
			}
		}

		/// <summary>
		/// Returns oitDatabaseServerFQ from the same 32-bit or WOW6432Node location as
		/// GetRegistryValue, or null when the key or value is missing or only whitespace. A value
		/// that is not blank is returned untrimmed. Exceptions are not caught here and reach the
		/// caller; the finally block still closes the key.
		/// </summary>
		public static string GetServerSPN()
		{
		    Microsoft.Win32.RegistryKey key = null;
			try 
			{
                if (IntPtr.Size == 4)
                {
                    //32bit
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\nordetra\nordetra", false);
                    if (key == null)
                    {
                        return null;
                    }

                    object regResult = key.GetValue("oitDatabaseServerFQ");
                    if (regResult == null)
                    {
                        return null;
                    }
                    else if (regResult.ToString().Trim() == "")
                    {
                        return null;
                    }
                    else
                    {
                        return regResult.ToString();
                    }
                }
                else
                {
                        //64bit		 
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\nordetra\nordetra", false);
                    if (key == null)
                    {
                        return null;
                    }

                    object regResult = key.GetValue("oitDatabaseServerFQ");
                    if (regResult == null)
                    {
                        return null;
                    }
                    else if (regResult.ToString().Trim() == "")
                    {
                        return null;
                    }
                    else
                    {
                        return regResult.ToString();
                    }
                    
                }
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}
		}

        /// <summary>
        /// Returns the ConnectionType value in its stored form when, trimmed and compared ignoring
        /// case, it equals "tcpip" or "np"; a missing key, missing value or any other text gives
        /// "DEFAULT".
        /// </summary>
        public static string GetConnectionType()
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                if (IntPtr.Size == 4)
                {
                    //32bit
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\nordetra\nordetra", false);
                    if (key == null)
                    {
                        return "DEFAULT";
                    }

                    object regResult = key.GetValue("ConnectionType");
                    if (regResult == null)
                    {
                        return "DEFAULT";
                    }
                    else if (regResult.ToString().ToLower().Trim() == "TCPIP".ToLower() ||
                        regResult.ToString().ToLower().Trim() == "NP".ToLower())
                    {
                        return regResult.ToString();
                    }
                    else
                    {
                        return "DEFAULT";
                    }
                }
                else
                { 
                    //64bit
                    key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\nordetra\nordetra", false);
                    if (key == null)
                    {
                        return "DEFAULT";
                    }

                    object regResult = key.GetValue("ConnectionType");
                    if (regResult == null)
                    {
                        return "DEFAULT";
                    }
                    else if (regResult.ToString().ToLower().Trim() == "TCPIP".ToLower() ||
                        regResult.ToString().ToLower().Trim() == "NP".ToLower())
                    {
                        return regResult.ToString();
                    }
                    else
                    {
                        return "DEFAULT";
                    }
                }
            }
            finally
            {
                if (key != null)
                {
                    key.Close();
                }
            }
        }

        /// <summary>
        /// Maps a connection type to a Data Source prefix, ignoring case. Null, "DEFAULT" or any
        /// other text gives "", which leaves the protocol to the SQL client.
        /// </summary>
        public static string getConnectionProtocol(string ConnectionType)
        {
            if (ConnectionType == null)
            {
                return "";
            }

            if (ConnectionType.ToLower() == "tcpip")
            {
                return "tcp:";
            }

            if (ConnectionType.ToLower() == "np")
            {
                return "np:";
            }

            return "";

        }

        /// <summary>
        /// Unless isClient is true, the ConnectionType argument is replaced by the registry
        /// setting. With isClient true, a null ConnectionType throws NullReferenceException at the
        /// first ToLower call below.
        /// </summary>
        public static string GetConnectionStringForWindows(string database, bool WithSpn, string ConnectionType = "Default", bool isClient = false)
        {


            if (!isClient)
            {
                ConnectionType = GetConnectionType();
            }

            string result = "Initial Catalog={0};Integrated Security=SSPI;";
            // The database is filled in first, so the later Format call's {0} and {1} refer only
            // to the protocol and server prefixed below.
            result = String.Format(result, database);
            // Read whether or not WithSpn is set; only the WithSpn branch uses it.
            string spn = GetServerSPN();

            // Example: database "oit_master", server "SRV,1433", type NP gives "Data
            // Source=np:SRV;Initial Catalog=oit_master;Integrated Security=SSPI;".
            result = "Data Source={0}{1};" + result;

            // Example with TCPIP: server "SRV,1433" gives "Data Source=tcp:SRV,1433;"; the port is
            // kept for TCP and removed only for named pipes.
            string protocol = getConnectionProtocol(ConnectionType);

            // With WithSpn, oitDatabaseServerFQ is preferred. oitDatabaseServer is used
            // when that value is missing or blank.
            if (WithSpn)
            {
                if (spn != null)
                {
                    // A named-pipe Data Source takes no port, so anything after the last comma is
                    // cut off; a name without a comma is left as is.
                    if (ConnectionType.ToLower() == "np")
                    {
                        //remove port number
                        int i = spn.LastIndexOf(@",");
                        if (i > -1)
                        {
                            spn = spn.Substring(0, i);
                        }
                    }

                    result = String.Format(result, protocol, spn);
                }
                else
                {
                    // GetServerSPN returned null, so the same port handling is applied to the
                    // plain server name instead.
                    string veltevik_svr1 = GetRegistryValue("nordetra\\nordetra", "oitDatabaseServer");
                    if (ConnectionType.ToLower() == "np")
                    {
                        //remove port number
                        int i = veltevik_svr1.LastIndexOf(@",");
                        if (i > -1)
                        {
                            veltevik_svr1 = veltevik_svr1.Substring(0, i);
                        }
                    }


                    result = String.Format(result, protocol, veltevik_svr1);

                }
            }
            else
            {
                // Without WithSpn the plain server name is always used. If that value is missing,
                // LastIndexOf on null throws in the named-pipe case, and a null server under any
                // other type gives an empty Data Source.
                string veltevik_svr1 = GetRegistryValue("nordetra\\nordetra", "oitDatabaseServer");
                if (ConnectionType.ToLower() == "np")
                {
                    //remove port number
                    int i = veltevik_svr1.LastIndexOf(@",");
                    if (i > -1)
                    {
                        veltevik_svr1 = veltevik_svr1.Substring(0, i);
                    }
                }

                result = String.Format(result, protocol, veltevik_svr1);
            }

            return result;
        }


        /// <summary>
        /// Builds the whole monitoring setup: new empty lists, one database read of the active
        /// folders, then watch or watch2 for each row. Called once by the OnStart timer and daily
        /// by restartThread with null arguments, which it does not use.
        /// </summary>
        private void tim_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            SqlConnection oConn = null;
            try
            {
                // New lists replace the old ones on each run; DoFlush must already have stopped
                // everything in the old lists.
                malWatchers = new ArrayList();
                malThreads = new ArrayList();
                malWorkers = new ArrayList();
                VELTEVIKSecurity.VELTEVIKSecurity oVELTEVIKSecurity = new VELTEVIKSecurity.VELTEVIKSecurity();

                // Always the oit_master database with the plain server name (WithSpn false), using
                // the registry connection type.
                string connStr = GetConnectionStringForWindows("oit_master", false);
                oConn = new SqlConnection(connStr);
                oConn.Open();

                //Switch the qualatec to monitor the new Infrastructure Windows Folder table when MonitoringType = 2

                if (MonitoringType == 1)
                {
                    // We are running the old service
                    string strLocalWinFldSQL = "select * from winfld_windowsfolders where WinFld_isactive = 1";
                    SqlCommand oLocalWinFldCommand = new SqlCommand(strLocalWinFldSQL, oConn);
                    SqlDataAdapter oLocalWinFldAdapter = new SqlDataAdapter(oLocalWinFldCommand);
                    DataSet oLocalWinFld = new DataSet();
                    oLocalWinFldAdapter.Fill(oLocalWinFld);
                    DataTable odtLocalWinFld = oLocalWinFld.Tables[0];
                    // One watch call per active row; watch reports its own errors, so a bad folder
                    // does not stop the rest.
                    for (int i = 0; i < odtLocalWinFld.Rows.Count; i++)
                    {
                        watch((DataRow)odtLocalWinFld.Rows[i]);
                    }
                }
                else
                {
                    // We are running the new service, which monitors the Infrastructure tables
                    string strLocalWinFldSQL = "select * from InfWinFldr_WindowsFolder where IsActive = 1";
                    SqlCommand oLocalWinFldCommand = new SqlCommand(strLocalWinFldSQL, oConn);
                    SqlDataAdapter oLocalWinFldAdapter = new SqlDataAdapter(oLocalWinFldCommand);
                    DataSet oLocalWinFld = new DataSet();
                    oLocalWinFldAdapter.Fill(oLocalWinFld);
                    DataTable odtLocalWinFld = oLocalWinFld.Tables[0];
                    for (int i = 0; i < odtLocalWinFld.Rows.Count; i++)
                    {
                        string strInfAppSQL = "select * from InfApp_Application where ((IsActive = 1)and(App_id = @AppId))";
                        SqlCommand oLocalInfAppCommand = new SqlCommand(strInfAppSQL, oConn);
                        // The App_id is passed as a parameter instead of being joined into the SQL
                        // text.
                        oLocalInfAppCommand.Parameters.AddWithValue("@AppId", odtLocalWinFld.Rows[i]["App_id"]);
                        SqlDataAdapter oLocalInfAppAdapter = new SqlDataAdapter(oLocalInfAppCommand);
                        DataSet oLocalInfApp = new DataSet();
                        oLocalInfAppAdapter.Fill(oLocalInfApp);

                        // Needs an active InfApp_Application row for the folder's App_id. With
                        // none, Rows[0] throws, the catch below reports it, and the folders after
                        // this one are not watched on this run.
                        int appType = Convert.ToInt32(oLocalInfApp.Tables[0].Rows[0]["App_type"]);
                        watch2((DataRow)odtLocalWinFld.Rows[i], appType);
                    }
                }
            }

            catch (Exception ex)
            {
                EventLog log;
                // The message names OnStart because this method normally runs from the OnStart
                // timer.
                string strLogMessage = "Error:<MonitoringService.OnStart>" + ex.Message;

                if (ostrErrorEmailFrom != null && ostrErrorEmailTo != null && ostrSmtpServer != null)
                {
                    try
                    {
                        // attempt to notify of error
                        MailMessage oErrMessage = new MailMessage();
                        oErrMessage.From = ostrErrorEmailFrom;
                        oErrMessage.To = ostrErrorEmailTo;
                        oErrMessage.BodyFormat = MailFormat.Text;
                        oErrMessage.Priority = MailPriority.High;
                        oErrMessage.Subject = "Error Reported by veltevikMonitoring Service";
                        oErrMessage.Body = strLogMessage;
                        SmtpMail.SmtpServer = ostrSmtpServer;
                        SmtpMail.Send(oErrMessage);
                    }
                    catch (Exception e1)
                    {
                        log = new EventLog("veltevikEventLog");
                        log.Source = "veltevikEventLog";
                        log.WriteEntry(e1.Message, EventLogEntryType.Warning, 1, 1);
                        log = null;
                    }
                }
                log = new EventLog("veltevikEventLog");
                log.Source = "veltevikEventLog";
                log.WriteEntry(strLogMessage, EventLogEntryType.Warning, 1, 1);
                log = null;
            }
            finally {
                // The connection is needed only to read the folder list; the watchers and worker
                // threads keep running after it is closed.
                if (oConn != null) {
                    oConn.Close();
                    oConn.Dispose();
                }
            }

        }
		}
	}
