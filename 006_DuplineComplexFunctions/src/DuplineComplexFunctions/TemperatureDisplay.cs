/*
 * Runs a heating and cooling thermostat loop against a display unit reached over a Dupline data
 * link. When the sync function reports a new value, a scan reads one 16-bit word from the display.
 * After a full frame with a valid checksum, the setpoints, room temperature and command word are
 * committed, one PID step runs, and the heat and cool output channel lists are driven. In the same
 * scan one bit of the current transmit register goes out on the data link output channel, so a
 * 16-register frame of limits, outdoor temperature, status flags and a closing checksum streams
 * back to the display bit by bit. Register positions in both directions come from a separate sync
 * function, looked up by id in the global function dictionary and run first in FunctionMain.
 * Digital channels and other functions' flags can disable heating or cooling through shared
 * counters, watch functions switch energy-save mode, and if frames stop validating a one-second
 * handler cycles the heat outputs on a fixed duty.
 */
using System;
using System.Collections.Generic;
using DuplineBusHandling;
using DuplineChannels;
using SmartHouseController;
using ChangeToolSccFile;
using SystemTimerEvents;
using DuplineInterfacesAndUtils;


namespace DuplineComplexFunctions
{
    /// <summary>
    /// Implements the function, analink and flag-event interfaces so the bus handler can scan it,
    /// its room temperature can be read as analink text, and other functions can subscribe to its
    /// combined on/off flag on sub-signal 0.
    /// </summary>
    public class TemperatureDisplay : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {

        private const string m_FunctionName = "Temperature Display Function";
        /// <summary>
        /// Stays null if the constructor got null; SubscribeToUpdateFxEvent then neither registers
        /// for scans nor applies the start setpoints.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler = null;
        /// <summary>
        /// Source of the display's words, one register per scan; GetFunctionConfig and
        /// GetNewAnalinkChannelValueString dereference it directly, so it must be set before they
        /// are called.
        /// </summary>
        private DuplineInputChannel m_DataLinkChannelIn = null;
        /// <summary>
        /// Carries the transmit frame one bit per scan in SetDataLinkOutState; while it is null no
        /// bits are sent and the bit index does not advance, but transmit registers are still
        /// prepared.
        /// </summary>
        private DuplineOutputChannel m_DataLinkChannelOut = null;

        /// <summary>
        /// One args object is reused for every raise, so each event overwrites the fields that
        /// earlier subscribers received.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();
        public event FunctionFlagChangedHandler m_FxChangedEvent;

        /// <summary>
        /// Only stores the handler; channels, limits and modes come from the setters, and nothing
        /// is subscribed until SubscribeToUpdateFxEvent runs.
        /// </summary>
        public TemperatureDisplay(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// The id is stamped into raised events, the name and status strings, and parameter changes
        /// queued from display frames.
        /// </summary>
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Min and max heat limits bound what SetParameterValue accepts for parameter 0 and go out
        /// as transmit registers 0 and 1; while an external heat setpoint is pending, register 0
        /// carries that request instead of the min.
        /// </summary>
        public void SetMinHeatSetpoint(ushort MinHeatSetpoint)
        {
            m_MinHeatSetpoint_Reg = MinHeatSetpoint;
        }

        public void SetMaxHeatSetpoint(ushort MaxHeatSetpoint)
        {
            m_MaxHeatSetpoint_Reg = MaxHeatSetpoint;
        }

        /// <summary>
        /// Energy-save heat limits bound parameter 1 and go out as transmit registers 2 and 3.
        /// </summary>
        public void SetMinHeatEsSetpoint(ushort MinHeatEsSetpoint)
        {
            m_MinHeatEsSetpoint_Reg = MinHeatEsSetpoint;
        }

        public void SetMaxHeatEsSetpoint(ushort MaxHeatEsSetpoint)
        {
            m_MaxHeatEsSetpoint_Reg = MaxHeatEsSetpoint;
        }

        /// <summary>
        /// Cool limits bound parameter 2 and go out as transmit registers 4 and 5.
        /// </summary>
        public void SetMinCoolSetpoint(ushort MinCoolSetpoint)
        {
            m_MinCoolSetpoint_Reg = MinCoolSetpoint;
        }

        public void SetMaxCoolSetpoint(ushort MaxCoolSetpoint)
        {
            m_MaxCoolSetpoint_Reg = MaxCoolSetpoint;
        }

        /// <summary>
        /// Cool energy-save limits bound parameter 3 and go out as transmit registers 6 and 7.
        /// </summary>
        public void SetMinCoolEsSetpoint(ushort MinCoolEsSetpoint)
        {
            m_MinCoolEsSetpoint_Reg = MinCoolEsSetpoint;
        }

        public void SetMaxCoolEsSetpoint(ushort MaxCoolEsSetpoint)
        {
            m_MaxCoolEsSetpoint_Reg = MaxCoolEsSetpoint;
        }

        /// <summary>
        /// Modes 0 to 4 set the HEAT_MODE and COOL_MODE bits of the status word sent to the
        /// display, and every mode that includes heating switches heat regulation on from the
        /// start. m_OperationMode also decides which setpoints SetParameterValue accepts. Bits are
        /// only ORed in here, and a value above 4 stores the mode without touching flags or
        /// regulation.
        /// </summary>
        public void SetDisplayOperationMode(byte OperationMode)
        {
            m_OperationMode = OperationMode;
            if (m_OperationMode == 0)   // Heating
            {
                m_MasterOutputStatus_Reg |= HEAT_MODE;
                m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                m_HeatRegulatingOn = true;
                m_AntiFreezeUsed = false;
            }
            else if (m_OperationMode == 1)   // Heating and Antifreeze
            {
                m_MasterOutputStatus_Reg |= HEAT_MODE;
                m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                m_HeatRegulatingOn = true;
                m_AntiFreezeUsed = true;
            }
            else if (m_OperationMode == 2)   // Cooling
            {
                // Cooling alone sets only the mode bit; cool regulation stays off until a
                // committed command word from the display carries SET_COOL_ON.
                m_MasterOutputStatus_Reg |= COOL_MODE;
                m_AntiFreezeUsed = false;
            }
            else if (m_OperationMode == 3)  // Cool and Heat
            {
                m_MasterOutputStatus_Reg |= HEAT_MODE;
                m_MasterOutputStatus_Reg |= COOL_MODE;
                m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                m_HeatRegulatingOn = true;
                m_AntiFreezeUsed = false;
            }
            else if (m_OperationMode == 4)  // Cool and Heat and Antifreeze
            {
                m_MasterOutputStatus_Reg |= HEAT_MODE;
                m_MasterOutputStatus_Reg |= COOL_MODE;
                m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                m_HeatRegulatingOn = true;
                m_AntiFreezeUsed = true;
            }
        }

        /// <summary>
        /// Kept in setpoint units; MakePidCalculation multiplies it by 8, so 5 becomes a target of
        /// 40. It is used only when anti-freeze is on and no setpoint is active.
        /// </summary>
        public void SetAnitFreezeTemp(byte Temperature)
        {
            m_AntiFreezeTemp = Temperature;
        }

        /// <summary>
        /// Sets how many one-second ticks the heat outputs stay on per cycle while the display is
        /// lost. Only 1 to 100 is accepted; left at 0, a lost display never starts the fallback
        /// handler.
        /// </summary>
        public void SetDispLostCycle(uint HeatOnCycle)
        {
            if (HeatOnCycle != 0 && HeatOnCycle <= 100)
            {
                m_DisplayLostHeatOnCycle = HeatOnCycle;
            }
        }

        /// <summary>
        /// Start setpoints above 500 are ignored; an accepted one is applied once by
        /// SubscribeToUpdateFxEvent as parameter 0, and 0 means none.
        /// </summary>
        public void SetStartHeatSetpoint(ushort HeatSetPoint)
        {
            if (HeatSetPoint <= 500)
            {
                m_StartExtHeatSetPoint = HeatSetPoint;
            }
        }

        /// <summary>
        /// Same 0 to 500 rule as the heat start setpoint, applied as parameter 1.
        /// </summary>
        public void SetStartHeatEsSetpoint(ushort HeatEsSetPoint)
        {
            if (HeatEsSetPoint <= 500)
            {
                m_StartExtHeatEsSetPoint = HeatEsSetPoint;
            }
        }

        /// <summary>
        /// Same rule, applied as parameter 2.
        /// </summary>
        public void SetStartCoolSetpoint(ushort CoolSetPoint)
        {
            if (CoolSetPoint <= 500)
            {
                m_StartExtCoolSetPoint = CoolSetPoint;
            }
        }

        /// <summary>
        /// Same rule, applied as parameter 3.
        /// </summary>
        public void SetStartCoolEsSetpoint(ushort CoolEsSetPoint)
        {
            if (CoolEsSetPoint <= 500)
            {
                m_StartExtCoolEsSetPoint = CoolEsSetPoint;
            }
        }

        /// <summary>
        /// Id of the function that supplies receive and transmit register positions. FunctionMain
        /// and both data link methods look it up every scan; an id missing from the dictionary, or
        /// one that is not an IDataLinkProtocol, throws there and puts this function into its error
        /// state.
        /// </summary>
        public void SetDataLinkSyncFxId(uint SyncFunctionId)
        {
            m_DataLinkSyncFxId = SyncFunctionId;
        }

        /// <summary>
        /// A null channel leaves the receive side off: GetNewDataLinkRxWordIfNeeded then takes no
        /// words and no frame is ever committed.
        /// </summary>
        public void SetDataLinkChannelIn(ref DuplineInputChannel DataLinkChannelIn)
        {
            if (DataLinkChannelIn != null)
            {
                m_DataLinkChannelIn = DataLinkChannelIn;
                m_DataLinkChannelIn.SubscribeToChannelDataEvent();
                m_DataLinkChannelIn.UseChannelAsDatalink();
            }
        }

        /// <summary>
        /// The channel's analink events feed OutdoorTempEvent, whose value is sent to the display
        /// in transmit register 8; without a channel that register stays 0.
        /// </summary>
        public void SetOutdoorSensorChannel(ref DuplineInputChannel OutdoorSensorChannel)
        {
            if (OutdoorSensorChannel != null)
            {
                m_OutdoorSensorChannel = OutdoorSensorChannel.GetChannelAsNumber();
                OutdoorSensorChannel.m_AnalinkEvent += new AnalinkHandler(OutdoorTempEvent);
                OutdoorSensorChannel.SubscribeToChannelDataEvent();
                OutdoorSensorChannel.UseChannelAsAnalink();
            }
        }

        /// <summary>
        /// Each channel number is registered once. A repeated number is ignored, so the handler is
        /// not attached twice and one channel counts only once toward the shared heat disable
        /// counter. InvertEnabled makes a false channel state the disabling one.
        /// </summary>
        public void AddExtenalDisableHeatChannel(ref DuplineInputChannel ExtenalDisableHeatChannel, Boolean InvertEnabled)
        {
            if (ExtenalDisableHeatChannel != null)
            {
                if (m_ExtDisableHeatInputs.ContainsKey(ExtenalDisableHeatChannel.GetChannelAsNumber()) == false)
                {
                    GenericDupInChannel Temp = new GenericDupInChannel();
                    Temp.LongPressEnabled = false;
                    Temp.InvertEnabled = InvertEnabled;
                    ExtenalDisableHeatChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableHeatEvent);
                    m_ExtDisableHeatInputs.Add(ExtenalDisableHeatChannel.GetChannelAsNumber(), Temp);
                    ExtenalDisableHeatChannel.SubscribeToChannelDataEvent();
                    ExtenalDisableHeatChannel.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Registers another function's flag by its id; the handler is attached later in
        /// SubscribeToFxFlagEvents, and only events on the given sub-signal count. A repeated id
        /// keeps its first sub-signal and inversion.
        /// </summary>
        public void AddHeatDisableFxInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            if (m_ExtDisableHeatFxInputs.ContainsKey(FxAndOtherID) == false)
            {
                GenericFxSignal Temp = new GenericFxSignal();
                Temp.SubOutput = SubSignal;
                Temp.Inverted = Inverted;
                m_ExtDisableHeatFxInputs.Add(FxAndOtherID, Temp);
            }
        }

        /// <summary>
        /// Cooling counterpart of the heat disable channel registration, feeding the cool counter
        /// through ExtDisableCoolEvent.
        /// </summary>
        public void AddExtenalDisableCoolChannel(ref DuplineInputChannel ExtenalDisableCoolChannel, Boolean InvertEnabled)
        {
            if (ExtenalDisableCoolChannel != null)
            {
                if (m_ExtDisableCoolInputs.ContainsKey(ExtenalDisableCoolChannel.GetChannelAsNumber()) == false)
                {
                    GenericDupInChannel Temp = new GenericDupInChannel();
                    Temp.LongPressEnabled = false;
                    Temp.InvertEnabled = InvertEnabled;
                    ExtenalDisableCoolChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableCoolEvent);
                    m_ExtDisableCoolInputs.Add(ExtenalDisableCoolChannel.GetChannelAsNumber(), Temp);
                    ExtenalDisableCoolChannel.SubscribeToChannelDataEvent();
                    ExtenalDisableCoolChannel.UseChannelAsDigital();
                }
            }
        }

        /// <summary>
        /// Cooling counterpart of AddHeatDisableFxInput, resolved in SubscribeToFxFlagEvents.
        /// </summary>
        public void AddCoolDisableFxInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            if (m_ExtDisableCoolFxInputs.ContainsKey(FxAndOtherID) == false)
            {
                GenericFxSignal Temp = new GenericFxSignal();
                Temp.SubOutput = SubSignal;
                Temp.Inverted = Inverted;
                m_ExtDisableCoolFxInputs.Add(FxAndOtherID, Temp);
            }
        }

