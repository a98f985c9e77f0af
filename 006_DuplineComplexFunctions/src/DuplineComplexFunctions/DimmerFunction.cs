/*
 * Drives a dimmer through three digital bus outputs whose pattern selects one of eight scenes, and
 * reads its on/off state back from a status input. Button, PIR, lux and clock handlers only update
 * counters and flags such as m_InputsChanged, while the four scenario handlers write their scene
 * at once. UpdateFunctionsEvent, registered with the bus handler, treats each call as a scan: it
 * mirrors read-back changes, resets the last pattern to scene 7, ticks the PIR off-countdown and
 * calls FunctionMain when inputs changed. FunctionMain hands the merged inputs to
 * HandleOperationMode_0 or HandleOperationMode_1. SubscribeToUpdateFxEvent must follow all
 * configuration calls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DuplineBusHandling;
using DuplineChannels;
using DuplineInterfacesAndUtils;
using SystemRealTimeSupport;
using SmartHouseController;


namespace DuplineComplexFunctions
{
    /// <summary>
    /// Other functions can subscribe to m_FxChangedEvent, which reports sub-signal 0 as the
    /// dimmer's read-back on/off state, and can read the same value through
    /// GetFunctionVirtualOutput(0); the analink interface exposes the text of the last lux reading.
    /// </summary>
    public class DimmerFunction  : IDuplineFunction , IAnalinkInterface , IFunctionEventInterface
    {
        private const string m_FunctionName = "Dimmer Function";
        uint m_FunctionID = 0;
        private DuplineBusHandler m_TheBusHandler;
        /// <summary>
        /// Set by FunctionMain and cleared only by ClearFunctionRunThisScan, so
        /// UpdateFunctionsEvent calls FunctionMain at most once between two such clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Starts true so the first UpdateFunctionsEvent call runs FunctionMain, a run that the
        /// m_FirstScan step uses up. Every input handler that needs evaluation sets it; only
        /// FunctionMain clears it, and only on a run where both manual inputs are inactive, so a
        /// held button keeps it set and FunctionMain runs again on each scan while the button is
        /// held.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// Set on each mode handler run and by RunMasterOverrideFunction for scenes 2..7; on the
        /// next UpdateFunctionsEvent call it returns the three control outputs to scene 7 (all
        /// false), so a written scene lasts only until that call unless FunctionMain writes it
        /// again in the same call.
        /// </summary>
        private bool m_ClearDimmerOutputs = false;
        /// <summary>
        /// Set by PIR, lux, clock and countdown events to tell the mode handlers that an automatic
        /// decision is pending. HandleOperationMode_0 clears it after evaluating it with no manual
        /// input; HandleOperationMode_1 clears it only on runs where the output reads on, so it can
        /// stay set across runs while the output reads off.
        /// </summary>
        private bool m_AutomaticEvent = false;
        /// <summary>
        /// The first FunctionMain run only clears this flag and skips the mode handlers, so any
        /// PIR, lux or clock event pending on that run is lost when the one-run event flags are
        /// reset at the end of FunctionMain.
        /// </summary>
        private bool m_FirstScan = true;
        // Timer x for False PIR
        private bool m_EventTimerPirOffForScene = false;
        /// <summary>
        /// Read as an extra off trigger in automatic mode 5 of HandleOperationMode_0 and cleared
        /// there, as well as on every mode 5 run of HandleOperationMode_1.
        /// </summary>
        private bool m_EventTimerPirOffForSceneNoLux = false;
        /// <summary>
        /// While true, HandleOperationMode_1 skips all automatic rules and only handles the manual
        /// input; HandleOperationMode_0 does not read it.
        /// </summary>
        private bool m_HoldOffAutoInputs3Sec = false;
        /// <summary>
        /// Raw PIR reading, true when the channel reports false, taken before the inversion setting
        /// is consulted and before any of the blocking checks in PirInputEvent; GetFunctionValues
        /// reports it as flag 0x20000.
        /// </summary>
        private bool m_RealPirState = false;

        // DEfine Dimmers
        private DuplineOutputChannel m_DimUpDown;
        /// <summary>
        /// With m_DimUpDown and m_DimCtrl2 this forms the three-bit pattern written by
        /// HandleDimmerScenes; a channel left unset is skipped by its Set...Output helper, so the
        /// other bits are still written.
        /// </summary>
        private DuplineOutputChannel m_DimCtrl1;
        private DuplineOutputChannel m_DimCtrl2;
        /// <summary>
        /// Polled read-back of the dimmer's on/off state; without it GetLastDimmerOutputStatus
        /// reports off on every call, so the mode handlers always take their turn-on branch.
        /// </summary>
        private DuplineInputChannel m_DimOutputStatus;

        // Basic Tasto
        uint m_BasicInputCount = 0;
        /// <summary>
        /// True while m_BasicInputCount is above zero. The count rises on each active edge and
        /// falls on each inactive edge from any basic channel or function signal, so overlapping
        /// presses keep the state true until the last one is released.
        /// </summary>
        bool m_BasicInputState = false;
        /// <summary>
        /// Keyed by channel number; BasicChannelInputEvent reads each channel's inversion flag from
        /// here.
        /// </summary>
        Dictionary<uint, GenericDupInChannel> m_BasicInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Keyed by function id, one sub-signal and inversion flag per source function;
        /// BasicFxInputEvent looks entries up by the event's FxId.
        /// </summary>
        Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();

        // AutoSwitchingDisable Tasti
        uint m_AutoSwitchingCount = 0;
        /// <summary>
        /// Recomputed on each FunctionMain run from the disable inputs and m_AutoSwitchingCount
        /// (input 1 of SetFunctionInput); while true the mode handlers ignore automatic events but
        /// still act on manual inputs.
        /// </summary>
        bool m_AutoSwitchingDisabled = false;
        /// <summary>
        /// Holds disable channels keyed by channel number and disable functions keyed by function
        /// id in one dictionary; GetDisableInputStatus polls them on each FunctionMain run rather
        /// than reacting to events.
        /// </summary>
        Dictionary<uint, LMGenericInputSignal> m_DisableAutoInputs = new Dictionary<uint, LMGenericInputSignal>();

        // Handling dei PIR
        bool m_PirState = false;
        /// <summary>
        /// One-shot flag: set with each PIR state change and cleared at the end of FunctionMain
        /// whether or not a mode handler used it.
        /// </summary>
        bool m_PirEvent = false;
        /// <summary>
        /// Countdown length in ticks, where one tick is m_1Sec + 1 calls of UpdateFunctionsEvent;
        /// SetPirOffTime keeps it at 2 or more.
        /// </summary>
        uint m_PirOffTime = 60;
        /// <summary>
        /// Ticks left before the PIR counts as off. CreateTimerHandler loads it with m_PirOffTime,
        /// PirTimeoutEvent counts it down, and while the timer is disabled UpdateFunctionsEvent
        /// holds it at 0; GetFunctionValues reports it in the low 16 bits.
        /// </summary>
        uint m_PirOffTimerCount = 0;
        /// <summary>
        /// Keyed by channel number; PirInputEvent reads each channel's inversion flag from here.
        /// </summary>
        Dictionary<uint, GenericDupInChannel> m_PirInputs = new Dictionary<uint, GenericDupInChannel>();

        /// <summary>
        /// Gates PIR turn-on: in automatic mode 0 of HandleOperationMode_0 it must be true for
        /// motion to switch on, and in HandleOperationMode_1 it or StatoUscitaDimmer must be true
        /// before motion selects the high auto scene.
        /// </summary>
        bool m_TurnOnByPir = false;
        /// <summary>
        /// Set by AddPirChannel; it enables PirResetOnManualInput, enters SetDimmerAutomaticMode
        /// and is reported as flag 0x40000.
        /// </summary>
        bool m_PirUsed = false;
        /// <summary>
        /// Set when automatic mode 0 of HandleOperationMode_0 sends its pulse after the PIR goes
        /// inactive; cleared by UpdateFunctionsEvent once the status input reads off. While it is
        /// set and the output still reads on, PIR edges only set RicordaRiaccensione.
        /// </summary>
        bool m_OffLogico = false;
        /// <summary>
        /// Copy of the last state passed to RaiseFxChangedEvent, which is the read-back output
        /// state; HandleOperationMode_1 tests it alongside m_TurnOnByPir.
        /// </summary>
        bool StatoUscitaDimmer = false;
        /// <summary>
        /// While true, PirInputEvent returns right after updating m_RealPirState.
        /// </summary>
        bool InterrompiRampa = false;
        /// <summary>
        /// Set by PirInputEvent when a PIR edge arrives while m_OffLogico is set and the output
        /// reads on. While set, further PIR events are ignored; UpdateFunctionsEvent replays it as
        /// a PIR-on event three calls after the output reads off.
        /// </summary>
        bool RicordaRiaccensione = false;
        /// <summary>
        /// Counts UpdateFunctionsEvent calls with m_OffLogico clear and the output off while
        /// RicordaRiaccensione is set; it is reset only when it reaches 3.
        /// </summary>
        int InterrompiRampaCounter = 0;

        // Handling del Lux
        bool m_LuxUsed = false;
        /// <summary>
        /// A reading at or below this level sets m_LuxState true, one at or above m_LuxOffLevel
        /// sets it false, and readings in between keep the previous state. Example with levels 30
        /// and 50: 20 gives true, 40 keeps it, 60 gives false. If the on level is not below the off
        /// level, the on test is checked first and wins.
        /// </summary>
        byte m_LuxOnLevel = 0;
        byte m_LuxOffLevel = 0;
        bool m_LuxState = false;
        /// <summary>
        /// Makes the first valid reading raise a lux event even when it matches the initial false
        /// state; a sensor-lost report does not clear it.
        /// </summary>
        bool m_LuxWasUndefined = true;
        bool m_LuxEvent = false;
        uint m_LuxInputChannel = 0;
        /// <summary>
        /// Text of the last lux event, stored even when the sensor is reported lost; returned by
        /// GetNewAnalinkChannelValueString.
        /// </summary>
        string m_CurrAnalinkString = "";

        // Handling del Watch
        bool m_WatchUsed = false;
        /// <summary>
        /// Last state of the configured clock sub-signal after inversion; several watch functions
        /// all write this one field, so the latest event wins.
        /// </summary>
        bool m_WatchState = false;
        /// <summary>
        /// Shared by all watch functions: only the very first matching clock event is silent,
        /// setting m_WatchState without triggering automatic switching.
        /// </summary>
        bool m_FirstRTCInput = true;
        bool m_WatchEvent = false;
        /// <summary>
        /// Keyed by function id; the first entry added marks the clock as used for
        /// SetDimmerAutomaticMode.
        /// </summary>
        Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();

        uint m_DimOutStatusChannel = 0;
        /// <summary>
        /// Manual input set through input 0 of SetFunctionInput; FunctionMain ORs it with
        /// m_BasicInputState. It is a plain level, so a single false clears it regardless of how
        /// many trues came before.
        /// </summary>
        bool m_BasicTsInput = false;


        // Scenario 1 Inputs
        bool m_Scenario1InState = false;
        uint m_Scenario1Count = 0;
        /// <summary>
        /// Keyed by channel number; the scenario 2 to 4 dictionaries below follow the same layout
        /// for their scenes.
        /// </summary>
        Dictionary<uint, GenericDupInChannel> m_Scenario1Inputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_Scenario1FxInputs = new Dictionary<uint, GenericFxSignal>();


        // Scenario 2 Inputs
        bool m_Scenario2InState = false;
        uint m_Scenario2Count = 0;
        Dictionary<uint, GenericDupInChannel> m_Scenario2Inputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_Scenario2FxInputs = new Dictionary<uint, GenericFxSignal>();

        // Scenario 3 Inputs
        bool m_Scenario3InState = false;
        uint m_Scenario3Count = 0;
        Dictionary<uint, GenericDupInChannel> m_Scenario3Inputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_Scenario3FxInputs = new Dictionary<uint, GenericFxSignal>();

        // Scenario 4 Inputs
        bool m_Scenario4InState = false;
        uint m_Scenario4Count = 0;
        Dictionary<uint, GenericDupInChannel> m_Scenario4Inputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_Scenario4FxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Created by the first AddDimOnOffOutputChannel call; if none is added it stays null and
        /// SetNewDimOnOffChannelState does nothing.
        /// </summary>
        List<DuplineOutputChannel> m_DimmerOnOffOutputList = null;
        /// <summary>
        /// Toggle state for master override values 0 and 1 in RunMasterOverrideFunction.
        /// </summary>
        bool m_AlarmLightsOn = false;
        /// <summary>
        /// Decided once in SubscribeToUpdateFxEvent: true when either auto scene is other than 6,
        /// which makes FunctionMain use HandleOperationMode_1.
        /// </summary>
        bool m_AutoScenesEnabled = false;
        /// <summary>
        /// Scene written when the PIR or clock input is true; SetAutoSceneHigh stores the
        /// configured value minus 2, so 2..7 becomes scene 0..5, and 6 means not configured.
        /// </summary>
        uint m_AutoScene2 = 6;
        /// <summary>
        /// Scene written when the PIR or clock input is false, stored by SetAutoSceneLow with the
        /// same mapping; 6 means not configured.
        /// </summary>
        uint m_AutoScene1 = 6;
        /// <summary>
        /// 0..6 selects which of PIR, lux and clock drive automatic switching and is set by
        /// SetDimmerAutomaticMode; the initial 7 remains when none is configured, and any automatic
        /// evaluation then reaches the default case and writes scene 7.
        /// </summary>
        uint m_DimmerAutomaticMode = 7;
        /// <summary>
        /// Set in HandleOperationMode_1 when a manual input, while the output reads off, has
        /// already picked an auto scene; reset on runs with no manual input and on every run where
        /// the output reads on.
        /// </summary>
        bool m_AutoSceneSet = false;
        uint m_DimmerOperationMode = 0;
        /// <summary>
        /// Set by EnableMasterOverride. Whichever comes first, the pending-clear step in
        /// UpdateFunctionsEvent or a mode handler run, clears it and skips its own action, so a
        /// master-override scene outlasts one clear.
        /// </summary>
        bool m_MasterOverrideEnabled = false;
        /// <summary>
        /// Read-back on/off state refreshed on every UpdateFunctionsEvent call; it picks the on or
        /// off branch of both mode handlers and is the value of virtual output 0.
        /// </summary>
        bool m_CurrentOutputState = false;
        /// <summary>
        /// Set when FunctionMain, RunMasterOverrideFunction or GetFunctionConfig catches an
        /// exception. Afterwards UpdateFunctionsEvent no longer calls FunctionMain, virtual output
        /// 0 reads false and the analink string is empty; nothing in this class clears it.
        /// </summary>
        bool m_IsThisFunctionInErrorState = false;

        int test = 0;

        /// <summary>
        /// One shared object filled in and passed on each raise; a subscriber that keeps the
        /// reference sees its values overwritten by the next raise.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        // Variabili per timer function;

        private bool m_TimerXEnabled = false;
        /// <summary>
        /// Scans per second from the global configuration, read once at construction; a countdown
        /// tick fires when TimerX exceeds it, so one tick takes m_1Sec + 1 calls.
        /// </summary>
        private uint m_1Sec = (uint)GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond();
        private uint TimerX = 0;
        /// <summary>
        /// While true, UpdateFunctionsEvent runs the startup sequence instead of FunctionMain and
        /// PirInputEvent ignores the PIR; a pending output clear also ends it.
        /// </summary>
        private bool m_FunctionStartup=false;
        /// <summary>
        /// Marks that the startup sequence has written scene 0; its next step writes scene 7 and
        /// ends startup.
        /// </summary>
        private bool m_StartSwitchOff = false;
        int testval = 0;
        /// <summary>
        /// Counts UpdateFunctionsEvent calls during startup; a step is taken each time it passes 3.
        /// </summary>
        int m_couterStartupFrame = 0;

     

        
        //*****************************
        // public member functions
        //*****************************
        public DimmerFunction ( ref DuplineBusHandler TheBusHandler )
        {
            // A null handler leaves m_TheBusHandler null, and SubscribeToUpdateFxEvent and
            // UnsubscribeUpdateFxEvent then skip the bus registration.
            if ( TheBusHandler != null )
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// The id is placed in the FxId of every raised event and in the name and status strings.
        /// </summary>
        public void SetFunctionId ( uint FunctionID )
        {
            m_FunctionID = FunctionID;
        }
        /// <summary>
        /// Starts or restarts the off-countdown at the full m_PirOffTime. TimerX is not reset here,
        /// so after a restart of a running countdown the first tick can come up to m_1Sec calls
        /// sooner than later ones.
        /// </summary>
        private void CreateTimerHandler()
        {
            
            m_TimerXEnabled= true;
            m_PirOffTimerCount = m_PirOffTime;
        }
        /// <summary>
        /// Stops the countdown; the 1 written here is replaced by 0 on the next
        /// UpdateFunctionsEvent call, which also zeroes TimerX.
        /// </summary>
        private void RemoveTimerHandler()
        {
            m_TimerXEnabled = false;
            m_PirOffTimerCount = 1;
        }

        /// <summary>
        /// Registers a basic button channel once per channel number; a repeated number keeps its
        /// first settings and gets no event wiring. Long-press inputs are wired to the long-press
        /// event and others to the short-press event, both ending in BasicChannelInputEvent, which
        /// looks up the inversion flag stored here.
        /// </summary>
        public void AddInputChannel ( ref DuplineInputChannel NewInput, bool LongPressEnabled , bool InputInverted )
        {
            if ( NewInput != null )
            {
                if ( !m_BasicInputs.ContainsKey ( NewInput.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = LongPressEnabled;
                    NewChannel.InvertEnabled = InputInverted;

                    if ( NewChannel.LongPressEnabled == true )
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler ( BasicChannelInputEvent );
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler ( BasicChannelInputEvent );
                    }
                    m_BasicInputs.Add ( NewInput.GetChannelAsNumber () , NewChannel );
                    NewInput.SubscribeToChannelDataEvent ();
                    NewInput.UseChannelAsDigital ();
                }
            }
        }

        /// <summary>
        /// Records which sub-signal of another function feeds the basic input, once per function
        /// id. The event wiring happens in SubscribeToFxFlagEvents, so ids added after that call
        /// are not wired; any exception here is swallowed and leaves the entry unadded.
        /// </summary>
        public void AddFxAndOtherInput ( uint FxAndOtherID, uint SubSignal , bool Inverted )
        {
            try
            {
                if ( !m_BasicFxInputs.ContainsKey ( FxAndOtherID ) )
                {
                    GenericFxSignal FxChannel = new GenericFxSignal ();
                    FxChannel.SubOutput = SubSignal;
                    FxChannel.Inverted = Inverted;
                    m_BasicFxInputs.Add ( FxAndOtherID, FxChannel );
                }
            }
            catch
            {
            }
            
            
        }

        /// <summary>
        /// Disable channels are polled by GetDisableInputStatus on each FunctionMain run, with no
        /// event wiring. Dictionary.Add throws when the key is already present, and channel numbers
        /// share the key space with the function ids of AddDisableAutoInputFX.
        /// </summary>
        public void AddDisableAutoInputChannel ( ref DuplineInputChannel Channel , bool LongPressEnabled , bool InputInverted )
        {
            if ( Channel != null )
            {
                LMGenericInputSignal NewInput = new LMGenericInputSignal ( Channel , InputInverted );
                m_DisableAutoInputs.Add ( Channel.GetChannelAsNumber () , NewInput );
                Channel.UseChannelAsDigital ();
            }
        }
        /// <summary>
        /// SubSignal is not stored: GetDisableInputStatus reads virtual output 0 of the function
        /// with this id. A repeated id throws from Dictionary.Add.
        /// </summary>
        public void AddDisableAutoInputFX ( uint FxAndOtherID, uint SubSignal , bool Inverted)
        {
            LMGenericInputSignal NewInput = new LMGenericInputSignal ( FxAndOtherID , Inverted );
            m_DisableAutoInputs.Add ( FxAndOtherID, NewInput );
        }

        /// <summary>
        /// Any non-null channel marks the PIR as used, even a repeated one that is not added again.
        /// PIR channels use only short-press events; PirInputEvent looks up their inversion flag by
        /// channel number.
        /// </summary>
        public void AddPirChannel ( ref DuplineInputChannel NewPir , bool Inverted )
        {
            if ( NewPir != null )
            {
                m_PirUsed = true;
                if ( !m_PirInputs.ContainsKey ( NewPir.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = false;
                    NewChannel.InvertEnabled = Inverted;
                    NewPir.m_ShortPressEvent += new ShortPressHandler ( PirInputEvent );
                    m_PirInputs.Add ( NewPir.GetChannelAsNumber () , NewChannel );
                    NewPir.SubscribeToChannelDataEvent ();
                    NewPir.UseChannelAsDigital ();

                }
            }
        }

        /// <summary>
        /// Values 0 and 1 are raised to 2, so a countdown lasts at least two ticks; only countdowns
        /// started after this call use the new value.
        /// </summary>
        public void SetPirOffTime ( uint PirOffTime ) 
        {
            if ( PirOffTime < 2 )
                PirOffTime = 2;
            m_PirOffTime = PirOffTime;
        }

        public void SetTurnOnByPir( bool TurnOnByPir )
        {
            m_TurnOnByPir = TurnOnByPir;
        }

        /// <summary>
        /// Each call adds an analink subscription and m_LuxInputChannel keeps the last channel
        /// number; all subscribed channels feed the same LuxInputEvent and lux state.
        /// </summary>
        public void AddLuxChannel ( ref DuplineInputChannel LuxChannel )
        {
            if ( LuxChannel != null )
            {
                m_LuxUsed = true;
                m_LuxInputChannel = LuxChannel.GetChannelAsNumber ();
                LuxChannel.m_AnalinkEvent += new AnalinkHandler ( LuxInputEvent );
                LuxChannel.SubscribeToChannelDataEvent ();
                LuxChannel.UseChannelAsAnalink ();

            }
        }

        public void SetLuxOnLevel ( byte LuxOnLevel )
        {
            m_LuxOnLevel = LuxOnLevel;
        }

        public void SetLuxOffLevel ( byte LuxOffLevel )
        {
            m_LuxOffLevel = LuxOffLevel;
        }

        /// <summary>
        /// Only the first registration of a function id counts; SubscribeToFxFlagEvents later wires
        /// it to WatchFxEvent, which uses only this sub-signal and applies the inversion.
        /// </summary>
        public void AddWatchFunction ( uint WatchFunctionId, uint SubSignal, bool Inverted )
        {
            if ( !m_WatchFxInputs.ContainsKey ( WatchFunctionId ) )
            {
                GenericFxSignal newSignal = new GenericFxSignal ();
                newSignal.SubOutput = SubSignal;
                newSignal.Inverted = Inverted;
                m_WatchFxInputs.Add ( WatchFunctionId , newSignal );
                m_WatchUsed = true;
            }
        }
        

       

        public void SetDimmerOperationMode ( uint DimOpMode )
        {
            m_DimmerOperationMode = DimOpMode;
        }

        /// <summary>
        /// Maps configured value 2..7 to scene 0..5, for example 4 gives scene 2, which
        /// HandleDimmerScenes writes as up/down false, control 1 true, control 2 false. Any other
        /// value stores 6, meaning not configured. Must be called before SubscribeToUpdateFxEvent,
        /// which reads it to pick the operation mode.
        /// </summary>
        public void SetAutoSceneLow ( uint AutoSceneLow )
        {
            if ( AutoSceneLow >= 2 && AutoSceneLow <= 7 )
            {
                m_AutoScene1 = AutoSceneLow - 2;
            }
            else
            {
                m_AutoScene1 = 6;
            }
        }
        /// <summary>
        /// Same mapping as SetAutoSceneLow, for the scene used when the PIR or clock input is true;
        /// HandleOperationMode_1 is used only if at least one of the two stored values is other
        /// than 6.
        /// </summary>
        public void SetAutoSceneHigh ( uint AutoSceneHigh )
        {
            if ( AutoSceneHigh >= 2 && AutoSceneHigh <= 7 )
            {
                m_AutoScene2 = AutoSceneHigh - 2;
            }
            else
            {
                m_AutoScene2 = 6;
            }
        }

        /// <summary>
        /// Returns the OR of all disable inputs after inversion; an empty set gives false. Function
        /// entries read virtual output 0 of that function from the global dictionary; channel
        /// entries read the current channel state, where any non-zero value counts as active.
        /// Example: one inverted channel reading 0 makes the result true even if every other input
        /// is inactive.
        /// </summary>
        public bool GetDisableInputStatus ( )
        {
            int CountTrueStates = 0;
            foreach ( KeyValuePair<uint , LMGenericInputSignal> item in m_DisableAutoInputs )
            {
                if ( item.Value.IsFunction () )
                {
                    // A function id missing from the global dictionary is skipped and counts as
                    // inactive, even when configured as inverted.
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( item.Key ) )
                    {
                        bool state = GlobalApplicationConfigClass.m_Global_FunctionDictionary[item.Key].GetFunctionVirtualOutput ( 0 );
                        if ( item.Value.IsInverted () )
                            state = !state;
                        
                        if ( state == true )
                            CountTrueStates++;
                    }
                }
                else
                {
                    DuplineInputChannel theChannel = item.Value.GetChannelReference ();
                    uint state = theChannel.RetrieveNewChannelState ();
                    LocalDebug ( "->DimmerFx: Disable input = " + state.ToString () );
                    if ( state != 0 )
                    {
                        bool state2 = true;
                        if ( item.Value.IsInverted () )
                            state2 = !state2;
                        
                        if ( state2 == true )
                            CountTrueStates++;
                    }
                    else
                    {
                        // A channel reading 0 counts as active only when configured as inverted.
                        bool state2 = false;
                        if ( item.Value.IsInverted () )
                            state2 = !state2;
                        if ( state2 == true )
                            CountTrueStates++;
                    }
                }
            }
            if ( CountTrueStates > 0 )
                return true;
            else
                return false;


        }

        /// <summary>
        /// Uses the filtered channel read and applies no inversion; any non-zero value counts as
        /// on, and with no status channel the result is false.
        /// </summary>
        private bool GetLastDimmerOutputStatus ()
        {
            bool state = false;
            uint dimState = 0;
            if ( m_DimOutputStatus != null )
            {
                m_DimOutStatusChannel = m_DimOutputStatus.GetChannelAsNumber ();
                dimState = m_DimOutputStatus.RetrieveNewChannelStateFiltered ();
            }
            if (dimState != 0)
                state = true;
            return state;
        }

        /// <summary>
        /// The status channel is polled by GetLastDimmerOutputStatus on each UpdateFunctionsEvent
        /// call, with no event wiring; a later call replaces the earlier channel.
        /// </summary>
        public void AddDimOutStatusChannel ( ref DuplineInputChannel DimOutStatus, bool LongPressEnabled, bool InputInverted )
        {
            if ( DimOutStatus != null )
            {
                m_DimOutStatusChannel = DimOutStatus.GetChannelAsNumber ();
                m_DimOutputStatus = DimOutStatus;
                DimOutStatus.UseChannelAsDigital ();
            }
        }



        /// <summary>
        /// Same registration as AddInputChannel, but events go to Scenario1InputEvent, which writes
        /// scene 1 directly from the event instead of through FunctionMain.
        /// </summary>
        public void AddInputChannelScenario1 ( ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted )
        {
            if ( NewInput != null )
            {
                if ( !m_Scenario1Inputs.ContainsKey ( NewInput.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = LongPressEnabled;
                    NewChannel.InvertEnabled = InputInverted;

                    if ( NewChannel.LongPressEnabled == true )
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler ( Scenario1InputEvent );
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler ( Scenario1InputEvent );
                    }
                    m_Scenario1Inputs.Add ( NewInput.GetChannelAsNumber (), NewChannel );
                    NewInput.SubscribeToChannelDataEvent ();
                    NewInput.UseChannelAsDigital ();
                }
            }
        }

        /// <summary>
        /// Stores the sub-signal and inversion per function id for Scenario1FxInputEvent; a
        /// repeated id is ignored, and SubscribeToFxFlagEvents does the wiring.
        /// </summary>
        public void AddFxScenario1Input ( uint FxAndOtherID, uint SubSignal, bool Inverted )
        {
            if ( !m_Scenario1FxInputs.ContainsKey ( FxAndOtherID ) )
            {
                GenericFxSignal FxChannel = new GenericFxSignal ();
                FxChannel.SubOutput = SubSignal;
                FxChannel.Inverted = Inverted;
                m_Scenario1FxInputs.Add ( FxAndOtherID, FxChannel );
            }
        }

        /// <summary>
        /// Scenario 2 counterpart of AddInputChannelScenario1; its inputs write scene 2.
        /// </summary>
        public void AddInputChannelScenario2 ( ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted )
        {
            if ( NewInput != null )
            {
                if ( !m_Scenario2Inputs.ContainsKey ( NewInput.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = LongPressEnabled;
                    NewChannel.InvertEnabled = InputInverted;

                    if ( NewChannel.LongPressEnabled == true )
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler ( Scenario2InputEvent );
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler ( Scenario2InputEvent );
                    }
                    m_Scenario2Inputs.Add ( NewInput.GetChannelAsNumber (), NewChannel );
                    NewInput.SubscribeToChannelDataEvent ();
                    NewInput.UseChannelAsDigital ();
                }
            }
        }

        /// <summary>
        /// Scenario 2 counterpart of AddFxScenario1Input.
        /// </summary>
        public void AddFxScenario2Input ( uint FxAndOtherID, uint SubSignal, bool Inverted )
        {
            if ( !m_Scenario2FxInputs.ContainsKey ( FxAndOtherID ) )
            {
                GenericFxSignal FxChannel = new GenericFxSignal ();
                FxChannel.SubOutput = SubSignal;
                FxChannel.Inverted = Inverted;
                m_Scenario2FxInputs.Add ( FxAndOtherID, FxChannel );
            }
        }

        /// <summary>
        /// Scenario 3 counterpart of AddInputChannelScenario1; its inputs write scene 3.
        /// </summary>
        public void AddInputChannelScenario3 ( ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted )
        {
            if ( NewInput != null )
            {
                if ( !m_Scenario3Inputs.ContainsKey ( NewInput.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = LongPressEnabled;
                    NewChannel.InvertEnabled = InputInverted;

                    if ( NewChannel.LongPressEnabled == true )
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler ( Scenario3InputEvent );
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler ( Scenario3InputEvent );
                    }
                    m_Scenario3Inputs.Add ( NewInput.GetChannelAsNumber (), NewChannel );
                    NewInput.SubscribeToChannelDataEvent ();
                    NewInput.UseChannelAsDigital ();
                }
            }
        }

        /// <summary>
        /// Scenario 3 counterpart of AddFxScenario1Input.
        /// </summary>
        public void AddFxScenario3Input ( uint FxAndOtherID, uint SubSignal, bool Inverted )
        {
            if ( !m_Scenario3FxInputs.ContainsKey ( FxAndOtherID ) )
            {
                GenericFxSignal FxChannel = new GenericFxSignal ();
                FxChannel.SubOutput = SubSignal;
                FxChannel.Inverted = Inverted;
                m_Scenario3FxInputs.Add ( FxAndOtherID, FxChannel );
            }
        }

        /// <summary>
        /// Scenario 4 counterpart of AddInputChannelScenario1; its inputs write scene 4.
        /// </summary>
        public void AddInputChannelScenario4 ( ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted )
        {
            if ( NewInput != null )
            {
                if ( !m_Scenario4Inputs.ContainsKey ( NewInput.GetChannelAsNumber () ) )
                {
                    GenericDupInChannel NewChannel = new GenericDupInChannel ();
                    NewChannel.LongPressEnabled = LongPressEnabled;
                    NewChannel.InvertEnabled = InputInverted;

                    if ( NewChannel.LongPressEnabled == true )
                    {
                        NewInput.m_LongPressEvent += new LongPressHandler ( Scenario4InputEvent );
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler ( Scenario4InputEvent );
                    }
                    m_Scenario4Inputs.Add ( NewInput.GetChannelAsNumber (), NewChannel );
                    NewInput.SubscribeToChannelDataEvent ();
                    NewInput.UseChannelAsDigital ();
                }
            }
        }

        /// <summary>
        /// Scenario 4 counterpart of AddFxScenario1Input.
        /// </summary>
        public void AddFxScenario4Input ( uint FxAndOtherID, uint SubSignal, bool Inverted )
        {
            if ( !m_Scenario4FxInputs.ContainsKey ( FxAndOtherID ) )
            {
                GenericFxSignal FxChannel = new GenericFxSignal ();
                FxChannel.SubOutput = SubSignal;
                FxChannel.Inverted = Inverted;
                m_Scenario4FxInputs.Add ( FxAndOtherID, FxChannel );
            }
        }

        /// <summary>
        /// A null argument leaves any earlier channel in place; without this channel
        /// HandleDimmerScenes skips the up/down bit.
        /// </summary>
        public void AddDimUpDownChannel ( ref DuplineOutputChannel DimUpDown )
        {
            if ( DimUpDown != null )
            {
                m_DimUpDown = DimUpDown;
            }
        }
        /// <summary>
        /// A null argument leaves any earlier channel in place; without it the control 1 bit is
        /// skipped.
        /// </summary>
        public void AddDimCtrl1Channel ( ref DuplineOutputChannel DimCtrl1 )
        {
            if ( DimCtrl1 != null )
            {
                m_DimCtrl1 = DimCtrl1;
            }
        }
        /// <summary>
        /// A null argument leaves any earlier channel in place; without it the control 2 bit is
        /// skipped.
        /// </summary>
        public void AddDimCtrl2Channel ( ref DuplineOutputChannel DimCtrl2 )
        {
            if ( DimCtrl2 != null )
            {
                m_DimCtrl2 = DimCtrl2;
            }
        }

        /// <summary>
        /// Every added channel, duplicates included, receives the read-back on/off state from
        /// SetNewDimOnOffChannelState whenever that state changes.
        /// </summary>
        public void AddDimOnOffOutputChannel ( ref DuplineOutputChannel NewDimOnOffOutput )
        {
            if ( NewDimOnOffOutput != null )
            {
                if ( m_DimmerOnOffOutputList == null )
                {
                    m_DimmerOnOffOutputList = new List<DuplineOutputChannel> ();
                }
                m_DimmerOnOffOutputList.Add ( NewDimOnOffOutput );
            }
        }


        //*****************************
        // Event Handlers
        //*****************************
        public void UpdateFunctionsEvent()
        {
            // Runs in this order on each call: read-back change handling, ending m_OffLogico, the
            // pending output clear, the PIR countdown tick, FunctionMain or the startup step, and
            // the replay of RicordaRiaccensione. Since the clear comes before FunctionMain, a
            // scene written on one call returns to scene 7 on the next unless FunctionMain writes
            // it again in that same call.
            bool OldOutputState = m_CurrentOutputState;
            m_CurrentOutputState = GetLastDimmerOutputStatus ();

            if ( OldOutputState != m_CurrentOutputState )
            {
                // Only transitions are mirrored, so the on/off outputs and subscribers get one
                // update per read-back change, not one per call.
                SetNewDimOnOffChannelState ( m_CurrentOutputState );
                RaiseFxChangedEvent ( 0 , m_CurrentOutputState );
            }

            // Gestione OffLogico Pini
            if ( m_OffLogico && !m_CurrentOutputState )
            {
                m_OffLogico = false;
                LocalDebug ( "->DimmerFx: Raggiunta fine rampa" );  
            }


            // If a master override is in progress the clear is postponed: the override flag is
            // consumed instead and m_ClearDimmerOutputs stays set for the next call.
            if ( m_ClearDimmerOutputs == true )
            {
                // Any pending clear also ends the startup sequence, even before its two steps have
                // run.
                if ( m_FunctionStartup )
                    m_FunctionStartup = false;
                testval++;
                if ( !m_MasterOverrideEnabled )
                {
                    
                    
                    HandleDimmerScenes ( 7 );
                    m_ClearDimmerOutputs = false;
                }
                else
                {
                    m_MasterOverrideEnabled = false;
                }
            }

            /***
             * Handling timer RTC falso
             * */

            if ( m_TimerXEnabled )
            {
                // TimerX counts calls and a tick fires once it exceeds m_1Sec. Example: with
                // m_1Sec of 10, TimerX reaches 11 on the eleventh call, so one tick takes 11 calls
                // and an m_PirOffTime of 60 reports PIR-off after 660 calls.
                TimerX++;
                if ( TimerX > m_1Sec )
                {

                    TimerX = 0;
                    PirTimeoutEvent ();

                }
            }
            else
            {
               
                // While no countdown runs, the count and TimerX are held at 0, so
                // GetFunctionValues reports 0 and a new countdown starts from a fresh TimerX.
                m_PirOffTimerCount = 0;
                TimerX = 0;
            }


            // FunctionMain runs only when inputs changed, it has not run since
            // ClearFunctionRunThisScan, and no error was caught; the startup sequence bypasses all
            // three checks.
            if ( ( !m_HaveIRunThisScan
                && !m_IsThisFunctionInErrorState
                && m_InputsChanged == true ) || m_FunctionStartup == true )
            {
                if ( m_FunctionStartup == true )
                {
                    // A startup step comes every fourth call, since the counter resets after
                    // passing 3: the first step writes scene 0, the next, four calls later, writes
                    // scene 7 and ends startup.
                    m_couterStartupFrame++;
                    LocalDebug ( "->DimmerFx: Attesa spegnimento iniziale" );  
                    if ( m_couterStartupFrame > 3 )
                    {
                        m_couterStartupFrame = 0;
                        if ( m_StartSwitchOff == false )
                        {

                            LocalDebug ( "->DimmerFx: Spegnimento iniziale" );  
                            HandleDimmerScenes ( 0 );
                            m_StartSwitchOff = true;
                        }
                        else
                        {
                            LocalDebug ( "->DimmerFx: Fine spegnimento iniziale" );  
                            HandleDimmerScenes ( 7 );
                            m_FunctionStartup = false;
                        }
                    }
                }
                else
                {
                    FunctionMain ();
                }
            }




            // Gestione Riaccensione dopo interruzione ON OFF
            if ( RicordaRiaccensione )
            {
                // The remembered motion is replayed only after the soft off has finished and the
                // output has read off on three calls, which need not be consecutive because the
                // counter is not reset in between. The first count falls on the call in which
                // m_OffLogico was cleared above.
                if ( !m_OffLogico && !m_CurrentOutputState )
                {
                    InterrompiRampaCounter++;
                    
                    if ( InterrompiRampaCounter >= 3 )
                    {
                        LocalDebug ( "->DimmerFx: Riattivazione automatica" );  
                        InterrompiRampaCounter = 0;
                        RicordaRiaccensione = false;
                        // The replay looks like a fresh PIR-on event and also starts the
                        // off-countdown, so a PIR-off event follows after m_PirOffTime ticks
                        // unless new motion arrives. FunctionMain has already been considered on
                        // this call, so these flags are acted on by a later call.
                        m_PirState = true;
                        m_PirEvent = true;
                        m_InputsChanged = true;
                        m_AutomaticEvent = true;
                        CreateTimerHandler ();
                    }
                }
            }
        }

        /// <summary>
        /// Fixes the configuration: picks HandleOperationMode_1 when either auto scene is
        /// configured, derives m_DimmerAutomaticMode from the sensors added, wires the events of
        /// other functions present in the global dictionary at this moment, then registers with the
        /// bus handler. Sensors, auto scenes or function inputs added afterwards are not reflected
        /// by this call.
        /// </summary>
        public void SubscribeToUpdateFxEvent ()
        {
            if ( m_AutoScene2 == 6 && m_AutoScene1 == 6 )
            {
                m_AutoScenesEnabled = false;
            }
            else
            {
                m_AutoScenesEnabled = true;
            }

            SetDimmerAutomaticMode ();

            SubscribeToFxFlagEvents ();
            if ( m_TheBusHandler != null )
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent ( this );
            }
        }

        /// <summary>
        /// Reverses SubscribeToUpdateFxEvent and stops the PIR countdown. Removing with new
        /// delegate instances works because delegates for the same method on the same object
        /// compare equal; flags such as m_OffLogico and the input counters keep their values.
        /// </summary>
        public void UnsubscribeUpdateFxEvent ()
        {

            UnsubscribeFromFxFlagEvents ();
            m_TimerXEnabled = false;
            RemoveTimerHandler ();
            testval = 0;
            if ( m_TheBusHandler != null )
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent ( this );
            }
        }

        /// <summary>
        /// For each registered function id that is present in the global dictionary and raises flag
        /// events, adds the handler for its input group; missing ids are skipped without error.
        /// Each handler receives every sub-signal the source raises and filters by its stored
        /// SubOutput. A second call subscribes again, so every event would be handled twice and
        /// counters raised twice.
        /// </summary>
        public void SubscribeToFxFlagEvents ()
        {
            foreach ( KeyValuePair<uint, GenericFxSignal> item in m_BasicFxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( BasicFxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_WatchFxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( WatchFxEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario1FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( Scenario1FxInputEvent );
                    }
                }
            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario2FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( Scenario2FxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario3FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( Scenario3FxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario4FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent += new FunctionFlagChangedHandler ( Scenario4FxInputEvent );
                    }
                }

            }
        }

        /// <summary>
        /// Mirrors SubscribeToFxFlagEvents; a function no longer in the global dictionary is
        /// skipped, so its subscription to this object stays in place.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents ()
        {
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_BasicFxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( BasicFxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_WatchFxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( WatchFxEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario1FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( Scenario1FxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario2FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( Scenario2FxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario3FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( Scenario3FxInputEvent );
                    }
                }

            }
            foreach ( KeyValuePair<uint , GenericFxSignal> item in m_Scenario4FxInputs )
            {
                KeyValuePair<uint, GenericFxSignal> kvp = item;
                if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey ( kvp.Key ) )
                {
                    if ( GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key] is IFunctionEventInterface )
                    {
                        IFunctionEventInterface x = ( IFunctionEventInterface ) GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvp.Key];
                        x.m_FxChangedEvent -= new FunctionFlagChangedHandler ( Scenario4FxInputEvent );
                    }
                }

            }
        }


        /// <summary>
        /// StatoUscitaDimmer is updated even when nobody is subscribed. In this class it is called
        /// only from UpdateFunctionsEvent, with sub-signal 0 and the read-back output state.
        /// </summary>
        public void RaiseFxChangedEvent ( uint SubSignal , bool NewState )
        {
            StatoUscitaDimmer = NewState;
            if ( m_FxChangedEvent != null )
            {
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent ( m_FxSignalArgs );
            }
        }



        //*****************************
        // protected member functions
        //*****************************

        public void FunctionMain ()
        {
            // The scan is marked as used before anything else, so even a run that throws is not
            // repeated before the next ClearFunctionRunThisScan.
            bool InputState = false;
            try
            {
                m_HaveIRunThisScan = true;
                // Merge basic inputs
                if ( m_BasicTsInput || m_BasicInputState )
                {
                    InputState = true;
                }
                else
                {
                    // m_InputsChanged is cleared only here, when neither manual input is active;
                    // while a button is held it stays true, and the mode handler sees the manual
                    // input again on each scan.
                    InputState = false;
                    m_InputsChanged = false;
                }


                // See if any disable inputs are enabled

                if ( GetDisableInputStatus () )
                {
                    LocalDebug ( "Risultato OR = True" );
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    LocalDebug ( "Risultato OR = False" );
                    // With no disable input active, the result follows input 1 of
                    // SetFunctionInput: disabled while its count is above zero.
                    m_AutoSwitchingDisabled = ( m_AutoSwitchingCount != 0 );
                }
                

                if ( m_FirstScan == true )
                {
                    m_FirstScan = false;
                }
                else
                {
                    // m_AutoScenesEnabled was fixed by SubscribeToUpdateFxEvent, so the same
                    // handler is used for the whole subscription.
                    if ( m_AutoScenesEnabled == true )  // OperationMode = 1
                    {
                        HandleOperationMode_1 ( InputState );
                    }
                    else                                // OperationMode = 0
                    {
                        HandleOperationMode_0 ( InputState );
                    }
                }

                // PIR, lux and clock event flags live for one run and are cleared even when the
                // first-scan step or a master override skipped the handlers; m_AutomaticEvent is
                // left to the mode handlers.
                m_PirEvent = false;
                m_LuxEvent = false;
                m_WatchEvent = false;

              
            }
            catch
            {
                // Any exception leaves the function in the error state for good; see
                // m_IsThisFunctionInErrorState.
                m_IsThisFunctionInErrorState = true;
            }
        }

        public void RunFunctionIfNotRunThisScan ()
        {

        }

        /// <summary>
        /// Re-arms FunctionMain for the following UpdateFunctionsEvent calls; without it
        /// FunctionMain runs only once.
        /// </summary>
        public void ClearFunctionRunThisScan ()
        {
            m_HaveIRunThisScan = false;
        }

        /// <summary>
        /// The flag makes the next pending clear or mode handler run skip its action once; see
        /// m_MasterOverrideEnabled.
        /// </summary>
        public void EnableMasterOverride ()
        {
            // Enable the master override
            m_MasterOverrideEnabled = true;
        }

        /// <summary>
        /// Values 2..7 write scene 0..5 and schedule the usual clear; 0 and 1 toggle
        /// m_AlarmLightsOn. Example: with the flag clear, 1 writes scene 5 and sets it; a second 1
        /// writes scene 7 and leaves it set, so a following 0 writes scene 0 and clears it. Values
        /// above 7 do nothing.
        /// </summary>
        public void RunMasterOverrideFunction ( uint MasterState )
        {
            try
            {
                if ( MasterState >= 2 && MasterState <= 7 )     // DimmerScene
                {
                    HandleDimmerScenes ( MasterState - 2 );
                    m_ClearDimmerOutputs = true;
                    // A manual override cancels the PIR countdown and state, as a button press
                    // does.
                    PirResetOnManualInput ();
                }
                else
                {
                    if ( MasterState == 0 )                   // AllOff - work as toggle
                    {
                        if ( m_AlarmLightsOn )
                        {
                            HandleDimmerScenes ( 0 );
                            m_AlarmLightsOn = false;
                            // Only the toggle that changes m_AlarmLightsOn sets m_InputsChanged,
                            // so FunctionMain runs on a later call and its mode handler then
                            // schedules a clear; 0 and 1 do not set the clear flag themselves.
                            m_InputsChanged = true;
                        }
                        else
                        {
                            HandleDimmerScenes ( 7 );
                        }

                    }
                    else if ( MasterState == 1 )              // AllOn - work as toggle
                    {
                        if ( m_AlarmLightsOn == false )
                        {
                            HandleDimmerScenes ( 5 );
                            m_AlarmLightsOn = true;
                            m_InputsChanged = true;
                        }
                        else
                        {
                            HandleDimmerScenes ( 7 );
                        }

                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        public void DisableMasterOverride ()
        {
        }

        /// <summary>
        /// For id 12 this gives "ID: 12 :: Function Type: Dimmer Function" followed by CR LF.
        /// </summary>
        public string GetFunctionName ()
        {
            return string.Format ( "ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName );
        }

        /// <summary>
        /// Appends the error line when the function is in the error state; if building the text
        /// throws, the catch enters the error state and returns the same two lines.
        /// </summary>
        public string GetFunctionConfig ()
        {
            string InfoString = "";

            try
            {
                InfoString = GetFunctionName ();
                if ( m_IsThisFunctionInErrorState )
                {
                    InfoString += "Function State: Error/Disabled \r\n";
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                InfoString = GetFunctionName ();
                InfoString += "Function State: Error/Disabled \r\n";
            }
            return InfoString;
        }

        /// <summary>
        /// Format is the id, two zero fields and the read-back on/off flag, ending in a semicolon;
        /// for id 12 with the dimmer on this gives "12,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString ()
        {
            string retString = "";

            retString += m_FunctionID.ToString ();
            retString += ",0,0,";
            if ( m_CurrentOutputState == true )
            {
                retString += "1;";
            }
            else
            {
                retString += "0;";
            }

            return retString;
        }

        public int GetParameterValue ( int ParamNr , int ParamIndex )
        {
            // DataType parameters are read only. We have no parameters that can be changed at run time
            return 0;
        }

        public bool SetParameterValue ( int ParamNr , int ParamIndex , int NewValue )
        {
            // DataType parameters are read only. We have no parameters that can be changed at run time
            return true;
        }

        /// <summary>
        /// Only output 0 exists and returns the read-back state; any other number, or the error
        /// state, gives false.
        /// </summary>
        public bool GetFunctionVirtualOutput ( uint VirtualOutputNumber )
        {
            bool retVal = false;
            if ( !m_IsThisFunctionInErrorState )
            {
                switch ( VirtualOutputNumber )
                {
                    case 0:
                        retVal = m_CurrentOutputState;
                        break;
                    default:

                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Input 0 is a level-type manual input with no count; input 1 is a counted disable request
        /// where each true adds one and each false removes one, down to 0. Example: true, true,
        /// false leaves count 1, so automatic switching stays disabled. Any other input number
        /// returns false.
        /// </summary>
        public bool SetFunctionInput ( uint InputNr , bool NewState )
        {
            if ( InputNr == 0 )
            {
                if ( NewState == true )
                {
                    m_BasicTsInput = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput ();
                } 
                else
                {
                    m_BasicTsInput = false;
                    m_InputsChanged = true;
                }
                return true;
            }
            else if ( InputNr == 1 )
            {
                if ( NewState == true )
                {
                    m_AutoSwitchingCount++;
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    if ( m_AutoSwitchingCount != 0 )
                    {
                        m_AutoSwitchingCount--;
                    }
                    if ( m_AutoSwitchingCount == 0 )
                    {
                        m_AutoSwitchingDisabled = false;
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Packs the state into one int whatever FunctionValue is: the low 16 bits hold the
        /// countdown ticks left, 0x10000 the read-back output, 0x20000 the raw PIR reading and
        /// 0x40000 whether a PIR is configured. Example: 45 ticks left, output on, PIR configured,
        /// no motion gives 45 | 0x10000 | 0x40000 = 0x5002D.
        /// </summary>
        public int GetFunctionValues ( uint FunctionValue )
        {
            int retVal = (int)m_PirOffTimerCount & 0xffff;
            if ( m_CurrentOutputState )  // Bit 17
                retVal |= (int)0x10000;
            if (m_RealPirState)       // Bit 18
                retVal |= (int)0x20000;
            if ( m_PirUsed )  // Bit 19
                retVal |= (int)0x40000;
            return retVal;
        }


        /// <summary>
        /// Accepts any string parameter without storing it and reports success.
        /// </summary>
        public bool SetParameterString ( int ParamNr, int ParamIndex, string NewValue )
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        /// <summary>
        /// Counts active edges over all basic channels and function signals together; with
        /// InvertEnabled a false state is the active edge. Each active edge sets m_InputsChanged
        /// and cancels the PIR state, while inactive edges only lower the count. Example: two
        /// buttons pressed give count 2; releasing one leaves the state true, releasing both sets
        /// it false.
        /// </summary>
        private void BasicChannelInputEvent ( DigitalEventArgs Args )
        {
            if ( m_BasicInputs [ Args.m_ChannelNumber].InvertEnabled )
            {
                if ( Args.m_ChannelState == false )
                {
                    m_BasicInputCount++;
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput ();
                }
                else
                {
                    // The count never goes below zero, so a release without a matching press
                    // leaves it at 0.
                    if ( m_BasicInputCount != 0 )
                    {
                        m_BasicInputCount--;
                    }
                    if ( m_BasicInputCount == 0 )
                    {
                        m_BasicInputState = false;
                    }
                }
            }
            else
            {
                if ( Args.m_ChannelState == true )
                {
                    m_BasicInputCount++;
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput ();
                }
                else
                {
                    if ( m_BasicInputCount != 0 )
                    {
                        m_BasicInputCount--;
                    }
                    if ( m_BasicInputCount == 0 )
                    {
                        m_BasicInputState = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same counting as BasicChannelInputEvent and shares m_BasicInputCount with it; events for
        /// other sub-signals of the source function are ignored.
        /// </summary>
        private void BasicFxInputEvent ( FxFlagEventArgs Args )
        {
            if ( m_BasicFxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_BasicFxInputs [ Args.FxId ].Inverted )
                {
                    if ( Args.SignalState == false )
                    {
                        m_BasicInputCount++;
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput ();
                    }
                    else
                    {
                        if ( m_BasicInputCount != 0 )
                        {
                            m_BasicInputCount--;
                        }
                        if ( m_BasicInputCount == 0 )
                        {
                            m_BasicInputState = false;
                        }
                    }
                }
                else
                {
                    if ( Args.SignalState == true )
                    {
                        m_BasicInputCount++;
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput ();
                    }
                    else
                    {
                        if ( m_BasicInputCount != 0 )
                        {
                            m_BasicInputCount--;
                        }
                        if ( m_BasicInputCount == 0 )
                        {
                            m_BasicInputState = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The raw reading is recorded first, then the event may be blocked. While m_OffLogico is
        /// set and the output reads on, any PIR edge only sets RicordaRiaccensione. Otherwise an
        /// active edge cancels the countdown and raises PIR-on if the state was off, and an
        /// inactive edge restarts the countdown, so PIR-off is reported only after m_PirOffTime
        /// ticks with no new active edge.
        /// </summary>
        private void PirInputEvent ( DigitalEventArgs Args )
        {
            if ( Args.m_ChannelState == false )
            {
                m_RealPirState = true;
            }
            else
            {
                m_RealPirState = false;
            }

            // In blocco lo stato del pir se:
            // m_FunctionStartup = In processo di inizializzazione
            // m_OffLogico       = Processo di spegnimento in corso (non riaccende se spegne lentamente)
            // RicordaRiaccensione = Ultimo spegnimento interrotto

            if ( m_FunctionStartup == true )
                return;
            if ( InterrompiRampa == true)
                return;
            if ( RicordaRiaccensione == true )
                return;

            //Gestione interruzione rampa
            if ( m_OffLogico && m_CurrentOutputState )
            {
                // Further PIR events are ignored from here until UpdateFunctionsEvent replays this
                // one.
                LocalDebug ( "->DimmerFx: Richiesta interruzione di rampa" );
                RicordaRiaccensione = true;
            }
            else
            {
                LocalDebug ( "->DimmerFx: Evento da PIR" );
                if ( m_PirInputs[Args.m_ChannelNumber].InvertEnabled )
                {
                    if ( Args.m_ChannelState == false )
                    {
                        // Inverted input only: motion while a countdown runs and the output reads
                        // off first sends a PIR-off event. That leaves m_PirState false, so the
                        // block below then sets it true with a new event, meaning a PIR-on event
                        // is raised even when the state was already true.
                        if ( m_TimerXEnabled && !m_CurrentOutputState )
                        {
                            m_PirState = false;
                            m_PirEvent = true;
                            m_InputsChanged = true;
                            m_AutomaticEvent = true;
                            RemoveTimerHandler ();
                        }
                        if ( m_TimerXEnabled )
                            RemoveTimerHandler ();
                        if ( m_PirState == false )
                        {
                            m_PirState = true;
                            m_PirEvent = true;
                            m_InputsChanged = true;
                            m_AutomaticEvent = true;
                        }
                    }
                    else
                    {
                        // Each inactive edge restarts the countdown at the full m_PirOffTime,
                        // including one that arrives while a countdown is already running.
                        CreateTimerHandler ();
                    }
                }
                else
                {
                    if ( Args.m_ChannelState == true )
                    {
                        if ( m_TimerXEnabled )
                            RemoveTimerHandler ();
                        if ( m_PirState == false )
                        {
                            m_PirState = true;
                            m_PirEvent = true;
                            m_InputsChanged = true;
                            m_AutomaticEvent = true;
                        }
                    }
                    else
                    {
                        CreateTimerHandler ();
                    }
                }
            }
        }

        /// <summary>
        /// Called once per tick; counts down to 0 without wrapping, then reports PIR-off as an
        /// automatic event and stops the timer. Example: from 2, the first tick leaves 1 and the
        /// second reports PIR-off.
        /// </summary>
        private void PirTimeoutEvent ()
        {
            LocalDebug ( "->DimmerFx: Timer in corso: " +  m_PirOffTimerCount.ToString());
            if ( m_PirOffTimerCount != 0 )
            {
                m_PirOffTimerCount--;
            }
            if ( m_PirOffTimerCount == 0 )
            {
                m_PirState = false;
                m_PirEvent = true;
                m_InputsChanged = true;
                m_AutomaticEvent = true;
                RemoveTimerHandler ();
            }
        }

        /// <summary>
        /// Manual inputs take over from the PIR: the countdown stops and the PIR counts as off
        /// without a PIR event being raised. Does nothing when no PIR channel was added.
        /// </summary>
        private void PirResetOnManualInput ()
        {
            if ( m_PirUsed )
            {
                RemoveTimerHandler ();
                m_PirState = false;
                m_PirEvent = false;
            }
        }

        /// <summary>
        /// Events are raised only when the lux state changes or on the first valid reading. A lost
        /// sensor forces the state to false, and only a new valid reading at or below the on level
        /// makes it true again.
        /// </summary>
        private void LuxInputEvent ( AnalinkEventArgs Args )
        {
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            if ( Args.m_SensorLost == false )
            {
                // Checked before the off level, so with overlapping levels a value that meets both
                // tests counts as dark.
                if ( Args.m_AnalinkValue <= m_LuxOnLevel )
                {
                    if ( m_LuxState == false || m_LuxWasUndefined )
                    {
                        m_LuxState = true;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_AutomaticEvent = true;

                        m_LuxWasUndefined = false;
                    }
                }
                else if ( Args.m_AnalinkValue >= m_LuxOffLevel )
                {
                    if ( m_LuxState == true || m_LuxWasUndefined )
                    {
                        m_LuxState = false;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_AutomaticEvent = true;
                        m_LuxWasUndefined = false;
                    }
                }
            }
            else
            {
                // A lost sensor with the state already false raises no event.
                if ( m_LuxState == true )
                {
                    m_LuxState = false;
                    m_LuxEvent = true;
                    m_InputsChanged = true;
                    m_AutomaticEvent = true;
                }
            }
        }

        /// <summary>
        /// Only the configured sub-signal of each watch function is used; after inversion the state
        /// is stored even for the first matching event, but only later events trigger automatic
        /// switching.
        /// </summary>
        private void WatchFxEvent ( FxFlagEventArgs Args )
        {
            LocalDebug ( "->DimmerFx: RTC Event: " + Args.SignalState.ToString() );  
            // Get the GenericRtcFx struct for this RTC Fx Id
            if ( m_WatchFxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_WatchFxInputs [ Args.FxId ].Inverted )
                {
                    m_WatchState = !Args.SignalState;
                    if ( m_FirstRTCInput )
                    {
                        m_FirstRTCInput = false;
                    }
                    else
                    {
                        m_WatchEvent = true;
                        m_AutomaticEvent = true;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    m_WatchState = Args.SignalState;
                    if ( m_FirstRTCInput )
                    {
                        m_FirstRTCInput = false;
                    }
                    else
                    {
                        m_WatchEvent = true;
                        m_AutomaticEvent = true;
                        m_InputsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Acts at once, outside FunctionMain: the first active input writes scene 1 and further
        /// active inputs only raise the count; when an inactive edge leaves the count at 0 scene 7
        /// is written. No clear is scheduled, so scene 1 stays while any scenario 1 input is held
        /// unless another scene or a pending clear writes over it.
        /// </summary>
        private void Scenario1InputEvent ( DigitalEventArgs Args )
        {
            if ( m_Scenario1Inputs [ Args.m_ChannelNumber].InvertEnabled )
            {
                if ( Args.m_ChannelState == false )
                {
                    m_Scenario1Count++;
                    if ( m_Scenario1InState == false )
                    {
                        m_Scenario1InState = true;
                        HandleDimmerScenes ( 1 );
                    }
                }
                else
                {
                    if ( m_Scenario1Count != 0 )
                    {
                        m_Scenario1Count--;
                    }
                    if ( m_Scenario1Count == 0 )
                    {
                        m_Scenario1InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
            else
            {
                if ( Args.m_ChannelState == true )
                {
                    m_Scenario1Count++;
                    if ( m_Scenario1InState == false )
                    {
                        m_Scenario1InState = true;
                        HandleDimmerScenes ( 1 );
                    }

                }
                else
                {
                    if ( m_Scenario1Count != 0 )
                    {
                        m_Scenario1Count--;
                    }
                    if ( m_Scenario1Count == 0 )
                    {
                        m_Scenario1InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
        }

        /// <summary>
        /// Shares m_Scenario1Count and m_Scenario1InState with Scenario1InputEvent, so channel and
        /// function inputs of scenario 1 combine into one OR; other sub-signals of the source are
        /// ignored.
        /// </summary>
        private void Scenario1FxInputEvent ( FxFlagEventArgs Args )
        {
            if ( m_Scenario1FxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_Scenario1FxInputs [ Args.FxId ].Inverted )
                {
                    if ( Args.SignalState == false )
                    {
                        m_Scenario1Count++;
                        if ( m_Scenario1InState == false )
                        {
                            m_Scenario1InState = true;
                            HandleDimmerScenes ( 1 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario1Count != 0 )
                        {
                            m_Scenario1Count--;
                        }
                        if ( m_Scenario1Count == 0 )
                        {
                            m_Scenario1InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
                else
                {
                    if ( Args.SignalState == true )
                    {
                        m_Scenario1Count++;
                        if ( m_Scenario1InState == false )
                        {
                            m_Scenario1InState = true;
                            HandleDimmerScenes ( 1 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario1Count != 0 )
                        {
                            m_Scenario1Count--;
                        }
                        if ( m_Scenario1Count == 0 )
                        {
                            m_Scenario1InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 2 counterpart of Scenario1InputEvent, writing scene 2 and then scene 7 on the
        /// last release.
        /// </summary>
        private void Scenario2InputEvent ( DigitalEventArgs Args )
        {
            if ( m_Scenario2Inputs [ Args.m_ChannelNumber].InvertEnabled )
            {
                if ( Args.m_ChannelState == false )
                {
                    m_Scenario2Count++;
                    if ( m_Scenario2InState == false )
                    {
                        m_Scenario2InState = true;
                        HandleDimmerScenes ( 2 );
                    }
                }
                else
                {
                    if ( m_Scenario2Count != 0 )
                    {
                        m_Scenario2Count--;
                    }
                    if ( m_Scenario2Count == 0 )
                    {
                        m_Scenario2InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
            else
            {
                if ( Args.m_ChannelState == true )
                {
                    m_Scenario2Count++;
                    if ( m_Scenario2InState == false )
                    {
                        m_Scenario2InState = true;
                        HandleDimmerScenes ( 2 );
                    }

                }
                else
                {
                    if ( m_Scenario2Count != 0 )
                    {
                        m_Scenario2Count--;
                    }
                    if ( m_Scenario2Count == 0 )
                    {
                        m_Scenario2InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 2 counterpart of Scenario1FxInputEvent, sharing its count with
        /// Scenario2InputEvent.
        /// </summary>
        private void Scenario2FxInputEvent ( FxFlagEventArgs Args )
        {
            if ( m_Scenario2FxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_Scenario2FxInputs [ Args.FxId ].Inverted )
                {
                    if ( Args.SignalState == false )
                    {
                        m_Scenario2Count++;
                        if ( m_Scenario2InState == false )
                        {
                            m_Scenario2InState = true;
                            HandleDimmerScenes ( 2 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario2Count != 0 )
                        {
                            m_Scenario2Count--;
                        }
                        if ( m_Scenario2Count == 0 )
                        {
                            m_Scenario2InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
                else
                {
                    if ( Args.SignalState == true )
                    {
                        m_Scenario2Count++;
                        if ( m_Scenario2InState == false )
                        {
                            m_Scenario2InState = true;
                            HandleDimmerScenes ( 2 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario2Count != 0 )
                        {
                            m_Scenario2Count--;
                        }
                        if ( m_Scenario2Count == 0 )
                        {
                            m_Scenario2InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 3 counterpart of Scenario1InputEvent, writing scene 3 and then scene 7 on the
        /// last release.
        /// </summary>
        private void Scenario3InputEvent ( DigitalEventArgs Args )
        {
            if ( m_Scenario3Inputs [ Args.m_ChannelNumber].InvertEnabled )
            {
                if ( Args.m_ChannelState == false )
                {
                    m_Scenario3Count++;
                    if ( m_Scenario3InState == false )
                    {
                        m_Scenario3InState = true;
                        HandleDimmerScenes ( 3 );
                    }
                }
                else
                {
                    if ( m_Scenario3Count != 0 )
                    {
                        m_Scenario3Count--;
                    }
                    if ( m_Scenario3Count == 0 )
                    {
                        m_Scenario3InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
            else
            {
                if ( Args.m_ChannelState == true )
                {
                    m_Scenario3Count++;
                    if ( m_Scenario3InState == false )
                    {
                        m_Scenario3InState = true;
                        HandleDimmerScenes ( 3 );
                    }

                }
                else
                {
                    if ( m_Scenario3Count != 0 )
                    {
                        m_Scenario3Count--;
                    }
                    if ( m_Scenario3Count == 0 )
                    {
                        m_Scenario3InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 3 counterpart of Scenario1FxInputEvent, sharing its count with
        /// Scenario3InputEvent.
        /// </summary>
        private void Scenario3FxInputEvent ( FxFlagEventArgs Args )
        {
            if ( m_Scenario3FxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_Scenario3FxInputs [ Args.FxId ].Inverted )
                {
                    if ( Args.SignalState == false )
                    {
                        m_Scenario3Count++;
                        if ( m_Scenario3InState == false )
                        {
                            m_Scenario3InState = true;
                            HandleDimmerScenes ( 3 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario3Count != 0 )
                        {
                            m_Scenario3Count--;
                        }
                        if ( m_Scenario3Count == 0 )
                        {
                            m_Scenario3InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
                else
                {
                    if ( Args.SignalState == true )
                    {
                        m_Scenario3Count++;
                        if ( m_Scenario3InState == false )
                        {
                            m_Scenario3InState = true;
                            HandleDimmerScenes ( 3 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario3Count != 0 )
                        {
                            m_Scenario3Count--;
                        }
                        if ( m_Scenario3Count == 0 )
                        {
                            m_Scenario3InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 4 counterpart of Scenario1InputEvent, writing scene 4 and then scene 7 on the
        /// last release.
        /// </summary>
        private void Scenario4InputEvent ( DigitalEventArgs Args )
        {
            if ( m_Scenario4Inputs [ Args.m_ChannelNumber].InvertEnabled )
            {
                if ( Args.m_ChannelState == false )
                {
                    m_Scenario4Count++;
                    if ( m_Scenario4InState == false )
                    {
                        m_Scenario4InState = true;
                        HandleDimmerScenes ( 4 );
                    }
                }
                else
                {
                    if ( m_Scenario4Count != 0 )
                    {
                        m_Scenario4Count--;
                    }
                    if ( m_Scenario4Count == 0 )
                    {
                        m_Scenario4InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
            else
            {
                if ( Args.m_ChannelState == true )
                {
                    m_Scenario4Count++;
                    if ( m_Scenario4InState == false )
                    {
                        m_Scenario4InState = true;
                        HandleDimmerScenes ( 4 );
                    }

                }
                else
                {
                    if ( m_Scenario4Count != 0 )
                    {
                        m_Scenario4Count--;
                    }
                    if ( m_Scenario4Count == 0 )
                    {
                        m_Scenario4InState = false;
                        HandleDimmerScenes ( 7 );
                    }
                }
            }
        }

        /// <summary>
        /// Scenario 4 counterpart of Scenario1FxInputEvent, sharing its count with
        /// Scenario4InputEvent.
        /// </summary>
        private void Scenario4FxInputEvent ( FxFlagEventArgs Args )
        {
            if ( m_Scenario4FxInputs [ Args.FxId ].SubOutput == Args.SubSignal )
            {
                if ( m_Scenario4FxInputs [ Args.FxId ].Inverted )
                {
                    if ( Args.SignalState == false )
                    {
                        m_Scenario4Count++;
                        if ( m_Scenario4InState == false )
                        {
                            m_Scenario4InState = true;
                            HandleDimmerScenes ( 4 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario4Count != 0 )
                        {
                            m_Scenario4Count--;
                        }
                        if ( m_Scenario4Count == 0 )
                        {
                            m_Scenario4InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
                else
                {
                    if ( Args.SignalState == true )
                    {
                        m_Scenario4Count++;
                        if ( m_Scenario4InState == false )
                        {
                            m_Scenario4InState = true;
                            HandleDimmerScenes ( 4 );
                        }
                    }
                    else
                    {
                        if ( m_Scenario4Count != 0 )
                        {
                            m_Scenario4Count--;
                        }
                        if ( m_Scenario4Count == 0 )
                        {
                            m_Scenario4InState = false;
                            HandleDimmerScenes ( 7 );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each of the three output helpers skips its write when its channel was not configured, so
        /// a partly wired dimmer receives only the bits it has.
        /// </summary>
        private void SetDimUpDownOutput ( bool NewState )
        {
            if ( m_DimUpDown != null )
            {
                m_DimUpDown.SetNewChannelState ( NewState );
            }
        }
        private void SetDimCtrl1Output ( bool NewState )
        {
            if ( m_DimCtrl1 != null )
            {
                m_DimCtrl1.SetNewChannelState ( NewState );
            }
        }
        private void SetDimCtrl2Output ( bool NewState )
        {
            if ( m_DimCtrl2 != null )
            {
                m_DimCtrl2.SetNewChannelState ( NewState );
            }
        }

        /// <summary>
        /// Called by UpdateFunctionsEvent with the read-back state whenever that state changes.
        /// </summary>
        public void SetNewDimOnOffChannelState ( bool ChannelState )
        {
            if ( m_DimmerOnOffOutputList != null )
            {
                foreach ( DuplineOutputChannel theChannel in m_DimmerOnOffOutputList )
                {
                    theChannel.SetNewChannelState ( ChannelState );
                }
            }
        }

        /// <summary>
        /// Writes a fixed pattern as up/down, control 1, control 2: scene 0 true,true,true; 1
        /// true,true,false; 2 false,true,false; 3 true,false,true; 4 false,false,true; 5
        /// false,true,true; 6 true,false,false; 7 and any other value false,false,false. It
        /// schedules no clear itself; callers set m_ClearDimmerOutputs when the pattern should last
        /// only until the next call.
        /// </summary>
        private void HandleDimmerScenes ( uint Scene )
        {
            SYSTEMTIME time = SystemRealTime.GetCurrentSystemTime ();

            switch ( Scene )
            {
                case 0:
                    LocalDebug ( "->DimmerFx: Dimmer OFF" );
                    SetDimUpDownOutput ( true );
                    SetDimCtrl1Output ( true );
                    SetDimCtrl2Output ( true );
                    break;

                case 1:
                    LocalDebug ( "->DimmerFx: Dimmer 20%" );
                    SetDimUpDownOutput ( true );
                    SetDimCtrl1Output ( true );
                    SetDimCtrl2Output ( false );
                    break;

                case 2:
                    LocalDebug ( "->DimmerFx: Dimmer 40%" );
                    SetDimUpDownOutput ( false );
                    SetDimCtrl1Output ( true );
                    SetDimCtrl2Output ( false );
                    break;

                case 3:
                    LocalDebug ( "->DimmerFx: Dimmer 60%" );
                    SetDimUpDownOutput ( true );
                    SetDimCtrl1Output ( false );
                    SetDimCtrl2Output ( true );
                    break;

                case 4:
                    LocalDebug ( "->DimmerFx: Dimmer 80%" );
                    SetDimUpDownOutput ( false );
                    SetDimCtrl1Output ( false );
                    SetDimCtrl2Output ( true );
                    break;

                case 5:
                    LocalDebug ( "->DimmerFx: Dimmer 100%" );
                    SetDimUpDownOutput ( false );
                    SetDimCtrl1Output ( true );
                    SetDimCtrl2Output ( true );
                    break;

                case 6:
                    LocalDebug ( "->DimmerFx: Dimmer Toggle%" );
                    SetDimUpDownOutput ( true );
                    SetDimCtrl1Output ( false );
                    SetDimCtrl2Output ( false );
                    break;

                case 7:
                    LocalDebug ( "->DimmerFx: Dimmer all channel OFF" );
                    SetDimUpDownOutput ( false );
                    SetDimCtrl1Output ( false );
                    SetDimCtrl2Output ( false );
                    test++;
                    break;

                default:
                    SetDimUpDownOutput ( false );
                    SetDimCtrl1Output ( false );
                    SetDimCtrl2Output ( false );
                    break;
            }

        }

        /// <summary>
        /// Every manual or automatic change writes the same scene 6 pattern; the read-back state
        /// only decides whether the automatic rules look for an on or an off condition. A manual
        /// input takes priority over automatic events and leaves m_AutomaticEvent pending. The
        /// clear is scheduled on every run, even when the override flag is consumed.
        /// </summary>
        private void HandleOperationMode_0 ( bool InputState )
        {
            
            // Here with operation mode 0

            // Clear up the dimmer mode
            
            m_ClearDimmerOutputs = true;
            
            // If the override flag is still set, this run only consumes it and writes no scene;
            // the clear scheduled above still applies.
            if ( !m_MasterOverrideEnabled )
            {

                // Turn on scene if we have a manual input
                if ( InputState == true )
                {
                    // m_AutomaticEvent is left set, so a pending automatic event is evaluated on
                    // the first run without a manual input.
                    HandleDimmerScenes ( 6 );
                }
                else if ( !m_AutoSwitchingDisabled && m_AutomaticEvent == true )
                {
                    // If it's on turn it off, or if it's off turn it on depending on mode
                    if ( m_CurrentOutputState == true )
                    {
                        // Turn it off
                        LocalDebug ( "->DimmerFx: Cambiamento da ON a OFF" );
                        // Off rules per automatic mode; each needs the matching event flag from
                        // this run, so a state that was already false does not trigger another
                        // pulse.
                        switch ( m_DimmerAutomaticMode )
                        {
                            case 0: // PIR ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by PIR" );
                                // Case 0 is the only rule here that sets m_OffLogico, which holds
                                // back PIR motion until the read-back shows off.
                                if ( m_PirState == false && m_PirEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                    LocalDebug ( "->DimmerFx: Inizio Spegnimento" );
                                    m_OffLogico = true;
                                }
                                break;

                            case 1: // LUX ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by LUX" );
                                if ( m_LuxState == false && m_LuxEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 2: // RTC ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by RTC" );
                                if ( m_WatchState == false && m_WatchEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 3: // LUX AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by LUX and PIR" );
                                if ( ( m_LuxState == false && m_LuxEvent == true )
                                    || ( m_PirState == false && m_PirEvent == true ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 4: // LUX AND RTC ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by LUX and RTC" );
                                if ( ( m_WatchState == false && m_WatchEvent == true )
                                    || ( m_LuxState == false && m_LuxEvent == true ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 5: // PIR AND RTC ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by RTC and PIR" );
                                // Case 5 also switches off when m_EventTimerPirOffForSceneNoLux is
                                // set, and clears it when used.
                                if ( ( m_WatchState == false && m_WatchEvent == true )
                                    || ( m_PirState == false && m_PirEvent == true )
                                    || m_EventTimerPirOffForSceneNoLux == true)
                                {
                                    m_EventTimerPirOffForSceneNoLux = false;
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 6: // LUX AND RTC AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: ON->OFF by LUX, RTC and PIR" );

                                // Off when it turns bright, or when the clock is false while dark
                                // and the clock or lux changed, or when clock and PIR are both
                                // false and one of them changed.
                                if ( ( m_LuxState == false && m_LuxEvent == true )
                                    || ( m_WatchState == false && m_LuxState == true && ( m_WatchEvent == true || m_LuxEvent == true ) )
                                    || ( m_WatchState == false && m_PirState == false && ( m_PirEvent == true || m_WatchEvent == true ) ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            default:    // Off with all outputs at 0 volts
                                HandleDimmerScenes ( 7 );
                                break;
                        }
                    }
                    else
                    {
                        // Turn it on
                        LocalDebug ( "->DimmerFx: Cambiamento da OFF a ON" );
                        switch ( m_DimmerAutomaticMode )
                        {
                            case 0: // PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by PIR" );
                                // PIR switches on in automatic mode 0 only when m_TurnOnByPir is
                                // set.
                                if ( m_TurnOnByPir == true && m_PirState == true && m_PirEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 1: // LUX ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX" );
                                if ( m_LuxState == true && m_LuxEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 2: // RTC ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by RTC" );
                                if ( m_WatchState == true && m_WatchEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 3: // LUX AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX and PIR" );
                                if ( m_LuxState == true && m_PirState == true
                                    && ( m_LuxEvent == true || m_PirEvent == true ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 4: // LUX AND RTC ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX and RTC" );
                                if ( m_WatchState == true && m_LuxState == true
                                    && ( m_WatchEvent == true || m_LuxEvent == true ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 5: // RTC AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by RTC and PIR" );
                                if ( m_WatchState == true && m_PirState == true
                                    && ( m_WatchEvent == true || m_PirEvent == true ) )
                                {
                                    m_EventTimerPirOffForSceneNoLux = false;
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 6: // LUX AND RTC AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUC, RTC and PIR" );
                                // On when the clock is true and it is dark and one of them
                                // changed, or when it is dark with motion while the clock is false
                                // and any of the three changed.
                                if ( ( m_WatchState == true && m_LuxState == true && ( m_WatchEvent == true || m_LuxEvent == true ) )
                                    || ( m_LuxState == true && m_PirState == true && m_WatchState == false && (m_LuxEvent == true || m_PirEvent == true || m_WatchEvent == true) ) )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            default:    // Off with all outputs at 0 volts
                                HandleDimmerScenes ( 7 );
                                break;
                        }
                    }
                    // The automatic event is consumed even when no rule matched, so it is not
                    // evaluated again on later runs.
                    m_AutomaticEvent = false;
                }
            }

            else
            {
                // Handle master override
                m_MasterOverrideEnabled = false;
            }
        }

        /// <summary>
        /// Chooses between the auto scenes: m_AutoScene2 when the PIR or clock input is true,
        /// m_AutoScene1 when false, and scene 0 for lux-bright or clock-off events. With the output
        /// on, automatic events count only without a manual input; with it off, a manual input also
        /// picks an auto scene once per press, tracked by m_AutoSceneSet. The final block sends
        /// scene 6 for manual input.
        /// </summary>
        private void HandleOperationMode_1 ( bool InputState )
        {
            // Set together with clearing the local InputState when a manual press picks the low
            // auto scene.
            bool skipInputOff = false;
            // Here with operation mode 1
            // Clear up the dimmer mode
            m_ClearDimmerOutputs = true;
            // If the override flag is still set, this run only consumes it; the clear scheduled
            // above still applies.
            if ( !m_MasterOverrideEnabled )
            {
                // See if automatic functions are enabled 
                if ( !m_AutoSwitchingDisabled && !m_HoldOffAutoInputs3Sec )
                {
                    // If it's on turn it off, or if it's off turn it on depending on mode
                    if ( m_CurrentOutputState == true )
                    {
                        // Automatic changes while the output is on are ignored during a manual
                        // input; m_AutomaticEvent is still cleared below.
                        if ( m_AutomaticEvent && !InputState )
                        {
                            LocalDebug ( "->DimmerFx: Cambiamento da ON a OFF con Autoscenario" );
                            switch ( m_DimmerAutomaticMode )
                            {
                                case 0: // PIR ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by PIR" );
                                    if ( m_PirState )
                                    {
                                        // m_CurrentOutputState is true in this branch, so this
                                        // test passes and PIR-on selects the high scene.
                                        if ( m_TurnOnByPir || m_CurrentOutputState )
                                        {
                                            HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                    }
                                    else
                                    {
                                        // With no motion the low scene is written and any
                                        // countdown is stopped.
                                        HandleDimmerScenes ( m_AutoScene1 );
                                        // Check double pir event
                                        RemoveTimerHandler ();
                                    }
                                    break;
                                case 1: // LUX ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by LUX" );
                                    if ( m_LuxState == false && m_LuxEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }
                                    break;

                                case 2: // RTC ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by RTC" );
                                    if ( m_WatchState == false && m_WatchEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }
                                    break;

                                case 3: // LUX AND PIR ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by LUX and PIR" );
                                    // The PIR picks the high or low scene first; a lux-bright
                                    // event then writes scene 0 over it in the same call.
                                    if ( m_PirState )
                                    {
                                        // If manual output on
                                        if ( m_TurnOnByPir || StatoUscitaDimmer)
                                            HandleDimmerScenes ( m_AutoScene2 );
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }

                                    if ( m_LuxState == false && m_LuxEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }
                                    break;

                                case 4: // LUX AND RTC ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by LUX and RTC" );
                                    // The clock state picks the scene on every automatic event,
                                    // even one raised by lux; a lux-bright event then writes scene
                                    // 0 over it.
                                    if ( m_WatchState )
                                    {
                                        HandleDimmerScenes ( m_AutoScene2 );
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }

                                    if ( m_LuxState == false && m_LuxEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }

                                    break;

                                case 5: // RTC AND PIR ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by RTC and PIR" );

                                    if ( m_PirState )
                                    {
                                        // If manual output on
                                        if ( m_TurnOnByPir || StatoUscitaDimmer )
                                        {
                                            HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                    }

                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }

                                    // A clock-off event writes scene 0 over the PIR choice made
                                    // just above.
                                    if ( m_WatchState == false && m_WatchEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }
                                    m_EventTimerPirOffForSceneNoLux = false;
                                    break;

                                case 6: // LUX AND RTC AND PIR ON/OFF
                                    LocalDebug ( "->DimmerFx: ON->OFF by LUX, RTC and PIR" );
                                    // Dark with clock on: motion keeps or selects the high scene,
                                    // no motion the low one. Dark with clock off: motion keeps the
                                    // high scene, no motion writes scene 0. A bright event writes
                                    // scene 0.
                                    if ( m_LuxState && m_WatchState && ( m_LuxEvent || m_WatchEvent || m_PirEvent || m_EventTimerPirOffForScene))
                                    {
                                        // If manual output on
                                        if ( m_PirState )
                                        {
                                            if ( m_TurnOnByPir || StatoUscitaDimmer )
                                            {
                                                HandleDimmerScenes ( m_AutoScene2 );
                                            }
                                        }
                                        else
                                        {
                                            HandleDimmerScenes ( m_AutoScene1 );
                                            m_EventTimerPirOffForScene = false;
                                        }
                                    }
                                    else if ( m_LuxState && !m_WatchState && ( m_LuxEvent || m_WatchEvent || m_PirEvent || m_EventTimerPirOffForScene))
                                    {
                                        if ( m_PirState )
                                        {
                                            // If manual output on
                                            if ( m_TurnOnByPir || StatoUscitaDimmer )
                                                HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                        else
                                        {
                                            HandleDimmerScenes ( 0 );
                                            m_EventTimerPirOffForScene = false;
                                        }
                                    }
                                    else if ( m_LuxState == false && m_LuxEvent == true )
                                    {
                                        HandleDimmerScenes ( 0 );
                                    }
                                    break;

                                default:    // Off with all outputs at 0 volts
                                    HandleDimmerScenes ( 7 );
                                    break;
                            }
                        }
                        // Both flags are reset on every run with the output on, whether or not a
                        // rule ran, so a manual press while on always reaches the plain scene 6
                        // path below.
                        m_AutoSceneSet = false;
                        m_AutomaticEvent = false;
                    }
                    else
                    {
                        // Turn it on
                        LocalDebug ( "->DimmerFx: Cambiamento da OFF a ON con Autoscenario" );
                        // Here the manual input is checked inside the rules, so a press while off
                        // selects an auto scene once per press through m_AutoSceneSet.
                        switch ( m_DimmerAutomaticMode )
                        {
                            case 0: // PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by PIR" );
                                if ( InputState )
                                {
                                    if ( !m_AutoSceneSet )
                                    {
                                        if ( m_PirState )
                                        {
                                            // If manual output on
                                            if ( m_TurnOnByPir || StatoUscitaDimmer)
                                                HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                        else
                                        {
                                            // A low scene of 0 is the scene 0 pattern, so a manual
                                            // press with no motion uses the high scene instead.
                                            if ( m_AutoScene1 == 0 )
                                            {
                                                HandleDimmerScenes ( m_AutoScene2 );
                                            }
                                            else
                                            {
                                                HandleDimmerScenes ( m_AutoScene1 );
                                            }
                                            
                                            // Clearing the local InputState sends the final block
                                            // down its else path, which resets m_AutoSceneSet, so
                                            // scene 6 does not follow the low scene.
                                            InputState = false;
                                            skipInputOff = true;
                                        }
                                        m_AutoSceneSet = true;
                                    }
                                }

                                // Independent of any manual input, a PIR-on event with
                                // m_TurnOnByPir set writes the high scene.
                                if ( m_TurnOnByPir == true && m_PirState == true && m_PirEvent == true )
                                {
                                    HandleDimmerScenes ( m_AutoScene2 );
                                }
                                break;

                            case 1: // LUX ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX" );
                                if ( m_LuxState == true && m_LuxEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }
                                break;

                            case 2: // RTC ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by RTC" );
                                if ( m_WatchState == true && m_WatchEvent == true )
                                {
                                    HandleDimmerScenes ( 6 );
                                }

                                break;

                            case 3: // LUX AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX and PIR" );
                                if ( m_LuxState && ( m_LuxEvent || m_PirEvent ) )
                                {
                                    if ( m_PirState )
                                    {
                                        // If manual output on
                                        if ( m_TurnOnByPir || StatoUscitaDimmer )
                                        {
                                            HandleDimmerScenes ( m_AutoScene2 );
                                        }

                                        // A dark event while motion is present writes the high
                                        // scene and sets m_PirState false without raising a PIR
                                        // event.
                                        if ( m_LuxState && m_LuxEvent && m_AutoScenesEnabled )
                                        {
                                            HandleDimmerScenes ( m_AutoScene2 );
                                            m_PirState = false;
                                        }
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }
                                }

                                if ( InputState )
                                {
                                    if ( !m_AutoSceneSet )
                                    {

                                        if ( m_PirState )
                                        {
                                            // If manual output on
                                            if ( m_TurnOnByPir || StatoUscitaDimmer)
                                                HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                        else
                                        {
                                            HandleDimmerScenes ( m_AutoScene1 );
                                            InputState = false;
                                            skipInputOff = true;
                                        }
                                        m_AutoSceneSet = true;

                                    }
                                }

                                if ( m_TurnOnByPir == true && m_PirState == true && m_PirEvent == true )
                                {
                                    HandleDimmerScenes ( m_AutoScene2 );
                                }
                                break;

                            case 4: // LUX AND RTC ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX and RTC" );
                                // Dark with a lux or clock change: the clock state picks the high
                                // or low scene.
                                if ( m_LuxState == true && ( m_LuxEvent == true || m_WatchEvent == true ) )
                                {
                                    if ( m_WatchState )
                                    {
                                        HandleDimmerScenes ( m_AutoScene2 );
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }

                                }

                                if ( InputState )
                                {
                                    if ( !m_AutoSceneSet )
                                    {
                                        if ( m_WatchState )
                                        {
                                            HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                        else
                                        {
                                            HandleDimmerScenes ( m_AutoScene1 );
                                            InputState = false;
                                            skipInputOff = true;
                                        }
                                        m_AutoSceneSet = true;
                                    }
                                }

                                break;

                            case 5: // RTC AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by RTC and PIR" );
                                if ( m_WatchState && ( m_WatchEvent || m_PirEvent ) )
                                {
                                    if ( m_PirState )
                                    {
                                        // If manual output on
                                        if ( m_TurnOnByPir || StatoUscitaDimmer)
                                            HandleDimmerScenes ( m_AutoScene2 );
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }
                                }

                                if ( InputState )
                                {
                                    if ( !m_AutoSceneSet )
                                    {
                                        if ( m_PirState )
                                        {
                                            // If manual output on
                                            if ( m_TurnOnByPir || StatoUscitaDimmer)
                                                HandleDimmerScenes ( m_AutoScene2 );
                                        }
                                        else
                                        {
                                            HandleDimmerScenes ( m_AutoScene1 );
                                            InputState = false;
                                            skipInputOff = true;
                                        }

                                        m_AutoSceneSet = true;
                                    }
                                }

                                if ( m_TurnOnByPir == true && m_PirState == true && m_PirEvent == true )
                                {
                                    HandleDimmerScenes ( m_AutoScene2 );
                                }
                                m_EventTimerPirOffForSceneNoLux = false;
                                break;

                            case 6: // LUX AND RTC AND PIR ON/OFF
                                LocalDebug ( "->DimmerFx: OFF->ON by LUX, RTC and PIR" );
                                // The manual input is considered only when neither automatic rule
                                // above matched in this run.
                                if ( m_LuxState && m_WatchState && ( m_LuxEvent || m_WatchEvent || m_PirEvent ) )
                                {
                                    // If manual output on
                                    if ( m_PirState )
                                    {
                                        if ( m_TurnOnByPir || StatoUscitaDimmer)
                                            HandleDimmerScenes ( m_AutoScene2 );
                                    }
                                    else
                                    {
                                        HandleDimmerScenes ( m_AutoScene1 );
                                    }
                                }
                                else if ( m_LuxState && !m_WatchState && m_PirState && ( m_LuxEvent || m_WatchEvent || m_PirEvent ) )
                                {
                                    HandleDimmerScenes ( m_AutoScene2 );
                                }
                                else if ( InputState )
                                {
                                    if ( !m_AutoSceneSet )
                                    {
                                        if ( m_PirState )
                                        {
                                            // If manual output on
                                            if ( m_TurnOnByPir || StatoUscitaDimmer)
                                                HandleDimmerScenes ( m_AutoScene2 );
                                        }

                                        else
                                        {
                                            HandleDimmerScenes ( m_AutoScene1 );
                                            InputState = false;
                                            skipInputOff = true;
                                        }
                                        m_AutoSceneSet = true;
                                    }
                                }

                                break;

                            default:    // Off with all outputs at 0 volts - problem!
                                HandleDimmerScenes ( 7 );
                                break;
                        }
                    }
                }

                // Manual inputs override the automatic settings
                if ( InputState )
                {
                    // When an auto scene was picked for this press, scene 6 follows in the same
                    // call unless skipInputOff is set, writing over that scene; with no auto scene
                    // picked the manual input sends scene 6 directly.
                    if ( m_AutoSceneSet )
                    {
                        if ( !skipInputOff )
                        {
                            HandleDimmerScenes ( 6 );
                        }
                    }
                    else
                    {
                        // Manual input on
                        HandleDimmerScenes ( 6 );
                    }
                }
                else
                {
                    // m_AutoSceneSet is re-armed once no manual input is active.
                    m_AutoSceneSet = false;
                }

            }
            else
            {
                // Handle master override
                m_MasterOverrideEnabled = false;
            }
        }

        

        /// <summary>
        /// Tests the richest combination first: all three sensors give 6, PIR with clock 5, lux
        /// with clock 4, PIR with lux 3, then clock alone 2, lux 1, PIR 0. Example: PIR and lux
        /// without a watch function give 3. With none configured the value is left unchanged, 7
        /// initially.
        /// </summary>
        private void SetDimmerAutomaticMode ()
        {
            if ( m_PirUsed && m_LuxUsed && m_WatchUsed )    // PIR - LUX - RTC
            {
                m_DimmerAutomaticMode = 6;
            }
            else if ( m_PirUsed && m_WatchUsed )            // PIR - RTC
            {
                m_DimmerAutomaticMode = 5;
            }
            else if ( m_LuxUsed && m_WatchUsed )            // LUX - RTC
            {
                m_DimmerAutomaticMode = 4;
            }
            else if ( m_PirUsed && m_LuxUsed )              // PIR - LUX
            {
                m_DimmerAutomaticMode = 3;
            }
            else if ( m_WatchUsed )                         // RTC
            {
                m_DimmerAutomaticMode = 2;
            }
            else if ( m_LuxUsed )                           // LUX
            {
                m_DimmerAutomaticMode = 1;
            }
            else if ( m_PirUsed )                           // PIR
            {
                m_DimmerAutomaticMode = 0;
            }
        }

        /// <summary>
        /// Returns the last lux text as received, empty before the first reading or while the
        /// function is in the error state.
        /// </summary>
        public string GetNewAnalinkChannelValueString ()
        {
            string retstr = "";
            if ( !m_IsThisFunctionInErrorState )
            {
                retstr = m_CurrAnalinkString;
            }
            return retstr;
        }

        /// <summary>
        /// Has an empty body, so the debug calls throughout the class produce no output.
        /// </summary>
        private void LocalDebug(string str)
        {
        }

    }
}
