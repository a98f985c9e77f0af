/*
 * Declares the ModBus com port receive delegate and listener interface. The alias makes both use
 * the GSM port's GsmComPortDataReceivedEventArgs, and the delegate's signature matches
 * OnNewComPortReceiveData, so that method can be subscribed directly.
 */
using System.IO.Ports;
using ModBusProtocol;
using ComPortDataReceivedEventArgs = GsmComPortSupport.GsmComPortDataReceivedEventArgs;


namespace ComPortSupport
{
    public delegate void ModBusComPortDataReceivedHandler(object sender, ComPortDataReceivedEventArgs Args); 
    
    #region EventsAndInterfaces

    public interface IComPortDataInterface
    {
        void OnNewComPortReceiveData(object Sender, ComPortDataReceivedEventArgs Args);
    }

    #endregion
}
