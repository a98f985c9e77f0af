/*
 * Implements a water alarm that runs once per bus scan: FunctionMain reads a reset source, counts
 * down a disarm period, watches the water inputs with an on-delay, and drives siren and status
 * output channels. All times are held as counts of bus scans, converted from seconds or minutes
 * when configured. The function is set up through the Add/Set methods, then registered with the
 * bus handler so UpdateFunctionsEvent triggers FunctionMain, while ClearFunctionRunThisScan
 * re-enables it for the next scan. Changes of the alarm output (sub-signal 0) and siren
 * (sub-signal 1) are announced through m_FxChangedEvent, and any exception latches an error state
 * that stops further scans.
 */
using System;
using System.Collections.Generic;

using DuplineChannels;
using DuplineBusHandling;
using SmartHouseController;
using DuplineInterfacesAndUtils;

namespace DuplineComplexFunctions
{
    public class WaterAlarmFunction: IDuplineFunction, IFunctionEventInterface
    {
        // Class and interface variables
        private const string        m_FunctionName                                  = "Water Alarm Function";
        /// <summary>
        /// Stays null if the constructor gets null, and then subscribing and unsubscribing do
        /// nothing.
        /// </summary>
        private DuplineBusHandler   m_TheBusHandler                                 = null;

        // Function unique id
        private uint                m_FunctionID                                    = 0;



        // Input channel var.(s)
        private DuplineInputChannel m_ActivateResetInput                            = null;
        /// <summary>
        /// Gates whether GetResetChannelState is called at all, so the panel input set by
        /// SetFunctionInput has no effect unless a reset channel or reset function input is
        /// configured.
        /// </summary>
        private bool                m_ResetUsed                                     = false;
        private bool                m_UsingLongPressOnResetInput                    = false;
        private bool                m_ResetInputInverted                            = false;
        /// <summary>
        /// Starts false, so a reset channel that is already active at start gives no reset until it
        /// has first been seen inactive.
        /// </summary>
        private bool                m_AcceptNewResetInput                           = false;

        /// <summary>
        /// When set, the function-input reset path is used and the reset channel is not read.
        /// </summary>
        private bool                m_ResetFxUsed                                   = false;
        private bool                m_ResetFxInInverted                             = false;
        private uint                m_ResetFxInId                                   = 0;
        private uint                m_ResetFxSubSignal                              = 0;
        /// <summary>
        /// Edge flag for the function-input reset: a reset fires only on the scan the source
        /// becomes active and again only after it has gone inactive.
        /// </summary>
        private bool                m_AcceptNewFxResetIn                            = false;

        /// <summary>
        /// Starts true with a count of 0, so the function begins disarmed. With the default time of
        /// 60 the count runs 0 to 61 and the function arms on the 62nd scan.
        /// </summary>
        private bool                m_ResetActivated                                = true;
        /// <summary>
        /// Used as a raw scan count until SetResetTime converts seconds to scans.
        /// </summary>
        private uint                m_ResetTime                                     = 60;
        private uint                m_ResetCount                                    = 0;

        /// <summary>
        /// The three lists are filled together by AddAlarmInputChannel, so index i in each belongs
        /// to the same input.
        /// </summary>
        private List<DuplineInputChannel>   m_WaterInputList                        = new List<DuplineInputChannel>();
        private List<bool>                  m_UsingLongPressOnWaterInputList        = new List<bool>();
        private List<bool>                  m_WaterInputInvertedList                = new List<bool>();


        /// <summary>
        /// Panel input written by SetFunctionInput; it is edge-detected together with
        /// m_AcceptNewInputFromTs.
        /// </summary>
        private bool                m_CurrentTsInput                                = false;
        private bool                m_AcceptNewInputFromTs                          = true;


        // Output channel var.(s)
        private bool                m_SirenUsed                                     = false;
        /// <summary>
        /// A scan count; SetSirenTime converts minutes to scans.
        /// </summary>
        private uint                m_SirenTime                                     = 1;
        private uint                m_SirenCount                                    = 0;

        /// <summary>
        /// Turned on by any nonzero on time or off time; then the siren toggles between on and off
        /// phases instead of staying on.
        /// </summary>
        private bool                m_PulsingSiren                                  = false;
        private uint                m_SirenOnTime                                   = 0;
        private uint                m_SirenOnCount                                  = 0;
        private uint                m_SirenOffTime                                  = 0;
        private uint                m_SirenOffCount                                 = 0;

