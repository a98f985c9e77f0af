/*
 * Stores and converts on/off switching schedules for a watch-style configuration entry. OnOfTime
 * is one switching time: an hour, a minute and a bit mask of weekdays. It reads and writes that
 * time as a comma-separated text line and can format it for display. Fx_Watch keeps four lists of
 * these times (normal on/off and calendar on/off) plus an Fx_Signal calendar reference. Its Load
 * takes one key/value pair at a time and appends to the matching list. Save writes the same
 * key=value lines back, and Transfer writes a tab-indented, bracket-sectioned dump; both of them
 * also reset EnableCalendar depending on whether a usable calendar signal is present.
 */
using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;
using ProductDataLoader;
using LanguageDataLoader;
namespace ConfigLoader
{
    /// <summary>
    /// One switch time: hour, minute and a weekday mask where bit 0 (value 1) is the first day
    /// shown as "M" and bit 6 (value 64) is the last "S".
    /// </summary>
    public class OnOfTime
    {
        
        protected int m_Hour;
        
        protected int m_Minute;
        
        /// <summary>
        /// Bit mask of active weekdays; 0 means no day is selected.
        /// </summary>
        protected int m_DayOfWeek;
        
        public int Hour
        {
            
            get
            {
                
                
                return this.m_Hour;
            }
            
            set
            {
                
                
                this.m_Hour = value;
            }
        }
        
        public int Minute
        {
            
            get
            {
                
                
                return this.m_Minute;
            }
            
            set
            {
                
                
                this.m_Minute = value;
            }
        }
        
        public int DayOfWeek
        {
            
            get
            {
                
                
                return this.m_DayOfWeek;
            }
            
            set
            {
                
                
                this.m_DayOfWeek = value;
            }
        }
        
        public OnOfTime()
        {
            
            // Hour and minute start at -1 and the day mask at 0, so a fresh instance selects no
            // day until Parse or the setters fill it in.
            this.m_Hour = -1;
            this.m_Minute = -1;
            this.m_DayOfWeek = 0;
        }
        
