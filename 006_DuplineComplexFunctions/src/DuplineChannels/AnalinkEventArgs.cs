/*
 * Carries one Analink reading to event handlers: channel number, counted value, a sensor-lost flag
 * and a display string.
 */
namespace DuplineChannels
{
    public class AnalinkEventArgs : System.EventArgs
    {
        public ushort m_AnalinkValue = 0;
        public uint m_ChannelNumber = 0;
        public bool m_SensorLost = false;
        public string m_AnalinkAsString = "";
        
        public AnalinkEventArgs()
        {
        }
    }
}
