/*
 * One step of a signal sequence: a target signal, a signal type name, an action code and a pause.
 * save writes these as four KEY=value lines, and Transfer writes their bare values tab-indented.
 * For the "Fx_Dimmer" type, Transfer shifts the action by 2.
 */
namespace ConfigLoader
{
    using System;

    /// <summary>
    /// As a struct, each copy is independent. Both methods read only the step passed in, not this.
    /// </summary>
    public struct Sequence
    {
        private string m_SignalArt;
        private Fx_Signal m_Signal;
        private int m_Pause;
        private int m_Action;

        public int Pause { get { return m_Pause; } set { m_Pause = value; } }
        public int Action { get { return m_Action; } set { m_Action = value; } }
        public string SignalArt { get { return m_SignalArt;} set {m_SignalArt=value;}}
        public Fx_Signal Signal { get { return m_Signal; } set { m_Signal = value; } }

        const string CrLf = "\r\n";
        const string tab = "\t";
        const string eq = "=";

        const string sArt = "SignalType";
        const string sTarget = "Target";
        const string sAction = "Action";
        const string sDelay = "Pause";

        public string save(Sequence tmp)
        {
            // Signal must be set, since getCfgString is called on it and a null Signal would
            // throw.
            String retval = sTarget + eq + tmp.Signal.getCfgString(tmp.Signal) + CrLf +
                            sArt + eq + tmp.SignalArt + CrLf +
                            sAction + eq + tmp.Action + CrLf +
                            sDelay + eq + tmp.Pause + CrLf;
            return retval;
        }

        public string Transfer(Sequence tmp)
        {
            var retval = "\t" + tmp.Signal.getTransferString(tmp.Signal);
            // Example: Action = 1 is written as 3 for "Fx_Dimmer" and as 1 for any other type. A
            // null SignalArt takes the unshifted branch.
            if (tmp.SignalArt != null && tmp.SignalArt == "Fx_Dimmer")
            {
                retval = retval + "\t" + (tmp.Action + 2) + CrLf;
            }
            else
            {
                retval = retval + "\t" + tmp.Action + CrLf;
            }
            // The pause goes on its own tab-indented line after the action.
            retval = retval + "\t" + tmp.Pause + CrLf;
            return retval;
        }
    } // Sequence
}
