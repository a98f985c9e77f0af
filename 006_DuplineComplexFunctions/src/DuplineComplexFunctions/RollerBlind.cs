/*
 * Drives a roller blind as a state machine that advances once per bus scan. Event handlers for
 * button channels, other functions' flags, watch functions, an anemometer and a lux sensor only
 * write pending commands into fields. FunctionMain reads and clears those commands, applies any
 * master override, then moves between stopped, going up, going down and reversing, and switches
 * the motor output lists through MotorControl. A change of direction passes through a motor-off
 * reversing pause. The Add and Set calls must come before SubscribeToUpdateFxEvent, because flag
 * subscriptions are built only from the inputs registered at that moment; an exception latches an
 * error state that stops further scans.
 */
using System;
using System.Collections.Generic;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;
using DuplineChannels;
using SmartHouseController;

namespace DuplineComplexFunctions
{
    public class RollerBlind : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        // States
        private const ushort STATE_DOWN = 0;
        private const ushort STATE_UP = 1;
        private const ushort STATE_NO_CHANGE = 2;
        private const ushort STATE_STOPPED = 3;
        private const ushort STATE_GOING_UP = 4;
        private const ushort STATE_GOING_DOWN = 5;
        private const ushort STATE_REVERSING_BLINDS = 6;
        // Function Name
        private const string m_FunctionName = "RollerBlind Function"; // The NAME of the function here

        /// <summary>
        /// Stays null when the constructor receives null; the subscribe and unsubscribe methods
        /// then skip registering with the bus handler.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler;
       

        /// <summary>
        /// Put into every raised flag event and into the status and name strings; set through
        /// SetFunctionId.
        /// </summary>
        private uint m_FunctionID = 0; 
        /// <summary>
        /// Set by FunctionMain and cleared only by ClearFunctionRunThisScan, so both entry points
        /// run the state machine at most once between two clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// One shared args instance, overwritten on every raise. A subscriber that keeps the
        /// reference will see the values of the next raise.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        #region INPUT BUTTONS UP VARIABLES
        // Inputs/outputs
        private bool m_InputsChanged = true;
        /// <summary>
        /// Makes the first scan raise the output flag even when it did not change, so subscribers
        /// get an initial value.
        /// </summary>
        private bool m_FirstScan = true; // This is used to keep the track of the first scan      
        /// <summary>
        /// Virtual output 0: true while the main state is anything other than stopped, that is
        /// moving or in the reversing pause.
        /// </summary>
        private bool m_CurrentOutputState = false;
        /// <summary>
        /// Lets a tilt move pass one scan with its input released without stopping. It is armed
        /// when a tilt move restarts or when latched tilt travel ends.
        /// </summary>
        private bool temp_activation = false;
        /// <summary>
        /// Set when a tilt hold latches into full travel. The next tilt restart then clears both
        /// flags instead of arming temp_activation.
        /// </summary>
        private bool disable_temp_activation = false;
        // Input/Output Variables
        // Input roll up
        private bool m_UpInputState = false;
        /// <summary>
        /// Keyed by channel number, so the same channel can be added only once. The value keeps the
        /// long-press and invert options that RollUpInputEvent reads.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_RollUpInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Up inputs driven by other functions' flags, keyed by function ID. Each entry names the
        /// sub-signal to watch and whether to invert it.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputsUp = new Dictionary<uint, GenericFxSignal>();
        #endregion

        #region INPUT BUTTONS DOWN VARIABLES
        private bool m_DownInputState = false;
        private Dictionary<uint, GenericDupInChannel> m_RollDownInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputsDown = new Dictionary<uint, GenericFxSignal>();
        #endregion

        #region WATCH VARIABLES
        private bool m_WatchUsed = false;
        /// <summary>
        /// Written by WatchFxEvent and consumed by the next FunctionMain run, which resets it to
        /// STATE_NO_CHANGE.
        /// </summary>
        private ushort m_NewWatchState = STATE_NO_CHANGE;
        /// <summary>
        /// Last state the watch inputs reported. A new command is issued only when this changes, so
        /// repeated flag events do not restart the blind.
        /// </summary>
        private ushort m_CurrentRollClockState = STATE_NO_CHANGE;
        /// <summary>
        /// Filled by AddRollClockInput. Any active entry means down; the blind goes up only when
        /// every entry is inactive.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();
        #endregion

        #region WIND GAUGE VARIABLES
        private bool m_AneoMeterUsed = false;
        /// <summary>
        /// Pending wind command written by WindGaugeEvent and consumed once per scan by
        /// FunctionMain.
        /// </summary>
        private ushort m_NewAneoMeterState = STATE_NO_CHANGE;
        private byte m_WindLow = 0;
        /// <summary>
        /// Number of consecutive low-wind samples to wait for, scaled by SetWindLowWaitTime.
        /// </summary>
        private uint m_WindLowWaitTime = 0;
        private byte m_WindHigh = 0;
        private uint m_WindHighWaitTime = 0;
        /// <summary>
        /// Last wind decision. It returns to STATE_NO_CHANGE when a sample falls between the
        /// thresholds, so a later crossing can fire again.
        /// </summary>
        private ushort m_CurrentWindState = STATE_NO_CHANGE;
        private uint m_AnalinkWindInputChannel = 0;
        /// <summary>
        /// Last text from the wind channel, kept even while the sensor is lost; returned by
        /// GetNewAnalinkChannelValueString.
        /// </summary>
        private string m_AneoMeterAnalinkString = "";
        #endregion

        #region LUX VARIABLES
        private bool m_LuxUsed = false;
        private ushort m_NewLuxMeterState = STATE_NO_CHANGE;
        /// <summary>
        /// Values at or below this count as dark and lead to an up command. The off level is tested
        /// first, so it wins if the two bands overlap.
        /// </summary>
        private byte m_LuxOnLevel = 0;
        /// <summary>
        /// Values at or above this count as bright and lead to a down command.
        /// </summary>
        private byte m_LuxOffLevel = 0;
        /// <summary>
        /// Filter delay in seconds, compared with m_LuxAntiCloudTimer. The timer counts only if
        /// SetAntiCloudTimer has hooked the one-second event.
        /// </summary>
        private uint m_LuxAntiCloudDelay = 0;
        /// <summary>
        /// Seconds counted by OneSecondPassedEvent while the filter is running, held at
        /// m_LuxAntiCloudDelay so the &gt;= test keeps holding.
        /// </summary>
        private uint m_LuxAntiCloudTimer = 0;
        private bool m_LuxAntiCloudTimerIsRunning = false;
        /// <summary>
        /// Set after a bright (down) decision. Later bright samples then skip restarting the timer,
        /// so the decision is not repeated.
        /// </summary>
        private bool m_FilterFirstUp = false;
        /// <summary>
        /// Mirror of m_FilterFirstUp, set after a dark (up) decision.
        /// </summary>
        private bool m_FilterFirstDown = false;
        private ushort m_CurrentLuxState = STATE_NO_CHANGE;
        private uint m_LuxInputAddress = 0;
        private string m_LuxAnalinkString = "";
        #endregion

