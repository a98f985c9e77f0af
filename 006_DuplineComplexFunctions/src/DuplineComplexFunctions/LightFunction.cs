/*
 * Switches a set of Dupline output channels on and off, combining manual toggle inputs with
 * automatic rules driven by PIR channels, an Analink light level and watch-function signals. Input
 * channels and other functions' events only set state fields and raise m_InputsChanged; the bus
 * handler's per-scan call to UpdateFunctionsEvent then runs FunctionMain at most once per scan,
 * which decides the new output state, writes it and announces it through m_FxChangedEvent. All
 * Add* and Set* configuration calls must come before SubscribeToUpdateFxEvent, because that call
 * derives the operation mode from which inputs were added and hooks the other functions' events
 * from the dictionaries filled so far. The same per-scan call counts whole seconds for the PIR off
 * timer and the energy-save timer, and any exception inside FunctionMain, GetFunctionConfig or
 * SetNewChannelState puts the function into a permanent error state that stops further evaluation.
 */
namespace DuplineComplexFunctions
{
    using System;
    using System.Collections.Generic;
    using DuplineBusHandling;
    using DuplineChannels;
    using DuplineInterfacesAndUtils;
    using SmartHouseController;

    /// <summary>
    /// Light function whose state fields are written by event handlers and read by FunctionMain;
    /// the *Event flags mark edges that FunctionMain consumes and clears at the end of each run.
    /// </summary>
    public class LightFunction : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        /// <summary>
        /// Fixed type name that GetFunctionName puts into the text returned by GetFunctionName and
        /// GetFunctionConfig.
        /// </summary>
        private const string m_FunctionName = "Basic Light Function";

        /// <summary>
        /// Stays null when the constructor receives null, in which case subscribing and
        /// unsubscribing skip the bus-handler registration.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler;

        private uint m_FunctionID = 0;
        /// <summary>
        /// Set by FunctionMain and cleared by ClearFunctionRunThisScan, so UpdateFunctionsEvent
        /// evaluates the logic at most once between two clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Starts true so the first UpdateFunctionsEvent runs FunctionMain even if no input has
        /// reported yet.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// True until the end of the first FunctionMain run; meanwhile automatic switch-off is
        /// skipped and a PIR release does not start the off timer.
        /// </summary>
        private bool m_FirstScan = true;

        private bool m_EnergySave = false;
        /// <summary>
        /// Held in seconds: SetEnergySaveDelay multiplies the configured minutes by 60.
        /// </summary>
        private uint m_EnergySaveDelay = 0;
        private uint m_EnergySaveDelayTimer = 0;
        /// <summary>
        /// Gates OneSecondPassedEvent; FunctionMain clears it when a basic input turns the light
        /// off and sets it when a basic input turns the light on.
        /// </summary>
        private bool m_EnergySaveTimerEnabled = true;

        /// <summary>
        /// Default 7 matches no case in FunctionMain's switches, so with no PIR, lux or watch input
        /// only basic inputs change the output; SubscribeToUpdateFxEvent picks 0 to 6 from the
        /// inputs added.
        /// </summary>
        private uint m_OperationMode = 7;

        private bool m_BasicInputUsed = false;
        /// <summary>
        /// Pending toggle request from a basic input, a basic Fx signal, SetFunctionInput input 0
        /// or energy-save expiry; FunctionMain consumes it and clears it.
        /// </summary>
        private bool m_BasicInputState = false;
        /// <summary>
        /// Keyed by channel number; each entry holds the long-press and invert settings used when
        /// that channel's event arrives.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_BasicInputs = new Dictionary<uint, GenericDupInChannel>();

        /// <summary>
        /// Keyed by the source function id; each entry holds the sub-signal to match and whether
        /// its state is inverted.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Reference count for SetFunctionInput input 1; the light's automatic rules stay blocked
        /// while it is above zero.
        /// </summary>
        private uint m_AutoSwitchingCount = 0;
        /// <summary>
        /// Blocks all automatic PIR, lux and watch switching in FunctionMain; manual toggles still
        /// act.
        /// </summary>
        private bool m_AutoSwitchingDisabled = false;
        private Dictionary<uint, GenericDupInChannel> m_DisableAutoInputs = new Dictionary<uint, GenericDupInChannel>();

        private Dictionary<uint, GenericFxSignal> m_DisableAutoFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Debounced PIR presence: set on activation and cleared only when the off timer runs out
        /// or a manual input resets the PIR logic.
        /// </summary>
        private bool m_PirState = false;
        /// <summary>
        /// Edge flag telling FunctionMain that m_PirState changed since its last run.
        /// </summary>
        private bool m_PirEvent = false;

        /// <summary>
        /// Seconds the PIR timer counts down after the last release before presence is dropped; 60
        /// unless SetPirOffTime is called.
        /// </summary>
        private uint m_PirOffTime = 60;
        /// <summary>
        /// Remaining seconds of the off countdown, also reported in the low 16 bits of
        /// GetFunctionValues.
        /// </summary>
        private uint m_PirOffTimerCount = 0;

