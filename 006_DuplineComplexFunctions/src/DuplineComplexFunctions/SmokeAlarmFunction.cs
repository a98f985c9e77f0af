/*
 * Implements a scan-driven smoke alarm. On each bus scan, FunctionMain reads the smoke channels
 * and any linked function flags, runs a disarm period after a reset, waits out an alarm delay and
 * then latches the alarm. It then drives the siren channels for a limited time, with optional
 * pulsing, and writes the armed state to a status channel. The configuration calls fill the fields
 * before SubscribeToUpdateFxEvent hooks the function into the bus handler and into other
 * functions' flag events. Alarm and siren changes go out as sub-signals 0 and 1 through
 * m_FxChangedEvent, and every counter is measured in bus scans converted with the global
 * scans-per-second rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// Add dupline namespaces ...
using DuplineInterfacesAndUtils;
using DuplineChannels;
using DuplineBusHandling;



namespace DuplineComplexFunctions
{
    /// <summary>
    /// Implements both the bus function interface and the flag event interface, so the bus handler
    /// can scan it and other functions can use its flags as inputs.
    /// </summary>
    public class SmokeAlarmFunction : IDuplineFunction, IFunctionEventInterface
    {
        private const string m_FunctionName = "Smoke Alarm Function";

        /// <summary>
        /// Sent as FxId in every flag event this function raises, and used as the first field of
        /// the status string.
        /// </summary>
        private uint m_FunctionID = 0;

        private DuplineBusHandler m_TheBusHandler = null;

        

        /// <summary>
        /// Set at the start of FunctionMain and cleared by ClearFunctionRunThisScan.
        /// UpdateFunctionsEvent skips the scan while it is set, so the function runs at most once
        /// between clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        /// <summary>
        /// Makes the end of the first completed scan publish sub-signal 0 once, so listeners get
        /// the initial alarm state even when nothing changed.
        /// </summary>
        private bool m_FirstScan = true;

        /// <summary>
        /// Drives the siren logic. It is forced false on every scan of a reset period. Once set, it
        /// stays set after the inputs go inactive for as long as an alarm is pending.
        /// </summary>
        private bool m_AlarmTrigged = false;

        /// <summary>
        /// Parallel lists: entry i of the long-press list and of the inverted list describes smoke
        /// channel i. AddAlarmInputChannel adds to all three together to keep them aligned.
        /// </summary>
        private List<DuplineInputChannel> m_SmokeInputList = new List<DuplineInputChannel>();

        private List<bool> m_UsingLongPressOnSmokeInputList = new List<bool>();

        private List<bool> m_SmokeInputInvertedList = new List<bool>();

        /// <summary>
        /// Number of consecutive active scans needed before the alarm fires. It is 0 until
        /// SetFunctionId sets it to five seconds' worth of scans.
        /// </summary>
        private uint m_AlarmDelayDelayTime = 0;

        /// <summary>
        /// Counts consecutive scans with an active input. It goes back to 0 whenever the inputs are
        /// inactive and no alarm is pending.
        /// </summary>
        private uint m_AlarmDelayDelayCount = 0;



        private DuplineInputChannel m_ActivateResetInput = null;

        /// <summary>
        /// Length of the disarm period in scans. It is 60 scans until SetResetTime converts a value
        /// given in seconds.
        /// </summary>
        private uint m_ResetTime = 60;

        /// <summary>
        /// Starts at 0, while a reset edge sets it to 1, so the startup reset period lasts one scan
        /// longer than one started by an input.
        /// </summary>
        private uint m_ResetCount = 0;

        private bool m_ResetUsed = false;

        private bool m_UsingLongPressOnResetInput = false;

        private bool m_ResetInputInverted = false;

        /// <summary>
        /// Starts false, so a reset channel that is already active at startup must go inactive once
        /// before it can trigger a reset.
        /// </summary>
        private bool m_AcceptNewResetInput = false;

        /// <summary>
        /// Starts true, so the function begins inside a reset period: disarmed and ignoring alarms
        /// until m_ResetCount passes m_ResetTime.
        /// </summary>
        private bool m_ResetActivated = true;



        /// <summary>
        /// Keyed by source function id. Each value holds the sub-signal to watch, whether it is
        /// inverted, and the last state delivered by BasicFxInputsEvent.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();



        private bool m_ResetFxUsed = false;

        private bool m_ResetFxInInverted = false;

        private uint m_ResetFxInId = 0;

        private uint m_ResetFxSubSignal = 0;

        /// <summary>
        /// Starts false, but AddResetFxInput arms it. An Fx reset source that is already on at the
        /// first scan therefore counts as a reset edge.
        /// </summary>
        private bool m_AcceptNewFxResetIn = false;



        /// <summary>
        /// Last value given to input 0 through SetFunctionInput. GetResetChannelState turns its
        /// rising edge into one reset.
        /// </summary>
        private bool m_CurrentTsInput = false;

        /// <summary>
        /// Starts true, unlike the channel flag, so a touchscreen input that is already set at the
        /// first check does trigger a reset.
        /// </summary>
        private bool m_AcceptNewInputFromTs = true;



        private bool m_SirenUsed = false;

        /// <summary>
        /// Siren run time in scans. It is 1 scan until SetSirenTime is called.
        /// </summary>
        private uint m_SirenTime = 1;

        private uint m_SirenCount = 0;

        /// <summary>
        /// Created on the first non-null siren output, so it stays null when no siren is
        /// configured.
        /// </summary>
        private List<DuplineOutputChannel> m_SirenOutputList = null;

        /// <summary>
        /// Set by any nonzero on time or off time. Without it, the siren stays on continuously for
        /// the whole siren time.
        /// </summary>
        private bool m_PulsingSiren = false;

        private uint m_SirenOnTime = 0;

        private uint m_SirenOnCount = 0;

        private uint m_SirenOffTime = 0;

        private uint m_SirenOffCount = 0;



        private bool m_StatusOutUsed = false;

        private DuplineOutputChannel m_StatusOutAddress = null;



        private bool m_CurrentOutputState = false;

        private bool m_CurrentSirenState = false;



        /// <summary>
        /// True only after a reset period has ended. The status output shows this value, not the
        /// alarm state.
        /// </summary>
        private bool m_CurrentArmedState = false;



        /// <summary>
        /// Set by every caught exception in this class, and nothing here clears it again. The
        /// function then stays disabled.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        //-------------------------------------------------------------------------------



        public SmokeAlarmFunction(ref DuplineBusHandler TheBusHandler)
        {
            // Keeps the handler only when one is given. With null, the bus subscribe and
            // unsubscribe calls do nothing.
            try
            {
                if (TheBusHandler != null)
                    m_TheBusHandler = TheBusHandler;
            }
            catch { }
        }

        //-------------------------------------------------------------------------------



        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;

            // The alarm delay is fixed at five seconds of scans. At 10 scans per second it becomes
            // 50, so the alarm fires on the 51st consecutive active scan.
            m_AlarmDelayDelayTime = (uint)(5 * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }



        public void SetResetTime(uint ResetTime)
        {
            // Converts seconds to scans and drops any fraction. For example, 30 seconds at 10
            // scans per second gives 300.
            m_ResetTime = (uint)(((float)ResetTime) * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }



        public void AddResetInputChannel(ref DuplineInputChannel ResetInput, bool LongPressEnabled, bool InputInverted)
        {
            if (ResetInput != null)
            {
                m_ResetUsed = true;

                // Choosing a channel reset switches off an Fx reset configured earlier, so the
                // last Add call decides which source is used.
                m_ResetFxUsed = false;

                m_ActivateResetInput = ResetInput;

                m_UsingLongPressOnResetInput = LongPressEnabled;

                m_ResetInputInverted = InputInverted;
            }
        }



        public void AddResetFxInput(uint StartFunctionId, uint SubSignal, bool InvertEnabled)
        {
            m_ResetUsed = true;

            // The Fx branch of GetResetChannelState now wins over any reset channel stored before.
            m_ResetFxUsed = true;

            m_ResetFxInInverted = InvertEnabled;

            m_ResetFxInId = StartFunctionId;

            m_ResetFxSubSignal = SubSignal;

            m_AcceptNewFxResetIn = true;
        }



        public void AddAlarmInputChannel(ref DuplineInputChannel SmokeInput, bool LongPressEnabled, bool InputInverted)
        {


            // Null channels are skipped, which keeps the three parallel lists the same length.
            if (SmokeInput != null)
            {
                m_SmokeInputList.Add(SmokeInput);

                m_UsingLongPressOnSmokeInputList.Add(LongPressEnabled);

                m_SmokeInputInvertedList.Add(InputInverted);
            }
        }



        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                // Only the first registration per source function is kept. A second sub-signal
                // from the same function is ignored.
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TmpFx = new GenericFxSignal();

                    TmpFx.SubOutput = SubSignal;

                    TmpFx.Inverted = Inverted;

                    m_BasicFxInputs.Add(FxAndOtherID, TmpFx);

                }
            }
            catch { }
        }



        public void SetSirenTime(uint SirenTimeMin)
        {
            // Converts minutes to scans. For example, 2 minutes at 10 scans per second is 1200.
            m_SirenTime = (uint)(((float)SirenTimeMin) * 60 * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }



        public void SetSirenOnTime(uint SirenOnTime)
        {
            // Zero changes neither the time nor the pulsing mode, so pulsing is on if either the
            // on time or the off time is nonzero.
            if (SirenOnTime != 0)
            {
                m_SirenOnTime = (uint)(((float)SirenOnTime) * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());

                m_PulsingSiren = true;
            }
        }



        public void SetSirenOffTime(uint SirenOffTime)
        {
            if (SirenOffTime != 0)
            {
                m_SirenOffTime = (uint)(((float)SirenOffTime) * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());


                m_PulsingSiren = true;
            }
        }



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




        public void SetStatusOutput(ref DuplineOutputChannel StatusOutput)
        {
            if (StatusOutput != null)
            {
                m_StatusOutUsed = true;

                m_StatusOutAddress = StatusOutput;

            }
        }



        //------------------------------------------------------------------

        private void BasicFxInputsEvent(FxFlagEventArgs Args)
        {
            // Events for other sub-signals of the same source are ignored, and State keeps its
            // last value.
            if (this.m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {


                if (this.m_BasicFxInputs[Args.FxId].Inverted)
                {
                    this.m_BasicFxInputs[Args.FxId].State = (!Args.SignalState);
                }
                else
                {
                    this.m_BasicFxInputs[Args.FxId].State = Args.SignalState;
                }
            }
        }



        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> iterator in m_BasicFxInputs)
            {
                // Sources missing from the global function dictionary, or not raising flag events,
                // are skipped without notice. This call therefore has to come after the source
                // functions are registered there.
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(iterator.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[iterator.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxPtr = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[iterator.Key];

                        FxPtr.m_FxChangedEvent += new FunctionFlagChangedHandler(this.BasicFxInputsEvent);
                    }
                }
            }
        }



        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> iterator in m_BasicFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(iterator.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[iterator.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxPtr = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[iterator.Key];

                        // Removal works even though a new delegate is built here, because
                        // delegates compare equal by target and method.
                        FxPtr.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.BasicFxInputsEvent);
                    }
                }
            }
        }



        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            // One args object is reused for every event, so a handler sees correct values only
            // during the call.
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = this.m_FunctionID;

                m_FxSignalArgs.SubSignal = SubSignal;

                m_FxSignalArgs.SignalState = NewState;

                m_FxChangedEvent(m_FxSignalArgs);
            }
        }




        //-------------------------------------------


        //------------------------------------------------------------------

        public event FunctionFlagChangedHandler m_FxChangedEvent;

        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        public void UpdateFunctionsEvent()
        {
            // Skipped once the function has run this scan or has entered the error state.
            // ClearFunctionRunThisScan must be called between scans for it to run again.
            if ((!m_HaveIRunThisScan)&&(!m_IsThisFunctionInErrorState))
            {
                FunctionMain();
            }
        }




        public void SubscribeToUpdateFxEvent()
        {
            // Flag subscriptions are made here, but UnsubscribeUpdateFxEvent removes only the bus
            // subscription. UnsubscribeFromFxFlagEvents has to be called separately.
            SubscribeToFxFlagEvents();

            if (m_TheBusHandler != null)
            {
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

        //-------------------------------------------------------------------------------



        private bool m_pending_alarm = false;



        public void FunctionMain()
        {
            try
            {
                // Marked first, so a second UpdateFunctionsEvent in the same scan does nothing.
                m_HaveIRunThisScan = true;



                if (m_ResetUsed)
                {
                    // A reset edge restarts the disarm period at count 1, even if a period is
                    // already running.
                    if (GetResetChannelState())
                    {
                        m_ResetActivated = true;

                        m_ResetCount = 1;
                    }
                }



                if (m_ResetActivated)
                {
                    
                    m_CurrentArmedState = false;



                    // The count is checked before it is increased. With a reset time of 60 and a
                    // reset edge setting the count to 1, the 61st scan sees 61 and ends the
                    // period.
                    if (m_ResetCount > m_ResetTime)
                    {
                        m_ResetActivated = false;



                        m_CurrentArmedState = true;



                        // The alarm clears only if the inputs are inactive when the period ends.
                        // Otherwise the pending alarm and the output stay set, and because the
                        // delay count was not reset, the alarm fires again on the next scan.
                        if (!GetAlarmChannelState())
                        {
                            m_AlarmTrigged = false;
                        
                            m_AlarmDelayDelayCount = 0;


                            m_pending_alarm = false;


                            m_CurrentOutputState = false;

                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }                        
                        else
                        {
                            m_SirenOnCount = 0;
                        }
                    }
                    else
                    {
                        m_ResetCount++;
                    }

                    // Keeps the siren off on every scan of a reset period, which also restarts the
                    // siren counters below.
                    m_AlarmTrigged = false;
                }
                else
                {
                    if (GetAlarmChannelState())
                    {
                        // The check comes before the increment. With a delay of 50, the count
                        // reaches 50 on one scan and the alarm comes on the next.
                        if (m_AlarmDelayDelayCount >= m_AlarmDelayDelayTime)
                        {
                            // Latches the alarm. While it is pending, inactive inputs no longer
                            // clear it; only a reset period that ends with inactive inputs does.
                            m_pending_alarm = true;

                            // Raises sub-signal 0 only on the change to true, not on every active
                            // scan.
                            if (!m_CurrentOutputState)
                            {
                                m_CurrentOutputState = true;

                                RaiseFxChangedEvent(0, m_CurrentOutputState);
                            }

                            m_AlarmTrigged = true;

                            m_AlarmDelayDelayCount = m_AlarmDelayDelayTime; //To prevent overflow if sensors left "on" for a long time.
                        }
                        else
                        {
                            m_AlarmDelayDelayCount++;
                        }
                    }
                    else
                    {
                        // Without a pending alarm, an activation shorter than the delay is
                        // discarded and the delay count starts over.
                        if (!m_pending_alarm)
                        {
                            m_AlarmTrigged = false;

                            m_AlarmDelayDelayCount = 0;


                            if (m_CurrentOutputState)
                            {
                                m_CurrentOutputState = false;

                                RaiseFxChangedEvent(0, m_CurrentOutputState);
                            }
                        }
                    }
                }



                if (m_StatusOutUsed)
                {
                    // Written on every scan, so the status channel follows the armed state.
                    SetStatusOutput(m_CurrentArmedState);
                }




                if (m_AlarmTrigged)
                {
                    // m_SirenCount counts alarm scans. After m_SirenTime scans the siren turns
                    // off, although the alarm stays triggered.
                    if (m_SirenCount < m_SirenTime)
                    {
                        // Pulsing alternates phases counted in scans. The siren state starts
                        // false, so a new alarm begins with the off phase; with an off time of 0
                        // the siren switches on at once.
                        if (m_PulsingSiren)
                        {
                            if (m_CurrentSirenState)
                            {
                                // A phase ends on the scan after its count reaches its time. With
                                // an on time of 20, the count runs up to 20 and the next scan
                                // switches the siren off.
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


                        m_SirenCount++;
                    }
                    else
                    {
                        if (m_CurrentSirenState)
                        {
                            m_CurrentSirenState = false;

                            RaiseFxChangedEvent(1, m_CurrentSirenState);
                        }

                        m_SirenCount = m_SirenTime + 2; //To prevent overflow if sensors left "on" for a long time.

                        m_SirenOnCount = 0;

                        m_SirenOffCount = 0;
                    }
                }
                else
                {
                    // With no triggered alarm the siren is switched off and all counters restart,
                    // so the next alarm gets the full siren time.
                    if (m_CurrentSirenState)
                    {   
                        m_CurrentSirenState = false;

                        RaiseFxChangedEvent(1, m_CurrentSirenState);
                    }

                    m_SirenCount = 0;

                    m_SirenOnCount = 0;

                    m_SirenOffCount = 0;
                }



                // The siren channels are written on every scan, not only when the state changes.
                SetSirenChannelState(m_CurrentSirenState);

                if (m_FirstScan)
                {
                    // Runs after the state logic, so the first event carries the state computed in
                    // this scan.
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    
                    m_FirstScan = false;
                }
            }
                    
            catch
            {
                // Any exception disables the function, and UpdateFunctionsEvent will not run it
                // again.
                m_IsThisFunctionInErrorState = true;

            }
           
        }

        //------------------------------------------------------------------

        public void RunFunctionIfNotRunThisScan()
        {
            // Does nothing, so another function calling this on this one does not cause an extra
            // scan.
            return;
        }



        //-------------------------------------------------------------------------------

        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        //-------------------------------------------------------------------------------



        public void EnableMasterOverride()
        {
            // Master override requests have no effect on this function.
            return;
        }

        //-------------------------------------------------------------------------------



        public void RunMasterOverrideFunction(uint MasterState)
        {
            // The requested master state is ignored.
            return;
        }

        //-------------------------------------------------------------------------------



        public void DisableMasterOverride()
        {
            return;
        }

        //-------------------------------------------------------------------------------



        public string GetFunctionName()
        {
            // With ID 3, the result is "ID: 3 :: Function Type: Smoke Alarm Function" followed by
            // CR LF.
            return (string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
        }

        //-------------------------------------------------------------------------------



        public string GetFunctionConfig()
        {
            string RetStr = "";

            try
            {
                RetStr = GetFunctionName();

                // A disabled function reports only its name and its error state.
                if (m_IsThisFunctionInErrorState)
                {
                    RetStr += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    if (m_SmokeInputList.Count != 0)
                    {
                        for (int Looper = 0; Looper < m_SmokeInputList.Count; Looper++)
                        {
                            RetStr += "Smoke Alarm Input: " + m_SmokeInputList[Looper].GetChannelAddressAsString();

                            if (m_SmokeInputInvertedList[Looper])
                            {
                                RetStr += " + INV";
                            }

                            if (m_UsingLongPressOnSmokeInputList[Looper])
                            {
                                RetStr += " + LP";
                            }

                            RetStr += "\r\n";
                        }
                    }


                    if (m_ResetUsed)
                    {
                        // Shows the source function id for an Fx reset; otherwise it shows the
                        // reset channel's address.
                        RetStr += "Alarm Reset Input: " +  (m_ResetFxUsed ? ("Fx ID: " + m_ResetFxInId.ToString()) : m_ActivateResetInput.GetChannelAddressAsString());

                        if (m_ResetInputInverted)
                        {
                            RetStr += " + INV";
                        }

                        if (m_UsingLongPressOnResetInput)
                        {
                            RetStr += " + LP";
                        }

                        RetStr += "\r\n";



                        RetStr += string.Format("Alarm Reset Time: {0} Sec.", (m_ResetTime.ToString() + "\r\n"));
                    }




                    if (m_SirenUsed)
                    {
                        foreach (DuplineOutputChannel SirenOutput in m_SirenOutputList)
                        {
                            RetStr += "Siren Output: " + SirenOutput.GetChannelAddressAsString() + "\r\n";
                        }

                        RetStr += string.Format("Siren Time: {0} Min.", (m_SirenTime.ToString() + "\r\n"));
                    }



                    if (m_StatusOutUsed)
                    {
                        RetStr += "Alarm Status Output: " + m_StatusOutAddress.GetChannelAddressAsString() + "\r\n";
                    }


                    RetStr += "Alarm Current State: ";



                    if (m_CurrentOutputState)
                    {
                        RetStr += "- Smoke Alarm! \r\n";
                    }
                    else
                    {
                        RetStr += "- No Smoke Alarm! \r\n";
                    }
                }
            }
            catch
            {
                // A failure while building the text also disables the function, and the text falls
                // back to the name and the error state.
                m_IsThisFunctionInErrorState = true;

                RetStr = GetFunctionName();

                RetStr += "Function State: Error/Disabled \r\n";
            }

            return RetStr;
        }




        //-------------------------------------------------------------------------------



        public string GetFunctionStatusString()
        {
            string tmpStr = "";

            // Builds "id,0,0,state;", where the two middle fields are always 0. With id 7 and an
            // active alarm the result is "7,0,0,1;".
            tmpStr += (m_FunctionID.ToString());           
            tmpStr += ",0,0,";

            if (m_CurrentOutputState)
            {
                tmpStr += "1;";
            }
            else
            {
                tmpStr += "0;";
            }

            return tmpStr;
        }



        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            // Numeric parameters are not supported: reads return 0, and writes report success
            // without storing anything.
            return 0;
        }



        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }



        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool retValue = false;

            // A function in the error state reports every virtual output as false.
            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    // Output 0 is the alarm state and output 1 the siren state, the same numbering
                    // as the raised sub-signals. Any other number gives false.
                    case 0:
                        {
                            retValue = m_CurrentOutputState;
                        }
                        break;

                    case 1:
                        {
                            retValue = m_CurrentSirenState;
                        }
                        break;

                    default:
                        break;
                }
            }
            return retValue;
        }



        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Input 0 starts a reset period at once, whatever NewState is. It also stores NewState
            // for the touchscreen edge check in GetResetChannelState.
            if (InputNr == 0)
            {
                m_CurrentTsInput = NewState;


                //What you can do here is also to link a reset input channel
                //->
                m_ResetActivated = true;

                m_ResetCount = 1;
                //<-



                return true;
            }
            else
            {
                // Any other input number clears the stored touchscreen state and returns false.
                m_CurrentTsInput = false;

                return false;
            }
        }



        public int GetFunctionValues(uint FunctionValue)
        {
            uint retValue = 0;


            // FunctionValue is ignored. The result is 8 while the alarm is triggered and 0
            // otherwise.
            if (m_AlarmTrigged)
                retValue |= 8;

            return ((int)retValue);
        }



        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            // String parameters are not supported: writes succeed without effect, and reads return
            // an empty string.
            return true;
        }



        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        //-------------------------------------------------------------------------------



        private bool GetResetChannelState()
        {
            bool RetVal = false;

            try
            {
                // Each source is edge-detected with its own accept flag. It returns true only on
                // the first active scan and must go inactive before it can fire again.
                if (!m_ResetFxUsed)
                {
                    if (m_UsingLongPressOnResetInput)
                    {
                        // A long-press reset counts when the channel reports state 2, a short
                        // press when it reports 1.
                        if (m_ActivateResetInput.RetrieveNewChannelState() == 2)
                        {
                            if (m_AcceptNewResetInput)
                            {
                                RetVal = true;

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
                        bool ResetPressed = (m_ActivateResetInput.RetrieveNewChannelState() == 1);

                        // Inversion is applied only in this short-press branch, before the edge
                        // detection, so an inverted input fires once on its active edge.
                        if (m_ResetInputInverted)
                        {
                            ResetPressed = !ResetPressed;
                        }

                        if (ResetPressed)
                        {
                            if (m_AcceptNewResetInput)
                            {
                                RetVal = true;

                                m_AcceptNewResetInput = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewResetInput = true;
                        }
                    }
                }
                else
                {
                    // Asks the source function to run first if it has not yet run this scan, so
                    // its virtual output is current. Any exception here is caught below and
                    // disables this function.
                    SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].RunFunctionIfNotRunThisScan();

                    if (m_ResetFxInInverted)
                    {
                        // With inversion, the source output going false counts as the reset edge.
                        if (!SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].GetFunctionVirtualOutput(m_ResetFxSubSignal))
                        {
                            if (m_AcceptNewFxResetIn)
                            {
                                RetVal = true;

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
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ResetFxInId].GetFunctionVirtualOutput(m_ResetFxSubSignal))
                        {
                            if (m_AcceptNewFxResetIn)
                            {
                                RetVal = true;

                                m_AcceptNewFxResetIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxResetIn = true;
                        }
                    }
                }


                //Check input from TouchScreen ...
                //->
                if (m_CurrentTsInput)
                {
                    // The touchscreen input is checked in addition to the channel or Fx source,
                    // and either one can make this call return true.
                    if (m_AcceptNewInputFromTs)
                    {
                        RetVal = true;

                        m_AcceptNewInputFromTs = false;
                    }
                }
                else
                {
                    m_AcceptNewInputFromTs = true;
                }
                //<-
            }
            catch
            {
                // After an error, the value found so far is still returned.
                m_IsThisFunctionInErrorState = true;
            }

            return RetVal;
        }




        //-------------------------------------------------------------------------------



        private bool GetAlarmChannelState()
        {
            bool RetVal = false;

            try
            {
                // The result is an OR over all channels and Fx inputs. Every channel is still read
                // after one is found active.
                for (int ChannelLoop = 0; ChannelLoop < m_SmokeInputList.Count; ChannelLoop++)
                {
                    if (m_UsingLongPressOnSmokeInputList[ChannelLoop])
                    {
                        // A long-press channel counts only on state 2, and its inversion setting
                        // is not applied.
                        if (m_SmokeInputList[ChannelLoop].RetrieveNewChannelState() == 2)
                        {
                            RetVal = true;
                        }
                    }
                    else
                    {
                        // A short-press channel is active on state 1, or on any other state when
                        // it is inverted.
                        if (m_SmokeInputList[ChannelLoop].RetrieveNewChannelState() == 1)
                        {
                            if (!m_SmokeInputInvertedList[ChannelLoop])
                            {
                                RetVal = true;
                            }
                        }
                        else
                        {
                            if (m_SmokeInputInvertedList[ChannelLoop])
                            {
                                RetVal = true;
                            }
                        }
                    }
                }



                if (m_BasicFxInputs.Count != 0)
                {
                    foreach (KeyValuePair<uint, GenericFxSignal> iterator in m_BasicFxInputs)
                    {
                        // State already has the inversion applied when it was stored, so it is
                        // tested directly here.
                        if (iterator.Value.State)
                        {
                            RetVal = true;
                        }
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }

            return RetVal;
        }




        //-------------------------------------------------------------------------------



        private void SetSirenChannelState(bool SirenState)
        {
            try
            {
                // Null when no siren output was added; in that case nothing is written.
                if (m_SirenOutputList != null)
                {
                    foreach (DuplineOutputChannel SirenOutput in m_SirenOutputList)
                    {
                        SirenOutput.SetNewChannelState(SirenState);
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }



        //-------------------------------------------------------------------------------

        private void SetStatusOutput(bool CurrentOutputState)
        {
            // Private overload run on every scan. The public SetStatusOutput that takes a channel
            // is the one that configures the output.
            if (m_StatusOutAddress != null)
            {
                m_StatusOutAddress.SetNewChannelState(CurrentOutputState);
            }
        }



        //-------------------------------------------------------------------------------


    }
}
