using System;
using System.Collections.Generic;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;
using SmartHouseController;

namespace DuplineBasicFunctions
{
    public class Calendar : IDuplineFunction , IFunctionEventInterface
    {
        private const string m_FunctionName = "Calendar Function";

        private DuplineBusHandler m_TheBusHandler;

        private uint m_FunctionID;
        private bool m_HaveIRunThisScan;
        private bool m_InputsChanged=true;
        //During the day at any point of time (only once a day), when the date lands between any OnDate and OffDate will the output go on
        //Otherwise it will not switch on
        //No outputes are allowed to have the control
        //When OnDate comes, there will be no change in current output state, but this OnState will remain already or it will
        //have to wait for the next OffDate

        //-mm-dd-mm-dd
        private List<Date> m_OnDates = new List<Date>();
        private List<Date> m_OffDates = new List<Date>();

        private DateTime m_CalendarDate;
        
        private bool m_FirstScan = true;
        private bool m_CurrentOutputState = false;
        private bool m_IsThisFunctionInErrorState = false;

        //Event Handling

        public event FunctionFlagChangedHandler m_FxChangedEvent;    //This is the function Handler Event
        /// <summary>
        /// One shared args object is reused for every event, so a handler that keeps it will see
        /// its fields change on later events.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        public Calendar(ref DuplineBusHandler TheBusHandler)
        {
            m_FunctionID = 0;
            m_HaveIRunThisScan = false;
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        //Use This Functions 
        public void SetFunctionId(uint FunctionID)
        {
            try
            {
                m_FunctionID = FunctionID;
            }
            catch
            { }
        }

        //Function in MONTH/DAY format
        public void AddOnDate(byte Month, byte Day)
        {
            try
            {
                Date TempDate;
                TempDate.Month = Month;
                TempDate.Day = Day;
                // Added without range checks, unlike SetParameterValue. On and Off lists are
                // matched by index, so each AddOnDate needs an AddOffDate in the same order.
                m_OnDates.Add(TempDate);
            }
            catch
            { }
        }

        public void AddOffDate(byte Month, byte Day)
        {
            try
            {
                Date TempDate;
                TempDate.Month = Month;
                TempDate.Day = Day;
                m_OffDates.Add(TempDate);

            }
            catch
            { }
        }

        public byte GetOnDateMonth(byte DateNumber)
        {
            // Returns 255 when there is no date at this index; a real month or day is never 255
            // once SetParameterValue has checked it, so 255 works as the "not set" value. Adding 1
            // to a byte index gives an int, so 255 does not overflow.
            if (m_OnDates.Count >= DateNumber + 1)
                return (m_OnDates[DateNumber].Month);
            else
                return 255;
        }

        public byte GetOnDateDay(byte DateNumber)
        {
            if (m_OnDates.Count >= DateNumber + 1)
                return (m_OnDates[DateNumber].Day);
            else
                return 255;
        }

        public byte GetOffDateMonth(byte DateNumber)
        {
            if (m_OffDates.Count >= DateNumber + 1)
                return (m_OffDates[DateNumber].Month);
            else
                return 255;
        }

        public byte GetOffDateDay(byte DateNumber)
        {
            if (m_OffDates.Count >= DateNumber + 1)
                return (m_OffDates[DateNumber].Day);
            else
                return 255;
        }

        /// <summary>
        /// Month first, then day, one byte each, matching the byte order used in the packed
        /// parameter value.
        /// </summary>
        public struct Date { public byte Month; public byte Day; }
        //Must Call this Event when output goes On/Off to this Function
        //Must make sure that this function has built a pointer to its Function Table, else updates will not work
        public void UpdateFunctionsEvent()
        {
            // Runs only once per scan, not in error state, and only after a new day has been
            // signalled. RunFunctionIfNotRunThisScan skips the new-day check.
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false) && (m_InputsChanged == true))
            {
                FunctionMain();
            }
        }