        /// <summary>
        /// Number of PIR channels currently active; release events decrement it only while it is
        /// above zero.
        /// </summary>
        private uint m_PirActiveCount = 0;
        private Dictionary<uint, GenericDupInChannel> m_PirInputs = new Dictionary<uint, GenericDupInChannel>();

        /// <summary>
        /// Only consulted in mode 0 when basic inputs exist; without basic inputs the PIR switches
        /// on regardless.
        /// </summary>
        private bool m_TurnOnByPir = false;


        private bool m_PirUsed = false;
        /// <summary>
        /// Raw presence seen on the PIR channels right now, unlike the timer-held m_PirState; the
        /// countdown only advances while this is false.
        /// </summary>
        private bool m_RealPirState = false;

        private bool m_LuxUsed = false;

        /// <summary>
        /// Raw Analink threshold: a reading at or below it sets m_LuxState true.
        /// </summary>
        private byte m_LuxOnLevel = 0;
        /// <summary>
        /// Raw Analink threshold: a reading at or above it, when above the on level, sets
        /// m_LuxState false; readings between the two levels leave the state unchanged.
        /// </summary>
        private byte m_LuxOffLevel = 0;

        private bool m_LuxState = false;
        /// <summary>
        /// Makes the first valid reading set the lux state and raise an event even if the state
        /// value itself does not change.
        /// </summary>
        private bool m_LuxWasUndefined = true;
        private bool m_LuxEvent = false;
        private uint m_LuxInputChannel = 0;
        /// <summary>
        /// Last text form of the Analink reading, returned by GetNewAnalinkChannelValueString.
        /// </summary>
        private string m_CurrAnalinkString = "";

        private bool m_WatchUsed = false;
        private bool m_WatchState = false;
        /// <summary>
        /// Makes the first matching watch signal only record the watch state without raising a
        /// watch event; one flag is shared by all watch functions.
        /// </summary>
        private bool m_FirstRTCInput = true;
        private bool m_WatchEvent = false;
        private Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Latch for SetFunctionInput input 0: one true is accepted, then further trues are ignored
        /// until a false re-arms it.
        /// </summary>
        private bool m_AcceptNewBasicInputFromTs = true;

        /// <summary>
        /// Null until the first AddOutputChannel call; the code checks for null before each use.
        /// </summary>
        private List<DuplineOutputChannel> m_OutputAddressList = null;

        private bool m_MasterOverrideEnabled = false;

        /// <summary>
        /// The function's logical on/off state; FunctionMain and the master override write it to
        /// every output channel.
        /// </summary>
        private bool m_CurrentOutputState = false;

        /// <summary>
        /// Once set by a caught exception it is never cleared here, and UpdateFunctionsEvent stops
        /// calling FunctionMain.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        #region Fx Changed EVENT

        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// One args object reused for every raise; a handler that keeps the reference sees its
        /// fields overwritten by the next raise.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        #endregion
        /// <summary>
        /// Enables the once-per-second PIR countdown in UpdateFunctionsEvent; CreateTimerHandler
        /// and RemoveTimerHandler only toggle this flag.
        /// </summary>
        private bool m_TimerXEnabled = false;
        /// <summary>
        /// Number of bus scans that make up one second, read from the global configuration when the
        /// object is created.
        /// </summary>
        private uint m_1Sec = (uint)GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond();
        /// <summary>
        /// Scan counter that UpdateFunctionsEvent uses to produce the one-second tick.
        /// </summary>
        private uint TimerX = 0;