        /// <summary>
        /// Formats the given instance rather than this one and returns null when it is null. Hour
        /// and minute are zero-padded, then seven two-character day slots follow in mask bit order,
        /// with a letter for each set bit and "-" for each clear one. For example Hour 7, Minute 5,
        /// DayOfWeek 65 (1+64) gives "07:05 M - - - - - S ".
        /// </summary>
        public string FormatOnOffTime(OnOfTime Sw)
        {
            // Letters repeat ("T", "S"), so each day is identified only by its position in the
            // output, not by its letter.
            string[] Week = new string[]{
                    "M",
                    "T",
                    "W",
                    "T",
                    "F",
                    "S",
                    "S"};
            if ((Sw != null))
            {
                string str;
                string result;
                int Min;
                int H;
                int W;
                H = Sw.Hour;
                Min = Sw.Minute;
                W = Sw.DayOfWeek;
                // Default -1 values are not rejected here; ToString("00") renders them as "-01".
                str = (H.ToString("00") 
                            + (":" 
                            + (Min.ToString("00") + " ")));
                result = "";
                // Each test below checks one mask bit; bits above 64 are ignored, and a negative
                // mask sets every tested bit.
                if (((W & 1) 
                            == 1))
                {
                    result = (result + (Week[0] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 2) 
                            == 2))
                {
                    result = (result + (Week[1] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 4) 
                            == 4))
                {
                    result = (result + (Week[2] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 8) 
                            == 8))
                {
                    result = (result + (Week[3] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 16) 
                            == 16))
                {
                    result = (result + (Week[4] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 32) 
                            == 32))
                {
                    result = (result + (Week[5] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                if (((W & 64) 
                            == 64))
                {
                    result = (result + (Week[6] + " "));
                }
                else
                {
                    result = (result + "- ");
                }
                return (str + result);
            }
            return null;
        }
        
        /// <summary>
        /// Parses "hour,minute,daymask", for example "7,30,31" gives Hour 7, Minute 30 and Monday
        /// to Friday. Result is replaced by a new instance only on success. Null or empty input
        /// returns false without throwing. Fields after the third are ignored.
        /// </summary>
        public bool Parse(string ToParse, ref OnOfTime Result)
        {
            OnOfTime ct = new OnOfTime();
            string[] data;
            if (((ToParse != null) 
                        && (ToParse != "")))
            {
                data = ToParse.Split(',');
                // Fewer than three fields (IndexOutOfRangeException) and non-numeric or
                // overflowing fields (FormatException/OverflowException) are all caught here and
                // reported as false, leaving Result untouched.
                try
                {
                    ct.Hour = System.Convert.ToInt32(data[0]);
                    ct.Minute = System.Convert.ToInt32(data[1]);
                    ct.DayOfWeek = System.Convert.ToInt32(data[2]);
                    Result = ct;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// Serializes the argument, not this instance, as "hour,minute,daymask" followed by CRLF.
        /// This is the exact layout Parse reads back. Callers can concatenate results directly
        /// because each one already ends its own line.
        /// </summary>
        public string Save(OnOfTime CD)
        {
            return CD.Hour.ToString() 
                        + ("," 
                        + (CD.Minute.ToString() 
                        + ("," 
                        + (CD.DayOfWeek.ToString() 
                        + "\r\n"))));
        }
        
        /// <summary>
        /// Produces the same text as Save. Fx_Watch.Transfer uses it inside its bracketed sections.
        /// </summary>
        public string Transfer(OnOfTime CD)
        {
            return (CD.Hour.ToString() 
                        + (","
                        + (CD.Minute.ToString() 
                        + ("," 
                        + (CD.DayOfWeek.ToString() + "\r\n")))));
        }
    }
    /// <summary>
    /// Holds one watch configuration made of an optional calendar signal and four schedule lists.
    /// The instance methods read or write the Fx_Watch passed as an argument, so a single helper
    /// instance can serve many configurations.
    /// </summary>
    public class Fx_Watch
    {
        
        private const string CrLf = "\r\n";
        
        private const string tab = "\t";
        
        private const string slash = "\\";
        
        private const string eq = "=";
        
        private const string sCalendar = "Calendar";
        
        private const string sNormalOn = "NormalOn";
        
        private const string sNormalOff = "NormalOff";
        
        private const string sCalendarOn = "CalendarOn";
        
        private const string sCalendarOff = "CalendarOff";
        
        /// <summary>
        /// Set by Load whenever a calendar-related key parses. It is also overwritten by Save and
        /// Transfer to reflect whether a usable calendar signal is present.
        /// </summary>
        protected bool m_EnableCalendar;
        
        protected Fx_Signal m_Calendar;
        
        protected List<OnOfTime> m_Normal_On;
        
        protected List<OnOfTime> m_Normal_Off;
        
        protected List<OnOfTime> m_Calendar_On;
        
        protected List<OnOfTime> m_Calendar_Off;
        
        public bool EnableCalendar
        {
            get
            {
                return this.m_EnableCalendar;
            }
            set
            {
                this.m_EnableCalendar = value;
            }
        }
        public Fx_Signal Calendar
        {
            get
            {
                return this.m_Calendar;
            }
            set
            {
                this.m_Calendar = value;
            }
        }
        
        public List<OnOfTime> Normal_On
        {
            
            get
            {
                
                
                return this.m_Normal_On;
            }
            
            set
            {
                
                
                this.m_Normal_On = value;
            }
        }
        
        public List<OnOfTime> Normal_Off
        {
            
            get
            {
                
                
                return this.m_Normal_Off;
            }
            
            set
            {
                
                
                this.m_Normal_Off = value;
            }
        }
        
        public List<OnOfTime> Calendar_On
        {
            
            get
            {
                
                
                return this.m_Calendar_On;
            }
            
            set
            {
                
                
                this.m_Calendar_On = value;
            }
        }
        
        public List<OnOfTime> Calendar_Off
        {
            
            get
            {
                
                
                return this.m_Calendar_Off;
            }
            
            set
            {
                
                
                this.m_Calendar_Off = value;
            }
        }
        
        /// <summary>
        /// Scratch target for Fx_Signal.ParseConfig in Load. Its contents after a parse are what
        /// gets assigned to the target watch's Calendar.
        /// </summary>
        private Fx_Signal FxsParse = new Fx_Signal();
        
        /// <summary>
        /// Scratch target for OnOfTime.Parse in Load. Because Parse assigns a freshly created
        /// instance through the ref on success, each appended list entry is a separate object.
        /// </summary>
        private OnOfTime Swtime = new OnOfTime();
        
        /// <summary>
        /// Every list and the calendar start non-null, so Load can call Add without null checks on
        /// a watch built here.
        /// </summary>
        public Fx_Watch()
        {
            
            this.m_EnableCalendar = false;
            m_Calendar = new Fx_Signal();
            m_Normal_On = new List<OnOfTime>();
            m_Normal_Off = new List<OnOfTime>();
            m_Calendar_On = new List<OnOfTime>();
            m_Calendar_Off = new List<OnOfTime>();
        }
        
        /// <summary>
        /// Treats a watch as holding configuration only when its calendar signal has a non-negative
        /// Fx_ID.
        /// </summary>
        public bool HoldsConfig(Fx_Watch Tmp)
        {
            return ((Tmp != null) && (Tmp.Calendar.Fx_ID >= 0));
        }
        /// <summary>
        /// Matches when the calendar's CompareTo returns 0 for the given signal.
        /// </summary>
        public bool HasSignal(Fx_Signal fxs)
        {
            return (this.m_Calendar.CompareTo(fxs) == 0);
        }
        
        /// <summary>
        /// Expects exactly two elements, key then value; any other length is silently ignored, as
        /// are unrecognized keys. Successfully parsed entries are applied to the Watch argument,
        /// and each failure is logged with the class name, key and raw value, with nothing else
        /// changed.
        /// </summary>
        public void Load(string[] ToParse, Fx_Watch Watch)
        {
            if ((ToParse.Length == 2))
            {
                string data = ToParse[1];
                switch (ToParse[0])
                {
                    case sCalendar:
                        // Calendar, CalendarOn and CalendarOff all switch EnableCalendar on, so a
                        // calendar schedule line is enough to enable the calendar even before a
                        // Calendar line is read.
                        if (FxsParse.ParseConfig(data, ref FxsParse))
                        {
                            Watch.Calendar = FxsParse;
                            Watch.EnableCalendar = true;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Watch", sCalendar, data);
                        }
                        break;
                    case sCalendarOn:
                        if (Swtime.Parse(data, ref Swtime))
                        {
                            Watch.Calendar_On.Add(Swtime);
                            Watch.EnableCalendar = true;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Watch", sCalendarOn, data);
                        }
                        break;
                    case sCalendarOff:
                        if (Swtime.Parse(data, ref Swtime))
                        {
                            Watch.Calendar_Off.Add(Swtime);
                            Watch.EnableCalendar = true;
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Watch", sCalendarOff, data);
                        }
                        break;
                    // Normal entries never touch EnableCalendar.
                    case sNormalOn:
                        if (Swtime.Parse(data, ref Swtime))
                        {
                            Watch.Normal_On.Add(Swtime);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Watch", sNormalOn, data);
                        }
                        break;
                    case sNormalOff:
                        if (Swtime.Parse(data, ref Swtime))
                        {
                            Watch.Normal_Off.Add(Swtime);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Watch", sNormalOff, data);
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the key=value lines that Load accepts, in a fixed order: NormalOn, NormalOff,
        /// Calendar, CalendarOn, CalendarOff. Returns an empty string for a null watch. It also has
        /// a side effect on the argument: EnableCalendar ends true only if the calendar section was
        /// written.
        /// </summary>
        public string Save(Fx_Watch Watch)
        {
            string result = "";
            if ((Watch != null))
            {
                if (((Watch.Normal_On != null) 
                            && (Watch.Normal_On.Count > 0)))
                {
                    foreach (OnOfTime tempTime in Watch.Normal_On)
                    {
                        result = (result + ("NormalOn=" + tempTime.Save(tempTime)));
                    }
                }
                if (((Watch.Normal_Off != null) 
                            && (Watch.Normal_Off.Count > 0)))
                {
                    foreach (OnOfTime tempTime in Watch.Normal_Off)
                    {
                        result = (result + ("NormalOff=" + tempTime.Save(tempTime)));
                    }
                }
                // The calendar section needs all three conditions. If any fails, the Calendar_On
                // and Calendar_Off lists are left out of the output entirely, and EnableCalendar
                // is cleared below.
                if (((Watch.EnableCalendar 
                            && (Watch.Calendar != null)) 
                            && (Watch.Calendar.Fx_ID >= 0)))
                {
                    // The calendar line ends with an explicit CrLf, whereas the OnOfTime lines
                    // carry their own line end from Save.
                    result = (result + (sCalendar + (eq + (Watch.Calendar.getCfgString(Watch.Calendar) + CrLf))));
                    if (((Watch.Calendar_On != null) 
                                && (Watch.Calendar_On.Count > 0)))
                    {
                        foreach (OnOfTime tempTime in Watch.Calendar_On)
                        {
                            result = (result + (sCalendarOn + (eq + tempTime.Save(tempTime))));
                        }
                    }
                    if (((Watch.Calendar_Off != null) 
                                && (Watch.Calendar_Off.Count > 0)))
                    {
                        foreach (OnOfTime tempTime in Watch.Calendar_Off)
                        {
                            result = (result + (sCalendarOff + (eq + tempTime.Save(tempTime))));
                        }
                    }
                    Watch.EnableCalendar = true;
                }
                else
                {
                    Watch.EnableCalendar = false;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Writes a human-oriented dump of the Watch argument with each list wrapped in
        /// tab-indented [SECTION] and [END SECTION] lines. Empty or null lists produce no section
        /// at all. Like Save, it updates the argument's EnableCalendar.
        /// </summary>
        public string Transfer(Fx_Watch Watch)
        {
            string result = "";
            if ((Watch != null))
            {
                if (((Watch.Normal_On != null) 
                            && (Watch.Normal_On.Count > 0)))
                {
                    result = (result + ("\t" 
                                    + ("[NORMAL ON]" + CrLf)));
                    foreach (OnOfTime tempTime in Watch.Normal_On)
                    {
                        result = (result + ("\t" + tempTime.Transfer(tempTime)));
                    }
                    result = (result + ("\t"
                                    + ("[END NORMAL ON]" + CrLf)));
                }
                if (((Watch.Normal_Off != null) 
                            && (Watch.Normal_Off.Count > 0)))
                {
                    result = (result + ("\t" 
                                    + ("[NORMAL OFF]" + CrLf)));
                    foreach (OnOfTime tempTime in Watch.Normal_Off)
                    {
                        result = (result + ("\t" + tempTime.Transfer(tempTime)));
                    }
                    result = (result + ("\t"
                                    + ("[END NORMAL OFF]" + CrLf)));
                }
                // Unlike Save, this gate does not look at EnableCalendar, so a valid calendar is
                // dumped and EnableCalendar becomes true even when it was previously false.
                if (((Watch.Calendar != null) 
                            && (Watch.Calendar.Fx_ID >= 0)))
                {
                    result = (result + ("\t" 
                                    + ("[CALENDAR]" + CrLf)));
                    // The calendar's configuration string gets its own [CALENDAR] block. The
                    // calendar on/off sections come after [END CALENDAR] rather than inside it.
                    result = (result + ("\t" 
                                    + (Watch.Calendar.getCfgString(Watch.Calendar) + CrLf)));
                    result = (result + ("\t" 
                                    + ("[END CALENDAR]" + CrLf)));
                    if (((Watch.Calendar_On != null) 
                                && (Watch.Calendar_On.Count > 0)))
                    {
                        result = (result + ("\t"
                                        + ("[CALENDAR ON]" + CrLf)));
                        foreach (OnOfTime tempTime in Watch.Calendar_On)
                        {
                            result = (result + ("\t" + tempTime.Transfer(tempTime)));
                        }
                        result = (result + ("\t"
                                        + ("[END CALENDAR ON]" + CrLf)));
                    }
                    if (((Watch.Calendar_Off != null) 
                                && (Watch.Calendar_Off.Count > 0)))
                    {
                        result = (result + ("\t" 
                                        + ("[CALENDAR OFF]" + CrLf)));
                        foreach (OnOfTime tempTime in Watch.Calendar_Off)
                        {
                            result = (result + ("\t" + tempTime.Transfer(tempTime)));
                        }
                        result = (result + ("\t" 
                                        + ("[END CALENDAR OFF]" + CrLf)));
                    }
                    Watch.EnableCalendar = true;
                }
                else
                {
                    Watch.EnableCalendar = false;
                }
            }
            return result;
        }
    }
}
