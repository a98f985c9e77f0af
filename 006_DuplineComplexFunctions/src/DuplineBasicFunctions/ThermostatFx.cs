/*
 * Drives a set of heating output channels from a thermostat, letting other inputs block the heat
 * and letting other functions switch an energy save output. Setup methods register channels and
 * function IDs. Input channel events, other functions' flag events and SetFunctionInput only
 * update state fields and set m_InputsChanged. The bus handler calls UpdateFunctionsEvent, which
 * runs FunctionMain at most once per scan and only after a change; ClearFunctionRunThisScan then
 * re-arms it. FunctionMain computes the output, writes it to each heat channel and raises
 * m_FxChangedEvent; function-ID links must be added before SubscribeToUpdateFxEvent.
 */
using System;
using System.Collections.Generic;

using DuplineBusHandling;
using DuplineInterfacesAndUtils;
using DuplineChannels;

namespace DuplineBasicFunctions
{
    public class ThermostatFx : IDuplineFunction, IFunctionEventInterface
    {
        #region Function_Variables
        /// <summary>
        /// Identifier shown in status strings and copied into FxId of every raised flag event; it
        /// stays 0 until SetFunctionId is called.
        /// </summary>
        uint m_FunctionID = 0;
        readonly private string m_FunctionName = "Thermostat Function";
        /// <summary>
        /// Set by FunctionMain and cleared only by ClearFunctionRunThisScan, so FunctionMain runs
        /// at most once between clears.
        /// </summary>
        bool m_HaveIRunThisScan = false;
        private DuplineBusHandler m_TheBusHandler;
        /// <summary>
        /// Starts true so the first UpdateFunctionsEvent runs FunctionMain before any input event
        /// arrives; each handler that changes state sets it again.
        /// </summary>
        bool m_InputsChanged = true;
        /// <summary>
        /// Forces FunctionMain to raise m_FxChangedEvent on its first run, because
        /// m_LastOutputState and m_CurrentOutputState both start false and would otherwise compare
        /// equal.
        /// </summary>
        bool m_FirstScan = true;
        #endregion Function_Variables

        #region Thermostat_Variables
        /// <summary>
        /// Channel number of the thermostat input, as returned by GetChannelAsNumber.
        /// </summary>
        uint m_ThermostatInput;
        /// <summary>
        /// Thermostat state after ThermostatInputEvent has applied any inversion.
        /// </summary>
        bool m_ThermoInState = false;
        bool m_ThermostatInputInverted = false;

        /// <summary>
        /// True while any blocking source is active or after master override 0; while true,
        /// FunctionMain forces the heat output off.
        /// </summary>
        bool m_BlockedState = false;
        /// <summary>
        /// Number of blocking activations not yet released. Each activation from a channel, a
        /// function flag or virtual input 1 adds one; each release subtracts one without going
        /// below zero, and only reaching zero clears m_BlockedState. Example: blockers A and B turn
        /// on, count 2; A turns off, count 1, still blocked; B turns off, count 0, unblocked.
        /// </summary>
        uint m_BlockedByActiveCount = 0;
        /// <summary>
        /// Keyed by channel number; BlockedByEvent reads only the per-channel invert setting from
        /// the value.
        /// </summary>
        Dictionary<uint, GenericDupInChannel> m_BlockedByInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Keyed by the ID of the blocking function; the value gives the sub signal to listen to
        /// and whether it is inverted.
        /// </summary>
        Dictionary<uint, GenericFxSignal> m_BlockedByFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Second thermostat source, set through SetFunctionInput input 0; FunctionMain ORs it with
        /// m_ThermoInState.
        /// </summary>
        bool m_ThermoTsInState = false;

        DuplineOutputChannel m_EsOutputChannel;
        /// <summary>
        /// Set by WatchFxEvent and copied to the energy save output on each FunctionMain run.
        /// </summary>
        bool m_EnergiSaveActive = false;
        /// <summary>
        /// Keyed by the ID of the watched function, with the same layout as m_BlockedByFxInputs.
        /// </summary>
        Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();
        