        #region OUTPUT VARIABLES & TILT BLIND OPTIONS
        /// <summary>
        /// Every channel in this list is switched together by SetNewMotorUpChannelState. Duplicates
        /// are allowed because it is a list.
        /// </summary>
        private List<DuplineOutputChannel> m_MotorUpOutputList = new List<DuplineOutputChannel>();
        private List<DuplineOutputChannel> m_MotorDownOutputList = new List<DuplineOutputChannel>();

        private bool m_TiltBlind = false;
        /// <summary>
        /// Counted in scans, not seconds, and never scaled. The hold latches into full travel once
        /// the counter exceeds it, which is on the sixth held scan.
        /// </summary>
        private ushort m_TiltMotorDelay = 5;
        /// <summary>
        /// Tilt latch. While false, a tilt move runs only while its input is held; once true, the
        /// move runs for the full roll time.
        /// </summary>
        private bool m_TiltDelayActivated = false;
        /// <summary>
        /// Set when the input is released after the latch, so the next press is treated as a new
        /// command, either stop or restart.
        /// </summary>
        private bool m_TiltInputHaveBeenInactive = false;
        #endregion


        #region TIME VARIABLES
        /// <summary>
        /// Travel time in scans, set by SetRollTime. A move ends once m_RollTimeCounter exceeds it.
        /// </summary>
        private uint m_RollTime = 0;
        /// <summary>
        /// Motor-off pause in scans before a reversal drives the opposite direction.
        /// </summary>
        private uint m_ReverseTime = 0;
        #endregion
        #region INTERNAL VARIABLES
        /// <summary>
        /// Starts stopped. Only FunctionMain changes it, and the default branch sends any
        /// out-of-range value back to stopped.
        /// </summary>
        private ushort m_RollerBlindMainState = STATE_STOPPED; // ability to change the main state if STOP/DOWN/UP/REVERSE occurs
        /// <summary>
        /// Direction of the last motion. Stopping does not overwrite it, so a later opposite
        /// command still passes through reversing.
        /// </summary>
        private ushort m_RollerBlindLastState = STATE_STOPPED; // ability to change the last position if STOP/DOWN/UP/REVERSE occurs

        /// <summary>
        /// Counts scans spent moving, compared with m_RollTime. Stopping, reversing and the tilt
        /// hold phase reset it.
        /// </summary>
        private uint m_RollTimeCounter = 0; // These are counters used in the state machine
        private ushort m_ReverseTimeCounter = 0;
        private ushort m_ReverseCounterStopped = 0;
        private ushort m_WindLowTimeCounter = 0;
        private ushort m_WindHighTimeCounter = 0;
        private ushort m_RollUpTiltTimeCounter = 0;
        private ushort m_RollDownTiltTimeCounter = 0;
        /// <summary>
        /// 0 means no override, 1 means force up, 2 means force down. RunMasterOverrideFunction
        /// sets it and FunctionMain consumes it and resets it to 0.
        /// </summary>
        private ushort m_MasterOverrideState = 0;

        /// <summary>
        /// Set by sensor, watch and override commands. It makes a tilt blind skip its hold logic
        /// and travel the full roll time; the non-tilt stop branch clears it.
        /// </summary>
        private bool m_UseAllRollTime = false;

        /// <summary>
        /// Marks a move that was started by the reversing state. On a tilt blind this changes what
        /// the next press after a release does.
        /// </summary>
        private bool m_Reverse = false;
        #endregion
        #region ERROR HANDLING
        /// <summary>
        /// Once true, FunctionMain no longer runs, the virtual output reads false and the analink
        /// string is empty. Nothing shown here clears it.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;
        #endregion

        /// <summary>
        /// The handler is only stored, and only when not null; nothing is registered until
        /// SubscribeToUpdateFxEvent.
        /// </summary>
        public RollerBlind(ref DuplineBusHandler TheBusHandler)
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
        #region ADD INPUTS & OUTPUTS

        /// <summary>
        /// A null channel, or a channel number already in the dictionary, is ignored. Long press
        /// selects which of the channel's events reaches RollUpInputEvent, and both kinds reach the
        /// same handler. The channel is then subscribed to its data and used as digital.
        /// </summary>
        public void AddRollUpInput(ref DuplineInputChannel RollUpInput, bool LongPressEnabled, bool InputInverted)
        {
            if (RollUpInput != null)
            {
                if (!m_RollUpInputs.ContainsKey(RollUpInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewInput = new GenericDupInChannel();
                    NewInput.LongPressEnabled = LongPressEnabled;
                    NewInput.InvertEnabled = InputInverted;

                    if (NewInput.LongPressEnabled)
                    {
                        RollUpInput.m_LongPressEvent += new LongPressHandler(RollUpInputEvent);
                    }
                    else
                    {
                        RollUpInput.m_ShortPressEvent += new ShortPressHandler(RollUpInputEvent);
                    }

                    m_RollUpInputs.Add(RollUpInput.GetChannelAsNumber(), NewInput);
                    RollUpInput.SubscribeToChannelDataEvent();
                    RollUpInput.UseChannelAsDigital();
                }
            }
        }
        /// <summary>
        /// Same registration as AddRollUpInput, for the down direction; events reach
        /// RollDownInputEvent.
        /// </summary>
        public void AddRollDownInput(ref DuplineInputChannel RollDownInput, bool LongPressEnabled, bool InputInverted)
        {
            if (RollDownInput != null)
            {
                if (!m_RollDownInputs.ContainsKey(RollDownInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel NewInput = new GenericDupInChannel();
                    NewInput.LongPressEnabled = LongPressEnabled;
                    NewInput.InvertEnabled = InputInverted;

                    if (NewInput.LongPressEnabled)
                    {
                        RollDownInput.m_LongPressEvent += new LongPressHandler(RollDownInputEvent);
                    }
                    else
                    {
                        RollDownInput.m_ShortPressEvent += new ShortPressHandler(RollDownInputEvent);
                    }

                    m_RollDownInputs.Add(RollDownInput.GetChannelAsNumber(), NewInput);
                    RollDownInput.SubscribeToChannelDataEvent();
                    RollDownInput.UseChannelAsDigital();
                }
            }
        }
        /// <summary>
        /// Only records the flag to watch; subscription happens later in SubscribeToFxFlagEvents. A
        /// repeated ID is ignored, and any exception is swallowed.
        /// </summary>
        public void AddFxAndOtherInput_Up(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                    if (!m_BasicFxInputsUp.ContainsKey(FxAndOtherID))
                    {
                        GenericFxSignal FxSignal = new GenericFxSignal();
                        FxSignal.SubOutput = SubSignal;
                        FxSignal.Inverted = Inverted;
                        m_BasicFxInputsUp.Add(FxAndOtherID, FxSignal);
                    }
                }
            catch
            { }
        }
        /// <summary>
        /// Down counterpart of AddFxAndOtherInput_Up, read by BasicFxInputDownEvent.
        /// </summary>
        public void AddFxAndOtherInput_Down(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                    if (!m_BasicFxInputsDown.ContainsKey(FxAndOtherID))
                    {
                        GenericFxSignal FxSignal = new GenericFxSignal();
                        FxSignal.SubOutput = SubSignal;
                        FxSignal.Inverted = Inverted;
                        m_BasicFxInputsDown.Add(FxAndOtherID, FxSignal);
                    }
                }
            catch
            { }
        }

