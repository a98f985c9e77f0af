namespace DuplineComplexFunctions
{
    using System;
    using System.Collections.Generic;
    using DuplineInterfacesAndUtils;
    using DuplineBasicFunctions;
    using DuplineBusHandling;
    using DuplineChannels;
    using SystemRealTimeSupport;
    using System.Globalization;
    /**
    * Class CalendarEntry
    * This Class is used within the Calendar class to store calendar entries with the given structure.
    * */

    public class CalendarEntry
    {
        private DateTime DateTimeOn;
        private DateTime DateTimeOff;
        private DateTime MyStartHour;
        List<int> DayList = new List<int>();
        private string m_calendarString;
        private bool m_calendarValid = false;
        private DateTime m_MyStartTime;
        private byte infodays = 0;



        public CalendarEntry(string dataInfo)
        {
            // The year always comes from the current system time, so a range given in the string
            // never crosses a year end.
            SYSTEMTIME sysTime = SystemRealTime.GetCurrentSystemTime(); 
            int iDayNumberOn, iMonthNumberOn, iHourNumber, iMinuteNumber, iDayNumberOff, iMonthNumberOff;
            byte daysInfo=0;

            // Save Expected Type for the string structure.
            // String input: "Calendar Entry = 15/09, 10/10, 127, 17, 20"
            // Where 15/09 is the start date (15 september), 10/10 the stop date (10 october), 127 the days, where the function is active  17:20.
            // The Days should be formatted as Maskbits
            // MaskBits Info
            // Days Bits. 1 = ON, 0 = OFF.
            // Monday = 1
            // Tuesday = 2
            // Wednesday = 4
            // Thursday = 8
            // Friday = 16
            // Saturday = 32
            // Sunday = 64
            // Thus Sunday = 64, Thursday = 8, Thursday + Sunday = 72...

            //Parse string information using set structure.
            //Save General string.

            string[] strArr;

            // Expects text after the '=' and at least five comma-separated fields. Missing parts
            // throw IndexOutOfRangeException, and non-numeric parts throw FormatException.
            strArr = dataInfo.Split('=');
            string[] strArr2 = strArr[1].Split(',');
            m_calendarString = strArr[1];

            // The day is parsed before the month, so "15/09" means 15 September. An invalid date
            // such as 31/02 throws from the DateTime constructor.
            string[] strArr3 = strArr2[0].Split('/');
            iDayNumberOn = Convert.ToInt16(strArr3[0]);
            iMonthNumberOn = Convert.ToInt16(strArr3[1]);

            string[] strArr4 = strArr2[1].Split('/');
            iDayNumberOff = Convert.ToInt16(strArr4[0]);
            iMonthNumberOff = Convert.ToInt16(strArr4[1]);

            

            // Add Date Time. Ignore Year Change.

            DateTimeOn = new DateTime((int)sysTime.Year, iMonthNumberOn, iDayNumberOn, 0, 1, 0);
            // The start is at 00:01 and the end at 23:59, so minute 00:00 of the first day is
            // outside the range. With a stop before the start (for example 10/10 to 15/09) no time
            // ever matches.
            DateTimeOff = new DateTime((int)sysTime.Year, iMonthNumberOff, iDayNumberOff, 23, 59, 0);


            // Add Day List..
            //Clear Day List.

            DayList.Clear();

            // Get the remaining info from the structure.

            daysInfo=Convert.ToByte(strArr2[2]);
            infodays = daysInfo;
            // DayList always holds 7 entries in mask-bit order. Each entry is the DayOfWeek number
            // (Sunday 0, Monday 1 and so on) or 255 when the day is off, and 255 never matches.
            if ((daysInfo & 1) == 1) DayList.Add(1); else DayList.Add(255);
            if ((daysInfo & 2) == 2) DayList.Add(2); else DayList.Add(255);
            if ((daysInfo & 4) == 4) DayList.Add(3); else DayList.Add(255);
            if ((daysInfo & 8) == 8) DayList.Add(4); else DayList.Add(255);
            if ((daysInfo & 16) == 16) DayList.Add(5); else DayList.Add(255);
            if ((daysInfo & 32) == 32) DayList.Add(6); else DayList.Add(255);
            // Bit 64 maps to 0 because DayOfWeek counts Sunday as 0. Bit 128 is ignored.
            if ((daysInfo & 64) == 64) DayList.Add(0); else DayList.Add(255);

            iHourNumber = Convert.ToInt16(strArr2[3]);
            iMinuteNumber = Convert.ToInt16(strArr2[4]);

            // Only the hour and minute are used later. The date part is the day the entry was
            // built, and an hour above 23 throws.
            MyStartHour = new DateTime((int)sysTime.Year, (int)sysTime.Month, (int)sysTime.Day, iHourNumber, iMinuteNumber, 0);



        }
        /// <summary>
        /// Sets a new day list for the calendar run.
        /// </summary>
        /// <value>
        /// Value Property.
        /// </value>
        /// <remarks>
        /// useful for re-programming calendars remotely. Sets the new control bits.
        /// </remarks>
        public byte NewDayList
        {
            set
            {
                // Relies on the 7 entries the constructor created. The list is updated in place in
                // the same order.
                infodays = value;

                if ((infodays & 1) == 1) DayList[0] = 1; else DayList[0] = 255;
                if ((infodays & 2) == 2) DayList[1] = 2; else DayList[1] = 255;
                if ((infodays & 4) == 4) DayList[2] = 3; else DayList[2] = 255;
                if ((infodays & 8) == 8) DayList[3] = 4; else DayList[3] = 255;
                if ((infodays & 16) == 16) DayList[4] = 5; else DayList[4] = 255;
                if ((infodays & 32) == 32) DayList[5] = 6; else DayList[5] = 255;
                if ((infodays & 64) == 64) DayList[6] = 0; else DayList[6] = 255;
                
            }
        }

        /// <summary>
        /// Gets or Sets the start date for the current Calendar Entry.
        /// </summary>
        /// <value>
        /// The Start Date of the Calendar Entry.
        /// </value>
        /// <remarks>
        /// Start of the calendar.
        /// </remarks>
        public DateTime DateON
        {
            get { return DateTimeOn; }
            set { DateTimeOn = value; }
        }

        /// <summary>
        /// Gets or Sets the end date for the current Calendar Entry.
        /// </summary>
        /// <value>
        /// The End Date of the Calendar Entry.
        /// </value>
        /// <remarks>
        /// End of the calendar.
        /// </remarks>
        public DateTime DateOFF
        {
            get { return DateTimeOff; }
            set { DateTimeOff = value; }
        }

        /// <summary>
        /// Gets or Sets the Start Time for the current Calendar Entry.
        /// </summary>
        /// <value>
        /// The start time of the Calendar entry DateTime object.
        /// </value>
        /// <remarks>
        /// DateTime Object. Contains the time the function shall start. Format 00/00/00 00:00:00 where only 00:00 are important.
        /// </remarks>
        public DateTime TimeFunction
        {
            get { return MyStartHour; }
            set { MyStartHour = value; }
        }

        /// <summary>
        /// Verifies if the current Date and hour are ok for the function.
        /// </summary>
        /// <param name="Anticipo1">
        /// Anticipation Time. This value is passed on to the Calendar structure to check if the function can be used. 
        /// Normally passed on for predictive start calendars.
        /// </param>
        /// <returns>
        /// Returns true if the current time is within the start/stop range and the day of the week is included in the list.
        /// </returns>
        public bool CheckTime(double Anticipo1)
        {
            // Counts how many DayList entries match today. One match is enough.
            int SetTrue = 0;

             // Get current date time 
            SYSTEMTIME sysTime = SystemRealTime.GetCurrentSystemTime(); 
            // Fill date object.s
            DateTime d = new DateTime((int)sysTime.Year, (int)sysTime.Month, (int)sysTime.Day, (int)sysTime.Hour, (int)sysTime.Minute, 0);

            // Seconds are dropped, so the comparison uses whole minutes against the 00:01 to 23:59
            // range.
            if (d >= DateTimeOn && d <= DateTimeOff)
            {
                // Get day of week
                SetTrue = 0;
                for (int count = 0; count < DayList.Count; count++)
                {

                    if ((int)count < 7)
                    {

                        if ((UInt16)d.DayOfWeek == (UInt16)DayList[count]) SetTrue++;

                    }
                }
                if (SetTrue == 0)
                {
                    m_calendarValid = false;
                    return false; //Day not included in the day list
                }

                TimeSpan hourNow = new TimeSpan(d.Hour, d.Minute, 0);
                // The lead time is cut to whole minutes. Example: a 17:20 start with 30.9 gives 30
                // minutes, so the result is true from 16:50 up to 17:19 and false at 17:20 itself.
                TimeSpan an = new TimeSpan(0, (int)Anticipo1, 0);
                TimeSpan hourOn = new TimeSpan(MyStartHour.Hour, MyStartHour.Minute, 0);
                // With no lead time the window is empty and the result is always false. The window
                // does not cross midnight, so a 00:10 start with a 30-minute lead is true only
                // from 00:00 to 00:09.
                if (hourNow >= hourOn - an && hourNow < hourOn)
                {
                    m_MyStartTime = new DateTime(MyStartHour.Year, MyStartHour.Month, MyStartHour.Day, MyStartHour.Hour, MyStartHour.Minute, MyStartHour.Second);
                    m_calendarValid = true;
                    return true; //hour OK.
                }
                m_calendarValid = false;
                return false;   // Wrong Hour.
            }
            // m_calendarValid is left as it was when the date is out of range.
            return false; //Day Expired
        }

        /// <summary>
        /// Gets or Sets the validity of the Calendar based on the Date/Time/Days Ranges.
        /// </summary>
        /// <value>
        /// Boolean Validator.
        /// </value>
        /// <remarks>
        /// Is the calendar valid to be run?
        /// </remarks>
        public bool CalendarValid
        {
            get { return m_calendarValid; }
            set { m_calendarValid = value; }
        }

        /// <summary>
        /// Gets or Sets the CalendarStartTime inside the structure.
        /// </summary>
        /// <value>
        /// DateTime Format Hours, Minutes, Seconds, Days, Months and Year Object.
        /// </value>
        /// <remarks>
        /// Gets the start time of the calendar. Not useful for other purposes. Used internally by the calendar entry.
        /// </remarks>
        public DateTime CalendarStartTime
        {
            get { return m_MyStartTime; }
            set { m_MyStartTime = value; }
        }
        /// <summary>
        /// Gets the CalendarStartTimeForSettings_Hour inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Hours.
        /// </value>
        /// <remarks>
        /// Gets the start time hours of the calendar. 
        /// </remarks>
        public int CalendarStartTimeForSettings_Hour
        {
            get { return MyStartHour.Hour; }
        }

        /// <summary>
        /// Gets the CalendarStartTimeForSettings_Minute inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Minutes
        /// </value>
        /// <remarks>
        /// Gets the start time minutes of the calendar. 
        /// </remarks>
        public int CalendarStartTimeForSettings_Minute
        {
            get { return MyStartHour.Minute; }
        }

        /// <summary>
        /// Gets or Sets the Calendar string of the current Calendar Entry.
        /// </summary>
        /// <value>
        /// String Variable
        /// </value>
        /// <remarks>
        /// Contains the string that describes the calendar per the specification.
        /// </remarks>
        public string CalendarString
        {
            get { return m_calendarString; }
            set { m_calendarString = value; }
        }
        /// <summary>
        /// Gets the CalendarStart_DM inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Int Value. Day and Month encoded.
        /// </value>
        /// <remarks>
        /// Gets the CalendarStart_DM of the calendar. 
        /// </remarks>
        public ushort CalendarStart_DM
        {
            get
            {
                // The day goes in the high byte and the month in the low byte. Example: 15
                // September gives 0x0F09.
                return (ushort)((DateTimeOn.Day << 8) | (DateTimeOn.Month));
            }
        }
        /// <summary>
        /// Gets the CalendarStop_DM inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Int Value. Day and Month encoded.
        /// </value>
        /// <remarks>
        /// Gets the CalendarStop_DM of the calendar. 
        /// </remarks>
        public ushort CalendarStop_DM
        {
            get
            {
                return (ushort)((DateTimeOff.Day << 8) | (DateTimeOff.Month));
            }
        }
        /// <summary>
        /// Gets the CalendarStartTimeInfo inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Int Value. Hours and Minutes encoded.
        /// </value>
        /// <remarks>
        /// Gets the CalendarStartTimeInfo of the calendar. 
        /// </remarks>
        public ushort CalendarStartTimeInfo
        {
            get
            {
                // The hour goes in the high byte and the minute in the low byte. Example: 17:20
                // gives 0x1114.
                return (ushort)((MyStartHour.Hour << 8) | (MyStartHour.Minute));
            }
        }
        /// <summary>
        /// Gets the CalendarStartDaysInfo inside the structure.
        /// </summary>
        /// <value>
        /// Read Only Int Value. Bit encoded.
        /// </value>
        /// <remarks>
        /// Gets the CalendarStartDaysInfo of the calendar. 
        /// </remarks>
        public ushort CalendarStartDaysInfo
        {
            get
            {
                // Returns the last mask given to the constructor or NewDayList, including any bit
                // 128.
                return infodays;

            }
        }
    }
}
