/*
 * Drives one Dupline output address through the bus handler and remembers the level last written.
 * It starts from the level the bus handler reports for that output and writes each new level
 * straight to the bus, after optional inversion. The timer and real-time flags and ids are only
 * stored here for other code to read.
 */
using DuplineBusHandling;

namespace DuplineChannels
{
    public sealed class DuplineOutputChannel
    {
        private DuplineBusHandler m_RefToBusHandler;

        private DupChannelAddress m_OutputAddress;

        private bool m_CurrentChannelState = false;
        private bool m_InvertEnabled = false;

        private bool m_TimerEnabledOnThisChannel = false;
        private uint m_TimerUsedByFxId = 0;

        private bool m_RealTimeEnabledOnThisChannel = false;
        private uint m_RealTimeUsedByFxId = 0;


        /// <summary>
        /// Copies the address so later changes to the caller's object do not move this output.
        /// </summary>
        public DuplineOutputChannel(ref DuplineBusHandler RefToBusHandler, DupChannelAddress Address)
        {
            m_RefToBusHandler = RefToBusHandler;
            m_OutputAddress = new DupChannelAddress(Address.BusNumber, Address.Group, Address.Channel);

            m_CurrentChannelState = false;
            m_InvertEnabled = false;
            m_CurrentChannelState = m_RefToBusHandler.GetOutputChannelStateFromBus(m_OutputAddress.BusNumber, m_OutputAddress.Group, m_OutputAddress.Channel);
        }

        /// <summary>
        /// Inversion is applied before writing, so the stored and written level is the physical
        /// one. With InvertEnable set, SetNewChannelState(true) writes false and GetStateOfOutput
        /// returns false.
        /// </summary>
        public void SetNewChannelState(bool State)
        {
            if (m_InvertEnabled)
            {
                m_CurrentChannelState = !State;
            }
            else
            {
                m_CurrentChannelState = State;
            }
               
            m_RefToBusHandler.SetChannelStateOnBus(m_OutputAddress.BusNumber, m_OutputAddress.Group, m_OutputAddress.Channel, m_CurrentChannelState);
        }

        public bool InvertEnable
        {
            get
            {
                return m_InvertEnabled;
            }
            set
            {
                m_InvertEnabled = value;
            }
        }

        /// <summary>
        /// These flags and ids are stored here only; nothing else in this class uses them.
        /// </summary>
        public bool TimerEnabledOnThisChannel
        {
            get
            {
                return m_TimerEnabledOnThisChannel;
            }
            set
            {
                
                m_TimerEnabledOnThisChannel = value;
            }
        }

        public uint TimerUsedByFxId
        {
            get
            {
                return m_TimerUsedByFxId;
            }
            set
            {
                m_TimerUsedByFxId = value;
            }
        }

        public bool RealTimeEnabledOnThisChannel
        {
            get
            {
                return m_RealTimeEnabledOnThisChannel;
            }
            set
            {

                m_RealTimeEnabledOnThisChannel = value;
            }
        }

        public uint RealTimeUsedByFxId
        {
            get
            {
                return m_RealTimeUsedByFxId;
            }
            set
            {
                m_RealTimeUsedByFxId = value;
            }
        }


        /// <summary>
        /// Returns the level after inversion, not the value last passed in.
        /// </summary>
        public bool GetStateOfOutput()
        {
            return m_CurrentChannelState;
        }

        public string GetChannelAddressAsString()
        {
            return m_OutputAddress.GetAddressAsString();
        }
    }
}