        //Subscribe to the Main Update Execute Event
        public void SubscribeToUpdateFxEvent()
        {
            //Subscribe to the One Day Event
            GlobalApplicationConfigClass.main_OneDayEvent += new OneDayPassedHandler(OneDayEvent);
            
            SubscribeToFxFlagEvents();           //Switching this function to a more sophisticated way of handling flag state changes
            if (m_TheBusHandler != null)
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
        }

        //UnSubscribe from te Main Update Execute Event
        public void UnsubscribeUpdateFxEvent()
        {
            //UnSubscribe from the One Day Event
            GlobalApplicationConfigClass.main_OneDayEvent -= new OneDayPassedHandler(OneDayEvent);

            UnsubscribeFromFxFlagEvents();                //Switching this function to a more sophisticated way of handling flag state changes
            if (m_TheBusHandler != null)
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
        }

        //Subscribe to the flags that this function uses
        public void SubscribeToFxFlagEvents()
        {
            //This function does not subscribe to any flag events
        }

        //UnSubscribe to the flags that this function uses
        public void UnsubscribeFromFxFlagEvents()
        {
            //This function does not subscribe to any flag events
        }

        //Raise the Notification Event for External Chances to this function
        //A Status Change of Outputs is Raised w/ this Event
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;

                m_FxChangedEvent(m_FxSignalArgs);
            }
        }

        //Main Function That Is Run
        //Is run both From the Sequencer and From Other Events
        //This one just updates all inputs and actuates the function
        public void FunctionMain()
        {
            ushort Year = 0, Month = 0, Day = 0 ;

            try
            {
                // Set before the date is read, so a failing date read still counts as this scan's
                // run.
                m_HaveIRunThisScan = true;
                GlobalApplicationConfigClass.GetMonthDayDate(out Year,out Month,out Day );
                // Throws if the returned date is not a valid calendar date; the catch then skips
                // the search and the output keeps its last state.
                m_CalendarDate    = new DateTime((int)Year,(int)Month,(int)Day);  //Read the Current Date
                SearchDateMatch();  //Search for a Match btw m_CalendarDate and the Date of Event
            }
            catch
            {
                //Nothing
            }

            // Cleared even after a failure, so UpdateFunctionsEvent will not retry until the next
            // OneDayEvent sets it again.
            m_InputsChanged = false;
        }

        //This Function can be run outside normal function sequence
        //It will once per scan run the function
        public void RunFunctionIfNotRunThisScan()
        {
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false))
            {
                FunctionMain();
            }
        }
        //This is also run out-of-function status
        //Once per sequence cycle it will clear the previous scan run flag
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        //This is a Master Override Signal for this specific Function
        public void EnableMasterOverride()
        {
            return;
        }

        public void RunMasterOverrideFunction(uint MasterState)
        {
            //None
            return;
        }


        public void DisableMasterOverride()
        {
            //None
            return;
        }

        

        //Get the Function Name
        public string GetFunctionName()
        {
            return string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        //The Function will Return Its Setting and Status
        public string GetFunctionConfig()
        {
            string RetString = string.Empty;
            try
            {
                RetString += GetFunctionName();
                if (m_IsThisFunctionInErrorState == true)
                    RetString += "Function State: Error/Disabled \r\n";
                else
                {
                    // Shown day first (day/month), while dates are added month first.
                    RetString += string.Format("Current Calendar Date used: {0}/{1}\r\n", m_CalendarDate.Day.ToString(),m_CalendarDate.Month.ToString());
                    RetString += "Calendar On Dates:\r\n";
                    foreach (Date TempDate in m_OnDates)
                        RetString += String.Format(" Date: {0}/{1}\r\n",TempDate.Day.ToString(),TempDate.Month.ToString());
                    RetString += "Calendar Off Dates:\r\n";
                    foreach (Date TempDate in m_OffDates)
                        RetString += String.Format(" Date: {0}/{1}\r\n", TempDate.Day.ToString(), TempDate.Month.ToString());

                    if (m_CurrentOutputState == true)
                        RetString += " * Current Function State: On *\r\n";
                    else
                        RetString += " * Current Function State: Off *\r\n";
                }

            }
            catch
            {
                // A failure while building the report disables the function for good: the update
                // paths and GetFunctionVirtualOutput check this flag, and nothing here clears it.
                m_IsThisFunctionInErrorState = true;
                RetString = GetFunctionName();
                RetString += "Function State: Error/Disabled \r\n";
            }


            return RetString;
        }

        //Gets the String with ID and Output Status for Function
        public string GetFunctionStatusString()
        {
            string StatusString = string.Empty;
            StatusString += m_FunctionID.ToString();
            // Format "id,0,0,state;" with state 1 for on and 0 for off.
            StatusString += ",0,0,";
            if (m_CurrentOutputState == true)
                StatusString += "1;";
            else
                StatusString += "0;";

            return StatusString;
        }


        //Gets a paramater value from this function
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int RetParam = 0;

            if (ParamNr == 0)
            {
                // Packs the pair at ParamIndex in the same MM-DD-MM-DD byte order that
                // SetParameterValue reads. Example: On 24/12, Off 2/1 gives 0x0C180102. Returns 0
                // when no complete pair exists at that index. A negative ParamIndex passes the
                // check and throws.
                if ((m_OnDates.Count > 0) && (ParamIndex < m_OnDates.Count))
                {
                    if ((m_OffDates.Count > 0) && (ParamIndex < m_OffDates.Count))
                    {
                        //return MM-DD for On Date and MM-DD for Off Date
                        RetParam = (int)m_OnDates[ParamIndex].Month;
                        RetParam = RetParam << 8;
                        RetParam += (int)m_OnDates[ParamIndex].Day;
                        RetParam = RetParam << 8;

                        RetParam += (int)m_OffDates[ParamIndex].Month;
                        RetParam = RetParam << 8;
                        RetParam += (int)m_OffDates[ParamIndex].Day;
                    }
                }
            }
            return RetParam;

        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            bool RetError = true;
            bool RangeOk = false;

            if (ParamNr == 0)           //ON/OFF DATE SETTINGS
            {
                // MM : DD : MM : DD
                // 4 Databytes 32 Bit Number needed
                //FF-FF-FF-FF
                //     Mask    DateByte   
                //On Date 
                Date TempOnDate;
                // Layout MM-DD-MM-DD, most significant byte first: On month, On day, Off month,
                // Off day. Example: 0x0C180102 is On 24/12, Off 2/1. The mask is a uint constant,
                // so the int is widened to long before masking and the result still fits a byte.
                TempOnDate.Month = (byte)((NewValue & 0xFF000000) >> 24);
                TempOnDate.Day = (byte)((NewValue & 0x00FF0000) >> 16);

                //Off Date
                Date TempOffDate;
                TempOffDate.Month = (byte)((NewValue & 0x0000FF00) >> 8);
                TempOffDate.Day = (byte)((NewValue & 0x000000FF));

                //Check Ranges
                if ((TempOnDate.Month < 1) || (TempOnDate.Month > 12))
                    RangeOk = true;
                if ((TempOnDate.Day < 1) || (TempOnDate.Day > 31))
                    RangeOk = true;
                if ((TempOffDate.Month < 1) || (TempOffDate.Month > 12))
                    RangeOk = true;
                if ((TempOffDate.Day < 1) || (TempOffDate.Day > 31))
                    RangeOk = true;

                if (RangeOk == false)
                {
                    // Only replaces an existing pair; an index with no On/Off pair yet is ignored.
                    // New pairs come only from AddOnDate/AddOffDate.
                    if ((m_OnDates.Count > 0) && (ParamIndex < m_OnDates.Count))
                    {
                        if ((m_OffDates.Count > 0) && (ParamIndex < m_OffDates.Count))
                        {
                            m_OnDates[ParamIndex] = TempOnDate;
                            m_OffDates[ParamIndex] = TempOffDate;
                        }
                    }
                }
            }
            // Returns true whether or not anything was stored.
            return RetError;
        }

        //Gets the current output state. TRUE=On, FALSE=Off
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool RetOutput = false;

            if (m_IsThisFunctionInErrorState == false)
            {
                uint HelpVar = VirtualOutputNumber;

                switch (HelpVar)
                {
                    case 0:
                        RetOutput = m_CurrentOutputState;
                        break;
                    default:

                        break;
                }
            }
            return RetOutput;
        }

        //Not relevant for this function
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            return false;
        }

        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        //On Each New Day, This Event function is called
        private void OneDayEvent(EventArgs Args)
        {
            // Marks the date as stale; the actual evaluation waits for the next
            // UpdateFunctionsEvent.
            m_InputsChanged = true;
        }

        //Search For a Matching Date
        public void SearchDateMatch()
        {            
            try
            {
                bool NewState = false;

                //Default output state is off. 
                for (int i = 0; i < m_OnDates.Count; i++)
                {
                    // Each pair i is evaluated against m_OffDates[i]; an On date without an Off
                    // date at the same index throws here, and the catch below then leaves the
                    // output state unchanged. Either check can turn the output on; nothing in the
                    // loop turns it back off.
                    if ((m_OffDates[i].Month < m_OnDates[i].Month))
                    {//Off month lies before the On month
                        // Wrap-around pair (On month later than Off month). The day is only
                        // compared in the On or Off month itself, so with On 15/11 the 3rd of
                        // December counts as on.
                        if (((byte)m_CalendarDate.Month > m_OnDates[i].Month) || (((byte)m_CalendarDate.Month == m_OnDates[i].Month) && ((byte)m_CalendarDate.Day >= m_OnDates[i].Day)))
                                NewState = true;
                        if (((byte)m_CalendarDate.Month < m_OffDates[i].Month) || (((byte)m_CalendarDate.Month == m_OffDates[i].Month) && ((byte)m_CalendarDate.Day <= m_OffDates[i].Day)))
                                NewState = true;


                    }
                    else if ((m_OffDates[i].Month == m_OnDates[i].Month) && (m_OffDates[i].Day < m_OnDates[i].Day))
                    {
                        //Same month, but the Off day lies before the On day
                        if ((byte)m_CalendarDate.Month == m_OnDates[i].Month)
                        {
                            //only the days between Off and On in this month are off
                            if (((byte)m_CalendarDate.Day <= m_OffDates[i].Day) || ((byte)m_CalendarDate.Day >= m_OnDates[i].Day))
                                NewState = true;
                        }
                        else
                            NewState = true;
                                
                    }
                    else
                    {
                        //On Date lies before the Off Date
                        if (((byte)m_CalendarDate.Month > m_OnDates[i].Month) && ((byte)m_CalendarDate.Month < m_OffDates[i].Month))
                            NewState = true;
                        else if (((byte)m_CalendarDate.Month == m_OnDates[i].Month) && ((byte)m_CalendarDate.Month == m_OffDates[i].Month))
                        {
                            // On and Off fall in the same month with On day not after Off day:
                            // only days On..Off inclusive are on. Example: On 5/3, Off 10/3 is on
                            // for 5..10 March.
                            if (((byte)m_CalendarDate.Day >= m_OnDates[i].Day) && ((byte)m_CalendarDate.Day <= m_OffDates[i].Day))
                                NewState = true;
                        }
                        else if ((byte)m_CalendarDate.Month == m_OnDates[i].Month)
                        {
                            if ((byte)m_CalendarDate.Day >= m_OnDates[i].Day)
                                NewState = true;
                        }
                        else if ((byte)m_CalendarDate.Month == m_OffDates[i].Month)
                        {
                            if ((byte)m_CalendarDate.Day <= m_OffDates[i].Day)
                                NewState = true;
                        }
                    }
                }

                // On the first evaluation the event fires even if the state is still off, so
                // subscribers always get an initial value.
                if ((NewState != m_CurrentOutputState) || (m_FirstScan == true))
                {
                    //We have to make a TRUE->FALSE or FALSE->TRUE Change
                    m_CurrentOutputState = NewState;
                    // Sub-signal 0 matches virtual output 0, the only output
                    // GetFunctionVirtualOutput reports.
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
            }
            catch
            {
                //nothing
            }
        }
    }
}
