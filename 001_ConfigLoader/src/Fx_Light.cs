/*
 * Holds one light function's settings and converts them between three forms: key=value pairs read
 * one at a time by Load, the same keys written back by Save, and the tab-indented bracketed blocks
 * Transfer builds for the controller. Load, HoldsConfig, Save and Transfer all act on the Fx_Light
 * passed as Tmp rather than on the instance they are called on, while HasSignal looks at this
 * instance. Signal values go through FxsParse.ParseConfig and SignalList, which maps each list key
 * to its list. Numeric keys are parsed as Int32 and written back as decimal text. A lux input
 * counts as set only when its Fx_ID is zero or more.
 */
using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    /// stores the data for a complete on/off light function record: on/off inputs, automatic
    /// override inputs, a lux input with on and off levels, PIR inputs with an off delay, watch
    /// (real time) functions and the outputs
    /// </summary>
    public class Fx_Light
    {
        //control characters
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String eq = "=";

        // configuration file keys, as Fx_Dimmer writes them
        private const String c_OnOff = "ONOFF";
        private const String c_OutPuts = "OUTPUTS";
        private const String c_AutoOverride = "OVERRIDE";
        private const String c_PirIn = "PIR IN";
        private const String c_PirDelay = "PIRdelay";
        private const String c_PirSwOn = "PirSwOn";
        private const String c_WatchIn = "WATCH IN";
        private const String c_LuxIn = "LUX IN";
        private const String c_LUXon = "OnLevel";
        private const String c_LUXoff = "OffLevel";
        private const String c_LuxScf = "LUXscale";
        private const String c_LuxMinR = "LUXmin";
        private const String c_LuxMaxR = "LUXmax";

        protected List<Fx_Signal> m_Inputs;
        protected List<Fx_Signal> m_AutoOverride;
        protected List<Fx_Signal> m_PirInputs;
        protected List<Fx_Signal> m_RealTimeSignals;
        protected List<Fx_Signal> m_Outputs;
        protected Fx_Signal m_LuxInput;
        protected int m_PirOffDelay;
        protected int m_PirSwitchOn;
        protected int m_LuxOnLevel;
        protected int m_LuxOffLevel;
        protected int m_LuxScalefactor;
        protected int m_LuxMinRange;
        protected int m_LuxMaxRange;

        public List<Fx_Signal> Inputs { get { return m_Inputs; } set { m_Inputs = value; } }
        public List<Fx_Signal> AutoOverride { get { return m_AutoOverride; } set { m_AutoOverride = value; } }
        public List<Fx_Signal> PirInputs { get { return m_PirInputs; } set { m_PirInputs = value; } }
        public List<Fx_Signal> RealTimeSignals { get { return m_RealTimeSignals; } set { m_RealTimeSignals = value; } }
        public List<Fx_Signal> Outputs { get { return m_Outputs; } set { m_Outputs = value; } }
        public Fx_Signal LuxInput { get { return m_LuxInput; } set { m_LuxInput = value; } }
        public int PirOffDelay { get { return m_PirOffDelay; } set { m_PirOffDelay = value; } }
        public int PirSwitchOn { get { return m_PirSwitchOn; } set { m_PirSwitchOn = value; } }
        public int LuxOnLevel { get { return m_LuxOnLevel; } set { m_LuxOnLevel = value; } }
        public int LuxOffLevel { get { return m_LuxOffLevel; } set { m_LuxOffLevel = value; } }
        public int LuxScalefactor { get { return m_LuxScalefactor; } set { m_LuxScalefactor = value; } }
        public int LuxMinRange { get { return m_LuxMinRange; } set { m_LuxMinRange = value; } }
        public int LuxMaxRange { get { return m_LuxMaxRange; } set { m_LuxMaxRange = value; } }

        Fx_Signal FxsParse = new Fx_Signal();

        /// <summary>
        /// Defaults as in Fx_Dimmer; an unset lux input has Fx_ID -1.
        /// </summary>
        public Fx_Light()
        {
            m_Inputs = new List<Fx_Signal>();
            m_AutoOverride = new List<Fx_Signal>();
            m_PirInputs = new List<Fx_Signal>();
            m_RealTimeSignals = new List<Fx_Signal>();
            m_Outputs = new List<Fx_Signal>();
            m_LuxInput = new Fx_Signal();
            // PIR delay and switch-on start at zero, so Save writes PirSwOn=0 and PirDelay=0 for a
            // light that was never loaded.
            m_PirOffDelay = 0;
            m_PirSwitchOn = 0;
            // Lux levels and range are stored as entered; only Transfer converts the on and off
            // levels, through AnaLinkLimits with the scale factor and range.
            m_LuxOnLevel = 300;
            m_LuxOffLevel = 500;
            m_LuxScalefactor = 2;
            m_LuxMinRange = 5;
            m_LuxMaxRange = 300000;
        }

        /// <summary>
        /// shows whether any signals are in this config
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            // Each list is searched with List.Contains, so matching follows Fx_Signal's equality,
            // and the lux input matches when CompareTo returns zero.
            return m_Inputs.Contains(fxs) || m_AutoOverride.Contains(fxs) || m_PirInputs.Contains(fxs) ||
                   m_RealTimeSignals.Contains(fxs) || m_Outputs.Contains(fxs) || (m_LuxInput.CompareTo(fxs) == 0);
        }

        /// <summary>
        /// called by the linked list search to see if this functions
        /// config exists and needs to send configs
        /// </summary>
        public bool HoldsConfig(Fx_Light Tmp)
        {
            // A record counts as configured only if a signal list has an entry or a lux input is
            // set, so a light with changed levels or delays but no signals returns false.
            return (Tmp != null) && ((Tmp.Inputs.Count > 0) || (Tmp.AutoOverride.Count > 0) || (Tmp.PirInputs.Count > 0) ||
                   (Tmp.RealTimeSignals.Count > 0) || (Tmp.Outputs.Count > 0) || (Tmp.LuxInput.Fx_ID >= 0));
        }

        /// <summary>
        /// load a single record map
        /// </summary>
        public void Load(String[] ToParse, Fx_Light Tmp)
        {
            // ToParse must be exactly key and value; any other element count is ignored with no
            // log entry.
            if (ToParse.Length != 2)
                return;

            String ParsedData = ToParse[1];
            String Field = ToParse[0];
            // Keys are matched case-sensitively, and an unknown key matches no case and is dropped
            // without a log entry.
            switch (Field)
            {
                case c_OnOff:
                case c_AutoOverride:
                case c_PirIn:
                case c_WatchIn:
                case c_OutPuts:
                case c_LuxIn:
                    // A parse failure is logged with key and raw value and nothing is stored. LUX
                    // IN replaces the single lux input, so with two LUX IN lines the last one
                    // wins. Every other signal key appends to its list, so repeated keys build the
                    // list in file order.
                    if (!FxsParse.ParseConfig(ParsedData, ref FxsParse))
                    {
                        ErrorHandler.ConfigLog.LogThis("Fx_Light", Field, ParsedData);
                    }
                    else if (Field == c_LuxIn)
                    {
                        Tmp.LuxInput = FxsParse;
                    }
                    else
                    {
                        SignalList(Tmp, Field).Add(FxsParse);
                    }
                    break;
                case c_PirDelay:
                case c_PirSwOn:
                case c_LUXon:
                case c_LUXoff:
                case c_LuxScf:
                case c_LuxMinR:
                case c_LuxMaxR:
                    int Value;
                    // TryParse rejects text such as "12a" or a value outside Int32 range such as
                    // "3000000000"; the error is logged and the field keeps its previous value,
                    // e.g. the default 300 for OnLevel.
                    if (!Int32.TryParse(ParsedData, out Value))
                    {
                        ErrorHandler.ConfigLog.LogThis("Fx_Light", Field, ParsedData);
                        break;
                    }
                    // This inner switch covers the same seven keys as the outer case labels, so a
                    // new numeric key must be added to both.
                    switch (Field)
                    {
                        case c_PirDelay: Tmp.PirOffDelay = Value; break;
                        case c_PirSwOn: Tmp.PirSwitchOn = Value; break;
                        case c_LUXon: Tmp.LuxOnLevel = Value; break;
                        case c_LUXoff: Tmp.LuxOffLevel = Value; break;
                        case c_LuxScf: Tmp.LuxScalefactor = Value; break;
                        case c_LuxMinR: Tmp.LuxMinRange = Value; break;
                        case c_LuxMaxR: Tmp.LuxMaxRange = Value; break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Any key other than the four named ones, OUTPUTS included, yields Outputs; LUX IN never
        /// reaches here because Load handles it first.
        /// </summary>
        private List<Fx_Signal> SignalList(Fx_Light Tmp, String Field)
        {
            switch (Field)
            {
                case c_OnOff: return Tmp.Inputs;
                case c_AutoOverride: return Tmp.AutoOverride;
                case c_PirIn: return Tmp.PirInputs;
                case c_WatchIn: return Tmp.RealTimeSignals;
                default: return Tmp.Outputs;
            }
        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        public String Save(Fx_Light Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // Scalar settings are written first and always, even with no signals. PirSwitchOn
                // is reduced to 0 or 1, so a stored 5 reloads as 1.
                ConfigLine += c_PirSwOn + eq + (Tmp.PirSwitchOn != 0 ? "1" : "0") + CrLf;
                ConfigLine += c_PirDelay + eq + Tmp.PirOffDelay.ToString() + CrLf;
                ConfigLine += c_LUXon + eq + Tmp.LuxOnLevel.ToString() + CrLf;
                ConfigLine += c_LUXoff + eq + Tmp.LuxOffLevel.ToString() + CrLf;
                ConfigLine += c_LuxMinR + eq + Tmp.LuxMinRange.ToString() + CrLf;
                ConfigLine += c_LuxMaxR + eq + Tmp.LuxMaxRange.ToString() + CrLf;
                ConfigLine += c_LuxScf + eq + Tmp.LuxScalefactor.ToString() + CrLf;
                // The lux line is left out while the input is unset, so a reload keeps the
                // constructor's default lux input.
                if (Tmp.LuxInput.Fx_ID >= 0)
                {
                    ConfigLine += c_LuxIn + eq + Tmp.LuxInput.getCfgString(Tmp.LuxInput) + CrLf;
                }
                // This array fixes the list order in the file; each signal becomes its own
                // KEY=value line, which Load appends back, so the order within each list survives
                // a save and reload.
                foreach (String Field in new String[] { c_OnOff, c_AutoOverride, c_PirIn, c_WatchIn, c_OutPuts })
                {
                    foreach (Fx_Signal Temp in SignalList(Tmp, Field))
                    {
                        ConfigLine += Field + eq + Temp.getCfgString(Temp) + CrLf;
                    }
                }
            }

            return ConfigLine;
        }

        /// <summary>
        /// generates the controller's transfer text, in the blocks the controller's light parser
        /// reads: [ONOFF], [OVERRIDE], [LUX IN] (levels converted to AnaLink values), [PIR IN],
        /// [WATCH] and [OUTPUT]; an empty list gives no block
        /// </summary>
        public String Transfer(Fx_Light Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // Blocks are written in the order the controller's parser reads them; a block
                // appears only when its list has entries, because TransferBlock returns empty text
                // otherwise.
                ConfigLine += TransferBlock("ONOFF", "", Tmp.Inputs);
                ConfigLine += TransferBlock("OVERRIDE", "", Tmp.AutoOverride);
                if (Tmp.LuxInput.Fx_ID >= 0)
                {
                    AnaLinkLimits analimit = new AnaLinkLimits();
                    // Both levels are converted with the same scale factor and range; the raw
                    // OnLevel and OffLevel values are not sent.
                    int aOnLevel = analimit.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor, Tmp.LuxMinRange, Tmp.LuxMaxRange, Tmp.LuxOnLevel);
                    int aOffLevel = analimit.ConvertLimitToAnalinkValue(Tmp.LuxScalefactor, Tmp.LuxMinRange, Tmp.LuxMaxRange, Tmp.LuxOffLevel);
                    // The head lines go between [LUX IN] and the lux signal: with converted values
                    // a and b the block starts tab[LUX IN]CrLf, tabONLEVEL=a CrLf, tabOFFLEVEL=b
                    // CrLf.
                    ConfigLine += TransferBlock("LUX IN", tab + "ONLEVEL=" + aOnLevel.ToString() + CrLf + tab + "OFFLEVEL=" + aOffLevel.ToString() + CrLf,
                                               new List<Fx_Signal> { Tmp.LuxInput });
                }
                if (Tmp.PirInputs.Count > 0)
                {
                    // The off delay and switch-on flag are sent only with at least one PIR input,
                    // and the flag is reduced to 0 or 1 as in Save.
                    ConfigLine += TransferBlock("PIR IN", tab + "OFF DELAY=" + Tmp.PirOffDelay.ToString() + CrLf + tab + "PIRSWON=" + (Tmp.PirSwitchOn != 0 ? "1" : "0") + CrLf,
                                               Tmp.PirInputs);
                }
                ConfigLine += TransferBlock("WATCH", "", Tmp.RealTimeSignals);
                ConfigLine += TransferBlock("OUTPUT", "", Tmp.Outputs);
            }

            return ConfigLine;
        }

        /// <summary>
        /// Frames a list between tab-indented [Tag] and [END Tag] lines, with Head placed after the
        /// opening tag. Each signal's transfer text gets a leading tab and no line break is added
        /// after it here. An empty list gives an empty string, and its head is dropped with it.
        /// </summary>
        private String TransferBlock(String Tag, String Head, List<Fx_Signal> Signals)
        {
            String Block = "";
            if (Signals.Count > 0)
            {
                Block += tab + "[" + Tag + "]" + CrLf + Head;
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
