using System;
using System.Collections.Generic;
using System.IO;

using DuplineInterfacesAndUtils;
using DuplineBusHandling;
using DuplineChannels;
using SmartHouseController;
using SystemRealTimeSupport;

namespace DuplineComplexFunctions
{
    /// <summary>
    /// Records on/off changes of chosen functions per minute across the week and plays them back at
    /// the same day, hour and minute; records are kept in three parallel lists that must always
    /// stay the same length and index-aligned.
    /// </summary>
    public class RecordPlaybackFunction : IDuplineFunction
    {
        /// <summary>
        /// String with the function name
        /// </summary>
        private const string m_FunctionName = "RecordPlayback Function";

        /// <summary>
        /// Id of the function used in MBelt
        /// </summary>
        private uint m_FunctionID = 0;

        /// <summary>
        /// Ticks to run function
        /// </summary>
        private int m_MyTickCount = 0;

        /// <summary>
        /// To know the function has been run for this scan
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        /// <summary>
        /// Reference to bushandling to subscribe and unsubscribe to update fx events
        /// </summary>
        private DuplineBusHandler m_TheBusHandler = null;

        /// <summary>
        /// Holds the storage file
        /// </summary>
        private static string m_RecordLogFilePath = "\\NandFlash\\SmartHouse\\LogFiles\\RecordLog.txt";

        #region Channel Input Members

        /// <summary>
        /// List with the high level sensors that will control this function
        /// </summary>
        private List<DuplineInputChannel> m_InputAddressList = null;

        /// <summary>
        /// Filter count before reading input
        /// </summary>
        private List<int> m_InputFilterList = null;

        /// <summary>
        /// Filter count before reading input
        /// </summary>
        private List<int> m_InputTempStatus = null;

        /// <summary>
        /// Bool to know if the current function is using long press or not
        /// </summary>
        private List<bool> m_UsingLongPressOnInputList = null;

        /// <summary>
        /// Bool to know if the input is inverted or not
        /// </summary>
        private List<bool> m_ChannelInputInvertedList = null;

        /// <summary>
        /// Flag to know if we are allowed to accept new input from the channel
        /// </summary>
        private List<bool> m_AcceptNewInputFromChannel = null;

        /// <summary>
        /// List that stores the virtaul references that will control this function
        /// </summary>
        private List<VirtualSignals> m_FxBasicInputs = null;

        #endregion

        #region Function Members

        /// <summary>
        /// List of functions that will essantialy trigger pin open close
        /// This list is read on power up and in fifo order given out
        /// </summary>
        private List<uint> m_RecordFunctions = null;

        /// <summary>
        /// Holds the current state of the functions
        /// This gets updated accordingly
        /// </summary>
        private List<uint> m_RecordFunctionCurrentState = null;

        #region FilesTsMembers

        /// <summary>
        /// Holds a struct that is defined in this class with the time that the function state changed
        /// </summary>
        private List<LogTime> m_RecordFunctionTimes = null;

        /// <summary>
        /// Holds the function that changed in the designated time above
        /// </summary>
        private List<uint> m_FunctionThatChangedState = null;

        /// <summary>
        /// Holds the state the designated function above is to
        /// </summary>
        private List<uint> m_FunctionState = null;

        /// <summary>
        /// Temp holder
        /// </summary>
        private List<uint> m_TempRecordIndexList = new List<uint>();

        #endregion

        #endregion

        #region TimeMembers

        /// <summary>
        /// Temp LogTime
        /// </summary>
        private LogTime m_TempLogTime;

        /// <summary>
        /// Current LogTime
        /// </summary>
        private LogTime m_CurrentLogTime;

        #endregion

        /// <summary>
        /// Struct to Log and time when a function was changed
        /// </summary>
        private struct LogTime
        {
            /// <summary>
            /// Day of week as returned by the global time helper; the first-day rollover below
            /// treats it as 0 to 6.
            /// </summary>
            public ushort DayOfWeek;
            public ushort Hour;
            public ushort Minute;
        }

        /// <summary>
        /// To know if we are to accept basic on off sensors to control this function
        /// </summary>
        private bool m_BasicOnOffUsed = false;

        /// <summary>
        /// To know if we are to acept Fx or virtual signals to control this function
        /// </summary>
        private bool m_FxAndOtherInputUsed = false;

        /// <summary>
        /// Current ts input
        /// </summary>
        private bool m_CurrentTsInput = false;

        /// <summary>
        /// flag to know if we are allowed to accept new input from ts
        /// </summary>
        private bool m_AcceptNewInputFromTs = true;

        /// <summary>
        /// To know the current output state of the function. It can be PLAY or REC
        /// </summary>
        private bool m_CurrentOutputState = false;

        /// <summary>
        /// To know if PLAY or REC is active on the function
        /// </summary>
        private bool m_PlayRecord = false;

        /// <summary>
        /// Holds the First log taken
        /// </summary>
        private ushort m_FirstDayInLog = 0;