        /// <summary>
        /// Stays null until the first AddHeatOutputChannel call.
        /// </summary>
        List<DuplineOutputChannel> m_HeatOutputList = null;
        /// <summary>
        /// Last output state announced through m_FxChangedEvent, so the event is raised only when
        /// the state changes.
        /// </summary>
        bool m_LastOutputState = false;
        bool m_CurrentOutputState = false;
      
        #endregion Thermostat_Variables

        /// <summary>
        /// Set only by the catch in GetFunctionConfig; once true, UpdateFunctionsEvent no longer
        /// runs FunctionMain and virtual outputs read false.
        /// </summary>
        bool m_IsThisFunctionInErrorState = false;       

        #region Constructor_Setup
        /// <summary>
        /// A null bus handler is ignored and leaves m_TheBusHandler null, so subscribe and
        /// unsubscribe then only handle the function flag links.
        /// </summary>
        public ThermostatFx(ref DuplineBusHandler TheBusHandler)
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
        /// A null channel is ignored. Hooks ThermostatInputEvent onto the channel's short press
        /// event before calling the channel's subscription and digital-use methods; the inversion
        /// flag is kept here and applied by ThermostatInputEvent.
        /// </summary>
        public void SetThermostatInput(ref DuplineInputChannel ThermostatInput, bool InputInverted)
        {
            if (ThermostatInput != null)
            {
                m_ThermostatInput = ThermostatInput.GetChannelAsNumber();

                m_ThermostatInputInverted = InputInverted;

                ThermostatInput.m_ShortPressEvent += new ShortPressHandler(ThermostatInputEvent);

                ThermostatInput.SubscribeToChannelDataEvent();
                ThermostatInput.UseChannelAsDigital();
            }
        }

