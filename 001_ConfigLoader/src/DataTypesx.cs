/*
 * Holds configuration models for a thermostat function, a signal sequence, an energy meter
 * channel, SMS settings and a Dupline signal entry. Fx_ThermoStat, Fx_Sequence and Fx_Energy share
 * one pattern. Load receives one key and value already split into a two-element array and stores
 * the parsed signal into the Tmp object it is given. Save writes the same keys back as key=value
 * lines ending in CRLF, and Transfer, where it produces anything, builds a bracket-tagged text
 * block. HoldsConfig treats an Fx_ID of zero or more as a set signal, Fx_Sequence.Load keeps state
 * between calls in a static field so its lines must arrive in order, and failed parses are logged
 * through ConfigDataLoader.ErrorHandler.ConfigLog and otherwise skipped.
 */
using System;
using System.Collections.Generic;


namespace ConfigLoader
{
    /// <summary>
    /// Keeps the signals of a thermostat function: one main input, one night-setback input, and
    /// lists of stop inputs, heat outputs and watched signals. Load, Save, Transfer and HoldsConfig
    /// all work on the Tmp argument rather than on this instance, while HasSignal searches this
    /// instance.
    /// </summary>
    public class Fx_ThermoStat
    {

        private const string CrLf = "\r\n";
        private const string tab = "\t";
        private const string slash = "\\";
        private const string eq = "=";

        /// <summary>
        /// Load and Save share these key names, so every key Save writes matches a case in the
        /// switch of Load; renaming one changes the saved format and older files stop loading that
        /// entry.
        /// </summary>
        private const string sThermoIn = "ThermoStat";
        private const string sThermoNs = "NightSetback";
        private const string sInput = "Input";
        private const string sOutput = "Output";
        private const string sWatch = "Watch";

        protected Fx_Signal m_ThermostatInput;
        protected Fx_Signal m_ThermostatNightSetback;

        protected List<Fx_Signal> m_StopInputs;
        protected List<Fx_Signal> m_HeatOutputs;
        protected List<Fx_Signal> m_RealTimeSignals;

        public Fx_Signal ThermostatInput
        {
            get
            {
                return m_ThermostatInput;
            }
            set
            {
                m_ThermostatInput = value;
            }
        }

        public Fx_Signal ThermostatNightSetback
        {
            get
            {
                return m_ThermostatNightSetback;
            }
            set
            {
                m_ThermostatNightSetback = value;
            }
        }

        public List<Fx_Signal> StopInputs
        {
            get
            {
                return m_StopInputs;
            }
            set
            {
                m_StopInputs = value;
            }
        }

        public List<Fx_Signal> HeatOutputs
        {
            get
            {
                return m_HeatOutputs;
            }
            set
            {
                m_HeatOutputs = value;
            }
        }

        public List<Fx_Signal> RealTimeSignals
        {
            get
            {
                return m_RealTimeSignals;
            }
            set
            {
                m_RealTimeSignals = value;
            }
        }

        /// <summary>
        /// Scratch signal handed to ParseConfig by ref on every Load call, so ParseConfig may
        /// replace the instance it points to; whatever it holds after a successful parse is what
        /// gets stored into Tmp.
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal();

        public Fx_ThermoStat()
        {
            m_ThermostatInput = new Fx_Signal();
            m_ThermostatNightSetback = new Fx_Signal();
            m_StopInputs = new List<Fx_Signal>();
            m_HeatOutputs = new List<Fx_Signal>();
            m_RealTimeSignals = new List<Fx_Signal>();
        }


        /// <summary>
        /// Returns true when Tmp has at least one signal set: either single signal with an Fx_ID of
        /// zero or more, or any non-empty list. A null Tmp gives false. For example, a thermostat
        /// whose input has Fx_ID 0 and whose lists are empty gives true, since zero passes the
        /// &gt;= 0 test.
        /// </summary>
        public bool HoldsConfig(Fx_ThermoStat Tmp)
        {
            bool hasConfig = false;

            if (Tmp != null)
            {
                if ((Tmp.ThermostatInput.Fx_ID >= 0) || (Tmp.ThermostatNightSetback.Fx_ID >= 0) ||
                    (Tmp.StopInputs.Count > 0) || (Tmp.HeatOutputs.Count > 0) ||
                    (Tmp.RealTimeSignals.Count > 0))
                    hasConfig = true;
            }
            return hasConfig;
        }


