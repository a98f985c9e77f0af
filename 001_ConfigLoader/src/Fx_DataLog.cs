using System;
using System.Collections.Generic;
using ConfigDataLoader;

namespace ConfigLoader
{
    /// <summary>
    /// This config hold info on logging Fx signals.
    /// </summary>
    public class Fx_DataLog
    {
        //CRLF
        private const string Crlf = "\r\n";

        //header strings
        private const string sLogStart = "[DATALOG]";
        /// <summary>
        /// Key of a log line. Lines between the tags with any other first field are skipped.
        /// </summary>
        private const string cs_Log = "Log";
        private const string sLogEnd = "[END DATALOG]";

        //member vairables
        private static Fx_DataLog instance;
        private List<LogInformation> m_DataToLog;

        //between start and end tags
        private bool StartTagFound;

        /// <summary>
        /// The list of data to log
        /// </summary>
        public List<LogInformation> DataToLog
        {
            set
            {
                m_DataToLog = value;
            }
            get
            {
                return m_DataToLog;
            }
        }

        private static object syncLock = new object();
        /// <summary>
        /// gets the instance for the singelton class.
        /// </summary>
        public static Fx_DataLog GetConfig()
        {
            // Double-checked creation under syncLock, so only one instance is made when threads
            // race. The constructor is public, so other instances can still be created.
            if (instance == null)
            {
                lock (syncLock)
                {
                    if (instance == null)
                    {
                        instance = new Fx_DataLog();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// constructor to Fx_DataLog.
        /// </summary>
        public Fx_DataLog()
        {
            // Parse state starts outside the log section with an empty list.
            ResetConfig();
        }

        /// <summary>
        /// Removes all the log config
        /// </summary>
        public void ResetConfig()
        {
            m_DataToLog = new List<LogInformation>();
            StartTagFound = false;
        }

        /// <summary>
        /// Gets wether this config holds a value.
        /// </summary>
        /// <returns></returns>
        public bool HoldsConfig()
        {
            if (m_DataToLog != null)
            {
                if (m_DataToLog.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets wether this fx_signal is in this config.
        /// </summary>
        /// <param name="fxs"></param>
        /// <returns></returns>
        public bool HasSignal(Fx_Signal fxs)
        {
            // A null list throws here, which can happen if the setter was given null. Matching
            // uses Fx_Signal.Equals, which ignores inversion.
            foreach (LogInformation lo in m_DataToLog)
            {
                if (lo.ToLog.Equals(fxs))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// puts out a string represention of this object.
        /// </summary>
        /// <returns></returns>
        public string GetSccConfig()
        {
            // With no entries the whole section, tags included, is left out, so an empty log is
            // not written.
            if (m_DataToLog.Count > 0)
            {
                string ret = sLogStart + Crlf;
                foreach (LogInformation li in m_DataToLog)
                {
                    ret = ret + li.save(li) + Crlf;
                }
                ret = ret + sLogEnd + Crlf;
                return ret;
            }
            return "";
        }

        /// <summary>
        /// puts out a string represention of this object.
        /// </summary>
        /// <returns></returns>
        public string GetDupConfig()
        {
            if (m_DataToLog.Count > 0)
            {
                string ret = sLogStart + Crlf;
                foreach (LogInformation li in m_DataToLog)
                {
                    ret = ret + li.Transfer(li) + Crlf;
                }
                ret = ret + sLogEnd + Crlf;
                return ret;
            }
            return "";
        }

        /// <summary>
        /// peases corporation with the MainConfig class to transform the standered string based info
        /// into member vairable values.
        /// </summary>
        /// <param name="ToParse"></param>
        /// <returns></returns>
        public bool ParseConfig(string[] ToParse)
        {
            // Lines before the start tag are refused with false. A line counts as the start tag
            // only when it is a single field that matches exactly.
            if (StartTagFound == false)
            {
                if (ToParse.Length == 1)
                {
                    if (ToParse[0] == sLogStart)
                    {
                        StartTagFound = true;
                        return true;
                    }
                }
                return false;
            }
            else
            {
                if (ToParse.Length == 1)
                {
                    // The end tag closes the section and returns false, the same as for a line
                    // outside the section.
                    if (ToParse[0] == sLogEnd)
                    {
                        StartTagFound = false;
                        return false;
                    }
                }
                // Single-field lines other than the end tag, and lines with another key, are
                // accepted and ignored.
                if (StartTagFound == true && ToParse.Length >= 2)
                {
                    if (ToParse[0] == cs_Log)
                    {
                        LogInformation newLog = new LogInformation();
                        // An entry that fails to parse returns false but leaves the section open,
                        // so the lines after it are still read.
                        if (newLog.parse(ToParse, ref newLog))
                        {
                            m_DataToLog.Add(newLog);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            // True means the line belonged to the log section.
            return StartTagFound;
        }
    }
}
