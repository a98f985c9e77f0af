using System;
using System.Collections.Generic;
using System.Linq;
using SmartHouseController;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;

namespace DuplineBasicFunctions
{
    public class Watch : IDuplineFunction, IFunctionEventInterface
    {

        private const string m_FunctionName = "Watch Function";


        // Global variables, persists across function calls!
        private uint m_FunctionID = 0;
        private DuplineBusHandler m_TheBusHandler;
        private bool m_FirstRun = true;
        private bool m_HaveIRunThisScan = false;
        private bool m_InputsChanged = true;

        /// <summary>
        /// Structure to hold the lists of Watch inputs DayofWeek and Time
        /// </summary>
        public struct PointOfTime
        {
            /// <summary>
            /// Bit mask, so days can be combined. Example: Monday + Friday = 1 + 16 = 17. 127 sets
            /// all seven bits.
            /// </summary>
            public byte DayOfWeek;      // 127 = All Week, 64 = Sunday, 1 = Monday, 2 = Tuesday, 4 = Wednesday, 8 = Thursday, 16 = Friday, 32 = Saturday
            /// <summary>
            /// Only filled for m_WatchDateTime, and used as the index into DowMask.
            /// </summary>
            public ushort DayOfWeek16;  // 0 = Sunday, 1 = Monday, 2 = Tuesday, 3 = Wenesday, 4 = Thursday, 5 = Friday, 6 = Saturday
            public ushort Hour;
            public ushort Minute;
        }

        #region Normal Event and On/Off point lists
        private List<PointOfTime> m_NormalOnTimes = new List<PointOfTime>();
        private List<PointOfTime> m_NormalOffTimes = new List<PointOfTime>();

        private bool m_CurrentNormalState = false; // True if Then Normal output is on, false if the output is off
        #endregion

        private bool m_CalendarUsed = false;       // Use the calendar
        private bool m_CalendarState = false;      // True if the calendar says we are in
        private uint m_CalendarId = 0;             // What function number to we read the state from

        private List<PointOfTime> m_CalendarOnTimes = new List<PointOfTime>();
        private List<PointOfTime> m_CalendarOffTimes = new List<PointOfTime>();
        private bool m_CurrentCalendarState = false;// True if Then Calendar output is on, false if the output is off
        private uint m_CalendarSubSignal;

        private bool m_CurrentOutputState = false; // True if Then output is on, false if the output is off

        private PointOfTime m_WatchDateTime;        // In here we store the local time

        /// <summary>
        /// Nothing shown ever sets this to true.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;   // If true this function will not execute any code and produce an output of zero all the time

        public event FunctionFlagChangedHandler m_FxChangedEvent;
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();


        /// <summary>
        ///  Constructor needs a shared bus handler
        /// </summary>
        /// <param name="TheBusHandler"></param>
        public Watch(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }


        /// <summary>
        /// Set the unique function ID that identifies this function. Do not use the same value for multiple instances of the same function!
        /// </summary>
        /// <param name="FunctionID"></param>
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }


        /// <summary>
        /// Add a Normal On time
        /// </summary>
        /// <param name="DayOfWeek">127 = All Week, 64 = Sunday, 1 = Monday, 2 = Tuesday, 4 = Wednesday, 8 = Thursday, 16 = Friday, 32 = Saturday</param>
        /// <param name="Hour">(0 - 23)</param>
        /// <param name="Minute">(0 - 59)</param>
        public void AddNormalOnTime(byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                PointOfTime SomePointOfTime;
                SomePointOfTime.DayOfWeek = DayOfWeek;
                // DayOfWeek16 is only used for the current clock. Stored points keep it at 0 and
                // are matched by the DayOfWeek bit mask.
                SomePointOfTime.DayOfWeek16 = 0;
                SomePointOfTime.Hour = Hour;
                SomePointOfTime.Minute = Minute;

                m_NormalOnTimes.Add(SomePointOfTime);
            }
            catch { }
        }


        /// <summary>
        ///  Add a Normal Off time
        /// </summary>
        /// <param name="DayOfWeek">127 = All Week, 64 = Sunday, 1 = Monday, 2 = Tuesday, 4 = Wednesday, 8 = Thursday, 16 = Friday, 32 = Saturday</param>
        /// <param name="Hour">hour (0 - 23)</param>
        /// <param name="Minute">min  (0 - 59)</param>
        public void AddNormalOffTime(byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                PointOfTime SomePointOfTime;
                SomePointOfTime.DayOfWeek = DayOfWeek;
                SomePointOfTime.DayOfWeek16 = 0;
                SomePointOfTime.Hour = Hour;
                SomePointOfTime.Minute = Minute;

                m_NormalOffTimes.Add(SomePointOfTime);
            }
            catch { }
        }


        /// <summary>
        /// Set the functions ID that will be used to check a Calendar input
        /// </summary>
        /// <param name="CalendarID"></param>
        /// <param name="Subsignal"></param>
        public void SetCalendarId(uint CalendarID, uint Subsignal)
        {
            m_CalendarUsed = true;
            m_CalendarId = CalendarID;
            m_CalendarSubSignal = Subsignal;
        }


        /// <summary>
        ///  Add a Calendar On time
        /// </summary>
        /// <param name="DayOfWeek">127 = All Week, 64 = Sunday, 1 = Monday, 2 = Tuesday, 4 = Wednesday, 8 = Thursday, 16 = Friday, 32 = Saturday</param>
        /// <param name="Hour">hour (0 - 23)</param>
        /// <param name="Minute">min  (0 - 59)</param>
        public void AddCalendarOnTime(byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                PointOfTime SomePointOfTime;
                SomePointOfTime.DayOfWeek = DayOfWeek;
                SomePointOfTime.DayOfWeek16 = 0;
                SomePointOfTime.Hour = Hour;
                SomePointOfTime.Minute = Minute;

                m_CalendarOnTimes.Add(SomePointOfTime);
            }
            catch { }
        }


        /// <summary>
        ///  Add a Calendar Off time
        /// </summary>
        /// <param name="DayOfWeek">127 = All Week, 64 = Sunday, 1 = Monday, 2 = Tuesday, 4 = Wednesday, 8 = Thursday, 16 = Friday, 32 = Saturday</param>
        /// <param name="Hour">hour (0 - 23)</param>
        /// <param name="Minute">min (0 - 59)</param>
        public void AddCalendarOffTime(byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                PointOfTime SomePointOfTime;
                SomePointOfTime.DayOfWeek = DayOfWeek;
                SomePointOfTime.DayOfWeek16 = 0;
                SomePointOfTime.Hour = Hour;
                SomePointOfTime.Minute = Minute;

                m_CalendarOffTimes.Add(SomePointOfTime);
            }
            catch { }
        }



        /// <summary>
        /// Change an existing Normal On time and queue the change for the tool configuration.
        /// .. DayOfWeek = 255, Hour = 254 or Minute = 255 leaves that part unchanged
        /// </summary>
        /// <param name="TimeNumber"></param>
        /// <param name="DayOfWeek"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        public void ModChangeNormalOnTime(byte TimeNumber, byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                // TimeNumber is a byte, so the count test also rejects every index past the list
                // end. An index that is out of range is ignored and nothing is queued.
                if (m_NormalOnTimes.Count >= (TimeNumber + 1))
                {
                    PointOfTime SomePointOfTime = m_NormalOnTimes[TimeNumber];

                    if (DayOfWeek != 255)
                    {
                        SomePointOfTime.DayOfWeek = (byte)DayOfWeek;
                    }
                    // Hour uses 254 as its "leave unchanged" value while day and minute use 255.
                    // So an hour of 255 is written as given.
                    if (Hour != 254)
                    {
                        SomePointOfTime.Hour = Hour;
                    }
                    if (Minute != 255)
                    {
                        SomePointOfTime.Minute = Minute;
                    }

                    m_NormalOnTimes[TimeNumber] = SomePointOfTime;
                    // The second argument picks the list: 0 for Normal On and 1 for Normal Off,
                    // the same as GetParameterValue's ParamNr.
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 0, TimeNumber, 0, "");
                }
            }
            catch { }
        }


        public void ModChangeNormalOffTime(byte TimeNumber, byte DayOfWeek, ushort Hour, ushort Minute)
        {
            try
            {
                if (m_NormalOffTimes.Count >= (TimeNumber + 1))
                {
                    PointOfTime SomePointOfTime = m_NormalOffTimes[TimeNumber];

                    if (DayOfWeek != 255)
                    {
                        SomePointOfTime.DayOfWeek = (byte)DayOfWeek;
                    }
                    if (Hour != 254)
                    {
                        SomePointOfTime.Hour = Hour;
                    }
                    if (Minute != 255)
                    {
                        SomePointOfTime.Minute = Minute;
                    }

                    m_NormalOffTimes[TimeNumber] = SomePointOfTime;
                    ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, TimeNumber, 0, "");
                }
            }
            catch { }
        }


        public UInt16 ModGetNormalOnTimeHour(byte TimeNumber)
        {
            // 65535 signals a missing entry. It can never be a real hour, minute or day-mask
            // value.
            if (m_NormalOnTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOnTimes[TimeNumber].Hour;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetNormalOnTimeMinute(byte TimeNumber)
        {
            if (m_NormalOnTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOnTimes[TimeNumber].Minute;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetNormalOnTimeDow(byte TimeNumber)
        {
            if (m_NormalOnTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOnTimes[TimeNumber].DayOfWeek;
            }
            else
            {
                return 65535;
            }
        }


        public UInt16 ModGetNormalOffTimeHour(byte TimeNumber)
        {
            if (m_NormalOffTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOffTimes[TimeNumber].Hour;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetNormalOffTimeMinute(byte TimeNumber)
        {
            if (m_NormalOffTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOffTimes[TimeNumber].Minute;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetNormalOffTimeDow(byte TimeNumber)
        {
            if (m_NormalOffTimes.Count >= (TimeNumber + 1))
            {
                return m_NormalOffTimes[TimeNumber].DayOfWeek;
            }
            else
            {
                return 65535;
            }
        }



        public UInt16 ModGetCalendarOnTimeHour(byte TimeNumber)
        {
            if (m_CalendarOnTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOnTimes[TimeNumber].Hour;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetCalendarOnTimeMinute(byte TimeNumber)
        {
            if (m_CalendarOnTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOnTimes[TimeNumber].Minute;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetCalendarOnTimeDow(byte TimeNumber)
        {
            if (m_CalendarOnTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOnTimes[TimeNumber].DayOfWeek;
            }
            else
            {
                return 65535;
            }
        }



        public UInt16 ModGetCalendarOffTimeHour(byte TimeNumber)
        {
            if (m_CalendarOffTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOffTimes[TimeNumber].Hour;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetCalendarOffTimeMinute(byte TimeNumber)
        {
            if (m_CalendarOffTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOffTimes[TimeNumber].Minute;
            }
            else
            {
                return 65535;
            }
        }
        public UInt16 ModGetCalendarOffTimeDow(byte TimeNumber)
        {
            if (m_CalendarOffTimes.Count >= (TimeNumber + 1))
            {
                return m_CalendarOffTimes[TimeNumber].DayOfWeek;
            }
            else
            {
                return 65535;
            }
        }


        /// <summary>
        /// Make the function check its inputs (if needed) for the control bus and then set its own output
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            // Runs at most once per scan and only after a minute tick or a calendar change has set
            // m_InputsChanged.
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false) && (m_InputsChanged == true))
            {
                // On our first run, we must make sure the Calendar functions are running so that we get a valid result...
                // ... this here is a bit tricky, unfortunatly, but this is the only area we can catch the first run of the Watch.
                if ((m_FirstRun == true) && (m_CalendarUsed == true))
                {
                    // This index throws if the calendar ID is no longer in the dictionary. The
                    // method has no catch, unlike SubscribeToFxFlagEvents, which checks the key
                    // first.
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CalendarId].RunFunctionIfNotRunThisScan(); // Fake the Calendar to run!
                }
                FunctionMain();
            }
        }


        /// <summary>
        /// After the function is created and is set in the chain, use this function to subscribe to the update event function!!
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            SubscribeToFxFlagEvents();
            // The handler is removed with a new delegate instance in UnsubscribeUpdateFxEvent.
            // Delegate equality on target and method is what lets that removal work.
            GlobalApplicationConfigClass.main_OneMinuteEvent += new OneMinutePassedHandler(OneMinuteEvent);
            if (m_TheBusHandler != null) { m_TheBusHandler.SubscribeToUpdateFxEvent(this); }
        }


        /// <summary>
        /// And use this function to unsubscribe when you remove a function from the chain!!
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();
            GlobalApplicationConfigClass.main_OneMinuteEvent -= new OneMinutePassedHandler(OneMinuteEvent);
            if (m_TheBusHandler != null) { m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this); }
        }




        /// <summary>
        /// SubscribeToFxFlagEvents(), subscribes to signal from the Calendar.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            // This depends on SetCalendarId having been called before subscribing. If the calendar
            // ID is missing, calendar use is turned off, so the normal times alone drive the
            // output.
            if (m_CalendarUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_CalendarId))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CalendarId] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ProviderFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CalendarId];
                        ProviderFunc.m_FxChangedEvent += CalendarChangedEvent;
                    }
                }
                else
                {
                    m_CalendarUsed = false; // Oopsie someone just removed the calendar from the function list, so we better turn this off!
                }
            }
        }


        /// <summary>
        /// For the SH2 Watch function... we need to unsubscribe from the Calendars flags
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            if (m_CalendarUsed == true)
            {
                // The dictionary is indexed without checking the key, so an entry removed since
                // subscribing makes this throw.
                if ((GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CalendarId]) is IFunctionEventInterface)
                {
                    IFunctionEventInterface ProviderFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CalendarId];
                    ProviderFunc.m_FxChangedEvent -= CalendarChangedEvent;
                }
            }
        }



        /// <summary>
        /// RaiseFxChangedEvent() tells the subscribers about the new state of this function
        /// </summary>
        /// <param name="SubSignal"></param>
        /// <param name="NewState"></param>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                LocalDebug("->RTC_Fx: Evento da RTC!!!");
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }



        /// <summary>
        /// Run the Watch
        /// </summary>
        /// <returns></returns>
        public void FunctionMain()
        {
            try
            {
                // Set first so that calls made again during this scan, for example through
                // RunFunctionIfNotRunThisScan, do not run it twice.
                m_HaveIRunThisScan = true;

                // ok, first, we store the local time to a struct, this way we don't need to poke the OS all the time
                GlobalApplicationConfigClass.GetDayHourMinuteTime(out m_WatchDateTime.DayOfWeek16, out m_WatchDateTime.Hour, out m_WatchDateTime.Minute);

                // Only the active schedule is evaluated. The inactive schedule's state is forced
                // to false, so switching between schedules starts that schedule from Off until a
                // point matches.
                if (m_CalendarUsed == true)
                {
                    if (m_CalendarState == true) // The calendar says it is TRUE so we use the Calendar configuration time
                    {
                        GetNewOnOffState(true);
                        m_CurrentOutputState = m_CurrentCalendarState; // save calendar time last state 
                        m_CurrentNormalState = false;                  // save normal time last state
                    }
                    else
                    {
                        GetNewOnOffState(false);
                        m_CurrentOutputState = m_CurrentNormalState;   // save normal time last state
                        m_CurrentCalendarState = false;                // save calendar time last state
                    }
                }
                else
                {
                    GetNewOnOffState(false);
                    m_CurrentOutputState = m_CurrentNormalState;
                }
            }
            catch { }
            // Left outside the try so a failed pass still waits for the next minute tick or
            // calendar change before running again.
            m_InputsChanged = false;

        }




        /// <summary>
        /// If your scheduling requires more then one input to have been run before this function uses its validated input then 
        /// ... you can use this function to have this function force run one of its own inputs
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false))
            {
                FunctionMain();
            }
        }



        /// <summary>
        /// Clears the flag that tells if the function has run in this scan
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }



        /// <summary>
        /// This is used to enable the master override function, otherwise it will not respond to the nex two functions so you
        /// .. can safely implement this to do nothing even if you are not using the master override function or not cash'sing the returned output status
        /// </summary>
        public void EnableMasterOverride()
        {
            //We are not implementing this at the moment
        }




        /// <summary>
        /// This function will call the function again with the master override state inserted as the input instead of anything else
        /// .. so that when it is done, the outputs will provide the correct response!!!
        /// </summary>
        /// <param name="MasterState"></param>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            //We are not implementing this at the moment
        }



        /// <summary>
        /// This function disables the master override and goes back to the original inputs
        ///  (and also clears the Calendar input if used)
        /// </summary>
        public void DisableMasterOverride()
        {
            //We are not implementing this at the moment
        }



        /// <summary>
        /// Unique to SH2 each function has to return its name in a formatted string
        /// </summary>
        /// <returns></returns>
        public string GetFunctionName()
        {
            return (string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
        }


        /// <summary>
        /// This function is called by the status/config handling functions to get a string representation of the current state and
        /// .. data we have inside the function!
        /// </summary>
        /// <returns></returns>
        public string GetFunctionConfig()
        {
            string StatusString = "";

            
            // Get all Values and write the information to the string!
            StatusString = GetFunctionName();

            if (m_IsThisFunctionInErrorState == true)
            {
                StatusString += string.Format("Function State: Error/Disabled \r\n");
            }
            else
            {
                StatusString += GetCurrentPointOfTimeAsString();

                StatusString += "Watch ON Times:\r\n";
                StatusString += GetOnOffTimesAsStrings(ref m_NormalOnTimes);

                StatusString += "Watch OFF Times:\r\n";
                StatusString += GetOnOffTimesAsStrings(ref m_NormalOffTimes);

                if (m_CurrentNormalState == true)
                {
                    StatusString += "Current Watch State: On\r\n";
                }
                else
                {
                    StatusString += "Current Watch State: Off\r\n";
                }

                if (m_CalendarUsed == true)
                {
                    StatusString += string.Format("Calendar Used: Yes\r\n");
                    StatusString += string.Format("Calendar Function Id: {0}\r\n", m_CalendarId.ToString());

                    StatusString += "Calendar ON Times:\r\n";
                    StatusString += GetOnOffTimesAsStrings(ref m_CalendarOnTimes);

                    StatusString += "Calendar OFF Times:\r\n";
                    StatusString += GetOnOffTimesAsStrings(ref m_CalendarOffTimes);

                    if (m_CurrentCalendarState == true)
                    {
                        StatusString += "Current Calendar State: On\r\n";
                    }
                    else
                    {
                        StatusString += "Current Calendar State: Off\r\n";
                    }
                }
                else
                {
                    StatusString += "Calendar Used: No\r\n";
                }

                if (m_CurrentOutputState == true)
                {
                    StatusString += " * Current Function State: On *\r\n";
                }
                else
                {
                    StatusString += " * Current Function State: Off *\r\n";
                }

            }
            
            // And return the configuration string
            return StatusString;
        }



        /// <summary>
        /// This function is used to query the status of the function for use with PC client programs
        /// </summary>
        /// <returns></returns>
        public string GetFunctionStatusString()
        {

            string StatusString = "";

            StatusString += m_FunctionID.ToString(); // the functions Number
            // The format is "id,0,0,state;" with the state as 1 or 0.
            StatusString += ",0,0,"; // No extra values to report...

            // Check the actual state and report it
            if (m_CurrentOutputState == true)
            {
                StatusString += "1;";
            }
            else
            {
                StatusString += "0;";
            }
            // and return the string
            return StatusString;
        }


        /// <summary>
        /// Converts the current RTC time to a string
        /// </summary>
        /// <returns></returns>
        private string GetCurrentPointOfTimeAsString()
        {
            string OnOffString = "";

            switch (m_WatchDateTime.DayOfWeek16)
            {
                case 0:
                    // Minutes are not zero-padded, so 7:05 appears as "7:5".
                    OnOffString = string.Format("Current Time used: Day: Sunday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 1:
                    OnOffString = string.Format("Current Time used: Day: Monday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 2:
                    OnOffString = string.Format("Current Time used: Day: Tuesday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 3:
                    OnOffString = string.Format("Current Time used: Day: Wednesday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 4:
                    OnOffString = string.Format("Current Time used: Day: Thursday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 5:
                    OnOffString = string.Format("Current Time used: Day: Friday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                case 6:
                    OnOffString = string.Format("Current Time used: Day: Saturday, {0}:{1}\r\n", m_WatchDateTime.Hour.ToString(), m_WatchDateTime.Minute.ToString());
                    break;
                default:
                    OnOffString = "Current Time used: Day: Not defined, 00:00\r\n";
                    break;
            }
            return OnOffString;
        }



        /// <summary>
        /// Returns the value of a time as a string
        /// </summary>
        /// <returns></returns>
        private string GetOnOffTimesAsStrings(ref List<PointOfTime> ListToUse)
        {
            string OnOffString = "";
            try
            {
                foreach (PointOfTime ToCheck in ListToUse)
                {
                    // 127 is printed as one line. Any other mask prints one line per day bit that
                    // is set, so a mask of 0 prints nothing.
                    if (ToCheck.DayOfWeek == 127) // All
                    {
                        OnOffString = OnOffString + string.Format(" Day: All Week, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                    }
                    else
                    {
                        if ((ToCheck.DayOfWeek & 64) == 64)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Sunday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 1) == 1)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Monday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 2) == 2)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Tuesday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 4) == 4)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Wednesday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 8) == 8)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Thursday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 16) == 16)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Friday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                        if ((ToCheck.DayOfWeek & 32) == 32)
                        {
                            OnOffString = OnOffString + string.Format(" Day: Saturday, {0}:{1}\r\n", ToCheck.Hour.ToString(), ToCheck.Minute.ToString());
                        }
                    }
                }
            }
            catch { }
            return OnOffString;
        }



        /// <summary>
        /// Used to configure the function, returns a int that should be converted to a 32 bit value numeric value!
        /// The value holds the Day of Week, Hour and Minute (DayOfWeek << 16 | Hour << 8 | Minute) that can then be 
        /// .. pushed to the SetParameterValue function!
        /// ParamNr: 0 = Normal On times, 1 = Normal Off times, 2 = Calendar On times, 3 = Calendar Off times
        /// ParamIndex is the index in the list, zero is returned if there is no such entry
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <returns></returns>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int ReturnedValue = 0;
            switch (ParamNr)
            {
                case 0:
                    if (m_NormalOnTimes.Count > 0 && ParamIndex < m_NormalOnTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                    {
                        ReturnedValue = m_NormalOnTimes[ParamIndex].DayOfWeek;
                        // Packs the fields as DayOfWeek << 16 | Hour << 8 | Minute. Example:
                        // Monday (1) at 18:05 gives 0x011205 = 70149. Hour and minute are cut to
                        // their low byte.
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_NormalOnTimes[ParamIndex].Hour;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_NormalOnTimes[ParamIndex].Minute;
                    }
                    break;
                case 1:
                    if (m_NormalOffTimes.Count > 0 && ParamIndex < m_NormalOffTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                    {
                        ReturnedValue = m_NormalOffTimes[ParamIndex].DayOfWeek;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_NormalOffTimes[ParamIndex].Hour;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_NormalOffTimes[ParamIndex].Minute;
                    }
                    break;
                case 2:
                    if (m_CalendarOnTimes.Count > 0 && ParamIndex < m_CalendarOnTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                    {
                        ReturnedValue = m_CalendarOnTimes[ParamIndex].DayOfWeek;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_CalendarOnTimes[ParamIndex].Hour;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_CalendarOnTimes[ParamIndex].Minute;
                    }
                    break;
                case 3:
                    if (m_CalendarOffTimes.Count > 0 && ParamIndex < m_CalendarOffTimes.Count)// If the ParamIndex is within reason and we have value in our list, return something
                    {
                        ReturnedValue = m_CalendarOffTimes[ParamIndex].DayOfWeek;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_CalendarOffTimes[ParamIndex].Hour;
                        ReturnedValue <<= 8;
                        ReturnedValue += (byte)m_CalendarOffTimes[ParamIndex].Minute;
                    }
                    break;
                default:
                    ReturnedValue = 0;
                    break;

            }

            return ReturnedValue;
        }




        /// <summary>
        /// Used to configure the function, NewValue holds the Day of Week, Hour and Minute (DayOfWeek << 16 | Hour << 8 | Minute)
        /// .. as returned by GetParameterValue
        /// ParamNr: 0 = Normal On times, 1 = Normal Off times, 2 = Calendar On times, 3 = Calendar Off times
        /// Returns false if the value is invalid or ParamNr is unknown
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <param name="NewValue"></param>
        /// <returns></returns>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            bool ReturnedValue = true;
            PointOfTime WatchSettings;
            WatchSettings = new PointOfTime();

            // Bits 0-7 hold the minute, 8-15 the hour and 16-23 the day mask. Example: 0x7F0715
            // gives all week, 07:21.
            WatchSettings.Minute = (ushort)((NewValue & (0x000000FF)));
            WatchSettings.Hour = (ushort)((NewValue & (0x0000FF00)) >> 8);
            WatchSettings.DayOfWeek = (byte)((NewValue & (0x00FF0000)) >> 16);

            // Any out-of-range field zeroes the day mask. A zero mask then serves as the reject
            // marker tested below.
            if ((WatchSettings.DayOfWeek <= 0) || (WatchSettings.DayOfWeek > 127))
            {
                WatchSettings.DayOfWeek = 0;
            }
            if (WatchSettings.Hour > 23)
            {
                WatchSettings.DayOfWeek = 0;
            }
            if (WatchSettings.Minute > 59)
            {
                WatchSettings.DayOfWeek = 0;
            }

            // A valid value for an index that does not exist is ignored yet still returns true.
            // Only a bad value or an unknown ParamNr returns false.
            if (WatchSettings.DayOfWeek != 0)
            {
                switch (ParamNr)
                {
                    case 0:
                        if (m_NormalOnTimes.Count > 0 && ParamIndex < m_NormalOnTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                        {
                            m_NormalOnTimes[ParamIndex] = WatchSettings;
                        }
                        break;
                    case 1:
                        if (m_NormalOffTimes.Count > 0 && ParamIndex < m_NormalOffTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                        {
                            m_NormalOffTimes[ParamIndex] = WatchSettings;
                        }
                        break;
                    case 2:
                        if (m_CalendarOnTimes.Count > 0 && ParamIndex < m_CalendarOnTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                        {
                            m_CalendarOnTimes[ParamIndex] = WatchSettings;
                        }
                        break;
                    case 3:
                        if (m_CalendarOffTimes.Count > 0 && ParamIndex < m_CalendarOffTimes.Count) // If the ParamIndex is within reason and we have value in our list, return something
                        {
                            m_CalendarOffTimes[ParamIndex] = WatchSettings;
                        }

                        break;
                    default:
                        ReturnedValue = false;
                        break;
                }
            }
            else
            {
                ReturnedValue = false;
            }
            return ReturnedValue;
        }




        /// <summary>
        /// The Watch has no inputs that can be set, so this always returns false
        /// </summary>
        /// <param name="InputNr"></param>
        /// <param name="NewState"></param>
        /// <returns></returns>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            return (false);
        }


        /// <summary>
        /// Unique to SH2, reads a configuration value from the function by the function number
        /// </summary>
        /// <param name="FunctionValue"></param>
        /// <returns></returns>
        public int GetFunctionValues(uint FunctionValue)
        {
            //Not implementing at the moment
            return (int)(0);
        }


        /// <summary>
        /// Use this with Dorbelia Functions, for SH2 if you have any strings besides the ones you push to the touch panels...
        /// Be sure to protect against bad format strings or out of bounds numbers!
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <param name="NewValue"></param>
        /// <returns></returns>
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return (true);
        }


        /// <summary>
        /// Use this with Dorbelia Functions, for SH2 if you have any strings besides the ones you push to the touch panels...
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <returns></returns>
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return ("");
        }


        /// <summary>
        /// Used by the function to get the current state of the function if it has been queried by Modbus
        /// .. Uses the SH1 Virtual output model where if no output is specified then it returns
        /// .. the main function result (which is Virtual Output 0)
        /// .. some functions however are allowed to use more then one virtual output and for those numbers different from zero
        /// .. the function should respond with the selected output ( 1 = first VO number 1, 2 = second ÆVO number 2 etc
        /// </summary>
        /// <param name="VirtualOutputNumber"></param>
        /// <returns></returns>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool OperationResult = false;

            // A block in error state always reports Off, whatever its stored output.
            if (m_IsThisFunctionInErrorState == false)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        OperationResult = m_CurrentOutputState;
                        break;
                    default:
                        break;
                }
            }
            return OperationResult;
        }




        /// <summary>
        /// This function are called from the event service that have detected that the minute has changed
        /// </summary>
        /// <param name="Args"></param>
        private void OneMinuteEvent(OneMinuteArgs Args)
        {
            // A first-run flag from the minute service forces the start-up look-back again and
            // clears both stored states before it.
            if (Args.m_NewFirstRun == true)
            {
                m_FirstRun = true;
                m_CurrentNormalState = false;
                m_CurrentCalendarState = false;
            }

            // Every minute tick marks the block for one new evaluation. Without it,
            // UpdateFunctionsEvent would skip the run.
            m_InputsChanged = true;
        }




        /// <summary>
        /// Called when the Calendar function changes its flag, we will use this to rebound execution of the function
        /// </summary>
        /// <param name="Args"></param>
        private void CalendarChangedEvent(FxFlagEventArgs Args)
        {
            // Only the sub-signal chosen in SetCalendarId switches schedules. Other sub-signals
            // from the same calendar are ignored.
            if (m_CalendarSubSignal == Args.SubSignal)
            {
                if (Args.SignalState == true)
                {
                    m_CalendarState = true;
                }
                else
                {
                    m_CalendarState = false;
                }

                m_InputsChanged = true;
            }
        }



        /// <summary>
        /// Checks the Off and On times (Calendar or Normal) for a match with the current time, sets the new state
        /// .. and raises the flag event when a time matches.
        /// On the first run the On times also look back for the latest On or Off time that was missed, and the
        /// .. event is always raised with the resulting state.
        /// </summary>
        /// <returns></returns>
        public void GetNewOnOffState(bool CalendarTime)
        {
            if (CalendarTime == true)
            {
                // Off is checked before On, so when both match in the same minute the On wins.
                // Each match raises the event again with sub-signal 0.
                if (SearchTimeMatch(0) == true)
                {
                    // Setting this state is decided only by exact matches plus the first-run
                    // look-back. Between points the last state is held.
                    m_CurrentCalendarState = false;
                    RaiseFxChangedEvent(0, m_CurrentCalendarState);
                }
                // On the first run this search returns the look-back result, so it may set On even
                // with no exact match. It never sets Off; a false result leaves the earlier state.
                if (SearchTimeMatch(1) == true)
                {
                    m_CurrentCalendarState = true;
                    RaiseFxChangedEvent(0, m_CurrentCalendarState);
                }

                // This ensures subscribers get one event with the state that was found at
                // start-up, even when no point matched. After that m_FirstRun is cleared, so later
                // searches match only exact minutes.
                if (m_FirstRun == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentCalendarState);
                    m_FirstRun = false;
                }
            }
            else
            {
                if (SearchTimeMatch(2) == true)
                {
                    m_CurrentNormalState = false;
                    RaiseFxChangedEvent(0, m_CurrentNormalState);
                }
                if (SearchTimeMatch(3) == true)
                {
                    m_CurrentNormalState = true;
                    RaiseFxChangedEvent(0, m_CurrentNormalState);
                }
                if (m_FirstRun == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentNormalState);
                    m_FirstRun = false;
                }
            }
        }




        /// <summary>
        /// Go through the list and see if anything matches... if it does then return true ... false...if not
        /// </summary>
        /// <param name="ListToSearch">0 = Calendar OFF Times, 1 = Calendar ON Times, 2 = Normal OFF Times, 3 = Normal ON Times</param>
        /// <returns></returns>
        public bool SearchTimeMatch(int ListToSearch)
        {
            bool ReturnResult = false;

            try
            {
                // Indexed by DayOfWeek16. A value outside 0 to 6 throws here, the catch swallows
                // it, and the method returns false.
                byte[] DowMask = new byte[] { 64, 1, 2, 4, 8, 16, 32 };

                if (ListToSearch == 0)
                {
                    foreach (PointOfTime SomePointOfTime in m_CalendarOffTimes)
                    {
                        // A point matches only when its day bit, hour and minute all equal the
                        // stored clock. This relies on being evaluated once within the matching
                        // minute.
                        if ((SomePointOfTime.DayOfWeek & DowMask[(int)m_WatchDateTime.DayOfWeek16]) == DowMask[(int)m_WatchDateTime.DayOfWeek16])
                        {
                            if (SomePointOfTime.Hour == m_WatchDateTime.Hour)
                            {
                                if (SomePointOfTime.Minute == m_WatchDateTime.Minute)
                                {
                                    ReturnResult = true;
                                }
                            }
                        }
                    }
                }

                else if (ListToSearch == 1)
                {
                    foreach (PointOfTime SomePointOfTime in m_CalendarOnTimes)
                    {
                        if ((SomePointOfTime.DayOfWeek & DowMask[(int)m_WatchDateTime.DayOfWeek16]) == DowMask[(int)m_WatchDateTime.DayOfWeek16])
                        {
                            if (SomePointOfTime.Hour == m_WatchDateTime.Hour)
                            {
                                if (SomePointOfTime.Minute == m_WatchDateTime.Minute)
                                {
                                    ReturnResult = true;
                                }
                            }
                        }
                    }
                    // Starting up, we need to check for the timing...
                    if (m_FirstRun == true)
                    {
                        ReturnResult = FirstRunSearchForMissedOnTimes(true);
                    }
                }

                else if (ListToSearch == 2)
                {
                    foreach (PointOfTime SomePointOfTime in m_NormalOffTimes)
                    {
                        if ((SomePointOfTime.DayOfWeek & DowMask[(int)m_WatchDateTime.DayOfWeek16]) == DowMask[(int)m_WatchDateTime.DayOfWeek16])
                        {
                            if (SomePointOfTime.Hour == m_WatchDateTime.Hour)
                            {
                                if (SomePointOfTime.Minute == m_WatchDateTime.Minute)
                                {
                                    ReturnResult = true;
                                }
                            }
                        }
                    }
                }

                else if (ListToSearch == 3)
                {
                    foreach (PointOfTime SomePointOfTime in m_NormalOnTimes)
                    {
                        if ((SomePointOfTime.DayOfWeek & DowMask[(int)m_WatchDateTime.DayOfWeek16]) == DowMask[(int)m_WatchDateTime.DayOfWeek16])
                        {
                            if (SomePointOfTime.Hour == m_WatchDateTime.Hour)
                            {
                                if (SomePointOfTime.Minute == m_WatchDateTime.Minute)
                                {
                                    ReturnResult = true;
                                }
                            }
                        }
                    }
                    // Starting up, we need to check for the timing...
                    if (m_FirstRun == true)
                    {
                        ReturnResult = FirstRunSearchForMissedOnTimes(false);
                    }
                }

            }
            catch { }

            return (ReturnResult);
        }



        /// <summary>
        /// This function takes care of the initial search for the On times since we cannot be dependant on any kind of powerdown
        /// .. Basically we look for match with the current time, and if there is a match we see if that match is closer in time then
        /// .. any other "on" time we store or any other "off" time. That "system" match is the correct time to start...
        /// </summary>
        /// <returns></returns>
        private bool FirstRunSearchForMissedOnTimes(bool CalendarTime)
        {
            bool ReturnedValue = false;

            int TimeInMinutesNow = 0;
            // Index is the day number used by DayOfWeek16, Sunday = 0. The value is that day's bit
            // in DayOfWeek, so Sunday is 64 and Monday is 1.
            byte[] DowMask = new byte[] { 64, 1, 2, 4, 8, 16, 32 };

            // Minutes since the start of the week with Sunday as day 0. Example: Tuesday 07:30
            // gives 30 + 7*60 + 2*1440 = 3330. Range is 0 to 10079 when the clock fields are in
            // range.
            TimeInMinutesNow = (int)(m_WatchDateTime.Minute + (m_WatchDateTime.Hour * 60) + (1440 * m_WatchDateTime.DayOfWeek16));

            try
            {
                int TheOnTimeFound = 0;
                int ResultContainer = 0;
                // Starts at int.MaxValue so that any entry found replaces it. With both lists
                // empty the result stays false, which means Off.
                int ClosestMatch = (int)int.MaxValue;
                // Whichever of On or Off happened most recently, walking back from now, decides
                // the start-up state. True means the last event was an On.
                bool OnTimeMatchIsClosest = false;



                // First, go trough the On times list and check for matches
                if (CalendarTime == true)
                {
                    for (int counter = 0; counter < m_CalendarOnTimes.Count; counter++)
                    {
                        // A day mask can carry several bits, so each entry is tested against all
                        // seven days. Each day that is set counts as its own weekly point.
                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[0]) == DowMask[0])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60));
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                // A time later in the week than now wraps back by 10079, not a
                                // full week of 10080. Example: now Monday 00:00 (1440) and a
                                // Saturday 23:59 entry (10079) gives -8639, wrapped to 1440
                                // minutes ago.
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            // Strict less-than means the first entry scanned wins a tie. The On
                            // list is scanned before the Off list, so an On and Off at the same
                            // minute resolve to On.
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[1]) == DowMask[1])
                        {
                            // 1440 minutes per day: Monday is offset 1440, Tuesday 2880 and so on,
                            // up to Saturday at 8640.
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 1440);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[2]) == DowMask[2])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 2880);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[3]) == DowMask[3])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 4320);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[4]) == DowMask[4])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 5760);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[5]) == DowMask[5])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 7200);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_CalendarOnTimes[counter].DayOfWeek & DowMask[6]) == DowMask[6])
                        {
                            TheOnTimeFound = (int)(m_CalendarOnTimes[counter].Minute + (m_CalendarOnTimes[counter].Hour * 60) + 8640);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                    }

                    // Second, go through the Off times and check for matches
                    for (int counter = 0; counter < m_CalendarOffTimes.Count; counter++)
                    {
                        // The Off list is scanned after the On list and reuses the same
                        // ClosestMatch. An Off entry only wins when it is strictly more recent
                        // than every On entry found so far.
                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[0]) == DowMask[0])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60));
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[1]) == DowMask[1])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 1440);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[2]) == DowMask[2])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 2880);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[3]) == DowMask[3])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 4320);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[4]) == DowMask[4])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 5760);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[5]) == DowMask[5])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 7200);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_CalendarOffTimes[counter].DayOfWeek & DowMask[6]) == DowMask[6])
                        {
                            TheOnTimeFound = (int)(m_CalendarOffTimes[counter].Minute + (m_CalendarOffTimes[counter].Hour * 60) + 8640);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                    }
                }
                else
                {
                    for (int counter = 0; counter < m_NormalOnTimes.Count; counter++)
                    {
                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[0]) == DowMask[0])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60));
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[1]) == DowMask[1])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 1440);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[2]) == DowMask[2])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 2880);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[3]) == DowMask[3])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 4320);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[4]) == DowMask[4])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 5760);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[5]) == DowMask[5])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 7200);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }

                        if ((m_NormalOnTimes[counter].DayOfWeek & DowMask[6]) == DowMask[6])
                        {
                            TheOnTimeFound = (int)(m_NormalOnTimes[counter].Minute + (m_NormalOnTimes[counter].Hour * 60) + 8640);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = true;
                            }
                        }
                    }

                    // Second, go through the Off times and check for matches
                    for (int counter = 0; counter < m_NormalOffTimes.Count; counter++)
                    {
                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[0]) == DowMask[0])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60));
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[1]) == DowMask[1])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 1440);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[2]) == DowMask[2])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 2880);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[3]) == DowMask[3])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 4320);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[4]) == DowMask[4])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 5760);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[5]) == DowMask[5])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 7200);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                        if ((m_NormalOffTimes[counter].DayOfWeek & DowMask[6]) == DowMask[6])
                        {
                            TheOnTimeFound = (int)(m_NormalOffTimes[counter].Minute + (m_NormalOffTimes[counter].Hour * 60) + 8640);
                            ResultContainer = (int)(TimeInMinutesNow - TheOnTimeFound);
                            if (ResultContainer < 0)
                            {
                                ResultContainer = (int)(ResultContainer + 10079);
                            }
                            if (ResultContainer < ClosestMatch)
                            {
                                ClosestMatch = (int)ResultContainer;
                                OnTimeMatchIsClosest = false;
                            }
                        }

                    }
                }

                // A missed On time that is the most recent event restores the output On after a
                // restart. An Off that is more recent leaves it Off.
                if (OnTimeMatchIsClosest == true)
                {
                    ReturnedValue = true;
                }
                else
                {
                    ReturnedValue = false;
                }

            }
            catch { }

            return ReturnedValue;
        }






        /// <summary>
        /// Hook for debug output, does nothing at the moment
        /// </summary>
        /// <param name="str"></param>
        private void LocalDebug(string str)
        {
        }

    }
}