        /// <summary>
        /// Marks the energy-save watch as used; if the id is not in the global dictionary when
        /// SubscribeToFxFlagEvents runs, the flag is cleared again. With inversion, a false watch
        /// signal switches energy save on.
        /// </summary>
        public void SetHeatEsTimeWatchId(uint WatchFunctionId, Boolean InvertEnabled)
        {
            m_HeatEsTimeUsed = true;
            m_HeatEsTimeInverted = InvertEnabled;
            m_HeatEsTimeWatchId = WatchFunctionId;
        }

        /// <summary>
        /// Same as the heat watch, driving ES_COOL_ON and energy-save cool regulation.
        /// </summary>
        public void SetCoolEsTimeWatchId(uint WatchFunctionId, Boolean InvertEnabled)
        {
            m_CoolEsTimeUsed = true;
            m_CoolEsTimeInverted = InvertEnabled;
            m_CoolEsTimeWatchId = WatchFunctionId;
        }

        public void SetDataLinkOutputChannel(ref DuplineOutputChannel DataLinkOutput)
        {
            if (DataLinkOutput != null)
            {
                m_DataLinkChannelOut = DataLinkOutput;
            }
        }

        /// <summary>
        /// Adding a heat output that is already on and not inverted starts the heat state as on, so
        /// scans before the first PID step keep that output on and the first-scan event reports on.
        /// An inverted output never marks the state on here.
        /// </summary>
        public void AddHeatOutputChannel(ref DuplineOutputChannel HeatOutput)
        {
            if (HeatOutput != null)
            {
                m_HeatOutChannelList.Add(HeatOutput);
                if ((HeatOutput.GetStateOfOutput() == true) && (HeatOutput.InvertEnable == false))
                {
                    m_CurrentOutputState = true;
                    m_HeatOutState = true;
                }
            }
        }

        /// <summary>
        /// Same start-state rule for cooling outputs.
        /// </summary>
        public void AddCoolOutputChannel(ref DuplineOutputChannel CoolOutput)
        {
            if (CoolOutput != null)
            {
                m_CoolOutChannelList.Add(CoolOutput);
                if ((CoolOutput.GetStateOfOutput() == true) && (CoolOutput.InvertEnable == false))
                {
                    m_CurrentOutputState = true;
                    m_CoolOutState = true;
                }
            }
        }

        /// <summary>
        /// Called by the bus handler; runs FunctionMain at most once per scan. Once any caught
        /// exception sets the error flag, it never runs again, because this class never clears that
        /// flag.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            if ((m_HaveIRunThisScan == false) && (m_IsThisFunctionInErrorState == false))
            {
                FunctionMain();
            }
        }