        /// <summary>
        /// To know its the first or second time the first day has been logged
        /// </summary>
        private bool m_FirstDayLoggedOnce = false;

        /// <summary>
        /// To know we have set the first day in the log
        /// </summary>
        private bool m_FirstDaySet = false;

        /// <summary>
        /// Flag that signals that this function is in error. The function will be disabled
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        /// <summary>
        /// Constructor. Creates Function based on the entries given from the actual controller
        /// </summary>
        /// <param name="TheBusHandler"></param>
        public RecordPlaybackFunction(ref DuplineBusHandler TheBusHandler)
        {
            //Control that its a legal bus handler pointer
            if (TheBusHandler != null)
            {
                // With a null handler the function never subscribes to or unsubscribes from the
                // update event.
                m_TheBusHandler = TheBusHandler;
            }

            //Init data we collect for this class
            m_FunctionID = 0;

            //Init function in noninterrupted mode
            m_HaveIRunThisScan = false;
            m_BasicOnOffUsed = false;
            m_FxAndOtherInputUsed = false;
            m_CurrentOutputState = false;

            //Init localvariables
            m_RecordFunctions = new List<uint>();
            m_RecordFunctionCurrentState = new List<uint>();
            m_RecordFunctionTimes = new List<LogTime>();
            m_FunctionThatChangedState = new List<uint>();
            m_FunctionState = new List<uint>();

            //Init LogTick
            m_TempLogTime.DayOfWeek = 0;
            m_TempLogTime.Hour = 0;
            m_TempLogTime.Minute = 0;

            //Init LogTick
            m_CurrentLogTime.DayOfWeek = 0;
            m_CurrentLogTime.Hour = 0;
            m_CurrentLogTime.Minute = 0;
        }

        /// <summary>
        /// Method to set the function ID from the SmartHouseController
        /// </summary>
        /// <param name="FunctionID"></param>
        public void SetFunctionId(uint FunctionID)
        {
            //Recieve function ID
            m_FunctionID = FunctionID;
        }

        #region Inputs and function handling

