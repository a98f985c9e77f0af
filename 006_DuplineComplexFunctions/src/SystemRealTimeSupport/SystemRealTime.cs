using System;
using System.Runtime.InteropServices;

namespace SystemRealTimeSupport
{
    /// <summary>
    /// The Windows CE SYSTEMTIME layout, as GetLocalTime and SetLocalTime take it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
    {
        public ushort Year;
        public ushort Month;
        public ushort DayOfWeek;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public ushort Milliseconds;
    }

    /// <summary>
    /// The controller's real time clock (local time), read and set through coredll.
    /// </summary>
    public static class SystemRealTime
    {
        [DllImport("coredll.dll")]
        private static extern void GetLocalTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("coredll.dll")]
        private static extern bool SetLocalTime(ref SYSTEMTIME lpSystemTime);

        private static DateTime m_LastSummerTimeShift = DateTime.MinValue;

        public static SYSTEMTIME GetCurrentSystemTime()
        {
            SYSTEMTIME Time = new SYSTEMTIME();
            GetLocalTime(ref Time);
            return Time;
        }

        public static bool SetNewSystemTime(SYSTEMTIME NewTime)
        {
            return SetLocalTime(ref NewTime);
        }

        /// <summary>
        /// European daylight saving: on the last Sunday of March the clock goes from 02:00 to 03:00,
        /// on the last Sunday of October from 03:00 back to 02:00 (once).
        /// </summary>
        public static void CheckForSummerTimeStartEnd()
        {
            SYSTEMTIME Now = GetCurrentSystemTime();
            bool LastSunday = (Now.DayOfWeek == 0) && (Now.Day > 24);

            if (LastSunday && Now.Month == 3 && Now.Hour == 2)
            {
                Now.Hour = 3;
                SetNewSystemTime(Now);
            }
            else if (LastSunday && Now.Month == 10 && Now.Hour == 3 && m_LastSummerTimeShift.Date != new DateTime(Now.Year, Now.Month, Now.Day))
            {
                m_LastSummerTimeShift = new DateTime(Now.Year, Now.Month, Now.Day);
                Now.Hour = 2;
                SetNewSystemTime(Now);
            }
        }
    }
}
