

namespace SPI_FunctionWrapper
{
    /// <summary>
    /// The signature matches ISpiDataInterface.OnNewSpiDataEvent, so that method can be subscribed
    /// directly.
    /// </summary>
    public delegate void SPIDataReceivedHandler(object sender, SpiDataReceivedEventArgs Args);

#if false // duplicate of ISpiDataInterface in EventArgumentClasses.cs
    public interface ISpiDataInterface
    {
        void OnNewSpiDataEvent(object Sender, SpiDataReceivedEventArgs Args);
    }
#endif
}
