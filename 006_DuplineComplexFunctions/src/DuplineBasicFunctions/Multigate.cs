/*
 * Combines Dupline input channels, signals from other functions and, for OR gates, one extra
 * Boolean input into a single OR, AND or XOR result that drives a list of output channels. Input
 * events only update stored per-input states and set m_InputsChanged. The gate is evaluated later
 * in FunctionMain, reached through UpdateFunctionsEvent at most once between calls to
 * ClearFunctionRunThisScan. When the result differs from m_CurrentOutputState, or on the first
 * evaluation, the class raises m_FxChangedEvent with sub-signal 0. Every evaluation rewrites all
 * output channels.
 */
using System;
using System.Collections.Generic;

namespace DuplineBasicFunctions
{
    /// <summary>
    /// Implements both the general function contract and the flag event interface, so other
    /// functions can subscribe to this gate's result as an input of their own.
    /// </summary>
    public class Multigate : DuplineInterfacesAndUtils.IDuplineFunction, DuplineInterfacesAndUtils.IFunctionEventInterface
    {
        private const string m_FunctionName = "MultiGate Function";

        private DuplineBusHandling.DuplineBusHandler m_TheBusHandler = null;

        private uint m_FunctionID = 0;
        /// <summary>
        /// Set by FunctionMain and cleared only by ClearFunctionRunThisScan; while it is set,
        /// UpdateFunctionsEvent will not evaluate again.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Starts true so the first UpdateFunctionsEvent evaluates even before any input event has
        /// arrived.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// Forces the first evaluation to raise the flag event even when the computed result equals
        /// m_CurrentOutputState.
        /// </summary>
        private bool m_FirstScan = true;
        private uint m_GateType = 0;
        private bool m_GateInputState = false;

        /// <summary>
        /// Keyed by the channel number from GetChannelAsNumber, the same key that
        /// GateChannelInputEvent reads from the event arguments to find the entry.
        /// </summary>
        private Dictionary<uint, DuplineInterfacesAndUtils.GenericDupInChannel> m_GateInputs = new Dictionary<uint, DuplineInterfacesAndUtils.GenericDupInChannel>();
        /// <summary>
        /// Keyed by the source function ID. One entry per source, so each source function feeds
        /// exactly one of its sub-signals into this gate.
        /// </summary>
        private Dictionary<uint, DuplineInterfacesAndUtils.GenericFxSignal> m_GateFxInputs = new Dictionary<uint, DuplineInterfacesAndUtils.GenericFxSignal>();

        private List<DuplineChannels.DuplineOutputChannel> m_GateOutputList = new List<DuplineChannels.DuplineOutputChannel>();

        /// <summary>
        /// Extra input settable through SetFunctionInput(0, ...). It is read only by the OR branch,
        /// where true forces the result on.
        /// </summary>
        private bool m_OrGateTsInput = false;

        /// <summary>
        /// Last published gate result. It is compared against each new evaluation to decide whether
        /// to raise m_FxChangedEvent, and it is what GetFunctionVirtualOutput(0) and the status
        /// strings report.
        /// </summary>
        private bool m_CurrentOutputState = false;

        /// <summary>
        /// Set only when GetFunctionConfig catches an exception. Once set, UpdateFunctionsEvent
        /// stops evaluating and GetFunctionVirtualOutput returns false.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        /// <summary>
        /// One shared argument object, overwritten on every raise, so subscribers see only the
        /// values of the current event.
        /// </summary>
        public DuplineInterfacesAndUtils.FxFlagEventArgs m_FxSignalArgs = new DuplineInterfacesAndUtils.FxFlagEventArgs();

        /// <summary>
        /// Adding Function Event Interface Member
        /// </summary>
        public event DuplineInterfacesAndUtils.FunctionFlagChangedHandler m_FxChangedEvent;

