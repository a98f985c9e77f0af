/*
 * Holds one AnaLink block from the configuration: a sensor input, a value range with a scale
 * factor and engineering unit, two sets of limits, and lists of stop, limit-2 selection and output
 * signals. Load is called once for each key/value pair split from the file and fills the fields of
 * the block it is given. Save writes the same keys back as "key=value" lines that Load can read
 * again, while Transfer renders the block as tab-indented bracketed sections. Save and Transfer
 * both make most of their output depend on the sensor having a non-negative Fx_ID, and both write
 * limit 2 only when limit-2 selection signals exist. HoldsConfig and HasSignal only read the lists
 * and the sensor.
 */
using System;
using System.Collections.Generic;

namespace ConfigLoader
{
    public class Fx_AnaLink
    {

        /**
         * \class Fx_AnaLink
         * 
         * This class contains AnaLink signals that is read from the configuration file.
         */
        #region config param string constants

        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String slash = @"\";

        // Character Constants
        private const String eq = "=";

        // AnaLink Level 1
        private const String sInput = "AnaLinkInput";
        private const String sRmax = "RangeMax";
        private const String sRmin = "RangeMin";
        private const String sScale = "Scale";
        private const String sLimit1 = "Limit-1";
        private const String sLimit2 = "Limit-2";
        private const String sStop = "StopSignals";
        private const String sRunLim2 = "SelLimit-2";
        private const String sOutput = "Output";
        private const String sEngUnit = "EngUnit";
        #endregion
        /// <summary>
        /// Scratch signal that Load passes to ParseConfig by reference; it is stored in the sensor
        /// or a list only when ParseConfig reports success.
        /// </summary>
        private Fx_Signal FxsParse = new Fx_Signal();
        protected AnaLinkLimits m_PrimaryLimits;
        protected AnaLinkLimits m_SecondaryLimits;
        /// <summary>
        /// A sensor whose Fx_ID is negative counts as absent in HoldsConfig, Save and Transfer.
        /// </summary>
        protected Fx_Signal m_Sensor;
        protected List<Fx_Signal> m_StopInputs;
        protected List<Fx_Signal> m_SetLim2inputs;
        protected List<Fx_Signal> m_Outputs;
        protected int m_Scalefactor;
        protected int m_MinRange;
        protected int m_MaxRange;
        private String m_EngUnit;
        /// <summary>
        /// Only stored and exposed through sensorFromTEMDIS; no method in this class reads it.
        /// </summary>
        protected bool m_sensorFromTEMDIS;
        #region Properties

        public AnaLinkLimits Primary
        {
            get { return m_PrimaryLimits; }
            set { m_PrimaryLimits = value; }
        }
        public AnaLinkLimits Secondary
        {
            get { return m_SecondaryLimits; }
            set { m_SecondaryLimits = value; }
        }
        public bool sensorFromTEMDIS
        {
            get { return m_sensorFromTEMDIS; }
            set { m_sensorFromTEMDIS = value; }
        }

        public Fx_Signal Sensor
        {
            get { return m_Sensor; }
            set { m_Sensor = value; }
        }

        public List<Fx_Signal> StopInputs
        {
            get { return m_StopInputs; }
            set { m_StopInputs = value; }
        }

        public List<Fx_Signal> SetLim2inputs
        {
            get { return m_SetLim2inputs; }
            set { m_SetLim2inputs = value; }
        }

        public List<Fx_Signal> Outputs
        {
            get { return m_Outputs; }
            set { m_Outputs = value; }
        }


        public int Scalefactor
        {
            get { return m_Scalefactor; }
            set { m_Scalefactor = value; }
        }


        public int MinRange
        {
            get { return m_MinRange; }
            set { m_MinRange = value; }
        }


        public int MaxRange
        {
            get { return m_MaxRange; }
            set { m_MaxRange = value; }
        }

        public String EngUnit
        {
            get { return m_EngUnit; }
            set { m_EngUnit = value; }
        }

        #endregion

        #region Constructor ( default )

        /// <summary>
        /// Every list and limits object is created here, so Load can Add to the lists and the other
        /// methods can read an untouched block; the range defaults to 0..1 with scale 1 and an
        /// empty unit.
        /// </summary>
        public Fx_AnaLink()
        {
            m_Sensor = new Fx_Signal();
            m_PrimaryLimits = new AnaLinkLimits();
            m_SecondaryLimits = new AnaLinkLimits();
            m_StopInputs = new List<Fx_Signal>();
            m_SetLim2inputs = new List<Fx_Signal>();
            m_Outputs = new List<Fx_Signal>();
            m_Scalefactor = 1;
            m_MinRange = 0;
            m_MaxRange = 1;
            m_EngUnit = "";
            m_sensorFromTEMDIS = false;
        }

