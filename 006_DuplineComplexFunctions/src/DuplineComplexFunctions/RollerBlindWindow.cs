/*
 * Drives a blind, window or door motor through two lists of output channels. Each bus scan it
 * decides whether to move up, move down, pause for a reversal or stop. Button channels, a rain
 * contact, analink wind and temperature channels and other functions' flag events feed it through
 * handlers that only latch pending requests into fields. FunctionMain runs at most once per scan
 * through UpdateFunctionsEvent; it consumes and clears those latches, steps a four-state machine
 * and sets the motor channels. Travel and reversal times are counted in scans, and whether the
 * blind is moving is published as virtual output 0 and as a flag event. Inputs and watch ids must
 * be added before SubscribeToUpdateFxEvent, because that call looks the watch functions up.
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
    /// A class to control 2 outputs on pulse time,
    /// to drive blinds or doors motors
    /// Can also be used to create a 3 position switch
    /// Can also link in Watchdog, Aneo Metre Wind sensor,
    /// Temperature sensor and or other function outputs
    /// </summary>
    public class RollerBlindWindow : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        #region Class varables

        /// <summary>
        /// Reported by GetFunctionName after the ID, so it shows up in both the config and name
        /// strings.
        /// </summary>
        private const string m_FunctionName = "Window Function";

        // Common Class Variables
        private DuplineBusHandler m_TheBusHandler;

        private uint m_FunctionID = 0;
        /// <summary>
        /// Set at the start of FunctionMain and cleared by ClearFunctionRunThisScan, so
        /// UpdateFunctionsEvent runs the logic at most once between clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        // Unique Class Variables
        private const ushort STATE_DOWN = 0;
        /// <summary>
        /// Request values written by the sensor and watch handlers. STATE_DOWN shares the value 0
        /// with STATE_STOPPED and STATE_UP shares 1 with STATE_GOING_UP, so comparisons against the
        /// last motor state work numerically with either name.
        /// </summary>
        private const ushort STATE_UP = 1;
        private const ushort STATE_NO_CHANGE = 2;

        /// <summary>
        /// Values of m_RollerBlindMainState and m_RollerBlindLastState; GetFunctionConfig prints
        /// any value outside 0 to 3 as nothing at all.
        /// </summary>
        private const ushort STATE_STOPPED = 0;
        private const ushort STATE_GOING_UP = 1;
        private const ushort STATE_GOING_DOWN = 2;
        private const ushort STATE_REVERSING_BLINDS = 3;

        /// <summary>
        /// Pending master command, set by RunMasterOverrideFunction and consumed and reset to
        /// MASTER_NO_CHANGE on the next FunctionMain run.
        /// </summary>
        private const ushort MASTER_NO_CHANGE = 0;
        private const ushort MASTER_GO_VIRTUAL_ON = 1;
        private const ushort MASTER_GO_VIRTUAL_OFF = 2;

        /// <summary>
        /// Set by the input handlers and cleared at the end of FunctionMain, but only WatchFxEvent
        /// reads it, where it is used as a local go/no-go flag.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// Forces one flag event on the first FunctionMain run, even when the output has not
        /// changed.
        /// </summary>
        private bool m_FirstScan = true;

        // Command Variables
        private bool m_CurrentOutputState = false;

        /// <summary>
        /// Latches true on an up press, from a button event or SetFunctionInput(0, true).
        /// FunctionMain copies and clears it, so each press is acted on in exactly one run.
        /// </summary>
        private bool m_UpInputState = false;
        /// <summary>
        /// Keyed by bus channel number; the value holds the invert flag that RollUpInputEvent looks
        /// up for the channel raising the event.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_RollUpInputs = new Dictionary<uint, GenericDupInChannel>();

        private bool m_DownInputState = false;
        private Dictionary<uint, GenericDupInChannel> m_RollDownInputs = new Dictionary<uint, GenericDupInChannel>();

        // Blind Clock input Variables
        private bool m_WatchUsed = false;
        /// <summary>
        /// m_NewWatchState is a one-run request that FunctionMain clears; m_CurrentRollClockState
        /// remembers the last request, so a repeated watch state does not issue it again.
        /// </summary>
        private ushort m_NewWatchState = STATE_NO_CHANGE;
        private ushort m_CurrentRollClockState = STATE_NO_CHANGE;
        /// <summary>
        /// Keyed by the watched function's ID; each entry stores the sub-signal to follow, its
        /// invert flag and the latest state.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();

        // Wind Gauge Ane-O-Meter Variables
        private bool m_AneoMeterUsed = false;
        /// <summary>
        /// Pending wind request, consumed and reset by FunctionMain; m_CurrentWindState stops the
        /// same request from being repeated while the wind stays on one side.
        /// </summary>
        private ushort m_NewAneoMeterState = STATE_NO_CHANGE;
        private byte m_WindLow = 0;
        /// <summary>
        /// Both wait times are counts of analink events, not scans, because WindGaugeEvent
        /// increments the counters once per event.
        /// </summary>
        private uint m_WindLowWaitTime = 0;
        private byte m_WindHigh = 0;
        private uint m_WindHighWaitTime = 0;
        private ushort m_CurrentWindState = STATE_NO_CHANGE;
        /// <summary>
        /// Stored for reference only; the wind handler is tied to the channel through the event
        /// subscription, not through this number.
        /// </summary>
        private uint m_AnalinkWindInputChannel = 0;
        /// <summary>
        /// Last analink text for the wind channel, returned by GetNewAnalinkChannelValueString.
        /// </summary>
        private string m_AneoMeterAnalinkString = "";

        // Temperature Variables
        private bool m_TempUsed = false;
        /// <summary>
        /// Temperature at or above the on level requests up, at or below the off level requests
        /// down; the band between clears any pending request.
        /// </summary>
        private byte m_TempOnLevel = 0;
        private byte m_TempOffLevel = 0;
        private ushort m_CurrentTempState = STATE_NO_CHANGE;
        private ushort m_NewTemperatureState = STATE_NO_CHANGE;
        private uint m_TempInputAddress = 0;
        private string m_TempAnalinkString = "";

        // Rain Sensor Variables
        private bool m_RainSensorUsed = false;
        /// <summary>
        /// Latched true by RainSensorEvent on a true edge and cleared by FunctionMain after it is
        /// copied.
        /// </summary>
        private bool m_RainSensorState = false;
        private uint m_RainSensorInputAddress = 0;

        // Two Position Outputs
        private List<DuplineOutputChannel> m_MotorUpOutputList = new List<DuplineOutputChannel>();
        /// <summary>
        /// Every channel in the up list follows the up command and every channel in the down list
        /// follows the down command; MotorControl decides the pair of levels.
        /// </summary>
        private List<DuplineOutputChannel> m_MotorDownOutputList = new List<DuplineOutputChannel>();
        /// <summary>
        /// Both are in scans, set from seconds and tenths of a second by SetRollTime and
        /// SetReverseTime; left at zero, the motor stops after the first counted run.
        /// </summary>
        private uint m_RollTime = 0;
        private uint m_ReverseTime = 0;
        private ushort m_RollerBlindMainState = STATE_STOPPED;
        private ushort m_RollerBlindLastState = STATE_STOPPED;
        /// <summary>
        /// Counts runs spent in a going state; it is compared with m_RollTime and reset on each
        /// state change.
        /// </summary>
        private uint m_RollTimeCounter = 0;
        /// <summary>
        /// Counts runs spent in the reversing state; it is a ushort compared against the uint
        /// m_ReverseTime.
        /// </summary>
        private ushort m_ReverseTimeCounter = 0;
        /// <summary>
        /// Counts consecutive STATE_STOPPED runs that chose a move; idle stopped runs reset it to
        /// zero.
        /// </summary>
        private ushort m_ReverseCounterStopped = 0;

        /// <summary>
        /// Consecutive low or high wind readings; reset when the wind crosses to the other side or
        /// into the band between.
        /// </summary>
        private ushort m_WindLowTimeCounter = 0;
        private ushort m_WindHighTimeCounter = 0;

        // Enable Masterable state machines
        private ushort m_MasterOverrideState = 0;

        /// <summary>
        /// Set by any caught exception; once set, UpdateFunctionsEvent stops running the logic and
        /// the status and config strings report the error.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        /// <summary>
        /// The same instance is refilled and passed on every raise, so a handler that keeps the
        /// reference sees later values.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();
        public event FunctionFlagChangedHandler m_FxChangedEvent;

        #endregion Variables

        #region Constructors and Init Functions

        /// <summary>
        /// Function to control a window or blind motor.
        /// </summary>
        /// <param name="TheBusHandler">Internal Bus Handler.</param>
        public RollerBlindWindow(ref DuplineBusHandler TheBusHandler)
        {
            // A null handler leaves m_TheBusHandler unset, and the subscribe and unsubscribe calls
            // then skip the bus handler.
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// Write the Function Id number.
        /// </summary>
        /// <param name="FunctionID">Function ID number.</param>
        public void SetFunctionId(uint FunctionID)
        {
            // Used as FxId in raised flag events and in every status and name string.
            m_FunctionID = FunctionID;

        }

        /// <summary>
        /// A channel already in the dictionary is ignored, so adding the same channel twice does
        /// not double-subscribe the handler.
        /// </summary>
        public void AddRollUpInput(ref DuplineInputChannel RollUpInput, bool LongPressEnabled, bool InputInverted)
        {
            if (RollUpInput != null)
            {
                if (!m_RollUpInputs.ContainsKey(RollUpInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel TempInfo = new GenericDupInChannel();
                    TempInfo.LongPressEnabled = LongPressEnabled;
                    TempInfo.InvertEnabled = InputInverted;

                    // Long-press and short-press inputs share RollUpInputEvent; only the event the
                    // handler is attached to differs.
                    if (TempInfo.LongPressEnabled == true)
                    {
                        RollUpInput.m_LongPressEvent += new LongPressHandler(RollUpInputEvent);
                    }
                    else
                    {
                        RollUpInput.m_ShortPressEvent += new ShortPressHandler(RollUpInputEvent);
                    }

                    // The key comes from GetChannelAsNumber, the same value RollUpInputEvent
                    // expects in Args.m_ChannelNumber for its lookup.
                    m_RollUpInputs.Add(RollUpInput.GetChannelAsNumber(), TempInfo);
                    RollUpInput.SubscribeToChannelDataEvent();
                    // Puts the channel in digital mode so it raises the press events attached
                    // above.
                    RollUpInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Mirrors AddRollUpInput for the down direction, with the same duplicate check and handler
        /// choice.
        /// </summary>
        public void AddRollDownInput(ref DuplineInputChannel RollDownInput, bool LongPressEnabled, bool InputInverted)
        {
            if (RollDownInput != null)
            {
                if (!m_RollDownInputs.ContainsKey(RollDownInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel TempInfo = new GenericDupInChannel();
                    TempInfo.LongPressEnabled = LongPressEnabled;
                    TempInfo.InvertEnabled = InputInverted;

                    if (TempInfo.LongPressEnabled == true)
                    {
                        RollDownInput.m_LongPressEvent += new LongPressHandler(RollDownInputEvent);
                    }
                    else
                    {
                        RollDownInput.m_ShortPressEvent += new ShortPressHandler(RollDownInputEvent);
                    }

                    m_RollDownInputs.Add(RollDownInput.GetChannelAsNumber(), TempInfo);
                    RollDownInput.SubscribeToChannelDataEvent();
                    RollDownInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Only records the watched function's ID; the event hookup happens later in
        /// SubscribeToFxFlagEvents, so this must be called first. A second sub-signal from the same
        /// function ID is ignored.
        /// </summary>
        public void AddRollClockInput(uint WatchId, uint SubSignal, bool Inverted)
        {
            if (!m_WatchFxInputs.ContainsKey(WatchId))
            {
                // The braces below only scope the property assignments; they do not create a new
                // object.
                GenericFxSignal TempFxSignal = new GenericFxSignal();
                {
                    TempFxSignal.SubOutput = SubSignal;
                    TempFxSignal.Inverted = Inverted;
                }

                m_WatchFxInputs.Add(WatchId, TempFxSignal);
                // Turns on the watch branch of the STATE_STOPPED logic.
                m_WatchUsed = true;
            }
        }

        /// <summary>
        /// Add a pulse output channel to drive relays or another motor cct etc.
        /// </summary>
        /// <param name="MotorUpOutput">Pulse output channel.</param>
        public void AddMotorUpOutputChannel(ref DuplineOutputChannel MotorUpOutput)
        {
            if (MotorUpOutput != null)
            {
                // Null channels are skipped; duplicates are not checked, so a channel added twice
                // is written twice per run.
                m_MotorUpOutputList.Add(MotorUpOutput);
            }
        }

        /// <summary>
        /// Add a pulse output channel to drive relays or another motor cct etc.
        /// </summary>
        /// <param name="MotorDownOutput">Pulse output channel.</param>
        public void AddMotorDownOutputChannel(ref DuplineOutputChannel MotorDownOutput)
        {
            if (MotorDownOutput != null)
            {
                m_MotorDownOutputList.Add(MotorDownOutput);
            }
        }

        /// <summary>
        /// Function to set how long the blind will be driven up or down.
        /// </summary>
        /// <param name="RollTime">How long to drive the motors in seconds,
        /// resolution is determined by the fastest bus speed.</param>
        public void SetRollTime(uint RollTime)
        {
            // Converts seconds to scans. If GetNumberOfDupScansForOneSecond returned 8, a RollTime
            // of 30 gives 240, and the motor stops on the run where m_RollTimeCounter reaches 241.
            // The cast drops any fraction.
            m_RollTime = (uint)((float)RollTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }

        /// <summary>
        /// Function to set how long before the blind can go the opposite direction.
        /// </summary>
        /// <param name="ReverseTime">Blind Re-start time in 1/10's of second</param>
        public void SetReverseTime(uint ReverseTime)
        {
            // Converts tenths of a second to scans. At 8 scans per second a ReverseTime of 15
            // gives 15 * 8 / 10 = 12 scans; fractions are truncated by the cast.
            m_ReverseTime = (uint)(((float)ReverseTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond()) / 10f);
        }

        /// <summary>
        /// wind strength at or below this level roll blind down.
        /// </summary>
        /// <param name="WindLow">0-100km/h for analink or 0/1 for digital.</param>
        public void SetWindLow(byte WindLow)
        {
            m_WindLow = WindLow;
        }

        public void SetWindLowWaitTime(ushort WindLowWaitTime)
        {
            // Fixed factor of 60/8 with integer division. A value of 10 gives 600 / 8 = 75, so 76
            // consecutive low readings are needed. Results above 65535 are cut to 16 bits by the
            // cast.
            m_WindLowWaitTime = (ushort)(WindLowWaitTime * 60 / 8);  // Multiply by 60 for each second. Divide by 8 for approx number of scans per sec.
        }

        /// <summary>
        /// wind strength at or above this level roll blind up.
        /// </summary>
        /// <param name="WindHigh">0-100km/h for analink or 0/1 for digital.</param>
        public void SetWindHigh(byte WindHigh)
        {
            m_WindHigh = WindHigh;
        }

        public void SetWindHighWaitTime(ushort WindHighWaitTime)
        {
            // Same 60/8 conversion as the low wait time; for example 4 gives 240 / 8 = 30
            // readings.
            m_WindHighWaitTime = (ushort)(WindHighWaitTime * 60 / 8);
        }

        // Inputs
        public void SetWindGaugeInput(ref DuplineInputChannel WindGaugeInput)
        {
            if (WindGaugeInput != null)
            {
                // Marks the wind source as in use, which enables the wind branch in the
                // STATE_STOPPED logic.
                m_AneoMeterUsed = true;
                m_AnalinkWindInputChannel = WindGaugeInput.GetChannelAsNumber();

                WindGaugeInput.m_AnalinkEvent += new AnalinkHandler(WindGaugeEvent);
                WindGaugeInput.SubscribeToChannelDataEvent();
                // Puts the channel in analink mode so it raises m_AnalinkEvent values instead of
                // press events.
                WindGaugeInput.UseChannelAsAnalink();
            }
        }

        public void SetTempOnLevel(byte TempOnLevel)
        {
            m_TempOnLevel = TempOnLevel;
        }

        public void SetTempOffLevel(byte TempOffLevel)
        {
            m_TempOffLevel = TempOffLevel;
        }

        public void SetTempInput(ref DuplineInputChannel TempInputAddress)
        {
            if (TempInputAddress != null)
            {
                // Enables the temperature branch of the STATE_STOPPED logic; the on and off levels
                // must be set separately.
                m_TempUsed = true;
                m_TempInputAddress = TempInputAddress.GetChannelAsNumber();

                TempInputAddress.m_AnalinkEvent += new AnalinkHandler(TemperatureEvent);
                TempInputAddress.SubscribeToChannelDataEvent();
                TempInputAddress.UseChannelAsAnalink();
            }
        }

        public void SetRainSensorInput(ref DuplineInputChannel RainSensorInputAddress)
        {
            if (RainSensorInputAddress != null)
            {
                // The rain contact uses the short-press event, and RainSensorEvent only reacts to
                // true states.
                m_RainSensorUsed = true;
                m_RainSensorInputAddress = RainSensorInputAddress.GetChannelAsNumber();

                RainSensorInputAddress.m_ShortPressEvent += new ShortPressHandler(RainSensorEvent);
                RainSensorInputAddress.SubscribeToChannelDataEvent();
                RainSensorInputAddress.UseChannelAsDigital();
            }
        }

        #endregion

        #region Public Interface functions

        /// <summary>
        /// Outputs have changed... re-run this function.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            // check to see if this function was called this scan or not.
            if (!m_HaveIRunThisScan)
            {
                // Looks like its not been run... Then do it.
                if (!m_IsThisFunctionInErrorState)
                {
                    // Skipped after an error, or when FunctionMain has already run since the last
                    // ClearFunctionRunThisScan.
                    FunctionMain();
                }
            }
        }

        /// <summary>
        /// Call to subscribe to the Bus Updates.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            // Watch subscriptions are made here, so all AddRollClockInput calls and the
            // registration of the watched functions must come before this.
            SubscribeToFxFlagEvents();

            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Call to Unsubscribe to the Bus Updates.
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            // Removes the watch handlers before leaving the bus update list.
            UnsubscribeFromFxFlagEvents();

            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> EachWatchFxPair in m_WatchFxInputs)
            {
                // A watch ID missing from the global dictionary, or one whose function does not
                // implement IFunctionEventInterface, is skipped without error.
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(EachWatchFxPair.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[EachWatchFxPair.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[EachWatchFxPair.Key];
                        // Each call adds another handler, so subscribing twice makes WatchFxEvent
                        // run twice per event.
                        TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
        }

        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> EachWatchFxPair in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(EachWatchFxPair.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[EachWatchFxPair.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[EachWatchFxPair.Key];
                        // Removing a new delegate works because C# delegate equality compares
                        // target and method, so it matches the one added above.
                        TempFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is raised when no handler is attached. Otherwise the shared args object is
        /// filled with this function's ID, the sub-signal and the new state.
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
        /// Function logic executer.
        /// </summary>
        public void FunctionMain()
        {
            // Local copies let the latched fields be cleared at once, so events arriving during
            // the run are kept for the next run.
            bool LocalRollUpInputState = false;
            bool LocalRollDownInputState = false;
            bool LocalRainSensorInputState = false;

            try
            {
                // load these variables with state of inputs NOW.
                m_HaveIRunThisScan = true;
                // Copy then clear makes a press act in exactly one run, even though the handlers
                // never clear it themselves.
                LocalRollUpInputState = m_UpInputState;
                m_UpInputState = false;

                LocalRollDownInputState = m_DownInputState;
                m_DownInputState = false;

                LocalRainSensorInputState = m_RainSensorState;
                m_RainSensorState = false;

                // Error protection  -- is up and down pressed. return to stopped.
                if ((LocalRollUpInputState == true) && (LocalRollDownInputState == true))
                {
                    // Up and down in the same run sends the blind to reversing with a stopped last
                    // state. The reversing case then waits out the reverse time and falls to
                    // STATE_STOPPED, giving a pause and then a stop.
                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                    m_RollerBlindLastState = STATE_STOPPED;
                    LocalRollUpInputState = false;
                    LocalRollDownInputState = false;
                }

                // Check to see if the master is overiding!
                if (m_MasterOverrideState != MASTER_NO_CHANGE)
                {
                    // A master command discards any pending sensor and watch requests for this
                    // run.
                    m_NewAneoMeterState = STATE_NO_CHANGE;
                    m_NewTemperatureState = STATE_NO_CHANGE;
                    m_NewWatchState = STATE_NO_CHANGE;

                    if (m_MasterOverrideState == MASTER_GO_VIRTUAL_ON)
                    {
                        // A master on already going up is ignored, so it does not act as a second
                        // up press that would stop the blind.
                        if (m_RollerBlindMainState != STATE_GOING_UP)
                        {
                            LocalRollUpInputState = true;
                            LocalRollDownInputState = false;
                            m_RollTimeCounter = 0;
                        }
                    }
                    else if (m_MasterOverrideState == MASTER_GO_VIRTUAL_OFF)
                    {
                        // Likewise, a master off while going down is ignored rather than stopping
                        // the motor.
                        if (m_RollerBlindMainState != STATE_GOING_DOWN)
                        {
                            LocalRollUpInputState = false;
                            LocalRollDownInputState = true;
                            m_RollTimeCounter = 0;
                        }
                    }
                    else
                    {
                        // Only reached for a stored value other than the two commands; it cancels
                        // any button request for this run.
                        LocalRollUpInputState = false;
                        LocalRollDownInputState = false;
                    }

                    // The command is consumed here, so RunMasterOverrideFunction must be called
                    // again for each new command.
                    m_MasterOverrideState = MASTER_NO_CHANGE;
                }

                // Look at main states and figure out what to do.
                switch (m_RollerBlindMainState)
                {
                    case STATE_STOPPED:         // Blind stopped
                        // Every stopped run rewrites all motor channels to off and zeroes both
                        // timers, so a new move always starts its count from zero.
                        MotorControl(STATE_STOPPED);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter = 0;

                        // Look for greenlight to setup move!
                        if (LocalRollUpInputState == true)
                        {
                            // After going down and stopping, an up request first passes through
                            // reversing; the last state persists across stops.
                            if (m_RollerBlindLastState == STATE_GOING_DOWN)
                            {
                                // reverse motors
                                m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            }
                            else
                            {
                                m_RollerBlindMainState = STATE_GOING_UP;
                            }
                        }
                        else if (LocalRollDownInputState == true)
                        {
                            // STATE_UP equals STATE_GOING_UP (1), so this tests whether the blind
                            // last went up.
                            if (m_RollerBlindLastState == STATE_UP)
                            {
                                // reverse motors
                                m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            }
                            else
                            {
                                m_RollerBlindMainState = STATE_GOING_DOWN;
                            }
                        }

                        // Multi function Dupline device Levl Drivers
                        if (m_AneoMeterUsed == true)
                        {
                            if (m_NewAneoMeterState == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                }
                            }
                            else if (m_NewAneoMeterState == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_UP)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }

                        // Multi function Dupline device Levl Drivers
                        if (m_TempUsed == true)
                        {
                            if (m_NewTemperatureState == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                }
                            }
                            else if (m_NewTemperatureState == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_UP)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }

                        // Multi function Dupline device Levl Drivers
                        if (m_WatchUsed == true)
                        {
                            if (m_NewWatchState == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                }
                            }
                            else if (m_NewWatchState == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_UP)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }

                        // Rain Sensor Hits... Lock Blind Down
                        if (m_RainSensorUsed == true)
                        {
                            // Rain only ever drives the blind down, and it is checked last, so it
                            // overrides every other request in this run.
                            if (LocalRainSensorInputState == true)
                            {
                                if (m_RollerBlindLastState == STATE_UP)
                                {
                                    // reverse motors
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }

                        // If we just stopped in the middle of a cycle,
                        // give it a second or two to shut off the blind
                        // before finish.
                        if (m_ReverseCounterStopped > m_ReverseTime)
                        {
                            m_RollerBlindMainState = STATE_STOPPED;
                            m_RollerBlindLastState = STATE_STOPPED;
                            m_ReverseCounterStopped = 0;
                        }
                        else
                        {
                            if (m_RollerBlindMainState != STATE_STOPPED)
                            {
                                m_ReverseCounterStopped++;
                            }
                            else
                            {
                                // Any stopped run that chooses no move starts the count again from
                                // zero.
                                m_ReverseCounterStopped = 0;
                            }
                        }

                        break;

                    case STATE_GOING_UP:        // Blind going up
                        // The motor channels are written every run in this state, not just on
                        // entry.
                        MotorControl(STATE_GOING_UP);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter++;

                        // Look for reverse to stopped speed
                        if ((LocalRollUpInputState == true) || (m_RollTimeCounter > m_RollTime))
                        {
                            m_RollerBlindMainState = STATE_STOPPED;
                            m_RollTimeCounter = 0;
                        }
                        else if ((LocalRollDownInputState == true) || (LocalRainSensorInputState == true) || (m_NewTemperatureState == STATE_DOWN) || (m_NewAneoMeterState == STATE_DOWN) || (m_NewWatchState == STATE_DOWN))
                        {
                            m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            m_RollTimeCounter = 0;
                        }

                        // Recording the direction here is what lets the stopped and reversing
                        // cases decide whether a reversal pause is needed.
                        m_RollerBlindLastState = STATE_GOING_UP;
                        break;

                    case STATE_GOING_DOWN:      // Blind going down
                        MotorControl(STATE_GOING_DOWN);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter++;

                        // Look for reverse to stopped speed unless the rain sensor is high
                        // which means whatever happens, stay down!
                        if ((LocalRollDownInputState == true) || (m_RollTimeCounter > m_RollTime))
                        {
                            m_RollerBlindMainState = STATE_STOPPED;
                            m_RollTimeCounter = 0;
                        }
                        else if (LocalRainSensorInputState == false)
                        {
                            if ((LocalRollUpInputState == true) || (m_NewTemperatureState == STATE_UP) || (m_NewAneoMeterState == STATE_UP) || (m_NewWatchState == STATE_UP))
                            {
                                m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                m_RollTimeCounter = 0;
                            }
                        }

                        m_RollerBlindLastState = STATE_GOING_DOWN;
                        break;

                    case STATE_REVERSING_BLINDS:    // wait for motor to reverse
                        // Motors are held off for the whole pause so the two directions are never
                        // driven back to back.
                        MotorControl(STATE_STOPPED);

                        // Resume Normal motor control operation
                        if (m_ReverseTimeCounter > m_ReverseTime)
                        {
                            // Goes to the direction opposite to the last movement. A last state of
                            // stopped, set by the both-pressed case, ends in STATE_STOPPED.
                            if (m_RollerBlindLastState == STATE_GOING_UP)
                            {
                                m_RollerBlindMainState = STATE_GOING_DOWN;
                            }
                            else if (m_RollerBlindLastState == STATE_GOING_DOWN)
                            {
                                m_RollerBlindMainState = STATE_GOING_UP;
                            }
                            else
                            {
                                // unknown! default to stop.
                                m_RollerBlindMainState = STATE_STOPPED;
                            }
                        }

                        // Incremented after the check, so the move resumes on the run after the
                        // counter first exceeds m_ReverseTime; at 12 that is the fourteenth
                        // reversing run.
                        m_ReverseTimeCounter++;
                        break;

                    // Any out-of-range state is pulled back to stopped, which switches the motors
                    // off on the next run.
                    default:
                        // unknown! default to stop.
                        m_RollerBlindMainState = STATE_STOPPED;
                        break;
                }

                m_InputsChanged = false;
                // Pending sensor and watch requests act for one run only; a request that the
                // current state ignores is lost.
                m_NewAneoMeterState = STATE_NO_CHANGE;
                m_NewTemperatureState = STATE_NO_CHANGE;
                m_NewWatchState = STATE_NO_CHANGE;

                // Handle output transition.
                if (m_RollerBlindMainState == STATE_STOPPED)
                {
                    if (m_CurrentOutputState == true)
                    {
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                else
                {
                    if (m_CurrentOutputState == false)
                    {
                        m_CurrentOutputState = true;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }

                // Send a first scan Fx state change
                if (m_FirstScan == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
            }
            catch
            {
                // After this UpdateFunctionsEvent no longer runs the logic, so the motors stay at
                // their last written levels.
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Run this function again, if not run yet this scan.
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Clear this functions HaveIRunThisScan flag, read for next last chance run.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            // Must be called once per scan, or UpdateFunctionsEvent will not run FunctionMain
            // again.
            m_HaveIRunThisScan = false;
        }

        /// <summary>
        /// Enable the master to override this function
        /// </summary>
        public void EnableMasterOverride()
        {
        }

        /// <summary>
        /// Run the function as called by Master function
        /// </summary>
        /// <param name="MasterState">State to set.</param>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            // Master state 0 maps to virtual on, which acts as an up request, and 1 maps to
            // virtual off, a down request; other values leave any pending command unchanged.
            if (MasterState == 0)
            {
                m_MasterOverrideState = MASTER_GO_VIRTUAL_ON;
            }

            else if (MasterState == 1)
            {
                m_MasterOverrideState = MASTER_GO_VIRTUAL_OFF;
            }
        }

        /// <summary>
        /// Disable the Master function to control this function
        /// </summary>
        public void DisableMasterOverride()
        {
        }

        /// <summary>
        /// This function will return the function type as a string.
        /// </summary>
        public string GetFunctionName()
        {
            string outputString = String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, RollerBlindWindow.m_FunctionName);

            return outputString;
        }

        /// <summary>
        /// This function will return the full function config as a string.
        /// </summary>
        public string GetFunctionConfig()
        {
            string outputString = "";

            try
            {
                outputString = GetFunctionName();

                // Check for a function error...
                if (m_IsThisFunctionInErrorState)
                {
                    outputString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    // States 0 to 3 are printed with a label, where going up reads as closing and
                    // going down as opening; any other value adds no state line.
                    if ((m_RollerBlindMainState >= STATE_STOPPED) && (m_RollerBlindMainState <= STATE_REVERSING_BLINDS))
                    {
                        outputString += "Current Window State: ";
                        switch (m_RollerBlindMainState)
                        {
                            case STATE_STOPPED:
                                outputString += "Window Stopped";
                                break;

                            case STATE_GOING_UP:
                                outputString += "Window Closing";
                                break;

                            case STATE_GOING_DOWN:
                                outputString += "Window Opening";
                                break;

                            case STATE_REVERSING_BLINDS:
                                outputString += "Window motor Reversing";
                                break;

                            default:
                                outputString += "Unknown";
                                break;
                        }

                        outputString += "\r\n";
                    }
                }
            }
            catch
            {
                // A failure while building the text also disables the function, the same as a
                // failure in FunctionMain.
                m_IsThisFunctionInErrorState = true;

                outputString = GetFunctionName();
                outputString += "Function State: Error/Disabled \r\n";
            }

            return outputString;

        }

        /// <summary>
        /// This function will return the full function config as a string.
        /// </summary>
        public string GetFunctionStatusString()
        {
            string returnString = "";

            //Fx ID
            returnString += m_FunctionID.ToString();
            // The two zero fields are fixed. For function 12 while moving the result is
            // "12,0,0,1;".
            returnString += ",0,0,";

            // output States
            if (m_CurrentOutputState) { returnString += "1;"; } else { returnString += "0;"; }

            return returnString;
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int outputInt = 0;

            switch (ParamNr)
            {
                default:
                    break;
            }

            return outputInt;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            switch (ParamNr)
            {
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Virtual output 0 is the moving flag; every other number, and any number after an error,
        /// returns false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool returnBool = false;

            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    // There is one virtual output  for Two Position control
                    case 0:
                        returnBool = m_CurrentOutputState;
                        break;

                    default:
                        // Wrongfully addressed virtual output!
                        break;
                }
            }

            return returnBool;
        }

        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            switch (InputNr)
            {
                // Input 0 sets or clears the up latch and input 1 the down latch. A false call
                // made before FunctionMain runs withdraws a pending press. Other numbers return
                // false.
                case 0:
                    if (NewState)
                    {
                        m_UpInputState = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_UpInputState = false;
                        m_InputsChanged = true;
                    }
                    return true;

                case 1:
                    if (NewState)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// This function returns general values relating to the current function.
        /// </summary>
        /// <param name="FunctionValue">not used by this function.</param>
        /// <returns>always returns 0.</returns>
        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            switch (ParamNr)
            {
                default:
                    break;
            }

            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            string outputString = "";

            switch (ParamNr)
            {
                default:
                    break;
            }

            return outputString;
        }

        #endregion

        #region Private event functions

        private void RollUpInputEvent(DigitalEventArgs Args)
        {
            // Throws KeyNotFoundException if the channel number is not in the dictionary;
            // AddRollUpInput adds the key before attaching the handler.
            if (m_RollUpInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                // An inverted input counts a false state as a press; the handler only sets the
                // latch, and FunctionMain clears it.
                if (Args.m_ChannelState == false)
                {
                    m_UpInputState = true;
                    m_InputsChanged = true;
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    m_UpInputState = true;
                    m_InputsChanged = true;
                }
            }
        }

        /// <summary>
        /// Same latch logic as RollUpInputEvent, using the down dictionary and latch.
        /// </summary>
        private void RollDownInputEvent(DigitalEventArgs Args)
        {
            if (m_RollDownInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                if (Args.m_ChannelState == false)
                {
                    m_DownInputState = true;
                    m_InputsChanged = true;
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    m_DownInputState = true;
                    m_InputsChanged = true;
                }
            }
        }

        private void WatchFxEvent(FxFlagEventArgs Args)
        {
            // Events for another sub-signal of the same function are ignored. Lookup by Args.FxId
            // assumes the raising function reports an ID present in m_WatchFxInputs.
            if (m_WatchFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_WatchFxInputs[Args.FxId].Inverted == true)
                {
                    m_WatchFxInputs[Args.FxId].State = !Args.SignalState;
                }
                else
                {
                    m_WatchFxInputs[Args.FxId].State = Args.SignalState;
                }

                m_InputsChanged = true;


                // When this watch goes false while another watch is still true, the event is
                // dropped, so the blind rises only after every watch has gone false.
                if (m_WatchFxInputs[Args.FxId].State == false)
                {
                    foreach (KeyValuePair<uint, GenericFxSignal> EachWatch in m_WatchFxInputs)
                    {
                        if (EachWatch.Value.State == true)
                        {
                            // watchdog active...
                            m_InputsChanged = false;
                            break;
                        }
                    }
                }


                if (m_InputsChanged == true)
                {
                    // A true watch requests down and a false one requests up;
                    // m_CurrentRollClockState stops the same request from being repeated.
                    if (m_WatchFxInputs[Args.FxId].State == true)
                    {
                        if (m_CurrentRollClockState != STATE_DOWN)
                        {
                            m_NewWatchState = STATE_DOWN;
                            m_CurrentRollClockState = STATE_DOWN;
                            m_InputsChanged = true;
                        }
                    }
                    else // Rolling blinds Up!
                    {
                        if (m_CurrentRollClockState != STATE_UP)
                        {
                            m_NewWatchState = STATE_UP;
                            m_CurrentRollClockState = STATE_UP;
                            m_InputsChanged = true;
                        }
                    }
                }
            }
        }

        private void WindGaugeEvent(AnalinkEventArgs Args)
        {
            // The text is stored even when the sensor is reported lost; a lost sensor leaves
            // counters and requests unchanged.
            m_AneoMeterAnalinkString = Args.m_AnalinkAsString;

            if (Args.m_SensorLost == false)
            {
                // The low test is made first, so if m_WindLow is not below m_WindHigh a reading
                // matching both counts as low.
                if (Args.m_AnalinkValue <= m_WindLow)
                {
                    m_WindHighTimeCounter = 0;
                    m_WindLowTimeCounter++;
                    // Fires once the count exceeds the wait; with a wait of 75 that is the 76th
                    // consecutive low reading. Later low readings do not repeat the request.
                    if (m_WindLowTimeCounter > m_WindLowWaitTime)
                    {
                        if (m_CurrentWindState != STATE_DOWN)
                        {
                            m_NewAneoMeterState = STATE_DOWN;
                            m_CurrentWindState = STATE_DOWN;
                        }
                    }
                }
                else if (Args.m_AnalinkValue >= m_WindHigh)
                {
                    m_WindLowTimeCounter = 0;
                    m_WindHighTimeCounter++;
                    if (m_WindHighTimeCounter > m_WindHighWaitTime)
                    {
                        if (m_CurrentWindState != STATE_UP)
                        {
                            m_NewAneoMeterState = STATE_UP;
                            m_CurrentWindState = STATE_UP;
                        }
                    }
                }
                else
                {
                    // no state change to make.
                    m_CurrentWindState = STATE_NO_CHANGE;
                    // A reading between the thresholds resets both counts and the remembered
                    // state, so the next crossing issues its request again.
                    m_WindLowTimeCounter = 0;
                    m_WindHighTimeCounter = 0;
                }
            }
        }

        private void TemperatureEvent(AnalinkEventArgs Args)
        {
            m_TempAnalinkString = Args.m_AnalinkAsString;

            if (Args.m_SensorLost == false)
            {
                // The off level is tested first, so a reading at or below it requests down even if
                // it is also at or above the on level.
                if (Args.m_AnalinkValue <= m_TempOffLevel)
                {
                    if (m_CurrentTempState != STATE_DOWN)
                    {
                        m_NewTemperatureState = STATE_DOWN;
                        m_CurrentTempState = STATE_DOWN;
                    }
                }
                else if (Args.m_AnalinkValue >= m_TempOnLevel)
                {
                    if (m_CurrentTempState != STATE_UP)
                    {
                        m_NewTemperatureState = STATE_UP;
                        m_CurrentTempState = STATE_UP;
                    }
                }
                else
                {
                    // no state change to make.
                    m_CurrentTempState = STATE_NO_CHANGE;
                    // A mid-band reading also withdraws a request not yet consumed by
                    // FunctionMain.
                    m_NewTemperatureState = STATE_NO_CHANGE;
                }
            }
        }

        private void RainSensorEvent(DigitalEventArgs Args)
        {
            // Only true states latch rain; a false state does not clear it, and FunctionMain
            // clears it after one run.
            if (Args.m_ChannelState == true)
            {
                m_RainSensorState = true;
                m_InputsChanged = true;
            }
        }

        #endregion

        #region Private types, functions and subs

        /// <summary>
        /// Control the output channels up or down.
        /// </summary>
        /// <param name="ChannelState">true or false logic levels.</param>
        private void SetNewMotorUpChannelState(bool ChannelState)
        {
            try
            {
                // Every channel in the list gets the same level; an exception from any of them
                // disables the whole function.
                foreach (DuplineOutputChannel TempOutput in m_MotorUpOutputList)
                {
                    TempOutput.SetNewChannelState(ChannelState);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Control the output channels up or down.
        /// </summary>
        /// <param name="ChannelState">true or false logic levels.</param>
        private void SetNewMotorDownChannelState(bool ChannelState)
        {
            try
            {
                foreach (DuplineOutputChannel TempOutput in m_MotorDownOutputList)
                {
                    TempOutput.SetNewChannelState(ChannelState);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// set motor up or down or brake on or off.
        /// </summary>
        /// <param name="NewMotorState">Legal Values are:
        /// STATE_STOPPED    (all channels off)
        /// STATE_GOING_UP   (set the Up channels)
        /// STATE_GOING_DOWN (set the Up and Down channels)</param>
        private void MotorControl(uint NewMotorState)
        {
            // Values other than the three listed leave the channels untouched.
            if (NewMotorState == STATE_STOPPED)
            {
                SetNewMotorUpChannelState(false);
                SetNewMotorDownChannelState(false);
            }
            else if (NewMotorState == STATE_GOING_UP)
            {
                SetNewMotorUpChannelState(true);
                SetNewMotorDownChannelState(false);
            }
            else if (NewMotorState == STATE_GOING_DOWN)
            {
                // Going down turns on both lists, while going up turns on only the up list.
                SetNewMotorUpChannelState(true);
                SetNewMotorDownChannelState(true);
            }
        }

        #endregion

        #region IAnalinkInterface
        public string GetNewAnalinkChannelValueString()
        {
            string outputString = "";

            if (!m_IsThisFunctionInErrorState)
            {
                // Returns wind then temperature text separated by a comma; either part is empty
                // until its channel has raised an event, and the whole string is empty after an
                // error.
                outputString = (m_AneoMeterAnalinkString + "," + m_TempAnalinkString);
            }

            return outputString;
        }
        #endregion

    }
}
