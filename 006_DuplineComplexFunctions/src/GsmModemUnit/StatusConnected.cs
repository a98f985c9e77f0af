namespace GsmModemUnit
{
    /// <summary>
    /// Values of Program.GSM_SignalStatus besides the signal strength the modem reports.
    /// </summary>
    public static class StatusConnected
    {
        public const int NotConnected = 0;
    }
}