        /// <summary>
        /// Null until the first siren output is added; SetSirenChannelState skips writing while it
        /// is null.
        /// </summary>
        private List<DuplineOutputChannel>  m_SirenOutputList                       = null;

        private bool                m_StatusOutUsed                                 = false;
        private DuplineOutputChannel m_StatusOutAddress                             = null;
        //End I/O channel variables.
        

        // Local var.(s)
        private bool                m_HaveIRunThisScan                              = false;
        /// <summary>
        /// Makes the first run raise the alarm output event once, even without a change.
        /// </summary>
        private bool                m_FirstScan                                     = true;

        /// <summary>
        /// Alarm result, exposed as virtual output 0 and sent as sub-signal 0.
        /// </summary>
        private bool                m_CurrentOutputState                            = false;
        /// <summary>
        /// Scans the water inputs must stay active before the alarm fires; left at 0 (no delay)
        /// when the constructor gets no bus handler.
        /// </summary>
        private uint                m_AlarmDelayDelayTime                           = 0;
        private uint                m_AlarmDelayDelayCount                          = 0;
        /// <summary>
        /// Drives the siren section and bit 0x08 of GetFunctionValues; cleared while a reset runs
        /// or the inputs go inactive.
        /// </summary>
        private bool                m_AlarmTrigged                                  = false;

        /// <summary>
        /// Siren result, exposed as virtual output 1 and sent as sub-signal 1.
        /// </summary>
        private bool                m_CurrentSirenState                             = false;

        /// <summary>
        /// False while a reset period runs, true once it ends; written to the status output each
        /// scan.
        /// </summary>
        private bool                m_CurrentArmedState                             = false;

        /// <summary>
        /// Once set by any caught exception it stays set: FunctionMain is no longer run and virtual
        /// outputs read false.
        /// </summary>
        private bool                m_IsThisFunctionInErrorState                    = false;
        //End local var.(s)


        // Events Handling
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// A single args object is reused for every raise, so a handler that keeps it sees its
        /// fields overwritten by the next event.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs                                       = new FxFlagEventArgs();


        // Class contruction, destruction and function(s).
        public WaterAlarmFunction(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
                // Five seconds expressed in scans; for example at 10 scans per second the delay is
                // 50 scans.
                m_AlarmDelayDelayTime = (uint)(5f * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
            }
        }

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }
        //End class contruction, destruction and function(s).
        