        /// <summary>
        /// Registering any watch also sets m_WatchUsed, which enables the watch branch of the
        /// stopped state. A repeated watch ID is ignored.
        /// </summary>
        public void AddRollClockInput(uint WatchId, uint SubSignal, bool Inverted)
        {
            if (!m_WatchFxInputs.ContainsKey(WatchId))
            {
                GenericFxSignal NewWatch = new GenericFxSignal();
                NewWatch.SubOutput = SubSignal;
                NewWatch.Inverted = Inverted;
                m_WatchFxInputs.Add(WatchId, NewWatch);
                m_WatchUsed = true;
            }
        }
        /// <summary>
        /// A null channel is ignored. Channels are kept in order and all switched on every
        /// MotorControl call.
        /// </summary>
        public void AddMotorUpOutputChannel(ref DuplineOutputChannel MotorUpOutput)
        {
            if (MotorUpOutput != null)
            {
                m_MotorUpOutputList.Add(MotorUpOutput);
            }
        }
        public void AddMotorDownOutputChannel(ref DuplineOutputChannel MotorDownOutput)
        {
            if (MotorDownOutput != null)
            {
                m_MotorDownOutputList.Add(MotorDownOutput);
            }
        }
        #endregion

        #region VARIOUS SETTINGS
        public void SetTiltBlind(bool TiltBlind)
        {
            m_TiltBlind = TiltBlind;
        }
        /// <summary>
        /// Converts seconds to scans. If one second held 10 scans, 30 would give 300, and a move
        /// would stop on the scan where the counter reaches 301.
        /// </summary>
        public void SetRollTime(uint RollTime)
        {
            m_RollTime = (uint)((RollTime * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond()));
        }
        public void SetReverseTime(uint ReverseTime)
        {
            // Scaled by a tenth of the factor SetRollTime uses, with integer division. At 10 scans
            // per second, 5 gives 5 scans, and 3 with 3 scans per second gives 9 / 10 = 0.
            m_ReverseTime = (uint)(ReverseTime * SmartHouseController.GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond() / 10);
        }
        public void SetWindLow(byte WindLow)
        {
            m_WindLow = WindLow;
        }
        public void SetWindLowWaitTime(ushort WindLowWaitTime)
        {

            // Integer scaling of the argument. For example, 2 gives 120 / 8 = 15, so the sixteenth
            // consecutive low sample triggers. The result is cast to ushort before it is stored.
            m_WindLowWaitTime = (ushort)(WindLowWaitTime * 60 / 8 );
        }
        public void SetWindHigh(byte WindHigh)
        {
            m_WindHigh = WindHigh;
        }
        public void SetWindHighWaitTime(ushort WindHighWaitTime)
        {
            // Same scaling as the low-wind wait: 4 gives 240 / 8 = 30 samples.
            m_WindHighWaitTime = (ushort)(WindHighWaitTime * 60 / 8 );
        }
        
        #endregion
        /// <summary>
        /// Besides storing the delay, each call adds another handler to the global one-second
        /// event. Without at least one call the lux filter timer never advances.
        /// </summary>
        public void SetAntiCloudTimer(uint Delay)
        {
            LocalDebug("RollerBlind->Impostato timer filtro a " + Delay);
            m_LuxAntiCloudDelay = Delay;
            SmartHouseController.GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new SystemTimerEvents.OneSecondPastHandler(OneSecondPassedEvent);  
        }
        #region WeatherStationSettings
        /// <summary>
        /// Counts only while a lux filter is running and clamps at the delay. LuxInputEvent reads
        /// the value on the next sample and resets it.
        /// </summary>
        void OneSecondPassedEvent()
        {
            if (m_LuxAntiCloudTimerIsRunning)
            {
                LocalDebug("RollerBlind->Passato 1 secondo su funzione rollerblind");
                m_LuxAntiCloudTimer++;
                if (m_LuxAntiCloudTimer > m_LuxAntiCloudDelay)
                    m_LuxAntiCloudTimer = m_LuxAntiCloudDelay;
            }else
            {
                LocalDebug("RollerBlind->Timer filtro non attivo");
            }
            
        }

