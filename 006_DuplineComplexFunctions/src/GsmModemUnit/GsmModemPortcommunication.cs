/*
 * Delegate carrying SmsInEventArgs for incoming SMS events.
 */
using GsmComPortSupport;


namespace GsmModemUnit
{
    #region Delegates
    public delegate void SmsInEventHandler(object sender, SmsInEventArgs SmsArgs);
    #endregion
}
