/*
 * Declares the GSM port receive delegate and a listener interface whose method matches it, so it
 * can be subscribed directly.
 */
using System.IO.Ports;
using ModBusProtocol;

namespace GsmComPortSupport
{
    #region EventsAndInterfaces

    public delegate void GsmComPortDataReceivedHandler(object sender, GsmComPortDataReceivedEventArgs Args);

    public interface IGsmComPortDataInterface
    {
        void OnNewGsmComPortReceiveData(object Sender, GsmComPortDataReceivedEventArgs Args);
    }
    #endregion
}
