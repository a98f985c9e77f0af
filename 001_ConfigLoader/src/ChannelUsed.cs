/*
 * Holds two integer counters, InputUsed and OutputUsed, that start at zero and are read and set
 * only through their plain properties.
 */
using System;

namespace ConfigLoader
{
    public class ChannelUsed
    {
        private Int32 m_InputUsed;
        private Int32 m_OutputUsed;

        public Int32 InputUsed
        {
            get { return m_InputUsed; }
            set { m_InputUsed = value; }
        }
        public Int32 OutputUsed
        {
            get { return m_OutputUsed; }
            set { m_OutputUsed = value; }
        }

        public ChannelUsed()
        {
            m_InputUsed = 0;
            m_OutputUsed = 0;
        }
    }
}
