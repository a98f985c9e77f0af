/*
 * Carries a digital channel's number, its reported on/off level and a refused flag to press-event
 * handlers.
 */
namespace DuplineChannels
{
    public class DigitalEventArgs : System.EventArgs 
    { 
        public bool m_IsRefused = false;
        public bool m_ChannelState = false;
        public uint m_ChannelNumber = 0;

        public DigitalEventArgs()
        {
        }
    }
}
