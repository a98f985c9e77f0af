/*
 * Keeps one shared error log that stores timestamped, tab-separated entries both in memory and in
 * a ConfigError.log file under the current directory. GetErrorList creates that instance, and its
 * constructor deletes any earlier log file. LogThis writes only once the instance exists, so
 * entries logged before the first GetErrorList call are dropped. Each logged entry clears
 * ErrorFree. Setting ErrorFree to either value empties the in-memory text but leaves the file
 * untouched.
 */
using System;
using System.IO;

namespace ConfigDataLoader.ErrorHandler
{
    internal class ConfigLog
    {
        private String m_LogFileName = "";
        private String m_ErrorLogData = "";

        private static ConfigLog StaticErrorList;

        public bool ErrorFree
        {
            get { return m_NoErrors; }
            // Resetting the flag also discards the collected text, even when it is set to false.
            set
            {
                m_NoErrors = value;
                m_ErrorLogData = "";
            }
        }

        public String ErrorLogData { get { return m_ErrorLogData; } }

        public enum Levels
        {
            Debug,
            Info,
            Warning,
            Error,
            Catastrophic
        }

        bool m_NoErrors;

        public ConfigLog()
        {
            m_NoErrors = true;

            // The path is joined with a backslash, so it relies on Windows-style separators.
            m_LogFileName = Environment.CurrentDirectory + "\\ConfigError.log";
            if (File.Exists(m_LogFileName))
            {
                try
                {
                    // A failed delete is swallowed, and later entries are then appended after the
                    // old file's contents.
                    File.Delete(m_LogFileName);
                }
                catch
                {
                }
            }
        }

        private static object syncLock = new object();

        /// <summary>
        /// Double-checked locking repeats the null test inside the lock, so two threads racing on
        /// the first call still create only one instance.
        /// </summary>
        static public ConfigLog GetErrorList()
        {
            if (StaticErrorList == null)
            {
                lock (syncLock)
                {
                    if (StaticErrorList == null)
                    {
                        StaticErrorList = new ConfigLog();
                    }
                }
            }
            return StaticErrorList;
        }

        static public void LogThis(string ErrorSource, string ErrorDetail, string ErrorDat)
        {
            // With no instance yet, the entry is silently lost instead of creating one here.
            if (StaticErrorList != null)
            {
                // Locking on the shared instance keeps concurrent entries from interleaving in the
                // memory text and in the file.
                lock (StaticErrorList)
                {
                    DateTime dt = DateTime.Now;

                    String ToAppend = dt.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + ErrorSource + "\t" + ErrorDetail + "\t" + ErrorDat + "\r\n";
                    StaticErrorList.AppendLog(ToAppend);
                }
            }
        }

        /// <summary>
        /// The memory copy and the flag are updated before the file write, so they reflect the
        /// entry even when the write fails.
        /// </summary>
        private void AppendLog(String ToAppend)
        {
            m_ErrorLogData += ToAppend;
            m_NoErrors = false;
            try
            {
                File.AppendAllText(m_LogFileName, ToAppend);
            }
            catch
            {
                // don't want to risk errors cascading if error reporting
                // causes an exception to be thrown. Catch it and let it
                // go into the wild blue yonder...
            }
        }
    }
}
