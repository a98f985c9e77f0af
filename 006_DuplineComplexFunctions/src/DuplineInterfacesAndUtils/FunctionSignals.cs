using System;
using DuplineChannels;

namespace DuplineInterfacesAndUtils
{
    /// <summary>
    /// Raised by a function when one of its virtual outputs (SubSignal) changes state.
    /// </summary>
    public class FxFlagEventArgs : EventArgs
    {
        public uint FxId;
        public uint SubSignal;
        public bool SignalState;
    }

    /// <summary>
    /// One input taken from another function: which of its virtual outputs, and whether it is inverted.
    /// </summary>
    public class GenericFxSignal
    {
        public uint SubOutput;
        public bool Inverted;
        public bool State;
    }

    /// <summary>
    /// One Dupline input channel of a function, keyed by its channel number.
    /// </summary>
    public class GenericDupInChannel
    {
        public bool LongPressEnabled;
        public bool InvertEnabled;
        public bool State;
    }

    public delegate void Function_SignalChangedEventHandler(FxFlagEventArgs Args);

    /// <summary>
    /// Gate types as the config tool writes them in [GATETYPE] (0 OR, 1 AND, 2 XOR) and the master states.
    /// </summary>
    public static class FunctionEnums
    {
        public const uint mg_Or_Gate = 0;
        public const uint mg_And_Gate = 1;
        public const uint mg_XOR_Gate = 2;

        public const uint MC_Control_State_Off = 0;
        public const uint MC_Control_State_On = 1;
    }

    /// <summary>
    /// An input that is either a Dupline channel or the virtual output of another function.
    /// </summary>
    public class LMGenericInputSignal
    {
        private DuplineInputChannel m_Channel = null;
        private uint m_FxId = 0;
        private bool m_Inverted = false;

        public LMGenericInputSignal(DuplineInputChannel Channel, bool Inverted)
        {
            m_Channel = Channel;
            m_Inverted = Inverted;
        }

        public LMGenericInputSignal(uint FxId, bool Inverted)
        {
            m_FxId = FxId;
            m_Inverted = Inverted;
        }

        public bool IsFunction()
        {
            return m_Channel == null;
        }

        public bool IsInverted()
        {
            return m_Inverted;
        }

        public DuplineInputChannel GetChannelReference()
        {
            return m_Channel;
        }
    }
}
