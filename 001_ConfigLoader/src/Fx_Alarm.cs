using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    /// stores the data for a complete alarm function record
    /// </summary>
    public class Fx_Alarm
    {
        //control characters
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String slash = "\\";
        private const String eq = "=";

        private const String c_FlashTime = "FlashInterval";
        private const String c_ArmTime = "ArmTime";
        private const String c_SirenTime = "SirenTime";
        private const String c_SirenOnTime = "OnTime";
        private const String c_SirenOffTime = "OffTime";
        private const String c_FilterInput = "FilterInput";
        private const String c_FilterZoneInput = "FilterZoneInput";
        private const String c_AlarmStart = "AlarmStart";
        private const String c_ZoneStart = "ZoneStart";
        private const String c_SirenOut = "SirenOut";
        private const String c_StatusOut = "StatusOut";
        private const String c_BuzzerOut = "BuzzerOut";
        private const String c_OutFlash = "OutFlash";
        private const String c_AlarmIn = "AlarmIn";
        private const String c_ZoneIn = "ZoneIn";

        /// <summary>
        /// list of signals connected to the alarm panel and initiate an alarm
        /// </summary>
        protected List<Fx_Signal> m_AlarmInputs;
        /// <summary>
        /// list of signals connected to the alarm panel and initiate a zones alarm
        /// </summary>
        protected List<Fx_Signal> m_ZoneAlarmInputs;
        /// <summary>
        /// list of outputs that toggle channels during an alarm
        /// </summary>
        protected List<Fx_Signal> m_AlarmFlashOutputs;

        /// <summary>
        /// input, when high, the system is in armouring mode where alarm inputs are not served
        /// </summary>
        protected Fx_Signal m_AlarmStartInput;
        /// <summary>
        /// input, when high, the system is in zones alarm input armouring state where zone panel inputs are not served
        /// </summary>
        protected Fx_Signal m_ZoneStartInput;

        /// <summary>
        /// the siren output. This is modulated in bells mode or held on in continuous mode
        /// </summary>
        protected Fx_Signal m_SirenOutput;
        /// <summary>
        /// tells the panel of the alarm state and is high during the alarm sequence
        /// </summary>
        protected Fx_Signal m_StatusOutput;
        /// <summary>
        /// this output outputs a tone at a specified interval during an alarm
        /// </summary>
        protected Fx_Signal m_BuzzerOutput;

        /// <summary>
        /// the amount of time before the panel inputs are served, in seconds
        /// </summary>
        protected int m_ArmouringTime;
        /// <summary>
        /// time for which the siren output operates, in seconds
        /// </summary>
        protected int m_SirenTime;
        /// <summary>
        /// the output channels are serviced at this interval to give a flashing light effect
        /// in milliseconds
        /// </summary>
        protected int m_StressFlashInterval;
        /// <summary>
        /// how many times this signal should change channel state to initiate an alarm
        /// This fitler is applied to boxes inputs
        /// </summary>
        protected int m_IntruderAlarmInputFilter;
        /// <summary>
        /// how many times this signal should change channel state to initiate an alarm
        /// This filter is applied to zone panels inputs
        /// </summary>
        protected int m_IntruderZoneAlarmInputFilter;

        /// <summary>
        /// this is the on time for the siren in seconds during continuous bell mode
        /// </summary>
        protected int m_SirenOnTime;
        /// <summary>
        /// this is the off time for the siren in seconds during continuous bell mode
        /// </summary>
        protected int m_SirenOffTime;

        /// <summary>
        /// list of signals connected to the alarm panel and initiate an alarm
        /// </summary>
        public List<Fx_Signal> AlarmInputs { get { return m_AlarmInputs; } set { m_AlarmInputs = value; } }

        /// <summary>
        /// list of signals connected to the alarm panel and initiate a zones alarm
        /// </summary>
        public List<Fx_Signal> ZoneAlarmInputs { get { return m_ZoneAlarmInputs; } set { m_ZoneAlarmInputs = value; } }

        /// <summary>
        /// list of outputs that toggle channels during an alarm
        /// </summary>
        public List<Fx_Signal> AlarmFlashOutputs { get { return m_AlarmFlashOutputs; } set { m_AlarmFlashOutputs = value; } }

        /// <summary>
        /// input, when high, the system is in armouring mode where alarm inputs are not served
        /// </summary>
        public Fx_Signal AlarmStartInput { get { return m_AlarmStartInput; } set { m_AlarmStartInput = value; } }
        /// <summary>
        /// input, when high, the system is in zones alarm input armouring state where zone panel inputs are not served
        /// </summary>
        public Fx_Signal ZoneStartInput { get { return m_ZoneStartInput; } set { m_ZoneStartInput = value; } }

        /// <summary>
        /// the siren output. This is modulated in bells mode or held on in continuous mode
        /// </summary>
        public Fx_Signal SirenOutput { get { return m_SirenOutput; } set { m_SirenOutput = value; } }
        /// <summary>
        /// this output outputs a tone at a specified interval during an alarm
        /// </summary>
        public Fx_Signal BuzzerOutput { get { return m_BuzzerOutput; } set { m_BuzzerOutput = value; } }
        /// <summary>
        /// tells the panel of the alarm state and is high during the alarm sequence
        /// </summary>
        public Fx_Signal StatusOut { get { return m_StatusOutput; } set { m_StatusOutput = value; } }

        /// <summary>
        /// the amount of time before the panel inputs are served, in seconds
        /// </summary>
        public int ArmouringTime { get { return m_ArmouringTime; } set { m_ArmouringTime = value; } }
        /// <summary>
        /// time for which the siren output operates, in seconds
        /// </summary>
        public int SirenTime { get { return m_SirenTime; } set { m_SirenTime = value; } }
        /// <summary>
        /// the output channels are serviced at this interval to give a flashing light effect
        /// in milliseconds
        /// </summary>
        public int StressFlashInterval { get { return m_StressFlashInterval; } set { m_StressFlashInterval = value; } }

        /// <summary>
        /// how many times this signal should change channel state to initiate an alarm
        /// This fitler is applied to boxes inputs
        /// </summary>
        public int IntruderAlarmInputFilter { get { return m_IntruderAlarmInputFilter; } set { m_IntruderAlarmInputFilter = value; } }
        /// <summary>
        /// how many times this signal should change channel state to initiate an alarm
        /// This filter is applied to zone panels inputs
        /// </summary>
        public int IntruderZoneAlarmInputFilter { get { return m_IntruderZoneAlarmInputFilter; } set { m_IntruderZoneAlarmInputFilter = value; } }

        /// <summary>
        /// this is the on time for the siren in seconds during continuous bell mode
        /// </summary>
        public int SirenOnTime { get { return m_SirenOnTime; } set { m_SirenOnTime = value; } }
        /// <summary>
        /// this is the off time for the siren in seconds during continuous bell mode
        /// </summary>
        public int SirenOffTime { get { return m_SirenOffTime; } set { m_SirenOffTime = value; } }

        /// <summary>
        /// helper object for parsing in signals
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal();

        /// <summary>
        /// Every signal starts as a new Fx_Signal rather than null, so HoldsConfig and HasSignal
        /// can dereference them. Only a Fx_ID of zero or more marks a signal as configured.
        /// </summary>
        public Fx_Alarm()
        {
            //startup the lists
            m_AlarmInputs = new List<Fx_Signal>();
            m_ZoneAlarmInputs = new List<Fx_Signal>();
            m_AlarmFlashOutputs = new List<Fx_Signal>();

            m_AlarmStartInput = new Fx_Signal();
            m_ZoneStartInput = new Fx_Signal();

            m_SirenOutput = new Fx_Signal();
            m_BuzzerOutput = new Fx_Signal();
            m_StatusOutput = new Fx_Signal();

            m_ArmouringTime = 0;
            m_SirenTime = 0;
            // The flash interval defaults to 1 ms, while every other timing and filter defaults to
            // 0.
            m_StressFlashInterval = 1;
            m_SirenOnTime = 0;
            m_SirenOffTime = 0;
            m_IntruderAlarmInputFilter = 0;
            m_IntruderZoneAlarmInputFilter = 0;
        }

        /// <summary>
        /// returns virtual signals
        /// </summary>
        /// <returns></returns>
        public List<Fx_Signal> GetFxVirtualSignals(FunctionData Fx, String fxPrefix, String[] subName)
        {
            List<Fx_Signal> Tmp = new List<Fx_Signal>();

            if (Fx != null)
            {
                Fx_Signal sig0 = new Fx_Signal();
                Fx_Signal sig1 = new Fx_Signal();
                Fx_Signal sig2 = new Fx_Signal();
                Fx_Signal sig3 = new Fx_Signal();
                Fx_Signal sig4 = new Fx_Signal();

                sig0.Fx_ID = Fx.FunctionId;
                sig0.FxSubSignal = 0;
                sig0.Signal_Origin = 1;

                sig0.SignalName = fxPrefix + Fx.FunctionName;

                sig1.Fx_ID = Fx.FunctionId;
                sig1.FxSubSignal = 1;
                sig1.Signal_Origin = 1;

                sig1.SignalName = fxPrefix + Fx.FunctionName + subName[1];

                sig2.Fx_ID = Fx.FunctionId;
                sig2.FxSubSignal = 2;
                sig2.Signal_Origin = 1;

                sig2.SignalName = fxPrefix + Fx.FunctionName + subName[2];

                sig3.Fx_ID = Fx.FunctionId;
                sig3.FxSubSignal = 3;
                sig3.Signal_Origin = 1;

                sig3.SignalName = fxPrefix + Fx.FunctionName + subName[3];

                sig4.Fx_ID = Fx.FunctionId;
                sig4.FxSubSignal = 4;
                sig4.Signal_Origin = 1;

                sig4.SignalName = fxPrefix + Fx.FunctionName + subName[4];

                // An alarm exposes all five sub-signals 0 to 4.
                if (Fx.FxType == FunctionTypes.Fx_Alarm)
                {
                    Tmp.Add(sig0);
                    Tmp.Add(sig1);
                    Tmp.Add(sig2);
                    Tmp.Add(sig3);
                    Tmp.Add(sig4);
                }

                // Smoke and water functions expose only sub-signals 0 and 1. Any other function
                // type gets an empty list.
                if ((Fx.FxType == FunctionTypes.Fx_Smoke) || (Fx.FxType == FunctionTypes.Fx_Water))
                {
                    Tmp.Add(sig0);
                    Tmp.Add(sig1);
                }
            }
            
            return Tmp;
        }

        /// <summary>
        /// called by the linked list search to see if this functions
        /// config exists and needs to send configs
        /// </summary>
        /// <param name="Tmp"></param>
        /// <returns></returns>
        public bool HoldsConfig(Fx_Alarm Tmp)
        {
            // The single signals count as configured only when their Fx_ID is zero or more. These
            // checks dereference each signal, so none of them may be null here.
            if ((Tmp != null) && ((Tmp.AlarmInputs.Count > 0) ||
                                        (Tmp.ZoneAlarmInputs.Count > 0) ||
                                        (Tmp.AlarmFlashOutputs.Count > 0) ||
                                        (Tmp.AlarmStartInput.Fx_ID >= 0) ||
                                        (Tmp.ZoneStartInput.Fx_ID >= 0) ||
                                        (Tmp.SirenOutput.Fx_ID >= 0) ||
                                        (Tmp.StatusOut.Fx_ID >= 0) ||
                                        (Tmp.BuzzerOutput.Fx_ID >= 0)))
                return true;

            return false;
        }
        /// <summary>
        /// shows whether any signals are in this config
        /// </summary>
        /// <param name="fxs"></param>
        /// <returns></returns>
        public bool HasSignal(Fx_Signal fxs)
        {
            // Lists are matched through Contains and single signals through CompareTo, so both
            // rely on Fx_Signal's own equality and ordering.
            bool i, j, k, l, m, n, o, p;

            i = this.m_AlarmInputs.Contains(fxs);
            j = this.m_ZoneAlarmInputs.Contains(fxs);
            k = this.m_AlarmFlashOutputs.Contains(fxs);
            l = (this.m_AlarmStartInput.CompareTo(fxs) == 0);
            m = (this.m_ZoneStartInput.CompareTo(fxs) == 0);
            n = (this.m_SirenOutput.CompareTo(fxs) == 0);
            o = (this.m_StatusOutput.CompareTo(fxs) == 0);
            p = (this.m_BuzzerOutput.CompareTo(fxs) == 0);

            return (i || j || k || l || m || n || o || p);
        }


        /// <summary>
        /// load a single alarm settings map
        /// </summary>
        /// <param name="ToParse"></param>
        public void Load(String[] ToParse, Fx_Alarm Tmp)
        {
            // Only field=value pairs are read. Unknown fields are ignored without logging.
            if (ToParse.Length == 2)
            {
                String ParsedData = ToParse[1];
                String Field = ToParse[0];

                switch (Field)
                {
                    case (c_ArmTime):
                        // If the number cannot be converted, the error is logged and the previous
                        // value is kept.
                        try
                        {
                            Tmp.ArmouringTime = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_ArmTime, ParsedData);
                        }
                        break;
                    case (c_SirenTime):
                        try
                        {
                            Tmp.SirenTime = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_SirenTime, ParsedData);
                        }
                        break;
                    case (c_FlashTime):
                        try
                        {
                            Tmp.StressFlashInterval = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_FlashTime, ParsedData);
                        }
                        break;

                    case (c_FilterInput):
                        try
                        {
                            Tmp.IntruderAlarmInputFilter = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_FilterInput, ParsedData);
                        }
                        break;

                    case (c_FilterZoneInput):
                        try
                        {
                            Tmp.IntruderZoneAlarmInputFilter = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_FilterZoneInput, ParsedData);
                        }
                        break;

                  case (c_SirenOnTime):
                        try
                        {
                            Tmp.SirenOnTime = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_SirenOnTime, ParsedData);
                        }
                        break;

                    case (c_SirenOffTime):
                        try
                        {
                            Tmp.SirenOffTime = Convert.ToInt32(ParsedData);
                        }
                        catch
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_SirenOffTime, ParsedData);
                        }
                        break;



                    case (c_AlarmStart):
                        // On a failed parse the error is logged and the target signal stays as it
                        // was.
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.AlarmStartInput = FxsParse;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_AlarmStart, ParsedData);
                        }
                        break;
                    case (c_ZoneStart):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.ZoneStartInput = FxsParse;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_ZoneStart, ParsedData);
                        }
                        break;
                    case (c_SirenOut):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.SirenOutput = FxsParse;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_SirenOut, ParsedData);
                        }
                        break;
                    case (c_StatusOut):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.StatusOut = FxsParse;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_StatusOut, ParsedData);
                        }
                        break;
                    case (c_BuzzerOut):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.BuzzerOutput = FxsParse;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_BuzzerOut, ParsedData);
                        }
                        break;

                    case (c_OutFlash):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.AlarmFlashOutputs.Add(FxsParse);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_OutFlash, ParsedData);
                        }
                        break;

                    case (c_AlarmIn):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.AlarmInputs.Add(FxsParse);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_AlarmIn, ParsedData);
                        }
                        break;
                    case (c_ZoneIn):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.ZoneAlarmInputs.Add(FxsParse);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Alarm", c_ZoneIn, ParsedData);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        /// <returns></returns>
        public String Save(Fx_Alarm Tmp, bool Intruder)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // The timings are always written, even when zero.
                ConfigLine += c_ArmTime + eq + Tmp.ArmouringTime.ToString() + CrLf;
                ConfigLine += c_SirenTime + eq + Tmp.SirenTime.ToString() + CrLf;
                if (Intruder)
                {
                    ConfigLine += c_FilterInput + eq + Tmp.IntruderAlarmInputFilter.ToString() + CrLf;
                    ConfigLine += c_FilterZoneInput + eq + Tmp.IntruderZoneAlarmInputFilter.ToString() + CrLf;
                }

                ConfigLine += c_SirenOnTime + eq + Tmp.SirenOnTime.ToString() + CrLf;
                ConfigLine += c_SirenOffTime + eq + Tmp.SirenOffTime.ToString() + CrLf;

                // A single signal is written only when it is configured, that is, when its Fx_ID
                // is zero or more.
                if ((Tmp.AlarmStartInput != null) && (Tmp.AlarmStartInput.Fx_ID >= 0))
                {
                    Fx_Signal Temp = Tmp.AlarmStartInput;
                    ConfigLine += c_AlarmStart + eq + Temp.getCfgString(Temp) + CrLf;
                }

                if ((Tmp.AlarmInputs != null) && (Tmp.AlarmInputs.Count > 0))
                {
                    // Both branches write the same AlarmIn lines, so the Intruder flag does not
                    // change how alarm inputs are saved.
                    if (Intruder)
                    {
                        foreach (Fx_Signal Temp in Tmp.AlarmInputs)
                        {
                            ConfigLine += c_AlarmIn + eq + Temp.getCfgString(Temp) + CrLf;
                        }
                    }
                    else
                    {
                        foreach (Fx_Signal Temp in Tmp.AlarmInputs)
                        {
                            ConfigLine += c_AlarmIn + eq + Temp.getCfgString(Temp) + CrLf;
                        }
                    }
                }

                if (Intruder)
                {
                    if ((Tmp.ZoneStartInput != null) && (Tmp.ZoneStartInput.Fx_ID >= 0))
                    {
                        Fx_Signal Temp = Tmp.ZoneStartInput;
                        ConfigLine += c_ZoneStart + eq + Temp.getCfgString(Temp) + CrLf;
                    }

                    if ((Tmp.ZoneAlarmInputs != null) && (Tmp.ZoneAlarmInputs.Count > 0))
                    {
                        foreach (Fx_Signal Temp in Tmp.ZoneAlarmInputs)
                        {
                            ConfigLine += c_ZoneIn + eq + Temp.getCfgString(Temp) + CrLf;
                        }
                    }

                    // Within the intruder branch, the flash interval is written even when there
                    // are no flash outputs.
                    ConfigLine += c_FlashTime + eq + Tmp.StressFlashInterval.ToString() + CrLf;

                    if ((Tmp.AlarmFlashOutputs != null) && (Tmp.AlarmFlashOutputs.Count > 0))
                    {
                        foreach (Fx_Signal Temp in Tmp.AlarmFlashOutputs)
                        {
                            if (Temp != null)
                            {
                                ConfigLine += c_OutFlash + eq + Temp.getCfgString(Temp) + CrLf;
                            }
                        }
                    }
                }

                if ((Tmp.SirenOutput != null) && (Tmp.SirenOutput.Fx_ID >= 0))
                {
                    Fx_Signal Temp = Tmp.SirenOutput;
                    ConfigLine += c_SirenOut + eq + Temp.getCfgString(Temp) + CrLf;
                }

                if ((Tmp.StatusOut != null) && (Tmp.StatusOut.Fx_ID >= 0))
                {
                    Fx_Signal Temp = Tmp.StatusOut;
                    ConfigLine += c_StatusOut + eq + Temp.getCfgString(Temp) + CrLf;
                }

                if ((Tmp.BuzzerOutput != null) && (Tmp.BuzzerOutput.Fx_ID >= 0))
                {
                    Fx_Signal Temp = Tmp.BuzzerOutput;
                    ConfigLine += c_BuzzerOut + eq + Temp.getCfgString(Temp) + CrLf;
                }
            }

            return ConfigLine;

        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        /// <returns></returns>
        public String Transfer(Fx_Alarm Tmp, bool Intruder)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // Unlike Save, SirenTime is not written here. It goes inside the [SIREN] block
                // instead.
                ConfigLine += c_ArmTime + eq + Tmp.ArmouringTime.ToString() + CrLf;
                ConfigLine += c_SirenOnTime + eq + Tmp.SirenOnTime.ToString() + CrLf;
                ConfigLine += c_SirenOffTime + eq + Tmp.SirenOffTime.ToString() + CrLf;

                if (Intruder)
                {
                    ConfigLine += c_FilterInput + eq + Tmp.IntruderAlarmInputFilter.ToString() + CrLf;
                    ConfigLine += c_FilterZoneInput + eq + Tmp.IntruderZoneAlarmInputFilter.ToString() + CrLf;
                }

                if ((Tmp.AlarmStartInput != null) && (Tmp.AlarmStartInput.Fx_ID >= 0))
                {
                    ConfigLine += tab + "[ALARM START]" + CrLf;
                    Fx_Signal Temp = Tmp.AlarmStartInput;
                    ConfigLine += tab + Temp.getTransferString(Temp);
                    ConfigLine += tab + "[END ALARM START]" + CrLf;
                }

                if ((Tmp.AlarmInputs != null) && (Tmp.AlarmInputs.Count > 0))
                {
                    ConfigLine += tab + "[ALARM IN]" + CrLf;
                    // Both branches emit the same lines, so the Intruder flag does not affect the
                    // [ALARM IN] block.
                    if (Intruder)
                    {
                        foreach (Fx_Signal Temp in Tmp.AlarmInputs)
                        {
                            ConfigLine += tab + Temp.getTransferString(Temp);
                        }
                    }
                    else
                    {
                        foreach(Fx_Signal Temp in Tmp.AlarmInputs)
                        {
                            ConfigLine += tab + Temp.getTransferString(Temp);
                        }
                    }
                    ConfigLine += tab + "[END ALARM IN]" + CrLf;
                }

                if (Intruder)
                {
                    if ((Tmp.ZoneStartInput != null) && (Tmp.ZoneStartInput.Fx_ID >= 0))
                    {
                        ConfigLine += tab + "[ZONE START]" + CrLf;
                        Fx_Signal Temp = Tmp.ZoneStartInput;
                        ConfigLine += tab + Temp.getTransferString(Temp);
                        ConfigLine += tab + "[END ZONE START]" + CrLf;
                    }

                    if ((Tmp.ZoneAlarmInputs != null) && (Tmp.ZoneAlarmInputs.Count > 0))
                    {
                        ConfigLine += tab + "[ZONE IN]" + CrLf;
                        foreach (Fx_Signal Temp in Tmp.ZoneAlarmInputs)
                        {
                            ConfigLine += tab + Temp.getTransferString(Temp);
                        }
                        ConfigLine += tab + "[END ZONE IN]" + CrLf;
                    }


                    // Unlike Save, the flash interval is sent only inside the [FLASH OUT] block,
                    // so it is omitted when there are no flash outputs.
                    if (Tmp.AlarmFlashOutputs.Count > 0)
                    {
                        ConfigLine += tab + "[FLASH OUT]" + CrLf;
                        ConfigLine += tab + c_FlashTime + eq + Tmp.StressFlashInterval.ToString() + CrLf;
                        foreach (Fx_Signal Temp in Tmp.AlarmFlashOutputs)
                        {
                            ConfigLine += tab + Temp.getTransferString(Temp);
                        }
                        ConfigLine += tab + "[END FLASH OUT]" + CrLf;
                    }
                }


                // The [SIREN] block and its SirenTime line are always sent, even when no siren
                // output is configured.
                ConfigLine += tab + "[SIREN]" + CrLf;
                ConfigLine += tab + c_SirenTime + eq + Tmp.SirenTime.ToString() + CrLf;
                if ((Tmp.SirenOutput != null) && (Tmp.SirenOutput.Fx_ID >= 0))
                {
                    Fx_Signal Temp = Tmp.SirenOutput;
                    ConfigLine += tab + Temp.getTransferString(Temp);
                }
                ConfigLine += tab + "[END SIREN]" + CrLf;

                if ((Tmp.BuzzerOutput != null) && (Tmp.BuzzerOutput.Fx_ID >= 0))
                {
                    ConfigLine += tab + "[BUZZER OUT]" + CrLf;
                    Fx_Signal Temp = Tmp.BuzzerOutput;
                    ConfigLine += tab + Temp.getTransferString(Temp);
                    ConfigLine += tab + "[END BUZZER OUT]" + CrLf;
                }

                if ((Tmp.StatusOut != null) && (Tmp.StatusOut.Fx_ID >= 0))
                {
                    ConfigLine += tab + "[STATUS]" + CrLf;
                    Fx_Signal Temp = Tmp.StatusOut;
                    ConfigLine += tab + Temp.getTransferString(Temp);
                    ConfigLine += tab + "[END STATUS]" + CrLf;
                }
            }

            return ConfigLine;

        }

    }
}
