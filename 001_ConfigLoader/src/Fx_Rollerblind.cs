/*
 * Holds one roller blind or window configuration and converts it between three forms: key=value
 * pairs read by Load, key=value text written by Save, and a tab-indented text of [NAME] and [END
 * NAME] sections built by Transfer. Load, Save, HoldsConfig and Transfer read and write the
 * Fx_Rollerblind passed as Tmp. The instance they are called on only lends its FxsParse buffer,
 * and in Transfer its LuxTimer property. Load takes one already split key/value pair per call, so
 * a caller feeds it pair by pair into the same target. A signal counts as in use when its Fx_ID is
 * zero or more, and Save and Transfer leave out signals that are not in use; Transfer also turns
 * wind and lux thresholds into 0-255 values.
 */
using System;
using System.Collections.Generic;
using ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    ///   container class for information about a rollerblinds configuration
    /// </summary>
    public class Fx_Rollerblind
    {
        /// <summary>
        /// Line ending, indent and separator used to build both the key=value lines of Save and the
        /// tagged sections of Transfer.
        /// </summary>
        private const string CrLf = ("\r\n");
        private const string tab = ("\t");
        private const string slash = ("\\");
        private const string eq = ("=");
        /// <summary>
        /// Configuration keys: Load switches on these strings and Save writes the same ones, so
        /// saved text loads back into the same fields. The string switch matches exactly and is
        /// case-sensitive.
        /// </summary>
        private const string cs_RollUp = "RollUp";
        private const string cs_RollDown = "RollDown";
        private const string cs_RollClock = "RollClock";
        private const string cs_MotorUp = "MotorUp";
        private const string cs_MotorDown = "MotorDown";
        private const string cs_TiltBlinds = "TiltBlind";
        private const string cs_RollTime = "RunTime";
        private const string cs_ReverseTime = "ReverseTime";
        private const string cs_AneoMeter = "AneoMeter";
        private const string cs_AneoMeterEnableUpLimit = "AneoMeterEnableUpLimit";
        private const string cs_AneoMeterEnableDownLimit = "AneoMeterEnableDownLimit";
        private const string cs_WindLowLevel = "WIND_LowLevel";
        private const string cs_WindLowTime = "WIND_LowTime";
        private const string cs_WindHighLevel = "WIND_HighLevel";
        private const string cs_WindHighTime = "WIND_HighTime";
        private const string cs_WindMinR = "WIND_Rmin";
        private const string cs_WindMaxR = "WIND_Rmax";
        private const string cs_LuxMeter = "LuxMeter";
        /// <summary>
        /// LuxLowLevel is read into and written from LuxOnLevel, and LuxHighLevel from LuxOffLevel,
        /// in both Load and Save.
        /// </summary>
        private const string cs_LuxLowLevel = "LuxLowLevel";
        private const string cs_LuxHighLevel = "LuxHighLevel";
        private const string cs_LuxScaleFactor = "LUXscale";
        private const string cs_LuxMinR = "LUXmin";
        private const string cs_LuxMaxR = "LUXmax";
        private const string cs_LuxTimer = "LuxTimer";
        private const string c_LUXup = "OnLevel";
        private const string c_LUXdown = "OffLevel";
        private const string cs_RainSensor = "RainSensor";
        /// <summary>
        /// Each input list may hold any number of signals; each entry becomes its own RollUp,
        /// RollDown or RollClock line in Save and its own getTransferString block in Transfer.
        /// </summary>
        protected List<Fx_Signal> m_RollUpInputs;
        protected List<Fx_Signal> m_RollDownInputs;
        protected List<Fx_Signal> m_RealTimeSignals;
        /// <summary>
        /// Single signals are created by the constructor rather than left null, and whether each
        /// one is in use is read from its Fx_ID being zero or more.
        /// </summary>
        protected Fx_Signal m_MotorUpOutput;
        protected Fx_Signal m_MotorDownOutput;
        /// <summary>
        /// Roll and reverse times are stored and written out as plain integers; neither Save nor
        /// Transfer scales them.
        /// </summary>
        protected Int32 m_RollTime;
        protected Int32 m_ReverseTime;
        protected Boolean m_TiltBlinds;
        protected Fx_Signal m_AneoMeter;
        protected Int32 m_WindLowLevel;
        protected Int32 m_WindHighLevel;
        protected Int32 m_WindLowTime;
        protected Int32 m_WindHighTime;
        /// <summary>
        /// Anemometer reading range; Transfer divides wind levels by AneometerMaxRange minus
        /// AneometerMinRange, so equal values make that integer division throw
        /// DivideByZeroException.
        /// </summary>
        protected Int32 m_AneometerMinRange;
        protected Int32 m_AneometerMaxRange;
        protected Boolean m_AneometerEnableDownLimit = true;
        protected Boolean m_AneometerEnableUpLimit = true;
        protected Fx_Signal m_RainSensor;
        protected Fx_Signal m_LuxInput;
        protected Int32 m_LuxOnLevel;
        protected Int32 m_LuxOffLevel;
        /// <summary>
        /// LuxScalefactor picks the lux conversion in Transfer: 0 selects the linear [TEMP IN] form
        /// for windows, and 1 or more is the divisor of 255 in the log [LUX IN] form for blinds;
        /// any other combination writes no lux section.
        /// </summary>
        protected Int32 m_LuxScalefactor;
        /// <summary>
        /// LuxMinRange is the divisor of the lux level in the log form and must be at least 5 for
        /// that form to be written; in the linear form it is the offset subtracted from each level.
        /// </summary>
        protected Int32 m_LuxMinRange;
        protected Int32 m_LuxMaxRange;
        protected Int32 m_LuxTimer;
        public Boolean AneometerEnableDownLimit
        {
            get { return m_AneometerEnableDownLimit; }
            set { m_AneometerEnableDownLimit = value; }
        }

        public Boolean AneometerEnableUpLimit
        {
            get { return m_AneometerEnableUpLimit; }
            set { m_AneometerEnableUpLimit = value; }
        }


        public List<Fx_Signal> RollUpInputs
        {
            get { return m_RollUpInputs; }
            set { m_RollUpInputs = value; }
        }

        public List<Fx_Signal> RollDownInputs
        {
            get { return m_RollDownInputs; }
            set { m_RollDownInputs = value; }
        }

        /// <summary>
        /// Saved under the RollClock key and transferred in the [ROLLCLOCK] section.
        /// </summary>
        public List<Fx_Signal> RealTimeSignals
        {
            get { return m_RealTimeSignals; }
            set { m_RealTimeSignals = value; }
        }

        public Fx_Signal MotorUpOutput
        {
            get { return m_MotorUpOutput; }
            set { m_MotorUpOutput = value; }
        }

        public Fx_Signal MotorDownOutput
        {
            get { return m_MotorDownOutput; }
            set { m_MotorDownOutput = value; }
        }

        public Int32 RollTime
        {
            get { return m_RollTime; }
            set { m_RollTime = value; }
        }

        public Int32 ReverseTime
        {
            get { return m_ReverseTime; }
            set { m_ReverseTime = value; }
        }

        public Boolean TiltBlinds
        {
            get { return m_TiltBlinds; }
            set { m_TiltBlinds = value; }
        }

        public Fx_Signal AneoMeter
        {
            get { return m_AneoMeter; }
            set { m_AneoMeter = value; }
        }

        public Int32 WindLowLevel
        {
            get { return m_WindLowLevel; }
            set { m_WindLowLevel = value; }
        }

        public Int32 WindHighLevel
        {
            get { return m_WindHighLevel; }
            set { m_WindHighLevel = value; }
        }

        public Int32 WindLowTime
        {
            get { return m_WindLowTime; }
            set { m_WindLowTime = value; }
        }

        public Int32 WindHighTime
        {
            get { return m_WindHighTime; }
            set { m_WindHighTime = value; }
        }

        public Int32 AneometerMinRange
        {
            get { return m_AneometerMinRange; }
            set { m_AneometerMinRange = value; }
        }

        public Int32 AneometerMaxRange
        {
            get { return m_AneometerMaxRange; }
            set { m_AneometerMaxRange = value; }
        }

        public Fx_Signal RainSensor
        {
            get { return m_RainSensor; }
            set { m_RainSensor = value; }
        }

        /// <summary>
        /// Exposes m_LuxInput; Transfer writes this one signal under [LUX IN] for blinds and under
        /// [TEMP IN] for windows.
        /// </summary>
        public Fx_Signal LuxSensor
        {
            get { return m_LuxInput; }
            set { m_LuxInput = value; }
        }

        public Int32 LuxOnLevel
        {
            get { return m_LuxOnLevel; }
            set { m_LuxOnLevel = value; }
        }

        public Int32 LuxOffLevel
        {
            get { return m_LuxOffLevel; }
            set { m_LuxOffLevel = value; }
        }

        public Int32 LuxTimer
        {
            get { return m_LuxTimer; }
            set { m_LuxTimer = value; }
        }

        public Int32 LuxScalefactor
        {
            get { return m_LuxScalefactor; }
            set { m_LuxScalefactor = value; }
        }

        public Int32 LuxMinRange
        {
            get { return m_LuxMinRange; }
            set { m_LuxMinRange = value; }
        }

        public Int32 LuxMaxRange
        {
            get { return m_LuxMaxRange; }
            set { m_LuxMaxRange = value; }
        }

        /// <summary>
        /// Parse buffer: each signal key in Load passes this field by reference to ParseConfig,
        /// then stores whatever Fx_Signal the field holds afterwards into Tmp.
        /// </summary>
        private Fx_Signal FxsParse = new Fx_Signal();

        /// <summary>
        /// Sets defaults so a blind with no keys in its file still has times and ranges: run time
        /// 50, reverse time 10, wind levels 3 and 5 on a 0 to 25 range, lux range 5 to 300000 with
        /// scale factor 2, and both anemometer limits enabled. Lux on and off levels and the lux
        /// timer start at 0.
        /// </summary>
        public Fx_Rollerblind()
        {
            m_RollUpInputs = new List<Fx_Signal>();
            m_RollDownInputs = new List<Fx_Signal>();
            m_RealTimeSignals = new List<Fx_Signal>();
            m_MotorUpOutput = new Fx_Signal();
            m_MotorDownOutput = new Fx_Signal();
            m_AneoMeter = new Fx_Signal();
            m_RainSensor = new Fx_Signal();
            m_LuxInput = new Fx_Signal();
            m_TiltBlinds = false;
            m_RollTime = 50;
            m_ReverseTime = 10;
            m_WindLowLevel = 3;
            m_WindHighLevel = 5;
            m_WindLowTime = 0;
            m_WindHighTime = 0;
            m_AneometerMinRange = 0;
            m_AneometerMaxRange = 25;
            m_AneometerEnableDownLimit = true;
            m_AneometerEnableUpLimit = true;
            m_LuxOnLevel = 0;
            m_LuxOffLevel = 0;
            m_LuxMinRange = 5;
            m_LuxMaxRange = 300000;
            // With these defaults, Transfer takes the log lux form for a blind (scale 2, minimum
            // 5) and writes no lux section for a window, because the scale factor is not 0.
            m_LuxScalefactor = 2;

        }

        /// <summary>
        ///   Return if there is configuration data
        /// </summary>
        /// <param name = "Tmp">blind object to check</param>
        /// <returns>True if the blind has configuration data</returns>
        public bool HoldsConfig(Fx_Rollerblind Tmp)
        {
            if (Tmp == null)
                return false;

            // A non-empty input list or a single signal with Fx_ID of zero or more is enough to
            // return true. Times, levels, ranges and TiltBlinds are not checked, so a blind whose
            // numbers differ from the defaults but has no signals still returns false.
            if ((Tmp.RollUpInputs.Count > 0) ||
                (Tmp.RollDownInputs.Count > 0) ||
                (Tmp.RealTimeSignals.Count > 0) ||
                (Tmp.MotorUpOutput.Fx_ID >= 0) ||
                (Tmp.MotorDownOutput.Fx_ID >= 0) ||
                (Tmp.AneoMeter.Fx_ID >= 0) ||
                (Tmp.RainSensor.Fx_ID >= 0) ||
                (Tmp.LuxSensor.Fx_ID >= 0))
                return true;

            return false;
        }

        /// <summary>
        /// Return if the blind object configuration holds the signal
        /// </summary>
        /// <param name="fxs">Signal to compare against</param>
        /// <returns>True if the object uses the signal</returns>
        public bool HasSignal(Fx_Signal fxs)
        {
            // All eight tests run before any result is used. The lists use List.Contains, which
            // goes through the default equality comparer (Equals), while the single signals use
            // CompareTo returning 0, so the two groups depend on different comparisons in
            // Fx_Signal.
            bool Test1 = m_RollUpInputs.Contains(fxs);
            bool Test2 = m_RollDownInputs.Contains(fxs);
            bool Test3 = m_RealTimeSignals.Contains(fxs);
            bool Test4 = m_MotorUpOutput.CompareTo(fxs) == 0;
            bool Test5 = m_MotorDownOutput.CompareTo(fxs) == 0;
            bool Test6 = m_AneoMeter.CompareTo(fxs) == 0;
            bool Test7 = m_RainSensor.CompareTo(fxs) == 0;
            bool Test8 = m_LuxInput.CompareTo(fxs) == 0;

            // The result is true when any of the eight tests holds; Test8 is returned last instead
            // of being joined into the condition.
            if (Test1 || Test2 || Test3 || Test4 || Test5 || Test6 || Test7)
                return true;

            return Test8;
        }

        /// <summary>
        ///   load this object with configuration data from the file
        /// </summary>
        public void Load(string[] ToParse, Fx_Rollerblind Tmp)
        {
            // Input must be exactly a key and a value, such as RunTime and 45; any other length
            // returns without logging.
            if (ToParse.Length != 2)
            {
                return;
            }

            // The switch has no default case, so an unknown key leaves Tmp unchanged and is not
            // logged.
            String Value = ToParse[1];
            switch (ToParse[0])
            {
                case cs_RollUp: //rollupinputs
                    // On success the Fx_Signal now held in FxsParse is appended. On failure the
                    // key and raw value are logged and the list is left as it was. Repeated RollUp
                    // lines each add an entry.
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.RollUpInputs.Add(FxsParse);
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_RollUp, Value);
                    break;
                case cs_RollDown: //rolldowninputs
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.RollDownInputs.Add(FxsParse);
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_RollDown, Value);
                    break;
                case cs_RollClock: //realtimesignals
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.RealTimeSignals.Add(FxsParse);
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_RollClock, Value);
                    break;
                case cs_MotorUp: //motorupoutput
                    // Single-signal keys replace the current output rather than adding to it, so
                    // with two MotorUp lines the last one that parses wins.
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.MotorUpOutput = FxsParse;
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_MotorUp, Value);
                    break;
                case cs_MotorDown: //motordownoutput
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.MotorDownOutput = FxsParse;
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_MotorDown, Value);
                    break;
                case cs_TiltBlinds: //tiltblinds
                    // Only the exact strings True and 1 enable tilting; anything else, including
                    // true, sets it to false. Save writes the bool through string concatenation,
                    // which gives True or False, so its own output reads back correctly.
                    Tmp.TiltBlinds = (Value == "True" || Value == "1");
                    break;
                case cs_ReverseTime: //reversetime
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric text or on values outside the
                        // Int32 range, and the catch logs this and keeps the previous value; a
                        // null value gives 0 without throwing. Every numeric key below follows
                        // this pattern.
                        Tmp.ReverseTime = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_ReverseTime, Value);
                    }
                    break;
                case cs_RollTime: //rolltime
                    try
                    {
                        Tmp.RollTime = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_RollTime, Value);
                    }
                    break;
                case cs_AneoMeter: //aneometer
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.AneoMeter = FxsParse;
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_AneoMeter, Value);
                    break;
                case cs_AneoMeterEnableDownLimit: //anemometer limit on down direction
                    try
                    {
                        // Only 1 enables the limit, and any other text, including True, disables
                        // it. Save and Transfer write these flags as 1 or 0, which keeps them
                        // consistent.
                        Tmp.AneometerEnableDownLimit = (Value == "1");
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_AneoMeterEnableDownLimit, Value);
                    }
                    break;

                case cs_AneoMeterEnableUpLimit: //anemometer limit on upward direction
                    try
                    {
                        Tmp.AneometerEnableUpLimit = (Value == "1");
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_AneoMeterEnableUpLimit, Value);
                    }
                    break;
                case cs_WindLowLevel: //windlowlevel
                    try
                    {
                        // Wind levels are stored raw here; Transfer scales them against the
                        // anemometer range.
                        Tmp.WindLowLevel = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindLowLevel, Value);
                    }
                    break;
                case cs_WindLowTime: //windlowtime
                    try
                    {
                        Tmp.WindLowTime = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindLowTime, Value);
                    }
                    break;
                case cs_WindHighLevel: //windhighlevel
                    try
                    {
                        Tmp.WindHighLevel = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindHighLevel, Value);
                    }
                    break;
                case cs_WindHighTime: //windhightime
                    try
                    {
                        Tmp.WindHighTime = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindHighTime, Value);
                    }
                    break;
                case cs_WindMinR: //windminrange
                    try
                    {
                        // WIND_Rmin and WIND_Rmax set the anemometer range whose width is the
                        // divisor in Transfer.
                        Tmp.AneometerMinRange = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindMinR, Value);
                    }
                    break;
                case cs_WindMaxR: //windmaxrange
                    try
                    {
                        Tmp.AneometerMaxRange = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_WindMaxR, Value);
                    }
                    break;
                case cs_RainSensor://rain sensor
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.RainSensor = FxsParse;
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_RainSensor, Value);
                    break;
                case cs_LuxMeter: //luxmeter
                    if (FxsParse.ParseConfig(Value, ref FxsParse))
                        Tmp.LuxSensor = FxsParse;
                    else
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxMeter, Value);
                    break;
                case cs_LuxLowLevel: //luxonlevel
                    try
                    {
                        Tmp.LuxOnLevel = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxLowLevel, Value);
                    }
                    break;
                case cs_LuxHighLevel: //luxofflevel
                    try
                    {
                        Tmp.LuxOffLevel = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxHighLevel, Value);
                    }
                    break;
                case cs_LuxScaleFactor: //luxscalefactor
                    try
                    {
                        // A scale factor of 0 is accepted here and switches Transfer to the linear
                        // form for windows.
                        Tmp.LuxScalefactor = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxScaleFactor, Value);
                    }
                    break;
                case cs_LuxMinR: //luxminrange
                    try
                    {
                        Tmp.LuxMinRange = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxMinR, Value);
                    }
                    break;
                case cs_LuxMaxR: //luxmaxrange
                    try
                    {
                        Tmp.LuxMaxRange = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxMaxR, Value);
                    }
                    break;
                case cs_LuxTimer: //luxtimer
                    try
                    {
                        Tmp.LuxTimer = Convert.ToInt32(Value);
                    }
                    catch
                    {
                        ConfigLog.LogThis("Fx_Rollerblind", cs_LuxTimer, Value);
                    }
                    break;
            }
        }

        /// <summary>
        ///   save the objects configuration into a string
        /// </summary>
        /// <param name = "Tmp">blind object to save</param>
        /// <returns>string of configuration data</returns>
        public string Save(Fx_Rollerblind Tmp)
        {
            // Builds the text by repeated string concatenation, one key=value line per setting,
            // each ending in CrLf.
            string Results = "";

            if (Tmp != null)
            {
                // List entries are written in list order through getCfgString, so loading the text
                // rebuilds each list in that order when every value parses.
                if (Tmp.RollUpInputs != null && Tmp.RollUpInputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in Tmp.RollUpInputs)
                    {
                        Results += cs_RollUp + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                if (Tmp.RollDownInputs != null && Tmp.RollDownInputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in Tmp.RollDownInputs)
                    {
                        Results += cs_RollDown + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                if (Tmp.RealTimeSignals != null && Tmp.RealTimeSignals.Count > 0)
                {
                    foreach (Fx_Signal fxs in Tmp.RealTimeSignals)
                    {
                        Results += cs_RollClock + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                // TiltBlind, RunTime and ReverseTime are written for every non-null blind, even
                // one with no signals.
                Results += cs_TiltBlinds + eq + Tmp.TiltBlinds + CrLf;
                Results += cs_RollTime + eq + Tmp.RollTime + CrLf;
                Results += cs_ReverseTime + eq + Tmp.ReverseTime + CrLf;
                if (Tmp.MotorUpOutput.Fx_ID >= 0)
                {
                    Results += cs_MotorUp + eq + Tmp.MotorUpOutput.getCfgString(Tmp.MotorUpOutput) + CrLf;
                }
                if (Tmp.MotorDownOutput.Fx_ID >= 0)
                {
                    Results += cs_MotorDown + eq + Tmp.MotorDownOutput.getCfgString(Tmp.MotorDownOutput) + CrLf;
                }
                // Wind thresholds, range and limit flags are written only when an anemometer is
                // assigned. Without one they are left out, and loading the text leaves those
                // fields at whatever the target already holds, such as the constructor defaults.
                if (Tmp.AneoMeter.Fx_ID >= 0)
                {
                    Results += cs_AneoMeter + eq + Tmp.AneoMeter.getCfgString(Tmp.AneoMeter) + CrLf;
                    Results += cs_WindLowLevel + eq + Tmp.WindLowLevel.ToString() + CrLf;
                    Results += cs_WindLowTime + eq + Tmp.WindLowTime.ToString() + CrLf;
                    Results += cs_WindHighLevel + eq + Tmp.WindHighLevel.ToString() + CrLf;
                    Results += cs_WindHighTime + eq + Tmp.WindHighTime.ToString() + CrLf;
                    Results += cs_WindMinR + eq + Tmp.AneometerMinRange.ToString() + CrLf;
                    Results += cs_WindMaxR + eq + Tmp.AneometerMaxRange.ToString() + CrLf;
                    Results += cs_AneoMeterEnableUpLimit + eq + (Tmp.AneometerEnableUpLimit ? "1" : "0") + CrLf;
                    Results += cs_AneoMeterEnableDownLimit + eq + (Tmp.AneometerEnableDownLimit ? "1" : "0") + CrLf;
                }
                if (Tmp.RainSensor.Fx_ID >= 0)
                {
                    Results += cs_RainSensor + eq + Tmp.RainSensor.getCfgString(Tmp.RainSensor) + CrLf;
                }
                // Lux levels, timer, scale factor and range are saved unscaled and only with an
                // assigned lux sensor; conversion to controller values happens only in Transfer.
                if (Tmp.LuxSensor.Fx_ID >= 0)
                {
                    Results += cs_LuxMeter + eq + Tmp.LuxSensor.getCfgString(Tmp.LuxSensor) + CrLf;
                    Results += cs_LuxLowLevel + eq + Tmp.LuxOnLevel.ToString() + CrLf;
                    Results += cs_LuxHighLevel + eq + Tmp.LuxOffLevel.ToString() + CrLf;
                    Results += cs_LuxTimer + eq + Tmp.LuxTimer.ToString() + CrLf;
                    Results += cs_LuxScaleFactor + eq + Tmp.LuxScalefactor.ToString() + CrLf;
                    Results += cs_LuxMinR + eq + Tmp.LuxMinRange.ToString() + CrLf;
                    Results += cs_LuxMaxR + eq + Tmp.LuxMaxRange.ToString() + CrLf;
                }
            }
            return Results;
        }

        /// <summary>
        ///   transfer this blind objects data to a string
        /// </summary>
        /// <param name = "Tmp">blind object to transfer from</param>
        /// <param name = "Window">if it is a window or rollershutter</param>
        public string Transfer(Fx_Rollerblind Tmp, bool Window)
        {
            // Every output line starts with a tab. Each section is a [NAME] line, its content and
            // an [END NAME] line, and Window chooses between the blind and window variants of the
            // tilt and lux sections.
            string Results = "";
            if (Tmp != null)
            {
                if (Tmp.RollUpInputs != null && Tmp.RollUpInputs.Count > 0)
                {
                    Results += tab + "[ROLLUP]" + CrLf;
                    foreach (Fx_Signal fxs in Tmp.RollUpInputs)
                    {
                        // Nothing is appended after getTransferString, so its returned text sits
                        // as it is between the tab and the next line.
                        Results += tab + fxs.getTransferString(fxs);
                    }
                    Results += tab + "[END ROLLUP]" + CrLf;
                }
                if (Tmp.RollDownInputs != null && Tmp.RollDownInputs.Count > 0)
                {
                    Results += tab + "[ROLLDOWN]" + CrLf;
                    foreach (Fx_Signal fxs in Tmp.RollDownInputs)
                    {
                        Results += tab + fxs.getTransferString(fxs);
                    }
                    Results += tab + "[END ROLLDOWN]" + CrLf;
                }
                if (Tmp.RealTimeSignals != null && Tmp.RealTimeSignals.Count > 0)
                {
                    Results += tab + "[ROLLCLOCK]" + CrLf;
                    foreach (Fx_Signal fxs in Tmp.RealTimeSignals)
                    {
                        Results += tab + fxs.getTransferString(fxs);
                    }
                    Results += tab + "[END ROLLCLOCK]" + CrLf;
                }
                if (Tmp.MotorUpOutput.Fx_ID >= 0)
                {
                    Results += tab + "[MOTORUP]" + CrLf;
                    Results += tab + Tmp.MotorUpOutput.getTransferString(Tmp.MotorUpOutput);
                    Results += tab + "[END MOTORUP]" + CrLf;
                }
                if (Tmp.MotorDownOutput.Fx_ID >= 0)
                {
                    Results += tab + "[MOTORDOWN]" + CrLf;
                    Results += tab + Tmp.MotorDownOutput.getTransferString(Tmp.MotorDownOutput);
                    Results += tab + "[END MOTORDOWN]" + CrLf;
                }
                // Tilt is written only for blinds (Window false), as 1 or 0; windows get no tilt
                // section.
                if (!Window)
                {
                    Results += tab + "[TILBLIND]" + CrLf;
                    if (Tmp.TiltBlinds)
                    {
                        Results += tab + "1" + CrLf;
                    }
                    else
                    {
                        Results += tab + "0" + CrLf;
                    }
                    Results += tab + "[END TILBLIND]" + CrLf;
                }
                // Roll and reverse time sections are written unscaled for every non-null blind.
                Results += tab + "[ROLLTIME]" + CrLf;
                Results += tab + Tmp.RollTime.ToString() + CrLf;
                Results += tab + "[END ROLLTIME]" + CrLf;
                Results += tab + "[REVERSTIME]" + CrLf;
                Results += tab + Tmp.ReverseTime.ToString() + CrLf;
                Results += tab + "[END REVERSTIME]" + CrLf;

                if (Tmp.AneoMeter.Fx_ID >= 0)
                {
                    // Levels are scaled to 0-255 as level * 255 / (max - min) in integer
                    // arithmetic. With the default range of 25, WindLow is 3 * 255 / 25 = 765 / 25
                    // = 30 and WindHi is 5 * 255 / 25 = 1275 / 25 = 51, with the fraction dropped.
                    // The minimum enters only through the range width.
                    int ane_l = Tmp.AneometerMaxRange - Tmp.AneometerMinRange;
                    ushort anemometerWindLowLevel = (ushort)(Tmp.WindLowLevel * 255 / ane_l);
                    ushort anemometerWindHighLevel = (ushort)(Tmp.WindHighLevel * 255 / ane_l);
                    Results += tab + "[ANEOMETER]" + CrLf;
                    Results += tab + "WindLow=" + anemometerWindLowLevel.ToString() + CrLf;
                    // Wind times are written unscaled.
                    Results += tab + "WlTime=" + Tmp.WindLowTime.ToString() + CrLf;
                    Results += tab + "WindHi=" + anemometerWindHighLevel.ToString() + CrLf;
                    Results += tab + "WhTime=" + Tmp.WindHighTime.ToString() + CrLf;
                    Results += tab + Tmp.AneoMeter.getTransferString(Tmp.AneoMeter);
                    // The limit flags use the same key=1 or key=0 form as Save.
                    Results += tab + cs_AneoMeterEnableUpLimit + eq + (Tmp.AneometerEnableUpLimit ? "1" : "0") + CrLf;
                    Results += tab + cs_AneoMeterEnableDownLimit + eq + (Tmp.AneometerEnableDownLimit ? "1" : "0") + CrLf;
                    Results += tab + "[END ANEOMETER]" + CrLf;
                }
                if (Tmp.RainSensor.Fx_ID >= 0)
                {
                    Results += tab + "[RAINSENSOR]" + CrLf;
                    Results += tab + Tmp.RainSensor.getTransferString(Tmp.RainSensor);
                    Results += tab + "[END RAINSENSOR]" + CrLf;
                }
                if (Tmp.LuxSensor.Fx_ID >= 0)
                {
                    // These stay 0 only when neither lux branch below applies, and then no lux
                    // section is written.
                    int LuxOnLevel = 0;
                    int LuxOffLevel = 0;

                    // Blinds use the logarithmic form and windows the linear one; each branch also
                    // has its own precondition on the scale factor.
                    if (!Window)
                    {
                        if (Tmp.LuxScalefactor >= 1 && Tmp.LuxMinRange >= 5)
                        {
                            // (255 / LuxScalefactor) is integer division, so scale 2 gives 127,
                            // and LuxOnLevel / LuxMinRange is integer division too. With minimum
                            // 5: level 500 gives ratio 100, log10 2, 127 * 2 = 254; level 5000
                            // gives 1000, log10 3, 381, lowered to 255 by the cap below; level 15
                            // gives 3, 127 * 0.477 = 60.59, cut to 60 by the short cast. Math.Max
                            // keeps the ratio at least 1, so the log is never negative.
                            LuxOnLevel = (short)((255 / Tmp.LuxScalefactor) * Math.Log10(Math.Max(1, Tmp.LuxOnLevel / Tmp.LuxMinRange)));
                            LuxOffLevel = (short)((255 / Tmp.LuxScalefactor) * Math.Log10(Math.Max(1, Tmp.LuxOffLevel / Tmp.LuxMinRange)));

                            // Results are capped at 255 to fit the controller's byte range. Levels
                            // below the minimum range give 0.
                            if (LuxOnLevel > 255)
                                LuxOnLevel = 255;

                            if (LuxOffLevel > 255)
                                LuxOffLevel = 255;

                            // LuxTimer here is this instance's property, not a local, so the timer
                            // of Tmp is copied onto the object Transfer is called on before it is
                            // written.
                            LuxTimer = Tmp.LuxTimer;
                            Results += tab + "[LUX IN]" + CrLf;
                            Results += tab + "OnLevel=" + LuxOnLevel.ToString() + CrLf;
                            Results += tab + "OffLevel=" + LuxOffLevel.ToString() + CrLf;
                            Results += tab + "LuxTimer=" + LuxTimer.ToString() + CrLf;
                            Results += tab + Tmp.LuxSensor.getTransferString(Tmp.LuxSensor);
                            Results += tab + "[END LUX IN]" + CrLf;
                        }
                    }
                    else
                    {
                        // Window form: a linear map of level minus LuxMinRange over LuxMaxRange
                        // minus LuxMinRange onto 0-255. It is used only when LuxScalefactor is
                        // exactly 0 and is written under [TEMP IN] without a timer line.
                        if (Tmp.LuxScalefactor == 0)
                        {
                            int LuxRange = Tmp.LuxMaxRange - Tmp.LuxMinRange;
                            // With minimum 0 and maximum 50, level 20 gives 20 * 255 / 50 = 5100 /
                            // 50 = 102, and level 50 gives 255. Equal minimum and maximum make
                            // this integer division throw DivideByZeroException.
                            LuxOnLevel = (ushort)((Tmp.LuxOnLevel - Tmp.LuxMinRange) * 255 / LuxRange);
                            LuxOffLevel = (ushort)((Tmp.LuxOffLevel - Tmp.LuxMinRange) * 255 / LuxRange);
                            Results += tab + "[TEMP IN]" + CrLf;
                            Results += tab + "OnLevel=" + LuxOnLevel.ToString() + CrLf;
                            Results += tab + "OffLevel=" + LuxOffLevel.ToString() + CrLf;
                            Results += tab + Tmp.LuxSensor.getTransferString(Tmp.LuxSensor);
                            Results += tab + "[END TEMP IN]" + CrLf;
                        }

                    }
                }
            }
            // A null blind gives an empty string.
            return Results;
        }
    }
}