        /// <summary>
        /// Method to add input channels(sensors) as controllers for this function.
        /// </summary>
        /// <param name="NewInput"></param>
        /// <param name="LongPressEnabled"></param>
        public void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                //Init variables
                if (m_BasicOnOffUsed == false)
                {
                    m_BasicOnOffUsed = true;
                    // Lists are created only when the first sensor is added, so they stay null
                    // when no sensor is used and every reader must check m_BasicOnOffUsed first.
                    m_InputAddressList = new List<DuplineInputChannel>();
                    m_InputFilterList = new List<int>();
                    m_InputTempStatus = new List<int>();
                    m_UsingLongPressOnInputList = new List<bool>();
                    m_ChannelInputInvertedList = new List<bool>();
                    m_AcceptNewInputFromChannel = new List<bool>();
                }
                // All six per-input lists are appended together so index i refers to the same
                // sensor in each.
                m_InputAddressList.Add(NewInput);
                m_InputFilterList.Add(0);
                m_InputTempStatus.Add(0);
                m_UsingLongPressOnInputList.Add(LongPressEnabled);
                m_ChannelInputInvertedList.Add(InputInverted);
                m_AcceptNewInputFromChannel.Add(true);
            }
        }

        /// <summary>
        /// Method to add a virtual input that will influence the function
        /// </summary>
        /// <param name="FxAndOtherID"></param>
        /// <param name="SubSignal"></param>
        /// <param name="Inverted"></param>
        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            if (m_FxAndOtherInputUsed == false)
            {
                m_FxAndOtherInputUsed = true;
                // Created lazily; m_FxBasicInputs is null unless m_FxAndOtherInputUsed is true.
                m_FxBasicInputs = new List<VirtualSignals>();
            }
            VirtualSignals newVirtual = new VirtualSignals();
            newVirtual.FxId = FxAndOtherID;
            newVirtual.SubOutput = SubSignal;
            newVirtual.Inverted = Inverted;
            newVirtual.AcceptNewInput = true;
            m_FxBasicInputs.Add(newVirtual);
        }

        #endregion

        #region Function based methods

        /// <summary>
        /// Method to add functions that will be triggered on power up and in fifo order given to the method
        /// </summary>
        /// <param name="FunctionId"></param>
        public void AddRecordFunction(uint FunctionId)
        {
            // The state list grows with the function list so both share the same index; the
            // initial 0 means the first recorded "on" is logged as a change, and an initial "off"
            // is not.
            m_RecordFunctions.Add(FunctionId);
            m_RecordFunctionCurrentState.Add(0);

        }   

        /// <summary>
        /// Method used for adding records from file
        /// </summary>
        /// <param name="DayOfWeek"></param>
        /// <param name="Hour"></param>
        /// <param name="Minute"></param>
        /// <param name="FxId"></param>
        /// <param name="State"></param>
        public void AddStoredRecord(ushort DayOfWeek, ushort Hour, ushort Minute, uint FxId, uint State)
        {
            //Crreate temp
            LogTime TempLog;

            //Store Time
            TempLog.DayOfWeek = DayOfWeek;
            TempLog.Hour = Hour;
            TempLog.Minute = Minute;

            //Check what day we are on
            if (!m_FirstDaySet)
            {
                m_FirstDayInLog = DayOfWeek;
                m_FirstDaySet = true;
            }
            else
            {
                // Any record on a day other than the first marks the first day as seen once, so
                // when recording reaches that day again its old records are dropped.
                if (DayOfWeek != m_FirstDayInLog)
                {
                    m_FirstDayLoggedOnce = true;
                }
            }

            // All three lists are appended together to keep them index-aligned.
            m_RecordFunctionTimes.Add(TempLog);
            m_FunctionThatChangedState.Add(FxId);
            m_FunctionState.Add(State);
        }

        #endregion

        #region Function Updates

        /// <summary>
        /// Method used to allow the vector list to dynamically call the function
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            //Control that we have not run this scan and that we are not in an error state
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState)
            {
                //See if there is news on the function
                FunctionMain();
            }
        }

        /// <summary>
        /// Method to help subscribe to the update fx event that runs this function
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            //Check that we allow updates. Are we in the correct lug?
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Method to help subscribe to the update fx event that runs this function
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            //Check that we allow updates. Are we in the correct lug?
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        #endregion

        #region Function Main Methods

        /// <summary>
        /// Main method
        /// </summary>
        public void FunctionMain()
        {
            //Local Vars
            uint ListNr = 0;
            uint TempState = 0;
            // Start time for the execution time shown in GetFunctionConfig.
            int TempScanTick = Environment.TickCount;
            bool ChangeStatus = false;

            try
            {
                //Flag that its been run
                m_HaveIRunThisScan = true;

                //Update local input status
                if (m_BasicOnOffUsed) { ChangeStatus = GetNewChannelState(); }
                // When virtual inputs are configured their level sets PLAY/REC directly each scan,
                // and the sensor toggle result is discarded, so sensors cannot change the mode.
                if (m_FxAndOtherInputUsed) {
                    m_PlayRecord = GetNewFunctionState();
                    ChangeStatus = false;

                    if (m_PlayRecord)
                    {
                        RecordPlaybackFunction.ledRecord = true;
                    }
                    else
                    {
                        RecordPlaybackFunction.ledRecord = false;
                    }
                }

                //See if something changed inputwise
                if (ChangeStatus)
                {
                    LocalDebug("Segnalazione PLAY/REC cambiato");
                    // A sensor trigger toggles between PLAY and REC.
                    if (m_PlayRecord == true)
                    {
                        m_PlayRecord = false;
                        RecordPlaybackFunction.ledRecord = false;
                        LocalDebug("Segnalazione PLAY-OFF");
                    }
                    else
                    {
                        m_PlayRecord = true;
                        RecordPlaybackFunction.ledRecord = true;
                        LocalDebug("Segnalazione PLAY-ON");

                        // Starts the one-second check that tells a held switch from a push button;
                        // the flag keeps the handler from being attached twice.
                        if(!m_timerCreated)
                        {
                            m_timerCreated = true;
                            GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new SystemTimerEvents.OneSecondPastHandler(OneSecondPassedEvent);
                        }
                    }
                }

                //See what state to run on
                if (m_PlayRecord)
                {
                    //DayKhe abbiamo un minuto a cadere, meglio per tempo!
                    if (OneMinuteHasPased())
                    {
                        // Playback runs once per new minute and replays every record whose day,
                        // hour and minute match the current ones.
                        LocalDebug("-> Play");
                        //See if any functions needs to run or not
                        if (IsAnyFunctionNeededToRun())
                        {
                            //Process all functions in queue that is in the temp list
                            for (int iter = m_TempRecordIndexList.Count - 1; iter >= 0; iter--)
                            {
                                //Get function and state out from the dual lists
                                ListNr = m_FunctionThatChangedState[(int)m_TempRecordIndexList[iter]];
                                TempState = m_FunctionState[(int)m_TempRecordIndexList[iter]];

                                //Check that a function with the specified number exists whithin the Function dictionary that we have
                                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(ListNr))
                                {
                                    //Enable MasterOverride and send the needed state to the function
                                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[ListNr].EnableMasterOverride();
                                    // Override is enabled, the recorded state forced, the target
                                    // run, then override released, so the forced state only
                                    // applies for this one run.
                                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[ListNr].RunMasterOverrideFunction(TempState);
                                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[ListNr].RunFunctionIfNotRunThisScan();
                                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[ListNr].DisableMasterOverride();
                                }
                                else
                                {
                                    //Remove function form lists if it is not existing within Global Functiondict
                                    m_RecordFunctionTimes.RemoveAt((int)m_TempRecordIndexList[iter]);
                                    m_FunctionThatChangedState.RemoveAt((int)m_TempRecordIndexList[iter]);
                                    m_FunctionState.RemoveAt((int)m_TempRecordIndexList[iter]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    //---------------------REC---------------------
                    //Log debug time and when in the day were at
                    if (OneMinuteHasPased())
                    {
                        // Only used for the debug text below; the recorded time comes from
                        // m_CurrentLogTime.
                        SYSTEMTIME CurrentTime = SystemRealTime.GetCurrentSystemTime();
                        LocalDebug("-> Record at day [" + CurrentTime.DayOfWeek.ToString() + "] " + CurrentTime.Hour.ToString() + ":" + CurrentTime.Minute.ToString() + "");

                        //Clear day we have log because we are already? Do we need to forget the first day
                        if (m_FirstDaySet)
                        {
                            // When recording comes back round to the first day after other days
                            // were logged, that day's old records are cleared so a week never
                            // holds two copies of it, and the first day moves on by one.
                            if (m_CurrentLogTime.DayOfWeek == m_FirstDayInLog && m_FirstDayLoggedOnce == true)
                            {
                                //Hvis man allerede loggat første dag 2 ganger, droppa den da den contaminates
                                ClearCurrentFirstDay(m_FirstDayInLog);
                                m_FirstDayInLog++;
                                // Wrap 6 to 0; for example first day 6 becomes 0 after its records
                                // are dropped.
                                if (m_FirstDayInLog == 7)
                                {
                                    m_FirstDayInLog = 0;
                                }
                            }
                        }

                        //Log States if needed
                        for (ListNr = 0; ListNr < m_RecordFunctions.Count; ListNr++)
                        {
                            //Update state and get it from the Global functiondictionary
                            GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_RecordFunctions[(int)ListNr]].RunFunctionIfNotRunThisScan();
                            // Only output 0 (Normal) is sampled and reduced to 1 or 0 for
                            // comparison with the last stored state.
                            if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_RecordFunctions[(int)ListNr]].GetFunctionVirtualOutput((uint)EnumDuplineSignalType.Normal))
                            {
                                TempState = 1;
                            }
                            else
                            {
                                TempState = 0;
                            }

                            //Check if the current state is different from the one held in the tables
                            if (TempState != m_RecordFunctionCurrentState[(int)ListNr])
                            {
                                //Store the record
                                m_RecordFunctionTimes.Add(m_CurrentLogTime);
                                m_FunctionThatChangedState.Add(m_RecordFunctions[(int)ListNr]);
                                m_FunctionState.Add(TempState);

                                //Update current state in the list
                                m_RecordFunctionCurrentState[(int)ListNr] = TempState;

                                //Store first day in log
                                if (!m_FirstDaySet)
                                {
                                    m_FirstDayInLog = m_CurrentLogTime.DayOfWeek;
                                    m_FirstDaySet = true;
                                }
                                else
                                {
                                    if (m_CurrentLogTime.DayOfWeek != m_FirstDayInLog)
                                    {
                                        m_FirstDayLoggedOnce = true;
                                    }
                                }
                            }
                        }

                        //Store recc in file if neeed!
                        if (TimeToStoreLogToFile())
                        {
                            // The whole week of records is rewritten to the file once a day at
                            // 23:59.
                            WriteRecordListsToLogFile();
                        }
                    }
                }
            }
            catch
            {
                // Any exception disables the function for good; UpdateFunctionsEvent no longer
                // runs it.
                m_IsThisFunctionInErrorState = true;
            }

            //Store execution ms for debug purpose
            m_MyTickCount = Environment.TickCount - TempScanTick;
        }

        /// <summary>
        /// Called each second while PLAY started from a sensor. An input held for 3 seconds is
        /// taken as a switch, and PLAY then stops when the switch goes off; an input that is
        /// released first is taken as a push button and the timer is removed.
        /// </summary>
        private void OneSecondPassedEvent()
        {
            bool CurrentState = false;

            //Check if basic on off function is used, only used in that case
            if (m_BasicOnOffUsed == false)
                return;

            //Get current state from the buttons
            CurrentState = GetCurrentChannelState();

            LocalDebug("Input = " + CurrentState.ToString());

            //Check if using a button or a switch
            if (m_switch_used == false)
            {
                if (CurrentState == true)   //Switch
                {
                    m_timeToSwitchOff++;

                    // 3 consecutive seconds on counts as a switch.
                    if (m_timeToSwitchOff >= 3)
                    {
                        //Stop counter and set switch flag as used
                        m_timeToSwitchOff = 0;
                        LocalDebug("Utilizzo di un interuttore...");
                        m_switch_used = true;
                    }
                }
                else    //Push button
                {
                    m_timeToSwitchOff = 0;
                    LocalDebug("Utilizzo di un pulsante...");
                    //Remove from function
                    m_timerCreated = false;
                    // Removal with a new delegate of the same method and target detaches the one
                    // attached earlier.
                    GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= new SystemTimerEvents.OneSecondPastHandler(OneSecondPassedEvent);
                }
            }
            else
            {
                //Check if the switch used is set off
                if (CurrentState == false)
                {
                    //Stop playback
                    m_PlayRecord = false;
                    RecordPlaybackFunction.ledRecord = false;

                    //Reset flags
                    m_timerCreated = false;
                    m_timeToSwitchOff = 0;
                    m_switch_used = false;

                    //Remove from function
                    GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= new SystemTimerEvents.OneSecondPastHandler(OneSecondPassedEvent);
                }
            }
        }

        #endregion

        #region Master Override Algorithm

        /// <summary>
        /// Method called by the fx update vector to mark if function has run before
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            //Master override flag is read only, hence no run is needed
        }

        /// <summary>
        /// Method to clear the hasIRun member and only be used incase of master override
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            //Clear has I run this scan. We should only ever call this from the functions that call this function in a master override state
            m_HaveIRunThisScan = false;
        }

        /// <summary>
        /// Method to enable master overrid
        /// </summary>
        public void EnableMasterOverride()
        {
            //Method not implemeneted
        }

        /// <summary>
        /// Method to run the actual function with a forced state
        /// </summary>
        /// <param name="MasterState"></param>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            //Method not implemeneted
        }

        /// <summary>
        /// Method to disable master overrider
        /// </summary>
        public void DisableMasterOverride()
        {
            //Method not implemeneted
        }

        #endregion

        #region Functions Exposing Functions

        /// <summary>
        /// Method to return the name of the current function
        /// </summary>
        /// <returns></returns>
        public string GetFunctionName()
        {
            // Shared header for GetFunctionConfig and its error text.
            string DebugString = string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
            return DebugString;
        }

        /// <summary>
        /// Get the functions configuration and input state
        /// </summary>
        /// <returns></returns>
        public string GetFunctionConfig()
        {
            //Local Variables
            string ReturnString = "";
            try
            {
                //Get function name and id
                ReturnString = GetFunctionName();

                //May this function be undefined
                if (m_IsThisFunctionInErrorState == true)
                {
                    ReturnString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    //Start setting fourth progress reports
                    //First check inputs
                    if (m_BasicOnOffUsed)
                    {
                        // Only read when m_BasicOnOffUsed is true, since the list is null
                        // otherwise.
                        foreach (DuplineInputChannel item in m_InputAddressList)
                        {
                            ReturnString += "Input: " + item.GetChannelAddressAsString() + "\r\n";
                        }
                    }

                    //Not check the Fx inputs
                    if (m_FxAndOtherInputUsed)
                    {
                        foreach (VirtualSignals item in m_FxBasicInputs)
                        {
                            ReturnString += "FX Input: " + item.FxId.ToString() + "\r\n";
                        }
                    }

                    if (m_PlayRecord)
                    {
                        ReturnString += "Function is currently: Playing back the Record\r\n";
                    }
                    else
                    {
                        ReturnString += "Function is currently: Recording\r\n";
                    }
                    //Last add the execution time
                    ReturnString += string.Format("ExecutionTime: {0}ms\r\n", m_MyTickCount.ToString());
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                ReturnString = GetFunctionName();
                ReturnString += "Function State: Error/Disabled \r\n";
            }
            return ReturnString;
        }

        /// <summary>
        /// Method to get a status string on the current function status for webserver handling
        /// </summary>
        /// <returns></returns>
        public string GetFunctionStatusString()
        {
            string ReturnString = "";
            ReturnString += m_FunctionID.ToString();
            // Format is "id,0,0,state;" with state 1 or 0; m_CurrentOutputState is never set true
            // by the shown code.
            ReturnString += ",0,0,";
            if (m_CurrentOutputState == true)
            {
                ReturnString += "1;";
            }
            else
            {
                ReturnString += "0;";
            }
            return ReturnString;
        }

        #endregion

        #region Function Parameter Handling

        /// <summary>
        /// Method used to return class values to the user interface. However we do not have any of these kind though
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <returns></returns>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            //Method not used Overserver function
            return 0;
        }

        /// <summary>
        /// Method used to recieve class values from the user interface. However we do not have any of these kind
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <param name="NewValue"></param>
        /// <returns></returns>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            //Method not used on this function
            return true;
        }

        /// <summary>
        /// Methoid used to recieve funciton outputs
        /// </summary>
        /// <param name="VirtualOutputNumber"></param>
        /// <returns></returns>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool ReturnState = false;

            //Check if are in an error state. Else procceed to get the outputs
            if (m_IsThisFunctionInErrorState == false)
            {

                //Take action based on selected signal type
                uint TempFromEnum = VirtualOutputNumber;
                switch (TempFromEnum)
                {
                    // Only output 0 is served; every other number returns false.
                    case 0:
                        {
                            ReturnState = m_CurrentOutputState;
                        } break;
                }
            }

            //Return result
            return ReturnState;
        }

        /// <summary>
        /// Set input to the function externally
        /// </summary>
        /// <param name="InputNr"></param>
        /// <param name="NewState"></param>
        /// <returns></returns>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            //Take action based on selected signal type
            uint TempFromEnum = InputNr;
            switch (TempFromEnum)
            {
                case 0:
                    {
                        //Update current input state
                        m_CurrentTsInput = NewState;
                        return true;
                    }
                default:
                    {
                        // Any unknown input number also clears the ts input.
                        m_CurrentTsInput = false;
                        return false;
                    }
            }
        }

        /// <summary>
        /// Method used to recieve funciton values(Not output values)
        /// </summary>
        /// <param name="FunctionValue"></param>
        /// <returns></returns>
        public int GetFunctionValues(uint FunctionValue)
        {
            //Method is Not used on this function
            return 0;
        }

        /// <summary>
        /// Method used to recircve string parameters
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <param name="NewValue"></param>
        /// <returns></returns>
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            //Method not defined
            return true;
        }

        /// <summary>
        /// Method used to get a specified paramater or range. Estensive use of enum is being used
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        /// <returns></returns>
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            //Empty return
            return "";
        }

        #endregion

        /// <summary>
        /// Method to test if we have acces to a virtualsignal
        /// </summary>
        public bool GetNewFunctionState()
        {
            //Local variables
            bool ChangeStatus = false;

            try
            {
                //Handle different basic on off sensors
                //Check all Fx
                for (int i = 0; i < m_FxBasicInputs.Count; i++)
                {
                    // Each virtual source is run first so its output is current for this scan.
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].RunFunctionIfNotRunThisScan();
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].GetFunctionVirtualOutput(m_FxBasicInputs[i].SubOutput) == true)
                    {
                        ChangeStatus = true;
                    }
                    //Check if the virtual signal should be inverted or not
                    if (m_FxBasicInputs[i].Inverted == true)
                    {
                        // Inversion flips the running result, not only this input's value, so the
                        // order of inputs changes the result.
                        ChangeStatus = !ChangeStatus;
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            //Return result to user
            return ChangeStatus;
        }

        /// <summary>
        /// Metod to test if we currently have an active upgo input edge
        /// </summary>
        /// <returns></returns>
        public bool GetNewChannelState()
        {
            //Local variables
            bool ChangeStatus = false;
            bool TempChangeState = false;
            bool Filter = false;

            try
            {
                if (m_BasicOnOffUsed == true)
                {
                    //List all changes
                    for (int i = 0; i < m_InputAddressList.Count; i++)
                    {
                        // Reset per input so the filter choice of one bus does not carry over.
                        Filter = false;

                        //Get correct filter data or not filter data
                        if ((m_InputAddressList[i].ChannelBus == 0) && (GlobalApplicationConfigClass.m_Bus0FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 1) && (GlobalApplicationConfigClass.m_Bus1FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 2) && (GlobalApplicationConfigClass.m_Bus2FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 3) && (GlobalApplicationConfigClass.m_Bus3FilterActive == true))
                            Filter = true;

                        if (Filter == true)
                        {
                            //Check if this function is using longpress or normal press
                            if (m_UsingLongPressOnInputList[i] == true)
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelStateFiltered() == (uint)EnumDuplineSignalType.LongPress)
                                {
                                    //Check that we accept a new input
                                    if (m_AcceptNewInputFromChannel[i])
                                    {
                                        TempChangeState = true;
                                        // Latch so a held long press or edge triggers once until
                                        // the channel reports something else.
                                        m_AcceptNewInputFromChannel[i] = false;
                                    }

                                }
                                else
                                {
                                    m_AcceptNewInputFromChannel[i] = true;
                                }

                            }
                            else
                            {
                                //Check if there is a valid state
                                if ((m_InputAddressList[i].RetrieveNewChannelStateFiltered() == (uint)EnumDuplineSignalType.OffToOn) != m_ChannelInputInvertedList[i])
                                {
                                    //Check that we accept a new input
                                    if (m_AcceptNewInputFromChannel[i])
                                    {
                                        TempChangeState = true;
                                        m_AcceptNewInputFromChannel[i] = false;
                                    }

                                }
                                else
                                {
                                    m_AcceptNewInputFromChannel[i] = true;
                                }
                            }
                        }
                        else
                        {
                            //Check if this function is using longpress or normal press
                            if (m_UsingLongPressOnInputList[i] == true)
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelState() == (uint)EnumDuplineSignalType.LongPress)
                                {
                                    //Check that we accept a new input
                                    if (m_AcceptNewInputFromChannel[i])
                                    {
                                        TempChangeState = true;
                                        m_AcceptNewInputFromChannel[i] = false;
                                    }

                                }
                                else
                                {
                                    m_AcceptNewInputFromChannel[i] = true;
                                }

                            }
                            else
                            {
                                //Check if there is a valid state
                                if ((m_InputAddressList[i].RetrieveNewChannelState() == (uint)EnumDuplineSignalType.OffToOn) != m_ChannelInputInvertedList[i])
                                {
                                    //Check that we accept a new input
                                    if (m_AcceptNewInputFromChannel[i])
                                    {
                                        TempChangeState = true;
                                        m_AcceptNewInputFromChannel[i] = false;
                                    }

                                }
                                else
                                {
                                    m_AcceptNewInputFromChannel[i] = true;
                                }
                            }
                        }
                    }
                }

                //Fx Inputs have no state, hence they are handled in a differnet way
                if (m_FxAndOtherInputUsed == true)
                {
                    //Check all Fx
                    for (int i = 0; i < m_FxBasicInputs.Count; i++)
                    {
                        //Bring it on! knock me out!!!
                        GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].RunFunctionIfNotRunThisScan();
                        if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].GetFunctionVirtualOutput(m_FxBasicInputs[i].SubOutput) == true)
                        {
                            //Check that we accept a new input
                            if (m_FxBasicInputs[i].AcceptNewInput == true)
                            {
                                TempChangeState = true;
                                m_FxBasicInputs[i].AcceptNewInput = false;
                            }
                            else
                            {
                                m_FxBasicInputs[i].AcceptNewInput = true;
                            }
                            //Check if the virtual signal should be inverted or not
                            if (m_FxBasicInputs[i].Inverted == true)
                            {
                                TempChangeState = !TempChangeState;
                            }
                        }
                    }
                }

                //Check ts input
                if (m_CurrentTsInput == true)
                {
                    //Check that we accept a new input
                    if (m_AcceptNewInputFromTs == true)
                    {
                        TempChangeState = true;
                        m_AcceptNewInputFromTs = false;
                    }
                }
                else
                {
                    m_AcceptNewInputFromTs = true;
                }

                //Check what new state it is, and set the state accordingly
                if(TempChangeState == true)
                {
                    ChangeStatus = true;
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            //Return result to user
            return ChangeStatus;
        }

        /// <summary>
        /// Method to test if we currently have an active upgo input edge
        /// </summary>
        /// <returns></returns>
        public bool GetCurrentChannelState()
        {
            //Local variables
            bool ChangeStatus = false;
            bool Filter = false;

            try
            {
                if (m_BasicOnOffUsed == true)
                {
                    //List all changes
                    for (int i = 0; i < m_InputAddressList.Count; i++)
                    {
                        Filter = false;

                        //Get correct filter data or not filter data
                        if ((m_InputAddressList[i].ChannelBus == 0) && (GlobalApplicationConfigClass.m_Bus0FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 1) && (GlobalApplicationConfigClass.m_Bus1FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 2) && (GlobalApplicationConfigClass.m_Bus2FilterActive == true))
                            Filter = true;

                        if ((m_InputAddressList[i].ChannelBus == 3) && (GlobalApplicationConfigClass.m_Bus3FilterActive == true))
                            Filter = true;

                        if (Filter == true)
                        {
                            //Check if this function is using longpress or normal press
                            if (m_UsingLongPressOnInputList[i] == true)
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelStateFiltered() == (uint)EnumDuplineSignalType.LongPress)
                                {
                                    ChangeStatus = true;
                                }
                            }
                            else
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelStateFiltered() == (uint)EnumDuplineSignalType.OffToOn)
                                {
                                    ChangeStatus = true;
                                }
                            }
                        }
                        else
                        {
                            //Check if this function is using longpress or normal press
                            if (m_UsingLongPressOnInputList[i] == true)
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelState() == (uint)EnumDuplineSignalType.LongPress)
                                {
                                    ChangeStatus = true;
                                }
                            }
                            else
                            {
                                //Check if there is a valid state
                                if (m_InputAddressList[i].RetrieveNewChannelState() == (uint)EnumDuplineSignalType.OffToOn)
                                {
                                    ChangeStatus = true;
                                }
                            }
                        }
                        //Check if the channel input should be inverted or not
                        if (m_ChannelInputInvertedList[i] == true)
                        {
                            // Here inversion is applied to every input, including those using long
                            // press.
                            ChangeStatus = !ChangeStatus;
                        }
                    }
                }

                //Fx Inputs have no state, hence they are handled in a differnet way
                if (m_FxAndOtherInputUsed == true)
                {
                    //Check all Fx
                    for (int i = 0; i < m_FxBasicInputs.Count; i++)
                    {
                        //Bring it on! knock me out!!!
                        GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].RunFunctionIfNotRunThisScan();
                        if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxBasicInputs[i].FxId].GetFunctionVirtualOutput(m_FxBasicInputs[i].SubOutput) == true)
                        {
                            //Check that we accept a new input
                            if (m_FxBasicInputs[i].AcceptNewInput == true)
                            {
                                ChangeStatus = true;
                            }
                                //Check if the virtual signal should be inverted or not
                            if (m_FxBasicInputs[i].Inverted == true)
                            {
                                ChangeStatus = !ChangeStatus;
                            }
                        }
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            //Return result to user
            return ChangeStatus;
        }

        /// <summary>
        /// Method to know when a 1 minute has passed by
        /// </summary>
        /// <returns></returns>
        private bool OneMinuteHasPased()
        {
            //Local variables
            bool ReturnVal = false;

            try
            {
                //Get time
                GlobalApplicationConfigClass.GetDayHourMinuteTime(out m_TempLogTime.DayOfWeek, out m_TempLogTime.Hour, out m_TempLogTime.Minute);

                //Check if a minute has past
                if (m_CurrentLogTime.Minute != m_TempLogTime.Minute)
                {
                    //Update time
                    m_CurrentLogTime.DayOfWeek = m_TempLogTime.DayOfWeek;
                    m_CurrentLogTime.Hour = m_TempLogTime.Hour;
                    m_CurrentLogTime.Minute = m_TempLogTime.Minute;
                    ReturnVal = true;
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            //Return result to user
            return ReturnVal;
        }

        /// <summary>
        /// Method used to look if it is time to store records to flash or not
        /// This happens every day at 23:59
        /// </summary>
        /// <returns></returns>
        private bool TimeToStoreLogToFile()
        {
            // Uses the time read by the latest OneMinuteHasPased call, so it must run after it.
            if ((m_TempLogTime.Hour == 23) && (m_TempLogTime.Minute == 59))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Method used to storerecords to flash
        /// </summary>
        private void WriteRecordListsToLogFile()
        {
            //Local Variables
            string TempString = "";

            try
            {
                //First empty specified path
                if (File.Exists(m_RecordLogFilePath))
                {
                    File.Delete(m_RecordLogFilePath);
                }

                // Deleting and recreating leaves an empty file before the entries are appended, so
                // the file holds only the current lists.
                File.CreateText(m_RecordLogFilePath).Close();

                //Open a text stream to write file
                using (StreamWriter sw = File.AppendText(m_RecordLogFilePath))
                {
                    //First log all entries
                    for (int i = 0; i < m_RecordFunctionTimes.Count; i++)
                    {
                        // Line format is "day,hour,minute,functionId,state," with a trailing
                        // comma, matching the AddStoredRecord arguments.
                        TempString = m_RecordFunctionTimes[i].DayOfWeek.ToString();
                        TempString += ",";
                        TempString += m_RecordFunctionTimes[i].Hour.ToString();
                        TempString += ",";
                        TempString += m_RecordFunctionTimes[i].Minute.ToString();
                        TempString += ",";
                        TempString += m_FunctionThatChangedState[i].ToString();
                        TempString += ",";
                        TempString += m_FunctionState[i].ToString();
                        TempString += ",";
                        sw.WriteLine(TempString);
                    }

                    //Make sure all is written
                    sw.Flush();

                    //Close the stream
                    sw.Close();
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }


        /// <summary>
        /// Mehtod that will create a list over what functions minute matches the designatet global time
        /// </summary>
        /// <returns></returns>
        private bool IsAnyFunctionNeededToRun()
        {
            // Fills m_TempRecordIndexList with indices of records matching the current day, hour
            // and minute; returns false and leaves the list empty when none match.
            bool ReturnVal = false;

            try
            {
                //Empty the temp list
                m_TempRecordIndexList.Clear();

                //Try to find
                for (int i = 0; i < m_RecordFunctionTimes.Count; i++)
                {
                    //Check if minute corresponds????
                    if (m_RecordFunctionTimes[i].DayOfWeek == m_CurrentLogTime.DayOfWeek)
                    {
                        if (m_RecordFunctionTimes[i].Hour == m_CurrentLogTime.Hour)
                        {
                            if (m_RecordFunctionTimes[i].Minute == m_CurrentLogTime.Minute)
                            {
                                //Kom igang star!
                                m_TempRecordIndexList.Add((uint)i);
                                ReturnVal = true;
                            }
                        }
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            //Return result
            return ReturnVal;
        }

        /// <summary>
        /// Method to clear records for the current first day of record
        /// We use two days that raques eachother day by day to trade them and log them
        /// This function makes it possible to remove the oldests day log which are held in first day
        /// </summary>
        /// <param name="CurrentFirstDay"></param>
        public void ClearCurrentFirstDay(ushort CurrentFirstDay)
        {
            try
            {
                // Walk backwards so removing entries does not skip the next one; all three lists
                // are trimmed at the same index.
                for (int i = m_RecordFunctionTimes.Count - 1; i >= 0; i--)
                {
                    //Chheck if the day in the list matches the firstday in log.
                    if (m_RecordFunctionTimes[i].DayOfWeek == CurrentFirstDay)
                    {
                        //Walk backwards so removing entries does not skip the next one
                        m_RecordFunctionTimes.RemoveAt(i);
                        m_FunctionThatChangedState.RemoveAt(i);
                        m_FunctionState.RemoveAt(i);
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Method that handles local debug
        /// </summary>
        /// <param name="str"></param>
        private void LocalDebug(string str)
        {
            //Debug disabled
        }

        #region Play Function variables

        /// <summary>
        /// Static, so it is shared by every instance of this class and shows the mode of whichever
        /// ran last.
        /// </summary>
        public static bool ledRecord = false;
        private int m_timeToSwitchOff                   = 0;
        private bool m_switch_used                      = false;
        private bool m_timerCreated                     = false;

        #endregion
    }
}