        /// <summary>
        /// The bus handler is kept only if non-null. Without it, SubscribeToUpdateFxEvent registers
        /// flag events but not the periodic update.
        /// </summary>
        public Multigate(ref DuplineBusHandling.DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Only the three gate constants are accepted. Any other value is ignored and the previous
        /// type stays in place.
        /// </summary>
        public void SetGateType(uint GateType)
        {
            if ((GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_Or_Gate) ||
                (GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_And_Gate) ||
                (GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_XOR_Gate))
            {
                m_GateType = GateType;
            }
        }

        /// <summary>
        /// Repeated channel numbers are ignored, so one channel cannot be registered or subscribed
        /// twice.
        /// </summary>
        public void AddGateInputChannel(ref DuplineChannels.DuplineInputChannel NewGateInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewGateInput != null)
            {
                if (!m_GateInputs.ContainsKey(NewGateInput.GetChannelAsNumber()))
                {
                    DuplineInterfacesAndUtils.GenericDupInChannel NewInputChannelData = new DuplineInterfacesAndUtils.GenericDupInChannel();

                    NewInputChannelData.LongPressEnabled = LongPressEnabled;
                    NewInputChannelData.InvertEnabled = InputInverted;

                    // Subscribe to the new input event
                    {
                        // A channel feeds the gate through either its long-press event or its
                        // short-press event, never both. Both go to the same handler.
                        if (NewInputChannelData.LongPressEnabled)
                        {
                            NewGateInput.m_LongPressEvent += new DuplineChannels.LongPressHandler(GateChannelInputEvent);
                        }
                        else
                        {
                            NewGateInput.m_ShortPressEvent += new DuplineChannels.ShortPressHandler(GateChannelInputEvent);
                        }

                        // An inverted input starts with State true, so before any event arrives it
                        // counts as on in the gate logic.
                        if (NewInputChannelData.InvertEnabled)
                            NewInputChannelData.State = true;
                    }

                    m_GateInputs.Add(NewGateInput.GetChannelAsNumber(), NewInputChannelData);

                    // Channel data subscription and digital mode are set only after the entry is
                    // in m_GateInputs, so an event raised at this point finds its key.
                    NewGateInput.SubscribeToChannelDataEvent();
                    NewGateInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Requires the Input to be Sub Subscribed to
        /// Use "SubscribeToFxFlagEvents();"
        /// </summary>
        public void AddFxAndOtherGateInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            // Only stores the source and its settings. Events arrive only after
            // SubscribeToFxFlagEvents runs, which must therefore come after all calls to this
            // method.
            try
            {
                if (!m_GateFxInputs.ContainsKey(FxAndOtherID))
                {
                    DuplineInterfacesAndUtils.GenericFxSignal NewFxEnity = new DuplineInterfacesAndUtils.GenericFxSignal();

                    NewFxEnity.SubOutput = SubSignal;
                    NewFxEnity.Inverted = Inverted;

                    m_GateFxInputs.Add(FxAndOtherID, NewFxEnity);
                }
            }
            catch
            {
                // Do Nothing
            }
        }

        /// <summary>
        /// No duplicate check is made, so adding the same channel twice makes SetNewGateOutputState
        /// write it twice.
        /// </summary>
        public void AddGateOutputChannel(ref DuplineChannels.DuplineOutputChannel NewgateOutput)
        {
            if (NewgateOutput != null)
            {
                m_GateOutputList.Add(NewgateOutput);

                // A non-inverted output that is already on makes the starting state ON. For
                // example, if the gate then evaluates false, the first scan raises the event with
                // false and switches the outputs off.
                if (NewgateOutput.GetStateOfOutput())
                {
                    if (!NewgateOutput.InvertEnable)
                    {
                        // This Channel is Turned On, Verify the Current Function State is also ON
                        m_CurrentOutputState = true;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up each registered source ID in the global function dictionary. IDs not yet
        /// present, or functions without the event interface, are skipped silently and never
        /// deliver signals.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericFxSignal> FxInput in m_GateFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxInput.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxInput.Key] is DuplineInterfacesAndUtils.IFunctionEventInterface)
                    {
                        DuplineInterfacesAndUtils.IFunctionEventInterface NewFxEventInterface = (DuplineInterfacesAndUtils.IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxInput.Key];
                        // Subscribe
                        NewFxEventInterface.m_FxChangedEvent += new DuplineInterfacesAndUtils.FunctionFlagChangedHandler(GateFxInputEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the handler with a fresh delegate. This works because C# delegate removal
        /// matches on target object and method, not on the delegate instance.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericFxSignal> FxInput in m_GateFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxInput.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxInput.Key] is DuplineInterfacesAndUtils.IFunctionEventInterface)
                    {
                        DuplineInterfacesAndUtils.IFunctionEventInterface NewFxEventInterface = (DuplineInterfacesAndUtils.IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxInput.Key];
                        // Un-Subscribe
                        NewFxEventInterface.m_FxChangedEvent -= new DuplineInterfacesAndUtils.FunctionFlagChangedHandler(GateFxInputEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the shared m_FxSignalArgs with this function's ID, then invokes the subscribers
        /// synchronously, so they run before this method returns.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            // Raise Event
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = m_FunctionID;     // This Function ID
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;  // The new data

                m_FxChangedEvent(m_FxSignalArgs);       // Raise
            }
        }

        /// <summary>
        /// All three conditions must hold to evaluate: not yet run since the last
        /// ClearFunctionRunThisScan, not in error, and some input changed. Otherwise the outputs
        /// are left untouched.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            if (!m_HaveIRunThisScan &&
                !m_IsThisFunctionInErrorState)
            {
                if (m_InputsChanged)
                {
                    FunctionMain();
                }
            }
        }

        /// <summary>
        /// Subscribes to the source functions first and then to the bus handler's update event. The
        /// sources must already be in the global dictionary when this is called.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            // Subscribe to the Other Updates
            SubscribeToFxFlagEvents();

            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();

            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }


        /// <summary>
        /// Marks the scan as run and clears m_InputsChanged before computing, so input events
        /// raised during evaluation set the flag again and trigger a later evaluation.
        /// </summary>
        public void FunctionMain()
        {
            bool TrueSet = false;
            bool FalseSet = false;

            try
            {
                // Set this function as having ran this scan
                m_HaveIRunThisScan = true;
                m_InputsChanged = false;

                // OR: true if any channel input, any function input or the extra input is true.
                // With no inputs at all and the extra input false, the result is false.
                if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_Or_Gate)
                {
                    m_GateInputState = false;
                    foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericDupInChannel> Input in m_GateInputs)
                    {
                        if (Input.Value.State)
                        {
                            m_GateInputState = true;
                            break;
                        }
                    }

                    foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericFxSignal> FxInput in m_GateFxInputs)
                    {
                        if (FxInput.Value.State)
                        {
                            m_GateInputState = true;
                            break;
                        }
                    }

                    if (m_OrGateTsInput)
                    {
                        m_GateInputState = true;
                    }
                }
                else if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_And_Gate)
                {
                    // AND: starts true and drops to false at the first false input of either kind,
                    // so a gate with no inputs evaluates true.
                    m_GateInputState = true;
                    foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericDupInChannel> Input in m_GateInputs)
                    {
                        if (!Input.Value.State)
                        {
                            m_GateInputState = false;
                            break;
                        }
                    }

                    foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericFxSignal> FxInput in m_GateFxInputs)
                    {
                        if (!FxInput.Value.State)
                        {
                            m_GateInputState = false;
                            break;
                        }
                    }
                }
                else if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_XOR_Gate)
                {
                    // Reports true as soon as at least one true and at least one false input have
                    // been seen. The TrueSet and FalseSet flags carry over from the channel loop
                    // into the function-input loop. For example, channels {true, true} give false,
                    // while channels {true} plus a function input {false} give true. A single
                    // input always gives false.
                    m_GateInputState = false;
                    foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericDupInChannel> Input in m_GateInputs)
                    {
                        if (Input.Value.State)
                        {
                            TrueSet = true;
                            if (FalseSet)
                            {
                                m_GateInputState = true;
                                break;
                            }
                        }
                        else
                        {
                            FalseSet = true;
                            if (TrueSet)
                            {
                                m_GateInputState = true;
                                break;
                            }
                        }
                    }