        #endregion

        #region HoldsConfig ( needed to conf pan)

        /// <summary>
        /// Examines the block passed in, not this instance. It returns false for null and otherwise
        /// true if any of the three lists has an entry or the sensor exists with an Fx_ID of zero
        /// or more. For example, empty lists with a sensor of Fx_ID 0 give true, while empty lists
        /// with Fx_ID -1 give false.
        /// </summary>
        public bool HoldsConfig(Fx_AnaLink Tmp)
        {
            if (Tmp != null && (Tmp.StopInputs.Count > 0 || Tmp.SetLim2inputs.Count > 0 ||
                    Tmp.Outputs.Count > 0 ||
                    (Tmp.Sensor != null && !(Tmp.Sensor.Fx_ID < 0))))
                return true;
            else return false;
        }
        #endregion

        #region HasSignal( needed to mimic an expanded ANALINK_CTRLR )
        /// <summary>
        /// The lists are searched with List.Contains, while the sensor is matched when CompareTo
        /// returns zero; the non-short-circuit | runs every check, but the result equals a plain OR
        /// of all four.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool in1 = m_StopInputs.Contains(fxs);
            bool in2 = m_SetLim2inputs.Contains(fxs);
            bool inOut = m_Outputs.Contains(fxs);
            bool inSense = (m_Sensor.CompareTo(fxs)==0 ? true : false );
            if (in1 | in2 | inOut) return true;
            else return inSense;
        }
        #endregion

        #region Load (for xml as str parse)

        /**
         * \fn public void Load(String[] ToParse, Fx_AnaLink AnaLink)
         * 
         * \brief This method receives an array of strings parsed from the configuration file 
         * and parses them again to put them into the correct member variables of the AnaLink.
         * 
         * \param ToParse array of parsed strings that is received from the configuration file.
         * \param AnaLink Fx_AnaLink class containing analink block.
         */

