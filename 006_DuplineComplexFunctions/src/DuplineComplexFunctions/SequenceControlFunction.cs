/*
 * Runs a timed command sequence over other functions: a start trigger turns output 0 on, then each
 * step sends a listed function its command through the master override calls and waits that step's
 * seconds before the next. Starts come from Dupline channels, other functions' flag events,
 * SetFunctionInput input 0 or override command 1; stops come from the matching stop sources, input
 * 1 or command 0. Handlers and the one-second timer only set flags, and FunctionMain acts on them
 * when the bus scan calls UpdateFunctionsEvent. Configure everything before
 * SubscribeToUpdateFxEvent, which hooks the sources and registers with the bus handler.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

using DuplineBusHandling;
using DuplineChannels;
using DuplineInterfacesAndUtils;


namespace DuplineComplexFunctions
{
    /// <summary>
    /// Output 0, the only virtual output, is true from the moment a sequence starts until it is
    /// stopped or runs past its last step; each change is published through m_FxChangedEvent with
    /// sub-signal 0.
    /// </summary>
    public class SequenceControlFunction : IDuplineFunction,IFunctionEventInterface
    {
        #region Private class members
            private const string m_FunctionName = "Sequence Control Function";

            //IDuplineFunction Interface Data
            private uint m_FunctionID = 0;
            /// <summary>
            /// Set when FunctionMain runs and cleared only by ClearFunctionRunThisScan, so
            /// FunctionMain runs at most once between clears.
            /// </summary>
            private bool m_HaveIRunThisScan = false;
            /// <summary>
            /// Set by every handler, the timer and the override command whenever FunctionMain has
            /// something to act on; it starts true so the first UpdateFunctionsEvent runs
            /// FunctionMain and publishes the initial output state.
            /// </summary>
            private bool m_InputsChanged = true;
            /// <summary>
            /// Makes the first FunctionMain call raise output 0 once even though it did not change.
            /// </summary>
            private bool m_FirstScan = true;

            private DuplineBusHandler m_TheBusHandler;

            //Basic Input Time Delay Stuff  
            private bool m_BasicInputState = false;
            /// <summary>
            /// Dupline channels that start the sequence, keyed by channel number; each entry holds
            /// the inversion and press options that BasicChannelInputEvent reads back.
            /// </summary>
            private Dictionary<uint,GenericDupInChannel> m_BasicInputs = new Dictionary<uint,GenericDupInChannel>();
            /// <summary>
            /// Other functions whose flag events start the sequence, keyed by function ID; only one
            /// sub-signal per source function can be listed, because a second add with the same ID
            /// is ignored.
            /// </summary>
            private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();

            //Stop Input Time Delay Stuff  
            private bool m_StopInputState = false;
            /// <summary>
            /// Stop sources, built the same way as the start sources above; a channel or function
            /// may appear in both sets, since they are separate dictionaries.
            /// </summary>
            private Dictionary<uint, GenericDupInChannel> m_StopInputs = new Dictionary<uint, GenericDupInChannel>();
            private Dictionary<uint, GenericFxSignal> m_StopFxInputs = new Dictionary<uint, GenericFxSignal>();

            /// <summary>
            /// Edge latches for SetFunctionInput: after a true on an input, further trues are
            /// ignored until a false arrives, so a held input counts once.
            /// </summary>
            bool m_AcceptNewBasicInputFromTs = true;
            bool m_AcceptNewStopInputFromTs = true;

            //Sequence Control Stuff
            List<uint> m_SequenceFunctions = new List<uint>();
            /// <summary>
            /// m_SequenceFunctions, m_FunctionCommands and m_SequenceTimes are parallel lists read
            /// at the same index; they must be filled to equal length, because a shorter command or
            /// time list throws inside FunctionMain or GetFunctionConfig and sets the error state.
            /// </summary>
            List<uint> m_FunctionCommands = new List<uint>();
            List<uint> m_SequenceTimes = new List<uint>();

            /// <summary>
            /// Index of the next step to send; it equals the step count after the last step, which
            /// makes the next pass either wrap (auto-recycle) or shut the sequence down.
            /// </summary>
            int m_FunctionIndexToRunNext = 0;
            /// <summary>
            /// Seconds left before the next step; the timer decrements it once a second and
            /// FunctionMain only advances while it is zero.
            /// </summary>
            uint m_CurrentSequenceTimeRunning = 0;
            /// <summary>
            /// Created stopped; Change(1000, 1000) starts one-second ticks and Change(Infinite,
            /// Infinite) stops them.
            /// </summary>
            Timer m_SequenceTimer;
            bool m_SequenceControlActive = false;

            /// <summary>
            /// When set, the step after the last wraps to index 0, so the sequence repeats until
            /// stopped.
            /// </summary>
            bool m_AutoRecycleThisSequence = false;
            /// <summary>
            /// When set, a start trigger during a running sequence restarts it from step 0;
            /// otherwise such a trigger is ignored.
            /// </summary>
            bool m_RetriggedThisSequence = false;

            //Function output state Stuff
            bool m_CurrentOutputState = false;


            //Error State Flag
            bool m_IsThisFunctionInErrorState = false;

        #endregion

        #region Public class members
            /// <summary>
            /// Raised with sub-signal 0 whenever output 0 changes; other functions subscribe to it
            /// to use this sequence as their input.
            /// </summary>
            public event FunctionFlagChangedHandler m_FxChangedEvent;
            /// <summary>
            /// One shared args object is reused for every raise, so a subscriber that keeps it sees
            /// its fields overwritten by the next change.
            /// </summary>
            public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        #endregion

        /// <summary>
        /// A null bus handler leaves m_TheBusHandler null, and then subscribing and unsubscribing
        /// skip the bus registration.
        /// </summary>
        public SequenceControlFunction(ref DuplineBusHandler TheBusHandler)
            {
                //save reference handles for data
                if (TheBusHandler != null)
                {
                    m_TheBusHandler = TheBusHandler;
                }

                //Create Timer
                m_SequenceTimer = new Timer(new TimerCallback(SequenceTimerEvent), null, Timeout.Infinite, Timeout.Infinite);
            }

        #region Startup Configuration Setting Functions
            public void SetFunctionId(uint FunctionID)
            {
                // This ID goes into every raised flag event and into the name and status strings.
                m_FunctionID = FunctionID;
            }
            
            /// <summary>
            /// LongPressEnabled picks which of the channel's events drives BasicChannelInputEvent,
            /// long press or short press, never both; InputInverted makes a false state the trigger
            /// instead of a true one.
            /// </summary>
            public void AddInputChannel(ref DuplineInputChannel NewInput,bool LongPressEnabled,
                                        bool InputInverted)
            {
                //subscribe to Input Channel
                if (NewInput != null)
                {
                    // A channel already listed is ignored, so its handler is attached only once.
                    if (!m_BasicInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                    {
                        GenericDupInChannel NewInputChannel = new GenericDupInChannel();

                        NewInputChannel.LongPressEnabled = LongPressEnabled;
                        NewInputChannel.InvertEnabled = InputInverted;

                        //subscribe to channel press events
                        if (NewInputChannel.LongPressEnabled)
                        {
                            NewInput.m_LongPressEvent += new LongPressHandler(BasicChannelInputEvent);
                        }
                        else
                        {
                            NewInput.m_ShortPressEvent += new ShortPressHandler(BasicChannelInputEvent);
                        }

                        // The channel number from GetChannelAsNumber is the key the handlers use
                        // to find these options again when the channel raises an event.
                        m_BasicInputs.Add(NewInput.GetChannelAsNumber(), NewInputChannel);//add channel to available channels collection
                        NewInput.SubscribeToChannelDataEvent();
                        NewInput.UseChannelAsDigital();
                    }
                }
            }

            /// <summary>
            /// Registers another function's flag as a start trigger; it is only hooked when
            /// SubscribeToFxFlagEvents runs, so it must be added before that call. SubSignal
            /// selects which of the source's signals counts and Inverted makes a false state the
            /// trigger.
            /// </summary>
            public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
            {
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal newItem = new GenericFxSignal();
                    newItem.SubOutput = SubSignal;
                    newItem.Inverted = Inverted;

                    m_BasicFxInputs.Add(FxAndOtherID, newItem);
                }
            }

            /// <summary>
            /// Same as AddInputChannel, but the channel feeds StopChannelInputEvent and so stops
            /// the sequence.
            /// </summary>
            public void AddStopInputChannel(ref DuplineInputChannel NewStopInput, bool LongPressEnabled,
                                            bool InputInverted)
            {
                //subscribe to Input Channel
                if (NewStopInput != null)
                {
                    if (!m_StopInputs.ContainsKey(NewStopInput.GetChannelAsNumber()))
                    {
                        GenericDupInChannel NewInputChannel = new GenericDupInChannel();

                        NewInputChannel.LongPressEnabled = LongPressEnabled;
                        NewInputChannel.InvertEnabled = InputInverted;

                        //subscribe to channel press events
                        if (NewInputChannel.LongPressEnabled)
                        {
                            NewStopInput.m_LongPressEvent += new LongPressHandler(StopChannelInputEvent);
                        }
                        else
                        {
                            NewStopInput.m_ShortPressEvent += new ShortPressHandler(StopChannelInputEvent);
                        }

                        m_StopInputs.Add(NewStopInput.GetChannelAsNumber(), NewInputChannel);//add channel to available channels collection
                        NewStopInput.SubscribeToChannelDataEvent();
                        NewStopInput.UseChannelAsDigital();
                    }
                }
            }

            /// <summary>
            /// Stop counterpart of AddFxAndOtherInput, handled by StopFxInputEvent.
            /// </summary>
            public void AddFxAndOtherStopInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
            {
                if (!m_StopFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal newItem = new GenericFxSignal();
                    newItem.SubOutput = SubSignal;
                    newItem.Inverted = Inverted;

                    m_StopFxInputs.Add(FxAndOtherID, newItem);
                }
            }

            /// <summary>
            /// Appends the target of the next step; each call must be matched by one
            /// AddFunctionCommand and one AddSequenceTime call in the same order.
            /// </summary>
            public void AddSequenceFunction(uint FunctionId)
            {
                m_SequenceFunctions.Add(FunctionId);
            }

            /// <summary>
            /// Command later passed to RunMasterOverrideFunction of the step's target function.
            /// </summary>
            public void AddFunctionCommand(uint CommandId)
            {
                m_FunctionCommands.Add(CommandId);
            }

            /// <summary>
            /// Delay after the step in seconds, counted by the one-second timer; 0 makes the next
            /// step run in the same FunctionMain pass.
            /// </summary>
            public void AddSequenceTime(uint TimeInSec)
            {
                m_SequenceTimes.Add(TimeInSec);
            }

            public void SetAutoRecycle(bool AutoCycle)
            {
                m_AutoRecycleThisSequence = AutoCycle;
            }

            public void SetRetriggeredSequence(bool Retriggered)
            {
                m_RetriggedThisSequence = Retriggered;
            }


        #endregion

        #region Nessessary Duplione Interface Functions
            /// <summary>
            /// Called from the bus scan; FunctionMain runs only when it has not run since the last
            /// clear, the function is not in error state and some input, timer or command flagged a
            /// change. Nothing here resets the error state, so once set the function stays idle.
            /// </summary>
            public void UpdateFunctionsEvent()
            {
                if ((!m_HaveIRunThisScan) && (!m_IsThisFunctionInErrorState) && (m_InputsChanged))
                {
                    FunctionMain();
                }
            }

            /// <summary>
            /// Hooks the flag events of the configured source functions, then registers with the
            /// bus handler for update calls; call it after all inputs are added and after the
            /// source functions exist in the global dictionary, since missing sources are skipped.
            /// </summary>
            public void SubscribeToUpdateFxEvent()
            {
                //Am afraid of Recurrsion here
                SubscribeToFxFlagEvents();

                if (m_TheBusHandler != null)
                {
                    m_TheBusHandler.SubscribeToUpdateFxEvent(this);
                }
            }

            /// <summary>
            /// Reverses SubscribeToUpdateFxEvent in the same order.
            /// </summary>
            public void UnsubscribeUpdateFxEvent()
            {
                UnsubscribeFromFxFlagEvents();

                if (m_TheBusHandler != null)
                {
                    m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
                }
            }
            
            /// <summary>
            /// Sources not found in the global dictionary, or not implementing
            /// IFunctionEventInterface, are skipped without notice; calling this twice attaches
            /// each handler twice.
            /// </summary>
            public void SubscribeToFxFlagEvents()
            {
                //Subscribe to source Fx elements
                foreach (KeyValuePair<uint, GenericFxSignal> item in m_BasicFxInputs)
                {
                    //find the dictionary item
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(item.Key))
                    {
                        //add its event
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key] is IFunctionEventInterface)
                        {
                            //cast it
                            IFunctionEventInterface fxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key];

                            //add this function to it
                            fxFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputEvent);
                        }
                    }
                }

                // Stop sources get StopFxInputEvent instead of BasicFxInputEvent.
                foreach (KeyValuePair<uint, GenericFxSignal> item in m_StopFxInputs)
                {
                    //find the dictionary item
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(item.Key))
                    {
                        //add its event
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key] is IFunctionEventInterface)
                        {
                            //cast it
                            IFunctionEventInterface fxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key];

                            //add this function to it
                            fxFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(StopFxInputEvent);
                        }
                    }
                }
            }

            /// <summary>
            /// Removing a new delegate with the same target and method detaches the one added in
            /// SubscribeToFxFlagEvents.
            /// </summary>
            public void UnsubscribeFromFxFlagEvents()
            {
                //Unsubscribe from source Fx elements
                foreach (KeyValuePair<uint, GenericFxSignal> item in m_BasicFxInputs)
                {
                    //find the dictionary item
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(item.Key))
                    {
                        //remove its event
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key] is IFunctionEventInterface)
                        {
                            //cast it
                            IFunctionEventInterface fxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key];

                            //remove this function from it
                            fxFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputEvent);
                        }
                    }
                }

                foreach (KeyValuePair<uint, GenericFxSignal> item in m_StopFxInputs)
                {
                    //find the dictionary item
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(item.Key))
                    {
                        //remove its event
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key] is IFunctionEventInterface)
                        {
                            //cast it
                            IFunctionEventInterface fxFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key];

                            //remove this function from it
                            fxFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(StopFxInputEvent);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Does nothing when no one is subscribed; every caller in this class passes sub-signal
            /// 0.
            /// </summary>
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
            
            /// <summary>
            /// Acts on the flags set since the last pass: first a pending start, then a pending
            /// stop, then any due steps. Because stop is handled after start, a start and a stop
            /// flagged in the same scan raise output on and then off, leaving the sequence idle.
            /// </summary>
            public void FunctionMain()
            {
                try
                {
                    //run
                    m_HaveIRunThisScan = true;
                    // Cleared at the start, so a handler or timer that sets it while this pass
                    // runs still gets a later pass.
                    m_InputsChanged = false;

                    //check input changes and process state changes
                    if (m_BasicInputState && !m_SequenceControlActive)
                    {
                        //start up the sequence
                        m_SequenceControlActive = true;

                        //change output to on if we need to
                        if (!m_CurrentOutputState)
                        {
                            //change and notify
                            m_CurrentOutputState = true;
                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }

                        //now reset
                        m_BasicInputState = false;
                    }

                    // Stop applies whether or not the sequence is active; output off is raised
                    // only if it was on.
                    if (m_StopInputState)
                    {
                        //stop
                        m_SequenceControlActive = false;

                        //put the state machine back to start
                        m_FunctionIndexToRunNext = 0;
                        m_CurrentSequenceTimeRunning = 0;
                        // Stopping the timer here keeps further ticks from flagging a change after
                        // the stop.
                        m_SequenceTimer.Change(Timeout.Infinite, Timeout.Infinite);

                        //change output to off if we need to
                        if (m_CurrentOutputState)
                        {
                            //change and notify
                            m_CurrentOutputState = false;
                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }

                        //reset flag
                        m_StopInputState = false;
                    }

                    //always do some state machine calculations if we are active
                    if ((m_SequenceControlActive) && (m_CurrentSequenceTimeRunning == 0))
                    {
                        // Runs steps back to back while their delay is 0. Example with times {5,
                        // 0, 3} and no recycle: step 0 runs and waits 5 seconds; on the following
                        // pass step 1 runs, its 0 lets step 2 run in the same loop, then 3 seconds
                        // pass; on the pass after that the index is past the end and the else
                        // branch stops the sequence and turns output off.
                        do
                        {
                            // An empty step list goes straight to the else branch, so a start
                            // raises output on and then off in the same pass.
                            if ((m_FunctionIndexToRunNext <= m_SequenceFunctions.Count - 1))
                            {
                                //Send the override function command to the commanded function
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_SequenceFunctions[m_FunctionIndexToRunNext]].EnableMasterOverride();

                                // Enable, run the command, run the target and disable are called
                                // in this order on the step's target function; the command comes
                                // from m_FunctionCommands at the same index.
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_SequenceFunctions[m_FunctionIndexToRunNext]].RunMasterOverrideFunction(m_FunctionCommands[m_FunctionIndexToRunNext]);

                                //Run Override function
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_SequenceFunctions[m_FunctionIndexToRunNext]].RunFunctionIfNotRunThisScan();

                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_SequenceFunctions[m_FunctionIndexToRunNext]].DisableMasterOverride();

                                //Now we are waiting for this delay to expire
                                m_CurrentSequenceTimeRunning = m_SequenceTimes[m_FunctionIndexToRunNext];

                                //point to next function to run
                                m_FunctionIndexToRunNext++;

                                // With auto-recycle and a non-empty list the index wraps here, so
                                // the else branch is not reached and the sequence repeats until a
                                // stop.
                                if ((m_FunctionIndexToRunNext > m_SequenceFunctions.Count - 1) && (m_AutoRecycleThisSequence))
                                {
                                    m_FunctionIndexToRunNext = 0;

                                    //Cheap hack to avoid do while loops
                                    if (m_CurrentSequenceTimeRunning == 0)
                                    {
                                        // Without this, a recycled sequence whose delays are all 0
                                        // would keep the do-while looping with no end; e.g. times
                                        // {0, 0} run both steps, wrap to 0 and wait 1 second
                                        // before starting again.
                                        m_CurrentSequenceTimeRunning = 1;
                                    }
                                }
                            }
                            else
                            {
                                //Shutdown the sequence
                                m_SequenceControlActive = false;

                                //put the state machine back to start
                                m_FunctionIndexToRunNext = 0;
                                m_CurrentSequenceTimeRunning = 0;
                                m_SequenceTimer.Change(Timeout.Infinite, Timeout.Infinite);

                                //change output to off if we need to
                                if (m_CurrentOutputState)
                                {
                                    //change and notify
                                    m_CurrentOutputState = false;
                                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                                }
                            }
                        } while ((m_CurrentSequenceTimeRunning == 0) && (m_SequenceControlActive));


                        //retrigger the timer if needed
                        if ((m_CurrentSequenceTimeRunning != 0) && (m_SequenceControlActive))
                        {
                            // One-second ticks count m_CurrentSequenceTimeRunning down in
                            // SequenceTimerEvent, which flags the next pass when it reaches 0.
                            m_SequenceTimer.Change(1000, 1000);
                        }
                    }


                    //set initial state
                    if (m_FirstScan)
                    {
                        // Publishes the starting output state once, on the first pass, even though
                        // it did not change.
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                        m_FirstScan = false;
                    }
                }
                catch
                {
                    //Saftey Net
                    m_IsThisFunctionInErrorState = true;
                }

            }

            /// <summary>
            /// Empty here, so a caller that drives this function through the master override only
            /// changes its flags; the steps themselves run on this function's own
            /// UpdateFunctionsEvent.
            /// </summary>
            public void RunFunctionIfNotRunThisScan()
            {
                //Do nothing otherwise
            }

            /// <summary>
            /// Lets FunctionMain run again on the next UpdateFunctionsEvent.
            /// </summary>
            public void ClearFunctionRunThisScan()
            {
                m_HaveIRunThisScan = false;
            }

            //MasterOverride Functions
            public void EnableMasterOverride()
            {
                //Not yet supported
                return;
            }

            /// <summary>
            /// Command 1 marks the sequence active and output on, command 0 stops and rewinds it,
            /// and any other value does nothing. Neither calls FunctionMain directly: both set
            /// m_InputsChanged so the next UpdateFunctionsEvent does the work. A 1 while already
            /// running does not restart from step 0.
            /// </summary>
            public void RunMasterOverrideFunction(uint MasterState)
            {
                //1=Activate this sequence
                //0=Stop current sequence

                if (MasterState == 1)
                {
                    //Start up the sequence
                    m_SequenceControlActive = true;
                    m_InputsChanged = true;

                    //change output to on if we need to
                    if (!m_CurrentOutputState)
                    {
                        //change and notify
                        m_CurrentOutputState = true;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }

                }
                else if (MasterState == 0)
                {
                    //stop
                    m_SequenceControlActive = false;

                    //put the state machine back to start
                    m_FunctionIndexToRunNext = 0;
                    m_CurrentSequenceTimeRunning = 0;
                    m_InputsChanged = true;

                    m_SequenceTimer.Change(Timeout.Infinite, Timeout.Infinite);

                    //change output to off if we need to
                    if (m_CurrentOutputState)
                    {
                        //change and notify
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }


            }

            public void DisableMasterOverride()
            {
                //Not yet supported
                return;
            }

            //Routines to allow the controller to work with the functions
            public string GetFunctionName()
            {
                // Example: ID 7 gives "ID: 7 :: Function Type: Sequence Control Function" followed
                // by a line break.
                return (String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
            }

            /// <summary>
            /// Lists every step as two lines after the name; in error state only the name and an
            /// error line are returned.
            /// </summary>
            public string GetFunctionConfig()
            {
                string FunctionConfigString = "";

                try
                {
                    FunctionConfigString = GetFunctionName();

                    if (m_IsThisFunctionInErrorState)
                    {
                        FunctionConfigString += "Function State: Error/Disabled \r\n";
                    }
                    else
                    {
                        for (int index = 0; index < m_SequenceFunctions.Count; index++)
                        {
                            // Example pair for step 1 targeting function 12 with command 1 and 5
                            // seconds: "1.Sequence Fx: 12Cmd: 1" and "Time To next Function:
                            // 5Sec.".
                            FunctionConfigString += (index+1)+ ".Sequence Fx: " + m_SequenceFunctions[index] + 
                                                    "Cmd: " + m_FunctionCommands[index] + "\r\n";
                            FunctionConfigString += "Time To next Function: " + m_SequenceTimes[index] + "Sec.\r\n";
                        }
                    }


                }
                catch
                {
                    //this one is bad.
                    m_IsThisFunctionInErrorState = true;

                    // Any exception while building the list replaces the partial text and also
                    // puts the function in error state, which stops FunctionMain from running.
                    FunctionConfigString = GetFunctionName();
                    FunctionConfigString += "Function State: Error/Disabled \r\n";
                }


                //return the string
                return FunctionConfigString;
            }

            /// <summary>
            /// Format is the ID, two zeros, then output 0 as 1 or 0 and a semicolon; e.g. ID 7
            /// while running gives "7,0,0,1;".
            /// </summary>
            public string GetFunctionStatusString()
            {
                string FunctionStatusString = "";

                FunctionStatusString += m_FunctionID.ToString();
                FunctionStatusString += ",0,0,";

                if (m_CurrentOutputState)
                {
                    FunctionStatusString += "1;";
                }
                else
                {
                    FunctionStatusString += "0;";
                }

                //return the string
                return FunctionStatusString;
            }
            
            public int GetParameterValue(int ParamNr, int ParamIndex)
            {
                //not implimented
                return 0;
            }

            public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
            {
                //not implimented
                return true;
            }

            /// <summary>
            /// Only output 0 exists; other numbers, and any query in error state, return false.
            /// </summary>
            public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
            {
                bool ReturnValue = false;
                if (!m_IsThisFunctionInErrorState)
                {
                    switch (VirtualOutputNumber)
                    {
                        case 0:
                            ReturnValue = m_CurrentOutputState;
                            break;

                        default:
                            break;
                    }
                }

                //default to nothing
                return ReturnValue;
            }

            /// <summary>
            /// Input 0 is the start input and 1 the stop input; other numbers return false. Both
            /// react only to a rising edge, latched by the m_Accept flags, and a start while the
            /// sequence runs is dropped rather than retriggered.
            /// </summary>
            public bool SetFunctionInput(uint InputNr, bool NewState)
            {
                if (InputNr == 0)
                {
                    //basic input

                   if(NewState)
                    {
                        //only accept it if we are not waiting for a reset
                        if (m_AcceptNewBasicInputFromTs)
                        {
                            if (!m_SequenceControlActive)
                            {
                                m_BasicInputState = true;
                                m_InputsChanged = true;
                            }
                            // The latch closes even when the start was dropped because the
                            // sequence was running, so the input must go false before it can start
                            // a later run.
                            m_AcceptNewBasicInputFromTs = false;
                        }
                    }
                    else
                    {
                        m_AcceptNewBasicInputFromTs = true;
                    }

                    return true;
                }
                else if (InputNr == 1)
                {
                    //stop input


                    if (NewState)
                    {
                         //only accept it if we are not waiting for a reset
                        if (m_AcceptNewStopInputFromTs)
                        {
                            m_StopInputState = true;
                            m_InputsChanged = true;
                            m_AcceptNewStopInputFromTs = false;
                        }
                    }
                    else
                    {
                        m_AcceptNewStopInputFromTs = true;
                    }

                    return true;
                }
                else
                {

                    return false;
                }
            }

            public int GetFunctionValues(uint FunctionValue)
            {
                //not implimented
                return 0;
            }

            public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
            {
                //not implimented
                return true;
            }

            public string GetParameterString(int ParamNr, int ParamIndex)
            {
                return "";
            }
            #endregion

        #region Internals

            /// <summary>
            /// Args.m_ChannelNumber must be a channel added by AddInputChannel, since it indexes
            /// m_BasicInputs directly. With inversion the trigger is a false state, otherwise a
            /// true state.
            /// </summary>
            private void BasicChannelInputEvent(DigitalEventArgs Args)
            {
                //process this event
                if (m_BasicInputs[Args.m_ChannelNumber].InvertEnabled)
                {
                    //low trigger is primary for all triggers.
                    if (!Args.m_ChannelState)
                    {
                        if (!m_SequenceControlActive)
                        {
                            m_BasicInputState = true;
                            m_InputsChanged = true;
                        }
                        else
                        {
                            //if we are already running, we stop and reset unless NoRetrigger option set
                            if (m_RetriggedThisSequence)
                            {
                                //Shutdown the seq quickly
                                m_SequenceControlActive = false;
                                // Retrigger path: the sequence is marked inactive and rewound and
                                // the start flag is set, so the next FunctionMain starts again
                                // from step 0; output stays on, so no off/on event is raised.
                                m_FunctionIndexToRunNext = 0;
                                m_CurrentSequenceTimeRunning = 0;

                                //trigger the input flag so the seq starts again the scan after
                                m_BasicInputState = true;
                                m_InputsChanged = true;
                            }
                        }
                    }
                }
                else
                {
                    //high trigger is primary for all triggers.
                    if (Args.m_ChannelState)
                    {
                        if (!m_SequenceControlActive)
                        {
                            m_BasicInputState = true;
                            m_InputsChanged = true;
                        }
                        else
                        {
                            //if we are already running, we stop and reset unless NoRetrigger option set
                            if (m_RetriggedThisSequence)
                            {
                                //Shutdown the seq quickly
                                m_SequenceControlActive = false;
                                // Same retrigger handling for the non-inverted case.
                                m_FunctionIndexToRunNext = 0;
                                m_CurrentSequenceTimeRunning = 0;

                                //trigger the input flag so the seq starts again the scan after
                                m_BasicInputState = true;
                                m_InputsChanged = true;
                            }
                        }
                    }
                }

                return;
            }

            /// <summary>
            /// Only the sub-signal configured for the sending function counts; Args.FxId indexes
            /// m_BasicFxInputs directly, which matches the sources hooked in
            /// SubscribeToFxFlagEvents. The rest mirrors BasicChannelInputEvent, including
            /// retrigger.
            /// </summary>
            private void BasicFxInputEvent(FxFlagEventArgs Args)
            {
                //process this event
                if (m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
                {
                    //only proceed if sub signals match
                    if (m_BasicFxInputs[Args.FxId].Inverted)
                    {
                        //low trigger is primary for all triggers.
                        if (!Args.SignalState)
                        {
                            if (!m_SequenceControlActive)
                            {
                                m_BasicInputState = true;
                                m_InputsChanged = true;
                            }
                            else
                            {
                                //if we are already running, we stop and reset unless NoRetrigger option set
                                if (m_RetriggedThisSequence)
                                {
                                    //Shutdown the seq quickly
                                    m_SequenceControlActive = false;
                                    m_FunctionIndexToRunNext = 0;
                                    m_CurrentSequenceTimeRunning = 0;

                                    //trigger the input flag so the seq starts again the scan after
                                    m_BasicInputState = true;
                                    m_InputsChanged = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        //high trigger is primary for all triggers.

                        if (Args.SignalState)
                        {
                            if (!m_SequenceControlActive)
                            {
                                m_BasicInputState = true;
                                m_InputsChanged = true;
                            }
                            else
                            {
                                //if we are already running, we stop and reset unless NoRetrigger option set
                                if (m_RetriggedThisSequence)
                                {
                                    //Shutdown the seq quickly
                                    m_SequenceControlActive = false;
                                    m_FunctionIndexToRunNext = 0;
                                    m_CurrentSequenceTimeRunning = 0;

                                    //trigger the input flag so the seq starts again the scan after
                                    m_BasicInputState = true;
                                    m_InputsChanged = true;
                                }
                            }
                        }
                    }
                }

                return;
            }

            /// <summary>
            /// Stop triggers only set the flag; FunctionMain then stops and rewinds the sequence
            /// whether or not it is running.
            /// </summary>
            private void StopChannelInputEvent(DigitalEventArgs Args)
            {

                //process this event
                if (m_StopInputs[Args.m_ChannelNumber].InvertEnabled)
                {
                    //low trigger is primary for all triggers.
                    if (!Args.m_ChannelState)
                    {
                        m_StopInputState = true;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    //high trigger is primary for all triggers.
                    if (Args.m_ChannelState)
                    {
                        m_StopInputState = true;
                        m_InputsChanged = true;
                    }
                }

                return;
            }

            /// <summary>
            /// Stop counterpart of BasicFxInputEvent, with the same sub-signal and inversion
            /// checks.
            /// </summary>
            private void StopFxInputEvent(FxFlagEventArgs Args)
            {

                //process this event
                if (m_StopFxInputs[Args.FxId].SubOutput == Args.SubSignal)
                {
                    //only proceed if sub signals match
                    if (m_StopFxInputs[Args.FxId].Inverted)
                    {
                        //low trigger is primary for all triggers.
                        if (!Args.SignalState)
                        {
                            m_StopInputState = true;
                            m_InputsChanged = true;
                        }
                    }
                    else
                    {
                        //high trigger is primary for all triggers.
                        if (Args.SignalState)
                        {
                            m_StopInputState = true;
                            m_InputsChanged = true;
                        }
                    }
                }
                return;
            }
        
            /// <summary>
            /// Runs on a timer thread, apart from the bus scan, once a second while a step delay is
            /// pending. It stops the timer once the count reaches 0 or whenever the sequence is no
            /// longer active.
            /// </summary>
            private void SequenceTimerEvent(Object state)
            {
                //decrement as needed
                if (m_SequenceControlActive)
                {
                    //decrement if needed
                    if (m_CurrentSequenceTimeRunning != 0)
                    {
                        m_CurrentSequenceTimeRunning--;
                    }

                    //only keep the timer going if needed
                    if (m_CurrentSequenceTimeRunning == 0)
                    {
                        // Reaching 0 flags a change so the next UpdateFunctionsEvent runs
                        // FunctionMain and the next step. Example: a 3-second delay ticks from 3
                        // to 2, 1 and 0, and the step after it runs on the first scan after the
                        // third tick.
                        m_InputsChanged = true;
                        m_SequenceTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    }
                }
                else
                {
                    m_SequenceTimer.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }
        #endregion



    }

}
