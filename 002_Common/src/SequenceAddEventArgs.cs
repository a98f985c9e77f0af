/*
 * Event data carrying an untyped sequence object that handlers may replace.
 */
using System;

namespace Common
{
    public class SequenceAddEventArgs : EventArgs
    {
        public SequenceAddEventArgs(object sequence)
        {
            Sequence = sequence;
        }

        public object Sequence { get; set; }
    }
}
