/*
 * Channel event delegates: three take DigitalEventArgs, while the Analink one takes
 * AnalinkEventArgs.
 */
namespace DuplineChannels
{
    public delegate void LongPressHandler(DigitalEventArgs Args);
    public delegate void ShortPressHandler(DigitalEventArgs Args);
    public delegate void AnalinkHandler(AnalinkEventArgs Args);
    public delegate void OutputChangedHandler(DigitalEventArgs Args);
}
