using System;
using System.Collections.Generic;
using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;

namespace ConfigLoader
{
    /// <summary>
    /// config load and save for holiday intervals
    /// </summary>
    public class Fx_Calendar
    {
        //control characters
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String slash = "\\";
        private const String eq = "=";

        private const String c_DateInterval = "DateSet";

        /// <summary>
        /// an array of dates intervals
        /// </summary>
        protected List<CalendarDates> m_HolidayIntervals;
        /// <summary>
        /// The list is replaced as a whole by the setter, so callers that keep the old list keep a
        /// reference that no longer belongs to this function.
        /// </summary>
        public List<CalendarDates> HolidayIntervals { get { return m_HolidayIntervals; } set { m_HolidayIntervals = value; } }

        /// <summary>
        /// The list is created here so that HoldsConfig, Save and Transfer can read Count without a
        /// null check.
        /// </summary>
        public Fx_Calendar()
        {
            //startup all lists
            m_HolidayIntervals = new List<CalendarDates>(); 
        }

        /// <summary>
        /// called by the linked list search to see if this functions
        /// config exists and needs to send configs
        /// </summary>
        /// <param name="Tmp"></param>
        /// <returns></returns>
        public bool HoldsConfig(Fx_Calendar Tmp)
        {
            // A calendar counts as holding config only when it has at least one date interval, so
            // an empty calendar sends nothing.
            if ((Tmp != null) && (Tmp.HolidayIntervals.Count > 0))
                return true;

            return false;
        }


        /// <summary>
        /// shows whether any signals are in this config
        /// </summary>
        /// <param name="fxs"></param>
        /// <returns></returns>
        public bool HasSignal(Fx_Signal fxs)
        {
            // A calendar holds only date intervals and no signals, so this always reports false.
            return false;
        }

        /// <summary>
        /// loads a single record for the calendar function
        /// </summary>
        /// <param name="ToParse"></param>
        /// <param name="Calendar"></param>
        /// <returns></returns>
        public int Load(String[] ToParse, Fx_Calendar Calendar)
        {
            // Only a line split into exactly a field and a value is read. Anything else, such as a
            // value that also contained the separator, is dropped without logging.
            if (ToParse.Length == 2)
            {
                String ParsedData = ToParse[1];
                String Field = ToParse[0];

                switch (Field)
                {
                    case (c_DateInterval):
                        CalendarDates NewDate = new CalendarDates();
                        // An interval that fails to parse is logged and not added, so one bad line
                        // does not stop the remaining lines from loading.
                        if (NewDate.Parse(ParsedData, ref NewDate))
                        {
                            Calendar.HolidayIntervals.Add(NewDate);
                        }
                        else
                        {
                            ErrorHandler.ConfigLog.LogThis("Fx_Calendar", c_DateInterval, ParsedData);
                        }
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// generates a config string
        /// </summary>
        /// <param name="Tmp"></param>
        /// <returns></returns>
        public String Save(Fx_Calendar Tmp)
        {
            String ConfigLine = "";

            if (Tmp != null)
            {

                // Each interval becomes its own DateSet=... line, so Load can read them back one
                // per line in the same order.
                foreach (CalendarDates Item in Tmp.HolidayIntervals)
                {
                    ConfigLine += c_DateInterval + eq + Item.Save(Item) + CrLf;
                }
            }

            return ConfigLine;
        }

        /// <summary>
        /// generates a transfer string
        /// </summary>
        /// <param name="Tmp"></param>
        /// <returns></returns>
        public String Transfer(Fx_Calendar Tmp)
        {
            String ConfigLine = "";

            // An empty calendar produces an empty string rather than an empty [DATES] block.
            if ((Tmp != null) && (Tmp.HolidayIntervals.Count > 0))
            {
                ConfigLine += "[DATES]" + CrLf;

                foreach (CalendarDates Item in Tmp.HolidayIntervals)
                {
                    // Null entries are skipped here but not in Save.
                    if (Item != null)
                    {
                        ConfigLine += tab + Item.Transfer(Item) + CrLf;
                    }
                }

                ConfigLine += "[END DATES]" + CrLf;
            }

            return ConfigLine;
        }
    }
}