                    // The function inputs are checked only when the channel inputs alone did not
                    // already settle the result as true.
                    if (!m_GateInputState)
                    {
                        foreach (KeyValuePair<uint, DuplineInterfacesAndUtils.GenericFxSignal> FxInput in m_GateFxInputs)
                        {
                            if (FxInput.Value.State)
                            {
                                TrueSet = true;
                                if (FalseSet)
                                {
                                    m_GateInputState = true;
                                    break;
                                }
                            }
                            else
                            {
                                FalseSet = true;
                                if (TrueSet)
                                {
                                    m_GateInputState = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Raise the Event as the flag has changed or this is the first scan
                if (m_GateInputState != m_CurrentOutputState ||
                    m_FirstScan)
                {
                    m_CurrentOutputState = m_GateInputState;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);

                    m_FirstScan = false;
                }
                // Runt the Channels Output
                SetNewGateOutputState(m_CurrentOutputState);
            }
            catch
            {
                // Do Nothing
            }
        }

        public void RunFunctionIfNotRunThisScan()
        {

        }

        /// <summary>
        /// Clearing this flag is what allows the next UpdateFunctionsEvent to evaluate the gate.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
            // This Function Does not Support External Override Signals
        }

        /// <summary>
        /// Forces the published state and outputs on or off without reading the inputs, and acts
        /// only when the state actually changes. The next evaluation with changed inputs recomputes
        /// the gate and can undo the override.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            if (MasterState == DuplineInterfacesAndUtils.FunctionEnums.MC_Control_State_Off)
            {
                if (m_CurrentOutputState)
                {
                    // Was Previously On
                    m_CurrentOutputState = false;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    SetNewGateOutputState(m_CurrentOutputState);
                }
            }
            else if (MasterState == DuplineInterfacesAndUtils.FunctionEnums.MC_Control_State_On)
            {
                if (!m_CurrentOutputState)
                {
                    // Was Previously Off
                    m_CurrentOutputState = true;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    SetNewGateOutputState(m_CurrentOutputState);
                }
            }
        }

