/*
 * Runs the archiving job of a web service proxy on a daily schedule as a Windows service. OnStart
 * reads ConsiderStartTime and ArchivalStartTime through GetRegistryValue, then either calls
 * DoArchive at once or arms a one-shot timer for the next occurrence of the start time.
 * tim_Elapsed calls DoArchive, works out the delay to the next occurrence and re-arms the same
 * timer, so the tim field carries the schedule from run to run. OnStop calls StopArchive, and each
 * outcome of these calls is written to the veltevikEventLog event log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceProcess;
using dorbeRen.VELTEVIKDmsProxy;
using System.Timers;
using Microsoft.Win32;
using System.Threading;

namespace dorbeRen
{
    public class dorbeRenService : ServiceBase
    {
        /// <summary>
        /// One-shot timer that only OnStart creates, and only on the timed path; otherwise it stays
        /// null. tim_Elapsed re-arms it after each run.
        /// </summary>
        private System.Timers.Timer tim;
        private string LogPath;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Passed as the only argument to each DoArchive and StopArchive call on the proxy.
        /// </summary>
        private string CertificationKey = "CERTIFICATION_KEY_PLACEHOLDER";
        public dorbeRenService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads a named value under the local machine software key plus lstrLocation and returns
        /// it as a string. It returns null when the key or the value is absent or any exception is
        /// raised. A 32-bit process (IntPtr.Size of 4) reads the path directly; any other size
        /// reads under WOW6432Node, where 32-bit applications keep their keys on 64-bit Windows.
        /// </summary>
        public static string GetRegistryValue(String lstrLocation, String lstrName)
        {
            //Get A Handle To The Local Machine Registry
            RegistryKey RKey = Registry.LocalMachine;
            Object oRet;
            string returnVal = null;
            try
            {

                if (IntPtr.Size == 4)
                {
                    //Open The Registry Key For Reading
                    RKey = RKey.OpenSubKey(@"software\\" + lstrLocation, false);
                    //If The Key Was Opened, Try To Retrieve The Requested Value
                    if (RKey != null)
                    {
                        //return the value in string
                        oRet = RKey.GetValue(lstrName);
                        if (oRet != null)
                        {
                            returnVal = oRet.ToString();
                        }
                        else
                        {
                            returnVal = null;
                        }
                    }
                    else
                    {
                        returnVal = null;
                    }
                }
                else //64 bit
                {
                    //Open The Registry Key For Reading
                    RKey = RKey.OpenSubKey(@"software\\WOW6432Node\\" + lstrLocation, false);
                    //If The Key Was Opened, Try To Retrieve The Requested Value
                    if (RKey != null)
                    {
                        //return the value in string
                        oRet = RKey.GetValue(lstrName);
                        if (oRet != null)
                        {
                            returnVal = oRet.ToString();
                        }
                        else
                        {
                            returnVal = null;
                        }
                    }
                    else
                    {
                        returnVal = null;
                    }
                }

                return returnVal;
            }
            catch
            {
                //do nothing
                return returnVal;
            }
            finally
            {
                //Close The Handle To The Registry For Cleanup
                if (RKey != null)
                {
                    // Closes the opened subkey. When OpenSubKey returned null, RKey is null here
                    // and nothing is closed, so the LocalMachine root handle is left alone.
                    RKey.Close();
                }
            }
        }

        /// <summary>
        /// Handles one timer tick by running the archive and then scheduling the next run. The
        /// timer stays disabled until the end. If anything outside the inner try blocks throws
        /// before the timer is re-enabled, the outer catch only logs it, and no further run is
        /// scheduled until the service restarts.
        /// </summary>
        private void tim_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                tim.Enabled = false;
                using (VELTEVIKDms obj = new VELTEVIKDms())
                {
                    try
                    {
                        // A failure here is logged as an error by the catch below and swallowed,
                        // so rescheduling still goes ahead.
                        obj.DoArchive(CertificationKey);
                        try
                        {
                            // Each log write opens veltevikEventLog with a source of the same name
                            // and uses event ID 1 and category 1, as every entry in this class
                            // does.
                            System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                            objEventLog.Source = "veltevikEventLog";
                            objEventLog.WriteEntry("Start Archiving called successfully", System.Diagnostics.EventLogEntryType.Information, 1, 1);
                            objEventLog = null;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                            objEventLog.Source = "veltevikEventLog";
                            objEventLog.WriteEntry("Error while Archiving:" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error, 1, 1);
                            objEventLog = null;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }

                //calculate the next archiving time.
                string StartTime = string.Empty;
                // Read again on every tick, so a changed ArchivalStartTime takes effect at the
                // next scheduling without a restart. A missing value falls back to 22:00.
                StartTime = GetRegistryValue("nordetra\\nordetra", "ArchivalStartTime");
                if (StartTime == null)
                {
                    StartTime = "22:00";
                }

                int hour = 0; int minute = 0;
                try
                {
                    string[] startTime = StartTime.Split(':');
                    // A part that does not parse leaves its variable at 0, so "ab:30" schedules
                    // 00:30. A value without a colon makes startTime[1] throw, and the catch falls
                    // back to 22:00.
                    int.TryParse(startTime[0], out hour);
                    int.TryParse(startTime[1], out minute);
                }
                catch
                {
                    hour = 22;
                    minute = 0;
                }
                DateTime now = DateTime.Now;
                // Builds today's date at the configured time. An hour above 23 or a minute above
                // 59 makes this constructor throw outside the parse try; that lands in the outer
                // catch and leaves the timer disabled.
                DateTime runTime = new DateTime(
                    DateTime.Now.Year,
                    DateTime.Now.Month,
                    DateTime.Now.Day,
                    hour,
                    minute,
                    0,
                    0);
                TimeSpan ts = runTime.Subtract(now);
                // A time already passed today moves to tomorrow. At 23:30 with a 22:00 start, ts
                // is -90 minutes, runTime becomes 22:00 the next day and the recomputed ts is 1350
                // minutes.
                if (ts.TotalMilliseconds < 0)
                {
                    runTime = runTime.AddDays(1);
                }
                ts = runTime.Subtract(now);
                try
                {
                    System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                    objEventLog.Source = "veltevikEventLog";
                    objEventLog.WriteEntry("Next Archiving will start after " + ts.TotalMinutes + " minutes.", System.Diagnostics.EventLogEntryType.Information, 1, 1);
                    objEventLog = null;
                }
                catch
                {
                    throw;
                }

                // The timer was created with AutoReset false, so it fires once more after ts, and
                // this handler then runs again to set the next interval.
                tim.Interval = ts.TotalMilliseconds;
                tim.Enabled = true;
            }
            catch (Exception ex)
            {
                // Logs any failure from scheduling or from the event log writes above. An
                // exception from this write itself is rethrown out of the handler.
                try
                {
                    System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                    objEventLog.Source = "veltevikEventLog";
                    objEventLog.WriteEntry("Error while Archiving:" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error, 1, 1);
                    objEventLog = null;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Sets up archiving when the service starts. When ConsiderStartTime is absent or equals
        /// yes in any letter case, it arms the timer for the next ArchivalStartTime. Any other
        /// value runs DoArchive once, synchronously inside OnStart, and creates no timer.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                //default log path
                LogPath = "c:\\temp\\telriLixLog.txt";

                string ConsiderTime = "yes";
                ConsiderTime = GetRegistryValue("nordetra\\nordetra", "ConsiderStartTime");
                if (ConsiderTime == null)
                {
                    ConsiderTime = "yes";
                }

                // Calling ToLower on both sides makes the comparison ignore case, so "YES" and
                // "Yes" also select the timed path.
                if (ConsiderTime.ToLower() == "yes".ToLower())
                {
                    string StartTime = string.Empty;
                    StartTime = GetRegistryValue("nordetra\\nordetra", "ArchivalStartTime");
                    if (StartTime == null)
                    {
                        StartTime = "22:00";
                    }

                    int hour = 0; int minute = 0;
                    // Unlike in tim_Elapsed, parsing has no try of its own here. A value without a
                    // colon or an out-of-range hour reaches the outer catch, which logs the error
                    // and leaves tim null, so no run is ever scheduled.
                    string[] startTime = StartTime.Split(':');
                    int.TryParse(startTime[0], out hour);
                    int.TryParse(startTime[1], out minute);

                    DateTime now = DateTime.Now;
                    DateTime runTime = new DateTime(
                        DateTime.Now.Year,
                        DateTime.Now.Month,
                        DateTime.Now.Day,
                        hour,
                        minute,
                        0,
                        0);
                    TimeSpan ts = runTime.Subtract(now);
                    if (ts.TotalMilliseconds < 0)
                    {
                        runTime = runTime.AddDays(1);
                    }
                    ts = runTime.Subtract(now);
                    try
                    {
                        System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                        objEventLog.Source = "veltevikEventLog";
                        objEventLog.WriteEntry("Archiving will start after " + ts.TotalMinutes + " minutes.", System.Diagnostics.EventLogEntryType.Information, 1, 1);
                        objEventLog = null;
                    }
                    catch
                    {
                        throw;
                    }

                    // Enabled goes true only after the handler is wired, so no tick can fire
                    // before tim_Elapsed is attached. AutoReset false makes the timer fire once
                    // and leaves rescheduling to tim_Elapsed.
                    tim = new System.Timers.Timer(ts.TotalMilliseconds);
                    tim.Enabled = false;
                    tim.AutoReset = false;
                    tim.Elapsed += new ElapsedEventHandler(tim_Elapsed);
                    tim.Enabled = true;
                }
                else
                {
                    // On the immediate path, OnStart blocks until DoArchive returns. A DoArchive
                    // failure is logged and swallowed.
                    using (VELTEVIKDms obj = new VELTEVIKDms())
                    {
                        try
                        {
                            obj.DoArchive(CertificationKey);
                            try
                            {
                                System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                                objEventLog.Source = "veltevikEventLog";
                                objEventLog.WriteEntry("Start Archiving called successfully", System.Diagnostics.EventLogEntryType.Information, 1, 1);
                                objEventLog = null;
                            }
                            catch
                            {
                                throw;
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                                objEventLog.Source = "veltevikEventLog";
                                objEventLog.WriteEntry("Error while Archiving:" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error, 1, 1);
                                objEventLog = null;
                            }
                            catch
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures from registry reading, time parsing and timer setup. Only an
                // exception from this log write escapes OnStart.
                try
                {
                    System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                    objEventLog.Source = "veltevikEventLog";
                    objEventLog.WriteEntry("Error while Archiving:" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error, 1, 1);
                    objEventLog = null;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Calls StopArchive on a new proxy whenever the service stops, whichever path OnStart
        /// took. A failure is logged as an error and not rethrown unless the log write itself
        /// throws.
        /// </summary>
        protected override void OnStop()
        {
            using (VELTEVIKDms obj = new VELTEVIKDms())
            {
                try
                {
                    obj.StopArchive(CertificationKey);
                    try
                    {
                        System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                        objEventLog.Source = "veltevikEventLog";
                        objEventLog.WriteEntry("Stop Archiving called successfully", System.Diagnostics.EventLogEntryType.Information, 1, 1);
                        objEventLog = null;
                    }
                    catch
                    {
                        throw;
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        System.Diagnostics.EventLog objEventLog = new System.Diagnostics.EventLog("veltevikEventLog");
                        objEventLog.Source = "veltevikEventLog";
                        objEventLog.WriteEntry("Error while Archiving:" + Environment.NewLine + ex.Message, System.Diagnostics.EventLogEntryType.Error, 1, 1);
                        objEventLog = null;
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base
        /// ServiceBase cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ServiceName must stay equal to the ServiceName in ProjectInstaller, which installs the
        /// service as dorbeRenService.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "dorbeRenService";
        }
    }
}
