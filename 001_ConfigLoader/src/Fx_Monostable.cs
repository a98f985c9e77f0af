/*
 * Holds one monostable function's configuration: lists of input and output signals plus two
 * integer settings, Retriggered and Delay. Load is fed one already-split key/value pair at a time
 * and writes into the Tmp object passed in, not into this. Save writes the same keys back as
 * KEY=value lines. Transfer writes a tab-indented variant with bracketed ONOFF and OUTPUT
 * sections. Values that fail to parse are reported through ConfigLog.LogThis and otherwise
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    public class Fx_Monostable
    {
        const String CrLf = "\r\n";
        const String tab = "\t";
        const String slash = "\\";
        const String eq = "=";

        /// <summary>
        /// Load matches keys against these exact upper-case strings, and Save and Transfer emit
        /// them unchanged.
        /// </summary>
        const String c_Retrigged = "RETRIGGERED";
        const String c_Delay = "DELAY";
        const String c_OnOff = "ONOFF";
        const String c_OutPuts = "OUTPUTS";

        public List<Fx_Signal> Inputs
        {
            get { return m_Inputs; }
            set { m_Inputs = value; }
        }

        public List<Fx_Signal> Outputs
        {
            get { return m_Outputs; }
            set { m_Outputs = value; }
        }

        public int Retriggered
        {
            get { return m_Retriggered; }
            set { m_Retriggered = value; }
        }

        public int Delay
        {
            get { return m_Delay; }
            set { m_Delay = value; }
        }

        protected List<Fx_Signal> m_Inputs;
        protected List<Fx_Signal> m_Outputs;
        protected int m_Retriggered;
        protected int m_Delay;

        /// <summary>
        /// Load passes this object by ref to Fx_Signal.ParseConfig, and whatever it holds after a
        /// successful parse is what gets added to Tmp's list.
        /// </summary>
        Fx_Signal FxsParse = new Fx_Signal(); // resuse global while parsing

        public Fx_Monostable()
        {
            m_Inputs = new List<Fx_Signal>();
            m_Outputs = new List<Fx_Signal>();
            m_Retriggered = 0;
            m_Delay = 0;
        }

        /// <summary>
        /// Matches in either list count, using Fx_Signal equality as List.Contains applies it.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            bool retb = m_Inputs.Contains(fxs);
            bool reto = m_Outputs.Contains(fxs);
            return retb || reto;
        }

        /// <summary>
        /// Checks Tmp rather than this, and only signals count. A Tmp with Delay = 5 but no inputs
        /// or outputs returns false.
        /// </summary>
        public bool HoldsConfig(Fx_Monostable Tmp)
        {
            return ((Tmp != null) && ((Tmp.Inputs.Count > 0) || (Tmp.Outputs.Count > 0)));
        }

        public void Load(String[] ToParse, Fx_Monostable Tmp)
        {
            // Arrays without exactly two elements, and keys not listed below, are ignored without
            // logging.
            if (ToParse.Length == 2)
            {
                String vStr = ToParse[1];
                switch (ToParse[0])
                {
                    case (c_OnOff):
                        if (FxsParse.ParseConfig(vStr, ref FxsParse))
                        {
                            Tmp.Inputs.Add(FxsParse);
                        }
                        else
                        {
                            ConfigLog.LogThis("Fx_Monostable", c_OnOff, vStr);
                        }
                        break;

                    case (c_OutPuts):
                        if (FxsParse.ParseConfig(vStr, ref FxsParse))
                        {
                            Tmp.Outputs.Add(FxsParse);
                        }
                        else
                        {
                            ConfigLog.LogThis("Fx_Monostable", c_OutPuts, vStr);
                        }
                        break;

                    case (c_Retrigged):
                        try
                        {
                            // Convert.ToInt32 throws on non-numeric or out-of-range text, which is
                            // logged, and Tmp keeps its previous value.
                            Tmp.m_Retriggered = Convert.ToInt32(vStr);
                        }
                        catch
                        {
                            ConfigLog.LogThis("Fx_Monostable", c_Retrigged, vStr);
                        }
                        break;

                    case (c_Delay):
                        try
                        {
                            Tmp.m_Delay = Convert.ToInt32(vStr);
                        }
                        catch
                        {
                            ConfigLog.LogThis("Fx_Monostable", c_Retrigged, vStr);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Inputs come first, then outputs, then RETRIGGERED and DELAY, which are always written,
        /// even when zero. A null Tmp yields an empty string. Example: one input and Delay = 3 give
        /// an ONOFF line, then "RETRIGGERED=0" and "DELAY=3", each ending in CRLF.
        /// </summary>
        public String Save(Fx_Monostable Tmp)
        {
            String retStr = "";
            if (Tmp != null)
            {
                if ((Tmp.Inputs != null) && (Tmp.Inputs.Count > 0))
                {
                    foreach (Fx_Signal sc in Tmp.Inputs)
                    {
                        // Each signal becomes its own ONOFF=... line, so Load can read them back
                        // one pair at a time.
                        retStr = retStr + c_OnOff + eq + sc.getCfgString(sc) + CrLf;
                    }
                }

                if ((Tmp.Outputs != null) && (Tmp.Outputs.Count > 0))
                {
                    foreach (Fx_Signal sc in Tmp.Outputs)
                    {
                        retStr = retStr + c_OutPuts + eq + sc.getCfgString(sc) + CrLf;
                    }
                }

                retStr = retStr + c_Retrigged + eq + Tmp.Retriggered + CrLf;
                retStr = retStr + c_Delay + eq + Tmp.Delay + CrLf;
            }

            return retStr;
        }

        /// <summary>
        /// Unlike Save, this does not guard against null lists, so Tmp.Inputs and Tmp.Outputs must
        /// be set. Each section is written only when its list is non-empty.
        /// </summary>
        public String Transfer(Fx_Monostable Tmp)
        {
            String retStr = "";
            if (Tmp != null)
            {
                if (Tmp.Inputs.Count > 0)
                {
                    retStr = retStr + tab + "[ONOFF]" + CrLf;
                    foreach (Fx_Signal sc in Tmp.Inputs)
                    {
                        // Only a tab is added before each signal string, and no line break is
                        // added after it here.
                        retStr = retStr + tab + sc.getTransferString(sc);
                    }
                    retStr = retStr + tab + "[END ONOFF]" + CrLf;
                }

                if (Tmp.Outputs.Count > 0)
                {
                    retStr = retStr + tab + "[OUTPUT]" + CrLf;
                    foreach (Fx_Signal sc in Tmp.Outputs)
                    {
                        retStr = retStr + tab + sc.getTransferString(sc);
                    }
                    retStr = retStr + tab + "[END OUTPUT]" + CrLf;
                }

                // The two integer settings are always written after the sections, each indented
                // with a tab.
                retStr = retStr + tab + c_Retrigged + eq + Tmp.Retriggered + CrLf;
                retStr = retStr + tab + c_Delay + eq + Tmp.Delay + CrLf;
            }
            return retStr;
        }
    }
}