        public void DisableMasterOverride()
        {
            // This Function Does not Support External Override Signals
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            // Not supported in this function
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            // Not supported in this function
            return false;
        }

        /// <summary>
        /// Only virtual output 0 exists. It returns the last published result; any other number, or
        /// the error state, gives false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            // The Current Function State is what is returned

            bool ReturnState = false;

            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        {
                            ReturnState = m_CurrentOutputState;
                            break;
                        }
                    default:
                        {
                            // This Function State is not returnable
                            break;
                        }
                }
            }
            return ReturnState;
        }

        /// <summary>
        /// Returns true for input 0 whatever the gate type, but only an OR gate stores the value
        /// and marks the inputs changed. Any other input number returns false.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            if (InputNr == 0)
            {
                if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_Or_Gate)
                {
                    m_OrGateTsInput = NewState;
                    m_InputsChanged = true;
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
            // Not supported in this function
            return 0;
        }

        // Parameter String
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            // Not used in this function
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        /// <summary>
        /// For ID 5 this returns "ID: 5 :: Function Type: MultiGate Function" followed by CRLF.
        /// </summary>
        public string GetFunctionName()
        {
            return String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// Builds a readable, multi-line description. Only AND and OR are named; any other type,
        /// XOR included, is reported as "Unknown Gate".
        /// </summary>
        public string GetFunctionConfig()
        {
            string ReturnString = "";

            try
            {
                ReturnString = GetFunctionName();

                if (m_IsThisFunctionInErrorState)
                {
                    ReturnString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_And_Gate)
                    {
                        ReturnString += "Gate Type = AND Gate";
                        ReturnString += "\r\n";
                    }
                    else if (m_GateType == DuplineInterfacesAndUtils.FunctionEnums.mg_Or_Gate)
                    {
                        ReturnString += "Gate Type = OR Gate";
                        ReturnString += "\r\n";
                    }
                    else
                    {
                        ReturnString += "Gate Type = Unknown Gate";
                        ReturnString += "\r\n";
                    }

                    foreach (DuplineChannels.DuplineOutputChannel OutputChan in m_GateOutputList)
                    {
                        ReturnString += "Gate Output: " + OutputChan.GetChannelAddressAsString();
                        if (OutputChan.InvertEnable)
                        {
                            ReturnString += " + INV";
                        }
                        ReturnString += "\r\n";
                    }

                    if (m_CurrentOutputState)
                    {
                        ReturnString += "Current Output State: ON";
                    }
                    else
                    {
                        ReturnString += "Current Output State: OFF";
                    }
                    ReturnString += "\r\n";
                }
            }
            catch
            {
                // A failure while building the text puts the whole function into the error state,
                // which also stops later evaluation through UpdateFunctionsEvent.
                m_IsThisFunctionInErrorState = true;
                ReturnString = GetFunctionName();
                ReturnString += "Function State: Error/Disabled \r\n";
            }

            return ReturnString;
        }

        /// <summary>
        /// Produces a comma-separated record ending in a semicolon. For example, ID 7 with the
        /// output on gives "7,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            // Standard Data field
            string ReturnData = "";

            ReturnData += m_FunctionID.ToString();
            ReturnData += ",";

            ReturnData += "0,";

            // Not Used
            ReturnData += "0,";

            // Add the State data
            if (m_CurrentOutputState)
            {
                ReturnData += "1;";
            }
            else
            {
                ReturnData += "0;";
            }

            // Return the Standard Data Field
            return ReturnData;
        }

        /// <summary>
        /// Shared handler for every gate channel's short-press or long-press event. It looks up the
        /// entry by channel number, applies that entry's inversion, and only records the state and
        /// sets m_InputsChanged. The gate itself is evaluated later in FunctionMain.
        /// </summary>
        private void GateChannelInputEvent(DuplineChannels.DigitalEventArgs Args)
        {
            LocalDebug("Multigate-> Standard Input changed: input = " + Args.m_ChannelState.ToString());

            if (m_GateInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                m_GateInputs[Args.m_ChannelNumber].State = !Args.m_ChannelState;
                m_InputsChanged = true;
            }
            else
            {
                m_GateInputs[Args.m_ChannelNumber].State = Args.m_ChannelState;
                m_InputsChanged = true;
            }
        }

        /// <summary>
        /// Shared handler for all subscribed source functions, keyed by the sender's FxId. Events
        /// for any sub-signal other than the configured one are ignored and do not mark the inputs
        /// changed.
        /// </summary>
        private void GateFxInputEvent(DuplineInterfacesAndUtils.FxFlagEventArgs Args)
        {
            LocalDebug("Multigate-> Function Input changed");
            if (m_GateFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_GateFxInputs[Args.FxId].Inverted)
                {
                    m_GateFxInputs[Args.FxId].State = !Args.SignalState;
                    m_InputsChanged = true;
                }
                else
                {
                    m_GateFxInputs[Args.FxId].State = Args.SignalState;
                    m_InputsChanged = true;
                }
            }
        }

        /// <summary>
        /// Sends the same logical state to every output channel. Any per-channel inversion is left
        /// to the channel itself, which is why GetFunctionConfig reports it.
        /// </summary>
        public void SetNewGateOutputState(bool ChannelState)
        {
            // Set all output channels to the new state
            try
            {
                if (m_GateOutputList != null)
                {
                    foreach (DuplineChannels.DuplineOutputChannel OutputChannel in m_GateOutputList)
                    {
                        OutputChannel.SetNewChannelState(ChannelState);
                    }
                }
            }
            catch
            {
                // do Nothing
            }
        }

        /// <summary>
        /// Receives the trace messages from both input handlers, but its body is empty, so they
        /// produce no output.
        /// </summary>
        private void LocalDebug(string str)
        {
        }

    }
}
