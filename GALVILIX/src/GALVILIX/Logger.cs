/*
 * Writes messages to a daily text file in the application folder and can also pass them to an
 * EventLog and to subscribers of LogMessageEvent. Every Log overload ends in the four-argument
 * Log. That method holds a process-wide lock while LogToFile writes the file and gathers the
 * messages meant for subscribers. It then raises the event for each gathered message with the lock
 * released. A failure to open or write the file switches file logging off for that instance, while
 * subscribers keep getting messages.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using WinF = System.Windows.Forms;

namespace GALVILIX
{
    public class Logger  
    {
        public delegate void LogMessageEventHandler(string Message);
        public event LogMessageEventHandler LogMessageEvent;

        /// <summary>
        /// Set again when the day of the month changes and cleared once the banner is written.
        /// Because it belongs to the instance while the file is shared, each Logger writes its own
        /// banner into a day's file.
        /// </summary>
        private bool DisplayBanner = true;

        /// <summary>
        /// Never cleared once set, so a single file error ends file logging for this instance.
        /// </summary>
        private bool m_bNoLogFile;
        /// <summary>
        /// Starts at 0, which no Day value equals, so the first call always takes the day-change
        /// branch.
        /// </summary>
        private int m_iLastDay;

        private EventLog m_elEventLog;
        private WinF.Form m_SyncObj;

        // One day's file serves every Logger of the process.
        private static readonly object m_oFileLock = new object();


        /// <summary>
        /// Leaves m_elEventLog null, so every event-log branch is skipped and the LogEvent argument
        /// has no effect.
        /// </summary>
        public Logger(WinF.Form SyncObj)
        {
            m_SyncObj = SyncObj;
        }

        /// <summary>
        /// Leaves m_SyncObj null, so LogMessageEvent handlers run on the thread that called Log.
        /// </summary>
        public Logger(EventLog EvtLog)
        {
            m_elEventLog = EvtLog;
        }

        public void Log(string M1)
        {
            Log(M1, null, false, false);
        }

        public void Log(string M1, string M2)
        {
            Log(M1, M2, false, false);
        }

        public void Log(string M1, string M2, bool LogFileOnly)
        {
            Log(M1, M2, LogFileOnly, false);
        }

        /// <summary>
        /// LogEvent sends all lines of M1 to the EventLog as a single Error entry, but only on a
        /// Logger built with an EventLog.
        /// </summary>
        public void Log(string M1, bool LogEvent)
        {
            Log(M1, null, false, LogEvent);
        }

        /// <summary>
        /// The file is opened, written and closed under a lock, so calls from several threads
        /// write it one after another. LogMessageEvent is raised for each message afterwards, in
        /// the same order, with the lock released: with a form it waits on the form's thread,
        /// whose own handlers log.
        /// </summary>
        public void Log(string M1, string M2, bool LogFileOnly, bool LogEvent)
        {
            // LogToFile fills this list in output order: any file-error notice, then the banner
            // line, then each message line unless LogFileOnly is set.
            List<string> slEvents = new List<string>();

            lock (m_oFileLock)
            {
                LogToFile(M1, M2, LogFileOnly, LogEvent, slEvents);
            }

            foreach (string sEvent in slEvents)
            {
                OnLogMessage(sEvent);
            }
        }

        /// <summary>
        /// The file is opened and closed on every call. If it cannot be opened or written once,
        /// m_bNoLogFile stays set and file logging stops for the life of this instance. The
        /// messages for LogMessageEvent are collected in slEvents.
        /// </summary>
        private void LogToFile(string M1, string M2, bool LogFileOnly, bool LogEvent, List<string> slEvents)
        {
            TextWriter tW = null;
            string sLogFile = null;

            string sNow1;
            string sNow2;

            DateTime dtTime;
            string sTime;
            string sMsg;
            string sOutMsg;

            string[] slMsgs = new string[2];

            // Read on every call, outside the try; indexing [0] throws unless the executing
            // assembly carries an AssemblyTitleAttribute. Only the banner uses it.
            System.Reflection.AssemblyTitleAttribute aTitle = (System.Reflection.AssemblyTitleAttribute)System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false)[0];

            System.Text.StringBuilder sEvtMsg = new System.Text.StringBuilder();

            try
            {
                slMsgs[0] = M1;
                slMsgs[1] = M2;

                if (m_bNoLogFile == false)
                {
                    dtTime = DateTime.Now;

                    if (dtTime.Day != m_iLastDay)
                    {
                        m_iLastDay = dtTime.Day;
                        DisplayBanner = true;
                    }

                    // The date in the name gives each calendar day its own file, for example
                    // "LogFile " plus yyyy-MM-dd plus ".txt" under StartupPath.
                    sLogFile = string.Format("{0}\\LogFile {1}.txt", WinF.Application.StartupPath, dtTime.ToString("yyyy-MM-dd"));
                    sTime = dtTime.ToString("yyyy-MM-dd HH:mm:ss");

                    try
                    {
                        // AppendText creates the file if it is missing and otherwise appends to
                        // it; the writer is closed again in the finally block.
                        tW = TextWriter.Synchronized(File.AppendText(sLogFile));
                    }
                    catch (Exception ex)
                    {
                        slEvents.Add(string.Format("{0} Unable to create/open logfile {1}\r\n{0} {2}", sTime, sLogFile, ex.Message));

                        if (m_elEventLog != null)
                        {
                            try
                            {
                                m_elEventLog.WriteEntry(string.Format("Unable to create/open logfile {0}\r\n{1}", sLogFile, ex.Message), EventLogEntryType.Error);
                            }
                            catch { }
                        }

                        tW = null;
                        m_bNoLogFile = true;
                    }

                    // The banner is a dashed rule followed by the assembly title and product
                    // version. Only the second line also goes to subscribers.
                    if (m_bNoLogFile == false && DisplayBanner == true)
                    {
                        sMsg = string.Format("{0} {1} V{2}", sTime, aTitle.Title, WinF.Application.ProductVersion);

                        DisplayBanner = false;

                        try
                        {
                            tW.WriteLine(string.Format("{0} ---------------------------------------------------------------------------------------------------------------------------------", sTime));
                            tW.WriteLine(sMsg);

                            slEvents.Add(sMsg);
                        }
                        catch (Exception ex)
                        {
                            slEvents.Add(string.Format("{0} Error writing to log file\r\n{0} {1}", sTime, ex.Message));

                            if (m_elEventLog != null)
                            {
                                try
                                {
                                    m_elEventLog.WriteEntry(string.Format("Error writing to log file {0}\r\n{1}", sLogFile, ex.Message), EventLogEntryType.Error);
                                }
                                catch { }
                            }

                            // The writer is closed and nulled here so that the finally block does
                            // not flush it again.
                            tW.Close();
                            tW = null;
                            m_bNoLogFile = true;
                        }
                    }
                }

                for (int i = 0; i <= 1; i++)
                {
                    if (slMsgs[i] != null)
                    {
                        // Lines are split on '\r', and any leading or trailing '\n' is trimmed
                        // later. For example, "a\r\nb" becomes "a" and "\nb", which are written as
                        // "<time> a" and "<time> b".
                        string[] slOut = slMsgs[i].Split('\r');
                        for (int j = 0; j <= slOut.GetUpperBound(0); j++)
                        {
                            if ((m_elEventLog != null) & LogEvent == true)
                            {
                                sEvtMsg.Append(slOut[j].TrimStart('\n')).Append('\n');
                            }

                            // The time is taken again for each line, so lines from one call can
                            // carry a later second than the banner's sTime.
                            sNow1 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            sOutMsg = string.Format("{0} {1}", sNow1, slOut[j].Trim('\n'));

                            if (m_bNoLogFile == false)
                            {
                                try
                                {
                                    tW.WriteLine(sOutMsg);
                                }
                                catch (Exception ex)
                                {
                                    sNow2 = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    sMsg = string.Format("Error writing to log file {0}\r\n{1}", sLogFile, ex.Message);

                                    slEvents.Add(sNow2 + " " + sMsg);

                                    if (m_elEventLog != null)
                                    {
                                        try { m_elEventLog.WriteEntry(sMsg, EventLogEntryType.Error); }
                                        catch { }
                                    }

                                    // The remaining lines of this call skip the file but still
                                    // reach subscribers and the event log.
                                    m_bNoLogFile = true;

                                    tW.Close();
                                    tW = null;
                                }
                            }

                            // LogFileOnly keeps a line away from subscribers only; it is still
                            // written to the file and collected for the event log.
                            if (LogFileOnly == false)
                            {
                                slEvents.Add(sOutMsg);
                            }
                        }
                    }
                }

                // M1 and M2 are joined into one Error entry per call. Lines are separated by '\n',
                // and the last '\n' is removed, so lines "a" and "b" give "a\nb".
                if ((m_elEventLog != null) & LogEvent == true)
                {
                    sEvtMsg.Length -= 1;
                    try { m_elEventLog.WriteEntry(sEvtMsg.ToString(), EventLogEntryType.Error); }
                    catch { }
                }
            }
            finally
            {
                // The finally block runs even when a write throws, so the file handle is released
                // before the lock in Log is freed.
                if (tW != null)
                {
                    tW.Flush();
                    tW.Close();
                    tW = null;
                }
            }
        }

        /// <summary>
        /// Does nothing when there are no subscribers. With a form, Invoke runs the handlers on the
        /// form's thread and blocks until they return; otherwise they run on the caller's thread.
        /// </summary>
        private void OnLogMessage(string Message)
        {
            if (LogMessageEvent != null)
            {
                if (m_SyncObj != null)
                {
                    m_SyncObj.Invoke(LogMessageEvent, Message);
                }
                else
                {
                    LogMessageEvent(Message);
                }
            }
        }
    }
}