        /// <summary>
        /// Flag subscriptions come first, so every referenced function must already be in the
        /// global dictionary. Start setpoints go through SetParameterValue, so the min/max limits
        /// and the operation mode must be set before this call or the values are rejected. With a
        /// null bus handler, neither registration nor start setpoints happen.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
                // A non-zero start setpoint is rounded and range-checked like an external write,
                // then reaches the display through the min-register request handshake in
                // UpdateDataLinkTxWordIfNeeded.
                if (m_StartExtHeatSetPoint != 0)
                {
                    SetParameterValue(0, 0, m_StartExtHeatSetPoint);
                }
                if (m_StartExtHeatEsSetPoint != 0)
                {
                    SetParameterValue(1, 0, m_StartExtHeatEsSetPoint);
                }
                if (m_StartExtCoolSetPoint != 0)
                {
                    SetParameterValue(2, 0, m_StartExtCoolSetPoint);
                }
                if (m_StartExtCoolEsSetPoint != 0)
                {
                    SetParameterValue(3, 0, m_StartExtCoolEsSetPoint);
                }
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
        /// Resolves ids at this point. Disable-fx ids absent from the dictionary, or not
        /// implementing IFunctionEventInterface, stay registered but never deliver events; a
        /// missing energy-save watch id turns that feature off.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> ExtHeatFxEntry in m_ExtDisableHeatFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(ExtHeatFxEntry.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtHeatFxEntry.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtHeatFxEntry.Key];
                        ThisAskedForEvents.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableHeatFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> ExtCoolFxEntry in m_ExtDisableCoolFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(ExtCoolFxEntry.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtCoolFxEntry.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtCoolFxEntry.Key];
                        ThisAskedForEvents.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableCoolFxEvent);
                    }
                }
            }
            // Clearing the used flag for a missing id also keeps UnsubscribeFromFxFlagEvents and
            // GetFunctionConfig from using that id.
            if (m_HeatEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_HeatEsTimeWatchId) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId];
                        ThisAskedForEvents.m_FxChangedEvent += new FunctionFlagChangedHandler(HeatEsWatchFxEvent);
                    }
                }
                else
                {
                    m_HeatEsTimeUsed = false;
                }
            }
            if (m_CoolEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_CoolEsTimeWatchId) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId];
                        ThisAskedForEvents.m_FxChangedEvent += new FunctionFlagChangedHandler(CoolEsWatchFxEvent);
                    }
                }
                else
                {
                    m_CoolEsTimeUsed = false;
                }
            }
        }

        /// <summary>
        /// Removing a newly built delegate works because delegates with the same target and method
        /// compare equal. The watch lookups index directly and rely on SubscribeToFxFlagEvents
        /// having cleared the used flag for ids it could not find.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> ExtHeatFxEntry in m_ExtDisableHeatFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(ExtHeatFxEntry.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtHeatFxEntry.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtHeatFxEntry.Key];
                        ThisAskedForEvents.m_FxChangedEvent -= new FunctionFlagChangedHandler(ExtDisableHeatFxEvent);
                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> ExtCoolFxEntry in m_ExtDisableCoolFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(ExtCoolFxEntry.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtCoolFxEntry.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[ExtCoolFxEntry.Key];
                        ThisAskedForEvents.m_FxChangedEvent -= new FunctionFlagChangedHandler(ExtDisableCoolFxEvent);
                    }
                }
            }
            if (m_HeatEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
                {
                    IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId];
                    ThisAskedForEvents.m_FxChangedEvent -= new FunctionFlagChangedHandler(HeatEsWatchFxEvent);
                }
            }
            if (m_CoolEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
                {
                    IFunctionEventInterface ThisAskedForEvents = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId];
                    ThisAskedForEvents.m_FxChangedEvent -= new FunctionFlagChangedHandler(CoolEsWatchFxEvent);
                }
            }
        }

        /// <summary>
        /// Sub-signal 0, the only one this class raises, carries the combined heat-or-cool output
        /// state; with no subscribers the args are not touched.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, Boolean NewState)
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
        /// Order matters. The sync function runs first so the register positions read below belong
        /// to this scan. Then one receive word is taken, the PID step runs only on the scan that
        /// committed a valid frame, and the outputs are rewritten. The on/off flag and LED bit
        /// follow the outputs, and finally one transmit register is prepared and one of its bits is
        /// sent. Any exception stops all later scans through the error state.
        /// </summary>
        public void FunctionMain()
        {
            try
            {
                // Set first, so other calls during this scan are skipped even if the scan throws.
                m_HaveIRunThisScan = true;
                GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId].RunFunctionIfNotRunThisScan();        // Run sync part first!
                GetNewDataLinkRxWordIfNeeded();
                // While the display is lost, the one-second handler owns the heat outputs, so the
                // setpoint logic, the PID step and the output writes are all skipped, and cool
                // outputs are not written either.
                if (m_DisplayInputLost == false)
                {
                    // Scaled by 8 before comparison with m_TempFullRange_Reg, so a setpoint of 215
                    // becomes 1720. GetCurrentSetPoint also applies the command word bits on every
                    // scan, not only after a new frame.
                    m_CurrUsedSetPoint = (ushort)((GetCurrentSetPoint()) * 8);
                    // Set only when a frame is committed, so the PID advances once per valid frame
                    // and its counters count frames, not scans.
                    if (m_MakePidRegulation == true)
                    {
                        MakePidCalculation(m_TempFullRange_Reg, m_CurrUsedSetPoint);
                        m_MakePidRegulation = false;
                    }
                    // The disable handlers force the outputs off; skipping the write here keeps
                    // them off rather than re-applying m_HeatOutState.
                    if (m_HeatExtDisabled == false)
                    {
                        SetHeatOutputs(m_HeatOutState);
                    }
                    if (m_CoolExtDisabled == false)
                    {
                        SetCoolOutputs(m_CoolOutState);
                    }
                }
                // The virtual output is on when either heat or cool wants on; the event and the
                // LED bit in the status word change only on a transition.
                if ((m_HeatOutState == true) || (m_CoolOutState == true))
                {
                    if (m_CurrentOutputState == false)
                    {
                        m_CurrentOutputState = true;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                        SetLEDState(m_CurrentOutputState);
                    }
                }
                else
                {
                    if (m_CurrentOutputState == true)
                    {
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                        SetLEDState(m_CurrentOutputState);
                    }
                }
                // The first scan always publishes the state once, even without a transition, so
                // subscribers start in step.
                if (m_FirstScan == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }
                // UpdateDataLinkTxWordIfNeeded may replace m_CurrTxRegValue before
                // SetDataLinkOutState emits the bit at the current index, so the sent bit always
                // comes from the latest register value.
                UpdateDataLinkTxWordIfNeeded();
                SetDataLinkOutState();
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Does nothing for this class; its scans go through UpdateFunctionsEvent.
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            
        }

        /// <summary>
        /// Must be called between scans, or UpdateFunctionsEvent skips FunctionMain from then on.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
            
        }

        /// <summary>
        /// Turns master states into command bits ORed into m_UserCommandWord_Reg, which
        /// GetCurrentSetPoint applies on following scans until the next committed frame replaces
        /// the register; the next command word from the display is discarded once. States 0 and 1
        /// switch the active regulation off or on, choosing cooling if it is on and heating
        /// otherwise. States 2 and 3 switch energy save on or off, heating first, then cooling.
        /// Other states change nothing.
        /// </summary>
        public void RunMasterOverrideFunction(uint MasterState)
        {
            if (MasterState == 0)
            {
                if (m_CoolRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_COOL_OFF;
                }
                else
                {
                    m_UserCommandWord_Reg |= SET_HEAT_OFF;
                }
                m_SkipUsedCommandWordNextTime = true;
            }
            else if (MasterState == 1)
            {
                if (m_CoolRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_COOL_ON;
                }
                else
                {
                    m_UserCommandWord_Reg |= SET_HEAT_ON;
                }
                m_SkipUsedCommandWordNextTime = true;
            }
            else if (MasterState == 2)
            {
                if (m_HeatRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_HEAT_ES_ON;
                }
                else if (m_CoolRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_COOL_ES_ON;
                }
                // With neither heat nor cool regulating, no bit is set, but the next display
                // command word is still skipped.
                m_SkipUsedCommandWordNextTime = true;
            }
            else if (MasterState == 3)
            {
                if (m_HeatRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_HEAT_ES_OFF;
                }
                else if (m_CoolRegulatingOn == true)
                {
                    m_UserCommandWord_Reg |= SET_COOL_ES_OFF;
                }
                m_SkipUsedCommandWordNextTime = true;
            }
        }

        public void DisableMasterOverride()
        {
            
        }

        /// <summary>
        /// Example: id 12 gives "ID: 12 :: Function Type: Temperature Display Function" followed by
        /// CRLF.
        /// </summary>
        public string GetFunctionName()
        {
            return string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// Both data link channels must be set before this call. A null one throws on its address
        /// call, and the catch marks the function as in error and returns only the name and an
        /// error line. Energy-save watch lines appear only for watches that resolved in
        /// SubscribeToFxFlagEvents.
        /// </summary>
        public string GetFunctionConfig()
        {
            string FxConfigString = "";
            try
            {
                FxConfigString = GetFunctionName();
                if (m_IsThisFunctionInErrorState == true)
                {
                    FxConfigString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    FxConfigString += "DataLinkSync Function Used: " + m_DataLinkSyncFxId + "\r\n";
                    FxConfigString += "DataLink Channel In: " + m_DataLinkChannelIn.GetChannelAddressAsString() + "\r\n";
                    if (m_HeatEsTimeUsed == true)
                    {
                        FxConfigString += "Heat Energy Save Watch Fx Id: " + m_HeatEsTimeWatchId;
                        if (m_HeatEsTimeInverted == true)
                        {
                            FxConfigString += " + INV";
                        }
                        FxConfigString += "\r\n";
                    }
                    if (m_CoolEsTimeUsed == true)
                    {
                        FxConfigString += "Cool Energy Save Watch Fx Id: " + m_CoolEsTimeWatchId;
                        if (m_CoolEsTimeInverted == true)
                        {
                            FxConfigString += " + INV";
                        }
                        FxConfigString += "\r\n";
                    }
                    FxConfigString += "DataLink Channel Out: " + m_DataLinkChannelOut.GetChannelAddressAsString() + "\r\n";
                    if (m_CurrentOutputState == true)
                    {
                        FxConfigString += "Current Function state: - On! \r\n";
                    }
                    else
                    {
                        FxConfigString += "Current Function state: - Off! \r\n";
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                FxConfigString = GetFunctionName();
                FxConfigString += "Function State: Error/Disabled \r\n";
            }
            return FxConfigString;
        }

        /// <summary>
        /// Format is the id, two zero fields and the on/off state; id 12 while on gives
        /// "12,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            string TosString = "";
            TosString += m_FunctionID.ToString();
            TosString += ",0,0,";

            if (m_CurrentOutputState == true)
            {
                TosString += "1;";
            }
            else
            {
                TosString += "0;";
            }

            return TosString;
        }

        /// <summary>
        /// Returns the setpoints last committed from a valid display frame, not values written
        /// through SetParameterValue; an unknown number gives 0.
        /// </summary>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int ReturnValue = 0;
            switch (ParamNr)
            {
                case 0:
                    ReturnValue = m_CurrHeatSetpoint_Reg;
                    break;
                case 1:
                    ReturnValue = m_CurrHeatEsSetpoint_Reg;
                    break;
                case 2:
                    ReturnValue = m_CurrCoolSetpoint_Reg;
                    break;
                case 3:
                    ReturnValue = m_CurrCoolEsSetpoint_Reg;
                    break;
                default:
                    ReturnValue = 0;
                    break;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Accepts parameters 0 to 3 as requested heat, heat energy-save, cool and cool energy-save
        /// setpoints. After rounding, a value outside its min/max limits, or for a side the
        /// operation mode lacks, is dropped and the method still returns true; only an unknown
        /// parameter number returns false. Accepted values are only queued, and
        /// UpdateDataLinkTxWordIfNeeded sends them to the display.
        /// </summary>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            bool ReturnResult = true;
            // Round value to nearest multiple of 5
            if ((NewValue % 5) != 0)
            {
                // Remainder 3 or 4 rounds up, so 213 gives 213 + 2 = 215, while 212 drops its
                // remainder of 2 and gives 210.
                if ((NewValue % 5) > 2)
                {
                    NewValue += 5 - (NewValue % 5);
                }
                else
                {
                    NewValue -= (NewValue % 5);
                }
            }
            switch (ParamNr)
            {
                case 0:
                    // Heat setpoints are refused in mode 2, which is cooling only.
                    if (m_OperationMode != 2)
                    {
                        // Compared after the ushort cast, so the limits must be set before any
                        // value can pass; with both limits still 0, only 0 passes.
                        if (((ushort)NewValue >= m_MinHeatSetpoint_Reg) && ((ushort)NewValue <= m_MaxHeatSetpoint_Reg))
                        {
                            m_NewTsHeatSetpoint = (ushort)NewValue;
                            m_ExtHeatSetPointReceived = true;
                        }
                    }
                    break;
                case 1:
                    if (m_OperationMode != 2)
                    {
                        if (((ushort)NewValue >= m_MinHeatEsSetpoint_Reg) && ((ushort)NewValue <= m_MaxHeatEsSetpoint_Reg))
                        {
                            m_NewTsHeatEsSetpoint = (ushort)NewValue;
                            m_ExtHeatEsSetPointReceived = true;
                        }
                    }
                    break;
                case 2:
                    // Cool setpoints are refused in the heating-only modes 0 and 1.
                    if ((m_OperationMode != 0) && (m_OperationMode != 1))
                    {
                        if (((ushort)NewValue >= m_MinCoolSetpoint_Reg) && ((ushort)NewValue <= m_MaxCoolSetpoint_Reg))
                        {
                            m_NewTsCoolSetpoint = (ushort)NewValue;
                            m_ExtCoolSetPointReceived = true;
                        }
                    }
                    break;
                case 3:
                    if ((m_OperationMode != 0) && (m_OperationMode != 1))
                    {
                        if (((ushort)NewValue >= m_MinCoolEsSetpoint_Reg) && ((ushort)NewValue <= m_MaxCoolEsSetpoint_Reg))
                        {
                            m_NewTsCoolEsSetpoint = (ushort)NewValue;
                            m_ExtCoolEsSetPointReceived = true;
                        }
                    }
                    break;
                default:
                    ReturnResult = false;
                    break;
            }
            return ReturnResult;
        }

        /// <summary>
        /// Only virtual output 0 exists; in the error state it reads false whatever the outputs
        /// are.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            var ReturnValue = false;
            if (m_IsThisFunctionInErrorState == false)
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
            return ReturnValue;
        }

        /// <summary>
        /// Inputs 0 and 1 store the heat and cool disable requests; any other number clears both
        /// and returns false.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            if (InputNr == 0)
            {
                m_CurrentTsHeatDisableInput = NewState;
                return true;
            }
            else if (InputNr == 1)
            {
                m_CurrentTsCoolDisableInput = NewState;
                return true;
            }
            else
            {
                m_CurrentTsHeatDisableInput = false;
                m_CurrentTsCoolDisableInput = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the committed room temperature analink register whatever FunctionValue is.
        /// </summary>
        public int GetFunctionValues(uint FunctionValue)
        {
            return m_TempAnalink_Reg;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        /// <summary>
        /// Stores the outdoor analink value; it goes out the next time transmit register 8 comes
        /// round.
        /// </summary>
        private void OutdoorTempEvent(AnalinkEventArgs Args)
        {
            m_OutDoorTempAnalink_Reg = Args.m_AnalinkValue;
        }

        /// <summary>
        /// Counter logic shared with the heat fx inputs. Each disabling edge adds one; each
        /// releasing edge subtracts one, stopping at 0, and heating is re-enabled only at 0. With
        /// two inputs active the counter is 2, so releasing one leaves heat disabled. On the first
        /// disabling edge the outputs are forced off at once instead of waiting for the next scan.
        /// </summary>
        private void ExtDisableHeatEvent(DigitalEventArgs Args)
        {
            // With inversion, a false channel state is the disabling one.
            if (m_ExtDisableHeatInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                if (Args.m_ChannelState == false)
                {
                    if (m_HeatExtDisabled == false)
                    {
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                        m_HeatExtDisabled = true;
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                    }
                    // Counted even when heat is already disabled, so every active input must
                    // release before heat returns.
                    m_ExtDisableHeatCounter++;
                }
                else
                {
                    if (m_ExtDisableHeatCounter > 0)
                    {
                        m_ExtDisableHeatCounter--;
                    }
                    if (m_ExtDisableHeatCounter == 0)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~HEAT_DISABLED;
                        m_HeatExtDisabled = false;
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    if (m_HeatExtDisabled == false)
                    {
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                        m_HeatExtDisabled = true;
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                    }
                    m_ExtDisableHeatCounter++;
                }
                else
                {
                    if (m_ExtDisableHeatCounter > 0)
                    {
                        m_ExtDisableHeatCounter--;
                    }
                    if (m_ExtDisableHeatCounter == 0)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~HEAT_DISABLED;
                        m_HeatExtDisabled = false;
                    }
                }

            }
        }

        /// <summary>
        /// Uses the same counter as the digital inputs, so channels and function flags together
        /// decide heat disable; events on other sub-signals of the source function are ignored.
        /// </summary>
        private void ExtDisableHeatFxEvent(FxFlagEventArgs Args)
        {
            if (m_ExtDisableHeatFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_ExtDisableHeatFxInputs[Args.FxId].Inverted == true)
                {
                    if (Args.SignalState == false)
                    {
                        if (m_HeatExtDisabled == false)
                        {
                            m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                            m_HeatExtDisabled = true;
                            m_HeatOutState = false;
                            SetHeatOutputs(m_HeatOutState);
                        }
                        m_ExtDisableHeatCounter++;
                    }
                    else
                    {
                        if (m_ExtDisableHeatCounter > 0)
                        {
                            m_ExtDisableHeatCounter--;
                        }
                        if (m_ExtDisableHeatCounter == 0)
                        {
                            m_MasterOutputStatus_Reg &= (ushort)~HEAT_DISABLED;
                            m_HeatExtDisabled = false;
                        }
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        if (m_HeatExtDisabled == false)
                        {
                            m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                            m_HeatExtDisabled = true;
                            m_HeatOutState = false;
                            SetHeatOutputs(m_HeatOutState);
                        }
                        m_ExtDisableHeatCounter++;
                    }
                    else
                    {
                        if (m_ExtDisableHeatCounter > 0)
                        {
                            m_ExtDisableHeatCounter--;
                        }
                        if (m_ExtDisableHeatCounter == 0)
                        {
                            m_MasterOutputStatus_Reg &= (ushort)~HEAT_DISABLED;
                            m_HeatExtDisabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cooling version of ExtDisableHeatEvent, using COOL_DISABLED and m_ExtDisableCoolCounter.
        /// </summary>
        private void ExtDisableCoolEvent(DigitalEventArgs Args)
        {
            if (m_ExtDisableCoolInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                if (Args.m_ChannelState == false)
                {
                    if (m_CoolExtDisabled == false)
                    {
                        m_MasterOutputStatus_Reg |= COOL_DISABLED;
                        m_CoolExtDisabled = true;
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                    }
                    m_ExtDisableCoolCounter++;
                }
                else
                {
                    if (m_ExtDisableCoolCounter > 0)
                    {
                        m_ExtDisableCoolCounter--;
                    }
                    if (m_ExtDisableCoolCounter == 0)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~COOL_DISABLED;
                        m_CoolExtDisabled = false;
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    if (m_CoolExtDisabled == false)
                    {
                        m_MasterOutputStatus_Reg |= COOL_DISABLED;
                        m_CoolExtDisabled = true;
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                    }
                    m_ExtDisableCoolCounter++;
                }
                else
                {
                    if (m_ExtDisableCoolCounter > 0)
                    {
                        m_ExtDisableCoolCounter--;
                    }
                    if (m_ExtDisableCoolCounter == 0)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~COOL_DISABLED;
                        m_CoolExtDisabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Cooling version of ExtDisableHeatFxEvent, sharing m_ExtDisableCoolCounter with the
        /// digital cool inputs.
        /// </summary>
        private void ExtDisableCoolFxEvent(FxFlagEventArgs Args)
        {
            if (m_ExtDisableCoolFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_ExtDisableCoolFxInputs[Args.FxId].Inverted == true)
                {
                    if (Args.SignalState == false)
                    {
                        if (m_CoolExtDisabled == false)
                        {
                            m_MasterOutputStatus_Reg |= COOL_DISABLED;
                            m_CoolExtDisabled = true;
                            m_CoolOutState = false;
                            SetCoolOutputs(m_CoolOutState);
                        }
                        m_ExtDisableCoolCounter++;
                    }
                    else
                    {
                        if (m_ExtDisableCoolCounter > 0)
                        {
                            m_ExtDisableCoolCounter--;
                        }
                        if (m_ExtDisableCoolCounter == 0)
                        {
                            m_MasterOutputStatus_Reg &= (ushort)~COOL_DISABLED;
                            m_CoolExtDisabled = false;
                        }
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        if (m_CoolExtDisabled == false)
                        {
                            m_MasterOutputStatus_Reg |= COOL_DISABLED;
                            m_CoolExtDisabled = true;
                            m_CoolOutState = false;
                            SetCoolOutputs(m_CoolOutState);
                        }
                        m_ExtDisableCoolCounter++;
                    }
                    else
                    {
                        if (m_ExtDisableCoolCounter > 0)
                        {
                            m_ExtDisableCoolCounter--;
                        }
                        if (m_ExtDisableCoolCounter == 0)
                        {
                            m_MasterOutputStatus_Reg &= (ushort)~COOL_DISABLED;
                            m_CoolExtDisabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the watch function's flag on any sub-signal: true switches heat energy save on,
        /// or off when inverted. The status bit and regulating flag change only on a transition,
        /// and GetCurrentSetPoint then picks the energy-save heat setpoint.
        /// </summary>
        private void HeatEsWatchFxEvent(FxFlagEventArgs Args)
        {
            if (Args.SignalState == true)
            {
                if (m_HeatEsTimeInverted == true)
                {
                    if (m_HeatEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~ES_HEAT_ON;
                        m_HeatEsRegulatingOn = false;
                    }
                }
                else
                {
                    if (m_HeatEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= ES_HEAT_ON;
                        m_HeatEsRegulatingOn = true;
                    }
                }
            }
            else
            {
                if (m_HeatEsTimeInverted == true)
                {
                    if (m_HeatEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= ES_HEAT_ON;
                        m_HeatEsRegulatingOn = true;
                    }
                }
                else
                {
                    if (m_HeatEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~ES_HEAT_ON;
                        m_HeatEsRegulatingOn = false;
                    }
                }
            }
        }

        /// <summary>
        /// Cooling version, driving ES_COOL_ON and the energy-save cool setpoint.
        /// </summary>
        private void CoolEsWatchFxEvent(FxFlagEventArgs Args)
        {
            if (Args.SignalState == true)
            {
                if (m_CoolEsTimeInverted == true)
                {
                    if (m_CoolEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~ES_COOL_ON;
                        m_CoolEsRegulatingOn = false;
                    }
                }
                else
                {
                    if (m_CoolEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= ES_COOL_ON;
                        m_CoolEsRegulatingOn = true;
                    }
                }
            }
            else
            {
                if (m_CoolEsTimeInverted == true)
                {
                    if (m_CoolEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= ES_COOL_ON;
                        m_CoolEsRegulatingOn = true;
                    }
                }
                else
                {
                    if (m_CoolEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)~ES_COOL_ON;
                        m_CoolEsRegulatingOn = false;
                    }
                }
            }

        }

        /// <summary>
        /// Runs on each m_SecondEvent tick while the display is lost and gives a fixed duty cycle.
        /// Heat stays off while the off count is at most 100 minus the on cycle, then on for the on
        /// cycle. With an on cycle of 30, the off count runs from 0 to 70, giving 71 off ticks,
        /// then 30 on ticks, after which both counts reset for a 101-tick period.
        /// </summary>
        private void DispLostCycleTimerEvent()
        {
            if (m_DisplayLostHeatOffCount <= ((100) - m_DisplayLostHeatOnCycle))
            {
                // Outputs are written only when m_HeatOutState changes, not on every tick.
                if (m_HeatOutState == true)
                {
                    m_HeatOutState = false;
                    SetHeatOutputs(m_HeatOutState);
                }
                m_DisplayLostHeatOffCount++;
            }
            else
            {
                if (m_HeatOutState == false)
                {
                    m_HeatOutState = true;
                    SetHeatOutputs(m_HeatOutState);
                }
                m_DisplayLostHeatOnCount++;
                if (m_DisplayLostHeatOnCount >= m_DisplayLostHeatOnCycle)
                {
                    m_DisplayLostHeatOffCount = 0;
                    m_DisplayLostHeatOnCount = 0;
                }
            }
        }

        /// <summary>
        /// Takes one word per scan when the sync function reports a new receive value, storing it
        /// in the buffer chosen by the low three bits of the current receive register: 0 to 5 hold
        /// setpoints and temperatures, 6 the command word, 7 the checksum. Buffers reach the
        /// working registers only after register 7 validates the whole frame, so a partial or
        /// corrupt frame never changes setpoints or commands.
        /// </summary>
        public void GetNewDataLinkRxWordIfNeeded()
        {
            ushort TempResult = 0;
            try
            {
                if (m_DataLinkChannelIn != null)
                {
                    m_DataLinkChannelIn.RetrieveNewChannelState();
                    if (((IDataLinkProtocol)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId]).GetNewDataLinkRxDataValues() == true)
                    {
                        switch (((IDataLinkProtocol)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId]).GetDataLinkCurrentRxRegister() & 0x07)
                        {
                            case 0x00:
                                m_HeatSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x01:
                                m_CurrHeatEsSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x02:
                                m_CurrCoolSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x03:
                                m_CurrCoolEsSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x04:
                                m_TempFullRange_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x05:
                                m_TempAnalink_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                break;
                            case 0x06:
                                // After a master override, one command word is thrown away and the
                                // buffer keeps its previous value.
                                if (m_SkipUsedCommandWordNextTime == true)
                                {
                                    m_SkipUsedCommandWordNextTime = false;
                                }
                                else
                                {
                                    m_UserCommandWord_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                }
                                break;
                            case 0x07:
                                m_UnitChecksum_Reg = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                                // The frame is valid when the eight words sum to 0 modulo 65536.
                                // Buffers summing to 0x1234 need checksum 0xEDCC, since 0x1234 +
                                // 0xEDCC = 0x10000, which wraps to 0. A checksum of 0 is refused,
                                // so an all-zero frame does not count as valid.
                                TempResult = (ushort)(m_HeatSetpoint_Buffer + m_CurrHeatEsSetpoint_Buffer
                                    + m_CurrCoolSetpoint_Buffer + m_CurrCoolEsSetpoint_Buffer
                                    + m_TempFullRange_Buffer + m_TempAnalink_Buffer + m_UserCommandWord_Buffer + m_UnitChecksum_Reg);
                                if ((TempResult == 0) && (m_UnitChecksum_Reg != 0))
                                {
                                    // Changed setpoints are queued to ToolConfigChanger under the
                                    // same parameter numbers that GetParameterValue uses, before
                                    // the registers are overwritten, so the comparison sees the
                                    // old values.
                                    if (m_HeatSetpoint_Buffer != m_CurrHeatSetpoint_Reg)
                                    {
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 0, 0, m_HeatSetpoint_Buffer, "");
                                    }
                                    if (m_CurrHeatEsSetpoint_Buffer != m_CurrHeatEsSetpoint_Reg)
                                    {
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, 0, m_CurrHeatEsSetpoint_Buffer, "");
                                    }
                                    if (m_CurrCoolSetpoint_Buffer != m_CurrCoolSetpoint_Reg)
                                    {
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 2, 0, m_CurrCoolSetpoint_Buffer, "");
                                    }
                                    if (m_CurrCoolEsSetpoint_Buffer != m_CurrCoolEsSetpoint_Reg)
                                    {
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 3, 0, m_CurrCoolEsSetpoint_Buffer, "");
                                    }
                                    m_CurrHeatSetpoint_Reg = m_HeatSetpoint_Buffer;
                                    m_CurrHeatEsSetpoint_Reg = m_CurrHeatEsSetpoint_Buffer;
                                    m_CurrCoolSetpoint_Reg = m_CurrCoolSetpoint_Buffer;
                                    m_CurrCoolEsSetpoint_Reg = m_CurrCoolEsSetpoint_Buffer;
                                    m_TempFullRange_Reg = m_TempFullRange_Buffer;
                                    m_TempAnalink_Reg = m_TempAnalink_Buffer;
                                    m_UserCommandWord_Reg = m_UserCommandWord_Buffer;
                                    // A good frame ends any lost-display fallback and allows one
                                    // PID step in FunctionMain.
                                    StopDispLostCycleTimer();
                                    m_MakePidRegulation = true;
                                }
                                else
                                {
                                    // A bad frame counts toward the lost-display limit and blocks
                                    // the PID step.
                                    StartDispLostCycleTimer();
                                    m_MakePidRegulation = false;
                                }
                                break;
                            default:
                                m_MakePidRegulation = true;
                                break;
                        }
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Prepares the next transmit register when the sync function says a new one starts, chosen
        /// by the low four bits of the current transmit register. Registers 0 to 14 add their value
        /// to m_MasterChecksum_Reg, with register 0 restarting the sum. Register 15 sends the two's
        /// complement, so the display's sum over all 16 is 0; a sum of 0x1234 sends ~0x1234 + 1 =
        /// 0xEDCC.
        /// </summary>
        public void UpdateDataLinkTxWordIfNeeded()
        {
            try
            {
                if (((IDataLinkProtocol)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId]).SetupNewTxRegisterValues() == true)
                {
                    switch (((IDataLinkProtocol)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId]).GetDataLinkCurrentTxRegister() & 0x0F)
                    {
                        case 0x00:
                            // A pending external heat setpoint is sent in place of the min limit,
                            // with EXT_HEAT_SPT raised in the status word. The original min is
                            // saved only once, because the flag check stops a later pass from
                            // saving the replaced value. When the display answers with
                            // EXT_HEAT_SPT_SET in its command word, the min is restored and the
                            // request closes. Example: with min 150 and request 215, this register
                            // sends 215 until the acknowledgement, then 150 again.
                            if (m_ExtHeatSetPointReceived == true)
                            {
                                // A request of 0, or one equal to the committed setpoint, is not
                                // sent but stays pending until acknowledged.
                                if ((m_NewTsHeatSetpoint != 0) && (m_NewTsHeatSetpoint != m_CurrHeatSetpoint_Reg))
                                {
                                    if ((m_MasterOutputStatus_Reg & EXT_HEAT_SPT) != (EXT_HEAT_SPT))
                                    {
                                        m_TempMinHeatSetPoint = m_MinHeatSetpoint_Reg;
                                        m_MinHeatSetpoint_Reg = m_NewTsHeatSetpoint;
                                        m_MasterOutputStatus_Reg |= EXT_HEAT_SPT;
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_HEAT_SPT_SET) == (EXT_HEAT_SPT_SET))
                                {
                                    m_MinHeatSetpoint_Reg = m_TempMinHeatSetPoint;
                                    m_MasterOutputStatus_Reg &= ((ushort)(~EXT_HEAT_SPT));
                                    m_ExtHeatSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinHeatSetpoint_Reg;
                            // Assigned rather than added, so each frame's checksum starts fresh at
                            // register 0.
                            m_MasterChecksum_Reg = m_MinHeatSetpoint_Reg;
                            break;
                        case 0x01:
                            m_CurrTxRegValue = m_MaxHeatSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxHeatSetpoint_Reg;
                            break;
                        case 0x02:
                            // Same request and acknowledgement handshake for the energy-save heat
                            // setpoint, using EXT_HEAT_ES_SPT and EXT_HEAT_ES_SPT_SET.
                            if (m_ExtHeatEsSetPointReceived == true)
                            {
                                if ((m_NewTsHeatEsSetpoint != 0) && (m_NewTsHeatEsSetpoint != m_CurrHeatEsSetpoint_Reg))
                                {
                                    if ((m_MasterOutputStatus_Reg & EXT_HEAT_ES_SPT) != (EXT_HEAT_ES_SPT))
                                    {
                                        m_TempMinHeatEsSetPoint = m_MinHeatEsSetpoint_Reg;
                                        m_MinHeatEsSetpoint_Reg = m_NewTsHeatEsSetpoint;
                                        m_MasterOutputStatus_Reg |= EXT_HEAT_ES_SPT;
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_HEAT_ES_SPT_SET) == (EXT_HEAT_ES_SPT_SET))
                                {
                                    m_MinHeatEsSetpoint_Reg = m_TempMinHeatEsSetPoint;
                                    m_MasterOutputStatus_Reg &= ((ushort)(~EXT_HEAT_ES_SPT));
                                    m_ExtHeatEsSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinHeatEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinHeatEsSetpoint_Reg;
                            break;
                        case 0x03:
                            m_CurrTxRegValue = m_MaxHeatEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxHeatEsSetpoint_Reg;
                            break;
                        case 0x04:
                            // Same handshake for the cool setpoint, using EXT_COOL_SPT and
                            // EXT_COOL_SPT_SET.
                            if (m_ExtCoolSetPointReceived == true)
                            {
                                if ((m_NewTsCoolSetpoint != 0) && (m_NewTsCoolSetpoint != m_CurrCoolSetpoint_Reg))
                                {
                                    if ((m_MasterOutputStatus_Reg & EXT_COOL_SPT) != (EXT_COOL_SPT))
                                    {
                                        m_TempMinCoolSetPoint = m_MinCoolSetpoint_Reg;
                                        m_MinCoolSetpoint_Reg = m_NewTsCoolSetpoint;
                                        m_MasterOutputStatus_Reg |= EXT_COOL_SPT;
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_COOL_SPT_SET) == (EXT_COOL_SPT_SET))
                                {
                                    m_MinCoolSetpoint_Reg = m_TempMinCoolSetPoint;
                                    m_MasterOutputStatus_Reg &= ((ushort)(~EXT_COOL_SPT));
                                    m_ExtCoolSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinCoolSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinCoolSetpoint_Reg;
                            break;
                        case 0x05:
                            m_CurrTxRegValue = m_MaxCoolSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxCoolSetpoint_Reg;
                            break;
                        case 0x06:
                            // Same handshake for the energy-save cool setpoint, using
                            // EXT_COOL_ES_SPT and EXT_COOL_ES_SPT_SET.
                            if (m_ExtCoolEsSetPointReceived == true)
                            {
                                if ((m_NewTsCoolEsSetpoint != 0) && (m_NewTsCoolEsSetpoint != m_CurrCoolEsSetpoint_Reg))
                                {
                                    if ((m_MasterOutputStatus_Reg & EXT_COOL_ES_SPT) != (EXT_COOL_ES_SPT))
                                    {
                                        m_TempMinCoolEsSetPoint = m_MinCoolEsSetpoint_Reg;
                                        m_MinCoolEsSetpoint_Reg = m_NewTsCoolEsSetpoint;
                                        m_MasterOutputStatus_Reg |= EXT_COOL_ES_SPT;
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_COOL_ES_SPT_SET) == (EXT_COOL_ES_SPT_SET))
                                {
                                    m_MinCoolEsSetpoint_Reg = m_TempMinCoolEsSetPoint;
                                    m_MasterOutputStatus_Reg &= ((ushort)(~EXT_COOL_ES_SPT));
                                    m_ExtCoolEsSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinCoolEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinCoolEsSetpoint_Reg;
                            break;
                        case 0x07:
                            m_CurrTxRegValue = m_MaxCoolEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxCoolEsSetpoint_Reg;
                            break;
                        case 0x08:
                            m_CurrTxRegValue = m_OutDoorTempAnalink_Reg;
                            m_MasterChecksum_Reg += m_OutDoorTempAnalink_Reg;
                            break;
                        case 0x09:
                            // Status word carrying the mode, energy-save, LED, disable, on/off,
                            // external-setpoint and anti-freeze flags set throughout this class.
                            m_CurrTxRegValue = m_MasterOutputStatus_Reg;
                            m_MasterChecksum_Reg += m_MasterOutputStatus_Reg;
                            break;
                        case 0x0A:
                            // Fixed words in registers 10 and 14 still count toward the checksum.
                            m_CurrTxRegValue = m_DummyWord1_Reg;
                            m_MasterChecksum_Reg += m_DummyWord1_Reg;
                            break;
                        case 0x0B:
                            // The time and date words are sent and summed as they stand in their
                            // fields.
                            m_CurrTxRegValue = m_HourMinuteBCD_Reg;
                            m_MasterChecksum_Reg += m_HourMinuteBCD_Reg;
                            break;
                        case 0x0C:
                            m_CurrTxRegValue = m_MonthDayBCD_Reg;
                            m_MasterChecksum_Reg += m_MonthDayBCD_Reg;
                            break;
                        case 0x0D:
                            m_CurrTxRegValue = m_YearBCD_Reg;
                            m_MasterChecksum_Reg += m_YearBCD_Reg;
                            break;
                        case 0x0E:
                            m_CurrTxRegValue = m_DummyWord2_Reg;
                            m_MasterChecksum_Reg += m_DummyWord2_Reg;
                            break;
                        case 0x0F:
                            // Two's complement of the running sum; the sum is then cleared for the
                            // next frame.
                            m_CurrTxRegValue = (ushort)(~m_MasterChecksum_Reg + 1);
                            m_MasterChecksum_Reg = 0;
                            break;
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Sends one bit of m_CurrTxRegValue per call, most significant first, and wraps the index
        /// after bit 15. Example: 0xA000 sends true, false, true, then thirteen falses.
        /// </summary>
        public void SetDataLinkOutState()
        {
            try
            {
                if (m_DataLinkChannelOut != null)
                {
                    if ((m_CurrTxRegValue & m_TxBitArray[m_TxBitArrayIndex]) == m_TxBitArray[m_TxBitArrayIndex])
                    {
                        m_DataLinkChannelOut.SetNewChannelState(true);
                    }
                    else
                    {
                        m_DataLinkChannelOut.SetNewChannelState(false);
                    }

                    if (m_TxBitArrayIndex >= 15)
                    {
                        m_TxBitArrayIndex = 0;
                    }
                    else
                    {
                        m_TxBitArrayIndex++;
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }
        
        /// <summary>
        /// Counts bad frames, and at the tenth subscribes the fallback duty cycle to the one-second
        /// event and marks the display lost. Capping the count at 10 stops it from growing, and the
        /// lost flag stops the handler from being added twice. Does nothing when no on cycle was
        /// configured.
        /// </summary>
        private void StartDispLostCycleTimer()
        {
            if (m_DisplayLostHeatOnCycle != 0)
            {
                m_DisplayConnectionErrorCount++;
                if (m_DisplayConnectionErrorCount >= 10)
                {
                    if (m_DisplayInputLost == false)
                    {
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new OneSecondPastHandler(DispLostCycleTimerEvent);
                        m_DisplayInputLost = true;
                    }
                    m_DisplayConnectionErrorCount = 10;
                }
            }
        }

        /// <summary>
        /// Undoes StartDispLostCycleTimer only if the display was lost, and resets the counts so
        /// the next loss starts from the off phase.
        /// </summary>
        private void StopDispLostCycleTimer()
        {
            if (m_DisplayInputLost == true)
            {
                m_DisplayConnectionErrorCount = 0;
                m_DisplayLostHeatOffCount = 0;
                m_DisplayLostHeatOnCount = 0;
                GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= new OneSecondPastHandler(DispLostCycleTimerEvent);
                m_DisplayInputLost = false;
            }
        }


        /// <summary>
        /// Only sets the ANTI_FREEZE_ON_OFF status bit sent to the display; the heating decision
        /// itself is made in MakePidCalculation.
        /// </summary>
        private void SetAntiFreezeState(Boolean AntiFreezeOn)
        {
            if (AntiFreezeOn == true)
            {
                m_MasterOutputStatus_Reg |= ANTI_FREEZE_ON_OFF;
            }
            else
            {
                m_MasterOutputStatus_Reg &= (ushort)~ANTI_FREEZE_ON_OFF;
            }
        }

        /// <summary>
        /// Applies the command word on every call, in the order heat off, heat on, heat ES off,
        /// heat ES on, then the same four for cooling. When both bits of a pair are set, the on bit
        /// wins because it is checked later. Heat on is refused while heat is externally disabled.
        /// Heating then takes priority over cooling, and an active energy-save mode swaps in its
        /// setpoint; with neither regulating, the result is 0.
        /// </summary>
        private ushort GetCurrentSetPoint()
        {
            ushort CurrentSetPoint = 0;
            if ((m_UserCommandWord_Reg & SET_HEAT_OFF) == SET_HEAT_OFF)
            {
                m_HeatRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)~HEAT_ON_OFF;
            }
            if ((m_UserCommandWord_Reg & SET_HEAT_ON) == SET_HEAT_ON)
            {
                if (m_HeatExtDisabled == false)
                {
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                }
            }
            if ((m_UserCommandWord_Reg & SET_HEAT_ES_OFF) == SET_HEAT_ES_OFF)
            {
                m_HeatEsRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)~ES_HEAT_ON;
            }
            if ((m_UserCommandWord_Reg & SET_HEAT_ES_ON) == SET_HEAT_ES_ON)
            {
                m_HeatEsRegulatingOn = true;
                m_MasterOutputStatus_Reg |= ES_HEAT_ON;
            }
            if ((m_UserCommandWord_Reg & SET_COOL_OFF) == SET_COOL_OFF)
            {
                m_CoolRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)~COOL_ON_OFF;
            }
            if ((m_UserCommandWord_Reg & SET_COOL_ON) == SET_COOL_ON)
            {
                m_CoolRegulatingOn = true;
                m_MasterOutputStatus_Reg |= COOL_ON_OFF;
            }
            if ((m_UserCommandWord_Reg & SET_COOL_ES_OFF) == SET_COOL_ES_OFF)
            {
                m_CoolEsRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)~ES_COOL_ON;
            }
            if ((m_UserCommandWord_Reg & SET_COOL_ES_ON) == SET_COOL_ES_ON)
            {
                m_CoolEsRegulatingOn = true;
                m_MasterOutputStatus_Reg |= ES_COOL_ON;
            }

            // Example: with heat on, energy save on and heat setpoints 215 and 180, the result is
            // 180.
            if (m_HeatRegulatingOn == true)
            {
                CurrentSetPoint = m_CurrHeatSetpoint_Reg;
                if (m_HeatEsRegulatingOn == true)
                {
                    CurrentSetPoint = m_CurrHeatEsSetpoint_Reg;
                }
            }
            else if (m_CoolRegulatingOn == true)
            {
                CurrentSetPoint = m_CurrCoolSetpoint_Reg;
                if (m_CoolEsRegulatingOn == true)
                {
                    CurrentSetPoint = m_CurrCoolEsSetpoint_Reg;
                }
            }
            return CurrentSetPoint;
        }

        /// <summary>
        /// One PID step on values scaled by 8. With setpoint 0 and anti-freeze in use, the target
        /// becomes the anti-freeze temperature times 8. With setpoint 0 and no anti-freeze, nothing
        /// is computed, PidResult stays 0, and heat and cool go off. When any heating is active, a
        /// positive result turns heat on and cool off; otherwise a negative result turns cool on
        /// and heat off.
        /// </summary>
        private void MakePidCalculation(ushort CurrTemp, ushort WantedTemp)
        {
            bool AntiFreezeActive = false;
            short CurrError = 0;
            short ProportionalPart = 0;
            short IntegralPart = 0;
            short DerivativePart = 0;
            short PidResult = 0;

            if ((WantedTemp != 0) || (m_AntiFreezeUsed == true))
            {
                // Cleared on every step, so the status bit is up only while anti-freeze is
                // actually setting the target.
                SetAntiFreezeState(false);
                if (WantedTemp == 0)
                {
                    if (m_AntiFreezeUsed == true)
                    {
                        SetAntiFreezeState(true);
                        WantedTemp = (ushort)(m_AntiFreezeTemp * 8);
                        AntiFreezeActive = true;
                    }
                }
                // Counts from 1 to 20 and restarts. The integral updates on counts 4, 8, 12, 16
                // and 20, and the derivative only on 20; on other counts both parts are 0.
                m_P_I_Part_Counter++;

                // The error is clamped to ±8000, and P = 5 × error is limited to ±20000 in int
                // before it is stored in the short.
                CurrError = (short)(WantedTemp - CurrTemp);
                if (CurrError > 8000)
                {
                    CurrError = 8000;
                }
                else if (CurrError < -8000)
                {
                    CurrError = -8000;
                }

                // Example: target 1720 and measured 1700 give error 20 and P = 100.
                ProportionalPart = (short)Math.Max(-20000, Math.Min(20000, CurrError * 5));

                if ((m_P_I_Part_Counter % 4) == 0)
                {
                    // Accumulates only on every fourth step, then divides by 128 with integer
                    // division and caps at ±39, so an accumulated 300 gives 2.
                    m_AccuError += CurrError;
                    IntegralPart = (short)(m_AccuError / 128);
                    if (IntegralPart > 39)
                    {
                        IntegralPart = 39;
                    }
                    else if (IntegralPart < -39)
                    {
                        IntegralPart = -39;
                    }
                }

                if (m_P_I_Part_Counter == 20)
                {
                    // Measured against the previous step's error, not the error twenty steps
                    // earlier, because m_LastError is updated on every step.
                    DerivativePart = (short)(CurrError - m_LastError);
                    if (DerivativePart > 4000)
                    {
                        DerivativePart = 4000;
                    }
                    else if (DerivativePart < -4000)
                    {
                        DerivativePart = -4000;
                    }
                }
                m_LastError = CurrError;

                // The sum is capped at ±5000, and only its sign decides the outputs below.
                PidResult = (short)(ProportionalPart + IntegralPart + DerivativePart);
                if (PidResult > 5000)
                {
                    PidResult = 5000;
                }
                else if (PidResult < -5000)
                {
                    PidResult = -5000;
                }

                if (m_P_I_Part_Counter >= 20)
                {
                    m_P_I_Part_Counter = 0;
                }
            }

            // The heat branch wins whenever any heating is on. In anti-freeze, the heat outputs
            // are also written here directly, regardless of m_HeatExtDisabled.
            if ((m_HeatRegulatingOn == true) || (m_HeatEsRegulatingOn == true) || (AntiFreezeActive == true))
            {
                if (PidResult > 0)
                {
                    m_HeatOutState = true;
                    m_CoolOutState = false;
                }
                else
                {
                    m_HeatOutState = false;
                }
                if (AntiFreezeActive == true)
                {
                    SetHeatOutputs(m_HeatOutState);
                }
            }
            else if ((m_CoolRegulatingOn == true) || (m_CoolEsRegulatingOn == true))
            {
                // Cooling needs a negative result, that is, a measured value above the target.
                if (PidResult < 0)
                {
                    m_CoolOutState = true;
                    m_HeatOutState = false;
                }
                else
                {
                    m_CoolOutState = false;
                }
            }
        }

        /// <summary>
        /// LED_STATE mirrors the combined output state for the display.
        /// </summary>
        private void SetLEDState(Boolean State)
        {
            if (State == true)
            {
                m_MasterOutputStatus_Reg |= LED_STATE;
            }
            else
            {
                m_MasterOutputStatus_Reg &= (ushort)~LED_STATE;
            }
        }

        /// <summary>
        /// Writes the same state to every heat channel; a throw from any channel stops the loop and
        /// puts the function in error.
        /// </summary>
        private void SetHeatOutputs(Boolean State)
        {
            try
            {
                foreach (DuplineOutputChannel HeatOutput in m_HeatOutChannelList)
                {
                    HeatOutput.SetNewChannelState(State);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Same for the cool channels.
        /// </summary>
        private void SetCoolOutputs(Boolean State)
        {
            try
            {
                foreach (DuplineOutputChannel CoolOutput in m_CoolOutChannelList)
                {
                    CoolOutput.SetNewChannelState(State);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Builds the analink text from the data link channel's string: its first three
        /// colon-separated parts, then the room temperature buffer capped at 256, which also clamps
        /// the buffer itself. Example: "A:B:C:D" with a buffer of 300 gives "A:B:C:256". The
        /// channel must be set and its string must have at least three parts; in the error state
        /// the result is empty.
        /// </summary>
        public string GetNewAnalinkChannelValueString()
        {
            string ReturnString = "";
            if (m_IsThisFunctionInErrorState == false)
            {
                string ChannelAnalinkString = m_DataLinkChannelIn.GetChannelAnalinkString();
                string[] AnalinkParts = ChannelAnalinkString.Split(new char[] { ':' });
                m_CurrAnalinkString = AnalinkParts[0];
                m_CurrAnalinkString += ":";
                m_CurrAnalinkString += AnalinkParts[1];
                m_CurrAnalinkString += ":";
                m_CurrAnalinkString += AnalinkParts[2];
                m_CurrAnalinkString += ":";
                if (m_TempAnalink_Buffer > 256)
                {
                    m_TempAnalink_Buffer = 256;
                }
                m_CurrAnalinkString += m_TempAnalink_Buffer.ToString();
                ReturnString = m_CurrAnalinkString;
            }
            return ReturnString;
        }

        /// <summary>
        /// Limits sent to the display in transmit registers 0 to 7, in this order; the min
        /// registers temporarily carry external setpoint requests.
        /// </summary>
        private ushort m_MinHeatSetpoint_Reg = 0;
        private ushort m_MaxHeatSetpoint_Reg = 0;
        private ushort m_MinHeatEsSetpoint_Reg = 0;
        private ushort m_MaxHeatEsSetpoint_Reg = 0;
        private ushort m_MinCoolSetpoint_Reg = 0;
        private ushort m_MaxCoolSetpoint_Reg = 0;
        private ushort m_MinCoolEsSetpoint_Reg = 0;
        private ushort m_MaxCoolEsSetpoint_Reg = 0;
        /// <summary>
        /// Outdoor analink value, transmit register 8.
        /// </summary>
        private ushort m_OutDoorTempAnalink_Reg = 0;
        /// <summary>
        /// Status word, transmit register 9, built from the flag constants below.
        /// </summary>
        private ushort m_MasterOutputStatus_Reg = 0;
        /// <summary>
        /// Fixed words for transmit registers 10 and 14.
        /// </summary>
        private ushort m_DummyWord1_Reg = 0x5555;
        private ushort m_HourMinuteBCD_Reg = 0;
        private ushort m_MonthDayBCD_Reg = 0;
        private ushort m_YearBCD_Reg = 0;
        private ushort m_DummyWord2_Reg = 0xAAAA;
        /// <summary>
        /// Running sum of transmit registers 0 to 14, cleared after register 15.
        /// </summary>
        private ushort m_MasterChecksum_Reg = 0;

        /// <summary>
        /// Saved min limits, restored when the display acknowledges an external setpoint.
        /// </summary>
        private ushort m_TempMinHeatSetPoint = 0;
        private ushort m_TempMinHeatEsSetPoint = 0;
        private ushort m_TempMinCoolSetPoint = 0;
        private ushort m_TempMinCoolEsSetPoint = 0;

        /// <summary>
        /// Pending flags for external setpoint requests, set by SetParameterValue and cleared by
        /// the acknowledgement bits.
        /// </summary>
        private bool m_ExtHeatSetPointReceived = false;
        private bool m_ExtHeatEsSetPointReceived = false;
        private bool m_ExtCoolSetPointReceived = false;
        private bool m_ExtCoolEsSetPointReceived = false;

        /// <summary>
        /// Values committed from the last valid receive frame; apart from master overrides ORing
        /// into the command word, only GetNewDataLinkRxWordIfNeeded writes them.
        /// </summary>
        private ushort m_CurrHeatSetpoint_Reg = 0;
        private ushort m_CurrHeatEsSetpoint_Reg = 0;
        private ushort m_CurrCoolSetpoint_Reg = 0;
        private ushort m_CurrCoolEsSetpoint_Reg = 0;
        private ushort m_TempFullRange_Reg = 0;
        private ushort m_TempAnalink_Reg = 0;
        private ushort m_UserCommandWord_Reg = 0;
        /// <summary>
        /// Receive buffers filled word by word and copied to the registers above only after a valid
        /// checksum.
        /// </summary>
        private ushort m_HeatSetpoint_Buffer = 1;
        private ushort m_CurrHeatEsSetpoint_Buffer = 1;
        private ushort m_CurrCoolSetpoint_Buffer = 1;
        private ushort m_CurrCoolEsSetpoint_Buffer = 1;
        private ushort m_TempFullRange_Buffer = 0;
        private ushort m_TempAnalink_Buffer = 0;
        private ushort m_UserCommandWord_Buffer = 0;
        /// <summary>
        /// Last received checksum word, receive register 7.
        /// </summary>
        private ushort m_UnitChecksum_Reg = 0;

        // Generic Variables
        uint m_FunctionID = 0;
        /// <summary>
        /// Guard for one run per scan, cleared by ClearFunctionRunThisScan.
        /// </summary>
        bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Forces one state event on the first scan.
        /// </summary>
        bool m_FirstScan = true;

        /// <summary>
        /// Values 0 to 4 map to the combinations handled in SetDisplayOperationMode.
        /// </summary>
        byte m_OperationMode = 0; // Heating, Cooling, Heating and Cooling
        bool m_AntiFreezeUsed = false;
        byte m_AntiFreezeTemp = 0;
        /// <summary>
        /// Setpoint times 8, as passed to the PID.
        /// </summary>
        ushort m_CurrUsedSetPoint = 0;

        /// <summary>
        /// Active regulation; heating and heat energy save take priority over cooling in
        /// GetCurrentSetPoint and MakePidCalculation.
        /// </summary>
        bool m_HeatRegulatingOn = false;
        bool m_HeatEsRegulatingOn = false;
        bool m_CoolRegulatingOn = false;
        bool m_CoolEsRegulatingOn = false;

        /// <summary>
        /// Desired output states, set by the PID, the disable handlers and the lost-display
        /// handler.
        /// </summary>
        bool m_HeatOutState = false;
        bool m_CoolOutState = false;

        /// <summary>
        /// Transmit register currently being shifted out bit by bit.
        /// </summary>
        ushort m_CurrTxRegValue = 0;
        /// <summary>
        /// Bit index into m_TxBitArray, from 0 to 15.
        /// </summary>
        byte m_TxBitArrayIndex = 0;
        bool m_MakePidRegulation = false;

        /// <summary>
        /// PID step counter, from 0 to 20.
        /// </summary>
        byte m_P_I_Part_Counter = 0;
        /// <summary>
        /// Previous error and integral accumulator, kept between PID steps.
        /// </summary>
        short m_LastError = 0;
        short m_AccuError = 0;

        uint m_DataLinkSyncFxId = 0;

        uint m_OutdoorSensorChannel = 0;
        string m_CurrAnalinkString = "";

        /// <summary>
        /// Heat disable state and the count of active disable sources behind it.
        /// </summary>
        bool m_HeatExtDisabled = false;
        uint m_ExtDisableHeatCounter = 0;
        Dictionary<uint, GenericDupInChannel> m_ExtDisableHeatInputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_ExtDisableHeatFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Cool disable state and its active source count, with the same rules as heat.
        /// </summary>
        bool m_CoolExtDisabled = false;
        uint m_ExtDisableCoolCounter = 0;
        Dictionary<uint, GenericDupInChannel> m_ExtDisableCoolInputs = new Dictionary<uint, GenericDupInChannel>();
        Dictionary<uint, GenericFxSignal> m_ExtDisableCoolFxInputs = new Dictionary<uint, GenericFxSignal>();

        bool m_CurrentTsHeatDisableInput = false;
        bool m_CurrentTsCoolDisableInput = false;

        /// <summary>
        /// Requested setpoints waiting for the transmit handshake.
        /// </summary>
        ushort m_NewTsHeatSetpoint = 0;
        ushort m_NewTsHeatEsSetpoint = 0;
        ushort m_NewTsCoolSetpoint = 0;
        ushort m_NewTsCoolEsSetpoint = 0;

        /// <summary>
        /// Heat energy-save watch settings; the used flag is cleared if the id does not resolve.
        /// </summary>
        bool m_HeatEsTimeUsed = false;
        bool m_HeatEsTimeInverted = false;
        uint m_HeatEsTimeWatchId = 0;

        bool m_CoolEsTimeUsed = false;
        bool m_CoolEsTimeInverted = false;
        uint m_CoolEsTimeWatchId = 0;

        /// <summary>
        /// Lost-display state: the bad-frame count up to 10, the configured on ticks, and the
        /// duty-cycle counts.
        /// </summary>
        bool m_DisplayInputLost = false;
        uint m_DisplayConnectionErrorCount = 0;
        uint m_DisplayLostHeatOnCycle = 0;
        uint m_DisplayLostHeatOnCount = 0;
        uint m_DisplayLostHeatOffCount = 0;

        /// <summary>
        /// Start setpoints applied once in SubscribeToUpdateFxEvent; 0 means none.
        /// </summary>
        ushort m_StartExtHeatSetPoint = 0;
        ushort m_StartExtHeatEsSetPoint = 0;
        ushort m_StartExtCoolSetPoint = 0;
        ushort m_StartExtCoolEsSetPoint = 0;

        List<DuplineOutputChannel> m_HeatOutChannelList = new List<DuplineOutputChannel>();
        List<DuplineOutputChannel> m_CoolOutChannelList = new List<DuplineOutputChannel>();
        /// <summary>
        /// Set by a master override to drop the next received command word.
        /// </summary>
        bool m_SkipUsedCommandWordNextTime = false;
        /// <summary>
        /// Combined heat-or-cool output, exposed as virtual output 0 and event sub-signal 0.
        /// </summary>
        bool m_CurrentOutputState = false;
        /// <summary>
        /// Set by any caught exception and never cleared in this class; it stops scanning and hides
        /// the virtual output.
        /// </summary>
        bool m_IsThisFunctionInErrorState = false;

        /// <summary>
        /// Bits of the status word in transmit register 9.
        /// </summary>
        ushort HEAT_MODE = 0x8000;
        ushort COOL_MODE = 0x4000;
        ushort ES_HEAT_ON = 0x2000;
        ushort ES_COOL_ON = 0x1000;
        ushort LED_STATE = 0x0800;
        ushort HEAT_DISABLED = 0x0400;
        ushort COOL_DISABLED = 0x0200;
        ushort HEAT_ON_OFF = 0x0100;
        ushort COOL_ON_OFF = 0x0080;
        ushort EXT_HEAT_SPT = 0x0010;
        ushort EXT_HEAT_ES_SPT = 0x0008;
        ushort EXT_COOL_SPT = 0x0004;
        ushort EXT_COOL_ES_SPT = 0x0002;
        ushort ANTI_FREEZE_ON_OFF = 0x0001;


        /// <summary>
        /// Bits of the command word from receive register 6, read in GetCurrentSetPoint and the
        /// setpoint handshake.
        /// </summary>
        ushort SET_HEAT_OFF = 0x8000;
        ushort SET_HEAT_ON = 0x4000;
        ushort SET_HEAT_ES_OFF = 0x2000;
        ushort SET_HEAT_ES_ON = 0x1000;
        ushort SET_COOL_OFF = 0x0800;
        ushort SET_COOL_ON = 0x0400;
        ushort SET_COOL_ES_OFF = 0x0200;
        ushort SET_COOL_ES_ON = 0x0100;
        ushort EXT_HEAT_SPT_SET = 0x0040;
        ushort EXT_HEAT_ES_SPT_SET = 0x0020;
        ushort EXT_COOL_SPT_SET = 0x0010;
        ushort EXT_COOL_ES_SPT_SET = 0x0008;

        /// <summary>
        /// Masks for sending a transmit register most significant bit first.
        /// </summary>
        static ushort[] m_TxBitArray = { 0x8000, 0x4000, 0x2000, 0x1000, 0x0800, 0x0400, 0x0200, 0x0100, 0x0080, 0x0040, 0x0020, 0x0010, 0x0008, 0x0004, 0x0002, 0x0001 };
    }
}