        /// <summary>
        /// Channels are keyed by number, so adding the same channel twice is ignored and its
        /// handler is not attached a second time. Any exception is swallowed, leaving the function
        /// without that blocker.
        /// </summary>
        public void AddBlockedByInputChannel(ref DuplineInputChannel BlockedByInput, bool InputInverted)
        {
            try
            {
                if (BlockedByInput != null)
                {
                    if (!m_BlockedByInputs.ContainsKey(BlockedByInput.GetChannelAsNumber()))
                    {
                        GenericDupInChannel NewInputChannel = new GenericDupInChannel();

                        NewInputChannel.LongPressEnabled = false;
                        NewInputChannel.InvertEnabled = InputInverted;

                        // BlockedByEvent indexes m_BlockedByInputs by the event's channel number,
                        // so the entry added next is what it reads for this channel.
                        BlockedByInput.m_ShortPressEvent += new ShortPressHandler(BlockedByEvent);
                        m_BlockedByInputs.Add(BlockedByInput.GetChannelAsNumber(), NewInputChannel);

                        BlockedByInput.SubscribeToChannelDataEvent();
                        BlockedByInput.UseChannelAsDigital();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Holds one entry per function ID: a later call for the same ID, even with another sub
        /// signal, is ignored. It must be called before SubscribeToFxFlagEvents, which hooks only
        /// the IDs present at that time.
        /// </summary>
        public void AddBlockedByFxInput(uint BlockedByFxID, uint SubSignal, bool Inverted)
        {
            try
            {
                if (!m_BlockedByFxInputs.ContainsKey(BlockedByFxID))
                {
                    GenericFxSignal NewFxSignal = new GenericFxSignal();

                    NewFxSignal.SubOutput = SubSignal;
                    NewFxSignal.Inverted = Inverted;

                    m_BlockedByFxInputs.Add(BlockedByFxID, NewFxSignal);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same rules as AddBlockedByFxInput: one entry per function ID, and the call must come
        /// before SubscribeToFxFlagEvents to take effect.
        /// </summary>
        public void AddEnegySaveWatchInput(uint WatchFxID, uint SubSignal, bool Inverted)
        {
            try
            {
                if (!m_WatchFxInputs.ContainsKey(WatchFxID))
                {
                    GenericFxSignal NewFxSignal = new GenericFxSignal();

                    NewFxSignal.SubOutput = SubSignal;
                    NewFxSignal.Inverted = Inverted;

                    m_WatchFxInputs.Add(WatchFxID, NewFxSignal);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Null is ignored. The list does not check for duplicates, so the same channel can be
        /// added more than once.
        /// </summary>
        public void AddHeatOutputChannel(ref DuplineOutputChannel NewHeatOutput)
        {
            try
            {
                if (NewHeatOutput != null)
                {
                    if (m_HeatOutputList == null)
                    {
                        m_HeatOutputList = new List<DuplineOutputChannel>();
                    }

                    m_HeatOutputList.Add(NewHeatOutput);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// A null channel leaves any earlier energy save output in place.
        /// </summary>
        public void SetEnergySaveOutputChannel(ref DuplineOutputChannel EnergySaveOutput)
        {
            if (EnergySaveOutput != null)
            {
                m_EsOutputChannel = EnergySaveOutput;
            }
        }
        #endregion Constructor_Setup

        /// <summary>
        /// Raised by RaiseFxChangedEvent; other functions can attach to it the way
        /// SubscribeToFxFlagEvents attaches this class's handlers to theirs.
        /// </summary>
        public event FunctionFlagChangedHandler m_FxChangedEvent;

        public void UpdateFunctionsEvent()
        {
            // Runs FunctionMain only if it has not run since the last ClearFunctionRunThisScan,
            // the function is not in error state, and some input has changed since the last run.
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState && m_InputsChanged)
            {
                this.FunctionMain();
            }
        }

        public void SubscribeToUpdateFxEvent()
        {
            // Function flag links are hooked first, then the function registers with the bus
            // handler for update calls.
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
        /// Looks up each configured function ID in the global function dictionary. IDs that are
        /// missing, or whose function does not implement IFunctionEventInterface, are skipped
        /// without error, so those links stay inactive.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> FxData in m_BlockedByFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxData.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TmpFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key];
                        TmpFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BlockedByFxEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> FxData in m_WatchFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxData.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TmpFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key];
                        TmpFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the handlers attached by SubscribeToFxFlagEvents. A new delegate built from the
        /// same instance method compares equal to the one added, so -= removes the earlier
        /// subscription.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> FxData in m_BlockedByFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxData.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TmpFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key];
                        TmpFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BlockedByFxEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> FxData in m_WatchFxInputs)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(FxData.Key))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TmpFunction = (IFunctionEventInterface)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxData.Key];
                        TmpFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing happens when no handler is attached. The one shared m_FxSignalArgs object is
        /// refilled and passed on each call, so a handler that keeps the reference sees its fields
        /// change on the next raise.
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

        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// The per-scan and changed flags are set first, then the output is computed, the energy
        /// save output is written, the change event is raised, and the heat outputs are written
        /// last. Example: thermostat on and not blocked gives true; thermostat on and blocked gives
        /// false; thermostat off gives false whatever the blocking.
        /// </summary>
        public void FunctionMain()
        {
            try
            {
                // Both flags change before any work, so a state change reported later in this scan
                // is picked up after the next ClearFunctionRunThisScan.
                m_HaveIRunThisScan = true;
                m_InputsChanged = false;

                if (m_ThermoInState || m_ThermoTsInState)
                {
                    if (!m_BlockedState)
                    {
                        m_CurrentOutputState = true;
                    }
                    else
                    {
                        m_CurrentOutputState = false;
                    }
                }
                else
                {
                    m_CurrentOutputState = false;
                }

                // The energy save output is rewritten on every run, not only when
                // m_EnergiSaveActive changes.
                if (m_EnergiSaveActive)
                {
                    SetEnergySaveOutput(true);
                }
                else
                {
                    SetEnergySaveOutput(false);
                }

                // Sub signal 0 is the only one raised, matching virtual output 0 in
                // GetFunctionVirtualOutput.
                if (m_LastOutputState != m_CurrentOutputState || m_FirstScan)
                {
                    m_LastOutputState = m_CurrentOutputState;

                    RaiseFxChangedEvent(0, m_CurrentOutputState);

                    m_FirstScan = false;
                }

                // Heat outputs are written on every run, even when the state is unchanged.
                SetHeatOutputState(m_CurrentOutputState);
            }
            catch
            {
            }
        
        }

        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Re-enables FunctionMain for the next scan; the next UpdateFunctionsEvent still runs it
        /// only if m_InputsChanged is set.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
        }

        /// <summary>
        /// Stops Function
        /// MasterState = 0 = Off
        /// MasterState = 1 = On
        /// </summary>
        /// <param name="MasterState"></param>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            // Both states reset the blocker count to zero, and values other than 0 and 1 are
            // ignored. After state 0, any later blocker release finds the count at zero and clears
            // m_BlockedState.
            if (MasterState == 0)
            {
                m_BlockedState = true;
                m_BlockedByActiveCount = 0;
                m_InputsChanged = true;
            }
            else if (MasterState == 1)
            {
                m_BlockedState = false;
                m_BlockedByActiveCount = 0;
                m_InputsChanged = true;
            }
        }

        public void DisableMasterOverride()
        {
        }

        public string GetFunctionName()
        {
            // Example: ID 7 gives "ID: 7 :: Function Type: Thermostat Function" followed by CR LF.
            string TempString = String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);

            return TempString;
        }

        /// <summary>
        /// On any exception it marks the function as in error, which stops FunctionMain from
        /// running and makes virtual outputs read false, and it returns the name with an error
        /// line.
        /// </summary>
        public string GetFunctionConfig()
        {
            string TempString = "";

            try
            {
                TempString = GetFunctionName();

                if (m_IsThisFunctionInErrorState)
                {
                    TempString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    
                    TempString += "Thermostat Input:\r\n";

                    TempString += "Blocked by Inputs:\r\n";
                    TempString += " Channels:\r\n";
                    TempString += " Functions (ID's):\r\n";

                    TempString += "Energy Save Watches (ID's):\r\n";

                    TempString += "Heat Outputs:\r\n";
                    TempString += "Energi Save Outputs:\r\n";


                    // Reports the last computed heat output state.
                    if (m_CurrentOutputState)
                    {
                        TempString += " * Current Function State: On *\r\n";
                    }
                    else
                    {
                        TempString += " * Current Function State: Off *\r\n";
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;

                TempString = GetFunctionName();
                TempString += "Function State: Error/Disabled \r\n";
            }

            return TempString;
        }

        /// <summary>
        /// Comma-separated record ending in a semicolon; example: ID 7 with heat on gives
        /// "7,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            string TempString = "";

            TempString += m_FunctionID.ToString();
            TempString += ",0,0,";

            if (m_CurrentOutputState)
            {
                    TempString += "1;";
            }
            else
            {
                    TempString += "0;";
            }

            return TempString;
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int FunctionParamValue = 0;

            return FunctionParamValue;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }

        /// <summary>
        /// Returns this function's Output State
        /// </summary>
        /// <returns></returns>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool FunctionVirtualOutput = false;

            // Only virtual output 0 exists; any other number, and every number while in error
            // state, reads false.
            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        FunctionVirtualOutput = m_CurrentOutputState;
                        break;

                    default:
                        break;
                }
            }

            return FunctionVirtualOutput;
        }

        /// <summary>
        /// Set one of this Function's Input States, using it's Virtual Number.
        /// Returns false if the input number is not used.
        /// </summary>
        /// <param name="InputNr"></param>
        /// <param name="NewState"></param>
        /// <returns></returns>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Input 0 is a second thermostat source; m_InputsChanged is set only when the value
            // actually differs.
            if (InputNr == 0)
            {
                if (NewState != m_ThermoTsInState)
                {
                    m_InputsChanged = true;

                    m_ThermoTsInState = NewState;
                }

                return true;
            }
            else if (InputNr == 1)
            {
                // Input 1 is a blocker and uses the same counting as channel and function
                // blockers, so each true call needs a matching false call before the block lifts.
                if (NewState)
                {
                    m_BlockedState = true;
                    m_BlockedByActiveCount++;

                    m_InputsChanged = true;
                }
                else
                {
                    if (m_BlockedByActiveCount != 0)
                    {
                        m_BlockedByActiveCount--;
                    }

                    if (m_BlockedByActiveCount == 0)
                    {
                        m_BlockedState = false;

                        m_InputsChanged = true;
                    }

                }

                return true;
            }
            else
            {

               // Any other input number is unused and reports false.
               return false;
            }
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

        #region Event_Handlers

        /// <summary>
        /// Converts the channel state into m_ThermoInState, flipping it when the input was
        /// configured inverted; m_InputsChanged is set on every event, even when the state is the
        /// same as before.
        /// </summary>
        private void ThermostatInputEvent(DigitalEventArgs Args)
        {
            if (m_ThermostatInputInverted)
            {
                if (!Args.m_ChannelState)
                {
                    m_ThermoInState = true;
                    m_InputsChanged = true;
                }
                else
                {
                    m_ThermoInState = false;
                    m_InputsChanged = true;
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_ThermoInState = true;
                    m_InputsChanged = true;
                }
                else
                {
                    m_ThermoInState = false;
                    m_InputsChanged = true;
                }
            }
        }

        /// <summary>
        /// Looks up the invert setting by the event's channel number; each entry is added together
        /// with its handler, so only registered channels reach here. With inversion, a false
        /// channel state counts as a blocker activation and true as a release.
        /// </summary>
        private void BlockedByEvent(DigitalEventArgs Args)
        {
            if (m_BlockedByInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    m_BlockedState = true;
                    m_BlockedByActiveCount++;

                    m_InputsChanged = true;
                }
                else
                {
                    if (m_BlockedByActiveCount != 0)
                    {
                        m_BlockedByActiveCount--;
                    }

                    if (m_BlockedByActiveCount == 0)
                    {
                        m_BlockedState = false;

                        m_InputsChanged = true;
                    }

                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_BlockedState = true;
                    m_BlockedByActiveCount++;

                    m_InputsChanged = true;
                }
                else
                {
                    if (m_BlockedByActiveCount != 0)
                    {
                        m_BlockedByActiveCount--;
                    }

                    if (m_BlockedByActiveCount == 0)
                    {
                        m_BlockedState = false;

                        m_InputsChanged = true;
                    }

                }
            }
            
        }


        /// <summary>
        /// Events whose sub signal differs from the configured one are ignored, so one function can
        /// publish several signals while only one blocks this thermostat. The active level is the
        /// signal state, flipped when inverted, and it feeds the shared blocker count.
        /// </summary>
        private void BlockedByFxEvent(FxFlagEventArgs Args)
        {
            if (m_BlockedByFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BlockedByFxInputs[Args.FxId].Inverted)
                {
                    if (!Args.SignalState)
                    {
                        m_BlockedState = true;
                        m_BlockedByActiveCount++;

                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_BlockedByActiveCount != 0)
                        {
                            m_BlockedByActiveCount--;
                        }

                        if (m_BlockedByActiveCount == 0)
                        {
                            m_BlockedState = false;

                            m_InputsChanged = true;
                        }

                    }
                }
                else
                {
                    if (Args.SignalState)
                    {
                        m_BlockedState = true;
                        m_BlockedByActiveCount++;

                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_BlockedByActiveCount != 0)
                        {
                            m_BlockedByActiveCount--;
                        }

                        if (m_BlockedByActiveCount == 0)
                        {
                            m_BlockedState = false;

                            m_InputsChanged = true;
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Unlike blocking, energy save keeps no count: the last matching event from any watched
        /// function sets m_EnergiSaveActive directly.
        /// </summary>
        private void WatchFxEvent(FxFlagEventArgs Args)
        {
            if (m_WatchFxInputs[Args.FxId].SubOutput== Args.SubSignal)
            {
                if (m_WatchFxInputs[Args.FxId].Inverted)
                {
                    m_EnergiSaveActive = !Args.SignalState;
                    m_InputsChanged = true;
                }
                else
                {
                    m_EnergiSaveActive = Args.SignalState;
                    m_InputsChanged = true;
                }
            }
        }

        #endregion Event_Handlers

        #region Helper_Functions
        /// <summary>
        /// Writes the same state to every heat channel; exceptions raised here are swallowed.
        /// </summary>
        private void SetHeatOutputState(bool NewState)
        {
            try
            {
                foreach (DuplineOutputChannel HeatOutput in m_HeatOutputList)
                {
                    HeatOutput.SetNewChannelState(NewState);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Nothing is written when no energy save channel has been set.
        /// </summary>
        private void SetEnergySaveOutput(bool EsState)
        {
            if (m_EsOutputChannel != null)
            {
                m_EsOutputChannel.SetNewChannelState(EsState);
            }
        }

        #endregion Helper_Functions
    }
}