        #region Constructor
        /// <summary>
        /// Only stores the bus handler; inputs, outputs and subscriptions are added through the
        /// separate Add* and Subscribe* calls.
        /// </summary>
        public LightFunction(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
                m_CurrentOutputState = false;
            }
        }
        #endregion
        
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        private void CreateTimerHandler()
        {
            LocalDebug("->LightFx: Aggiunto evento timer su funzione: " + m_FunctionID.ToString());
            m_TimerXEnabled = true;
        }

        private void RemoveTimerHandler()
        {
            m_TimerXEnabled = false;
        }
        #region Input Assignment
        /// <summary>
        /// Registers a manual toggle channel: its press event, long or short depending on
        /// LongPressEnabled, goes to BasicChannelInputEvent, and a channel number already present
        /// is ignored so it is not subscribed twice.
        /// </summary>
        public void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                // Set even when the channel is a duplicate; this flag changes mode 0 PIR behaviour
                // and decides whether CheckForOutputOFFAtStartup forces the light off.
                m_BasicInputUsed = true;
                if (!m_BasicInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewStruct = new GenericDupInChannel();
                    NewStruct.LongPressEnabled = LongPressEnabled;
                    NewStruct.InvertEnabled = InputInverted;
                    if (NewStruct.LongPressEnabled)
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler(this.BasicChannelInputEvent);
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler(this.BasicChannelInputEvent);
                    }
                    m_BasicInputs.Add(NewInput.GetChannelAsNumber(), NewStruct);
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Registers another function's signal as a manual toggle; the event hook itself is made
        /// later in SubscribeToFxFlagEvents, and a repeated id keeps its first settings.
        /// </summary>
        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                m_BasicInputUsed = true;
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal NewStruct = new GenericFxSignal();
                    NewStruct.SubOutput = SubSignal;
                    NewStruct.Inverted = Inverted;
                    m_BasicFxInputs.Add(FxAndOtherID, NewStruct);
                }
            }
            catch { }
        }

        /// <summary>
        /// Registers a channel whose state blocks automatic switching; the state is kept per
        /// channel and combined with the Fx disable signals in DisableAutomaticEvent.
        /// </summary>
        public void AddDisableAutoInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                if (!m_DisableAutoInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewStruct = new GenericDupInChannel();
                    NewStruct.LongPressEnabled = LongPressEnabled;
                    NewStruct.InvertEnabled = InputInverted;
                    if (NewStruct.LongPressEnabled)
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler(this.DisableAutomaticEvent);
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler(this.DisableAutomaticEvent);
                    }
                    m_DisableAutoInputs.Add(NewInput.GetChannelAsNumber(), NewStruct);
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Registers another function's signal as an automatic-switching block; its event is hooked
        /// in SubscribeToFxFlagEvents and handled by DisableAutomaticFxEvent.
        /// </summary>
        public void AddFxDisableInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                if (!m_DisableAutoFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal NewStruct = new GenericFxSignal();
                    NewStruct.SubOutput = SubSignal;
                    NewStruct.Inverted = Inverted;
                    m_DisableAutoFxInputs.Add(FxAndOtherID, NewStruct);
                }
            }
            catch { }
        }

        /// <summary>
        /// Registers a presence channel on its short-press event; several PIR channels are tracked
        /// together through m_PirActiveCount.
        /// </summary>
        public void AddPirChannel(ref DuplineInputChannel NewPir, bool Inverted)
        {
            if (NewPir != null)
            {
                m_PirUsed = true;
                if (!m_PirInputs.ContainsKey(NewPir.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewStruct = new GenericDupInChannel();
                    NewStruct.LongPressEnabled = false;
                    NewStruct.InvertEnabled = Inverted;
                    NewPir.m_ShortPressEvent += new ShortPressHandler(this.PirInputEvent);
                    m_PirInputs.Add(NewPir.GetChannelAsNumber(), NewStruct);
                    NewPir.SubscribeToChannelDataEvent();
                    NewPir.UseChannelAsDigital();
                }
            }
        }

        public void SetPirOffTime(uint PirOffTime)
        {
            m_PirOffTime = PirOffTime;
        }

        public void SetEnergySave(bool EnergySave)
        {
            m_EnergySave = EnergySave;
        }

        /// <summary>
        /// Runs once per second while m_EnergySaveTimerEnabled; with the light on it counts seconds
        /// and, at the delay, queues a basic toggle that FunctionMain turns into a switch-off.
        /// </summary>
        private void OneSecondPassedEvent()
        {
            if ((m_EnergySave) && (m_CurrentOutputState))
            {
                m_EnergySaveDelayTimer++;
                // Example: a delay of 5 minutes is 300 seconds, so the toggle is queued on the
                // 300th tick with the light on; a delay of 0 queues it on the first tick.
                if (m_EnergySaveDelayTimer >= m_EnergySaveDelay)
                {
                    m_InputsChanged = true;
                    m_BasicInputState = true;
                    m_EnergySaveDelayTimer = 0;
                }
            }
            else
            {
                // Any second with energy save off or the light off restarts the count from zero.
                m_EnergySaveDelayTimer = 0;
            }
        }

        public void SetEnergySaveDelay(uint EnergySaveDelay)
        {
            m_EnergySaveDelay = (EnergySaveDelay * 60);
        }

        public void SetTurnOnByPir(bool TurnOnByPir)
        {
            m_TurnOnByPir = TurnOnByPir;
        }
      
        /// <summary>
        /// Hooks the single Analink light-level channel to LuxInputEvent and switches the channel
        /// to analog mode.
        /// </summary>
        public void AddLuxChannel(ref DuplineInputChannel LuxChannel)
        {
            if (LuxChannel != null)
            {
                m_LuxUsed = true;
                m_LuxInputChannel = LuxChannel.GetChannelAsNumber();
                LuxChannel.m_AnalinkEvent += new AnalinkHandler(this.LuxInputEvent);
                LuxChannel.SubscribeToChannelDataEvent();
                LuxChannel.UseChannelAsAnalink();
            }
        }

        public void SetLuxOnLevel(byte LuxOnLevel)
        {
            m_LuxOnLevel = LuxOnLevel;
        }

        public void SetLuxOffLevel(byte LuxOffLevel)
        {
            m_LuxOffLevel = LuxOffLevel;
        }

        /// <summary>
        /// Registers another function's signal as the time window; a repeated id keeps its first
        /// settings, and the event is hooked later in SubscribeToFxFlagEvents.
        /// </summary>
        public void AddWatchFunction(uint WatchFunctionId, uint SubSignal, bool Inverted)
        {
            if (!m_WatchFxInputs.ContainsKey(WatchFunctionId))
            {
                GenericFxSignal NewStruct = new GenericFxSignal();
                NewStruct.SubOutput = SubSignal;
                NewStruct.Inverted = Inverted;
                m_WatchFxInputs.Add(WatchFunctionId, NewStruct);
                m_WatchUsed = true;
            }
        }
        #endregion Input Assignment

        #region Output Assignment
        /// <summary>
        /// Adds a channel driven by the function; if any added non-inverted channel already reads
        /// on, the function starts in the on state.
        /// </summary>
        public void AddOutputChannel(ref DuplineOutputChannel NewOutput)
        {
            if (NewOutput != null)
            {
                if (m_OutputAddressList == null)
                {
                    m_OutputAddressList = new List<DuplineOutputChannel>();
                }
                m_OutputAddressList.Add(NewOutput);
                if ((NewOutput.GetStateOfOutput() == true) && (NewOutput.InvertEnable == false))
                {
                    m_CurrentOutputState = true;
                }
            }
        }
        #endregion Output Assignment
        /// <summary>
        /// With no manual inputs the light starts off and this is announced at once; the outputs
        /// themselves are only written by the next FunctionMain.
        /// </summary>
        public void CheckForOutputOFFAtStartup()
        {
            if (!m_BasicInputUsed)
            {
                m_CurrentOutputState = false;
                RaiseFxChangedEvent(0, m_CurrentOutputState);
            }
        }

        #region IDuplineFunction Interface Implementation
        /// <summary>
        /// Per-scan entry point: runs the switching logic when something changed and not yet run
        /// this scan, then advances the one-second timers.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            // A function in error state is never evaluated again, and input changes stay pending
            // until the run flag is cleared.
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState && m_InputsChanged)
            {
                FunctionMain();
            }

            // Post-increment compares the old value, so the tick comes every m_1Sec + 1 calls;
            // with m_1Sec = 10, the 11th call fires it and resets the counter.
            if (TimerX++ >= m_1Sec)
            {
                TimerX = 0;
                if (m_TimerXEnabled)
                {
                    PirTimeoutEvent();
                }
                if (m_EnergySaveTimerEnabled)
                {
                    OneSecondPassedEvent();
                }
            }
        }

        /// <summary>
        /// Maps the used automatic inputs to a mode: 0 PIR, 1 lux, 2 watch, 3 PIR and lux, 4 lux
        /// and watch, 5 PIR and watch, 6 all three; with none, the mode stays at its current value.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            if (m_PirUsed && m_LuxUsed && m_WatchUsed)
            {
                m_OperationMode = 6;
            }
            else if (m_PirUsed && m_WatchUsed)
            {
                m_OperationMode = 5;
            }
            else if (m_LuxUsed && m_WatchUsed)
            {
                m_OperationMode = 4;
            }
            else if (m_PirUsed && m_LuxUsed)
            {
                m_OperationMode = 3;
            }
            else if (m_WatchUsed)
            {
                m_OperationMode = 2;
            }
            else if (m_LuxUsed)
            {
                m_OperationMode = 1;
            }
            else if (m_PirUsed)
            {
                m_OperationMode = 0;
            }
            // Hooks the other functions' events, then registers with the bus handler to receive
            // the per-scan UpdateFunctionsEvent calls.
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Reverses SubscribeToUpdateFxEvent; C# delegate removal matches target and method, so the
        /// new delegate instances remove the handlers added earlier.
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
        /// For each configured basic, disable and watch source id, hooks this function's matching
        /// handler to that function's change event; ids not in the global function dictionary, or
        /// whose function lacks the event interface, are skipped without notice.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_BasicFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent += new FunctionFlagChangedHandler(this.BasicFxInputEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_DisableAutoFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent += new FunctionFlagChangedHandler(this.DisableAutomaticFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent += new FunctionFlagChangedHandler(this.WatchFxEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of SubscribeToFxFlagEvents over the same three dictionaries, so it must see the
        /// same global dictionary contents to remove every handler.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_BasicFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.BasicFxInputEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_DisableAutoFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.DisableAutomaticFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(KeyValue.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[KeyValue.Key]);
                        TheFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.WatchFxEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the function id, sub-signal and new state to subscribers; with no subscriber
        /// nothing is sent.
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
        /// Evaluates one scan: from the current on or off state it applies the automatic rules for
        /// the operation mode, then the pending manual toggle, announces a change, writes the
        /// outputs and clears the edge flags.
        /// </summary>
        public void FunctionMain()
        {
            try
            {
                m_HaveIRunThisScan = true;
                bool LocalFxEvent = false;
                // Cleared before the logic runs, so an input changing during this run re-arms it
                // for a later scan.
                m_InputsChanged = false;

                // The on branch only looks for reasons to turn off and the off branch only for
                // reasons to turn on, so each run changes the state at most once.
                if (m_CurrentOutputState)
                {
                    // Automatic switch-off is skipped on the first scan so the start-up state is
                    // not dropped before all inputs have reported.
                    if (!m_AutoSwitchingDisabled && !m_FirstScan)
                    {
                        switch (m_OperationMode)
                        {
                            // Each off rule needs the relevant state to be false together with its
                            // edge flag, so a level that is merely still false does not switch off
                            // again.
                            case 0:
                                if ((m_PirState == false) && (m_PirEvent == true))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 1:
                                if ((m_LuxState == false) && (m_LuxEvent == true))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 2:
                                if ((m_WatchState == false) && (m_WatchEvent == true))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 3:
                                if (((m_LuxState == false) && (m_LuxEvent == true)) || ((m_PirState == false) && (m_PirEvent == true)))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 4:
                                if (((m_WatchState == false) && (m_WatchEvent == true)) || ((m_LuxState == false) && (m_LuxEvent == true)))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 5:
                                if (((m_WatchState == false) && (m_WatchEvent == true)) || ((m_PirState == false) && (m_PirEvent == true)))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                            case 6:
                                // Mode 6 turns off when the lux state drops, or with the watch
                                // state false when either the lux state is still true or the PIR
                                // state is false, provided a matching edge occurred.
                                if (((m_LuxState == false) && (m_LuxEvent == true)) || ((m_WatchState == false) && (m_LuxState == true) && ((m_WatchEvent == true) || (m_LuxEvent == true))) || ((m_WatchState == false) && (m_PirState == false) && ((m_PirEvent == true) || (m_WatchEvent == true))))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = false;
                                }
                                break;
                        }
                    }

                    // A manual toggle while on turns off regardless of the automatic rules and
                    // stops the energy-save timer until the next manual switch-on.
                    if (m_BasicInputState)
                    {
                        m_EnergySaveTimerEnabled = false;
                        m_EnergySaveDelayTimer = 0;
                        LocalFxEvent = true;
                        m_CurrentOutputState = false;
                        m_BasicInputState = false;
                    }

                    // An event goes out whenever this branch ends with the light off, or when an
                    // automatic rule fired.
                    if ((m_CurrentOutputState == false) || (LocalFxEvent))
                    {
                        LocalFxEvent = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                else
                {
                    if (!m_AutoSwitchingDisabled)
                    {
                        switch (m_OperationMode)
                        {
                            // With manual inputs present, PIR switches on only if SetTurnOnByPir
                            // enabled it; without them presence alone switches on.
                            case 0:
                                if (m_BasicInputUsed)
                                {
                                    if (m_TurnOnByPir && m_PirState && m_PirEvent)
                                    {
                                        LocalDebug("->LightFx: Luce accesa da PIR (m_BasicInputUsed)");
                                        LocalFxEvent = true;
                                        m_CurrentOutputState = true;
                                    }
                                }
                                else
                                {
                                    if (m_PirState && m_PirEvent)
                                    {
                                        LocalDebug("->LightFx: Luce accesa da PIR");
                                        LocalFxEvent = true;
                                        m_CurrentOutputState = true;
                                    }
                                }
                                break;
                            case 1:
                                if (m_LuxState && m_LuxEvent)
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                            case 2:
                                if (m_WatchState && m_WatchEvent)
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                            case 3:
                                if (m_LuxState && m_PirState && (m_LuxEvent || m_PirEvent))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                            case 4:
                                if (m_WatchState && m_LuxState && (m_WatchEvent || m_LuxEvent))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                            case 5:
                                if (m_WatchState && m_PirState && (m_WatchEvent || m_PirEvent))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                            case 6:
                                // Mode 6 turns on when watch and lux are both true, or, with the
                                // watch state false, when lux and PIR are both true; either way an
                                // edge on one of the inputs is needed.
                                if (((m_WatchState && m_LuxState) && (m_WatchEvent || m_LuxEvent)) || (((m_LuxState && m_PirState) && (m_WatchState == false)) && ((m_LuxEvent || m_PirEvent) || m_WatchEvent)))
                                {
                                    LocalFxEvent = true;
                                    m_CurrentOutputState = true;
                                }
                                break;
                        }
                    }

                    // A manual toggle while off turns on and re-arms the energy-save timer from
                    // zero.
                    if (m_BasicInputState)
                    {
                        m_EnergySaveTimerEnabled = true;
                        m_EnergySaveDelayTimer = 0;
                        m_CurrentOutputState = true;
                        m_BasicInputState = false;
                        m_EnergySaveDelayTimer = 0;
                    }

                    // Same rule as the on branch: announce whenever the light ends up on or an
                    // automatic rule fired.
                    if ((m_CurrentOutputState) || (LocalFxEvent))
                    {
                        LocalFxEvent = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }

                // A pending master override makes this run skip the output write once, leaving the
                // override's value on the channels, and clearing the flag lets the next run write
                // again.
                if (m_MasterOverrideEnabled == false)
                {
                    SetNewChannelState(m_CurrentOutputState);
                }
                else
                {
                    DisableMasterOverride(); //DisableMasterOverride is called because the outputs are no more override
                }

                // The first run announces its state even when nothing switched, so subscribers
                // learn the start-up value.
                if (m_FirstScan == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }

                // Edges are consumed here; each is acted on in at most one run.
                m_PirEvent = false;
                m_LuxEvent = false;
                m_WatchEvent = false;
            }
            catch
            {
                // Any exception disables the function for good, since UpdateFunctionsEvent checks
                // this flag before calling FunctionMain.
                m_IsThisFunctionInErrorState = true;
            }

        }

        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Must be called between scans; until then UpdateFunctionsEvent will not run FunctionMain
        /// again.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        /// <summary>
        /// Only sets the flag that makes the next FunctionMain skip its output write;
        /// RunMasterOverrideFunction does the actual forcing.
        /// </summary>
        public void EnableMasterOverride()
        {
            m_MasterOverrideEnabled = true;
        }

        /// <summary>
        /// MasterState 0 forces the outputs off and 1 forces them on, updating the logical state
        /// and raising an event only when it changes; any other value does nothing.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            if (MasterState == 0)
            {
                SetNewChannelState(false);
                if (m_CurrentOutputState)
                {
                    m_CurrentOutputState = false; //The old function state should be kept before master override, but we have no memory chip or anything else to do so. We just  turn off, as default state.
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }
                PirResetOnManualInput();
            }
            else if (MasterState == 1)
            {
                SetNewChannelState(true);
                if (m_CurrentOutputState == false)
                {
                    m_CurrentOutputState = true;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }
                PirResetOnManualInput();
            }
        }

        public void DisableMasterOverride()
        {
            m_MasterOverrideEnabled = false;
        }

        /// <summary>
        /// Example: function 12 yields "ID: 12 :: Function Type: Basic Light Function" followed by
        /// CR LF.
        /// </summary>
        public string GetFunctionName()
        {
            return String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// Appends either the error line or one line per output address; output lines are skipped
        /// when no output has been added.
        /// </summary>
        public string GetFunctionConfig()
        {
            string ReturnStr = "";
            try
            {
                ReturnStr = GetFunctionName();
                if (m_IsThisFunctionInErrorState)
                {
                    ReturnStr += "Function State: Error/Disabled \r\n";
                }
                else if (m_OutputAddressList != null)
                {
                    foreach (DuplineOutputChannel OutputChannel in m_OutputAddressList)
                    {
                        ReturnStr = ReturnStr + "Output: " + OutputChannel.GetChannelAddressAsString() + "\r\n";
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                ReturnStr = GetFunctionName();
                ReturnStr += "Function State: Error/Disabled \r\n";
            }
            return ReturnStr;
        }

        /// <summary>
        /// Fixed format "id,0,0,state;" where state is 1 for on and 0 for off, e.g. "12,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            string ReturnStr = "";
            ReturnStr += m_FunctionID.ToString();
            ReturnStr += ",0,0,";
            if (m_CurrentOutputState)
            {
                ReturnStr += "1;";
            }
            else
            {
                ReturnStr += "0;";
            }
            return ReturnStr;
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }

        /// <summary>
        /// Virtual output 0 is the light state and 1 is the automatic-switching block; any other
        /// number, or an error state, reads false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool ReturnBool = false;

            if (false == m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0: ReturnBool = m_CurrentOutputState;
                        break;
                    case 1: ReturnBool = m_AutoSwitchingDisabled;
                        break;
                }
            }
            return ReturnBool;
        }

        /// <summary>
        /// Input 0 is a manual toggle and input 1 a counted disable of automatic switching; returns
        /// false for any other input number.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            if (InputNr == 0)
            {
                if (NewState)
                {
                    // Only the first true after a false is accepted, so a held true queues one
                    // toggle, not one per call.
                    if (m_AcceptNewBasicInputFromTs == true)
                    {
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        m_AcceptNewBasicInputFromTs = false;
                        PirResetOnManualInput();
                    }
                }
                else
                {
                    m_AcceptNewBasicInputFromTs = true;
                }
                return true;
            }
                //Switch disable
            else if (InputNr == 1)
            {
                // Each true adds one request; the block lifts only when an equal number of falses
                // has come, e.g. two trues and one false leave it active.
                if (NewState == true)
                {
                    m_AutoSwitchingCount++;
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    // The count does not go below zero, so extra falses are ignored; the channel
                    // and Fx disable handlers overwrite m_AutoSwitchingDisabled from their own
                    // states without looking at this count.
                    if (m_AutoSwitchingCount != 0)
                    {
                        m_AutoSwitchingCount--;
                    }
                    if (m_AutoSwitchingCount == 0)
                    {
                        m_AutoSwitchingDisabled = false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Packs status into one value: bits 0 to 15 hold the remaining PIR off seconds, bit 16 the
        /// light state, bit 17 the raw PIR state and bit 18 whether PIR is used; e.g. 45 seconds,
        /// on, PIR used and idle gives 0x0005002D. The argument is not used.
        /// </summary>
        public int GetFunctionValues(uint FunctionValue)
        {
            int ReturnValue = ((int)(m_PirOffTimerCount) & 0x0000ffff);
            if (m_CurrentOutputState) ReturnValue |= 0x00010000;

            if (m_RealPirState) ReturnValue |= 0x00020000;
            if (m_PirUsed) ReturnValue |= 0x00040000;

            return ReturnValue;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }
        #endregion

        #region Specific Function Control Methods
        /// <summary>
        /// A press on a registered channel queues a manual toggle; with inversion the press counts
        /// when the channel state is false, and the PIR logic is reset at once.
        /// </summary>
        private void BasicChannelInputEvent(DigitalEventArgs Args)
        {
            if (m_BasicInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (Args.m_ChannelState == false)
                {
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput();
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput();
                }
            }
        }

        /// <summary>
        /// Acts only on the configured sub-signal of the source function; a matching active signal
        /// queues a toggle just like a channel press.
        /// </summary>
        private void BasicFxInputEvent(FxFlagEventArgs Args)
        {
            if (m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicFxInputs[Args.FxId].Inverted)
                {
                    if (Args.SignalState == false)
                    {
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput();
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput();
                    }
                }
            }
        }

        /// <summary>
        /// Stores the channel's effective state, then recomputes the block as the OR of all disable
        /// channels and disable Fx signals.
        /// </summary>
        private void DisableAutomaticEvent(DigitalEventArgs Args)
        {
            if (m_DisableAutoInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                m_DisableAutoInputs[Args.m_ChannelNumber].State = !(Args.m_ChannelState);
            }
            else
            {
                m_DisableAutoInputs[Args.m_ChannelNumber].State = Args.m_ChannelState;
            }

            m_AutoSwitchingDisabled = false;
            foreach (KeyValuePair<uint, GenericDupInChannel> KeyValue in m_DisableAutoInputs)
            {
                if (KeyValue.Value.State == true)
                {
                    m_AutoSwitchingDisabled = true;
                    break;
                }
            }
            if (m_AutoSwitchingDisabled == false)
            {
                foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_DisableAutoFxInputs)
                {
                    if (KeyValue.Value.State == true)
                    {
                        m_AutoSwitchingDisabled = true;
                        break;
                    }
                }
            }
            // When the last block clears, the PIR logic restarts from idle instead of acting on
            // presence recorded while automatic switching was blocked.
            if (m_AutoSwitchingDisabled == false)
            {
                PirResetOnManualInput();
            }
        }

        /// <summary>
        /// Same OR recomputation as DisableAutomaticEvent, started from the Fx side; signals with
        /// another sub-signal are ignored entirely.
        /// </summary>
        private void DisableAutomaticFxEvent(FxFlagEventArgs Args)
        {
            if (m_DisableAutoFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_DisableAutoFxInputs[Args.FxId].Inverted)
                {
                    m_DisableAutoFxInputs[Args.FxId].State = !Args.SignalState;
                }
                else
                {
                    m_DisableAutoFxInputs[Args.FxId].State = Args.SignalState;
                    
                }
                
                m_AutoSwitchingDisabled = false;
                foreach (KeyValuePair<uint, GenericFxSignal> KeyValue in m_DisableAutoFxInputs)
                {
                    if (KeyValue.Value.State == true)
                    {
                        m_AutoSwitchingDisabled = true;
                        break;
                    }
                }
                if (m_AutoSwitchingDisabled == false)
                {
                    foreach (KeyValuePair<uint, GenericDupInChannel> KeyValue in m_DisableAutoInputs)
                    {
                        if (KeyValue.Value.State)
                        {
                            m_AutoSwitchingDisabled = true;
                            break;
                        }
                    } 
                }
                if (m_AutoSwitchingDisabled == false)
                {
                    PirResetOnManualInput();
                }
            }
        }

        /// <summary>
        /// Tracks presence across all PIR channels with a counter; activation sets m_PirState and
        /// its edge, and the last release starts the off countdown in PirTimeoutEvent.
        /// </summary>
        private void PirInputEvent(DigitalEventArgs Args)
        {
            // Inverted channels are active when their state is false; activation stops the
            // countdown and reloads it, and the state edge is raised only on the change from
            // false.
            if (m_PirInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    m_RealPirState = true;
                    RemoveTimerHandler();
                    m_PirActiveCount++;
                    LocalDebug("->LightFx: Incremento -- m_PirActiveCount=" + m_PirActiveCount.ToString());
                    if (m_PirState == false)
                    {
                        m_PirState = true;
                        m_PirEvent = true;
                        m_InputsChanged = true;
                    }
                    m_PirOffTimerCount = m_PirOffTime;
                }
                else
                {
                    m_RealPirState = false;
                    if (m_PirActiveCount != 0)
                    {
                        m_PirActiveCount--;
                        LocalDebug("->LightFx: Decremento -- m_PirActiveCount=" + m_PirActiveCount.ToString());
                    }
                    // The countdown starts only when every PIR channel is released and after the
                    // first scan has run.
                    if ((m_PirActiveCount == 0) && (m_FirstScan == false))
                    {
                        m_PirOffTimerCount = m_PirOffTime;
                        CreateTimerHandler();
                    }
                }
            }
            else
            {
                // Non-inverted channels are active when their state is true; here the timer is
                // enabled already on activation, and PirTimeoutEvent holds the count while
                // m_RealPirState is true.
                if (Args.m_ChannelState)
                {
                    m_RealPirState = true;
                    m_PirActiveCount++;
                    LocalDebug("->LightFx: Incremento -- m_PirActiveCount=" + m_PirActiveCount);
                    
                    // A held presence with no running timer is cleared so the code below sets it
                    // again and raises a fresh edge for FunctionMain.
                    if (m_PirState && !m_TimerXEnabled) m_PirState = false; //Force the pirstate false
                    // With the countdown already running, activation reloads it to the full off
                    // time and keeps the timer enabled.
                    if (m_PirState && m_TimerXEnabled)
                    {
                        m_PirOffTimerCount = m_PirOffTime;
                        CreateTimerHandler();
                    }
                    m_PirOffTimerCount = m_PirOffTime;
                    if (m_PirState == false)
                    {
                        CreateTimerHandler();
                        
                        m_PirState = true;
                        m_PirEvent = true;
                        m_InputsChanged = true;
                        m_PirOffTimerCount = m_PirOffTime;
                    }
                }
                else
                {
                    if (m_PirActiveCount != 0)
                    {

                        m_PirActiveCount--;
                        LocalDebug("->LightFx: Decremento -- m_PirActiveCount=" + m_PirActiveCount.ToString());
                    }
                    // The raw state stays true while any other PIR channel is still active.
                    m_RealPirState = (m_PirActiveCount != 0);
                    if ((m_PirActiveCount == 0) && (m_FirstScan == false))
                    {
                        m_PirOffTimerCount = m_PirOffTime;
                        CreateTimerHandler();
                    }
                }
            }
        }
        /// <summary>
        /// Called once per second while the timer flag is set; counts down only while no PIR is
        /// active and drops presence at zero. Example: off time 60 gives 60 idle ticks after the
        /// last release.
        /// </summary>
        private void PirTimeoutEvent()
        {
            LocalDebug("->LightFx: Evento timer Pir, timer PIR = " + m_PirOffTimerCount.ToString());
            if (m_PirOffTimerCount != 0)
            {
                if (m_RealPirState == false) m_PirOffTimerCount--;
            }
            // A count already at zero, for instance with off time 0, drops presence on the first
            // tick.
            if (m_PirOffTimerCount == 0)
            {
                LocalDebug("->LightFx: Raggiunto 0");
                m_PirState = false;
                m_PirEvent = true;
                m_InputsChanged = true;
                RemoveTimerHandler();
            }
        }
        /// <summary>
        /// Called on manual and override actions: with PIR configured it stops the countdown and
        /// clears presence and its pending edge, so the next PIR activation is seen as a new edge.
        /// </summary>
        private void PirResetOnManualInput()
        {
            if (m_PirUsed)
            {
                RemoveTimerHandler();
                m_PirState = false;
                m_PirEvent = false;
                m_PirOffTimerCount = 0;
            }
        }

        /// <summary>
        /// Converts the Analink reading into a two-level state with hysteresis and records its text
        /// for display.
        /// </summary>
        private void LuxInputEvent(AnalinkEventArgs Args)
        {
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            if (Args.m_SensorLost == false)
            {
                // Example with on level 20 and off level 40: 15 sets the state true, 30 leaves it
                // as is, 45 sets it false; the on test is checked first, so it wins when the
                // levels overlap.
                if (Args.m_AnalinkValue <= m_LuxOnLevel)
                {
                    if ((m_LuxState == false) || (m_LuxWasUndefined))
                    {
                        m_LuxState = true;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_LuxWasUndefined = false;
                    }
                }
                else if (Args.m_AnalinkValue >= m_LuxOffLevel)
                {
                    if ((m_LuxState == true) || (m_LuxWasUndefined))
                    {
                        m_LuxState = false;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_LuxWasUndefined = false;
                    }
                }
            }
            else
            {
                // A lost sensor clears the lux state, raising an edge only if it was true.
                if (m_LuxState == true)
                {
                    m_LuxState = false;
                    m_LuxEvent = true;
                    m_InputsChanged = true;
                }
            }
        }

        /// <summary>
        /// Records the watch state for the configured sub-signal, inverted if set; the first
        /// matching signal only initialises the state so the light does not switch on the initial
        /// report.
        /// </summary>
        private void WatchFxEvent(FxFlagEventArgs Args)
        {
            LocalDebug("->LightFx: RTC Event: " + Args.SignalState.ToString());
            if (m_WatchFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_WatchFxInputs[Args.FxId].Inverted)
                {
                    m_WatchState = !(Args.SignalState);
                    if (m_FirstRTCInput)
                    {
                        m_FirstRTCInput = false;
                    }
                    else
                    {
                        m_WatchEvent = true;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    m_WatchState = Args.SignalState;
                    if (m_FirstRTCInput)
                    {
                        m_FirstRTCInput = false;
                    }
                    else
                    {
                        m_WatchEvent = true;
                        m_InputsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Writes one state to every output channel in the order they were added; an exception
        /// part-way leaves earlier channels written and puts the function into error state.
        /// </summary>
        public void SetNewChannelState(bool ChannelState)
        {
            try
            {
                if (m_OutputAddressList != null)
                {
                    foreach (DuplineOutputChannel OutputChannel in m_OutputAddressList)
                    {
                        OutputChannel.SetNewChannelState(ChannelState);
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Returns the last Analink text while the function works, and an empty string once it is
        /// in error state.
        /// </summary>
        public string GetNewAnalinkChannelValueString()
        {
            string ReturnStr = "";
            if (false == m_IsThisFunctionInErrorState)
            {
                ReturnStr = m_CurrAnalinkString;
            }
            return ReturnStr;
        }
        #endregion Specific Function Control Methods
        private void LocalDebug(string str)
        {
        }
    }
}
