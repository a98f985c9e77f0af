/*
 * Controls a dimmer by pulsing one output channel, and keeps the light on/off state that it reads
 * back from a dimmer status input. Manual inputs (bus channels, flags from other functions, the
 * touch-screen input) always ask for a pulse. PIR motion, a lux analink sensor and a watch/RTC
 * function flag ask for a pulse only when the change would turn the light off while it is on, or
 * on while it is off. Input handlers only set state flags and m_InputsChanged.
 * UpdateFunctionsEvent then ends the previous pulse and runs FunctionMain at most once until
 * ClearFunctionRunThisScan is called. FunctionMain decides the next pulse and publishes state
 * changes through m_FxChangedEvent. Configuration calls must come before SubscribeToUpdateFxEvent,
 * because that call fixes the operation mode and wires the flag subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobalApplicationConfigClass = SmartHouseController.GlobalApplicationConfigClass;


using DuplineBusHandling;
using DuplineChannels;
using DuplineInterfacesAndUtils;
using SystemTimerEvents;

namespace DuplineComplexFunctions
{
    /// <summary>
    /// Acts as a bus function (IDuplineFunction), as a source of an analink display string
    /// (IAnalinkInterface), and as both a raiser and a subscriber of function flag events
    /// (IFunctionEventInterface).
    /// </summary>
    public class ConstantLightFunction : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        const string m_FunctionName = "ConstantLight Function";
        private DuplineBusHandler m_TheBusHandler;
        /// <summary>
        /// Sent as FxId in every flag event this function raises, and used as the ID in the name
        /// and status strings.
        /// </summary>
        private uint m_FunctionID = 0;
        /// <summary>
        /// Guards FunctionMain so it runs at most once between two calls to
        /// ClearFunctionRunThisScan.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Starts true so the first update runs FunctionMain and reports the initial state even if
        /// no input has changed yet.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// While true, FunctionMain skips automatic switching and then publishes the current state
        /// once.
        /// </summary>
        private bool m_FirstScan = true;
        /// <summary>
        /// Set from the used PIR, lux and watch sources in SubscribeToUpdateFxEvent: 0 PIR, 1 lux,
        /// 2 watch, 3 PIR+lux, 4 lux+watch, 5 PIR+watch, 6 all three, 7 manual only. It stays 0
        /// (PIR) until that call is made.
        /// </summary>
        private uint m_OperationMode = 0;

        //function specific
        private bool m_BasicInputState = false;
        /// <summary>
        /// Keyed by bus channel number. The handlers look up the event's channel number here, so
        /// only channels added through AddInputChannel may raise BasicChannelInputEvent.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_BasicInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Keyed by the ID of another function in the global function dictionary; the value holds
        /// the sub-signal to react to and whether it is inverted.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();
        /// <summary>
        /// Counts the disable sources that are currently active, from channels, fx flags and
        /// SetFunctionInput input 1. Automatic switching comes back only when this falls to zero.
        /// </summary>
        private uint m_AutoSwitchingCount = 0;
        private bool m_AutoSwitchingDisabled = false;
        private Dictionary<uint, GenericDupInChannel> m_DisableAutoInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_DisableAutoFxInputs = new Dictionary<uint, GenericFxSignal>();


        //dimming out status input
        private uint m_DimOutStatus = 0; //of 0 then this input is out off use
        /// <summary>
        /// Chooses whether the status channel reports through its long-press event or its
        /// short-press event.
        /// </summary>
        private bool m_UseLongPressOnDimOutStatus = false;
        private bool m_DimOutStatusInverted = false;
        /// <summary>
        /// The dimmer's actual on/off as last reported by the status input, corrected for
        /// inversion. FunctionMain copies it into m_CurrentOutputState.
        /// </summary>
        private bool m_CurrentDimOutStatus = false;
        //PIR function
        private bool m_PirState = false;
        /// <summary>
        /// Marks a PIR edge, on or off, that FunctionMain has not yet handled; it is cleared at the
        /// end of each FunctionMain.
        /// </summary>
        private bool m_PirEvent = false;
        /// <summary>
        /// Number of m_SecondEvent ticks to wait after the last PIR input goes inactive before PIR
        /// is treated as off.
        /// </summary>
        private uint m_PirOffTime = 60;
        /// <summary>
        /// Remaining ticks of the PIR off delay; PirTimeoutEvent counts it down.
        /// </summary>
        private uint m_PirOffTimerCount = 0;
        /// <summary>
        /// Number of PIR inputs currently active. The off delay starts only when it falls to zero,
        /// so one sensor going quiet does not start the countdown while another still sees motion.
        /// </summary>
        private uint m_PirActiveCount = 0;
        /// <summary>
        /// True while PirTimeoutEvent is attached to the global second event, so the code knows to
        /// detach it when motion returns or on manual input.
        /// </summary>
        private bool m_SubscribingTimerEvents = false;
        private Dictionary<uint, GenericDupInChannel> m_PirInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// In mode 0 only, a PIR on edge may switch the light on only when this is set; PIR off
        /// edges always apply.
        /// </summary>
        private bool m_TurnOnByPir = false;
        private bool m_PirUsed = false;
        //LUX function
        private bool m_LuxUsed = false;
        /// <summary>
        /// An analink value at or below this level sets lux state to true (on).
        /// </summary>
        private byte m_LuxOnLevel = 0;
        /// <summary>
        /// An analink value at or above this level sets lux state to false (off). Values strictly
        /// between the two levels keep the previous state, which gives hysteresis.
        /// </summary>
        private byte m_LuxOffLevel = 0;
        private bool m_LuxState = false;
        /// <summary>
        /// Makes the first valid lux reading raise an event even if it matches the default false
        /// state.
        /// </summary>
        private bool m_LuxWasUndefined = true;
        private bool m_LuxEvent = false;
        private uint m_LuxInputChannel = 0;
        /// <summary>
        /// Last raw analink text, returned by GetNewAnalinkChannelValueString.
        /// </summary>
        private string m_CurrAnalinkString = "";
        //Watch/RTC out function
        private bool m_WatchUsed = false;
        private bool m_WatchState = false;
        /// <summary>
        /// The first watch flag received only sets the state; later flags also raise a watch event.
        /// </summary>
        private bool m_FirstRTCInput = true;
        private bool m_WatchEvent = false;
        private Dictionary<uint, GenericFxSignal> m_WatchFxInputs = new Dictionary<uint, GenericFxSignal>();
        //Basic Touch Screen Input
        private bool m_BasicTsInput = false;

        //output control
        private bool m_OutputForDimmer = false;
        /// <summary>
        /// Published on-state of the function, following the dimmer status input and not the pulses
        /// sent.
        /// </summary>
        private bool m_CurrentOutputState = false;
        /// <summary>
        /// Set by EnableMasterOverride. The next FunctionMain then skips writing the output and
        /// clears the flag.
        /// </summary>
        private bool m_MasterOverrideEnabled = false;
        /// <summary>
        /// Once set, UpdateFunctionsEvent no longer runs FunctionMain and GetFunctionVirtualOutput
        /// returns false; nothing in this class clears it.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;
        private uint m_ConstLuxIn;
        /// <summary>
        /// Output that receives the toggle pulse. While null, writes are skipped silently.
        /// </summary>
        private DuplineOutputChannel m_DimUpDown;
        /// <summary>
        /// Output that mirrors the constant-lux input channel.
        /// </summary>
        private DuplineOutputChannel m_ConstLuxOut;
        //fx event
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// One shared args object, overwritten on every raise. A handler that keeps a reference to
        /// it will see later values.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();        



        /// <summary>
        /// A null handler is ignored, which leaves m_TheBusHandler null; the subscribe and
        /// unsubscribe calls then skip the bus registration.
        /// </summary>
        public ConstantLightFunction(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        //*************public const functions **************************

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Registers a manual switching channel and subscribes to either its long-press or its
        /// short-press event, not both. A channel number already present is ignored, so adding the
        /// same channel twice does not attach the handler twice.
        /// </summary>
        public void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                if (!m_BasicInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel TmpInput = new GenericDupInChannel();
                    TmpInput.LongPressEnabled = LongPressEnabled;
                    TmpInput.InvertEnabled = InputInverted;
                    if (TmpInput.LongPressEnabled)
                    {
                        NewInput.m_LongPressEvent += BasicChannelInputEvent;
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += BasicChannelInputEvent;
                    }
                    m_BasicInputs.Add(NewInput.GetChannelAsNumber(), TmpInput);
                    // Both calls happen after the dictionary entry exists, so an event from this
                    // channel always finds its key in BasicChannelInputEvent.
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Stores another function's flag as a manual input. The actual event subscription happens
        /// later, in SubscribeToFxFlagEvents. Duplicate IDs are ignored, and any exception is
        /// swallowed.
        /// </summary>
        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TmpInput = new GenericFxSignal();
                    TmpInput.SubOutput = SubSignal;
                    TmpInput.Inverted = Inverted;
                    m_BasicFxInputs.Add(FxAndOtherID, TmpInput);
                }
            }
            catch
            {
                //ignore if error, can be edited
            }
        }

        /// <summary>
        /// Registers a channel whose active state suppresses automatic switching. It uses the same
        /// duplicate rule and the same long/short press choice as AddInputChannel.
        /// </summary>
        public void AddDisableAutoInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            if (NewInput != null)
            {
                if (!m_DisableAutoInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    GenericDupInChannel TmpInput = new GenericDupInChannel();
                    TmpInput.LongPressEnabled = LongPressEnabled;
                    TmpInput.InvertEnabled = InputInverted;
                    if (TmpInput.LongPressEnabled)
                    {
                        NewInput.m_LongPressEvent += DisableAutomaticEvent;
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += DisableAutomaticEvent;
                    }
                    m_DisableAutoInputs.Add(NewInput.GetChannelAsNumber(), TmpInput);
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Stores another function's flag as a disable-automatic source; it is wired in
        /// SubscribeToFxFlagEvents. Duplicate IDs are ignored, and exceptions are swallowed.
        /// </summary>
        public void AddFxDisableInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                if (!m_DisableAutoFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TmpInput = new GenericFxSignal();
                    TmpInput.SubOutput = SubSignal;
                    TmpInput.Inverted = Inverted;
                    m_DisableAutoFxInputs.Add(FxAndOtherID, TmpInput);
                }
            }
            catch
            {
                //ignore if error, can be edited
            }
        }

        /// <summary>
        /// Sets the single dimmer status input. Its reported level becomes m_CurrentDimOutStatus,
        /// which decides the published on/off state.
        /// </summary>
        public void AddDimOutStatusChannel(ref DuplineInputChannel DimOutStatus, bool LongPressEnabled, bool InputInverted)
        {
            if (DimOutStatus != null)
            {
                m_DimOutStatus = DimOutStatus.GetChannelAsNumber();
                m_UseLongPressOnDimOutStatus = LongPressEnabled;
                m_DimOutStatusInverted = InputInverted;
                if (m_UseLongPressOnDimOutStatus)
                {
                    DimOutStatus.m_LongPressEvent += DimmerStatusInputEvent;
                }
                else
                {
                    DimOutStatus.m_ShortPressEvent += DimmerStatusInputEvent;
                }
                DimOutStatus.SubscribeToChannelDataEvent();
                DimOutStatus.UseChannelAsDigital();
            }
        }

        /// <summary>
        /// Adds a PIR channel; it always uses the short-press event and so follows the raw level.
        /// m_PirUsed is set even when the channel was already registered.
        /// </summary>
        public void AddPirChannel(ref DuplineInputChannel NewPir, bool Inverted)
        {
            if (NewPir != null)
            {
                m_PirUsed = true;
                if (!m_PirInputs.ContainsKey(NewPir.GetChannelAsNumber()))
                {
                    GenericDupInChannel TmpInput = new GenericDupInChannel();
                    TmpInput.LongPressEnabled = false;
                    TmpInput.InvertEnabled = Inverted;
                    NewPir.m_ShortPressEvent += PirInputEvent;
                    m_PirInputs.Add(NewPir.GetChannelAsNumber(), TmpInput);
                    NewPir.SubscribeToChannelDataEvent();
                    NewPir.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Value in m_SecondEvent ticks. It applies the next time the countdown starts; a countdown
        /// already running keeps its value.
        /// </summary>
        public void SetPirOffTime(uint PirOffTime)
        {
            m_PirOffTime = PirOffTime;
        }

        public void SetTurnOnByPir(bool TurnOnByPir)
        {
            m_TurnOnByPir = TurnOnByPir;
        }

        /// <summary>
        /// Sets the lux sensor channel and switches it to analink mode; only the last channel set
        /// is tracked.
        /// </summary>
        public void AddLuxChannel(ref DuplineInputChannel LuxChannel)
        {
            if (LuxChannel != null)
            {
                m_LuxUsed = true;
                m_LuxInputChannel = LuxChannel.GetChannelAsNumber();
                LuxChannel.m_AnalinkEvent += LuxInputEvent;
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
        /// Registers a watch/RTC function flag and marks the watch as used, but only the first time
        /// an ID is added.
        /// </summary>
        public void AddWatchFunction(uint WatchFunctionId, uint SubSignal, bool Inverted)
        {
            if (!m_WatchFxInputs.ContainsKey(WatchFunctionId))
            {
                GenericFxSignal TmpInput = new GenericFxSignal();
                TmpInput.SubOutput = SubSignal;
                TmpInput.Inverted = Inverted;
                m_WatchFxInputs.Add(WatchFunctionId, TmpInput);
                m_WatchUsed = true;
            }
        }

        /// <summary>
        /// A null argument keeps the previous output channel.
        /// </summary>
        public void AddDimUpDownChannel(ref DuplineOutputChannel DimUpDown)
        {
            if (DimUpDown != null)
            {
               m_DimUpDown = DimUpDown;
            }
        }

        /// <summary>
        /// The channel's short-press level is copied straight to m_ConstLuxOut by ConstLuxInEvent,
        /// without going through FunctionMain.
        /// </summary>
        public void SetConstLuxInChannel(ref DuplineInputChannel ConstLuxIn)
        {
            if (ConstLuxIn != null)
            {
                m_ConstLuxIn = ConstLuxIn.GetChannelAsNumber();
                ConstLuxIn.m_ShortPressEvent += ConstLuxInEvent;
                ConstLuxIn.SubscribeToChannelDataEvent();
                ConstLuxIn.UseChannelAsDigital();
            }
        }

        public void SetConstLuxOutChannel(ref DuplineOutputChannel ConstLuxOut)
        {
            if (ConstLuxOut != null)
            {
                m_ConstLuxOut = ConstLuxOut;
            }
        }

        

        //********************public interface functions*****************************
        public void UpdateFunctionsEvent()
        {
            if (m_OutputForDimmer)
            {
                m_OutputForDimmer = false;
                SetNewChannelState(m_OutputForDimmer);
            }
            // Skips evaluation when nothing changed, when it already ran since the last clear, or
            // when the function is in error.
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState && m_InputsChanged)
            {
                FunctionMain();
            }
        }

        /// <summary>
        /// Must run after all Add and Set calls: the mode is chosen from the used-flags at this
        /// moment, and the flag subscriptions use the IDs stored so far. Example: a PIR channel and
        /// a lux channel with no watch give mode 3.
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
            else
            {
                m_OperationMode = 7; //only mannual switch
            }
            //subscribe to mission critical fx flags
            SubscribeToFxFlagEvents();
            //then update fx flags
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Detaches the same flag handlers that SubscribeToFxFlagEvents attached, then leaves the
        /// bus update list. The PIR second-timer subscription is not touched here.
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            //unsubscribe fx flag events
            UnsubscribeFromFxFlagEvents();
            //unsubscribe from fx update event
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        //***********************fx flag changed subscribe functions *******************
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_BasicFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent += BasicFxInputEvent;
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_DisableAutoFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent += DisableAutomaticFxEvent;
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent += WatchFxEvent;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors SubscribeToFxFlagEvents. An ID that has since left the global dictionary is
        /// skipped, so its handler stays attached.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_BasicFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent -= BasicFxInputEvent;
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_DisableAutoFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent -= DisableAutomaticFxEvent;
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> BasicKey in m_WatchFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(BasicKey.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxSig = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[BasicKey.Key];
                        FxSig.m_FxChangedEvent -= WatchFxEvent;
                    }
                }
            }
        }


        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise it fills the shared args with this
        /// function's ID and calls the handlers synchronously.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = this.m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }

        /// <summary>
        /// Runs one evaluation: a manual request gives a pulse. The published state follows the
        /// dimmer status. Then, if this is not the first scan and automatic switching is not
        /// disabled, the edges for the current mode may add a pulse. Finally the output is written
        /// and the edge flags are cleared.
        /// </summary>
        public void FunctionMain()
        {
            try
            {
                m_HaveIRunThisScan = true;
                // A held manual input leaves m_InputsChanged true, so FunctionMain runs again on
                // every scan and pulses again each time until the input is released.
                if (m_BasicTsInput || m_BasicInputState) //basic input
                {
                    m_OutputForDimmer = true;
                }
                else
                {
                    m_InputsChanged = false;
                }
                
                
                // The state is raised as a change only when it actually differs from the last
                // published value, so repeated status reports do not spam subscribers.
                if (m_CurrentDimOutStatus)
                {
                    if (!m_CurrentOutputState)
                    {
                        m_CurrentOutputState = true;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                else
                {
                    if (m_CurrentOutputState)
                    {
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                // On the first scan, edges that arrived during start-up are dropped without
                // switching. They are cleared at the end like any others.
                if (!m_FirstScan)
                {
                    // While the light is on, only off edges are considered. Example in mode 1: a
                    // lux reading reaches the off level, so the lux state becomes false and the
                    // event is set; a pulse is requested and the dimmer turns off.
                    if (m_CurrentOutputState) //if currently on, then automatic will only cause off
                    {
                        if (!m_AutoSwitchingDisabled)
                        {
                            switch (m_OperationMode)
                            {
                                case 0: //pir used 
                                    if (!m_PirState && m_PirEvent) //pir off event occred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 1: //lux used
                                    if (!m_LuxState && m_LuxEvent) //lux off event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 2: //watch used
                                    if (!m_WatchState && m_WatchEvent) //watch off event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                // In mode 3, either a lux off edge or a PIR off edge turns the
                                // light off.
                                case 3: //pir and lux used, use pir event as trigger only (consider lux as blocking)
                                    if (!m_LuxState && m_LuxEvent || !m_PirState && m_PirEvent) //pir off event occurred, or lux event occured
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 4: //lux and watch are used, use watch as trigger only (consider lux as blocking)
                                    if (!m_WatchState && m_WatchEvent || !m_LuxState && m_LuxEvent) //watch off event or lux event occured
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 5: //pir and wathc are used, use watch as trigger only (consider pir as blocking)
                                    if (!m_WatchState && m_WatchEvent || !m_PirState && m_PirEvent) //watch off event or pir event occured
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 6: //pir, lux and watch used, use watch/lux as trigger only (consider pir as blocking)
                                    // In mode 6, the light turns off on any lux off edge. It also
                                    // turns off on a watch or lux edge while the watch is off and
                                    // lux is on, or on a PIR or watch edge while both the watch
                                    // and the PIR are off.
                                    if (!m_LuxState && m_LuxEvent || (!m_WatchState && m_LuxState && (m_WatchEvent || m_LuxEvent)) ||
                                        ((!m_WatchState && !m_PirState) && (m_PirEvent || m_WatchEvent)))
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                default: ; //manual switching only 
                                    break;
                            } 
                        }
                    }
                    else //if off, then automatic will only cause on
                    {
                        if (!m_AutoSwitchingDisabled)
                        {
                            switch (m_OperationMode)
                            {
                                case 0: //pir used
                                    // PIR alone switches on only if SetTurnOnByPir enabled it;
                                    // otherwise in mode 0 the light is turned on by manual inputs
                                    // only.
                                    if (m_TurnOnByPir && m_PirState && m_PirEvent) //pir on event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 1: //lux used
                                    if (m_LuxState && m_LuxEvent) //lux on event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 2: //watch used
                                    if (m_WatchState && m_WatchEvent) //watch on event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 3: //pir and lux used, use allif test
                                    // Both conditions must hold and either one's edge may be the
                                    // trigger. Example: lux is already true and motion arrives
                                    // (PIR on edge), so a pulse is sent; motion in daylight (lux
                                    // false) sends nothing.
                                    if (m_LuxState && m_PirState && (m_LuxEvent || m_PirEvent)) //lux on and pir on event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 4: //watch and lux used 
                                    if (m_WatchState && m_LuxState && (m_WatchEvent || m_LuxEvent)) //watch on and lux on with watch event or lux event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 5: //pir and watch used 
                                    if (m_WatchState && m_PirState && (m_WatchEvent || m_PirEvent)) //watch on and pir on with watch event or pir event occurred
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break;
                                case 6: //all three used
                                    // In mode 6 the light comes on when the watch and lux are both
                                    // on with a watch or lux edge. Outside watch hours it can
                                    // still come on when lux and PIR are both on and any of the
                                    // three edges fired.
                                    if (m_WatchState && m_LuxState && (m_WatchEvent || m_LuxEvent) || 
                                        (m_LuxState && m_PirState && !m_WatchState && (m_LuxEvent || m_PirEvent || m_WatchEvent))) 
                                    {
                                        m_OutputForDimmer = true;
                                    }
                                    break; 
                                default: ; //on by manual input only
                                    break;
                            } 
                        }
                    }  
                }
                // With override pending, this run's pulse request is not written and the override
                // is cleared. The pulse flag stays set until the next UpdateFunctionsEvent writes
                // false.
                if (!m_MasterOverrideEnabled)
                {
                    SetNewChannelState(m_OutputForDimmer);
                }
                else
                {
                    DisableMasterOverride();
                }

                if (m_FirstScan)
                {
                    // Publishes the initial state once, even when it did not change, so
                    // subscribers get a starting value.
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
                // Edges are consumed here. An edge that arrives during a run is cleared with it,
                // because the flags are reset unconditionally.
                m_PirEvent = false;
                m_LuxEvent = false;
                m_WatchEvent = false;
            }
            catch
            {
                // Any exception stops all future evaluation through the guard in
                // UpdateFunctionsEvent.
                m_IsThisFunctionInErrorState = true;
            }
        }

        public void RunFunctionIfNotRunThisScan()
        {
            //only for the lux level dimmer function
        }

        /// <summary>
        /// Must be called between runs; without it UpdateFunctionsEvent never runs FunctionMain
        /// again.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
            m_MasterOverrideEnabled = true;
        }

        /// <summary>
        /// MasterState 1 pulses only if the light is off, and 0 pulses only if it is on; any other
        /// value sends no new pulse. The output is written at once and the PIR timer state is
        /// reset. Example: master 0 while on gives a pulse, and the dimmer is expected to turn off.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            if ((MasterState == 1) && (!m_CurrentOutputState))
            {
                m_OutputForDimmer = true;
            }
            if ((MasterState == 0) && (m_CurrentOutputState))
            {
                m_OutputForDimmer = true;
            }
            SetNewChannelState(m_OutputForDimmer);
            PirResetOnManualInput();
        }

        public void DisableMasterOverride()
        {
            m_MasterOverrideEnabled = false;
        }

        /// <summary>
        /// Example: ID 5 gives "ID: 5 :: Function Type: ConstantLight Function" followed by CR LF.
        /// </summary>
        public string GetFunctionName()
        {
            return (String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
        }

        public string GetFunctionConfig()
        {
            // Gives the name line, plus an error line when the function is disabled; in the normal
            // case there is nothing more.
            String TmpStr = "";
            try
            {
                TmpStr = GetFunctionName();
                if (m_IsThisFunctionInErrorState)
                {
                    TmpStr += "Function State: Error/Disabled \r\n";
                }
                else
                {
                }
            }
            catch
            {
                //just in case of errors with the labels, it will acually still run if we catch thsi whole thing but the labels will not display???
                m_IsThisFunctionInErrorState = true;
                TmpStr = GetFunctionName();
                TmpStr += "Function State: Error/Disabled \r\n";
            }

            return (TmpStr);
        }

        public string GetFunctionStatusString()
        {
            // Format is ID, two zero fields, then 1 or 0 for the current state and a semicolon.
            // Example: ID 12 while on gives "12,0,0,1;".
            String TmpString = "";
            //this function gets called every time we refresh the summery page, do not add massive amounts if code 
            TmpString += m_FunctionID.ToString();
            TmpString += ",0,0,"; //fill in the ins and outs for now 
            if (m_CurrentOutputState)
            {
                TmpString += "1;"; //store text labels here
            }
            else
            {
                TmpString += "0;"; //store text labels here
            }
            return (TmpString);
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return (0);
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return (true);
        }

        /// <summary>
        /// Only virtual output 0 exists: the current on-state. Any other number, or any query while
        /// in error, returns false.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool RetVal = false;
            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0: //function output state
                        RetVal = m_CurrentOutputState;
                        break;
                    default: //nop
                        break;
                }
            }
            return (RetVal);
        }

        /// <summary>
        /// Input 0 is the touch-screen manual switch, which acts like a held basic input. Input 1
        /// adds or removes one disable-automatic request on the shared counter, but unlike the
        /// channel handlers it does not reset the PIR state. It returns false for any other input
        /// number.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            switch (InputNr)
            {
                case 0: //touch screen input
                    if (NewState)
                    {
                        m_BasicTsInput = true;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        m_BasicTsInput = false;
                        m_InputsChanged = true;
                    }
                    return (true);
                case 1: //remote disable auto switching
                    if (NewState)
                    {
                        // Each true adds one request with no upper bound. A false only lowers the
                        // count while it is above zero, so extra releases cannot make it wrap.
                        m_AutoSwitchingCount++;
                        m_AutoSwitchingDisabled = true;
                    }
                    else
                    {
                        if (m_AutoSwitchingCount != 0)
                        {
                            m_AutoSwitchingCount--;
                        }
                        if (m_AutoSwitchingCount == 0)
                        {
                            m_AutoSwitchingDisabled = false;
                        }
                    }
                    return (true);
                default:
                    break;
            }
            return (false);
        }

        public int GetFunctionValues(uint FunctionValue)
        {
            return (0);
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, String NewValue)
        {
            return (true);
        }

        public String GetParameterString(int ParamNr, int ParamIndex)
        {
            return ("");
        }

        //************************event update functions******************
        private void BasicChannelInputEvent(DigitalEventArgs Args)
        {
            if (m_BasicInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput();
                }
                else
                {
                    m_BasicInputState = false;
                    m_InputsChanged = true;
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_BasicInputState = true;
                    m_InputsChanged = true;
                    PirResetOnManualInput();
                }
                else
                {
                    m_BasicInputState = false;
                    m_InputsChanged = true;
                }
            }
        }

        private void BasicFxInputEvent(FxFlagEventArgs Args)
        {
            // Events for other sub-signals of the same source function are ignored. The lookup by
            // FxId relies on the source reporting its own ID, as RaiseFxChangedEvent does here.
            if (m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_BasicFxInputs[Args.FxId].Inverted)
                {
                    if (!Args.SignalState)
                    {
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput();
                    }
                    else
                    {
                        m_BasicInputState = false;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (Args.SignalState)
                    {
                        m_BasicInputState = true;
                        m_InputsChanged = true;
                        PirResetOnManualInput();
                    }
                    else
                    {
                        m_BasicInputState = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }

        private void DisableAutomaticEvent(DigitalEventArgs Args)
        {
            if (m_DisableAutoInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    m_AutoSwitchingCount++;
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    if (m_AutoSwitchingCount != 0)
                    {
                        m_AutoSwitchingCount--;
                    }
                    if (m_AutoSwitchingCount == 0)
                    {
                        m_AutoSwitchingDisabled = false;
                        PirResetOnManualInput();
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_AutoSwitchingCount++;
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    if (m_AutoSwitchingCount != 0)
                    {
                        m_AutoSwitchingCount--;
                    }
                    if (m_AutoSwitchingCount == 0)
                    {
                        m_AutoSwitchingDisabled = false;
                        PirResetOnManualInput();
                    }
                }
            }
        }

        private void DisableAutomaticFxEvent(FxFlagEventArgs Args)
        {
            if (m_DisableAutoFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_DisableAutoFxInputs[Args.FxId].Inverted)
                {
                    if (!Args.SignalState)
                    {
                        m_AutoSwitchingCount++;
                        m_AutoSwitchingDisabled = true;
                    }
                    else
                    {
                        if (m_AutoSwitchingCount != 0)
                        {
                            m_AutoSwitchingCount--;
                        }
                        if (m_AutoSwitchingCount == 0)
                        {
                            m_AutoSwitchingDisabled = false;
                            PirResetOnManualInput();
                        }
                    }
                }
                else
                {
                    if (Args.SignalState)
                    {
                        m_AutoSwitchingCount++;
                        m_AutoSwitchingDisabled = true;
                    }
                    else
                    {
                        if (m_AutoSwitchingCount != 0)
                        {
                            m_AutoSwitchingCount--;
                        }
                        if (m_AutoSwitchingCount == 0)
                        {
                            m_AutoSwitchingDisabled = false;
                            PirResetOnManualInput();
                        }
                    }
                }
            }
        }

        private void DimmerStatusInputEvent(DigitalEventArgs Args)
        {
            if (m_DimOutStatusInverted)
            {
                if (!Args.m_ChannelState)
                {
                    m_CurrentDimOutStatus = true;
                    m_InputsChanged = true;
                }
                else
                {
                    m_CurrentDimOutStatus = false;
                    m_InputsChanged = true;
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    m_CurrentDimOutStatus = true;
                    m_InputsChanged = true;
                }
                else
                {
                    m_CurrentDimOutStatus = false;
                    m_InputsChanged = true;
                }
            }
        }

        private void PirInputEvent(DigitalEventArgs Args)
        {
            if (m_PirInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (!Args.m_ChannelState)
                {
                    if (m_SubscribingTimerEvents)
                    {
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= PirTimeoutEvent;
                        m_SubscribingTimerEvents = false;
                    }
                    // The count is not reduced below zero on release, so a release without a
                    // matching press leaves it at zero.
                    m_PirActiveCount++; //flip over couter it really really counts along time :D
                    if (!m_PirState)
                    {
                        m_PirState = true;
                        m_PirEvent = true;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (m_PirActiveCount != 0)
                    {
                        m_PirActiveCount--;
                    }
                    if (m_PirActiveCount == 0)
                    {
                        m_PirOffTimerCount = m_PirOffTime;
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += PirTimeoutEvent;
                        m_SubscribingTimerEvents = true;
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState)
                {
                    if (m_SubscribingTimerEvents)
                    {
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= PirTimeoutEvent;
                        m_SubscribingTimerEvents = false;
                    }
                    m_PirActiveCount++; //flip over couter it really really counts along time :D
                    if (!m_PirState)
                    {
                        m_PirState = true;
                        m_PirEvent = true;
                        m_InputsChanged = true;
                    }
                }
                else
                {
                    if (m_PirActiveCount != 0)
                    {
                        m_PirActiveCount--;
                    }
                    if (m_PirActiveCount == 0)
                    {
                        m_PirOffTimerCount = m_PirOffTime;
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += PirTimeoutEvent;
                        m_SubscribingTimerEvents = true;
                    }
                }
            }
        }

        private void PirTimeoutEvent()
        {
            if (m_PirOffTimerCount != 0)
            {
                m_PirOffTimerCount--;
            }
            if (m_PirOffTimerCount == 0)
            {
                m_PirState = false;
                m_PirEvent = true;
                m_InputsChanged = true;
                // Detaches itself so the countdown fires only once for each release.
                GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= PirTimeoutEvent;
                m_SubscribingTimerEvents = false;
            }
        }

        /// <summary>
        /// Called on manual and re-enable actions. It stops any countdown and clears PIR state and
        /// its edge without marking inputs changed, so no PIR off edge is produced afterwards.
        /// </summary>
        private void PirResetOnManualInput()
        {
            if (m_PirUsed)
            {
                if (m_SubscribingTimerEvents)
                {
                    GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= PirTimeoutEvent;
                    m_SubscribingTimerEvents = false;
                }
                m_PirState = false;
                m_PirEvent = false;
                m_PirOffTimerCount = 0;
            }
        }

        /// <summary>
        /// Turns the analink value into a lux on/off state with hysteresis and raises an edge only
        /// on a change. Example: with on level 20 and off level 40, 15 sets on, 30 keeps the
        /// current state, and 45 sets off.
        /// </summary>
        private void LuxInputEvent(AnalinkEventArgs Args)
        {
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            if (!Args.m_SensorLost)
            {
                // If the on level is not below the off level, the on test is checked first and
                // wins for values that match both.
                if (Args.m_AnalinkValue <= m_LuxOnLevel) //on
                {
                    if (!m_LuxState || m_LuxWasUndefined)
                    {
                        m_LuxState = true;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_LuxWasUndefined = false;
                    }
                }
                else if (Args.m_AnalinkValue >= m_LuxOffLevel) //off
                {
                    if (m_LuxState || m_LuxWasUndefined)
                    {
                        m_LuxState = false;
                        m_LuxEvent = true;
                        m_InputsChanged = true;
                        m_LuxWasUndefined = false;
                    }
                } 
            }
            else //sensor lost
            {
                // A lost sensor forces the lux state to off and raises an edge if it was on. The
                // raw string is still stored for display.
                if (m_LuxState)
                {
                    m_LuxState = false;
                    m_LuxEvent = true;
                    m_InputsChanged = true;
                }
            }
        }

        private void WatchFxEvent(FxFlagEventArgs Args)
        {
            if (m_WatchFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_WatchFxInputs[Args.FxId].Inverted)
                {
                    m_WatchState = !Args.SignalState;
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

        private void ConstLuxInEvent(DigitalEventArgs Args)
        {
            if (Args.m_ChannelState)
            {
                SetConstLuxOutState(true);
            }
            else
            {
                SetConstLuxOutState(false);
            }
        }

        /// <summary>
        /// Write failures set the error state. A missing output is simply skipped.
        /// </summary>
        public void SetNewChannelState(bool ChannelState)
        {
            try
            {
                if (m_DimUpDown != null)
                {
                    m_DimUpDown.SetNewChannelState(ChannelState);
                }
            }
            catch 
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// There is no null check. If m_ConstLuxOut was never set, the call throws, the catch
        /// handles it, and the function goes into error state.
        /// </summary>
        public void SetConstLuxOutState(bool ChannelState)
        {
            try
            {
                m_ConstLuxOut.SetNewChannelState(ChannelState);
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Returns the last analink text from the lux sensor. It returns empty while in error or
        /// before any reading.
        /// </summary>
        public string GetNewAnalinkChannelValueString()
        {
            String TmpStr = "";
            if (!m_IsThisFunctionInErrorState)
            {
                TmpStr = m_CurrAnalinkString;
            }
            return TmpStr;
        }
    }
}
