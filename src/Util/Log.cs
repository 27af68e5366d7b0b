/*
 * A logging facility in which each Log instance tags its entries with a class name, and every
 * entry passes through a static queue to one background thread. Each logging method drops its
 * entry when CoreDLL.Get_DEBUG_ENABLED() is false; otherwise AddLogEntry enqueues it and signals
 * the thread. LogThreadProc drains the queue, and HandleLogEntry filters out debug and info
 * entries according to the current switches, copies the rest to a queue that UILogEntries empties,
 * prunes the log directory every 30 minutes and appends the entry to a daily text file. The static
 * constructor loads the switches from LogSettings and starts the thread.
 */
namespace Util
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Utility class for logging in the service
    /// </summary>
    public sealed class Log
    {
        private const string LOG_FILE_EXTENSION = "txt";
        // class that this log instance is logging for
        private readonly string m_class;
        /// <summary>
        /// Used as the file name prefix, so entries go to &lt;LogName&gt;_&lt;yyyy-MM-dd&gt;.txt in
        /// the log directory.
        /// </summary>
        private static string m_logName = "Default";
        /// <summary>
        /// Cached copies of the LogSettings switches; the property setters write any change back to
        /// LogSettings.
        /// </summary>
        private static bool m_logToFile = true;
        private static bool m_logDebug = true;
        private static bool m_logInfo = true;

        /// <summary>
        /// Entries waiting for the log thread; every access happens under a lock on the queue
        /// itself.
        /// </summary>
        private static Queue<LogEntry> m_logQueue = new Queue<LogEntry>();
        /// <summary>
        /// Entries already handled, kept until UILogEntries is read; until then it grows with every
        /// entry that passes the level filter.
        /// </summary>
        private static Queue<LogEntry> m_uiLogQueue = new Queue<LogEntry>();
        /// <summary>
        /// Tick count of the last clean-up, read and written only on the log thread. Starting at 0,
        /// the first clean-up runs once TickCount exceeds 30 minutes.
        /// </summary>
        private static int m_lastCleanUpTick = 0;


        /// <summary>
        /// Logger for Log's own messages, used by CleanUp; those messages go through the same
        /// queue.
        /// </summary>
        private static readonly Log m_log =
            LogManager.GetLogger("Util.Log");

        /// <summary>
        /// Set by AddLogEntry, and reset by the log thread only when it finds the queue empty.
        /// </summary>
        private static ManualResetEvent m_logEvent;
        private static Thread m_logThread;

        static Log()
        {
            m_logToFile = LogSettings.LogToFile;
            m_logDebug = LogSettings.LogDebug;
            m_logInfo = LogSettings.LogInfo;

            m_logEvent = new ManualResetEvent(false);
            m_logThread = new Thread(LogThreadProc);
            m_logThread.Name = "Log Thread";
            // As a background thread it does not keep the process alive, so entries still queued
            // at exit may not be written.
            m_logThread.IsBackground = true;
            m_logThread.Start();
        }

        /// <summary>
        /// Created within the assembly, as LogManager.GetLogger does; m_class becomes the prefix
        /// that FmtWhere adds to every method name.
        /// </summary>
        internal Log(string @class)
        {
            m_class = @class;
        }

        public static string LogName
        {
            set { m_logName = value; }
            get { return m_logName; }
        }

        /// <summary>
        /// Reads and writes lock on typeof(Log). The setter persists to LogSettings only when the
        /// value actually changes, so repeating the current value writes nothing.
        /// </summary>
        public static bool LogToFile
        {
            get
            {
                lock (typeof(Log))
                {
                    return m_logToFile;
                }
            }
            set
            {
                lock (typeof(Log))
                {
                    if (m_logToFile != value)
                    {
                        m_logToFile = value;
                        LogSettings.LogToFile = value;
                    }
                }
            }
        }

        public static bool LogDebug
        {
            get
            {
                lock (typeof(Log))
                {
                    return m_logDebug;
                }
            }
            set
            {
                lock (typeof(Log))
                {
                    if (m_logDebug != value)
                    {
                        m_logDebug = value;
                        LogSettings.LogDebug = value;
                    }
                }
            }
        }

        public static bool LogInfo
        {
            get
            {
                lock (typeof(Log))
                {
                    return m_logInfo;
                }
            }
            set
            {
                lock (typeof(Log))
                {
                    if (m_logInfo != value)
                    {
                        m_logInfo = value;
                        LogSettings.LogInfo = value;
                    }
                }
            }
        }

        /// <summary>
        /// Reading drains the queue: each entry is returned once, oldest first, and a read with
        /// nothing pending returns an empty array.
        /// </summary>
        public static LogEntry[] UILogEntries
        {
            get
            {
                lock (m_uiLogQueue)
                {
                    LogEntry[] entries = new LogEntry[m_uiLogQueue.Count];
                    for(int i = 0; i < entries.Length; i++)
                    {
                        entries[i] = m_uiLogQueue.Dequeue();
                    }

                    return entries;
                }
            }
        }

        /// <summary>
        /// Orders files by ascending creation time, so a sort puts the oldest first.
        /// </summary>
        internal class FileCreationTimeComparer : IComparer<System.IO.FileInfo>
        {
            public int Compare(System.IO.FileInfo fi1, System.IO.FileInfo fi2)
            {
                if(fi1.CreationTime == fi2.CreationTime)
                    return 0;
                else if (fi1.CreationTime > fi2.CreationTime)
                    return 1;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Deletes the oldest .txt files in the log directory until their total size drops below
        /// the limit. Any I/O failure stops the pass and is logged as a warning.
        /// </summary>
        private static void CleanUp(double maxMegaBytes)
        {
            try
            {
                string[] files = System.IO.Directory.GetFiles(Directories.AppLogPath, string.Format("*.{0}", LOG_FILE_EXTENSION));
                long maxBytes;
                long usedBytes = 0;
                List<System.IO.FileInfo> fiList = new List<System.IO.FileInfo>();

                // One megabyte here means 1024 × 1000 bytes, so CleanUp(1.0) allows 1,024,000
                // bytes.
                maxBytes = Convert.ToInt64(maxMegaBytes * 1024d * 1000d);
                foreach (string filename in files)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(filename);
                    usedBytes += fi.Length;
                    fiList.Add(fi);
                }

                if (usedBytes > maxBytes)
                {
                    // order list by creation time
                    fiList.Sort(new FileCreationTimeComparer());
                    foreach (System.IO.FileInfo fi in fiList)
                    {
                        usedBytes -= fi.Length;
                        System.IO.File.Delete(fi.FullName);
                        m_log.Info("CleanUp", string.Format("Log file {0} deleted", fi.FullName));

                        // Stops as soon as the remaining total is under the limit. With files of
                        // 600,000, 500,000 and 100,000 bytes, oldest first (1,200,000 in all), and
                        // 1,024,000 allowed, only the oldest is deleted, leaving 600,000.
                        if (usedBytes < maxBytes)
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                m_log.Warning("CleanUp", "Error deleting old log files", e);
            }

        }
        #region Public methods
        /// <summary>
        /// Log a debug message
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        public void Debug(string method, string text)
        {
            // The switch is read on every call, so while it is false no entry of any level is
            // queued, and the LogDebug and LogInfo filters never see it.
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Debug, FmtWhere(method), text));
        }

        /// <summary>
        /// Log an informational message
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        public void Info(string method, string text)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Info, FmtWhere(method), text));
        }

        /// <summary>
        /// Log a wanring message
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        public void Warning(string method, string text)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Warning, FmtWhere(method), text));
        }

        /// <summary>
        /// Log a warning message + exception
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void Warning(string method, string text, Exception e)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Warning, FmtWhere(method), text, e));
        }

        /// <summary>
        /// Log an error
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        public void Error(string method, string text)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Error, FmtWhere(method), text));
        }

        /// <summary>
        /// Log an error + exception
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void Error(string method, string text, Exception e)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Error, FmtWhere(method), text, e));
        }

        /// <summary>
        /// Log a catastrophic event. This method should be used sparsely but when it is used
        /// severe errors should be assumed to have occured.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        public void Catastrophic(string method, string text)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Catastrophic, FmtWhere(method), text));
        }

        /// <summary>
        /// Log a catastrophic event + exception. This method should be used sparsely but when it is used
        /// severe errors should be assumed to have occured.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void Catastrophic(string method, string text, Exception e)
        {
            if (CoreDLL.Get_DEBUG_ENABLED() == false)
                return;

            AddLogEntry(new LogEntry(Levels.Catastrophic, FmtWhere(method), text, e));
        }
        #endregion

        /// <summary>
        /// Formats the location as class.method, so m_log's CleanUp messages read Util.Log.CleanUp.
        /// </summary>
        private string FmtWhere(string method)
        {
            return string.Format("{0}.{1}", m_class, method);
        }

        /// <summary>
        /// Enqueues under the queue lock and signals afterwards, so the woken thread finds the
        /// entry. Any failure is discarded, so logging never throws to the caller.
        /// </summary>
        private static void AddLogEntry(LogEntry logEntry)
        {
            try
            {
                lock (m_logQueue)
                {
                    m_logQueue.Enqueue(logEntry);
                }

                m_logEvent.Set();
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Waits for the signal, then handles entries one by one until the queue is empty, so a
        /// burst of entries costs one wake-up.
        /// </summary>
        private static void LogThreadProc()
        {
            while (true)
            {
                LogEntry le = null;

                m_logEvent.WaitOne();
                do
                {
                    lock (m_logQueue)
                    {
                        if (m_logQueue.Count == 0)
                        {
                            le = null;
                            // Resetting inside the lock, and only when the queue is empty, cannot
                            // lose a signal: a producer that enqueues after this check calls Set
                            // afterwards and wakes the next WaitOne.
                            m_logEvent.Reset();
                        }
                        else
                        {
                            le = m_logQueue.Dequeue();
                        }
                    }

                    if (le != null)
                    {
                        // Entries are handled outside the lock, so callers can keep enqueueing
                        // while a file write is in progress.
                        HandleLogEntry(le);
                    }
                }
                while (le != null);
            }
        }

        /// <summary>
        /// Called only from the log thread. Any failure, including a file write error, is
        /// swallowed, so the entry may be missing from the file.
        /// </summary>
        private static void HandleLogEntry(LogEntry entry)
        {
            try
            {
                // The switches are checked here, at write time, so changing them also affects
                // entries already queued.
                if (LogDebug == false && entry.Level == Levels.Debug)
                    return;

                if (LogInfo == false && entry.Level == Levels.Info)
                    return;

                // Every entry that passes the level filter is kept for the UI as well.
                lock (m_uiLogQueue)
                {
                    m_uiLogQueue.Enqueue(entry);
                }

                // Prunes the log directory at most once every 30 minutes (1,800,000 ms), before
                // this entry is written.
                if (Environment.TickCount - m_lastCleanUpTick > 30 * 60 * 1000)
                {
                    CleanUp(1.0);       // 1 MByte max
                    m_lastCleanUpTick = Environment.TickCount;
                }

                if (LogToFile)
                {
                    // One file per LogName per day, opened in append mode and closed again for
                    // each entry.
                    string filename = string.Format(@"{0}\{1}_{2}.{3}", Directories.AppLogPath, LogName, DateTime.Now.ToString("yyyy-MM-dd"), LOG_FILE_EXTENSION);
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, true))
                    {
                        sw.AutoFlush = false;
                        sw.WriteLine(entry.ToString());
                        sw.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