        /// <summary>
        /// A null channel leaves the anemometer disabled. Otherwise the channel is switched to
        /// analink mode and its samples reach WindGaugeEvent.
        /// </summary>
        public void SetWindGaugeInput(ref DuplineInputChannel WindGaugeInput)
        {
            if (WindGaugeInput != null)
            {
                m_AneoMeterUsed = true;
                m_AnalinkWindInputChannel = WindGaugeInput.GetChannelAsNumber();
                WindGaugeInput.m_AnalinkEvent += new AnalinkHandler(WindGaugeEvent);
                WindGaugeInput.SubscribeToChannelDataEvent();
                WindGaugeInput.UseChannelAsAnalink();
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
        /// A null channel leaves lux handling disabled. Otherwise the channel is read as analink
        /// and its samples reach LuxInputEvent.
        /// </summary>
        public void SetLuxInput(ref DuplineInputChannel LuxInputAddress)
        {
            if (LuxInputAddress != null)
            {
                m_LuxUsed = true;
                m_LuxInputAddress = LuxInputAddress.GetChannelAsNumber();
                LuxInputAddress.m_AnalinkEvent += new AnalinkHandler(LuxInputEvent);
                LuxInputAddress.SubscribeToChannelDataEvent();
                LuxInputAddress.UseChannelAsAnalink();
            }
        }
        #endregion
        /// <summary>
        /// Same guard as RunFunctionIfNotRunThisScan: runs one scan unless it already ran since the
        /// last clear or the function is in error.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            if (m_HaveIRunThisScan == false && m_IsThisFunctionInErrorState == false)
            {
                FunctionMain();
            } 
        }
        #region SUBSCRIBE TO UPDATE FX EVENTS
        /// <summary>
        /// Flag subscriptions come first, using whatever inputs were added up to now. The bus
        /// subscription is skipped when the constructor got no handler.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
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
        /// Each registered ID is looked up in the global function dictionary. IDs not yet present,
        /// or functions without the event interface, are skipped, so those functions must be
        /// registered before this call.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface) GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_BasicFxInputsUp)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputUpEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_BasicFxInputsDown)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(BasicFxInputDownEvent);
                    }
                }
            }
        }
        /// <summary>
        /// Removing a freshly built delegate works, because C# delegates compare equal when target
        /// and method match. It uses the same lookups as the subscribe method.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface) GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(WatchFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_BasicFxInputsUp)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputUpEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> Input in m_BasicFxInputsDown)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(Input.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[Input.Key];
                        TempFunction.m_FxChangedEvent -= new FunctionFlagChangedHandler(BasicFxInputDownEvent);
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Nothing is sent when there are no subscribers. Otherwise the shared args get this
        /// function's ID and the given sub-signal and state.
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
        /// One scan of the state machine. Inputs are read from the fields into locals first, so
        /// events that arrive during the scan affect only the next one. The whole run is wrapped,
        /// so any exception latches the error state.
        /// </summary>
        public void FunctionMain()
        {
            bool l_UpInput = false;   // create local "snapshoot" of input
            bool l_DownInput = false; // create local "snapshoot" of input
            ushort l_WindGauge = STATE_NO_CHANGE;  // create local "snapshoot" of input
            ushort l_LuxGauge = STATE_NO_CHANGE;   // create local "snapshoot" of input
            ushort l_Watch = STATE_NO_CHANGE;      // create local "snapshoot" of input

            try
            {
                m_HaveIRunThisScan = true;
                // Cleared here although FunctionMain never reads it; WatchFxEvent also uses this
                // field as a working flag.
                m_InputsChanged = false;
                l_UpInput = m_UpInputState; // store m_UpInputState to check if it changes
                // On a non-tilt blind the stored command is consumed, so one press gives one
                // command. On a tilt blind the level stays until a release event writes false,
                // which the hold timing needs.
                if (!m_TiltBlind)
                    m_UpInputState = false;
                l_DownInput = m_DownInputState; // store m_DownInputState to check if it changes
                if (!m_TiltBlind)
                    m_DownInputState = false;
                l_WindGauge = m_NewAneoMeterState; // store m_NewAneoMeterState to check if it changes
                // Sensor and watch commands are one-shot: read once, then reset. Any real command
                // also forces full roll time.
                m_NewAneoMeterState = STATE_NO_CHANGE;
                if (l_WindGauge != STATE_NO_CHANGE)
                {
                    m_UseAllRollTime = true;
                }
                l_LuxGauge = m_NewLuxMeterState; // store m_NewLuxMeterState to check if it changes
                m_NewLuxMeterState = STATE_NO_CHANGE;
                if (l_LuxGauge != STATE_NO_CHANGE)
                {
                    m_UseAllRollTime = true;
                }
                l_Watch = m_NewWatchState; // store m_NewWatchState to check if it changes
                m_NewWatchState = STATE_NO_CHANGE;
                if (l_Watch != STATE_NO_CHANGE)
                {
                    m_UseAllRollTime = true;
                }
                // Up and down in the same scan start a reversing pause with last state stopped.
                // Once the pause ends, the reversing state resolves that to a stop.
                if (l_UpInput && l_DownInput)
                {
                    LocalDebug("->Up and Dow Command toghether");
                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                    m_RollerBlindLastState = STATE_STOPPED;
                    l_UpInput = false;
                    l_DownInput = false;
                }
                // An override drops sensor and watch commands for this scan. It issues a new
                // direction only when the blind is not already moving that way and resets the roll
                // counter, so the override always travels the full time.
                if (m_MasterOverrideState != 0)
                {
                    //Set all inputs no action
                    l_WindGauge = STATE_NO_CHANGE;
                    l_LuxGauge = STATE_NO_CHANGE;
                    l_Watch = STATE_NO_CHANGE;
                    //input is for going up
                    if (m_MasterOverrideState == 1)
                    {
                        if (m_RollerBlindMainState != STATE_GOING_UP)
                        {
                            l_UpInput = true;
                            l_DownInput = false;
                            m_RollTimeCounter = 0;
                            m_UseAllRollTime = true;
                        }
                    }
                    //input is for going down
                    else if (m_MasterOverrideState == 2)
                    {
                        if (m_RollerBlindMainState != STATE_GOING_DOWN)
                        {
                            l_UpInput = false;
                            l_DownInput = true;
                            m_RollTimeCounter = 0;
                            m_UseAllRollTime = true;
                        }
                    }
                    //input is for stop
                    else
                    {
                        l_UpInput = false;
                        l_DownInput = false;
                    }
                    m_MasterOverrideState = 0;
                }
                // Each case sets the motor outputs for its state before it decides the next state,
                // so the motor always reflects the state that was current when the scan began.
                switch (m_RollerBlindMainState)
                {
                    case STATE_STOPPED:
                        LocalDebug("->Stop");
                        m_Reverse = false;
                        MotorControl(0);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter = 0;
                        if (m_ReverseCounterStopped > m_ReverseTime)
                        {
                            LocalDebug("->Reverse Time expired... reverse");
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
                                m_ReverseCounterStopped = 0;
                            }
                        }

                        //Input is up at the moment
                        if (l_UpInput)
                        {
                            // Last motion was the opposite direction, so the blind goes through
                            // the reversing pause instead of starting up at once.
                            if (m_RollerBlindLastState == STATE_GOING_DOWN)
                            {
                                m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            }
                            else {
                                // Tilt press in the same direction as the last move: the move
                                // restarts from zero with the hold counters and latch cleared.
                                if (m_TiltBlind && m_RollerBlindLastState == STATE_GOING_UP) 
                                {
                                    LocalDebug("Tilt Up");
                                    m_RollerBlindMainState = STATE_STOPPED;
                                    m_RollerBlindLastState = STATE_STOPPED;
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                    m_ReverseTimeCounter = 0;
                                    m_RollTimeCounter = 0;
                                    m_TiltDelayActivated = false;
                                    m_RollUpTiltTimeCounter = 0;
                                    m_RollDownTiltTimeCounter = 0;
                                    // If the previous hold had latched into full travel, both
                                    // helper flags are cleared. Otherwise temp_activation is
                                    // armed, so the first released scan of this move does not stop
                                    // it.
                                    if(disable_temp_activation == true)
                                    {
                                        disable_temp_activation = false;
                                        temp_activation = false;
                                    }
                                    else
                                    {
                                        temp_activation = true;
                                    }                                                                      
                                }
                                else 
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;    
                                }
                            } 
                        }
                        //Input is down at the moment
                        else if (l_DownInput)
                        {
                            if (m_RollerBlindLastState == STATE_GOING_UP)
                            {
                                m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            }
                            else {
                                // Down mirror of the tilt restart above.
                                if (m_TiltBlind && m_RollerBlindLastState == STATE_GOING_DOWN) {
                                    m_RollerBlindMainState = STATE_STOPPED;
                                    m_RollerBlindLastState = STATE_STOPPED;
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                    m_ReverseTimeCounter = 0;
                                    m_RollTimeCounter = 0;
                                    m_TiltDelayActivated = false;
                                    m_RollUpTiltTimeCounter = 0;
                                    m_RollDownTiltTimeCounter = 0;
                                    if (disable_temp_activation == true)
                                    {
                                        disable_temp_activation = false;
                                        temp_activation = false;
                                    }
                                    else
                                    {
                                        temp_activation = true;
                                    }
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }
                        // gets input from local anemometer
                        if (m_AneoMeterUsed)
                        {
                            if (l_WindGauge == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;                                   
                                }
                            }
                            else if (l_WindGauge == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_UP)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }                        
                        // gets input from a local lux meter
                        if (m_LuxUsed)
                        {
                            if (l_LuxGauge == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                }
                            }
                            else if (l_LuxGauge == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_UP)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }
                        // gets input from a channel
                        if (m_WatchUsed)
                        {
                            if (l_Watch == STATE_UP)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_DOWN)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_UP;
                                }
                            }
                            else if (l_Watch == STATE_DOWN)
                            {
                                if (m_RollerBlindLastState == STATE_GOING_UP)
                                {
                                    m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                                }
                                else
                                {
                                    m_RollerBlindMainState = STATE_GOING_DOWN;
                                }
                            }
                        }
                        break;
                    // The up output is driven every scan while in this state. The counter advances
                    // before any check, so the checks see the scan count including this scan.
                    case STATE_GOING_UP:
                        LocalDebug("->Going Up");
                        MotorControl(1);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter++;
                        // Tilt hold logic applies only to button or flag moves. Sensor, watch and
                        // override moves set m_UseAllRollTime and take the plain timed branch
                        // below.
                        if (m_TiltBlind && !m_UseAllRollTime)
                        {
                            if (l_UpInput)
                            {
                               // Hold phase: each held scan adds to the tilt counter and keeps the
                               // roll counter at 0, so travel time counts only from the latch.
                               // With the default delay of 5 the sixth held scan latches.
                               if (m_TiltDelayActivated == false)
                                {
                                    m_RollUpTiltTimeCounter++;
                                    m_RollTimeCounter = 0;
                                    if (m_RollUpTiltTimeCounter > m_TiltMotorDelay)
                                    {
                                        m_TiltDelayActivated = true;
                                        m_RollUpTiltTimeCounter = 0;
                                        disable_temp_activation = true;
                                        LocalDebug("->Start Going Up (with Tilt)");
                                    }
                                }
                                else
                                {
                                   // A new press after the latched move's input was released. A
                                   // normal move stops. A move that started from a reversal
                                   // instead drops its latch and goes back to hold timing, and
                                   // m_Reverse is cleared. The roll counter must exceed 1 first.
                                   if (m_TiltInputHaveBeenInactive == true)
                                   {
                                       LocalDebug("Reverse = " + m_Reverse.ToString());
                                       if (m_RollTimeCounter > 1 && m_Reverse == false && m_RollerBlindMainState == STATE_GOING_UP)
                                       {
                                           m_Reverse = false;
                                           m_RollerBlindMainState = STATE_STOPPED;
                                           m_RollDownTiltTimeCounter = 0;
                                           m_TiltInputHaveBeenInactive = false;
                                       }
                                        if (m_RollTimeCounter > 1 && m_Reverse == true && m_RollerBlindMainState == STATE_GOING_UP)
                                       {
                                           m_RollTimeCounter = 0;
                                           disable_temp_activation = true;
                                           m_TiltInputHaveBeenInactive = false;
                                           m_TiltDelayActivated = false;
                                           m_Reverse = false;
                                       }
                                    }
                                }
                            }
                            else
                            {
                                // Release before the latch: a move stops at once unless
                                // temp_activation lets this one scan through. The latch being set
                                // instead records the release for the next press.
                                if (m_TiltDelayActivated == false)
                                {
                                    if (temp_activation == true)
                                    {
                                        temp_activation = false;
                                    }
                                    else
                                    {
                                        m_RollerBlindMainState = STATE_STOPPED;
                                        m_TiltInputHaveBeenInactive = false;
                                    }
                                }
                                else
                                {
                                    m_TiltInputHaveBeenInactive = true;
                                }
                                m_RollUpTiltTimeCounter = 0;
                            }
                            // A latched tilt move ends after the roll time and re-arms
                            // temp_activation for the next restart.
                            if (m_TiltDelayActivated == true)
                            {
                                if (m_RollTimeCounter > m_RollTime)
                                {
                                    m_RollerBlindMainState = STATE_STOPPED;
                                    m_RollTimeCounter = 0;
                                    m_TiltDelayActivated = false;
                                    temp_activation = true;
                                    disable_temp_activation = false;
                                    LocalDebug("->End Going Up (with Tilt)");
                                }
                            }
                        }
                        else
                        {
                            // Plain timed travel: a second up command stops the blind, otherwise
                            // it stops once the counter exceeds m_RollTime.
                            if (l_UpInput || m_RollTimeCounter > m_RollTime)
                            {
                                m_RollerBlindMainState = STATE_STOPPED;
                                m_RollTimeCounter = 0;
                                m_UseAllRollTime = false;
                                LocalDebug("->End Going Up (no Tilt)");
                            }
                        }
                        // Any down command from a button, lux, wind or watch sends the blind into
                        // the reversing pause. It is checked after the stop tests, so it overrides
                        // them.
                        if (l_DownInput || l_LuxGauge == STATE_DOWN || l_WindGauge == STATE_DOWN || l_Watch == STATE_DOWN)
                        {
                            m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            m_RollTimeCounter = 0;
                        }
                        // Written after all branches, so a stop or reversal chosen this scan still
                        // remembers up as the last direction.
                        m_RollerBlindLastState = STATE_GOING_UP;
                        break;
                    // Mirror of the going-up state, with the down command driving the tilt logic
                    // and an up command triggering a reversal.
                    case STATE_GOING_DOWN:
                        LocalDebug("->Going Down");
                        // State 2 switches both output lists on, up and down channels together.
                        MotorControl(2);
                        m_ReverseTimeCounter = 0;
                        m_RollTimeCounter++;
                        if (m_TiltBlind && !m_UseAllRollTime)
                        {
                            if (l_DownInput)
                            {
                                if (m_TiltDelayActivated == false)
                                {
                                    m_RollDownTiltTimeCounter++;
                                    m_RollTimeCounter = 0;
                                    if (m_RollDownTiltTimeCounter > m_TiltMotorDelay)
                                    {
                                        m_TiltDelayActivated = true;
                                        m_RollDownTiltTimeCounter = 0;
                                        disable_temp_activation = true;
                                        LocalDebug("->Start Going Down (with Tilt)");
                                    }
                                }
                                else
                                {
                                    if (m_TiltInputHaveBeenInactive == true)
                                    {
                                        LocalDebug("Reverse = " + m_Reverse.ToString());
                                        if (m_RollTimeCounter > 1 && m_Reverse == false && m_RollerBlindMainState == STATE_GOING_DOWN)
                                        {
                                            m_Reverse = false;
                                            m_RollerBlindMainState = STATE_STOPPED;
                                            m_RollDownTiltTimeCounter = 0;
                                            m_TiltInputHaveBeenInactive = false;
                                        }
                                        if (m_RollTimeCounter > 1 && m_Reverse == true && m_RollerBlindMainState == STATE_GOING_DOWN) 
                                        {
                                            m_RollTimeCounter = 0;
                                            disable_temp_activation = true;
                                            m_TiltInputHaveBeenInactive = false;
                                            m_TiltDelayActivated = false;
                                            m_Reverse = false;
                                        }                                       
                                    }
                                }
                            }
                            else
                            {
                                if (m_TiltDelayActivated == false)
                                {
                                    if (temp_activation == true)
                                    {
                                        temp_activation = false;
                                    }
                                   else
                                        {
                                        m_RollerBlindMainState = STATE_STOPPED;
                                        m_TiltInputHaveBeenInactive = false;
                                    }
                                }
                                else
                                {
                                    m_TiltInputHaveBeenInactive = true;
                                }
                                m_RollDownTiltTimeCounter = 0;
                            }
                            if (m_TiltDelayActivated == true)
                            {
                                if (m_RollTimeCounter > m_RollTime)
                                {
                                    m_RollerBlindMainState = STATE_STOPPED;
                                    m_RollTimeCounter = 0;
                                    m_TiltDelayActivated = false;
                                    temp_activation = true;
                                    disable_temp_activation = false;
                                    LocalDebug("->End Going Down (with Tilt)");
                                } 
                            }
                        }
                        else
                        {
                            if (l_DownInput || m_RollTimeCounter > m_RollTime)
                            {
                                m_RollerBlindMainState = STATE_STOPPED;
                                m_RollTimeCounter = 0;
                                // This stop path also clears the tilt latch.
                                m_TiltDelayActivated = false;
                                m_UseAllRollTime = false;
                                LocalDebug("->End Going Down (no Tilt)");
                            }
                        }
                        // Any up command, including the wind gauge asking for up, reverses a
                        // downward move.
                        if (l_UpInput || l_LuxGauge == STATE_UP || l_WindGauge == STATE_UP || l_Watch == STATE_UP)
                        {
                            m_RollerBlindMainState = STATE_REVERSING_BLINDS;
                            m_RollTimeCounter = 0;
                        }
                        m_RollerBlindLastState = STATE_GOING_DOWN;
                        break;
                    // Motor off for the pause, then the opposite of the last direction. With
                    // m_ReverseTime 5, the counter starts at 0 and the switch comes on the seventh
                    // reversing scan, when the counter reads 6.
                    case STATE_REVERSING_BLINDS:
                        LocalDebug("->Reverse command");
                        MotorControl(0);
                        if (m_ReverseTimeCounter > m_ReverseTime)
                        {
                            if (m_RollerBlindLastState == STATE_GOING_UP)
                            {
                                LocalDebug("->Change to DOWN");
                                m_RollerBlindMainState = STATE_GOING_DOWN;
                                MotorControl(2);
                                // m_Reverse marks the new move as reversal-driven, which the tilt
                                // press logic reads.
                                m_Reverse = true;
                            }
                            else if (m_RollerBlindLastState == STATE_GOING_DOWN)
                            {
                                LocalDebug("->Change to UP");
                                m_RollerBlindMainState = STATE_GOING_UP;
                                MotorControl(1);
                                m_Reverse = true;
                            }
                            else
                            {
                                LocalDebug("->Change to STOP");
                                m_RollerBlindMainState = STATE_STOPPED;
                            }
                        }
                        m_ReverseTimeCounter++;
                        break;
                    default:
                        LocalDebug("->Unknown condition");
                        m_RollerBlindMainState = STATE_STOPPED;
                        break;
                }
                // output03 send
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
                // The first scan always raises the value once. If it also changed in this scan,
                // subscribers receive it twice.
                if (m_FirstScan)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
            }
            catch 
            {
                m_IsThisFunctionInErrorState = true;
            }
        }
        public void RunFunctionIfNotRunThisScan()
        {
            if (m_HaveIRunThisScan == false && m_IsThisFunctionInErrorState == false)
            {
                FunctionMain();
            }
        }
        /// <summary>
        /// Called between scans so that the next UpdateFunctionsEvent or
        /// RunFunctionIfNotRunThisScan call can run FunctionMain again.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }
        public void EnableMasterOverride()
        {
        }
        /// <summary>
        /// Master state 0 requests up and 1 requests down; other values leave any pending override
        /// unchanged. On a tilt blind the tilt latch is also set. FunctionMain applies and clears
        /// the request on its next scan.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {
           if (MasterState == 0)
            {
                m_MasterOverrideState = 1;
                if (m_TiltBlind)
                {
                    m_TiltDelayActivated = true;
                }

            }
            else if (MasterState == 1)
            {
                m_MasterOverrideState = 2;
                if (m_TiltBlind)
                {
                    m_TiltDelayActivated = true;
                }
            }
        }
        public void DisableMasterOverride()
        {
        }
        public string GetFunctionName()
        {
            // For example, ID 7 gives "ID: 7 :: Function Type: RollerBlind Function" followed by
            // CRLF.
            return String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }
        /// <summary>
        /// Lists every motor output address, then the current state when it is one of the four main
        /// states. A failure while building the text marks the function as in error and returns
        /// only the name and error line.
        /// </summary>
        public string GetFunctionConfig()
        {
            String ListOfDets = "";
            try
            {
                ListOfDets = GetFunctionName();
                if (m_IsThisFunctionInErrorState == true)
                {
                    ListOfDets += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    // Output 01 Up
                    if (m_MotorUpOutputList.Count != 0)
                    {
                        foreach (DuplineOutputChannel OutputMotor in m_MotorUpOutputList)
                        {
                            ListOfDets += "Motor Up Output: " + OutputMotor.GetChannelAddressAsString() + "\r\n";
                        }
                    }
                    // Output 02 Down
                    if (m_MotorDownOutputList.Count != 0)
                    {
                        foreach (DuplineOutputChannel OutputMotor in m_MotorDownOutputList)
                        {
                            ListOfDets += "Motor Down Output: " + OutputMotor.GetChannelAddressAsString() + "\r\n";
                        }
                    }
                    if (m_RollerBlindMainState >= STATE_STOPPED && m_RollerBlindMainState <= STATE_REVERSING_BLINDS)
                    {
                        ListOfDets += "Current RollerBlind State: ";
                        if (m_RollerBlindMainState == STATE_STOPPED)
                            ListOfDets += "Blinds Stopped";
                        else if (m_RollerBlindMainState == STATE_GOING_UP)
                            ListOfDets += "Blinds Going Up";
                        else if (m_RollerBlindMainState == STATE_GOING_DOWN)
                            ListOfDets += "Blinds Going Down";
                        else if (m_RollerBlindMainState == STATE_REVERSING_BLINDS)
                            ListOfDets += "Blinds Reversing";
                        else
                            ListOfDets += "Unknown";
                        ListOfDets += "\r\n";
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                ListOfDets = GetFunctionName();
                ListOfDets += "Function State: Error/Disabled \r\n";

            }
            return ListOfDets;
        }
        /// <summary>
        /// Format is ID, two zero fields, then 1 while the blind is moving or reversing and 0 when
        /// stopped. For example, ID 12 moving gives "12,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            string TempFunctionString = "";
            TempFunctionString += m_FunctionID.ToString();
            TempFunctionString += ",0,0,";
            //Stato funzione
            if (m_CurrentOutputState)
            {
                TempFunctionString += "1;";
            }
            else
            {
                TempFunctionString += "0;";
            }

            return TempFunctionString;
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
        /// Only output 0 exists, mapped to the moving flag. Any other number, or the error state,
        /// reads false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool TempState = false;
            if (m_IsThisFunctionInErrorState == false)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        TempState = m_CurrentOutputState;
                        break;
                    default:
                        break;
                }
            }
            return TempState;
        }
        /// <summary>
        /// Input 0 is up and input 1 is down. Only a true value sets the command. On a tilt blind
        /// false clears the held level; otherwise false is only acknowledged.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Applies the same level rules as the flag handlers, so a caller can act as a button.
            if (InputNr == 0)
            {
                if (NewState == true)
                {
                    m_UpInputState = true;
                    m_InputsChanged = true;
                }
                else if (m_TiltBlind)
                {
                    m_UpInputState = false;
                    m_InputsChanged = true;
                }
                return true;
            }
            else if (InputNr == 1)
            {
                if (NewState == true)
                {
                    m_DownInputState = true;
                    m_InputsChanged = true;
                }
                else if (m_TiltBlind)
                {
                    m_DownInputState = false;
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
            // The main state number with bit 0x1000 added on a tilt blind. For example, a tilt
            // blind going down gives 5 | 0x1000 = 0x1005.
            int TempValue = m_RollerBlindMainState;
            if (m_TiltBlind) TempValue = TempValue | 0x1000;
            return TempValue;
        }
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }
        #region CONTROLLER INPUT & OUTPUTS EVENTS
        /// <summary>
        /// The invert option is read from the entry stored for the event's channel number. Both
        /// press and release are written, and on a non-tilt blind FunctionMain later clears the
        /// level anyway.
        /// </summary>
        private void RollUpInputEvent(DigitalEventArgs Args)
        {
            if (m_RollUpInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (Args.m_ChannelState == false)
                {
                    m_UpInputState = true;
                    m_InputsChanged = true;
                }
                else
                {
                    m_UpInputState = false;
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
                else
                {
                    m_UpInputState = false;
                    m_InputsChanged = true;
                }
            }
        }
        /// <summary>
        /// On a non-tilt blind, a refused event counts as a down press whatever the channel state,
        /// with or without invert. On a tilt blind only the channel state, after optional
        /// inversion, sets the level.
        /// </summary>
        private void RollDownInputEvent(DigitalEventArgs Args)
        {
            if (m_RollDownInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (m_TiltBlind == false)
                {
                    if (Args.m_ChannelState == false || Args.m_IsRefused == true)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (Args.m_ChannelState == false)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                }
            }
            else
            {
                if (m_TiltBlind == false)
                {
                    if (Args.m_ChannelState == true || Args.m_IsRefused == true)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_DownInputState = false;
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
                    else
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// The sample text is stored even when the sensor is lost, but a lost sensor makes no
        /// decision. The first sample in a band starts the filter timer, and a later sample in the
        /// same band acts only once the timer has reached the delay.
        /// </summary>
        private void LuxInputEvent(AnalinkEventArgs Args)
        {
            m_LuxAnalinkString = Args.m_AnalinkAsString;
            if (Args.m_SensorLost == false)
            {
                if (Args.m_AnalinkValue >= m_LuxOffLevel)
                {
                    // Bright band: with a 60 s delay, a bright sample starts the timer, and the
                    // first bright sample after 60 counted seconds issues down once.
                    if (!m_LuxAntiCloudTimerIsRunning && !m_FilterFirstUp)
                    {
                        LocalDebug("RollerBlind->Partito Timer filtro");
                        m_LuxAntiCloudTimerIsRunning = true;
                        m_FilterFirstDown = false;
                    }
                    else
                    {
                        if (m_LuxAntiCloudTimer >= m_LuxAntiCloudDelay)
                        {
                            LocalDebug("RollerBlind->Timer scaduto per UP");
                            m_LuxAntiCloudTimerIsRunning = false;
                            m_LuxAntiCloudTimer = 0;
                            m_FilterFirstUp = true;
                            m_FilterFirstDown = false;
                            if (m_CurrentLuxState != STATE_DOWN)
                            {
                                LocalDebug("RollerBlind->Nuovo Stato: DOWN");
                                m_NewLuxMeterState = STATE_DOWN;
                                m_InputsChanged = true;
                                m_CurrentLuxState = STATE_DOWN;
                            }
                        }
                    }
                }
                else if (Args.m_AnalinkValue <= m_LuxOnLevel)
                {
                    // Dark band, mirror of the bright one. A decision here sets m_FilterFirstDown
                    // so that continued darkness does not restart the timer.
                    if (!m_LuxAntiCloudTimerIsRunning && !m_FilterFirstDown)
                    {
                        LocalDebug("RollerBlind->Partito Timer filtro");
                        m_LuxAntiCloudTimerIsRunning = true;
                        m_FilterFirstUp = false;
                    }
                    else
                    {
                        if (m_LuxAntiCloudTimer >= m_LuxAntiCloudDelay)
                        {
                            LocalDebug("RollerBlind->Timer scaduto per UP");
                            m_LuxAntiCloudTimerIsRunning = false;
                            m_LuxAntiCloudTimer = 0;
                            m_FilterFirstUp = false;
                            m_FilterFirstDown = true;
                            if (m_CurrentLuxState != STATE_UP)
                            {
                                LocalDebug("RollerBlind->Nuovo Stato: UP");
                                m_NewLuxMeterState = STATE_UP;
                                m_InputsChanged = true;
                                m_CurrentLuxState = STATE_UP;
                            }
                        }
                    }
                }
                else
                {
                    // Between the two levels the filter and the decision memory are reset. The
                    // next crossing then needs the full delay again and may repeat an earlier
                    // command.
                    m_LuxAntiCloudTimer = 0;
                    m_FilterFirstUp = false;
                    m_FilterFirstDown = false;
                    m_LuxAntiCloudTimerIsRunning = false;
                    m_NewLuxMeterState = STATE_NO_CHANGE;
                    m_CurrentLuxState = STATE_NO_CHANGE;
                    m_LuxAntiCloudTimerIsRunning = false;
                }
            }
        }
        /// <summary>
        /// A threshold of 0 disables that side. Each sample counts consecutive readings beyond a
        /// threshold, and a decision is issued only when it differs from the last one. Low wind
        /// asks for down and high wind asks for up.
        /// </summary>
        private void WindGaugeEvent(AnalinkEventArgs Args)
        {
            m_AneoMeterAnalinkString = Args.m_AnalinkAsString;
            if (Args.m_SensorLost == false)
            {
                if ((Args.m_AnalinkValue <= m_WindLow) && (m_WindLow > 0))
                {
                    m_WindHighTimeCounter = 0;
                    m_WindLowTimeCounter++;
                    if (m_WindLowTimeCounter > m_WindLowWaitTime)
                    {
                        if (m_CurrentWindState != STATE_DOWN)
                        {
                            m_NewAneoMeterState = STATE_DOWN;
                            m_CurrentWindState = STATE_DOWN;
                        }
                    }
                }
                else if ((Args.m_AnalinkValue >= m_WindHigh) && (m_WindHigh > 0))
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
                    // A sample between the thresholds clears both counters and the remembered
                    // state, so the consecutive-sample count starts over.
                    m_CurrentWindState = STATE_NO_CHANGE;
                    m_WindLowTimeCounter = 0;
                    m_WindHighTimeCounter = 0;
                }
            }
        }
        #endregion
        #region WATCH EVENTS
        /// <summary>
        /// Only the configured sub-signal of each watch counts. Its stored state is updated, with
        /// optional inversion, before the combined decision is made.
        /// </summary>
        private void WatchFxEvent(FxFlagEventArgs Args)
        {
            if (m_WatchFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_WatchFxInputs[Args.FxId].Inverted)
                {
                    m_WatchFxInputs[Args.FxId].State = !Args.SignalState;
                }
                else
                {
                    m_WatchFxInputs[Args.FxId].State = Args.SignalState;
                }
                m_InputsChanged = true;
                // A watch turning inactive is ignored while any other watch is still active, so
                // the blind goes up only when all watches are inactive.
                if (!m_WatchFxInputs[Args.FxId].State)
                {
                    foreach (KeyValuePair<uint, GenericFxSignal> Watch in m_WatchFxInputs)
                    {
                        if (Watch.Value.State)
                        {
                            m_InputsChanged = false;
                            break;
                        }
                    }
                }
                if (m_InputsChanged)
                {
                    // An active watch asks for down and all watches inactive ask for up, each
                    // issued once per change of m_CurrentRollClockState.
                    if (m_WatchFxInputs[Args.FxId].State == true)
                    {
                        if (m_CurrentRollClockState != STATE_DOWN)
                        {
                            m_NewWatchState = STATE_DOWN;
                            m_CurrentRollClockState = STATE_DOWN;
                            m_InputsChanged = true;
                        }
                    }
                    else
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
        #endregion
        #region WATCH EVENTS
        /// <summary>
        /// Only the matching sub-signal counts. On a tilt blind the inactive edge clears the level,
        /// so another function holds and releases a tilt move like a button. Otherwise the inactive
        /// edge is ignored.
        /// </summary>
        private void BasicFxInputUpEvent(FxFlagEventArgs Args)
        {
            // The invert option only swaps which edge counts as the press.
            if (m_BasicFxInputsUp[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicFxInputsUp[Args.FxId].Inverted)
                {
                    if (Args.SignalState == false)
                    {
                        m_UpInputState = true;
                        m_InputsChanged = true;
                    }
                    else if (m_TiltBlind)
                    {
                        m_UpInputState = false;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        m_UpInputState = true;
                        m_InputsChanged = true;
                    }
                    else if (m_TiltBlind)
                    {
                        m_UpInputState = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }
        private void BasicFxInputDownEvent(FxFlagEventArgs Args)
        {
            if (m_BasicFxInputsDown[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicFxInputsDown[Args.FxId].Inverted)
                {
                    if (Args.SignalState == false)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else if (m_TiltBlind)
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        m_DownInputState = true;
                        m_InputsChanged = true;
                    }
                    else if (m_TiltBlind)
                    {
                        m_DownInputState = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// An exception from any channel marks the function as in error. Channels after the failing
        /// one are not set in this call.
        /// </summary>
        private void SetNewMotorUpChannelState(bool ChannelState)
        {
            try
            {
                foreach (DuplineOutputChannel OutputMotor in m_MotorUpOutputList)
                {
                    OutputMotor.SetNewChannelState(ChannelState);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }
        private void SetNewMotorDownChannelState(bool ChannelState)
        {
            try
            {
                foreach (DuplineOutputChannel OutputMotor in m_MotorDownOutputList)
                {
                    OutputMotor.SetNewChannelState(ChannelState);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
                    
        }
        /// <summary>
        /// 0 turns both lists off, 1 turns on only the up list, and 2 turns both lists on. Any
        /// other value leaves the outputs as they are. The up list is always written before the
        /// down list.
        /// </summary>
        private void MotorControl(uint NewMotorState)
        {            
            if (NewMotorState == 0)
            {
                SetNewMotorUpChannelState(false);
                SetNewMotorDownChannelState(false);
            }
            else if (NewMotorState == 1)
            {
                SetNewMotorUpChannelState(true);
                SetNewMotorDownChannelState(false);
            }
            else if (NewMotorState == 2)
            {
                SetNewMotorUpChannelState(true);
                SetNewMotorDownChannelState(true);
            }
        }
        /// <summary>
        /// Returns the last wind text and lux text separated by a comma, or an empty string while
        /// in error.
        /// </summary>
        public string GetNewAnalinkChannelValueString()
        {
            string NewAnalinkData = "";
            if (m_IsThisFunctionInErrorState == false)
            {
                NewAnalinkData = m_AneoMeterAnalinkString + "," + m_LuxAnalinkString;
            }
            return NewAnalinkData;
        }
        private void LocalDebug(String str)
        {
        }
    }
}
