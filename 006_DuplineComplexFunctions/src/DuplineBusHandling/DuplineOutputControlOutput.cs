/*
 * Event delegates, each paired with a listener interface whose method has the same signature. The
 * parameterless ones also match IDuplineFunction.UpdateFunctionsEvent, and LiveDataHandler matches
 * HandleNewLiveDataEvent.
 */
namespace DuplineBusHandling
{
    public delegate void ModbusDataHandler();

    public delegate void ChannelDataHandler();

    public interface IModbusInterface
    {
        void SetReceivedModbusRegisters();
    }

    public interface IChannelDataInterface
    {
        void OnChannelDataReadyEvent();
    }

    public delegate void UpdateFunctionsHandler();

    public delegate void LiveDataHandler(LiveDataEventArgs Args);

    public interface ILiveDataInterface
    {
        void HandleNewLiveDataEvent(LiveDataEventArgs Args);
    }
}
