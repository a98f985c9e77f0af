/*
 * Holds one thermostat's temperature-control settings and moves them between three text forms.
 * Load applies one token/value pair at a time to a target instance. Save writes the settings back
 * as key=value lines that Load's switch recognises. Transfer builds a tab-indented block of
 * bracketed sections whose content depends on SensorType. Load, Save, Transfer and HoldsConfig all
 * act on the Fx_TempControl passed in rather than on the instance they are called on, while
 * HasSignal inspects its own fields and Load parses every signal through its own FxsParse field.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ConfigLoader
{
    public class Fx_TempControl
    {
        #region const 
        /// <summary>
        /// Line end appended after each key=value line in Save and after each numeric section body
        /// in Transfer; Transfer's literal section markers end with the same \r\n.
        /// </summary>
        private const string CrLf = "\r\n";
        private const string tab = "\t";
        private const string slash = @"\";
        private const string eq = "=";
        /// <summary>
        /// These keys are the tokens Load's switch matches and Save writes, so renaming one changes
        /// the saved text and stops text written under the old name from loading that setting.
        /// </summary>
        private const string cDisplay = "Display";
        private const string cDLsynch = "DataLS";
        private const string cOpmode = "OpMode";
        private const string cAntiFrz = "AntiFrz";
        private const string cMinFlortmp = "MinFloorTemp";
        private const string cMaxFlortmp = "MaxFloorTemp";
        private const string cOutTempSens = "OutTemSensor";
        private const string cHeatStop = "HeatStop";
        private const string cHeatTR = "Heat_TR";
        private const string cHeatEsTr = "Heat_TR_ES";
        private const string cHeatEsTime = "Heat_EsTime";
        private const string cHeatOut = "Heat_Out";
        private const string cCoolStop = "CoolStop";
        private const string cCoolTR = "Cool_TR";
        private const string cCoolEsTr = "Cool_TR_ES";
        private const string cCoolEsTime = "Cool_EsTime";
        private const string cCoolOut = "Cool_Out";
        private const string cSensorType = "SensorType"; 
        private const string cHeatSetpoint = "Heat_SP";
        private const string cHeatSetpointES = "Heat_SP_ES";
        private const string cCoolSetpoint = "Cool_SP";
        private const string cCoolSetpointES = "Cool_SP_ES";
        private const string cHeatCycle = "HeatCycle";
        private const string c_webServerType = "WebType";
        private const string cHeatCycleEnable = "EnHeatCycle";
        private const string cAntiFrzEnable = "EnAntirfz";
        #endregion

        #region private members
        /// <summary>
        /// Selects the Transfer layout: 0 sends an OPMODE computed from the output counts, 1 sends
        /// DisplayOpMode and, for modes 1 and 2, the floor limits, and 2 converts setpoints through
        /// AnaLinkLimits and drops the sync, outdoor and range sections; any other value sends no
        /// OPMODE section at all.
        /// </summary>
        private int m_SensorType;
        private int m_DisplayOpMode;
        private int m_AntiFrzTemp;
        private int m_HeatCycle;
        private int m_MaxFloorTemp;
        private int m_MinFloorTemp;
        /// <summary>
        /// Stored and saved as a plain integer under the WebType key, with no range check on load;
        /// RegWebServerType exposes it.
        /// </summary>
        private int m_wsType;
        private bool m_AntifreezeEnable;
        private bool m_HeatCycleEnable;

        /// <summary>
        /// A single signal counts as unassigned when it is null or its Fx_ID is negative, and that
        /// is the test HoldsConfig, Save and Transfer apply before using it.
        /// </summary>
        private Fx_Signal m_TemperaturSource;
        private Fx_Signal m_DataLinkSynk;
        private Fx_Signal m_OutDoorTemp;


        /// <summary>
        /// Normal and ES variants of each setpoint and adjust range; Save and Transfer emit the ES
        /// ones only when the matching ES-time signal is assigned.
        /// </summary>
        private int m_HeatSetTemp;
        private int m_HeatSetTempES;
        private TmpRange m_HeatAdjustRange;
        private TmpRange m_HeatAdjustRangeES;
        private Fx_Signal m_HeatStop;
        private Fx_Signal m_HeatEStime;
        /// <summary>
        /// Load appends one signal per heat-output or cool-output line, so a repeated key adds
        /// another entry rather than replacing the previous one.
        /// </summary>
        private List<Fx_Signal> m_HeatOutputs;
        private int m_CoolSetTemp;
        private int m_CoolSetTempES;
        private TmpRange m_CoolAdjustRange;
        private TmpRange m_CoolAdjustRangeES;
        private Fx_Signal m_CoolStop;
        private Fx_Signal m_CoolEStime;
        private List<Fx_Signal> m_CoolOutputs;


        #endregion

        #region Public Member
        public bool AntifreezeEnable
        {
            get { return m_AntifreezeEnable; }
            set { m_AntifreezeEnable = value; }
        }
        public bool HeatCycleEnable
        {
            get { return m_HeatCycleEnable; }
            set { m_HeatCycleEnable = value; }
        }
        public int MaxFloorTemp
        {
            get { return m_MaxFloorTemp; }
            set { m_MaxFloorTemp = value; }
        }
        public int MinFloorTemp
        {
            get { return m_MinFloorTemp; }
            set { m_MinFloorTemp = value; }
        }

        public int HeatSetTemp
        {
            get { return m_HeatSetTemp; }
            set { m_HeatSetTemp = value; }
        }
        public int HeatSetTempES
        {
            get { return m_HeatSetTempES; }
            set { m_HeatSetTempES = value; }
        }
        public int CoolSetTemp
        {
            get { return m_CoolSetTemp; }
            set { m_CoolSetTemp = value; }
        }
        public int CoolSetTempES
        {
            get { return m_CoolSetTempES; }
            set { m_CoolSetTempES = value; }
        }


        public int HeatCycle
        {
            get { return m_HeatCycle; }
            set { m_HeatCycle = value; }
        }


        public int RegWebServerType
        {
            get { return m_wsType; }
            set { m_wsType = value; }
        }

        public int SensorType
        {
            get { return m_SensorType; }
            set { m_SensorType = value; }
        }
        public int DisplayOpMode
        {
            get { return m_DisplayOpMode; }
            set { m_DisplayOpMode = value; }
        }
        public int AntiFrzTemp
        {
            get { return m_AntiFrzTemp; }
            set { m_AntiFrzTemp = value; }
        }
        public Fx_Signal TemperaturSource
        {
            get { return m_TemperaturSource; }
            set { m_TemperaturSource = value; }
        }
        public Fx_Signal DataLinkSynk
        {
            get { return m_DataLinkSynk; }
            set { m_DataLinkSynk = value; }
        }
        public Fx_Signal OutDoorTemp
        {
            get { return m_OutDoorTemp; }
            set { m_OutDoorTemp = value; }
        }

        public TmpRange HeatAdjustRange
        {
            get { return m_HeatAdjustRange; }
            set { m_HeatAdjustRange = value; }
        }

        public TmpRange HeatAdjustRangeES
        {
            get { return m_HeatAdjustRangeES; }
            set { m_HeatAdjustRangeES = value; }
        }
        public Fx_Signal HeatStop
        {
            get { return m_HeatStop; }
            set { m_HeatStop = value; }
        }
        public Fx_Signal HeatEStime
        {
            get { return m_HeatEStime; }
            set { m_HeatEStime = value; }
        }
        /// <summary>
        /// The output list setters replace the list object itself; Transfer for sensor type 0 and
        /// HasSignal read Count and Contains on these lists without a null test, so they expect a
        /// list to be set.
        /// </summary>
        public List<Fx_Signal> HeatOutputs
        {
            get { return m_HeatOutputs; }
            set { m_HeatOutputs = value; }
        }


        public TmpRange CoolAdjustRange
        {
            get { return m_CoolAdjustRange; }
            set { m_CoolAdjustRange = value; }
        }

        public TmpRange CoolAdjustRangeES
        {
            get { return m_CoolAdjustRangeES; }
            set { m_CoolAdjustRangeES = value; }
        }
        public Fx_Signal CoolStop
        {
            get { return m_CoolStop; }
            set { m_CoolStop = value; }
        }

        public Fx_Signal CoolEStime
        {
            get { return m_CoolEStime; }
            set { m_CoolEStime = value; }
        }

        public List<Fx_Signal> CoolOutputs
        {
            get { return m_CoolOutputs; }
            set { m_CoolOutputs = value; }
        }
        #endregion

        /// <summary>
        /// Shared parse target for every signal key in Load; ParseConfig receives it by ref, and
        /// whatever it refers to after a successful call is what gets stored in the target.
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal();
        /// <summary>
        /// Gives every reference member a fresh object, so Save, Transfer and HasSignal can
        /// dereference the signals, ranges and lists of a new instance directly; the numeric
        /// defaults are written unchanged by Save and, unless SensorType is 2, by Transfer.
        /// </summary>
        public Fx_TempControl()
        {
            m_AntifreezeEnable = false;
            m_HeatCycleEnable = false;
            m_HeatCycle = 1;
            m_SensorType = 0;
            m_DisplayOpMode = 0;
            // This default sits below the cap of 250 that Load applies when the same setting is
            // read from text.
            m_AntiFrzTemp = 50;
            m_MinFloorTemp = 100;
            m_MaxFloorTemp = 150;
            m_TemperaturSource = new Fx_Signal();
            m_OutDoorTemp = new Fx_Signal();
            m_DataLinkSynk = new Fx_Signal();
            m_wsType = 0;


            // heat 
            m_HeatAdjustRange = new TmpRange();
            // All four setpoints start equal; Load overwrites each one only when its key is
            // present and parses, so text with no Heat_SP_ES line keeps this value.
            m_HeatSetTemp = 220;

            m_HeatAdjustRangeES = new TmpRange();
            m_HeatSetTempES = 220;

            m_HeatStop = new Fx_Signal();
            m_HeatEStime = new Fx_Signal();
            m_HeatOutputs = new List<Fx_Signal>();

            // cool 
            m_CoolAdjustRange = new TmpRange();
            m_CoolSetTemp = 220;

            m_CoolAdjustRangeES = new TmpRange();
            m_CoolSetTempES = 220;

            m_CoolStop = new Fx_Signal();
            m_CoolEStime = new Fx_Signal();
            m_CoolOutputs = new List<Fx_Signal>();

        }

        #region ControlConfigLoading
        /// <summary>
        /// Returns false for a null Tmp; otherwise returns true as soon as one of the six single
        /// signals tested has Fx_ID &gt;= 0 or either output list is non-empty. DataLinkSynk and
        /// all numeric settings are outside the test, so a control with only a sync signal and
        /// changed setpoints still returns false.
        /// </summary>
        public bool HoldsConfig(Fx_TempControl Tmp)
        {

            if (Tmp != null)
            {

                // Every clause has to hold for the false branch; for example, one heat output with
                // all signals at Fx_ID -1 fails the HeatOutputs clause, so the method returns
                // true.
                if ((Tmp.OutDoorTemp == null || Tmp.OutDoorTemp.Fx_ID < 0) &&
                    (Tmp.TemperaturSource == null || Tmp.TemperaturSource.Fx_ID < 0)  &&
                    (Tmp.HeatStop == null || Tmp.HeatStop.Fx_ID < 0)  &&
                    (Tmp.HeatEStime == null || Tmp.HeatEStime.Fx_ID < 0)  &&     
                    (Tmp.HeatOutputs == null || Tmp.HeatOutputs.Count <= 0) && 
                    (Tmp.CoolStop == null || Tmp.CoolStop.Fx_ID < 0) &&
                    (Tmp.CoolEStime == null || Tmp.CoolEStime.Fx_ID < 0)  &&
                    (Tmp.CoolOutputs == null || Tmp.CoolOutputs.Count <= 0))
                     return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks for fxs in this instance's own fields, not in a passed-in control: list membership
        /// goes through List.Contains, which uses Fx_Signal equality, and single signals count as a
        /// match when CompareTo returns 0.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool bHOut = m_HeatOutputs.Contains(fxs);
            bool bCOut = m_CoolOutputs.Contains(fxs);
            // All nine checks are evaluated before being combined, so every single-signal field of
            // this instance must be non-null when the method is called.
            bool bTmpSrc = m_TemperaturSource.CompareTo(fxs) == 0;
            bool bDLsync = m_DataLinkSynk.CompareTo(fxs) == 0;
            bool bOutdoor = m_OutDoorTemp.CompareTo(fxs) == 0;

            bool bha = m_HeatStop.CompareTo(fxs) == 0;
            bool bhe = m_HeatEStime.CompareTo(fxs) == 0;
            bool bca = m_CoolStop.CompareTo(fxs) == 0;
            bool bce = m_CoolEStime.CompareTo(fxs) == 0;


            return  bHOut || bCOut  || bTmpSrc   || bDLsync || bOutdoor || bha || bhe || bca || bce;
        }

        /// <summary>
        /// Applies one parsed line to Tmp, with ToParse[0] as the key and ToParse[1] as the value.
        /// Numeric values that fail conversion leave the old value in place and are reported
        /// through ConfigLog.LogThis with the class name, key and raw text; the two boolean keys
        /// never log, and keys not listed below are ignored.
        /// </summary>
        public void Load(string[] ToParse, Fx_TempControl Tmp)
        {
            // the parsing is always token = value 
            // so the array will always be of size 2 
            // drop anything else
            if (ToParse.Length == 2)
            {
                string val = ToParse[1];
                // The key match is exact and case-sensitive, because a C# switch on a string
                // compares with ordinal equality.
                switch (ToParse[0])
                {
                    case cSensorType:
                        try
                        {
                            // Convert.ToInt32 throws on non-numeric or out-of-range text, which
                            // the catch turns into a log entry; a null string gives 0 instead,
                            // with no log.
                            Tmp.SensorType = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cSensorType, val);
                        }
                        break;
                    case c_webServerType:
                        try
                        {
                            // Writes the private field directly, which has the same effect as
                            // setting RegWebServerType.
                            Tmp.m_wsType = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", c_webServerType, val);
                        }
                        break;
                    case cHeatSetpoint:
                        try
                        {
                            Tmp.HeatSetTemp = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatSetpoint, val);
                        }
                        break;
                    case cHeatSetpointES:
                        try
                        {
                            Tmp.HeatSetTempES = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatSetpointES, val);
                        }
                        break;
                    case cCoolSetpoint:
                        try
                        {
                            Tmp.CoolSetTemp = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolSetpoint, val);
                        }
                        break;
                    case cCoolSetpointES:
                        try
                        {
                            Tmp.CoolSetTempES = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolSetpointES, val);
                        }
                        break;
                    case cHeatCycleEnable:
                        // Only the exact strings "1" and "True" set the flag; "0", "true", "False"
                        // and anything else clear it, which matches the 1 or 0 that Save writes.
                        Tmp.HeatCycleEnable = (val == "1") ? true : (val == "True");
                        break;
                    case cHeatCycle:
                        try
                        {
                            Tmp.HeatCycle = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatCycle, val);
                        }
                        break;
                    case cMinFlortmp:
                        try
                        {
                            Tmp.MinFloorTemp = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cMinFlortmp, val);
                        }
                        break;

                    case cMaxFlortmp:
                        try
                        {
                            Tmp.MaxFloorTemp = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cMaxFlortmp, val);
                        }
                        break;

                    case cOpmode:
                        try
                        {
                            // Parsed as a 16-bit value, so text outside -32768..32767 is logged
                            // and the old mode kept even though the property itself is an int.
                            Tmp.DisplayOpMode = (short)Convert.ToInt16(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cOpmode, val);
                        }
                        break;
                    case cAntiFrzEnable:
                        Tmp.AntifreezeEnable =
                            (val == "1") ? true : 
                            (val == "True");
                        break;
                    case cAntiFrz:
                        try
                        {
                            // Parsed as 16-bit and capped at the top only: "300" becomes 250,
                            // "-40" passes through unchanged, and "40000" overflows Int16 and is
                            // logged.
                            int tmpfrz = Convert.ToInt16(val);

                            if (tmpfrz > 250)
                                tmpfrz = 250;

                            Tmp.AntiFrzTemp = tmpfrz;   
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cAntiFrz, val);
                        }
                        break;           

                    case cDisplay:
                        // When ParseConfig reports failure, the target's existing signal is left
                        // as it was and only the raw value is logged.
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.TemperaturSource = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cDisplay, val);
                        break;

                    case cDLsynch:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.DataLinkSynk = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cDLsynch, val);
                        break;
                    case cOutTempSens:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.OutDoorTemp = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cOutTempSens, val);
                        break;
                    case cHeatStop:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.HeatStop = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatStop, val);
                        break;
                    case cHeatTR:
                        // Range keys copy the target's current range, let TmpRange.Parse work on
                        // the whole ToParse array rather than just the value, and store the result
                        // back only on success.
                        TmpRange thtr = Tmp.HeatAdjustRange;
                        if (thtr.Parse(ToParse, ref thtr))
                            Tmp.HeatAdjustRange = thtr;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatTR, val);
                        break;
                    case cHeatEsTr:
                        TmpRange htresr = Tmp.HeatAdjustRangeES;
                        if (htresr.Parse(ToParse, ref htresr))
                            Tmp.HeatAdjustRangeES = htresr;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatEsTr, val);
                        break;
                    case cHeatEsTime:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.HeatEStime = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatEsTime, val);
                        break;
                    case cHeatOut:
                        // Load never clears the output lists, so loading the same text twice into
                        // one target lists every heat output twice.
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.HeatOutputs.Add(FxsParse);
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cHeatOut, val);
                        break;
                    case cCoolStop:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.CoolStop = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolStop, val);
                        break;
                    case cCoolTR:
                        TmpRange tctr = Tmp.CoolAdjustRange;
                        if (tctr.Parse(ToParse, ref tctr))
                            Tmp.CoolAdjustRange = tctr;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolTR, val);
                        break;
                    case cCoolEsTr:
                        TmpRange ctresr = Tmp.CoolAdjustRangeES;
                        if (ctresr.Parse(ToParse, ref ctresr))
                            Tmp.CoolAdjustRangeES = ctresr;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolEsTr, val);
                        break;
                    case cCoolEsTime:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.CoolEStime = FxsParse;
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolEsTime, val);
                        break;
                    case cCoolOut:
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            Tmp.CoolOutputs.Add(FxsParse);
                        else
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_TempControl", cCoolOut, val);
                        break;
                    // Unrecognised keys are dropped without a log entry.
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Serialises Tmp as key=value lines for Load to read back, or returns an empty string when
        /// Tmp is null. The ES time, ES range and ES setpoint are written as a group only when the
        /// ES-time signal is assigned, so without it a reload keeps the target's existing ES
        /// values.
        /// </summary>
        public string Save(Fx_TempControl Tmp)
        {
            string cfgTmpInfo = "";
            if (Tmp != null)
            {
                // The text from getCfgString becomes the value that Load later hands to
                // ParseConfig for this key.
                if (Tmp.TemperaturSource != null && Tmp.TemperaturSource.Fx_ID >= 0)
                    cfgTmpInfo += cDisplay + eq + Tmp.TemperaturSource.getCfgString(Tmp.TemperaturSource) + CrLf;

                if (Tmp.DataLinkSynk != null && Tmp.DataLinkSynk.Fx_ID >= 0)
                    cfgTmpInfo += cDLsynch + eq + Tmp.DataLinkSynk.getCfgString(Tmp.DataLinkSynk) + CrLf;

                // SensorType, WebType, OpMode and both floor limits are written unconditionally,
                // so a reload restores them even for sensor types whose Transfer output leaves
                // them out.
                cfgTmpInfo += cSensorType + eq + Tmp.m_SensorType.ToString() + CrLf;

                cfgTmpInfo += c_webServerType + eq + Tmp.m_wsType.ToString() + CrLf;

                cfgTmpInfo += cOpmode + eq + Tmp.DisplayOpMode.ToString() + CrLf;
                cfgTmpInfo += cMinFlortmp + eq + Tmp.m_MinFloorTemp.ToString() + CrLf;
                cfgTmpInfo += cMaxFlortmp + eq + Tmp.m_MaxFloorTemp.ToString() + CrLf;
  
                if (Tmp.OutDoorTemp != null && Tmp.OutDoorTemp.Fx_ID >= 0)
                    cfgTmpInfo += cOutTempSens + eq + Tmp.OutDoorTemp.getCfgString(Tmp.OutDoorTemp) + CrLf;

                if (Tmp.HeatOutputs != null && Tmp.HeatOutputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in Tmp.HeatOutputs)
                    {
                        cfgTmpInfo += cHeatOut + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                // No CrLf is added after a range line here, so any line break separating it from
                // the next key comes from TmpRange.Save.
                if (Tmp.HeatAdjustRange != null)
                    cfgTmpInfo += cHeatTR + eq + Tmp.HeatAdjustRange.Save(Tmp.HeatAdjustRange);

                cfgTmpInfo += cHeatSetpoint + eq + Tmp.m_HeatSetTemp.ToString() + CrLf;

                if (Tmp.HeatStop != null && Tmp.HeatStop.Fx_ID >= 0)
                    cfgTmpInfo += cHeatStop + eq + Tmp.HeatStop.getCfgString(Tmp.HeatStop) + CrLf;

                // The ES range and ES setpoint are written inside this block after the ES-time
                // line; Load itself accepts the keys in any order.
                if (Tmp.HeatEStime != null && Tmp.HeatEStime.Fx_ID >= 0)
                {
                    cfgTmpInfo += cHeatEsTime + eq + Tmp.HeatEStime.getCfgString(Tmp.HeatEStime) + CrLf;

                    if (Tmp.HeatAdjustRangeES != null)
                        cfgTmpInfo += cHeatEsTr + eq + Tmp.HeatAdjustRangeES.Save(Tmp.HeatAdjustRangeES);

                    cfgTmpInfo += cHeatSetpointES + eq + Tmp.m_HeatSetTempES.ToString() + CrLf; 
                }
                // Both enable flags are written as 1 or 0, the form Load's "1" test reads back as
                // true and false.
                if (Tmp.m_AntifreezeEnable)
                    cfgTmpInfo += cAntiFrzEnable + eq + "1" + CrLf;
                else
                    cfgTmpInfo += cAntiFrzEnable + eq + "0" + CrLf;
  
                cfgTmpInfo += cAntiFrz + eq + Tmp.AntiFrzTemp.ToString() + CrLf;

                if (Tmp.m_HeatCycleEnable)
                    cfgTmpInfo += cHeatCycleEnable + eq + "1" + CrLf;
                else
                    cfgTmpInfo += cHeatCycleEnable + eq + "0" + CrLf;
                cfgTmpInfo += cHeatCycle + eq + Tmp.m_HeatCycle.ToString() + CrLf;

                // One Cool_Out line per output in list order; Load appends them in the same order,
                // so a save and reload keeps the order.
                if (Tmp.CoolOutputs != null && Tmp.CoolOutputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in Tmp.CoolOutputs)
                    {
                        cfgTmpInfo += cCoolOut + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }

                if (Tmp.CoolAdjustRange != null)
                    cfgTmpInfo += cCoolTR + eq + Tmp.CoolAdjustRange.Save(Tmp.CoolAdjustRange);

                cfgTmpInfo += cCoolSetpoint + eq + Tmp.m_CoolSetTemp.ToString() + CrLf;

                if (Tmp.CoolStop != null && Tmp.CoolStop.Fx_ID >= 0)
                    cfgTmpInfo += cCoolStop + eq + Tmp.CoolStop.getCfgString(Tmp.CoolStop) + CrLf;

                if (Tmp.CoolEStime != null && Tmp.CoolEStime.Fx_ID >= 0)
                {
                    cfgTmpInfo += cCoolEsTime + eq + Tmp.CoolEStime.getCfgString(Tmp.CoolEStime) + CrLf;

                    if (Tmp.CoolAdjustRangeES != null)
                        cfgTmpInfo += cCoolEsTr + eq + Tmp.CoolAdjustRangeES.Save(Tmp.CoolAdjustRangeES);

                    cfgTmpInfo += cCoolSetpointES + eq + Tmp.m_CoolSetTempES.ToString() + CrLf; 
                }
            }
            return cfgTmpInfo;
        }

        /// <summary>
        /// Builds the bracketed transfer block for Tmp, or an empty string when Tmp is null; each
        /// section is a \t[NAME] line, a tab-indented body and a \t[END NAME] line. The heat and
        /// cool setpoint sections always appear, and every other section depends on SensorType, on
        /// assigned signals or on the enable flags.
        /// </summary>
        public string Transfer(Fx_TempControl Tmp)
        {
            StringBuilder transferTmpInfo = new StringBuilder();
            if (Tmp != null)
            {

                // Values to send for the setpoints and antifreeze temperature; they start as the
                // stored numbers and are replaced only for SensorType 2, and the later sections
                // read these locals rather than the properties.
                int iExtHeatTemp,iFrzTemp, iExtHetEs, iExtCoolTemp, iExtCoolES;

                iExtHeatTemp = Tmp.HeatSetTemp;
                iFrzTemp = Tmp.AntiFrzTemp;
                iExtHetEs = Tmp.HeatSetTempES;
                iExtCoolTemp = Tmp.CoolSetTemp;
                iExtCoolES = Tmp.CoolSetTempES;

                // Sensor type 2 is the only case that rewrites the values to send; every other
                // type sends the stored numbers unchanged.
                if (Tmp.m_SensorType == 2)
                {
                    SignalConfig sc = SignalConfig.GetInstance();

                    int Bus = 0, Adress = 0, Datalink = 0;
                    string Name = "";
                    // Fills bus, address, datalink and name from the SignalConfig singleton for
                    // the temperature source's Fx_ID; the three numbers then select how
                    // ConvertLimitToAnalinkValue converts each value.
                    sc.Get_SignalParams(Tmp.TemperaturSource.Fx_ID, ref Bus, ref Adress, ref Datalink, ref Name);

                    AnaLinkLimits AnaLimits = new AnaLinkLimits();

                    // All five values go through the same bus, address and datalink, so they all
                    // follow the temperature source's conversion.
                    iFrzTemp = AnaLimits.ConvertLimitToAnalinkValue(Datalink, Bus, Adress, Tmp.AntiFrzTemp);

                    iExtHeatTemp = AnaLimits.ConvertLimitToAnalinkValue(Datalink, Bus, Adress, Tmp.HeatSetTemp);
                    iExtHetEs = AnaLimits.ConvertLimitToAnalinkValue(Datalink, Bus, Adress, Tmp.HeatSetTempES);

                    iExtCoolTemp = AnaLimits.ConvertLimitToAnalinkValue(Datalink, Bus, Adress, Tmp.CoolSetTemp);
                    iExtCoolES = AnaLimits.ConvertLimitToAnalinkValue(Datalink, Bus, Adress, Tmp.CoolSetTempES);
                }

                // The DATALINK section is sent for any sensor type when a source is assigned; no
                // CrLf is appended to its body, so the line ends with whatever getTransferString
                // returns.
                if (Tmp.TemperaturSource != null && Tmp.TemperaturSource.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[DATALINK]\r\n");
                    transferTmpInfo.Append(tab + Tmp.TemperaturSource.getTransferString(Tmp.TemperaturSource));
                    transferTmpInfo.Append("\t[END DATALINK]\r\n");
                }

                // The sync section is left out for sensor type 2 even when a sync signal is
                // assigned.
                if (Tmp.m_SensorType != 2 && Tmp.DataLinkSynk != null && Tmp.DataLinkSynk.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[DATALINK SYNC]\r\n");
                    transferTmpInfo.Append(tab + Tmp.DataLinkSynk.getTransferString(Tmp.DataLinkSynk));
                    transferTmpInfo.Append("\t[END DATALINK SYNC]\r\n");
                }

                {
                    // For sensor type 0 the mode comes from the output counts rather than from
                    // DisplayOpMode; for example, two heat outputs, no cool outputs and antifreeze
                    // on give GetOpusMode's heat-plus-antifreeze value.
                    if (Tmp.m_SensorType == 0)
                    {
                        int iNoEndp = Tmp.CoolOutputs.Count;
                        int iNoHetp = Tmp.HeatOutputs.Count;
                        // The heat count is passed first and the cool count second, matching
                        // GetOpusMode's parameter order.
                        int opusMode = GetOpusMode(iNoHetp, iNoEndp, Tmp.AntifreezeEnable);

                        transferTmpInfo.Append("\t[OPMODE]\r\n");
                        transferTmpInfo.Append(tab + opusMode.ToString() + CrLf);
                        transferTmpInfo.Append("\t[END OPMODE]\r\n");
                    }
                }

                // Sensor type 1 sends DisplayOpMode as stored; modes 1 and 2 add the same min and
                // max floor sections, and any other mode sends only OPMODE.
                if (Tmp.m_SensorType == 1)
                {
                    transferTmpInfo.Append("\t[OPMODE]\r\n");
                    transferTmpInfo.Append(tab + Tmp.DisplayOpMode.ToString() + CrLf);
                    transferTmpInfo.Append("\t[END OPMODE]\r\n");
                    if (Tmp.DisplayOpMode == 1)
                    {
                        transferTmpInfo.Append("\t[MINFLOORTEMP]\r\n");
                        transferTmpInfo.Append(tab + Tmp.MinFloorTemp.ToString() + CrLf);
                        transferTmpInfo.Append("\t[END MINFLOORTEMP]\r\n");
                        transferTmpInfo.Append("\t[MAXFLOORTEMP]\r\n");
                        transferTmpInfo.Append(tab + Tmp.MaxFloorTemp.ToString() + CrLf);
                        transferTmpInfo.Append("\t[END MAXFLOORTEMP]\r\n");
                    }
                    if (Tmp.DisplayOpMode == 2)
                    {
                        transferTmpInfo.Append("\t[MINFLOORTEMP]\r\n");
                        transferTmpInfo.Append(tab + Tmp.MinFloorTemp.ToString() + CrLf);
                        transferTmpInfo.Append("\t[END MINFLOORTEMP]\r\n");
                        transferTmpInfo.Append("\t[MAXFLOORTEMP]\r\n");
                        transferTmpInfo.Append(tab + Tmp.MaxFloorTemp.ToString() + CrLf);
                        transferTmpInfo.Append("\t[END MAXFLOORTEMP]\r\n");
                    }
                }

                // The outdoor sensor follows the same rule as sync: it is sent only when assigned
                // and the sensor type is not 2.
                if (Tmp.OutDoorTemp != null && Tmp.OutDoorTemp.Fx_ID >= 0 && Tmp.m_SensorType != 2)
                {
                    transferTmpInfo.Append("\t[OUTDOOR SENSOR]\r\n");
                    transferTmpInfo.Append(tab + Tmp.OutDoorTemp.getTransferString(Tmp.OutDoorTemp));
                    transferTmpInfo.Append("\t[END OUTDOOR SENSOR]\r\n");
                }

                // All heat outputs share one section, with one tab-indented transfer string per
                // signal.
                if (Tmp.HeatOutputs != null && Tmp.HeatOutputs.Count > 0)
                {
                    transferTmpInfo.Append("\t[HEAT OUTPUT]\r\n");
                    foreach (Fx_Signal fxs in Tmp.HeatOutputs)
                    {
                        transferTmpInfo.Append(tab + fxs.getTransferString(fxs));
                    }
                    transferTmpInfo.Append("\t[END HEAT OUTPUT]\r\n");
                }


                // The normal heat range is sent whatever its valid flag says, whereas the cool
                // range and both ES ranges also need valid to be true.
                if (Tmp.m_SensorType != 2) // Analink are in mA not temp ranges
                {
                    transferTmpInfo.Append("\t[HEAT TEMPRANGE]\r\n");
                    transferTmpInfo.Append(tab + Tmp.HeatAdjustRange.Transfer(Tmp.HeatAdjustRange));
                    transferTmpInfo.Append("\t[END HEAT TEMPRANGE]\r\n");
                }

                // The setpoint section always appears, carrying the converted value for sensor
                // type 2; with sensor type 0 and the constructor defaults, its body is a tab
                // followed by 220.
                transferTmpInfo.Append("\t[HEAT SETPOINT]\r\n");
                transferTmpInfo.Append(tab + iExtHeatTemp.ToString() + CrLf);
                transferTmpInfo.Append("\t[END HEAT SETPOINT]\r\n");


                if (Tmp.HeatStop != null && Tmp.HeatStop.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[HEAT STOP]\r\n");
                    transferTmpInfo.Append(tab + Tmp.HeatStop.getTransferString(Tmp.HeatStop));
                    transferTmpInfo.Append("\t[END HEAT STOP]\r\n");
                }

                if (Tmp.HeatEStime != null && Tmp.HeatEStime.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[HEAT ES ONOFF]\r\n");
                    transferTmpInfo.Append(tab + Tmp.HeatEStime.getTransferString(Tmp.HeatEStime));
                    transferTmpInfo.Append("\t[END HEAT ES ONOFF]\r\n");

                    // The ES range needs a non-null range, its valid flag set and a sensor type
                    // other than 2, while the ES setpoint after it is sent whenever the ES-time
                    // signal is assigned.
                    if (Tmp.HeatAdjustRangeES != null && Tmp.HeatAdjustRangeES.valid && Tmp.m_SensorType != 2)
                    {
                        transferTmpInfo.Append("\t[HEAT ES TEMPRANGE]\r\n");
                        transferTmpInfo.Append(tab + Tmp.HeatAdjustRangeES.Transfer(Tmp.HeatAdjustRangeES));
                        transferTmpInfo.Append("\t[END HEAT ES TEMPRANGE]\r\n");
                    }

                    transferTmpInfo.Append("\t[HEAT ES SETPOINT]\r\n");
                    transferTmpInfo.Append(tab + iExtHetEs.ToString() + CrLf);
                    transferTmpInfo.Append("\t[END HEAT ES SETPOINT]\r\n");
                }

                // The antifreeze value is sent only when enabled; for sensor type 0 the same flag
                // also feeds GetOpusMode.
                if (Tmp.AntifreezeEnable)
                {
                transferTmpInfo.Append("\t[ANTIFREEZE TEMP]\r\n");
                transferTmpInfo.Append(tab + iFrzTemp.ToString() + CrLf);
                transferTmpInfo.Append("\t[END ANTIFREEZE TEMP]\r\n");
                }

                // The heat cycle is sent only when enabled and is never converted, whatever the
                // sensor type.
                if (Tmp.HeatCycleEnable)
                {

                    transferTmpInfo.Append("\t[HEATCYCLE]\r\n");
                    transferTmpInfo.Append(tab + Tmp.m_HeatCycle.ToString() + CrLf);
                    transferTmpInfo.Append("\t[END HEATCYCLE]\r\n");
                }
                if (Tmp.CoolOutputs != null && Tmp.CoolOutputs.Count > 0)
                {
                    transferTmpInfo.Append("\t[COOL OUTPUT]\r\n");
                    foreach (Fx_Signal fxs in Tmp.CoolOutputs)
                    {
                        transferTmpInfo.Append(tab + fxs.getTransferString(fxs));
                    }
                    transferTmpInfo.Append("\t[END COOL OUTPUT]\r\n");
                }

                // The cool range needs valid set and a sensor type other than 2; the cool setpoint
                // after it is sent unconditionally.
                if (Tmp.CoolAdjustRange.valid && Tmp.m_SensorType != 2)
                {
                    transferTmpInfo.Append("\t[COOL TEMPRANGE]\r\n");
                    transferTmpInfo.Append(tab + Tmp.CoolAdjustRange.Transfer(Tmp.CoolAdjustRange));
                    transferTmpInfo.Append("\t[END COOL TEMPRANGE]\r\n");
                }

                transferTmpInfo.Append("\t[COOL SETPOINT]\r\n");
                transferTmpInfo.Append(tab+iExtCoolTemp.ToString() + CrLf);
                transferTmpInfo.Append("\t[END COOL SETPOINT]\r\n");

                if (Tmp.CoolStop != null && Tmp.CoolStop.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[COOL STOP]\r\n");
                    transferTmpInfo.Append(tab + Tmp.CoolStop.getTransferString(Tmp.CoolStop));
                    transferTmpInfo.Append("\t[END COOL STOP]\r\n");
                }

                if (Tmp.CoolEStime != null && Tmp.CoolEStime.Fx_ID >= 0)
                {
                    transferTmpInfo.Append("\t[COOL ES ONOFF]\r\n");
                    transferTmpInfo.Append(tab + Tmp.CoolEStime.getTransferString(Tmp.CoolEStime));
                    transferTmpInfo.Append("\t[END COOL ES ONOFF]\r\n");

                    // Same test as the heat ES range: the valid flag set and a sensor type other
                    // than 2.
                    if (Tmp.CoolAdjustRangeES.valid && Tmp.m_SensorType != 2)
                    {
                        transferTmpInfo.Append("\t[COOL ES TEMPRANGE]\r\n");
                        transferTmpInfo.Append(tab + Tmp.CoolAdjustRangeES.Transfer(Tmp.CoolAdjustRangeES));
                        transferTmpInfo.Append("\t[END COOL ES TEMPRANGE]\r\n");
                    }
                    transferTmpInfo.Append("\t[COOL ES SETPOINT]\r\n");
                    transferTmpInfo.Append(tab + iExtCoolES.ToString() + CrLf);
                    transferTmpInfo.Append("\t[END COOL ES SETPOINT]\r\n");
                }

            }
            return transferTmpInfo.ToString();
        }


	
        #endregion
        // determine the opus mode based on numbers heat, cool and AntiFrz
        // 0 = heat
        // 1 = heat + A/F
        // 2 = cool
        // 3 = Both
        // 4 = both + A/F
        private int GetOpusMode(int NoHeat, int NoCool, bool AntiFrz)
        {
            // Cases are tested in order and the first match returns: two positive counts choose
            // between the combined modes by AntiFrz, heat only chooses between the two heat modes,
            // and cool only returns 2.
            if (NoHeat > 0 && NoCool > 0)
                if (AntiFrz)
                    return (int)ThermostatEnums.ThermMode_e.OPUS_HCAF;

            if (NoHeat > 0 && NoCool > 0 && !AntiFrz)
                return (int)ThermostatEnums.ThermMode_e.OPUS_HC;


            if (NoHeat > 0 && NoCool == 0)
                if (AntiFrz)
                    return (int)ThermostatEnums.ThermMode_e.OPUS_HAF;

            if (NoHeat > 0 && NoCool == 0 && !AntiFrz)
                return (int)ThermostatEnums.ThermMode_e.OPUS_HEAT;


            // Cool-only ignores the antifreeze flag, so 0 heat, 3 cool and AntiFrz true still
            // return 2.
            if (NoHeat == 0 && NoCool > 0)
                return 2; // fcu

            // Reached only when both counts are 0, since list counts are never negative, so a
            // control with no outputs is reported as heat mode even with antifreeze on.
            return 0; // default heat
        }


    }
}
