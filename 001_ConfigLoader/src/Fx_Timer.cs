/*
 * Holds one timer function's on and off delays and its start, stop and output signal lists, and
 * converts them between key=value pairs read one at a time by Load, the lines written by Save, and
 * the tab-indented text Transfer builds for the controller. Load, HoldsConfig, Save and Transfer
 * act on the Fx_Timer passed as Tmp, while HasSignal looks at this instance. Signal values are
 * parsed by FxsParse.ParseConfig and delays by Convert.ToInt32, and failures are logged through
 * ErrorHandler.ConfigLog.
 */
using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    /// stores the data for a complete timer function record: start and stop inputs, the timed
    /// outputs and the on and off delays in seconds
    /// </summary>
    public class Fx_Timer
    {
        //control characters
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String eq = "=";

        /// <summary>
        /// The delay keys are the same in the configuration file and the transfer file.
        /// </summary>
        private const String c_OnDelay = "OnDelay";
        private const String c_OffDelay = "OffDelay";
        private const String c_StartIn = "START IN";
        private const String c_StopIn = "STOP IN";
        private const String c_OutPuts = "OUTPUTS";

        protected int m_OnDelay;
        protected int m_OffDelay;
        protected List<Fx_Signal> m_StartInputs;
        protected List<Fx_Signal> m_StopInputs;
        protected List<Fx_Signal> m_TimerOutputs;

        public int OnDelay { get { return m_OnDelay; } set { m_OnDelay = value; } }
        public int OffDelay { get { return m_OffDelay; } set { m_OffDelay = value; } }
        public List<Fx_Signal> StartInputs { get { return m_StartInputs; } set { m_StartInputs = value; } }
        public List<Fx_Signal> StopInputs { get { return m_StopInputs; } set { m_StopInputs = value; } }
        public List<Fx_Signal> TimerOutputs { get { return m_TimerOutputs; } set { m_TimerOutputs = value; } }

        Fx_Signal FxsParse = new Fx_Signal();

        public Fx_Timer()
        {
            // Delays start at zero, so Save and Transfer write OnDelay=0 and OffDelay=0 until they
            // are loaded.
            m_OnDelay = 0;
            m_OffDelay = 0;
            m_StartInputs = new List<Fx_Signal>();
            m_StopInputs = new List<Fx_Signal>();
            m_TimerOutputs = new List<Fx_Signal>();
        }

        /// <summary>
        /// shows whether any signals are in this config
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            // Only the three lists are searched, with List.Contains; the delays play no part.
            return m_StartInputs.Contains(fxs) || m_StopInputs.Contains(fxs) || m_TimerOutputs.Contains(fxs);
        }

        /// <summary>
        /// called by the linked list search to see if this functions
        /// config exists and needs to send configs
        /// </summary>
        public bool HoldsConfig(Fx_Timer Tmp)
        {
            // Only signals make a timer count as configured: delays set with all three lists empty
            // returns false.
            return (Tmp != null) && ((Tmp.StartInputs.Count > 0) || (Tmp.StopInputs.Count > 0) || (Tmp.TimerOutputs.Count > 0));
        }

        /// <summary>
        /// load a single record map
        /// </summary>
        public void Load(String[] ToParse, Fx_Timer Tmp)
        {
            // Any array that is not exactly key and value is skipped silently, and an unknown key
            // matches no case.
            if (ToParse.Length == 2)
            {
                String ParsedData = ToParse[1];
                String Field = ToParse[0];

                switch (Field)
                {
                    case c_OnDelay:
                        // Convert.ToInt32 throws on text such as "1.5" or "3000000000"; the catch
                        // logs key and value and the delay keeps its previous value. A null value
                        // converts to 0 without an error.
                        try { Tmp.OnDelay = Convert.ToInt32(ParsedData); }
                        catch { ErrorHandler.ConfigLog.LogThis("Fx_Timer", c_OnDelay, ParsedData); }
                        break;
                    case c_OffDelay:
                        try { Tmp.OffDelay = Convert.ToInt32(ParsedData); }
                        catch { ErrorHandler.ConfigLog.LogThis("Fx_Timer", c_OffDelay, ParsedData); }
                        break;
                    case c_StartIn:
                        // A valid signal is appended, so repeated START IN lines build the list in
                        // file order; an invalid one is logged and skipped.
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse)) Tmp.StartInputs.Add(FxsParse);
                        else ErrorHandler.ConfigLog.LogThis("Fx_Timer", c_StartIn, ParsedData);
                        break;
                    case c_StopIn:
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse)) Tmp.StopInputs.Add(FxsParse);
                        else ErrorHandler.ConfigLog.LogThis("Fx_Timer", c_StopIn, ParsedData);
                        break;
                    case c_OutPuts:
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse)) Tmp.TimerOutputs.Add(FxsParse);
                        else ErrorHandler.ConfigLog.LogThis("Fx_Timer", c_OutPuts, ParsedData);
                        break;
                }
            }
        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        public String Save(Fx_Timer Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // Delays come first, then one line per signal with its key repeated, e.g. two
                // outputs give two OUTPUTS= lines that Load appends back in the same order.
                ConfigLine += c_OnDelay + eq + Tmp.OnDelay.ToString() + CrLf;
                ConfigLine += c_OffDelay + eq + Tmp.OffDelay.ToString() + CrLf;
                foreach (Fx_Signal Temp in Tmp.StartInputs)
                {
                    ConfigLine += c_StartIn + eq + Temp.getCfgString(Temp) + CrLf;
                }
                foreach (Fx_Signal Temp in Tmp.StopInputs)
                {
                    ConfigLine += c_StopIn + eq + Temp.getCfgString(Temp) + CrLf;
                }
                foreach (Fx_Signal Temp in Tmp.TimerOutputs)
                {
                    ConfigLine += c_OutPuts + eq + Temp.getCfgString(Temp) + CrLf;
                }
            }

            return ConfigLine;
        }

        /// <summary>
        /// generates the controller's transfer text: the delays, then the [START IN], [STOP IN]
        /// and [OUTPUT] blocks; an empty list gives no block
        /// </summary>
        public String Transfer(Fx_Timer Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // Unlike the signal blocks, the delay lines are written even when every list is
                // empty, tab-indented and using the same keys as the file.
                ConfigLine += tab + c_OnDelay + eq + Tmp.OnDelay.ToString() + CrLf;
                ConfigLine += tab + c_OffDelay + eq + Tmp.OffDelay.ToString() + CrLf;
                ConfigLine += TransferBlock("START IN", Tmp.StartInputs);
                ConfigLine += TransferBlock("STOP IN", Tmp.StopInputs);
                ConfigLine += TransferBlock("OUTPUT", Tmp.TimerOutputs);
            }

            return ConfigLine;
        }

        /// <summary>
        /// Writes tab[Tag]CrLf, then each signal's transfer text after a tab with no line break
        /// added here, then tab[END Tag]CrLf; an empty list gives an empty string.
        /// </summary>
        private String TransferBlock(String Tag, List<Fx_Signal> Signals)
        {
            String Block = "";
            if (Signals.Count > 0)
            {
                Block += tab + "[" + Tag + "]" + CrLf;
                foreach (Fx_Signal Temp in Signals)
                {
                    Block += tab + Temp.getTransferString(Temp);
                }
                Block += tab + "[END " + Tag + "]" + CrLf;
            }
            return Block;
        }
    }
}
