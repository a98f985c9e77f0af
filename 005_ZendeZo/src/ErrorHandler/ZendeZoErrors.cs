using System;
using System.IO;

namespace ZendeZo.ErrorHandler
{
    /// <summary>
    /// The configurator's error list: one instance, entries kept in memory and appended to
    /// ZendeZoError.log in the working folder. An entry whose detail is not "Ok" counts as an error.
    /// </summary>
    public class ZendeZoErrors
    {
        private static ZendeZoErrors StaticErrorList;
        private static object syncLock = new object();
        private String m_LogFileName = Environment.CurrentDirectory + "\\ZendeZoError.log";
        private String m_ErrorLogData = "";
        private bool m_ErrorsFound;

        public bool ErrorsFound { get { return m_ErrorsFound; } set { m_ErrorsFound = value; } }

        public String ErrorLogData { get { return m_ErrorLogData; } }

        static public ZendeZoErrors GetErrorList()
        {
            lock (syncLock)
            {
                if (StaticErrorList == null) StaticErrorList = new ZendeZoErrors();
            }
            return StaticErrorList;
        }

        /// <summary>An information line; it does not count as an error.</summary>
        public void AddToLog(string ErrorSource, string ErrorDetail)
        {
            Append(ErrorSource + "\t" + ErrorDetail);
        }

        public void AddToLog(string ErrorSource, string ErrorDetail, string ErrorData)
        {
            if (ErrorDetail != "Ok") m_ErrorsFound = true;
            Append(ErrorSource + "\t" + ErrorDetail + "\t" + ErrorData);
        }

        private void Append(string Entry)
        {
            lock (syncLock)
            {
                string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + Entry + "\r\n";
                m_ErrorLogData += line;
                try { File.AppendAllText(m_LogFileName, line); }
                catch { }
            }
        }
    }
}