        /// <summary>
        /// Looks for fxs in all five places and returns true on any hit. The three lists are
        /// searched with List.Contains, which uses the default equality of Fx_Signal, while the two
        /// single signals are matched by CompareTo returning 0.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool isFound = false;
            bool Result1 = false;
            bool Result2 = false;
            bool Result3 = false;
            bool Result4 = false;
            Result1 = m_StopInputs.Contains(fxs);
            Result2 = m_HeatOutputs.Contains(fxs);
            Result3 = m_RealTimeSignals.Contains(fxs);
            Result4 = m_ThermostatInput.CompareTo(fxs) == 0;
            bool Result5 = m_ThermostatNightSetback.CompareTo(fxs) == 0;

            if (Result1 || Result2 || Result3 || Result4 || Result5)
                isFound = true;

            return isFound;
        }


        /// <summary>
        /// Handles one configuration entry already split into key and value; any array whose length
        /// is not exactly 2 is ignored. ThermoStat and NightSetback replace the single signals,
        /// while Input, Output and Watch append, so repeated keys grow the lists. An unknown key
        /// falls through the switch with no log entry.
        /// </summary>
        public void Load(string[] ToParse, Fx_ThermoStat Tmp)
        {
            if (ToParse.Length == 2)
            {
                string lh = ToParse[1];
                switch (ToParse[0])
                {
                    case sThermoIn:
                        // On a failed parse the signal in Tmp is left unchanged and the key and
                        // raw value are logged; the other cases below follow the same rule.
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.ThermostatInput = FxsParse;
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_ThermoStat", sThermoIn, lh);
                        }
                        break;
                    case sThermoNs:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.ThermostatNightSetback = FxsParse;
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_ThermoStat", sThermoNs, lh);
                        }
                        break;
                    case sInput:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.StopInputs.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_ThermoStat", sInput, lh);
                        }
                        break;
                    case sOutput:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.HeatOutputs.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_ThermoStat", sOutput, lh);
                        }
                        break;
                    case sWatch:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.RealTimeSignals.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_ThermoStat", sWatch, lh);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Builds one key=value line ending in CRLF per configured signal, in a fixed order:
        /// ThermoStat, NightSetback, then every Input, Output and Watch entry in list order. Single
        /// signals with a negative Fx_ID are left out. For example, an input with Fx_ID 3 plus two
        /// stop inputs gives three lines: one ThermoStat line followed by two Input lines.
        /// </summary>
        public string Save(Fx_ThermoStat Tmp)
        {

            string sRet = "";

            if (Tmp.ThermostatInput.Fx_ID >= 0)
            {
                sRet = sRet + sThermoIn + eq + Tmp.ThermostatInput.getCfgString(Tmp.ThermostatInput) + CrLf;
            }

            if (Tmp.ThermostatNightSetback.Fx_ID >= 0)
            {
                sRet = sRet + sThermoNs + eq + Tmp.ThermostatNightSetback.getCfgString(Tmp.ThermostatNightSetback) + CrLf;
            }

            // Null and empty lists both write nothing; the null checks let Save accept a Tmp whose
            // list property was set to null.
            if (Tmp.StopInputs != null)
            {
                if (Tmp.StopInputs.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.StopInputs)
                    {
                        sRet = sRet + sInput + eq + Item.getCfgString(Item) + CrLf;
                    }
                }
            }
            if (Tmp.HeatOutputs != null)
            {
                if (Tmp.HeatOutputs.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.HeatOutputs)
                    {
                        sRet = sRet + sOutput + eq + Item.getCfgString(Item) + CrLf;
                    }
                }
            }
            if (Tmp.RealTimeSignals != null)
            {
                if (Tmp.RealTimeSignals.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.RealTimeSignals)
                    {
                        sRet = sRet + sWatch + eq + Item.getCfgString(Item) + CrLf;
                    }
                }
            }

            return sRet;
        }




        /// <summary>
        /// Wraps each present part between a tab-indented opening marker such as [THERMOSTAT] and
        /// its [END ...] marker. The text from getTransferString gets no CRLF after it, so the
        /// closing marker follows whatever that method ends with. Empty lists and single signals
        /// with a negative Fx_ID produce no block, and the result is an empty string when nothing
        /// is set.
        /// </summary>
        public string Transfer(Fx_ThermoStat Tmp)
        {

            string sRet = "";

            if (Tmp.ThermostatInput.Fx_ID >= 0)
            {
                sRet = sRet + "\t" + "[THERMOSTAT]" + CrLf;
                sRet = sRet + "\t" + Tmp.ThermostatInput.getTransferString(Tmp.ThermostatInput);
                sRet = sRet + "\t" + "[END THERMOSTAT]" + CrLf;
            }

            if (Tmp.ThermostatNightSetback.Fx_ID >= 0)
            {
                sRet = sRet + "\t" + "[NIGHTSETBACK]" + CrLf;
                sRet = sRet + "\t" + Tmp.ThermostatNightSetback.getTransferString(Tmp.ThermostatNightSetback);
                sRet = sRet + "\t" + "[END NIGHTSETBACK]" + CrLf;
            }

            if (Tmp.StopInputs != null)
            {
                if (Tmp.StopInputs.Count > 0)
                {
                    // One STOPINPUTS block holds all stop inputs, one tab-prefixed
                    // getTransferString result per signal; the output and watch blocks below use
                    // the same layout.
                    sRet = sRet + "\t" + "[STOPINPUTS]" + CrLf;
                    foreach (Fx_Signal Item in Tmp.StopInputs)
                    {
                        sRet = sRet + "\t" + Item.getTransferString(Item);
                    }
                    sRet = sRet + "\t" + "[END STOPINPUTS]" + CrLf;
                }
            }
            if (Tmp.HeatOutputs != null)
            {
                if (Tmp.HeatOutputs.Count > 0)
                {
                    sRet = sRet + "\t" + "[OUTPUTS]" + CrLf;
                    foreach (Fx_Signal Item in Tmp.HeatOutputs)
                    {
                        sRet = sRet + "\t" + Item.getTransferString(Item);
                    }
                    sRet = sRet + "\t" + "[END OUTPUTS]" + CrLf;
                }
            }
            if (Tmp.RealTimeSignals != null)
            {
                if (Tmp.RealTimeSignals.Count > 0)
                {
                    sRet = sRet + "\t" + "[WATCHES]" + CrLf;
                    foreach (Fx_Signal Item in Tmp.RealTimeSignals)
                    {
                        sRet = sRet + "\t" + Item.getTransferString(Item);
                    }
                    sRet = sRet + "\t" + "[END WATCHES]" + CrLf;
                }
            }

            return sRet;
        }


    }

    /// <summary>
    /// Holds SMS settings as plain values with no parsing or saving of its own. The constructor
    /// sets the three flags to false, the lead text and password to empty, the number count to 0
    /// and the phone list to an empty list.
    /// </summary>
    public class SMSsetup
    {
        protected bool m_EraseSimByStartup;
        protected bool m_MakeVoiceCallBeforeSms;
        protected bool m_CheckPassword;

        protected string m_SMS_LeadText;
        protected string m_SMSPassWord;
        protected string m_ReceivedUnknownSmsText;

        /// <summary>
        /// Set only through NoCount; nothing in this class updates it when PhoneNumners changes.
        /// </summary>
        protected int _NoCount;

        protected List<SmsNumber> m_PhoneNumbers;

        public bool EraseSimByStartup
        {
            set
            {
                m_EraseSimByStartup = value;
            }
            get
            {
                return m_EraseSimByStartup;
            }
        }

        public bool MakeVoiceCallBeforeSms
        {
            set
            {
                m_MakeVoiceCallBeforeSms = value;
            }
            get
            {
                return m_MakeVoiceCallBeforeSms;
            }
        }

        public bool CheckPassword
        {
            set
            {
                m_CheckPassword = value;
            }
            get
            {
                return m_CheckPassword;
            }
        }

        public string SMS_LeadText
        {
            set
            {
                m_SMS_LeadText = value;
            }
            get
            {
                return m_SMS_LeadText;
            }
        }

        public string SMSPassWord
        {
            set
            {
                m_SMSPassWord = value;
            }
            get
            {
                return m_SMSPassWord;
            }
        }

        public int NoCount
        {
            set
            {
                _NoCount = value;
            }
            get
            {
                return _NoCount;
            }
        }

        public List<SmsNumber> PhoneNumners
        {
            set
            {
                m_PhoneNumbers = value;
            }
            get
            {
                return m_PhoneNumbers;
            }
        }
        public SMSsetup()
        {
            this.m_EraseSimByStartup = false;
            this.m_MakeVoiceCallBeforeSms = false;
            this.m_CheckPassword = false;
            this.m_SMS_LeadText = "";
            this.m_SMSPassWord = "";
            this._NoCount = 0;
            this.m_PhoneNumbers = new List<SmsNumber>();
        }
    }

    /// <summary>
    /// Keeps a sequence function: start and stop trigger signals, an auto-cycle flag, a retrigger
    /// value and an ordered list of output steps of type Sequence. As in Fx_ThermoStat, Load, Save,
    /// Transfer and HoldsConfig act on the Tmp argument.
    /// </summary>
    public class Fx_Sequence
    {
        private const string CrLf = "\r\n";
        private const string tab = "\t";
        private const string slash = "\\";
        private const string eq = "=";

        /// <summary>
        /// The keys that appear in the switch of Load are Start, Stop, AutoCycle, Retriggered and
        /// the step keys SignalType, Target, Action and Pause; Save writes the trigger and flag
        /// keys with the same names.
        /// </summary>
        private const string sStart = "Start";
        private const string sSequence = "Sequence";
        private const string sEndSequence = "EndSequence";
        private const string sArt = "SignalType";
        private const string sTarget = "Target";
        private const string sAction = "Action";
        private const string sDelay = "Pause";
        private const string sAutoCycle = "AutoCycle";
        private const string sStop = "Stop";
        private const string sRetriggered = "Retriggered";

        protected bool m_AutoCycle;

        protected List<Fx_Signal> m_StartSignals;
        protected List<Fx_Signal> m_StopSignals;
        protected List<Sequence> m_SequenceOutPuts;

        /// <summary>
        /// Step under construction while Load reads its keys one call at a time. Being static, it
        /// is one value shared by every Fx_Sequence instance, not one per object.
        /// </summary>
        private static Sequence SequenceToLoad = default(Sequence);

        /// <summary>
        /// Load stores only 1 or 0 here, but the setter accepts any int and Save and Transfer write
        /// whatever it holds.
        /// </summary>
        protected int m_SRetriggered;

        public bool Autocycle
        {
            get
            {
                return m_AutoCycle;
            }
            set
            {
                m_AutoCycle = value;
            }
        }

        public List<Fx_Signal> StartSignals
        {
            get
            {
                return m_StartSignals;
            }
            set
            {
                m_StartSignals = value;
            }
        }

        public List<Fx_Signal> StopSignals
        {
            get
            {
                return m_StopSignals;
            }
            set
            {
                m_StopSignals = value;
            }
        }

        public List<Sequence> SequenceOutPuts
        {
            get
            {
                return m_SequenceOutPuts;
            }
            set
            {
                m_SequenceOutPuts = value;
            }
        }

        public int Retriggered
        {
            get
            {
                return m_SRetriggered;
            }
            set
            {
                m_SRetriggered = value;
            }
        }

        Fx_Signal FxsParse = new Fx_Signal();

        public Fx_Sequence()
        {
            m_AutoCycle = false;
            m_StartSignals = new List<Fx_Signal>();
            m_StopSignals = new List<Fx_Signal>();
            m_SequenceOutPuts = new List<Sequence>();
        }


        /// <summary>
        /// True when Tmp has any start signal, stop signal or output step. The auto-cycle flag and
        /// the Retriggered value do not count, and a null Tmp gives false.
        /// </summary>
        public bool HoldsConfig(Fx_Sequence Tmp)
        {
            bool hasConfig = false;

            if (Tmp != null)
            {
                if ((Tmp.StartSignals.Count > 0) || (Tmp.StopSignals.Count > 0) ||
                    (Tmp.SequenceOutPuts.Count > 0))
                    hasConfig = true;
            }
            return hasConfig;
        }
        /// <summary>
        /// Only the two trigger lists are searched; signals used as targets inside SequenceOutPuts
        /// are not checked here.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            return m_StartSignals.Contains(fxs) || m_StopSignals.Contains(fxs);
        }



        /// <summary>
        /// Reads one key and value pair and keeps state across calls. A Start key resets the
        /// pending step in SequenceToLoad, Target, SignalType and Action fill in its fields, and
        /// Pause sets the pause and appends the step to SequenceOutPuts, so each step's Pause line
        /// must come after its other keys. For example, the pairs Target, SignalType, Action=2 and
        /// Pause=500 add one step with action 2 and pause 500; a step whose Pause line is missing
        /// is never added.
        /// </summary>
        public void Load(string[] ToParse, Fx_Sequence Tmp)
        {
            if (ToParse.Length == 2)
            {
                string lh = ToParse[1];
                switch (ToParse[0])
                {
                    case sAutoCycle:
                        // Only the exact texts True and 1 turn auto-cycle on; lower-case true or
                        // any other value sets it to false. Save writes bool.ToString, which is
                        // True or False, so saved files load back the same.
                        if ((lh == "True") || (lh == "1"))
                        {
                            Tmp.Autocycle = true;
                        }
                        else
                        {
                            Tmp.Autocycle = false;
                        }
                        break;

                    case sStart:
                        // Resets the pending step to default(Sequence); this is the only place it
                        // is reset, and Save writes all Start lines before any output step.
                        SequenceToLoad = default(Sequence);
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.StartSignals.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Sequence", sStart, lh);
                        }
                        break;

                    case sStop:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.StopSignals.Add(FxsParse);
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Sequence", sStop, lh);
                        }
                        break;

                    case sRetriggered:
                        if ((lh == "True") || (lh == "1"))
                        {
                            // Any other value, including 2 or True in lower case, stores 0.
                            Tmp.Retriggered = 1;
                        }
                        else
                        {
                            Tmp.Retriggered = 0;
                        }
                        break;

                    case sTarget:
                        // A failed parse leaves the pending step's Signal as it was and logs the
                        // raw value; the step can still be added later by its Pause line.
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            SequenceToLoad.Signal = FxsParse;
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Sequence", sTarget, lh);
                        }

                        break;
                    case sArt:

                        SequenceToLoad.SignalArt = lh;

                        break;
                    case sAction:

                        try
                        {
                            // Convert.ToInt32 throws on text that is not a whole number or does
                            // not fit in an int, for example 2.5 or 3000000000; the catch logs it
                            // and leaves Action as it was.
                            SequenceToLoad.Action = Convert.ToInt32(lh);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Sequence", sAction, lh);
                        }
                        break;
                    case sDelay:
                        {
                            try
                            {
                                // The pause is set and the step added inside the same try block,
                                // so a Pause value that fails to convert is logged and the step is
                                // not added.
                                SequenceToLoad.Pause = Convert.ToInt32(lh);
                                Tmp.SequenceOutPuts.Add(SequenceToLoad);
                            }
                            catch
                            {
                                ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Sequence", sDelay, lh);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes AutoCycle first, then one Start line and one Stop line per trigger, then the text
        /// each output step produces through its own save method, and Retriggered last. Because the
        /// Start lines come before the steps, the reset done by Start on reload happens before any
        /// step key is read.
        /// </summary>
        public string Save(Fx_Sequence Tmp)
        {

            string sRet = "";

            sRet = sRet + sAutoCycle + eq + Tmp.Autocycle.ToString() + CrLf;

            if (Tmp.StartSignals != null)
            {
                if (Tmp.StartSignals.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.StartSignals)
                    {
                        sRet = sRet + sStart + eq + Item.getCfgString(Item) + CrLf;
                    }
                }
            }
            if (Tmp.StopSignals != null)
            {
                if (Tmp.StopSignals.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.StopSignals)
                    {
                        sRet = sRet + sStop + eq + Item.getCfgString(Item) + CrLf;
                    }
                }
            }
            if (Tmp.SequenceOutPuts != null)
            {
                if (Tmp.SequenceOutPuts.Count > 0)
                {
                    foreach (Sequence Item in Tmp.SequenceOutPuts)
                    {
                        // What each step writes is up to Sequence.save; for Load to rebuild the
                        // step, the Pause key has to follow the step's other keys in that text.
                        sRet += Item.save(Item);
                    }
                }
            }
            sRet = sRet + sRetriggered + eq + Tmp.Retriggered.ToString() + CrLf;

            return sRet;
        }

        /// <summary>
        /// Writes AUTOCYCLE as 1 or 0 and the raw RETRIGGERED number, then each start signal in its
        /// own [ONOFF] block, each stop signal in its own [STOP] block and each step in its own
        /// [OUTPUT] block. Unlike Fx_ThermoStat, each list item gets its own block. The ONOFF
        /// markers carry a leading tab while the STOP and OUTPUT markers do not.
        /// </summary>
        public string Transfer(Fx_Sequence Tmp)
        {

            string sRet = "";

            if (Tmp.Autocycle)
            {
                sRet = sRet + "AUTOCYCLE=1" + CrLf;
            }
            else
            {
                sRet = sRet + "AUTOCYCLE=0" + CrLf;
            }
            sRet = sRet + "RETRIGGERED=" + Tmp.Retriggered.ToString() + CrLf;

            if (Tmp.StartSignals != null)
            {
                if (Tmp.StartSignals.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.StartSignals)
                    {
                        sRet = sRet + "\t" + "[ONOFF]" + CrLf;
                        sRet = sRet + "\t" + Item.getTransferString(Item);
                        sRet = sRet + "\t" + "[END ONOFF]" + CrLf;
                    }
                }
            }
            if (Tmp.StopSignals != null)
            {
                if (Tmp.StopSignals.Count > 0)
                {
                    foreach (Fx_Signal Item in Tmp.StopSignals)
                    {
                        sRet = sRet + "[STOP]" + CrLf;
                        sRet = sRet + "\t" + Item.getTransferString(Item);
                        sRet = sRet + "[END STOP]" + CrLf;
                    }
                }
            }
            if (Tmp.SequenceOutPuts != null)
            {
                if (Tmp.SequenceOutPuts.Count > 0)
                {
                    foreach (Sequence Item in Tmp.SequenceOutPuts)
                    {
                        sRet = sRet + "[OUTPUT]\r\n";
                        sRet += Item.Transfer(Item);
                        sRet = sRet + "[END OUTPUT]" + CrLf;
                    }
                }
            }

            return sRet;
        }
    }

    /// <summary>
    /// Keeps the data channel signal of an EM24 energy meter and builds the signal list for its
    /// energy log.
    /// </summary>
    public class Fx_Energy
    {
        private const string CrLf = "\r\n";
        private const string tab = "\t";
        private const string slash = "\\";
        private const string eq = "=";

        /// <summary>
        /// Key of the single data channel line; Load and Save both use it.
        /// </summary>
        private const string cEM24Channel = "EM24IO";

        private Fx_Signal m_Em24DataChannel;
        protected int m_Em24Counter_1;
        protected int m_Em24Counter_2;
        protected int m_Em24Counter_3;
        protected int m_Em24Analog_1;
        protected int m_Em24Analog_2;
        protected int m_Em24Analog_3;

        public Fx_Signal Em24DataChannel
        {
            get { return m_Em24DataChannel; }
            set { m_Em24DataChannel = value; }
        }

        Fx_Signal FxsParse = new Fx_Signal();

        public Fx_Energy()
        {
            m_Em24DataChannel = new Fx_Signal();
        }

        /// <summary>
        /// Builds six signals for function Fx, all with Fx.FunctionId as Fx_ID and Signal_Origin 1,
        /// with sub-signals 0 to 5 in that order. Sub-signal 0 is named fxPrefix plus the function
        /// name, and sub-signals 1 to 5 append subName[1] to subName[5], so subName needs at least
        /// six entries or an IndexOutOfRangeException is thrown. For example, prefix E_, name Main
        /// and subName[2] C2 give E_MainC2 for sub-signal 2; a null Fx gives an empty list.
        /// </summary>
        public List<Fx_Signal> GetEnergyLogSignals(FunctionData Fx, string fxPrefix, string[] subName)
        {
            List<Fx_Signal> fxList = new List<Fx_Signal>();
            if (Fx != null)
            {
                Fx_Signal s1 = new Fx_Signal();
                Fx_Signal sc1 = new Fx_Signal();
                Fx_Signal sc2 = new Fx_Signal();
                Fx_Signal sc3 = new Fx_Signal();
                Fx_Signal s2 = new Fx_Signal();
                Fx_Signal s3 = new Fx_Signal();


                s1.Fx_ID = Fx.FunctionId;
                s1.FxSubSignal = 0;
                s1.Signal_Origin = 1;
                s1.SignalName = fxPrefix + Fx.FunctionName;

                sc1.Fx_ID = Fx.FunctionId;
                sc1.FxSubSignal = 1;
                sc1.Signal_Origin = 1;
                sc1.SignalName = fxPrefix + Fx.FunctionName + subName[1];

                sc2.Fx_ID = Fx.FunctionId;
                sc2.FxSubSignal = 2;
                sc2.Signal_Origin = 1;
                sc2.SignalName = fxPrefix + Fx.FunctionName + subName[2];

                sc3.Fx_ID = Fx.FunctionId;
                sc3.FxSubSignal = 3;
                sc3.Signal_Origin = 1;
                sc3.SignalName = fxPrefix + Fx.FunctionName + subName[3];

                s2.Fx_ID = Fx.FunctionId;
                s2.FxSubSignal = 4;
                s2.Signal_Origin = 1;
                s2.SignalName = fxPrefix + Fx.FunctionName + subName[4];

                s3.Fx_ID = Fx.FunctionId;
                s3.FxSubSignal = 5;
                s3.Signal_Origin = 1;
                s3.SignalName = fxPrefix + Fx.FunctionName + subName[5];

                fxList.Add(s1);
                fxList.Add(sc1);
                fxList.Add(sc2);
                fxList.Add(sc3);
                fxList.Add(s2);
                fxList.Add(s3);
            }

            return fxList;
        }

        public bool HoldsConfig(Fx_Energy Tmp)
        {
            bool hasConfig = false;

            if (Tmp != null)
            {
                // Only the data channel counts; reading the private field of Tmp directly is
                // allowed because Tmp is the same class.
                if (Tmp.m_Em24DataChannel.Fx_ID >= 0)
                    hasConfig = true;
            }
            return hasConfig;
        }

        /// <summary>
        /// Matches fxs against the data channel alone, by CompareTo returning 0.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool isFound = false;
            bool Result1 = false;
            Result1 = m_Em24DataChannel.CompareTo(fxs) == 0;

            if (Result1)
                isFound = true;

            return isFound;
        }

        /// <summary>
        /// Writes the data channel as the EM24IO line that Load reads back; an unset channel
        /// (Fx_ID below zero) writes nothing.
        /// </summary>
        public string Save(Fx_Energy Tmp)
        {

            string sRet = "";
            if (Tmp != null && Tmp.m_Em24DataChannel != null && Tmp.m_Em24DataChannel.Fx_ID >= 0)
                sRet += cEM24Channel + eq + Tmp.m_Em24DataChannel.getCfgString(Tmp.m_Em24DataChannel) + CrLf;

            return sRet;
        }

        /// <summary>
        /// Always returns an empty string, so an energy function adds nothing to the transfer text.
        /// </summary>
        public string Transfer(Fx_Energy Tmp)
        {
            string sRet = "";
            return sRet;
        }

        /// <summary>
        /// Only the EM24IO key is handled, matching the single line Save writes; any other key, or
        /// an array not of length 2, is ignored without a log entry.
        /// </summary>
        public void Load(string[] ToParse, Fx_Energy Tmp)
        {
            if (ToParse.Length == 2)
            {
                string lh = ToParse[1];
                switch (ToParse[0])
                {
                    case cEM24Channel:
                        if (FxsParse.ParseConfig(lh, ref FxsParse))
                        {
                            Tmp.m_Em24DataChannel = FxsParse;
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_Energy", cEM24Channel, lh);
                        }
                        break;
                }
            }
        }
    }

    
    /// <summary>
    /// Marked Serializable so Clone can copy it through BinaryFormatter; every object it
    /// references, such as the Fx_Signal and ModuleSignals instances, must be serializable too, or
    /// Serialize throws a SerializationException.
    /// </summary>
    [Serializable]
    public class DuplineSignal
    {
        protected Fx_Signal m_FxDup;
        protected bool m_SignalReadyToUse;
        protected int m_SignalUsedByFunction;
        protected int m_OutputControlled;
        protected string m_UserIcon;
        protected ProductDataLoader.ModuleSignals m_ModuleData;

        /// <summary>
        /// Makes a deep copy by serializing this object into a memory stream and reading it back,
        /// so the copy gets its own Fx_Signal and module data objects. The StreamingContext is
        /// marked Clone, which lets serialization callbacks tell a clone from an ordinary save.
        /// </summary>
        public DuplineSignal Clone()
        {

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter BF = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
            using (System.IO.MemoryStream MS = new System.IO.MemoryStream())
            {
                BF.Serialize(MS, this);
                // Serialize leaves the stream position at the end; without rewinding to 0,
                // Deserialize would find no data to read.
                MS.Seek(0, System.IO.SeekOrigin.Begin);
                DuplineSignal clone = (DuplineSignal)BF.Deserialize(MS);
                return clone;
            }
        }
        /// <summary>
        /// Copies only the fields, so the copy shares the same Fx_Signal and ModuleSignals objects
        /// with this one. Changing FxDup's contents through either is seen by both, while assigning
        /// a new FxDup to one is not.
        /// </summary>
        public DuplineSignal ShallowClone()
        {
            return (DuplineSignal)this.MemberwiseClone();
        }

        /// <summary>
        /// Deep-copies the argument, not this instance; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public DuplineSignal Clone(DuplineSignal signal)
        {
            return signal.Clone();
        }


        public Fx_Signal FxDup
        {

            set
            {
                m_FxDup = value;
            }


            get
            {
                return m_FxDup;
            }
        }
        public ProductDataLoader.ModuleSignals ModuleData
        {
            set
            {
                m_ModuleData = value;
            }


            get
            {
                return m_ModuleData;
            }
        }

        public string UserIcon
        {

            set
            {
                m_UserIcon = value;
            }


            get
            {
                return m_UserIcon;
            }
        }

        public bool SignalReadyForUse
        {
            set
            {
                m_SignalReadyToUse = value;
            }
            get
            {
                return m_SignalReadyToUse;
            }
        }

        public int OutputControlled
        {
            set
            {
                m_OutputControlled = value;
            }
            get
            {
                return m_OutputControlled;
            }
        }

        public int SignalUsedByFx
        {
            set
            {
                m_SignalUsedByFunction = value;
            }
            get
            {
                return m_SignalUsedByFunction;
            }
        }

        /// <summary>
        /// Both usage fields start at -1 rather than 0 and the ready flag is false; the signal,
        /// icon and module data are never null after construction.
        /// </summary>
        public DuplineSignal()
        {
            m_FxDup = new Fx_Signal();
            m_SignalReadyToUse = false;
            m_SignalUsedByFunction = -1;
            m_OutputControlled = -1;
            m_UserIcon = "";
            m_ModuleData = new ProductDataLoader.ModuleSignals();
        }
    }   //end of Dupline class

    /// <summary>
    /// Has no members beyond an empty constructor.
    /// </summary>
    public class Enumerations
    {
       public Enumerations()
        {

        }

    }


}   //end of namespace
