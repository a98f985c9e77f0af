/*
 * Holds the input and output signals of a toggling-channel function and converts them between
 * config text and transfer text. Load receives one field/value pair at a time: ONOFF values are
 * appended to Inputs and OUTPUTS values to Outputs, and a value that fails signal parsing is
 * logged, not thrown. Save writes every signal back as a KEY=value line, inputs before outputs,
 * using the same keys Load reads, so its output can be loaded again. Transfer writes the same
 * lists inside tab-indented bracketed sections. HoldsConfig and HasSignal report whether the
 * record holds any signal, or one given signal.
 */
using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    /// stores the data for a complete toggling channel function record
    /// </summary>
    public class Fx_Toggle
    {
        //control characters
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String slash = "\\";
        private const String eq = "=";

        private const String c_LuxIn = "LUX IN";
        private const String c_OnOff = "ONOFF";
        private const String c_OutPuts = "OUTPUTS";

        /// <summary>
        /// Both lists are created by the constructor, so the Count checks below are valid unless a
        /// setter assigns null.
        /// </summary>
        protected List<Fx_Signal> m_Inputs;
        protected List<Fx_Signal> m_Outputs;

        public List<Fx_Signal> Inputs { get { return m_Inputs; } set { m_Inputs = value; } }
        public List<Fx_Signal> Outputs { get { return m_Outputs; } set { m_Outputs = value; } }

        /// <summary>
        /// Shared helper passed by ref to Fx_Signal.ParseConfig for every signal field that Load
        /// handles.
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal();

        public Fx_Toggle()
        {
            //allocate lists
            m_Inputs = new List<Fx_Signal>();
            m_Outputs = new List<Fx_Signal>();
        }

        /// <summary>
        /// shows whether any signals are in this config
        /// </summary>
        /// <param name="fxs"></param>
        /// <returns></returns>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool i, j;

            // List.Contains matches through Fx_Signal's Equals, so which signals count as the same
            // depends on how that type defines equality.
            i = this.m_Inputs.Contains(fxs);
            j = this.m_Outputs.Contains(fxs);

            return (i || j);
        }

        /// <summary>
        /// called by the linked list search to see if this functions
        /// config exists and needs to send configs
        /// </summary>
        /// <param name="Tmp"></param>
        /// <returns></returns>
        public bool HoldsConfig(Fx_Toggle Tmp)
        {
            // A null record gives false; one input and no outputs is already enough to give true.
            if ((Tmp != null) && ((Tmp.Inputs.Count > 0) || (Tmp.Outputs.Count > 0))) 
                return true;

            return false;
        }

        /// <summary>
        /// load a single record map
        /// </summary>
        /// <param name="ParsedData"></param>
        public void Load(String[] ToParse, Fx_Toggle Tmp)
        {
            // Expects exactly two elements, field then value; an array of any other length is
            // ignored without logging.
            if (ToParse.Length == 2)
            {
                String ParsedData = ToParse[1];
                String Field = ToParse[0];

                // Field names are matched case-sensitively, and unknown fields fall through
                // without any log entry.
                switch (Field)
                {
                    case (c_OnOff):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.Inputs.Add(FxsParse);
                        }
                        else
                        {
                            // The log entry holds the class name, the key and the raw value; the
                            // lists are left unchanged.
                            ErrorHandler.ConfigLog.LogThis("Fx_Toggle", c_OnOff, ParsedData);
                        }
                        break;
                    case (c_OutPuts):
                        if (FxsParse.ParseConfig(ParsedData, ref FxsParse))
                        {
                            Tmp.Outputs.Add(FxsParse);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Toggle", c_OutPuts, ParsedData);
                        }
                        break;
                }

            
            }
        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        /// <returns></returns>
        public String Save(Fx_Toggle Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // These null checks let Save still work when a list was replaced with null through
                // its property.
                if ((Tmp.Inputs != null) && (Tmp.Inputs.Count > 0))
                {
                    foreach (Fx_Signal Temp in Tmp.Inputs)
                    {
                        // Each signal becomes its own line, for example ONOFF= followed by the
                        // signal's config string and CrLf.
                        ConfigLine += c_OnOff + eq + Temp.getCfgString(Temp)  + CrLf;
                    }
                }

                if ((Tmp.Outputs != null) && (Tmp.Outputs.Count > 0))
                {
                    foreach (Fx_Signal Temp in Tmp.Outputs)
                    {
                        ConfigLine += c_OutPuts + eq + Temp.getCfgString(Temp) + CrLf;
                    }
                }
            }

            return ConfigLine;
        }

        /// <summary>
        /// generates the function's configured settings text
        /// </summary>
        /// <returns></returns>
        public String Transfer(Fx_Toggle Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {
                // An empty list writes no section markers at all, so a record with no signals
                // transfers as an empty string.
                if (Tmp.Inputs.Count > 0)
                {
                    ConfigLine += tab + "[ONOFF]" + CrLf;

                    foreach (Fx_Signal Temp in Tmp.Inputs)
                    {
                        // Each signal's transfer text is indented with a tab inside the section.
                        ConfigLine += tab + Temp.getTransferString(Temp);
                    }
                    ConfigLine += tab + "[END ONOFF]" + CrLf;
                }

                if (Tmp.Outputs.Count > 0)
                {
                    ConfigLine += tab + "[OUTPUT]" + CrLf;

                    foreach (Fx_Signal Temp in Tmp.Outputs)
                    {
                        ConfigLine += tab + Temp.getTransferString(Temp);
                    }
                    ConfigLine += tab + "[END OUTPUT]" + CrLf;
                }

            }

            return ConfigLine;
        }
   
    }


}