        // Functions configure and setup.
        public void SetResetTime(uint ResetTime)
        {
            // Seconds to scans, with the fraction dropped by the cast; for example 30 s at 10
            // scans per second gives 300 scans.
            m_ResetTime = (uint)((float)ResetTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }

        /// <summary>
        /// Only one reset channel is kept; a later call replaces the earlier one.
        /// </summary>
        public void AddResetInputChannel(ref DuplineInputChannel ResetInput, bool LongPressEnabled, bool InputInverted)
        {
            if (ResetInput != null)
            {
                this.m_ResetUsed = true;
                this.m_ActivateResetInput = ResetInput;
                this.m_UsingLongPressOnResetInput = LongPressEnabled;
                this.m_ResetInputInverted = InputInverted;
            }
        }



        /// <summary>
        /// The id is not checked here; it is looked up in the global function dictionary each scan,
        /// and a failing lookup is caught and puts the function into error state.
        /// </summary>
        public void AddResetFxInput(uint StartFunctionId, uint SubSignal, bool InvertEnabled)
        {
            this.m_ResetUsed = true;
            this.m_ResetFxUsed = true;
            this.m_ResetFxInInverted = InvertEnabled;
            this.m_ResetFxInId = StartFunctionId;
            this.m_ResetFxSubSignal = SubSignal;
            // Starts accepting, so a source that is already active resets on the first scan.
            this.m_AcceptNewFxResetIn = true;
        }



        /// <summary>
        /// A null channel adds nothing, which keeps the three lists the same length.
        /// </summary>
        public void AddAlarmInputChannel(ref DuplineInputChannel WaterInput, bool LongPressEnabled, bool InputInverted)
        {
            if (WaterInput != null)
            {
                m_WaterInputList.Add(WaterInput);
                m_UsingLongPressOnWaterInputList.Add(LongPressEnabled);
                m_WaterInputInvertedList.Add(InputInverted);
            }
        }

        public void SetSirenTime(uint SirenTimeMin)
        {
            // Minutes to scans; for example 2 min at 10 scans per second gives 1200 scans.
            m_SirenTime = (uint)(60f * (float)SirenTimeMin * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }


        /// <summary>
        /// A zero time is ignored, leaving any earlier value and the pulsing flag unchanged.
        /// </summary>
        public void SetSirenOnTime(uint SirenOnTime)
        {
            if (SirenOnTime != 0)
            {
                m_SirenOnTime = (uint)((float)SirenOnTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                m_PulsingSiren = true;
            }
        }

        /// <summary>
        /// If only the on time is set, the off time stays 0 and each off phase lasts one scan,
        /// because every phase lasts its time plus one scan.
        /// </summary>
        public void SetSirenOffTime(uint SirenOffTime)
        {
            if (SirenOffTime != 0)
            {
                m_SirenOffTime = (uint)((float)SirenOffTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                m_PulsingSiren = true;
            }
        }

        /// <summary>
        /// The first accepted output creates the list and marks the siren as used; later outputs
        /// are appended and all are driven alike.
        /// </summary>
        public void AddSirenOutput(ref DuplineOutputChannel NewSirenOutput)
        {
            if (NewSirenOutput != null)
            {
                if (!m_SirenUsed)
                {
                    m_SirenUsed = true;
                    m_SirenOutputList = new List<DuplineOutputChannel>();
                }
                m_SirenOutputList.Add(NewSirenOutput);
            }
        }

        /// <summary>
        /// Only one status output is kept; a later call replaces it.
        /// </summary>
        public void SetStatusOutput(ref DuplineOutputChannel StatusOutput)
        {
            if (StatusOutput != null)
            {
                m_StatusOutUsed = true;
                m_StatusOutAddress = StatusOutput;
            }
        }
        //End functions configure and setup.


        // Event functions
        public void SubscribeToFxFlagEvents()
        {
        }

        public void UnsubscribeFromFxFlagEvents()
        {
        }

        /// <summary>
        /// Sub-signal 0 is the alarm output and 1 the siren; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            //Setup and raise a flag changed event
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = this.m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(this.m_FxSignalArgs);
            }
        }


        public void UpdateFunctionsEvent()
        {
            // The run-this-scan flag keeps FunctionMain to one run per scan, and the error state
            // stops it for good.
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState) FunctionMain();
        }

        public void SubscribeToUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                // Registers this function so the bus handler calls UpdateFunctionsEvent.
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }
        public void UnsubscribeUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }
        //End Event functions


        //Fx functions Implementation.
        public void FunctionMain()
        {
            try
            {
                // Set first so that a further update call in the same scan does nothing until
                // ClearFunctionRunThisScan clears it.
                m_HaveIRunThisScan = true;

                //Reset detection and handling.
                if (m_ResetUsed)
                {
                    if (GetResetChannelState())
                    {
                        m_ResetActivated = true;
                        // Restarting at 1 rather than 0 makes the following disarm period one scan
                        // shorter than the one at start-up.
                        m_ResetCount = 1;
                    }
                }

                //Alarm detection and handling.
                if (m_ResetActivated)
                {
                    m_CurrentArmedState = false;

                    // With a reset time of 60 the count climbs until it reaches 61, and on that
                    // scan the function re-arms.
                    if (m_ResetCount > m_ResetTime)
                    {
                        m_ResetActivated = false;
                        m_CurrentArmedState = true;
                    }
                    else
                    {
                        m_ResetCount++;
                    }

                    // Only the siren trigger is cleared during a reset; the alarm output keeps its
                    // last value here.
                    m_AlarmTrigged = false;
                }
                else
                {
                    if (GetAlarmChannelState())
                    {
                        // With a delay of 50 the count reaches 50 on the 50th active scan and the
                        // alarm fires on the 51st; with a delay of 0 it fires on the first active
                        // scan.
                        if (m_AlarmDelayDelayCount >= m_AlarmDelayDelayTime)
                        {
                            //Check to see if the state of the Function Output as changed.
                            if (!m_CurrentOutputState)
                            {
                                m_CurrentOutputState = true;
                                RaiseFxChangedEvent(0, m_CurrentOutputState);
                            }

                            m_AlarmTrigged = true;

                            // Holds the count at the limit so it cannot keep growing while the
                            // alarm stays active.
                            m_AlarmDelayDelayCount = m_AlarmDelayDelayTime;
                        }
                        else
                        {
                            m_AlarmDelayDelayCount++;
                        }


                    }
                    else
                    {
                        //Check to see if the state of the Function Output as changed.
                        if (m_CurrentOutputState)
                        {
                            m_CurrentOutputState = false;
                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }

                        m_AlarmTrigged = false;

                        // Any single inactive scan restarts the on-delay from zero.
                        m_AlarmDelayDelayCount = 0;
                    }
                }


                // The status output shows the armed state, not the alarm state, and is written
                // every scan.
                if (m_StatusOutUsed) SetStatusOutput(m_CurrentArmedState);



                //Siren Output handling.
                if (m_AlarmTrigged)
                {

                    // The siren sounds for at most m_SirenTime scans per alarm episode.
                    if (m_SirenCount < m_SirenTime)
                    {
                        if (m_PulsingSiren)
                        {
                            // Each phase lasts its time plus one scan: with an on time of 2 the
                            // siren is on for the scan that turns it on and then two counting
                            // scans, and turns off on the fourth.
                            if (m_CurrentSirenState)
                            {
                                if (m_SirenOnCount < m_SirenOnTime)
                                {
                                    m_SirenOnCount++;
                                }
                                else
                                {
                                    m_SirenOnCount = 0;
                                    m_CurrentSirenState = false;
                                    RaiseFxChangedEvent(1, m_CurrentSirenState);
                                }

                            }
                            else
                            {
                                if (m_SirenOffCount < m_SirenOffTime)
                                {
                                    m_SirenOffCount++;
                                }
                                else
                                {
                                    m_SirenOffCount = 0;
                                    m_CurrentSirenState = true;
                                    RaiseFxChangedEvent(1, m_CurrentSirenState);
                                }

                            }
                        }
                        else
                        {
                            if (!m_CurrentSirenState)
                            {
                                m_CurrentSirenState = true;
                                RaiseFxChangedEvent(1, m_CurrentSirenState);
                            }
                        }

                        // Counts the whole siren period, on and off phases alike.
                        m_SirenCount++;
                    }
                    else
                    {
                        if (m_CurrentSirenState)
                        {
                            m_CurrentSirenState = false;
                            RaiseFxChangedEvent(1, m_CurrentSirenState);
                        }

                        // Parked above the siren time so the siren stays off while the alarm
                        // persists; only a cleared trigger sets it back to 0 and allows a new
                        // siren period.
                        m_SirenCount = m_SirenTime + 2;
                        m_SirenOnCount = 0;
                        m_SirenOffCount = 0;
                    }


                }
                else
                {
                    if (m_CurrentSirenState)
                    {
                        m_CurrentSirenState = false;
                        RaiseFxChangedEvent(1, m_CurrentSirenState);
                    }
                    // Clearing all counters lets the next alarm start a full siren period that
                    // begins with the off phase.
                    m_SirenCount = 0;
                    m_SirenOnCount = 0;
                    m_SirenOffCount = 0;
                }

                
                
                // The siren channels are written every scan, changed or not.
                SetSirenChannelState(m_CurrentSirenState);

                if (m_FirstScan)
                {
                    // Sent once so subscribers learn the starting alarm state even though it has
                    // not changed.
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
            }
            catch
            {
                // Any exception in the scan latches the error state, after which
                // UpdateFunctionsEvent no longer runs this function.
                m_IsThisFunctionInErrorState = true;
            }
        }

        public void RunFunctionIfNotRunThisScan()
        {
        }

        public void ClearFunctionRunThisScan()
        {
            // Must be called before each scan; otherwise UpdateFunctionsEvent skips FunctionMain
            // after its first run.
            m_HaveIRunThisScan = false;
        }
        //End Fx functions Implementation.


        //Coordinator Override Functions.
        public void EnableMasterOverride()
        {

        }

        public void RunMasterOverrideFunction(uint MasterState)
        {

        }

        public void DisableMasterOverride()
        {

        }
        //End Coordinator Override Functions.


        // Fx Interface functions.
        public string GetFunctionName()
        {
            // The leading line of the config text, also used alone when the function is in error.
            return String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        public string GetFunctionConfig()
        {
            string FunctionConfig = "";

            try
            {
                FunctionConfig = GetFunctionName();

                if (m_IsThisFunctionInErrorState)
                {
                    // An error state leaves out all channel details.
                    FunctionConfig += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    if (m_WaterInputList.Count > 0)
                    {
                        for (int i = 0 ; i < m_WaterInputList.Count ; i++)
                        {
                            FunctionConfig += "Water Alarm Input: " + m_WaterInputList[i].GetChannelAddressAsString();
                            if (m_WaterInputInvertedList[i]) FunctionConfig += " + INV";
                            if (m_UsingLongPressOnWaterInputList[i]) FunctionConfig += " + LP";
                            FunctionConfig += "\r\n";
                        }
                    }

                    if (m_ResetUsed)
                    {
                        // The channel address is printed only when a reset channel is set; a reset
                        // that comes only from a function input prints no channel address.
                        FunctionConfig += "Alarm Reset Input: " + (m_ActivateResetInput != null ? m_ActivateResetInput.GetChannelAddressAsString() : "");
                        if (m_ResetInputInverted) FunctionConfig += " + INV";
                        if (m_UsingLongPressOnResetInput) FunctionConfig += " + LP";
                        FunctionConfig += "\r\n";
                        FunctionConfig += String.Format("Alarm Reset Time: {0} Sec.", (m_ResetTime.ToString() + "\r\n"));
                    }

                    if (m_SirenUsed)
                    {
                        foreach (DuplineOutputChannel DupChannel in m_SirenOutputList)
                        {
                            FunctionConfig += "Siren Output: " + DupChannel.GetChannelAddressAsString() + "\r\n";
                        }

                        FunctionConfig += String.Format("Siren Time: {0} Min.", (m_SirenTime.ToString() + "\r\n"));
                    }



                    if (m_StatusOutUsed)
                    {
                        // Uses the single status channel; it is set only together with
                        // m_StatusOutUsed.
                        FunctionConfig += "Alarm Status Output: " + m_StatusOutAddress.GetChannelAddressAsString() + "\r\n";
                    }

                    FunctionConfig += "Alarm Current State: ";
                    // Reports the alarm output, not the siren.
                    if (m_CurrentOutputState)
                    {
                        FunctionConfig += "- Water Alarm! \r\n";
                    }
                    else
                    {
                        FunctionConfig += "- No Water Alarm! \r\n";
                    }
                }
            }
            catch
            {
                // A failure while building the text also disables the function, not only a failure
                // in a scan.
                this.m_IsThisFunctionInErrorState = true;
                FunctionConfig = GetFunctionName();
                FunctionConfig += "Function State: Error/Disabled \r\n";
            }

            return FunctionConfig;
        }

        public string GetFunctionStatusString()
        {
            string FunctionStatus = "";

            // Result has the form "id,0,0,state;", for example "7,0,0,1;" for function 7 with the
            // alarm active.
            FunctionStatus += this.m_FunctionID.ToString();
            FunctionStatus += ",0,0,";

            if (m_CurrentOutputState)
            {
                FunctionStatus += "1;";
            }
            else
            {
                FunctionStatus += "0;";
            }


            return FunctionStatus;
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }

        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool FunctionOutput = false;

            // In error state every virtual output reads false.
            if (!m_IsThisFunctionInErrorState)
            {
                // Only numbers 0 and 1 are mapped; any other number gives false.
                switch (VirtualOutputNumber)
                {
                    case 0:
                        FunctionOutput = m_CurrentOutputState;
                        break;

                    case 1:
                        FunctionOutput = m_CurrentSirenState;
                        break;
                }
            }

            return FunctionOutput;
        }

        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Only input 0 exists; any other number clears the panel input and reports failure.
            if (InputNr == 0)
            {
                m_CurrentTsInput = NewState;
                return true;
            }
            else
            {
                m_CurrentTsInput = false;
                return false;
            }

        }

        public int GetFunctionValues(uint FunctionValue)
        {
            uint FuncValue = 0;

            // Only bit 0x08 is ever set, from the siren trigger; the FunctionValue argument is not
            // used.
            if (m_AlarmTrigged) FuncValue |= 0x08;

            return (int)FuncValue;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }
        //End Fx Interface functions.


        //Local functions.
        private bool GetResetChannelState()
        {
            bool ResetState = false;

            try
            {
                // Exactly one of the two sources is read: the function input when configured,
                // otherwise the reset channel.
                if (!m_ResetFxUsed)
                {
                    if (m_UsingLongPressOnResetInput)
                    {
                        // In long-press mode only a channel state of 2 counts, and inversion is
                        // not applied.
                        if (m_ActivateResetInput.RetrieveNewChannelState() == 2)
                        {
                            // Edge detection: a reset is returned once per activation, and the
                            // channel must be seen in another state before the next one.
                            if (m_AcceptNewResetInput)
                            {
                                ResetState = true;
                                m_AcceptNewResetInput = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewResetInput = true;
                        }
                    }
                    else
                    {
                        // Comparing with the inversion flag yields true for state 1 when not
                        // inverted, and for any other state when inverted.
                        if ((m_ActivateResetInput.RetrieveNewChannelState() == 1) != m_ResetInputInverted)
                        {
                            if (m_AcceptNewResetInput)
                            {
                                ResetState = true;
                                m_AcceptNewResetInput = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewResetInput = true;
                        }

                        // Inversion is applied to the channel state before the edge detection and
                        // only in the short-press path.
                    }
                }
                else
                {
                    // Runs the source function first so the output read below reflects this scan
                    // rather than the previous one.
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].RunFunctionIfNotRunThisScan();

                    if (m_ResetFxInInverted)
                    {
                        // Inverted source: a reset fires on the scan the source output becomes
                        // false.
                        if (!(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].GetFunctionVirtualOutput(m_ResetFxSubSignal)))
                        {
                            if (m_AcceptNewFxResetIn)
                            {
                                ResetState = true;
                                m_AcceptNewFxResetIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxResetIn = true;
                        }
                    }
                    else
                    {
                        if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].GetFunctionVirtualOutput(m_ResetFxSubSignal))
                        {
                            if (m_AcceptNewFxResetIn)
                            {
                                ResetState = true;
                                m_AcceptNewFxResetIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxResetIn = true;
                        }
                    }
                }

                // The panel input is checked on top of the chosen source, so either one can start
                // a reset in the same scan.
                if (m_CurrentTsInput)
                {
                    if (m_AcceptNewInputFromTs)
                    {
                        ResetState = true;
                        m_AcceptNewInputFromTs = false;
                    }
                }
                else
                {
                    m_AcceptNewInputFromTs = true;
                }
            }
            catch
            {
                // Any failure while reading, such as a null reset channel, disables the function
                // and returns false for this scan.
                m_IsThisFunctionInErrorState = true;
            }

            return ResetState;
        }

        /// <summary>
        /// The result is true if any sensor is active (logical OR). An inverted short-press input
        /// counts as active when its own channel is not active.
        /// </summary>
        private bool GetAlarmChannelState()
        {
            bool AlarmState = false;

            try
            {
                // The loop does not stop at the first active input, so every input's state is
                // retrieved each scan.
                for (int i = 0 ; i < m_WaterInputList.Count ; i++)
                {
                    if (m_UsingLongPressOnWaterInputList[i])
                    {
                        // A long-press input counts as active only when its state is 2, and its
                        // inversion flag is ignored.
                        if (m_WaterInputList[i].RetrieveNewChannelState() == 2)
                        {
                            AlarmState = true;
                        }
                    }
                    else
                    {
                        if ((m_WaterInputList[i].RetrieveNewChannelState() == 1) != m_WaterInputInvertedList[i])
                        {
                            AlarmState = true;
                        }
                    }
                }
            }
            catch
            {
                // An exception disables the function; inputs checked before it still decide the
                // value returned for this scan.
                m_IsThisFunctionInErrorState = true;
            }

            return AlarmState;
        }

        private void SetSirenChannelState(bool SirenState)
        {
            try
            {
                // With no siren output added the list is null, and the siren state is kept only as
                // a virtual output.
                if (m_SirenOutputList != null)
                {
                    foreach (DuplineOutputChannel DupChannel in m_SirenOutputList)
                    {
                        DupChannel.SetNewChannelState(SirenState);
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        private void SetStatusOutput(bool CurrentOutputState)
        {
            // The null check covers calls before a status output is set; FunctionMain calls this
            // only when one is set.
            if (m_StatusOutAddress != null)
            {
                m_StatusOutAddress.SetNewChannelState(CurrentOutputState);
            }
        }
        //End Local functions.
    }

}
