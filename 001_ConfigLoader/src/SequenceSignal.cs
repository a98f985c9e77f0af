/*
 * Data record for a signal in a sequence function: the id of the owning sequence function, a
 * signal name, an origin and a text field. The constructor sets both ids to -1 and both strings to
 * empty rather than null.
 */
using System;

namespace ConfigLoader
{
    /// <summary>
    /// class for a sequence signal record
    /// </summary>
    public class SequenceSignal
    {
        protected int m_SeqFunctionId;

        protected String _SignalName;
        protected int _SignalOrigin;
        protected String _SignalArt;

        public int SeqFunctionId { get { return m_SeqFunctionId; } set { m_SeqFunctionId = value; } }

        public String SignalName { get { return _SignalName; } set { _SignalName = value; } }
        public int SignalOrigin { get { return _SignalOrigin; } set { _SignalOrigin = value; } }
        public String SignalArt { get { return _SignalArt; } set { _SignalArt = value; } }

        public SequenceSignal()
        {
            m_SeqFunctionId = -1;
            _SignalName = "";
            _SignalOrigin = -1;
            _SignalArt = "";
        }
    }
}
