/*
 * Delegate and listener with matching signatures, so OnNewModbusEthernetReceiveData can be
 * subscribed directly.
 */
namespace ModbusEthernet
{
    public delegate void ModBusEthernetDataReceivedHandler(object sender, ModbusEthernetDataReceivedEventArgs Args);

    public interface IModbusEthernetDataInterface
    {
        void OnNewModbusEthernetReceiveData(object Sender, ModbusEthernetDataReceivedEventArgs Args);
    }
}
