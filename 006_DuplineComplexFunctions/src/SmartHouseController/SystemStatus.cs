/*
 * Declares minute and day event delegates. Status values 1, 2 and 4 are distinct bits, while
 * STATUS_INIT is zero.
 */
using System;

namespace SmartHouseController
{
    public delegate void OneMinutePassedHandler(OneMinuteArgs Args);
    public delegate void OneDayPassedHandler(EventArgs Args);

    public enum MasterStatusBits : int
    {
        STATUS_INIT =      0,
        CONFIG_RUNNING =   1,
        DOWNLOAD_ERROR =   2,
        DOWNLOAD_INPROGRESS = 4
    }
}