        public void Load(String[] ToParse, Fx_AnaLink AnaLink)
        {
            // Only entries split into exactly a key and a value are handled; any other length, and
            // any key not matched below, is ignored without logging.
            if (ToParse.Length == 2)
            {
                String val = ToParse[1];

                switch (ToParse[0])
                {
                    case Fx_AnaLink.sRmax:
                        // A value that Convert.ToInt32 cannot parse, or that overflows Int32, is
                        // logged with the class name, key and raw value, and the previous MaxRange
                        // is kept. For example, "12.5" is logged and leaves 1 on a fresh block.
                        try
                        {
                            AnaLink.MaxRange = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sRmax, val);
                        }
                        break;


                    case Fx_AnaLink.sRmin:
                        try
                        {
                            AnaLink.MinRange = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sRmin, val);
                        }
                        break;

                    // As with the range bounds, a bad scale keeps the previous value, which is 1
                    // on a fresh block.
                    case Fx_AnaLink.sScale:
                        try
                        {
                            AnaLink.Scalefactor = Convert.ToInt32(val);
                        }
                        catch
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sScale, val);
                        }
                        break;

                    // The unit is taken verbatim with no check, so an empty value gives an empty
                    // unit.
                    case Fx_AnaLink.sEngUnit:
                        AnaLink.EngUnit = val;
                        break;

                    case Fx_AnaLink.sInput:
                        {
                            // If parsing fails, the current Sensor is left unchanged and the raw
                            // value is logged.
                            if (FxsParse.ParseConfig(val, ref FxsParse))
                            {
                                AnaLink.Sensor = FxsParse;
                            }
                            else { ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sInput, val); }
                        }
                        break;

                    case Fx_AnaLink.sLimit1:
                    {
                        // The whole key/value pair, not just the value, goes to
                        // AnaLinkLimits.Parse. A fresh object is used, so a failed parse leaves
                        // the current Primary limits unchanged.
                        AnaLinkLimits pl = new AnaLinkLimits();
                        if(pl.Parse(ToParse, ref pl))
                            AnaLink.Primary = pl;
                        else ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sLimit1, val);
                    }
                    break;

                    case Fx_AnaLink.sLimit2:
                    {
                        // Same handling as limit 1, but a successful parse replaces Secondary.
                        AnaLinkLimits pl = new AnaLinkLimits();
                        if (pl.Parse(ToParse, ref pl))
                            AnaLink.Secondary = pl;
                        else ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sLimit2, val);
                    }
                    break;

                    case Fx_AnaLink.sStop:
                    {
                        // Each successfully parsed StopSignals line is appended to StopInputs, so
                        // repeated keys add entries instead of replacing earlier ones.
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            AnaLink.StopInputs.Add(FxsParse);
                        else ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sStop, val);
                    }
                    break;

                    case Fx_AnaLink.sRunLim2:
                    {
                        // SelLimit-2 lines are appended the same way; a non-empty list is what
                        // makes Save and Transfer write limit 2.
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            AnaLink.SetLim2inputs.Add(FxsParse);
                        else ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sRunLim2, val);
                    }
                    break;

                    case Fx_AnaLink.sOutput:
                    {
                        // Output lines are appended the same way, and their order in the file is
                        // kept.
                        if (FxsParse.ParseConfig(val, ref FxsParse))
                            AnaLink.Outputs.Add(FxsParse);
                        else ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Fx_AnaLink", Fx_AnaLink.sOutput, val);
                    }
                    break;
                }
            }
        }
        #endregion

        #region Save (for local save)

        /**
         * \fn public String Save(Fx_AnaLink AnaLink)
         * 
         * \brief This function receives an AnaLink class and returns its configuration lines as a string.
         */

        public String Save(Fx_AnaLink AnaLink)
        {
            // A null block gives an empty string.
            String toSave = "";
            if (AnaLink != null)
            {
                // Range, scale, unit, the sensor line and limit 1 are written only for a sensor
                // with an Fx_ID of zero or more. For example, MaxRange 100, MinRange 0, scale 1
                // and unit "%" give "RangeMax=100", "RangeMin=0", "Scale=1" and "EngUnit=%", each
                // followed by CR LF.
                if (AnaLink.Sensor != null && AnaLink.Sensor.Fx_ID >= 0)
                {
                    toSave += sRmax + eq + AnaLink.MaxRange.ToString() + CrLf;
                    toSave += sRmin + eq + AnaLink.MinRange.ToString() + CrLf;
                    toSave += sScale + eq + AnaLink.Scalefactor.ToString() + CrLf;
                    toSave += sEngUnit + eq + AnaLink.EngUnit + CrLf;


                    toSave += sInput + eq + AnaLink.Sensor.getCfgString(AnaLink.Sensor) + CrLf;

                    if (AnaLink.Primary.Valid)
                    {
                        AnaLinkLimits TmpLim = AnaLink.Primary;
                        // No CrLf is added after the limits text here, unlike the other lines, so
                        // any line break must come from AnaLinkLimits.Save.
                        toSave += Fx_AnaLink.sLimit1 + Fx_AnaLink.eq + TmpLim.Save(TmpLim);
                    }
                }
                
                // Stop signals and outputs are written even when the sensor is absent; Transfer
                // writes nothing at all in that case.
                if (AnaLink.StopInputs != null && AnaLink.StopInputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in AnaLink.StopInputs)
                    {
                        toSave += sStop + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                // Limit 2 is written only when there is at least one SelLimit-2 signal and
                // Secondary is valid, so valid secondary limits without such signals are left out
                // of the output.
                if (AnaLink.SetLim2inputs != null && AnaLink.SetLim2inputs.Count > 0)
                {
                    if (AnaLink.Secondary.Valid)
                    {
                        AnaLinkLimits TmpLim = AnaLink.Secondary;
                        toSave += Fx_AnaLink.sLimit2 + Fx_AnaLink.eq + TmpLim.Save(TmpLim);
                    }
                    foreach (Fx_Signal fxs in AnaLink.SetLim2inputs)
                    {
                        toSave += sRunLim2 + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
                if (AnaLink.Outputs != null && AnaLink.Outputs.Count > 0)
                {
                    foreach (Fx_Signal fxs in AnaLink.Outputs)
                    {
                        toSave += sOutput + eq + fxs.getCfgString(fxs) + CrLf;
                    }
                }
            }
            return toSave;
        }

        #endregion

        #region Transfer (for file Transfer)

        /**
         * \fn public String Transfer(Fx_AnaLink AnaLink)
         * 
         * \brief This function receives an AnaLink class and returns a string containing the AnaLink block in transfer format.
         */


        public String Transfer(Fx_AnaLink AnaLink)
        {
            String toTransfer = "";
            // Nothing is produced unless the block exists and has a sensor with an Fx_ID of zero
            // or more.
            if (AnaLink != null && AnaLink.Sensor != null && AnaLink.Sensor.Fx_ID >= 0)
            {
                #region Sensor type
                toTransfer += "\t[ANALINK IN]" + CrLf;

                // getTransferString output is appended without an added CrLf; the same holds for
                // each signal in the later sections.
                toTransfer += "\t" + AnaLink.Sensor.getTransferString(AnaLink.Sensor);

                toTransfer += "\t[END ANALINK IN]" + CrLf;
                #endregion
                // The LIMIT 1 and INFOSCALE sections are both written only when the primary limits
                // are valid.
                if(AnaLink.Primary.Valid)
                {
                
                    #region Primary limits
                    toTransfer += "\t[LIMIT 1]" + CrLf;

                    AnaLinkLimits pl = AnaLink.Primary;
                    // Range and scale factor are passed to the limits' own Transfer, so changing
                    // them changes the limit text.
                    toTransfer += "\t" + pl.Transfer(pl, AnaLink.MinRange, AnaLink.MaxRange, 
                        AnaLink.Scalefactor);

                    toTransfer += "\t[END LIMIT 1]" + CrLf;
                    #endregion
                    #region Sensor info type
                    toTransfer += "\t[INFOSCALE]" + CrLf;
                    // Maps an exact (MaxRange, MinRange) pair to a code, and both bounds must
                    // match. For example, MaxRange 60 with MinRange -30 writes "\t2", while any
                    // pair not listed, including the default 1 and 0, writes "\t0".
                    if (AnaLink.MaxRange == 50 &&
                    AnaLink.MinRange == 0)
                        toTransfer += "\t1" + CrLf;
                    else if (AnaLink.MaxRange == 60 &&
                        AnaLink.MinRange == -30)
                        toTransfer += "\t2" + CrLf;
                    else if (AnaLink.MaxRange == 35 &&
                        AnaLink.MinRange == 10)
                        toTransfer += "\t3" + CrLf;
                    else if (AnaLink.MaxRange == 5000 &&
                        AnaLink.MinRange == 5)
                        toTransfer += "\t4" + CrLf;
                    else if (AnaLink.MaxRange == 300000 &&
                        AnaLink.MinRange == 3000)
                        toTransfer += "\t5" + CrLf;
                    else if (AnaLink.MaxRange == 100 &&
                        AnaLink.MinRange == 0)
                        toTransfer += "\t6" + CrLf;
                    else if (AnaLink.MaxRange == 100000 &&
                        AnaLink.MinRange == 1)
                        toTransfer += "\t7" + CrLf;
                    else if (AnaLink.MaxRange == 95 &&
                        AnaLink.MinRange == 5)
                        toTransfer += "\t8" + CrLf;
                    else
                        toTransfer += "\t0" + CrLf;
                    toTransfer += "\t[END INFOSCALE]" + CrLf;
                    #endregion
                }

                #region Stop inputs
                // A null or empty stop list writes no STOPBY section.
                if (AnaLink.StopInputs != null && AnaLink.StopInputs.Count > 0)
                {
                    toTransfer += "\t[STOPBY]" + CrLf;

                    foreach (Fx_Signal fxs in AnaLink.StopInputs)
                    {
                        toTransfer += ("\t" + fxs.getTransferString(fxs));
                    }

                    toTransfer += "\t[END STOPBY]" + CrLf;
                }
                #endregion

                #region Secondary limits, if needed
                // With selection signals present, LIMIT 2 is written only if Secondary is valid;
                // if it is not, only the SEL LIM2 section appears.
                if (AnaLink.SetLim2inputs != null && AnaLink.SetLim2inputs.Count > 0)
                {
                    if(AnaLink.Secondary.Valid)
                    {
                        toTransfer += "\t[LIMIT 2]" + CrLf;

                        AnaLinkLimits pl = AnaLink.Secondary;
                        toTransfer += "\t" + pl.Transfer(pl, AnaLink.MinRange, AnaLink.MaxRange, 
                            AnaLink.Scalefactor);

                        toTransfer += "\t[END LIMIT 2]" + CrLf;
                    }
                    toTransfer += "\t[SEL LIM2]" + CrLf;

                    foreach (Fx_Signal fxs in AnaLink.SetLim2inputs)
                    {
                        toTransfer += ("\t" + fxs.getTransferString(fxs));
                    }

                    toTransfer += "\t[END SEL LIM2]" + CrLf;

                }
                #endregion

                #region Outputs
                // Outputs close the block; a null or empty list writes no OUTPUT section.
                if (AnaLink.Outputs != null && AnaLink.Outputs.Count > 0)
                {
                    toTransfer += "\t[OUTPUT]" + CrLf;

                    foreach (Fx_Signal fxs in AnaLink.Outputs)
                    {

                        toTransfer+=("\t" + fxs.getTransferString(fxs));
                    }

                    toTransfer += "\t[END OUTPUT]" + CrLf;

                }
                #endregion
            }
            // The result is empty when the sensor check at the top fails.
            return toTransfer;
        }
        #endregion
    }
}
