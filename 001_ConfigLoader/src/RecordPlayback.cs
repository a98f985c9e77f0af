/*
 * Holds the record/playback setup: signals that start a recording and signals to be recorded.
 * ParseConfig is a small state machine fed one split line at a time. It waits for the "[FX
 * RECORD]" line, then collects RecStart and Record entries until "[END FX RECORD]". GetSccConfig
 * writes the lists back in that same key=value form. GetDupConfig writes a tab-indented form with
 * RECSTART and RECSIGNAL sub-sections. GetInstance hands out a shared instance, but the public
 * constructor still allows separate ones.
 */
namespace ConfigLoader
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    public class RecordPlayback
    {
        const String CrLf = "\r\n";
        const String tab = "\t";
        const String slash = "\\";
        const String eq = "=";

        const String c_RecStart = "[FX RECORD]";
        const String c_RecEnd = "[END FX RECORD]";
        const String c_StartSignal = "RecStart";
        const String c_Record = "Record";

        public List<Fx_Signal> RecordStart
        {
            get { return m_RecordStart; }
            set { m_RecordStart = value; }
        }

        public List<Fx_Signal> SignalToRecord
        {
            get { return m_SignalToRecord; }
            set { m_SignalToRecord = value; }
        }

        protected List<Fx_Signal> m_RecordStart;
        protected List<Fx_Signal> m_SignalToRecord;

        private static RecordPlayback instance;
        private static object syncLock = new object();

        /// <summary>
        /// Double-checked locking, so concurrent first calls still create a single shared instance.
        /// </summary>
        public static RecordPlayback GetInstance()
        {
            if (instance == null)
            {
                lock (syncLock)
                {
                    if (instance == null)
                        instance = new RecordPlayback();
                }
            }
            return instance;
        }

        /// <summary>
        /// ParseConfig passes this object by ref to Fx_Signal.ParseConfig, and whatever it holds
        /// after a successful parse is added to the list.
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal(); // resuse global while parsing

        public RecordPlayback()
        {
            ResetConfig();
        }

        /// <summary>
        /// Replaces both lists with new empty ones instead of clearing them, and puts the parser
        /// back into "waiting for start tag" state.
        /// </summary>
        public void ResetConfig()
        {
            m_RecordStart = new List<Fx_Signal>();
            m_SignalToRecord = new List<Fx_Signal>();
            StartTagFound = false;
        }

        /// <summary>
        /// Checks Tmp rather than this, and Tmp's lists must not be null.
        /// </summary>
        public bool HoldsConfig(RecordPlayback Tmp)
        {
            return ((Tmp != null) && ((Tmp.SignalToRecord.Count > 0) || (Tmp.RecordStart.Count > 0)));
        }

        public bool HasSignal(Fx_Signal fxs)
        {
            bool retb = m_RecordStart.Contains(fxs);
            retb = retb || m_SignalToRecord.Contains(fxs);
            return retb;
        }

        /// <summary>
        /// Returns an empty string when both lists are empty. Otherwise start signals come before
        /// recorded signals, and the block ends with a blank line. Example: one RecStart signal
        /// gives the start tag, one "RecStart=..." line, the end tag, then an extra CRLF.
        /// </summary>
        public String GetSccConfig()
        {
            String retStr = "";
            if ((m_RecordStart.Count > 0) || (m_SignalToRecord.Count > 0))
            {
                retStr = retStr + c_RecStart + CrLf;
                foreach (Fx_Signal sc in m_RecordStart)
                {
                    retStr = retStr + c_StartSignal + eq + sc.getCfgString(sc) + CrLf;
                }

                foreach (Fx_Signal sc in m_SignalToRecord)
                {
                    retStr = retStr + c_Record + eq + sc.getCfgString(sc) + CrLf;
                }
                
                retStr = retStr + c_RecEnd + CrLf + CrLf;
            }
            return retStr;
        }

        /// <summary>
        /// Each sub-section appears only when its list has entries and is followed by a blank line.
        /// Signal strings get a leading tab but no line break from this method.
        /// </summary>
        public String GetDupConfig()
        {
            String retStr = "";
            if ((m_RecordStart.Count > 0) || (m_SignalToRecord.Count > 0))
            {
                retStr = retStr + c_RecStart + CrLf;
                if ((m_RecordStart != null) && (m_RecordStart.Count > 0))
                {
                    retStr = retStr + tab + "[RECSTART]" + CrLf;
                    foreach (Fx_Signal sc in m_RecordStart)
                    {
                        retStr = retStr + tab + sc.getTransferString(sc);
                    }
                    retStr = retStr + tab + "[END RECSTART]" + CrLf + CrLf;
                }

                if ((m_SignalToRecord != null) && (m_SignalToRecord.Count > 0))
                {
                    retStr = retStr + tab + "[RECSIGNAL]" + CrLf;
                    foreach (Fx_Signal sc in m_SignalToRecord)
                    {
                        retStr = retStr + tab + sc.getTransferString(sc);
                    }
                    retStr = retStr + tab + "[END RECSIGNAL]" + CrLf + CrLf;
                }

                retStr = retStr + c_RecEnd + CrLf;
            }
            return retStr;
        }

        /// <summary>
        /// True only between the start and end tags. It carries state across ParseConfig calls.
        /// </summary>
        private bool StartTagFound = false;
        /// <summary>
        /// Returns true for the start tag and for every line inside the block, and false for the
        /// end tag and for lines outside the block. Example: "[FX RECORD]" returns true,
        /// ["Record","x"] returns true, "[END FX RECORD]" returns false, and a following Record
        /// line returns false and is ignored.
        /// </summary>
        public bool ParseConfig(String[] ToParse)
        {
            if (StartTagFound == false)
            {
                if ((ToParse.Length == 1) && (ToParse[0] == c_RecStart))
                {
                    StartTagFound = true;
                    return true;
                }
                else
                {
                    return false;
                }
            }

            // The end tag is tested before key/value handling, so it closes the block even if
            // nothing was collected.
            if ((ToParse.Length == 1) && (ToParse[0] == c_RecEnd))
            {
                StartTagFound = false;
                return false;
            }

            // Inside the block, lines of other lengths or with unknown keys still return true but
            // add nothing.
            if ((ToParse.Length == 2) && (StartTagFound == true))
            {
                String vStr = ToParse[1];
                switch (ToParse[0])
                {
                    case (c_StartSignal):
                        if (FxsParse.ParseConfig(vStr, ref FxsParse))
                        {
                            RecordStart.Add(FxsParse);
                        }
                        else
                        {
                            // A signal that fails to parse is only logged, and the line still
                            // counts as part of the block.
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("RecPlayB", c_StartSignal, vStr);
                        }
                        break;
                    case (c_Record):
                        if (FxsParse.ParseConfig(vStr, ref FxsParse))
                        {
                            SignalToRecord.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("RecPlayB", c_Record, vStr);
                        }
                        break;
                }
            }

            return StartTagFound;
        }
    }
}
