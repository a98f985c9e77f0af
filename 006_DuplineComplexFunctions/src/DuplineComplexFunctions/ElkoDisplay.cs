/*
 * Drives a temperature display unit over a bit-serial data link on a Dupline bus and switches
 * heating and cooling output channels from the temperatures and commands the display sends back.
 * On each scan, UpdateFunctionsEvent calls FunctionMain once. FunctionMain forces a shared sync
 * function to run, stores one received word of an eight-word frame and sum-checks the frame when
 * it closes, applies the user command bits, runs a PID step after a valid frame and writes the
 * outputs. It then prepares one word of a sixteen-word outgoing frame and shifts one bit of it
 * onto the output channel. External digital channels, other functions' flag events and watch
 * functions can disable heating or cooling, or switch energy-save setpoints, at any time; they do
 * this through handlers that edit the same status word and output states. Setters must run before
 * SubscribeToUpdateFxEvent, and any caught exception in the scan path latches an error state that
 * stops further scans.
 */
namespace DuplineComplexFunctions
{
    using ChangeToolSccFile;
    using DuplineBusHandling;
    using DuplineChannels;
    using DuplineInterfacesAndUtils;
    using SmartHouseController;
    using SystemRealTimeSupport;
    using System;
    using System.Collections.Generic;


    /// <summary>
    /// Implements the function, analink and flag-event interfaces for one display. The fields below
    /// are scan state that FunctionMain and the bus or flag event handlers read and write directly,
    /// and nothing in the class locks them.
    /// </summary>
    public class ElkoDisplay : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        // Funtion State variables
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        const string    m_FunctionName = "ELKO Display Function";
        /// <summary>
        /// Stays null when the constructor gets null. SubscribeToUpdateFxEvent and
        /// UnsubscribeUpdateFxEvent then skip registration with the bus handler, so no scan calls
        /// arrive from it.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler = null;
        /// <summary>
        /// The receive channel delivers the display's eight-word frame one register at a time. The
        /// transmit channel carries this side's sixteen-word frame one bit per scan. Both must be
        /// set before scanning: a null one throws inside the scan path, which latches the error
        /// state.
        /// </summary>
        private DuplineInputChannel m_DataLinkChannelIn = null;
        private DuplineOutputChannel m_DataLinkChannelOut = null;

        // External disable sources checked on first scan
        private DuplineInputChannel m_OFF_Signal_Heat = null;
        private DuplineInputChannel m_OFF_Signal_Cool = null;
        /// <summary>
        /// Resolved from DisableFunctioID_Heat/Cool in UpdateFunctionsEvent while the matching Read
        /// flag is true. They are consulted only by the first-scan checks in FunctionMain; later
        /// changes arrive through ExtDisableHeatFxEvent and ExtDisableCoolFxEvent.
        /// </summary>
        private IDuplineFunction m_OFF_Fx_Heat = null;
        private IDuplineFunction m_OFF_Fx_Cool = null;
        /// <summary>
        /// Set by AddHeatDisableFxInput/AddCoolDisableFxInput and cleared by the first
        /// UpdateFunctionsEvent, so each lookup is tried once. The ids hold the most recently added
        /// function, which is the only one the first-scan check reads.
        /// </summary>
        private bool    ReadDisableFunction_Heat = false;
        private uint    DisableFunctioID_Heat = 0;
        private bool    ReadDisableFunction_Cool = false;
        private uint    DisableFunctioID_Cool = 0;

        // Eko Protocol Bitmasks
        private ushort HEAT_MODE            = 0x8000;       //BIT 15
        private ushort COOL_MODE            = 0x4000;       //BIT 14  
        private ushort ES_HEAT_ON           = 0x2000;       //BIT 13  
        private ushort ES_COOL_ON           = 0x1000;       //BIT 12  
        private ushort LED_STATE            = 0x0800;       //BIT 11  
        private ushort HEAT_DISABLED        = 0x0400;       //BIT 10
        private ushort COOL_DISABLED        = 0x0200;       //BIT 9
        private ushort HEAT_ON_OFF          = 0x0100;       //BIT 8  
        private ushort COOL_ON_OFF          = 0x0080;       //BIT 7  
        private ushort ELKO_BIT_1           = 0x0040;       //BIT 6  
        private ushort ELKO_BIT_2           = 0x0020;       //BIT 5  
        private ushort EXT_HEAT_SPT         = 0x0010;       //BIT 4  
        private ushort EXT_HEAT_ES_SPT      = 0x0008;       //BIT 3  
        private ushort EXT_COOL_SPT         = 0x0004;       //BIT 2  
        private ushort EXT_COOL_ES_SPT      = 0x0002;       //BIT 1  
        private ushort ANTI_FREEZE_ON_OFF   = 0x0001;       //BIT 0

        /// <summary>
        /// Bits tested in m_UserCommandWord_Reg, the word received as register 6. They reuse the
        /// positions of the status bits above with different meanings, so masks from the two groups
        /// are not interchangeable.
        /// </summary>
        private ushort SET_HEAT_OFF         = 0x8000;       //BIT 15
        private ushort SET_HEAT_ON          = 0x4000;       //BIT 14  
        private ushort SET_HEAT_ES_OFF      = 0x2000;       //BIT 13  
        private ushort SET_HEAT_ES_ON       = 0x1000;       //BIT 12  
        private ushort SET_COOL_OFF         = 0x0800;       //BIT 11  
        private ushort SET_COOL_ON          = 0x0400;       //BIT 10
        private ushort SET_COOL_ES_OFF      = 0x0200;       //BIT 9
        private ushort SET_COOL_ES_ON       = 0x0100;       //BIT 8  
        private ushort ELKO_FLOOR_ALARM     = 0x0080;       //BIT 7  
        private ushort EXT_HEAT_SPT_SET     = 0x0040;       //BIT 6  
        private ushort EXT_HEAT_ES_SPT_SET  = 0x0020;       //BIT 5  
        private ushort EXT_COOL_SPT_SET     = 0x0010;       //BIT 4  
        private ushort EXT_COOL_ES_SPT_SET  = 0x0008;       //BIT 3  
       
        //Function Common Private variables
        private uint    m_FunctionID = 0;
        /// <summary>
        /// Keeps FunctionMain to one pass per scan. It is set at the top of FunctionMain and
        /// cleared only by ClearFunctionRunThisScan, and UpdateFunctionsEvent checks it before
        /// calling.
        /// </summary>
        private bool    m_HaveIRunThisScan = false;
        /// <summary>
        /// True until the first FunctionMain pass, which then reads the external disable sources
        /// directly. UnsubscribeFromFxFlagEvents also clears it and nothing sets it back, so that
        /// direct read happens at most once per instance.
        /// </summary>
        private bool    m_FirstScan = true;

        /// <summary>
        /// Limits sent to the display in transmit registers 0 to 7. During the external setpoint
        /// handshake, a minimum register temporarily carries a requested setpoint and is later
        /// restored from its m_TempMin* copy.
        /// </summary>
        private ushort  m_MinHeatSetpoint_Reg = 0;
        private ushort  m_MaxHeatSetpoint_Reg = 0;
        private ushort  m_MinHeatEsSetpoint_Reg = 0;
        private ushort  m_MaxHeatEsSetpoint_Reg = 0;
        private ushort  m_MinCoolSetpoint_Reg = 0;
        private ushort  m_MaxCoolSetpoint_Reg = 0;
        private ushort  m_MinCoolEsSetpoint_Reg = 0;
        private ushort  m_MaxCoolEsSetpoint_Reg = 0;
        /// <summary>
        /// Latest outdoor analink value from OutdoorTempEvent, sent unchanged as transmit register
        /// 8.
        /// </summary>
        private ushort  m_OutDoorTempAnalink_Reg = 0;
        private ushort  m_MasterOutputStatus_Reg = 0;
        /// <summary>
        /// Fixed word sent as transmit register 10 and added to the outgoing checksum like any
        /// other register.
        /// </summary>
        private ushort  m_DummyWord1_Reg = 0x6666;              //0110011001100110
        /// <summary>
        /// Sent as transmit registers 11 to 13. Nothing in this class assigns them after
        /// initialization, so they go out as zero.
        /// </summary>
        private ushort  m_HourMinuteBCD_Reg = 0;
        private ushort  m_MonthDayBCD_Reg = 0;
        private ushort  m_YearBCD_Reg = 0;
        /// <summary>
        /// Fixed word sent as transmit register 14, except in operation mode 2, where
        /// m_MaxFloorTemp takes that slot.
        /// </summary>
        private ushort  m_DummyWord2_Reg = 0xAAAA;              //1010101010101010
        /// <summary>
        /// Running sum of transmit registers 0 to 14. Register 0 restarts it by assignment, and
        /// register 15 sends its two's complement and zeroes it.
        /// </summary>
        private ushort  m_MasterChecksum_Reg = 0;
        /// <summary>
        /// Keep the configured minimums for the range checks in SetParameterValue, because
        /// m_MinHeatSetpoint_Reg and m_MinCoolSetpoint_Reg may carry a requested setpoint while a
        /// handshake runs.
        /// </summary>
        private ushort  m_MinHeatSetpoint_RegTEMP = 0;          //Same as normal but for limit checks
        private ushort  m_MinCoolSetpoint_RegTEMP = 0;          //Same as normal but for limit checks
        /// <summary>
        /// Setpoints accepted by SetParameterValue, where zero means nothing is pending.
        /// GetParameterValue reports them instead of the display's value while they are non-zero
        /// and differ from it.
        /// </summary>
        private ushort  m_HeatSetpointExtern = 0;
        private ushort  m_CoolSetpointExtern = 0;
        private ushort  m_HeatEsSetpointExtern = 0;
        private ushort  m_CoolEsSetpointExtern = 0;
        /// <summary>
        /// Hold the real minimum while the matching minimum register carries a requested setpoint,
        /// so the handshake can put it back when the display confirms.
        /// </summary>
        private ushort  m_TempMinHeatSetPoint = 0;
        private ushort  m_TempMinHeatEsSetPoint = 0;
        private ushort  m_TempMinCoolSetPoint = 0;
        private ushort  m_TempMinCoolEsSetPoint = 0;
        /// <summary>
        /// Set when SetParameterValue accepts a value, and cleared when the display reports the
        /// matching EXT_*_SPT_SET command bit, which ends the handshake for that setpoint.
        /// </summary>
        private bool    m_ExtHeatSetPointReceived = false;
        private bool    m_ExtHeatEsSetPointReceived = false;
        private bool    m_ExtCoolSetPointReceived = false;
        private bool    m_ExtCoolEsSetPointReceived = false;

        /// <summary>
        /// Setpoints as last accepted from the display. The heat value changes only after the
        /// confirmation in GetNewDataLinkRxWordIfNeeded; the cool and cool energy-save values are
        /// copied on every valid frame.
        /// </summary>
        private ushort  m_CurrHeatSetpoint_Reg = 0;
        private ushort  m_CurrHeatEsSetpoint_Reg = 0;
        private ushort  m_CurrCoolSetpoint_Reg = 0;
        private ushort  m_CurrCoolEsSetpoint_Reg = 0;
        /// <summary>
        /// Temperatures accepted from the display. m_TempFullRange_Reg is on a scale eight times
        /// the setpoint scale: a setpoint of 215 is compared with a full-range value of 1720.
        /// </summary>
        private ushort  m_TempFullRange_Reg = 0;
        private ushort  m_TempAnalink_Reg = 0;
        /// <summary>
        /// Command word from the last valid frame. GetCurrentSetPoint applies its bits on every
        /// scan until the next valid frame replaces it, and RunMasterOverrideFunction ORs extra
        /// command bits into it.
        /// </summary>
        private ushort  m_UserCommandWord_Reg = 0;

        /// <summary>
        /// Receive buffers, each filled when its register's word completes. The buffer values reach
        /// the *_Reg fields only in the branch taken after register 7 arrives and all eight words
        /// sum to zero.
        /// </summary>
        private ushort  m_HeatSetpoint_Buffer = 1;
        private ushort  m_CurrHeatEsSetpoint_Buffer = 1;
        private ushort  m_CurrCoolSetpoint_Buffer = 1;
        private ushort  m_CurrCoolEsSetpoint_Buffer = 1;
        private ushort  m_TempFullRange_Buffer = 0;
        private ushort  m_TempAnalink_Buffer = 0;
        private ushort  m_UserCommandWord_Buffer = 0;
        /// <summary>
        /// Eighth received word, used only in the frame sum check.
        /// </summary>
        private ushort  m_UnitChecksum_Reg = 0;

        /// <summary>
        /// Count consecutive valid frames in which the heat and cool energy-save buffers differ
        /// from their registers. A change is accepted when a counter reaches 2; a frame whose value
        /// matches resets that counter.
        /// </summary>
        private ushort m_CounterSafe1 = 0;
        private ushort m_CounterSafe2 = 0;

        /// <summary>
        /// 0 air, 1 floor/air, 2 floor, as the comments in SetDisplayOperationMode state. Mode 2
        /// also makes transmit register 14 carry the maximum floor temperature.
        /// </summary>
        private byte    m_OperationMode = 0;
        /// <summary>
        /// Each of these features is switched on only by a non-zero value in its setter, and none
        /// of the setters can switch it off again.
        /// </summary>
        private bool    m_AntiFreezeUsed = false;
        private byte    m_AntiFreezeTemp = 0;
        private bool    m_FloorAlarmUsed = false;
        private ushort  m_MaxFloorTemp = 0;
        private bool    m_MinFloorTempUsed = false;
        private ushort  m_MinFloorTemp = 0;
       
        
        /// <summary>
        /// Chosen setpoint times eight. It is recomputed on each scan while the display link is up
        /// and passed to MakePidCalculation as the wanted temperature.
        /// </summary>
        private ushort  m_CurrUsedSetPoint = 0;
        /// <summary>
        /// Which regulation modes are active. Heat takes priority over cool in GetCurrentSetPoint,
        /// and the active mode's energy-save flag swaps in its energy-save setpoint.
        /// </summary>
        private bool    m_HeatRegulatingOn = false;
        private bool    m_HeatEsRegulatingOn = false;
        private bool    m_CoolRegulatingOn = false;
        private bool    m_CoolEsRegulatingOn = false;
        private int EnergySave_Cool = 0;
        private int EnergySave_Heat = 0;

        /// <summary>
        /// Desired heat and cool output levels. MakePidCalculation mostly only sets these;
        /// FunctionMain then writes them to every channel in the output lists unless that side is
        /// externally disabled.
        /// </summary>
        private bool    m_HeatOutState = false;
        private bool    m_CoolOutState = false;
        
        /// <summary>
        /// True after SetDisplayOperationMode has set both mode bits by default. The first
        /// AddHeatOutputChannel or AddCoolOutputChannel call clears those defaults before adding
        /// its own bits, so call order matters.
        /// </summary>
        private bool    m_DefaultHeatCoolModeSet = false;

        /// <summary>
        /// After a cool-off command, the LED bit is forced clear and FunctionMain stops updating it
        /// until m_LedBlockedCounter has counted down over completed frames.
        /// </summary>
        private bool    m_LedBitBlockedByCoolOffCommand = false;
        private ushort  m_LedBlockedCounter = 0;

        /// <summary>
        /// The word being shifted out, and the index of its next bit in m_TxBitArray.
        /// </summary>
        private ushort  m_CurrTxRegValue = 0;
        private byte    m_TxBitArrayIndex = 0;
        /// <summary>
        /// Single-bit masks from bit 15 down to bit 0, indexed by m_TxBitArrayIndex so
        /// SetDataLinkOutState sends each word most significant bit first.
        /// </summary>
        private static ushort[] m_TxBitArray = {    0x8000,     // 15
                                                    0x4000,     // 14
                                                    0x2000,     // 13
                                                    0x1000,     // 12
                                                    0x0800,     // 11
                                                    0x0400,     // 10
                                                    0x0200,     //  9
                                                    0x0100,     //  8
                                                    0x0080,     //  7
                                                    0x0040,     //  6
                                                    0x0020,     //  5
                                                    0x0010,     //  4
                                                    0x0008,     //  3
                                                    0x0004,     //  2
                                                    0x0002,     //  1
                                                    0x0001      //  0
                                                    };


        /// <summary>
        /// Requests one PID step. It is set after a valid frame or a change in external disable
        /// state and cleared after one MakePidCalculation, so PID normally runs once per valid
        /// received frame, not on every scan.
        /// </summary>
        private bool    m_MakePidRegulation = false;
        private byte    m_P_I_Part_Counter = 0;
        /// <summary>
        /// m_LastError is the previous step's error and m_AccuError the running integral sum.
        /// Nothing in this class resets m_AccuError.
        /// </summary>
        private short   m_LastError = 0;
        private short   m_AccuError = 0;

        /// <summary>
        /// Id of the shared function that times the data link. FunctionMain runs it first, and both
        /// data link methods cast it to IDataLinkProtocol, so an id absent from the dictionary or
        /// of another type throws and latches the error state.
        /// </summary>
        private uint    m_DataLinkSyncFxId = 0;

        /// <summary>
        /// Channel number of the outdoor sensor and the latest analink text.
        /// GetNewAnalinkChannelValueString rebuilds the text from the receive channel and
        /// overwrites it.
        /// </summary>
        private uint    m_OutdoorSensorChannel = 0;
        private string  m_CurrAnalinkString = "";

        /// <summary>
        /// Heat disable state shared by channel and flag inputs. The dictionaries are keyed by
        /// channel number and function id, and each handler indexes them with its sender's key to
        /// get the invert and sub-signal settings.
        /// </summary>
        private bool    m_HeatExtDisabled  = false;
        private Dictionary<uint, GenericDupInChannel> m_ExtDisableHeatInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_ExtDisableHeatFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Stability counters and last samples used to accept the received full-range temperature,
        /// analink temperature and heat setpoint. Each value must repeat, or stay close for the
        /// full-range one, before it is copied to its register.
        /// </summary>
        private int m_cambioFullRangeCounter = 0;
        private int m_cambioAnalinkCounter = 0;
        private ushort temp_fulltemp = 0;
        private ushort temp_analinktemp = 0;
        private ushort   temp_setPointH = 0;
        private int  m_cambiosetPointH = 0;

        /// <summary>
        /// Cool counterpart of m_HeatExtDisabled and its two input dictionaries.
        /// </summary>
        private bool    m_CoolExtDisabled = false;
        private Dictionary<uint, GenericDupInChannel> m_ExtDisableCoolInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_ExtDisableCoolFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// Stored by SetFunctionInput for input numbers 0 and 1.
        /// </summary>
        private bool    m_CurrentTsHeatDisableInput = false;
        private bool    m_CurrentTsCoolDisableInput = false;

        /// <summary>
        /// Requested setpoints waiting to be passed to the display through the minimum registers;
        /// zero means none is pending.
        /// </summary>
        private ushort  m_NewTsHeatSetpoint = 0;
        private ushort  m_NewTsHeatEsSetpoint = 0;
        private ushort  m_NewTsCoolSetpoint = 0;
        private ushort  m_NewTsCoolEsSetpoint = 0;

        /// <summary>
        /// Energy-save control from watch functions. When used, the watch function's flag event
        /// turns energy-save regulation on or off, with the inverted flag swapping the sense.
        /// </summary>
        private bool    m_HeatEsTimeUsed = false;
        private bool    m_HeatEsTimeInverted = false;
        private uint    m_HeatEsTimeWatchId = 0;
        private bool    m_CoolEsTimeUsed = false;
        private bool    m_CoolEsTimeInverted = false;
        private uint    m_CoolEsTimeWatchId = 0;

        /// <summary>
        /// Set when too many frames in a row fail the sum check. While it is true, FunctionMain
        /// skips regulation and output writes, and DispLostCycleTimerEvent drives the heat outputs
        /// if a duty cycle is configured.
        /// </summary>
        private bool    m_DisplayInputLost = false;
        /// <summary>
        /// Counts failed frames, then the off and on seconds of the fallback duty cycle.
        /// m_DisplayLostHeatOnCycle is the on time in seconds out of a cycle of roughly a hundred
        /// seconds; 0 means no fallback cycle.
        /// </summary>
        private uint    m_DisplayConnectionErrorCount = 0;
        private uint    m_DisplayLostHeatOnCycle = 0;
        private uint    m_DisplayLostHeatOnCount = 0;
        private uint    m_DisplayLostHeatOffCount = 0;
        /// <summary>
        /// Start setpoints applied once by SubscribeToUpdateFxEvent; zero means none.
        /// </summary>
        private ushort  m_StartExtHeatSetPoint = 0;
        private ushort  m_StartExtHeatEsSetPoint = 0;
        private ushort  m_StartExtCoolSetPoint = 0;
        private ushort  m_StartExtCoolEsSetPoint = 0;

        /// <summary>
        /// All channels in a list are switched together by SetHeatOutputs or SetCoolOutputs.
        /// </summary>
        private List<DuplineOutputChannel> m_HeatOutChannelList = new List<DuplineOutputChannel>();
        private List<DuplineOutputChannel> m_CoolOutChannelList = new List<DuplineOutputChannel>();

        /// <summary>
        /// Set by RunMasterOverrideFunction so the next received command word leaves
        /// m_UserCommandWord_Buffer unchanged for one frame.
        /// </summary>
        private bool    m_SkipUsedCommandWordNextTime = false;
        /// <summary>
        /// Combined heat-or-cool state last reported through RaiseFxChangedEvent. FunctionMain
        /// raises the event only when this changes, plus once on the first scan.
        /// </summary>
        private bool    m_CurrentOutputState = false;

        /// <summary>
        /// One args object is reused for every raised event, so a handler that keeps the reference
        /// sees the values of later events.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();
        /// <summary>
        /// Latched by any caught exception in the scan path or in GetFunctionConfig. Nothing in
        /// this class clears it, and while it is set UpdateFunctionsEvent no longer calls
        /// FunctionMain.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        /// <summary>
        /// Counts PID steps with a zero setpoint before anti-freeze heating is confirmed. Only the
        /// two unsubscribe methods reset it.
        /// </summary>
        private int     antifreezecounter = 0;
        /// <summary>
        /// Stays false until the first analink temperature is accepted from a valid frame;
        /// MakePidCalculation does nothing before that.
        /// </summary>
        private bool    StarutupPID = false;
        /// <summary>
        /// Invert flags copied from the last configured disable channel or function, used only by
        /// the first-scan checks.
        /// </summary>
        private bool    m_OFF_Signal_Inverted_Heat = false;
        private bool    m_OFF_Signal_Inverted_Cool = false;
        private bool    m_OFF_Fx_Inverted_Heat = false;
        private bool    m_OFF_Fx_Inverted_Cool = false;
        /// <summary>
        /// True once the current received heat setpoint is confirmed, so it is not queued again
        /// until the display sends a different value.
        /// </summary>
        private bool    setconfermato = false;

        /// <summary>
        /// Terms of the last PID step. They are fields so that I_Part and D_Part keep their values
        /// between the steps that recompute them.
        /// </summary>
        private short   CurrError = 0;
        private short   P_Part = 0;
        private short   I_Part = 0;
        private short   D_Part = 0;
        private short   PID_Result = 0;



        /// <summary>
        /// Keeps the bus handler for later subscription; a null argument leaves the field null
        /// rather than failing.
        /// </summary>
        public ElkoDisplay(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// Id placed in raised events, status strings and queued parameter changes.
        /// </summary>
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Also stores the copy that SetParameterValue validates against, which is kept when the
        /// handshake temporarily overwrites the minimum register.
        /// </summary>
        public void SetMinHeatSetpoint(ushort MinHeatSetpoint)
        {
            m_MinHeatSetpoint_Reg = MinHeatSetpoint;
            m_MinHeatSetpoint_RegTEMP = MinHeatSetpoint;
        }

        public void SetMaxHeatSetpoint(ushort MaxHeatSetpoint)
        {
            m_MaxHeatSetpoint_Reg = MaxHeatSetpoint;
        }

        public void SetMinHeatEsSetpoint(ushort MinHeatEsSetpoint)
        {
            m_MinHeatEsSetpoint_Reg = MinHeatEsSetpoint;
        }

        public void SetMaxHeatEsSetpoint(ushort MaxHeatEsSetpoint)
        {
            m_MaxHeatEsSetpoint_Reg = MaxHeatEsSetpoint;
        }

        /// <summary>
        /// Cooling version of SetMinHeatSetpoint: the TEMP copy keeps the configured minimum for
        /// SetParameterValue.
        /// </summary>
        public void SetMinCoolSetpoint(ushort MinCoolSetpoint)
        {
            m_MinCoolSetpoint_Reg = MinCoolSetpoint;
            m_MinCoolSetpoint_RegTEMP = MinCoolSetpoint;
        }

        public void SetMaxCoolSetpoint(ushort MaxCoolSetpoint)
        {
            m_MaxCoolSetpoint_Reg = MaxCoolSetpoint;
        }

        public void SetMinCoolEsSetpoint(ushort MinCoolEsSetpoint)
        {
            m_MinCoolEsSetpoint_Reg = MinCoolEsSetpoint;
        }

        public void SetMaxCoolEsSetpoint(ushort MaxCoolEsSetpoint)
        {
            m_MaxCoolEsSetpoint_Reg = MaxCoolEsSetpoint;
        }

        /// <summary>
        /// Sets a mode bit and a default status with heat mode, cool mode, heat on and heat
        /// regulation on. The default flag lets the first output channel added replace these bits.
        /// Mode bits are only ever ORed in, so a second call with another mode leaves both bits
        /// set.
        /// </summary>
        public void SetDisplayOperationMode(byte OperationMode)
        {
            m_OperationMode = OperationMode;

            if (m_OperationMode == 1)           // Floor/Air
            {
                m_MasterOutputStatus_Reg |= ELKO_BIT_2;
            }
            else if (m_OperationMode == 2)      // Floor
            {
                m_MasterOutputStatus_Reg |= ELKO_BIT_1;
            }
            else                                // 0 = Air
            {

            }
            // Marks the mode bits below as defaults that AddHeatOutputChannel or
            // AddCoolOutputChannel will clear on their first call.
            m_DefaultHeatCoolModeSet = true;
            m_MasterOutputStatus_Reg |= HEAT_MODE;
            m_MasterOutputStatus_Reg |= COOL_MODE;
            //Allow Heat ON/OFF
            m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
            m_HeatRegulatingOn = true;
        }

        /// <summary>
        /// A zero temperature is ignored, so anti-freeze stays off unless a non-zero value is
        /// given. The value is multiplied by eight when used as a setpoint.
        /// </summary>
        public void SetAnitFreezeTemp(byte Temperature)
        {
            if (Temperature != 0)
            {
                m_AntiFreezeTemp = Temperature;
                m_AntiFreezeUsed = true;
            }
        }

        /// <summary>
        /// Zero is ignored and leaves the floor alarm check off. The limit is compared with the
        /// full-range temperature after multiplying by eight.
        /// </summary>
        public void SetMaxFloorTemp(ushort FloorMaxTemp)
        {
            if (FloorMaxTemp != 0)
            {
                m_MaxFloorTemp = FloorMaxTemp;
                m_FloorAlarmUsed = true;
            }
        }

        /// <summary>
        /// Zero is ignored. When set, FunctionMain forces heat on whenever the full-range
        /// temperature is below eight times this value.
        /// </summary>
        public void SetMinFloorTemp(ushort MinFloorTemp)
        {
            if (MinFloorTemp != 0)
            {
                m_MinFloorTemp = MinFloorTemp;
                m_MinFloorTempUsed = true;
            }
        }

        /// <summary>
        /// Only 1 to 100 are accepted. Other values keep the previous setting, which starts at 0
        /// and means no duty cycle when the display is lost.
        /// </summary>
        public void SetDispLostCycle(uint HeatOnCycle)
        {
            if ((HeatOnCycle != 0) && (HeatOnCycle <= 100))
            {
                m_DisplayLostHeatOnCycle = HeatOnCycle;
            }
        }

        /// <summary>
        /// Accepts up to 500 and ignores larger values. The value is applied later by
        /// SubscribeToUpdateFxEvent through SetParameterValue, where rounding and the min/max
        /// limits still apply.
        /// </summary>
        public void SetStartHeatSetpoint(ushort HeatSetPoint)
        {
            if (HeatSetPoint <= 500)
            {
                m_StartExtHeatSetPoint = HeatSetPoint;
            }
        }

        public void SetStartHeatEsSetpoint(ushort HeatEsSetPoint)
        {
            if (HeatEsSetPoint <= 500)
            {
                m_StartExtHeatEsSetPoint = HeatEsSetPoint;
            }
        }

        public void SetStartCoolSetpoint(ushort CoolSetPoint)
        {
            if (CoolSetPoint <= 500)
            {
                m_StartExtCoolSetPoint = CoolSetPoint;
            }
        }

        public void SetStartCoolEsSetpoint(ushort CoolEsSetPoint)
        {
            if (CoolEsSetPoint <= 500)
            {
                m_StartExtCoolEsSetPoint = CoolEsSetPoint;
            }
        }

        /// <summary>
        /// Must name a function in the global dictionary that implements IDataLinkProtocol;
        /// otherwise the first scan throws.
        /// </summary>
        public void SetDataLinkSyncFxId(uint SyncFunctionId)
        {
            m_DataLinkSyncFxId = SyncFunctionId;
        }

        /// <summary>
        /// A null channel is ignored. Otherwise the channel is switched to data link mode and
        /// subscribed to channel data, so its datalink value can be read on each scan.
        /// </summary>
        public void SetDataLinkChannelIn(ref DuplineInputChannel DataLinkChannelIn)
        {
            if (DataLinkChannelIn != null)
            {
                m_DataLinkChannelIn = DataLinkChannelIn;
                DataLinkChannelIn.SubscribeToChannelDataEvent();
                DataLinkChannelIn.UseChannelAsDatalink();
            }
        }

        /// <summary>
        /// Hooks OutdoorTempEvent to the channel's analink event, so each new outdoor reading
        /// updates transmit register 8.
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

        // Called during Startup, disables heat based on external digital signal (Button or sensor)
        public void AddExtenalDisableHeatChannel(ref DuplineInputChannel ExtenalDisableHeatChannel, bool InvertEnabled)
        {
            // The channel becomes the one read by the first-scan check even if its number is
            // already registered. Only a new channel number is added to the dictionary, subscribed
            // and wired to ExtDisableHeatEvent, so a repeated call cannot subscribe twice or
            // change the stored invert setting.
            if (ExtenalDisableHeatChannel != null)
            {
                m_OFF_Signal_Heat = ExtenalDisableHeatChannel;
                if (m_ExtDisableHeatInputs.ContainsKey(ExtenalDisableHeatChannel.GetChannelAsNumber()) == false)
                {
                    GenericDupInChannel ExtenalDisableHeatChannelTemp = new GenericDupInChannel();
                    ExtenalDisableHeatChannelTemp.LongPressEnabled = false;
                    ExtenalDisableHeatChannelTemp.InvertEnabled = InvertEnabled;
                    m_OFF_Signal_Inverted_Heat = InvertEnabled;
                    ExtenalDisableHeatChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableHeatEvent);
                    m_ExtDisableHeatInputs.Add(ExtenalDisableHeatChannel.GetChannelAsNumber(), ExtenalDisableHeatChannelTemp);
                    ExtenalDisableHeatChannel.SubscribeToChannelDataEvent();
                    ExtenalDisableHeatChannel.UseChannelAsDigital();
                    ExtenalDisableHeatChannel.ClearChannelRunThisScan();
                }
            }
        }

        // Called during Startup, disables cooling based on external digital signal (Button or sensor)
        public void AddExtenalDisableCoolChannel(ref DuplineInputChannel ExtenalDisableCoolChannel, bool InvertEnabled)
        {
            // Same rules as the heat version: the last channel passed is read on the first scan,
            // and a repeated channel number is not subscribed again.
            if (ExtenalDisableCoolChannel != null)
            {
                m_OFF_Signal_Cool = ExtenalDisableCoolChannel;
                if (m_ExtDisableCoolInputs.ContainsKey(ExtenalDisableCoolChannel.GetChannelAsNumber()) == false)
                {
                    GenericDupInChannel ExtenalDisableCoolChannelTemp = new GenericDupInChannel();
                    ExtenalDisableCoolChannelTemp.LongPressEnabled = false;
                    ExtenalDisableCoolChannelTemp.InvertEnabled = InvertEnabled;
                    m_OFF_Signal_Inverted_Cool = InvertEnabled;
                    ExtenalDisableCoolChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableCoolEvent);
                    m_ExtDisableCoolInputs.Add(ExtenalDisableCoolChannel.GetChannelAsNumber(), ExtenalDisableCoolChannelTemp);
                    ExtenalDisableCoolChannel.SubscribeToChannelDataEvent();
                    ExtenalDisableCoolChannel.UseChannelAsDigital();
                    ExtenalDisableCoolChannel.ClearChannelRunThisScan();
                }
            }
        }

        // Called during Startup, disables heat based on external function Fx signal
        public void AddHeatDisableFxInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            // A function id already present is ignored entirely. A new one is stored with its
            // sub-signal and invert setting and queued for lookup in UpdateFunctionsEvent. Only
            // the most recently added id is resolved for the first-scan check.
            if (m_ExtDisableHeatFxInputs.ContainsKey(FxAndOtherID) == false)
            {
                GenericFxSignal HeatEnableFxTemp = new GenericFxSignal();
                HeatEnableFxTemp.SubOutput = SubSignal;
                HeatEnableFxTemp.Inverted = Inverted;
                m_ExtDisableHeatFxInputs.Add(FxAndOtherID, HeatEnableFxTemp);
                ReadDisableFunction_Heat = true;
                DisableFunctioID_Heat = FxAndOtherID;
                m_OFF_Fx_Inverted_Heat = Inverted;
            }
        }

        // Called during Startup, disables cooling based on external function Fx signal
        public void AddCoolDisableFxInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            // Cool counterpart of AddHeatDisableFxInput, with the same duplicate and last-added
            // rules.
            if (m_ExtDisableCoolFxInputs.ContainsKey(FxAndOtherID) == false)
            {
                GenericFxSignal CoolEnableFxTemp = new GenericFxSignal();
                CoolEnableFxTemp.SubOutput = SubSignal;
                CoolEnableFxTemp.Inverted = Inverted;
                m_ExtDisableCoolFxInputs.Add(FxAndOtherID, CoolEnableFxTemp);
                ReadDisableFunction_Cool = true;
                DisableFunctioID_Cool = FxAndOtherID;
                m_OFF_Fx_Inverted_Cool = Inverted;
            }
        }

        // Called during Startup, Start regulation based on nr of hours since watch/min started
        public void SetHeatEsTimeWatchId(uint WatchFunctionId, bool InvertEnabled)
        {
            // Only records the watch function. The subscription happens in
            // SubscribeToFxFlagEvents, which turns the feature off again if the id is not found.
            m_HeatEsTimeUsed = true;
            m_HeatEsTimeInverted = InvertEnabled;
            m_HeatEsTimeWatchId = WatchFunctionId;
        }

        // Called during Startup, Start regulation based on nr of hours since watch/min started
        public void SetCoolEsTimeWatchId(uint WatchFunctionId, bool InvertEnabled)
        {
            m_CoolEsTimeUsed = true;
            m_CoolEsTimeInverted = InvertEnabled;
            m_CoolEsTimeWatchId = WatchFunctionId;
        }

        // Called during Startup, outputs 1 byte bit by bit so that ELKO can read 2 bytes
        public void SetDataLinkOutputChannel(ref DuplineOutputChannel DataLinkOutput)
        {
            // A null channel is ignored and the previous one is kept.
            if (DataLinkOutput != null)
            {
                m_DataLinkChannelOut = DataLinkOutput;
            }
        }

        //Sets HeatOut channel
        public void AddHeatOutputChannel(ref DuplineOutputChannel HeatOutput)
        {
            // The first call after SetDisplayOperationMode clears the default heat mode, heat on
            // and cool mode bits, so a heat-only setup stops advertising cool mode. Every call
            // then adds the channel and sets heat mode, heat on and heat regulation.
            if (HeatOutput != null)
            {
                if (m_DefaultHeatCoolModeSet)
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_MODE);
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_MODE);
                    m_DefaultHeatCoolModeSet = false;
                }

                m_HeatOutChannelList.Add(HeatOutput);
                m_MasterOutputStatus_Reg |= HEAT_MODE;
                //Allow Heat ON/OFF
                m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                m_HeatRegulatingOn = true;
                
            }
        }

        //Sets CoolOut channel
        public void AddCoolOutputChannel(ref DuplineOutputChannel CoolOutput)
        {
            // The first call after SetDisplayOperationMode clears the default bits and turns heat
            // regulation off, so a cool-only setup starts in cooling. Later calls only add the
            // channel and set cool mode, and a following AddHeatOutputChannel turns heat mode and
            // regulation back on.
            if (CoolOutput != null)
            {
                if (m_DefaultHeatCoolModeSet)
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_MODE);
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_MODE);
                    m_HeatRegulatingOn = false;
                    m_DefaultHeatCoolModeSet = false;
                }

                m_CoolOutChannelList.Add(CoolOutput);
                m_MasterOutputStatus_Reg |= COOL_MODE;
            }
        }


        // Called before ExecuteFunctions
        public void UpdateFunctionsEvent()
        {
            // Each deferred lookup runs once. A missing id throws, the empty catch swallows it,
            // and because the Read flag is already cleared the lookup is not retried, so that
            // first-scan check is skipped.
            try
            {
                if (ReadDisableFunction_Heat)
                {
                    ReadDisableFunction_Heat = false;
                    m_OFF_Fx_Heat = GlobalApplicationConfigClass.m_Global_FunctionDictionary[DisableFunctioID_Heat];
                }
                if (ReadDisableFunction_Cool)
                {
                    ReadDisableFunction_Cool = false;
                    m_OFF_Fx_Cool = GlobalApplicationConfigClass.m_Global_FunctionDictionary[DisableFunctioID_Cool];
                }
            }
            catch
            {
            }
            // Runs one scan unless one already ran since the last ClearFunctionRunThisScan or the
            // error state is latched.
            if (m_HaveIRunThisScan == false)
            {
                if (m_IsThisFunctionInErrorState == false)
                {
                    FunctionMain();
                }
            }
        }

        //Called During Startup
        public void SubscribeToUpdateFxEvent()
        {
            // Flag events are hooked before the bus subscription. Start setpoints are applied only
            // when a bus handler exists, and they pass through SetParameterValue as parameters 0
            // to 3, so their min and max limits must already be set.
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent((IDuplineFunction)this);
                if (m_StartExtHeatSetPoint != 0)
                {
                    SetParameterValue(0, 0, (int)m_StartExtHeatSetPoint);
                }
                if (m_StartExtHeatEsSetPoint != 0)
                {
                    SetParameterValue(1, 0, (int)m_StartExtHeatEsSetPoint);
                }
                if (m_StartExtCoolSetPoint != 0)
                {
                    SetParameterValue(2, 0, (int)m_StartExtCoolSetPoint);
                }
                if (m_StartExtCoolEsSetPoint != 0)
                {
                    SetParameterValue(3, 0, (int)m_StartExtCoolEsSetPoint);
                }
            }
        }

        /// <summary>
        /// The counters are reset here so that after a restart, setpoints, temperatures and
        /// anti-freeze are confirmed from scratch. The one-second fallback handler is also unhooked
        /// if the display was lost.
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();
            StopDispLostCycleTimer();
            //NEW TO INITIALIZE COUNTERS ON SERVER RESTART
            m_cambiosetPointH = 0;
            m_cambioAnalinkCounter = 0;
            m_cambioFullRangeCounter = 0;
            antifreezecounter = 0;
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// A configured disable function is hooked only if it exists in the global dictionary and
        /// raises flag events; otherwise it is silently skipped. A watch function that is not found
        /// turns its energy-save timing off, so the unsubscribe later skips it.
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> HeatFxItem in m_ExtDisableHeatFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(HeatFxItem.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[HeatFxItem.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface SubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[HeatFxItem.Key]);
                        SubscribeToFx.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableHeatFxEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> CoolFxItem in m_ExtDisableCoolFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(CoolFxItem.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[CoolFxItem.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface SubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[CoolFxItem.Key]);
                        SubscribeToFx.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableCoolFxEvent);
                    }
                }
            }

            if (m_HeatEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_HeatEsTimeWatchId) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface SubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId]);
                        SubscribeToFx.m_FxChangedEvent += new FunctionFlagChangedHandler(HeatEsWatchFxEvent);
                    }
                }
                else
                {
                    //Watchdog function most likely deleted, disable energy save
                    m_HeatEsTimeUsed = false;
                }
            }

            if (m_CoolEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_CoolEsTimeWatchId) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface SubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId]);
                        SubscribeToFx.m_FxChangedEvent += new FunctionFlagChangedHandler(CoolEsWatchFxEvent);
                    }
                }
                else
                {
                    //Watchdog function most likely deleted, disable energy save
                    m_CoolEsTimeUsed = false;
                }
            }
        }

        /// <summary>
        /// Removes the same handlers. C# delegate removal matches on target and method, so the new
        /// delegates created here remove the ones added earlier. The method also drops the
        /// first-scan sources and ends first-scan handling.
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            m_FirstScan = false;
            m_OFF_Signal_Heat = null;
            m_OFF_Signal_Inverted_Heat = false;
            m_OFF_Signal_Cool = null;
            m_OFF_Signal_Inverted_Cool = false;
            antifreezecounter = 0;

            foreach (KeyValuePair<uint, GenericFxSignal> HeatFxItem in m_ExtDisableHeatFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(HeatFxItem.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[HeatFxItem.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface UnsubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[HeatFxItem.Key]);
                        UnsubscribeToFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(ExtDisableHeatFxEvent);
                    }
                }
            }

            foreach (KeyValuePair<uint, GenericFxSignal> CoolFxItem in m_ExtDisableCoolFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(CoolFxItem.Key) == true)
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[CoolFxItem.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface SubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[CoolFxItem.Key]);
                        SubscribeToFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(ExtDisableCoolFxEvent);
                    }
                }
            }

            // The watch id is indexed directly here because the flag stays true only if
            // SubscribeToFxFlagEvents found the id.
            if (m_HeatEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
                {
                    IFunctionEventInterface UnsubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId]);
                    UnsubscribeToFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(HeatEsWatchFxEvent);
                }
            }

            if (m_CoolEsTimeUsed == true)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
                {
                    IFunctionEventInterface UnsubscribeToFx = (IFunctionEventInterface)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId]);
                    UnsubscribeToFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(CoolEsWatchFxEvent);
                }
            }
        }


        
        /// <summary>
        /// Fills the shared args object with this function's id, the sub-signal and the state, and
        /// raises the event only when a handler is attached.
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

        // INVOKED BY PRINCIPAL CYCLE
        public void FunctionMain()
        {
            try
            {
                // The pass is marked as run before any work, so a pass that throws still counts as
                // this scan's run.
                m_HaveIRunThisScan = true;

                // Forces the data link sync function to update first, so the register indexes read
                // below belong to this scan.
                GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId].RunFunctionIfNotRunThisScan();

                // Stores the completed received word, and after a valid frame sets
                // m_MakePidRegulation.
                GetNewDataLinkRxWordIfNeeded();

                if (m_DisplayInputLost == false)
                {
                    // GetCurrentSetPoint also applies the command word bits, so it must run before
                    // the outputs are written. The times-eight result is on the full-range
                    // temperature scale (215 becomes 1720), and a setpoint above 8191 would wrap
                    // in the ushort cast.
                    m_CurrUsedSetPoint = (ushort)(GetCurrentSetPoint() * 8);
                    if (m_MakePidRegulation)
                    {
                        MakePidCalculation(m_TempFullRange_Reg, m_CurrUsedSetPoint);
                        m_MakePidRegulation = false;
                    }
                    else
                    {
                        // Without a PID step this pass, the stored P, I, D and result terms are
                        // zeroed; m_AccuError and the step counter keep their values.
                        CurrError = 0;
                        P_Part  = 0;
                        I_Part = 0;
                        D_Part = 0;
                        PID_Result = 0;
                    }
                    // An externally disabled side is not written here; its disable handler has
                    // already driven it off.
                    if (m_HeatExtDisabled == false)
                    {
                        SetHeatOutputs(m_HeatOutState);
                    }
                    if (m_CoolExtDisabled == false)
                    {
                        SetCoolOutputs(m_CoolOutState);
                    }
                }
                
                // Runs even while the display is lost. A floor alarm from the display makes this
                // call turn heat off, while the over-temperature check inside
                // CheckForFloorOverTempAlarm turns heat off itself.
                if (m_FloorAlarmUsed)
                {
                    if (CheckForFloorOverTempAlarm())
                    {
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                    }
                }

                // Runs after the floor alarm and does not look at m_HeatExtDisabled, so a low
                // floor temperature switches heat on even if the step above just turned it off.
                if (m_MinFloorTempUsed && (m_DisplayInputLost == false))
                {
                    if (m_TempFullRange_Reg < (ushort)(m_MinFloorTemp * 8))
                    {
                        m_HeatOutState = true;
                        SetHeatOutputs(m_HeatOutState);
                    }
                }

                // Edge detection: the flag event for sub-signal 0 fires only when the combined
                // heat-or-cool state changes.
                if ((m_HeatOutState == true) || (m_CoolOutState == true))
                {
                    if (m_CurrentOutputState == false)
                    {
                        m_CurrentOutputState = true;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                else
                {
                    if (m_CurrentOutputState == true)
                    {
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }

                // The LED bit mirrors the combined output state, except during the block after a
                // cool-off command.
                if (m_LedBitBlockedByCoolOffCommand == false)
                {
                    SetLEDState(m_CurrentOutputState);
                }

                //CHECK SIGNALS/FLAGS LAST ON FIRST RUN
                //IF USED THEY WILL OVERRIDE THE CURRENT HEAT/COOL STATUS!
                if (m_FirstScan)
                {
                    // Run last so the direct reads of the disable channel and function override
                    // whatever the first regulation pass decided. The event is then raised
                    // unconditionally so subscribers learn the initial state.
                    CheckExt_Signal_DisableHeat();
                    CheckExt_Signal_DisableCool();
                    CheckExt_Fx_DisableHeat();
                    CheckExt_Fx_DisableCool();
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    m_FirstScan = false;
                }


                // The transmit word is prepared after regulation, so status bits changed in this
                // pass are in place before the next register is latched. SetDataLinkOutState then
                // sends one bit of the current word.
                UpdateDataLinkTxWordIfNeeded();

                SetDataLinkOutState();
            }
            catch
            {
                // Any exception latches the error state, and UpdateFunctionsEvent then stops
                // calling this method.
                m_IsThisFunctionInErrorState = true;
            }
        }

        private bool checkForStartUpOffInput()
        {
            if (m_ExtDisableHeatInputs.Count > 0)
            {
              
            }
        
            return false;
        
        }
        public void RunFunctionIfNotRunThisScan()
        {
            //Functions that need updated values each scan must overide this function
        }

        public void ClearFunctionRunThisScan()
        {
            //Called By CheckForNewDataEvents/Cycle, not before!
            m_HaveIRunThisScan = false;
        }

        #region Master
        public void EnableMasterOverride()
        {
            //This function does not do Inputs
        }

        /// <summary>
        /// Turns a master state into command bits ORed into m_UserCommandWord_Reg, which
        /// GetCurrentSetPoint applies on the following scans. States 0 (off) and 1 (on) target
        /// cooling when cooling regulates, otherwise heating. States 2 (energy save on) and 3
        /// (energy save off) target heating first, else cooling. Other values do nothing, and each
        /// accepted state makes the next received command word be skipped for one frame.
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
            //This function does not do Inputs
        }
        #endregion

        /// <summary>
        /// Returns the id and type name followed by CR LF, the header that both description strings
        /// start with.
        /// </summary>
        public string GetFunctionName()
        {
            return (string.Format("ID: {0} :: Function Type: {1}\r\n", (object)m_FunctionID, (object)"ELKO Display Function"));
        }

        /// <summary>
        /// Lists the configuration, or only the header and an error line when the error state is
        /// latched. A null data link channel throws here, which also latches the error state and
        /// stops scanning.
        /// </summary>
        public string GetFunctionConfig()
        {
            string TextString = "";
            try
            {
                TextString = GetFunctionName();
                if (m_IsThisFunctionInErrorState)
                {
                    TextString += "Function State: Error/Disabled \r\n";
                    return TextString;
                }
                else
                {
                    TextString +=    "DataLinkSync Function Used: " + m_DataLinkSyncFxId.ToString() + "\r\n";
                    TextString +=    "DataLink Channel In: "+  m_DataLinkChannelIn.GetChannelAddressAsString() + "\r\n";
                    if (m_HeatEsTimeUsed)
                    {
                        TextString +=    "Heat Energy Save Watch Fx Id: "+ m_HeatEsTimeWatchId.ToString();
                        if (m_HeatEsTimeInverted)
                        {
                            TextString += " + INV";
                        }
                        TextString += "\r\n";
                    }
                    if (m_CoolEsTimeUsed)
                    {
                        TextString +=    "Cool Energy Save Watch Fx Id: "+ m_CoolEsTimeWatchId.ToString();
                        if (m_CoolEsTimeInverted)
                        {
                            TextString += " + INV";
                        }
                        TextString += "\r\n";
                    }
                    TextString +=    "DataLink Channel Out: "+  m_DataLinkChannelOut.GetChannelAddressAsString() + "\r\n";
                    if (m_CurrentOutputState == true)
                    {
                        TextString +=    "Current Function state: - On! \r\n";
                    }
                    else
                    {
                        TextString +=    "Current Function state: - Off! \r\n";
                    }
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                TextString = GetFunctionName();
                TextString += "Function State: Error/Disabled \r\n";
            }
            return TextString;
        }


        /// <summary>
        /// Compact status record of id, two zero fields and the output state, for example
        /// "12,0,0,1;" for function 12 with heat or cool on.
        /// </summary>
        public string GetFunctionStatusString()
        {
            string TextString = "";
            TextString += m_FunctionID.ToString();
            TextString += ",0,0,";
            if (m_CurrentOutputState)
            {
                TextString += "1;";
            }
            else
            {
                TextString += "0;";
            }
            return TextString;
        }


        /// <summary>
        /// Reads setpoints and temperatures by parameter number. Unknown numbers return 0, and
        /// ParamIndex is ignored.
        /// </summary>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int ReturnValue = 0;
            switch (ParamNr)
            {
                case 0:                     //Current Heat Setpoint
                    // A pending external setpoint is reported instead of the display's value until
                    // the display takes it over, so callers see the request at once.
                    if ((m_HeatSetpointExtern != m_CurrHeatSetpoint_Reg) && (m_HeatSetpointExtern != 0))
                    {
                        ReturnValue = m_HeatSetpointExtern;
                    }
                    else
                    {
                        ReturnValue = m_CurrHeatSetpoint_Reg;
                    }
                    break;
                case 1:                     //Current Heat ES Setpoint
                    ReturnValue = m_CurrHeatEsSetpoint_Reg;
                    break;
                case 2:                     //Current Cool Setpoint
                    if ((m_CoolSetpointExtern != m_CurrCoolSetpoint_Reg) && (m_CoolSetpointExtern != 0))
                    {
                        ReturnValue = m_CoolSetpointExtern;
                    }
                    else
                    {
                        ReturnValue = m_CurrCoolSetpoint_Reg;
                    }
                    break;
                case 3:                     //Current Cool Es Setpoint
                    ReturnValue = m_CurrCoolEsSetpoint_Reg;
                    break;
                case 4:                     //Floor Temp
                    ReturnValue = m_TempFullRange_Reg;
                    break;


                // Packs one int: cool setpoint in bits 0-8, heat setpoint in bits 9-17, and
                // full-range temperature divided by eight in bits 18-26. Bits 27 to 30 flag cool
                // out, heat out, display lost and heat energy save. Each field keeps nine bits, so
                // values above 511 lose their high bits.
                case 5:                     //Current Active Setpoints in one Value
                    int HeatSetpoint = 0;
                    int CoolSetpoint = 0;
                    if ((m_HeatSetpointExtern != m_CurrHeatSetpoint_Reg) && (m_HeatSetpointExtern != 0))
                    {
                        HeatSetpoint = m_HeatSetpointExtern;
                    }
                    else
                    {
                        HeatSetpoint = m_CurrHeatSetpoint_Reg;
                    }
                    if ((m_CoolSetpointExtern != m_CurrCoolSetpoint_Reg) && (m_CoolSetpointExtern != 0))
                    {
                        CoolSetpoint = m_CoolSetpointExtern;
                    }
                    else
                    {
                        CoolSetpoint = m_CurrCoolSetpoint_Reg;
                    }
                    uint CoolBits = (uint)(CoolSetpoint & 0x1FF);
                    uint HeatBits = (uint)((HeatSetpoint & 0x1FF) << 9);
                    // The int expression is evaluated before the float assignment, so this is the
                    // full-range value divided by eight and rounded down. For example, 1760 gives
                    // 1,100,000 / 5000 = 220; with heat 215 and cool 260 the packed value is 260 +
                    // (215 << 9) + (220 << 18) = 57,782,020.
                    float temporaneo = ((m_TempFullRange_Reg * 625) / 5000);
                    uint TempBits = ((uint)(temporaneo) & 0x1FF) << 18;
                    if (m_CoolOutState)
                    {
                        TempBits |= 0x08000000;
                    }
                    if (m_HeatOutState)
                    {
                        TempBits |= 0x10000000;
                    }
                    if (m_DisplayInputLost)
                    {
                        TempBits |= 0x20000000;
                    }
                    if (m_HeatEsRegulatingOn)
                    {
                        TempBits |= 0x40000000;
                    }
                    ReturnValue = (int)(CoolBits | HeatBits | TempBits);
                    break;
                // Energy-save setpoints prefer any non-zero external value, with the setpoint in
                // the low bits. Bit 28 marks heat energy save active here, and bit 29 marks cool
                // energy save active in parameter 7.
                case 6:                     //Current Heat Es Setpoint + Heat Out
                    if (m_HeatEsSetpointExtern != 0)
                    {
                        ReturnValue = m_HeatEsSetpointExtern;
                    }
                    else
                    {
                        ReturnValue = m_CurrHeatEsSetpoint_Reg;
                    }
                    int LocalCurrHeatEsSetpoint = 0;
                    LocalCurrHeatEsSetpoint |= ReturnValue;
                    if (m_HeatEsRegulatingOn)
                    {
                        LocalCurrHeatEsSetpoint |= 0x10000000;
                    }
                    ReturnValue = LocalCurrHeatEsSetpoint;
                    break;
                case 7:                     //Current Cool Es Setpoint + Cool Out
                    if (m_CoolEsSetpointExtern != 0)
                    {
                        ReturnValue = m_CoolEsSetpointExtern;
                    }
                    else
                    {
                        ReturnValue = m_CurrCoolEsSetpoint_Reg;
                    }
                    int LocalCurrCoolEsSetpoint = 0;
                    LocalCurrCoolEsSetpoint |= ReturnValue;
                    if (m_CoolEsRegulatingOn)
                    {
                        LocalCurrCoolEsSetpoint |= 0x20000000;
                    }
                    ReturnValue = LocalCurrCoolEsSetpoint;
                    break;
                default:
                    ReturnValue = 0;
                    break;
            }
            return ReturnValue;
        }

        /// <summary>
        /// Rounds to a multiple of 5, with remainders 3 and 4 going up: 2213 becomes 2215 and 2212
        /// becomes 2210. Negative values have non-positive remainders in C#, so they move toward
        /// zero. Parameters 0 to 3 return true even when the value is outside the limits and
        /// nothing is stored.
        /// </summary>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            bool ReturnValue = true;
            if ((NewValue % 5) != 0)        // 0.05 degree step
            {
                if (((NewValue % 5) > 2))
                {
                    NewValue += (5 - (NewValue % 5) );
                }
                else
                {
                    NewValue -= (NewValue % 5);
                }
            }
            switch (ParamNr)
            {
                case 0:                 //Current Heat Setpoint
                    // Checked against the configured-minimum copy, because m_MinHeatSetpoint_Reg
                    // may hold an earlier request. An accepted value starts the handshake in
                    // transmit register 0. This case queues nothing to ToolConfigChanger; the heat
                    // setpoint is queued when the display confirms it.
                    if (((ushort)NewValue >= m_MinHeatSetpoint_RegTEMP) && ((ushort)NewValue <= m_MaxHeatSetpoint_Reg))
                    {
                        LocalDebug("@REQUEST FROM EXTERN, NEW HEAT SETPOINT = " + NewValue.ToString());
                        m_HeatSetpointExtern = (ushort)NewValue;
                        m_NewTsHeatSetpoint = (ushort)NewValue;
                        m_ExtHeatSetPointReceived = true;
                    }
                    break;
                case 1:                 //Current Heat ES Setpoint
                    // An accepted value also starts the transmit register 2 handshake and queues
                    // the change to ToolConfigChanger as parameter 1.
                    if (((ushort)NewValue >= m_MinHeatEsSetpoint_Reg) && ((ushort)NewValue <= m_MaxHeatEsSetpoint_Reg))
                    {
                        m_HeatEsSetpointExtern = (ushort)NewValue;
                        m_NewTsHeatEsSetpoint = (ushort)NewValue;
                        m_ExtHeatEsSetPointReceived = true;
                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, 0, m_HeatEsSetpointExtern, "");
                    }
                    break;
                case 2:                 //Current Cool Setpoint
                    // Same check as parameter 0, against the configured cool minimum. An accepted
                    // value starts the register 4 handshake and is queued as parameter 2.
                    if (((ushort)NewValue >= m_MinCoolSetpoint_RegTEMP) && ((ushort)NewValue <= m_MaxCoolSetpoint_Reg))
                    {
                        LocalDebug("@REQUEST FROM EXTERN, NEW COOL SETPOINT = " + NewValue.ToString());
                        m_CoolSetpointExtern = (ushort)NewValue;
                        m_NewTsCoolSetpoint = (ushort)NewValue;
                        m_ExtCoolSetPointReceived = true;
                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 2, 0, m_CoolSetpointExtern, "");
                    }
                    break;
                case 3:                 //Current Cool Es Setpoint
                    // An accepted value starts the register 6 handshake and is queued as parameter
                    // 3.
                    if (((ushort)NewValue >= m_MinCoolEsSetpoint_Reg) && ((ushort)NewValue <= m_MaxCoolEsSetpoint_Reg))
                    {
                        m_CoolEsSetpointExtern = (ushort)NewValue;
                        m_NewTsCoolEsSetpoint = (ushort)NewValue;
                        m_ExtCoolEsSetPointReceived = true;
                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 3, 0, m_CoolEsSetpointExtern, "");
                    }
                    break;
                default:
                    ReturnValue = false;
                    break;
            }
            return ReturnValue;
        }
        
        /// <summary>
        /// Only virtual output 0, the combined heat-or-cool state, exists. Every number reads false
        /// while the error state is latched.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool LocalReturnValue = false;

            if (m_IsThisFunctionInErrorState == false)
            {
                switch (VirtualOutputNumber)
                {
                    //VirtualOutput Numbers and Meaning:
                    // 0        Heat/Cool On State
                    case (0):
                        LocalReturnValue = m_CurrentOutputState;
                        break;

                    default:
                        break;
                }
            }

            return LocalReturnValue;
        }

        /// <summary>
        /// Inputs 0 and 1 store the heat and cool disable inputs. Any other number clears both and
        /// returns false.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            if (InputNr == 0)       //Disable Heat
            {
                m_CurrentTsHeatDisableInput = NewState;
                return true;
            }
            else if (InputNr == 1)  //Disable Cool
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
        /// Returns the accepted analink temperature, whatever value number is asked for.
        /// </summary>
        public int GetFunctionValues(uint FunctionValue)
        {
            float TempValue = (m_TempFullRange_Reg * 625) / 5000;
            return m_TempAnalink_Reg;      
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            bool ReturnValue = true;
            return ReturnValue;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            string ReturnValue = "";
            return ReturnValue;
        }
        #region Function Specific
        /// <summary>
        /// Called by the outdoor channel's analink event. The value goes out as transmit register 8
        /// on that register's next turn.
        /// </summary>
        private void OutdoorTempEvent(AnalinkEventArgs Args)
        {
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            m_OutDoorTempAnalink_Reg = Args.m_AnalinkValue;
        }

        /// <summary>
        /// Reads the configured disable channel directly; this runs once, on the first scan, before
        /// any short-press event arrives. Channel state 0 disables heat when inverted and state 1
        /// when not. Disabling drives the heat outputs off and clears the heat-on bit; any other
        /// state re-enables heat, clears the anti-freeze bit and requests a PID step.
        /// </summary>
        private void CheckExt_Signal_DisableHeat()
        {
            if (m_OFF_Signal_Heat == null)
            {
                return;
            }
            if (m_OFF_Signal_Inverted_Heat == true)
            {
                if (m_OFF_Signal_Heat.RetrieveNewChannelState() == 0)
                {
                    if (m_HeatExtDisabled == false)
                    {
                        m_HeatExtDisabled = true;
                        //These lines need to be called to raise event
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                        m_HeatRegulatingOn = false;
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        m_MakePidRegulation = false;
                    }
                }
                else
                {
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
                    m_MakePidRegulation = true;
                }
            }
            else
            {
                if (m_OFF_Signal_Heat.RetrieveNewChannelState() == 1)
                {
                    if (m_HeatExtDisabled == false)
                    {
                        m_HeatExtDisabled = true;
                        //These lines need to be called to raise event
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                        m_HeatRegulatingOn = false;
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                        m_MakePidRegulation = true;
                    }
                }
                else
                {
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
                    m_MakePidRegulation = true;
                }
            }
        }
        /// <summary>
        /// First-scan counterpart for a disable function, reading its virtual output 0. Unlike the
        /// channel check, it applies a disable even when heat is already disabled, and it does not
        /// use the sub-signal stored for that function.
        /// </summary>
        private void CheckExt_Fx_DisableHeat()
        {
            if (m_OFF_Fx_Heat == null)
            {
                return;
            }
            bool LocalSignalState = m_OFF_Fx_Heat.GetFunctionVirtualOutput(0);
            if (m_OFF_Fx_Inverted_Heat == true)
            {
                if (LocalSignalState == false)
                {
                    m_HeatExtDisabled = true;
                    m_HeatOutState = false;
                    SetHeatOutputs(m_HeatOutState);
                    m_HeatRegulatingOn = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                    m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                    m_MakePidRegulation = false;
                }
                else
                {
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
                    m_MakePidRegulation = true;
                }
            }
            else
            {
                if (LocalSignalState == true)
                {
                    m_HeatExtDisabled = true;
                    m_HeatOutState = false;
                    SetHeatOutputs(m_HeatOutState);
                    m_HeatRegulatingOn = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                    m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                    m_MakePidRegulation = false;
                }
                else
                {
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
                    m_MakePidRegulation = true;
                }
            }
        }



        /// <summary>
        /// Cooling version of the first-scan channel check. Re-enabling only clears the
        /// cool-disabled bit and flag, leaving m_CoolRegulatingOn and the cool-on bit as they were.
        /// </summary>
        private void CheckExt_Signal_DisableCool()
        {
            if (m_OFF_Signal_Cool == null)
            {
                return;
            }
            if (m_OFF_Signal_Inverted_Cool == true)
            {
                if (m_OFF_Signal_Cool.RetrieveNewChannelState() == 0)
                {
                    if (m_CoolExtDisabled == false)
                    {
                        m_CoolExtDisabled = true;
                        //These lines need to be called to raise event
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                        m_CoolRegulatingOn = false;

                        m_MasterOutputStatus_Reg |= COOL_DISABLED;
                        m_MasterOutputStatus_Reg &= (ushort)(~COOL_ON_OFF);
                        m_MakePidRegulation = false;
                    }
                }
                else
                {
                    m_CoolExtDisabled = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_MakePidRegulation = true;
                }
            }
            else
            {
                if (m_OFF_Signal_Cool.RetrieveNewChannelState() == 1)
                {
                    if (m_CoolExtDisabled == false)
                    {
                        m_CoolExtDisabled = true;
                        //These lines need to be called to raise event
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                        m_CoolRegulatingOn = false;

                        m_MasterOutputStatus_Reg |= COOL_DISABLED;
                        m_MasterOutputStatus_Reg &= (ushort)(~COOL_ON_OFF);
                        m_MakePidRegulation = true;
                    }
                }
                else
                {
                    m_CoolExtDisabled = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_MakePidRegulation = true;
                }
            }
        }
        /// <summary>
        /// Cooling version of the first-scan function check, re-enabling the same way as
        /// CheckExt_Signal_DisableCool.
        /// </summary>
        private void CheckExt_Fx_DisableCool()
        {
            if (m_OFF_Fx_Cool == null)
            {
                return;
            }
            bool LocalSignalState = m_OFF_Fx_Cool.GetFunctionVirtualOutput(0);
            if (m_OFF_Fx_Inverted_Cool == true)
            {
                if (LocalSignalState == false)
                {
                    m_MasterOutputStatus_Reg |= COOL_DISABLED;
                    m_CoolExtDisabled = true;
                    //These lines need to be called to raise event
                    m_CoolOutState = false;
                    SetCoolOutputs(m_CoolOutState);
                    m_CoolRegulatingOn = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_ON_OFF);
                    m_MakePidRegulation = false;
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_CoolExtDisabled = false;
                    m_MakePidRegulation = true;
                }
            }
            else
            {
                if (LocalSignalState == true)
                {
                    m_MasterOutputStatus_Reg |= COOL_DISABLED;
                    m_CoolExtDisabled = true;
                    //These lines need to be called to raise event
                    m_CoolOutState = false;
                    SetCoolOutputs(m_CoolOutState);
                    m_CoolRegulatingOn = false;
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_ON_OFF);
                    m_MakePidRegulation = false;
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_CoolExtDisabled = false;
                    m_MakePidRegulation = true;
                }
            }
        }

        /// <summary>
        /// Short-press handler for heat disable channels; it looks up the invert setting by channel
        /// number. Disabling happens only on the change from enabled, while the enabling branch
        /// runs on every enabling event and also clears the anti-freeze bit. Both branches request
        /// a PID step.
        /// </summary>
        private void ExtDisableHeatEvent(DigitalEventArgs Args)
        {
            if (m_ExtDisableHeatInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                if (Args.m_ChannelState == false)
                {
                    if (m_HeatExtDisabled == false)
                    {
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                        m_HeatExtDisabled = true;
                        //These lines need to be called to raise event
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                        m_HeatRegulatingOn = false;
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        m_MakePidRegulation = true;
                    }
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    m_MakePidRegulation = true;
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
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
                        //These lines need to be called to raise event
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                        m_HeatRegulatingOn = false;
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        m_MakePidRegulation = true;
                    }
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    m_HeatExtDisabled = false;
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                    m_MakePidRegulation = true;
                    //If no more timeout, stop the minute timer
                    SetAntiFreezeState(false);
                }
            }
        }
        /// <summary>
        /// Cool counterpart. It changes only the cool-disabled bit, the flag and, on disable, the
        /// cool outputs; cool regulation and the cool-on bit stay unchanged.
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
                        //These lines need to be called to raise event
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                    }
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_CoolExtDisabled = false;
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
                        //These lines need to be called to raise event
                        m_CoolOutState = false;
                        SetCoolOutputs(m_CoolOutState);
                    }
                }
                else
                {
                    m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                    m_CoolExtDisabled = false;
                }
            }
        }


        /// <summary>
        /// Flag handler for heat disable functions. Events whose sub-signal differs from the one
        /// stored for that function are ignored. Otherwise it acts like ExtDisableHeatEvent but
        /// requests no PID step.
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
                            //These lines need to be called to raise event
                            m_HeatOutState = false;
                            SetHeatOutputs(m_HeatOutState);
                            m_HeatRegulatingOn = false;
                            m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        }
                    }
                    else
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                        m_HeatExtDisabled = false;
                        m_HeatRegulatingOn = true;
                        m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                        //If no more timeout, stop the minute timer
                        SetAntiFreezeState(false);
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
                            //These lines need to be called to raise event
                            m_HeatOutState = false;
                            SetHeatOutputs(m_HeatOutState);
                            m_HeatRegulatingOn = false;
                            m_MasterOutputStatus_Reg &= (ushort)(~HEAT_ON_OFF);
                        }
                    }
                    else
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                        m_HeatExtDisabled = false;
                        m_HeatRegulatingOn = true;
                        m_MasterOutputStatus_Reg |= HEAT_ON_OFF;
                        //If no more timeout, stop the minute timer
                        SetAntiFreezeState(false);
                    }
                }
            }
        }

        /// <summary>
        /// Cool counterpart of ExtDisableHeatFxEvent, changing only the cool-disabled bit, the flag
        /// and, on disable, the outputs.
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
                            //These lines need to be called to raise event
                            m_CoolOutState = false;
                            SetCoolOutputs(m_CoolOutState);
                        }
                    }
                    else
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                        m_CoolExtDisabled = false;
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
                            //These lines need to be called to raise event
                            m_CoolOutState = false;
                            SetCoolOutputs(m_CoolOutState);
                        }
                    }
                    else
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~COOL_DISABLED);
                        m_CoolExtDisabled = false;
                    }
                }
            }
        }


        /// <summary>
        /// Heat energy save turns on when the watch flag is true, or when it is false with
        /// inversion set. The status bit and flag change only when the state actually differs, and
        /// any sub-signal from the watch function is accepted.
        /// </summary>
        private void HeatEsWatchFxEvent(FxFlagEventArgs Args)
        {
            if (Args.SignalState == true)
            {
                if (m_HeatEsTimeInverted == true)
                {
                    if (m_HeatEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~ES_HEAT_ON);
                        m_HeatEsRegulatingOn = false;
                    }
                }
                else
                {
                    if (m_HeatEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= (ushort)(ES_HEAT_ON);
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
                        m_MasterOutputStatus_Reg |= (ushort)(ES_HEAT_ON);
                        m_HeatEsRegulatingOn = true;
                    }
                }
                else
                {
                    if (m_HeatEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~ES_HEAT_ON);
                        m_HeatEsRegulatingOn = false;
                    }
                }
            }
        }

        /// <summary>
        /// Cooling version of HeatEsWatchFxEvent, driving ES_COOL_ON and m_CoolEsRegulatingOn.
        /// </summary>
        private void CoolEsWatchFxEvent(FxFlagEventArgs Args)
        {
            if (Args.SignalState == true)
            {
                if (m_CoolEsTimeInverted == true)
                {
                    if (m_CoolEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~ES_COOL_ON);
                        m_CoolEsRegulatingOn = false;
                    }
                }
                else
                {
                    if (m_CoolEsRegulatingOn == false)
                    {
                        m_MasterOutputStatus_Reg |= (ushort)(ES_COOL_ON);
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
                        m_MasterOutputStatus_Reg |= (ushort)(ES_COOL_ON);
                        m_CoolEsRegulatingOn = true;
                    }
                }
                else
                {
                    if (m_CoolEsRegulatingOn == true)
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~ES_COOL_ON);
                        m_CoolEsRegulatingOn = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs once a second while the display is lost with a duty cycle configured. Heat stays
        /// off while the off count is at most 100 minus the on time, then stays on for the on time,
        /// then both counts restart. With an on time of 30, that is 71 seconds off then 30 seconds
        /// on. Channels are written only when the state changes.
        /// </summary>
        private void DispLostCycleTimerEvent()
        {
            if (m_DisplayLostHeatOffCount <= (100-m_DisplayLostHeatOnCycle))
            {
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
        /// Called once per scan. When the sync function reports a completed word, the receive
        /// register index selects the buffer that gets it, and register 7 closes the frame with the
        /// sum check. Any exception latches the error state.
        /// </summary>
        public void GetNewDataLinkRxWordIfNeeded()
        {
            // Get new digital bit and shift it into data word according to current TxRegister
            ushort TempRxValues = 0;
            try
            {
                // The returned state is not used here; each word is taken below from the channel's
                // data link value.
                m_DataLinkChannelIn.RetrieveNewChannelState();
                
                if (((IDataLinkProtocol)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId])).GetNewDataLinkRxDataValues())
                {
                    switch (((IDataLinkProtocol)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId])).GetDataLinkCurrentRxRegister() & 0x07)        //we have all Registers
                    {
                        case (0):
                            m_HeatSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (1):
                            m_CurrHeatEsSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (2):
                            m_CurrCoolSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (3):
                            m_CurrCoolEsSetpoint_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (4):
                            m_TempFullRange_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (5):
                            m_TempAnalink_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            break;
                        case (6):
                            // After a master override, the next command word is skipped, so the
                            // buffer keeps its previous value for this frame.
                            if (m_SkipUsedCommandWordNextTime == true)
                            {
                                m_SkipUsedCommandWordNextTime = false;
                            }
                            else
                            {
                                m_UserCommandWord_Buffer = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();
                            }
                            
                            break;
                        case (7):
                            m_UnitChecksum_Reg = m_DataLinkChannelIn.GetCurrentChannelDatalinkValue();

                            // The eight words are added as ushort, so the sum wraps at 65536, and
                            // a frame is valid when the total wraps to 0. For example, seven data
                            // words adding to 0x2345 need a checksum word of 0xDCBB. A frame whose
                            // checksum word is 0 is rejected even if its data adds to 0.
                            TempRxValues = m_HeatSetpoint_Buffer;
                            TempRxValues += m_CurrHeatEsSetpoint_Buffer;
                            TempRxValues += m_CurrCoolSetpoint_Buffer;
                            TempRxValues += m_CurrCoolEsSetpoint_Buffer;
                            TempRxValues += m_TempFullRange_Buffer;
                            TempRxValues += m_TempAnalink_Buffer;
                            TempRxValues += m_UserCommandWord_Buffer;
                            TempRxValues += m_UnitChecksum_Reg;
                            if ((TempRxValues == 0) && (m_UnitChecksum_Reg != 0))
                            {
                                if (m_HeatSetpoint_Buffer != 0)
                                {
                                    if ((m_HeatSetpoint_Buffer != m_CurrHeatSetpoint_Reg) && (m_HeatSetpoint_Buffer <= m_MaxHeatSetpoint_Reg))
                                    {
                                        //m_HeatSetpoint_Reg should change only from an extern request
                                    }
                                }
                                // While the display still reports a different value, pending
                                // external cool and heat setpoints are resubmitted on every valid
                                // frame, which re-arms their transmit handshake.
                                if ((m_CoolSetpointExtern != m_CurrCoolSetpoint_Reg) && (m_CoolSetpointExtern != 0))
                                {
                                    SetParameterValue(2, 0, (int)m_CoolSetpointExtern);
                                }

                                if ((m_HeatSetpointExtern != m_CurrHeatSetpoint_Reg) && (m_HeatSetpointExtern != 0))
                                {
                                    SetParameterValue(0, 0, (int)m_HeatSetpointExtern);
                                }
                                // The heat energy-save value is adopted after two consecutive
                                // valid frames that differ from the register. It is then queued as
                                // parameter 1, and a matching pending external value is cleared.
                                if (m_CurrHeatEsSetpoint_Buffer != m_CurrHeatEsSetpoint_Reg)
                                {
                                    m_CounterSafe1++;
                                    if (m_CounterSafe1 >= 2)
                                    {
                                        m_CounterSafe1 = 0;
                                        m_CurrHeatEsSetpoint_Reg = m_CurrHeatEsSetpoint_Buffer;
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, 0, m_CurrHeatEsSetpoint_Buffer, "");
                                        if (m_HeatEsSetpointExtern == m_CurrHeatEsSetpoint_Buffer)
                                        {
                                            m_HeatEsSetpointExtern = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    m_CounterSafe1 = 0;
                                }
                                // Same two-frame rule for the cool energy-save value, queued as
                                // parameter 3.
                                if (m_CurrCoolEsSetpoint_Buffer != m_CurrCoolEsSetpoint_Reg)
                                {
                                    m_CounterSafe2++;
                                    if (m_CounterSafe2 >= 2)
                                    {
                                        m_CounterSafe2 = 0;
                                        m_CurrCoolEsSetpoint_Reg = m_CurrCoolEsSetpoint_Buffer;
                                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 3, 0, m_CurrCoolEsSetpoint_Buffer, "");
                                        if (m_CoolEsSetpointExtern == m_CurrCoolEsSetpoint_Buffer)
                                        {
                                            m_CoolEsSetpointExtern = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    m_CounterSafe2 = 0;
                                }
                                
                                // Any change to the cool setpoint is queued as parameter 2 before
                                // the register is overwritten further down.
                                if (m_CurrCoolSetpoint_Buffer != m_CurrCoolSetpoint_Reg)
                                {
                                    ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 2, 0, m_CurrCoolSetpoint_Buffer, "");
                                }

                                // The analink temperature is accepted on the second consecutive
                                // frame carrying the same value; the first frame with a new value
                                // only records it. Acceptance also lets the PID start.
                                if (m_TempAnalink_Buffer == temp_analinktemp)
                                {
                                    m_cambioAnalinkCounter++;
                                    if (m_cambioAnalinkCounter >= 1)
                                    {
                                        m_cambioAnalinkCounter = 0;
                                        m_TempAnalink_Reg = m_TempAnalink_Buffer;
                                        StarutupPID = true;
                                    }
                                }
                                else
                                {
                                    temp_analinktemp = m_TempAnalink_Buffer;
                                    m_cambioAnalinkCounter = 0;
                                }
                                // The full-range temperature is accepted when it equals the last
                                // sample, or when the last sample is at least 200 and the new
                                // value is within 200 of it. With a last sample of 1600, a new
                                // 1750 is accepted at once, while a new 1900 only becomes the new
                                // sample and needs a later frame to agree.
                                if (m_TempFullRange_Buffer == temp_fulltemp || (m_TempFullRange_Buffer<=(temp_fulltemp+200)) && (m_TempFullRange_Buffer >= (temp_fulltemp-200)) && (temp_fulltemp >=200) )
                                {
                                    m_cambioFullRangeCounter++;
                                    if (m_cambioFullRangeCounter >= 1)
                                    {
                                        m_cambioFullRangeCounter = 0;
                                        m_TempFullRange_Reg = m_TempFullRange_Buffer;
                                    }
                                }
                                else
                                {
                                    temp_fulltemp = m_TempFullRange_Buffer;
                                    m_cambioFullRangeCounter = 0;

                                }

                                // A new heat setpoint from the display needs the frame that
                                // changes it plus two more frames carrying the same value. From
                                // 210 to 215: the first frame records 215, the next counts 1, and
                                // the one after counts 2 and confirms. Confirmation queues the
                                // value as parameter 0, makes it current and clears all pending
                                // external heat and cool requests.
                                int temporaneo = m_cambiosetPointH;
                                if (m_HeatSetpoint_Buffer == temp_setPointH)
                                {
                                    if (!setconfermato)
                                    {
                                        m_cambiosetPointH++;
                                            if (m_cambiosetPointH >= 2)
                                            {

                                                setconfermato = true;
                                                SYSTEMTIME tempo = SystemRealTime.GetCurrentSystemTime();
                                                string tempostring = "@" + tempo.Hour.ToString("#00") + "." + tempo.Minute.ToString("#00") + "." + tempo.Second.ToString("#00");
                                                LocalDebug(tempostring + " NEW SET FROM TEMDIS CONFIRMED: " + m_HeatSetpoint_Buffer.ToString());
                                                ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 0, 0, temp_setPointH, "");
                                                m_cambiosetPointH = 0;
                                                m_CurrHeatSetpoint_Reg = temp_setPointH;
                                                m_NewTsHeatSetpoint = 0;
                                                m_NewTsCoolSetpoint = 0;
                                                m_HeatSetpointExtern = 0;
                                                m_CoolSetpointExtern = 0;
                                            }
                                            else
                                            {
                                                SYSTEMTIME tempo = SystemRealTime.GetCurrentSystemTime();
                                                string tempostring = "@" + tempo.Hour.ToString("#00") + "." + tempo.Minute.ToString("#00") + "." + tempo.Second.ToString("#00");
                                                LocalDebug(tempostring + " TEMDIS SETPOINT CHANGED FROM " + temp_setPointH.ToString() + " TO " + m_HeatSetpoint_Buffer.ToString()+" COUNTER = "+(m_cambiosetPointH+1).ToString());
                                            }
                                    }
                                }

                                else
                                {
                                    // Any different value restarts the confirmation with that
                                    // value as the new candidate.
                                    setconfermato = false;
                                    m_cambiosetPointH = 0;
                                    SYSTEMTIME tempo = SystemRealTime.GetCurrentSystemTime();
                                    string tempostring = "@" + tempo.Hour.ToString("#00") + "." + tempo.Minute.ToString("#00") + "." + tempo.Second.ToString("#00");
                                    LocalDebug(tempostring + " TEMDIS SETPOINT CHANGED FROM " + temp_setPointH.ToString() + " TO " + m_HeatSetpoint_Buffer.ToString() + " COUNTER = " + (m_cambiosetPointH + 1).ToString());
                                    temp_setPointH = m_HeatSetpoint_Buffer;
                                    m_cambiosetPointH = 0;
                                }
                                // These two copy the display's cool values on every valid frame,
                                // independently of the checks above.
                                m_CurrCoolSetpoint_Reg = m_CurrCoolSetpoint_Buffer;
                                m_CurrCoolEsSetpoint_Reg = m_CurrCoolEsSetpoint_Buffer;
                            
                                // A valid frame also resets the lost-display counters, ends any
                                // fallback cycle and requests one PID step.
                                m_UserCommandWord_Reg = m_UserCommandWord_Buffer;
                                m_DisplayConnectionErrorCount = 0;
                                m_DisplayLostHeatOffCount = 0;
                                m_DisplayLostHeatOnCount = 0;
                                StopDispLostCycleTimer();
                                m_MakePidRegulation = true;
                            }
                            else
                            {
                                // A failed sum check counts toward the lost-display state and
                                // blocks the PID step for this frame.
                                StartDispLostCycleTimer();
                                m_MakePidRegulation = false;
                                LocalDebug("Checking TEMDIS CRC...");
                            }
                            // Runs for every completed frame, valid or not. The LED block from a
                            // cool-off command is released on the fourth frame after the counter
                            // was last set to 3, and GetCurrentSetPoint sets it back to 3 on every
                            // scan while the cool-off bit remains in the command word.
                            if (m_LedBitBlockedByCoolOffCommand == true)
                            {
                                if (m_LedBlockedCounter == 0)
                                {
                                    m_LedBitBlockedByCoolOffCommand = false;
                                }
                                else
                                {
                                    m_LedBlockedCounter--;
                                }
                            }
                            break;
                        default:
                            m_MakePidRegulation = true;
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
        /// When the sync function asks for a new transmit word, the low four bits of its register
        /// index select one of sixteen words. Every word before 15 also goes into the running
        /// checksum. Any exception latches the error state.
        /// </summary>
        public void UpdateDataLinkTxWordIfNeeded()
        {
            try
            {
                if (((IDataLinkProtocol)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId])).SetupNewTxRegisterValues())
                {
                    switch (((IDataLinkProtocol)(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_DataLinkSyncFxId])).GetDataLinkCurrentTxRegister() & 0x0F)
                    {
                        case (0):
                            // Handshake for an external heat setpoint. While the request is
                            // pending and differs from the display's value, the minimum register
                            // sent in this slot is replaced by the requested value and
                            // EXT_HEAT_SPT is set, only once. When the display answers with
                            // EXT_HEAT_SPT_SET, the saved minimum is restored and the request
                            // ends.
                            if (m_ExtHeatSetPointReceived == true)
                            {

                                if (m_NewTsHeatSetpoint != 0)
                                {
                                    if (m_NewTsHeatSetpoint != m_CurrHeatSetpoint_Reg)
                                    {
                                        if ((m_MasterOutputStatus_Reg & EXT_HEAT_SPT) != EXT_HEAT_SPT)
                                        {
                                            m_TempMinHeatSetPoint = m_MinHeatSetpoint_Reg;
                                            m_MinHeatSetpoint_Reg = m_NewTsHeatSetpoint;
                                            m_MasterOutputStatus_Reg |= EXT_HEAT_SPT;
                                        }
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_HEAT_SPT_SET) == EXT_HEAT_SPT_SET)
                                {
                                    m_MinHeatSetpoint_Reg = m_TempMinHeatSetPoint;
                                    m_MasterOutputStatus_Reg &= (ushort)(~EXT_HEAT_SPT);
                                    m_ExtHeatSetPointReceived = false;
                                    m_NewTsHeatSetpoint = 0;
                                    if (m_HeatSetpointExtern == m_CurrHeatSetpoint_Reg)
                                    {
                                        m_HeatSetpointExtern = 0;
                                    }
                                }
                            }
                            // Register 0 starts a new checksum by assignment, so each frame's sum
                            // begins from this word.
                            m_CurrTxRegValue = m_MinHeatSetpoint_Reg;
                            m_MasterChecksum_Reg = m_MinHeatSetpoint_Reg;
                            break;
                        case (1):
                            m_CurrTxRegValue = m_MaxHeatSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxHeatSetpoint_Reg;
                            break;

                        case (2):
                            // Same handshake for the heat energy-save setpoint through the minimum
                            // energy-save register. Ending it leaves m_NewTsHeatEsSetpoint as it
                            // was.
                            if (m_ExtHeatEsSetPointReceived == true)
                            {
                                if (m_NewTsHeatEsSetpoint != 0)
                                {
                                    if (m_NewTsHeatEsSetpoint != m_CurrHeatEsSetpoint_Reg)
                                    {
                                        if ((m_MasterOutputStatus_Reg & EXT_HEAT_ES_SPT) != EXT_HEAT_ES_SPT)
                                        {
                                            m_TempMinHeatEsSetPoint = m_MinHeatEsSetpoint_Reg;
                                            m_MinHeatEsSetpoint_Reg = m_NewTsHeatEsSetpoint;
                                            m_MasterOutputStatus_Reg |= EXT_HEAT_ES_SPT;
                                        }
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_HEAT_ES_SPT_SET) == EXT_HEAT_ES_SPT_SET)
                                {
                                    m_MinHeatEsSetpoint_Reg = m_TempMinHeatEsSetPoint;
                                    m_MasterOutputStatus_Reg &= (ushort)(~EXT_HEAT_ES_SPT);
                                    m_ExtHeatEsSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinHeatEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinHeatEsSetpoint_Reg;
                            break;

                        case (3):
                            m_CurrTxRegValue = m_MaxHeatEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxHeatEsSetpoint_Reg;
                            break;

                        case (4):
                            // Cool setpoint handshake, the same as register 0 but using the
                            // minimum cool register and EXT_COOL_SPT.
                            if (m_ExtCoolSetPointReceived == true)
                            {
                                if (m_NewTsCoolSetpoint != 0)
                                {
                                    if (m_NewTsCoolSetpoint != m_CurrCoolSetpoint_Reg)
                                    {
                                        if ((m_MasterOutputStatus_Reg & EXT_COOL_SPT) != EXT_COOL_SPT)
                                        {
                                            m_TempMinCoolSetPoint = m_MinCoolSetpoint_Reg;
                                            m_MinCoolSetpoint_Reg = m_NewTsCoolSetpoint;
                                            m_MasterOutputStatus_Reg |= EXT_COOL_SPT;
                                        }
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_COOL_SPT_SET) == EXT_COOL_SPT_SET)
                                {
                                    m_MinCoolSetpoint_Reg = m_TempMinCoolSetPoint;
                                    m_MasterOutputStatus_Reg &= (ushort)(~EXT_COOL_SPT);
                                    m_ExtCoolSetPointReceived = false;
                                    m_NewTsCoolSetpoint = 0;
                                    if (m_CoolSetpointExtern == m_CurrCoolSetpoint_Reg)
                                    {
                                        m_CoolSetpointExtern = 0;
                                    }
                                }
                            }
                            m_CurrTxRegValue = m_MinCoolSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinCoolSetpoint_Reg;
                            break;
                        case (5):
                            m_CurrTxRegValue = m_MaxCoolSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxCoolSetpoint_Reg;
                            break;
                        case (6):
                            // Cool energy-save handshake through the minimum cool energy-save
                            // register and EXT_COOL_ES_SPT.
                            if (m_ExtCoolEsSetPointReceived == true)
                            {
                                if (m_NewTsCoolEsSetpoint != 0)
                                {
                                    if (m_NewTsCoolEsSetpoint != m_CurrCoolEsSetpoint_Reg)
                                    {
                                        if ((m_MasterOutputStatus_Reg & EXT_COOL_ES_SPT) != EXT_COOL_ES_SPT)
                                        {
                                            m_TempMinCoolEsSetPoint = m_MinCoolEsSetpoint_Reg;
                                            m_MinCoolEsSetpoint_Reg = m_NewTsCoolEsSetpoint;
                                            m_MasterOutputStatus_Reg |= EXT_COOL_ES_SPT;
                                        }
                                    }
                                }
                                if ((m_UserCommandWord_Reg & EXT_COOL_ES_SPT_SET) == EXT_COOL_ES_SPT_SET)
                                {
                                    m_MinCoolEsSetpoint_Reg = m_TempMinCoolEsSetPoint;
                                    m_MasterOutputStatus_Reg &= (ushort)(~EXT_COOL_ES_SPT);
                                    m_ExtCoolEsSetPointReceived = false;
                                }
                            }
                            m_CurrTxRegValue = m_MinCoolEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MinCoolEsSetpoint_Reg;
                            break;

                        case (7):
                            m_CurrTxRegValue = m_MaxCoolEsSetpoint_Reg;
                            m_MasterChecksum_Reg += m_MaxCoolEsSetpoint_Reg;
                            break;

                        case (8):
                            // Registers 8 to 14 carry the outdoor temperature, status word, first
                            // fixed word, the three BCD words, and then either the floor limit or
                            // the second fixed word.
                            m_CurrTxRegValue = m_OutDoorTempAnalink_Reg;
                            m_MasterChecksum_Reg += m_OutDoorTempAnalink_Reg;
                            break;

                        case (9):
                            m_CurrTxRegValue = m_MasterOutputStatus_Reg;
                            m_MasterChecksum_Reg += m_MasterOutputStatus_Reg;
                            break;
                        case (10):
                            m_CurrTxRegValue = m_DummyWord1_Reg;
                            m_MasterChecksum_Reg += m_DummyWord1_Reg;
                            break;
                        case (11):
                            m_CurrTxRegValue = m_HourMinuteBCD_Reg;
                            m_MasterChecksum_Reg += m_HourMinuteBCD_Reg;
                            break;
                        case (12):
                            m_CurrTxRegValue = m_MonthDayBCD_Reg;
                            m_MasterChecksum_Reg += m_MonthDayBCD_Reg;
                            break;

                        case (13):
                            m_CurrTxRegValue = m_YearBCD_Reg;
                            m_MasterChecksum_Reg += m_YearBCD_Reg;
                            break;

                        case (14):
                            if (m_OperationMode == 2)    //Floor
                            {
                                m_CurrTxRegValue = m_MaxFloorTemp;
                                m_MasterChecksum_Reg += m_MaxFloorTemp;
                            }
                            else
                            {
                                m_CurrTxRegValue = m_DummyWord2_Reg;
                                m_MasterChecksum_Reg += m_DummyWord2_Reg;
                            }
                            break;

                        case (15):
                            // Sends the two's complement of the sum, so all sixteen words add to 0
                            // modulo 65536: a sum of 0x2345 sends 0xDCBB. The sum is cleared for
                            // the next frame.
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
        /// Puts one bit of the current word on the output channel, most significant first, and
        /// advances the index from 0 to 15 and back. FunctionMain calls it once per pass, so one
        /// word takes sixteen passes.
        /// </summary>
        public void SetDataLinkOutState()
        {
            try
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
            catch
            { 
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Called on each failed frame. With a duty cycle configured, the tenth consecutive failure
        /// marks the display lost, zeroes the analink temperature and hooks the one-second handler
        /// once; the count then stays at 10. Without one, every eighth failure clears the desired
        /// heat and cool states, the temperatures and the combined state (raising the event if it
        /// was on), then restarts the count.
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
                        LocalDebug("Sensor Lost!!!");
                        m_TempAnalink_Reg = 0;
                        GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new SystemTimerEvents.OneSecondPastHandler(DispLostCycleTimerEvent);
                        m_DisplayInputLost = true;
                    }
                    m_DisplayConnectionErrorCount = 10;
                }
            }
            else
            {
                m_DisplayConnectionErrorCount++;
                if (m_DisplayConnectionErrorCount >= 8)
                {
                    if (m_CurrentOutputState == true)
                    {
                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                    m_DisplayConnectionErrorCount = 0;
                    m_TempAnalink_Reg = 0;
                    m_TempFullRange_Buffer = 0;
                    m_TempFullRange_Reg = 0;
                    m_CoolOutState = false;
                    m_HeatOutState = false;
                    m_DisplayInputLost = true;
                }
            }
        }

        /// <summary>
        /// Leaves the lost state after a valid frame by unhooking the timer handler and resetting
        /// the counters; it does nothing if the display was not lost.
        /// </summary>
        private void StopDispLostCycleTimer()
        {
            if (m_DisplayInputLost == true)
            {
                m_DisplayConnectionErrorCount = 0;
                m_DisplayLostHeatOffCount = 0;
                m_DisplayLostHeatOnCount = 0;
                GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= new SystemTimerEvents.OneSecondPastHandler(DispLostCycleTimerEvent);
                m_DisplayInputLost = false;
            }
        }

        private void SetAntiFreezeState(bool AntiFreezeOn)
        {
            if (AntiFreezeOn == true)
            {
                m_MasterOutputStatus_Reg |= (ushort)(ANTI_FREEZE_ON_OFF);
            }
            else
            {
                m_MasterOutputStatus_Reg &= (ushort)(~ANTI_FREEZE_ON_OFF);
            }
        }

        /// <summary>
        /// Returns true only when the display's command word reports a floor alarm, leaving
        /// FunctionMain to switch heat off. Otherwise, unless heat is externally disabled, it
        /// compares the full-range temperature with eight times the maximum floor temperature (2160
        /// for 270). Above that it switches heat off itself; at or below it clears HEAT_DISABLED.
        /// This path returns false.
        /// </summary>
        private bool CheckForFloorOverTempAlarm()
        {
            bool ReturnValue = false;

            if ((m_UserCommandWord_Reg & ELKO_FLOOR_ALARM) == ELKO_FLOOR_ALARM)
            {
                m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                ReturnValue = true;
            }
            else
            {
                if (m_HeatExtDisabled == false)
                {
                    if (m_TempFullRange_Reg > (ushort)(m_MaxFloorTemp * 8))
                    {
                        m_HeatOutState = false;
                        SetHeatOutputs(m_HeatOutState);
                        m_MasterOutputStatus_Reg |= HEAT_DISABLED;
                    }
                    else
                    {
                        m_MasterOutputStatus_Reg &= (ushort)(~HEAT_DISABLED);
                    }
                }
                else
                { 

                }
            }

            return ReturnValue;
        }


        /// <summary>
        /// Applies every command bit in the current command word, then returns the setpoint for the
        /// active mode: heat before cool, with energy save swapping in its own setpoint, and 0 when
        /// neither mode regulates. The command word persists until the next valid frame, so each
        /// bit is reapplied on every scan until then.
        /// </summary>
        private ushort GetCurrentSetPoint()
        {   //This function also contains the energy save logic, we dont want to do regulation if energy save is off
            ushort ReturnValue = 0;
           
            // Heat off clears the desired heat state, which FunctionMain writes out unless heat is
            // externally disabled. Heat on is ignored while heat is externally disabled.
            if ((m_UserCommandWord_Reg & SET_HEAT_OFF) == SET_HEAT_OFF)
            {
                m_HeatOutState = false;
                m_HeatRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)(~(HEAT_ON_OFF));
            }
            if ((m_UserCommandWord_Reg & SET_HEAT_ON) == SET_HEAT_ON)
            {
                if (m_HeatExtDisabled == false)
                {
                    m_HeatRegulatingOn = true;
                    m_MasterOutputStatus_Reg |= (ushort)(HEAT_ON_OFF);
                }
            }

            if ((m_UserCommandWord_Reg & SET_HEAT_ES_OFF) == SET_HEAT_ES_OFF)
            {
                m_HeatEsRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)(~(ES_HEAT_ON));
            }
            if ((m_UserCommandWord_Reg & SET_HEAT_ES_ON) == SET_HEAT_ES_ON)
            {

                m_HeatEsRegulatingOn = true;
                m_MasterOutputStatus_Reg |= (ushort)(ES_HEAT_ON);
            }

            // Cool off also clears the LED bit and starts the LED block, so FunctionMain does not
            // set the bit again straight away. Cool on is not checked against the external cool
            // disable.
            if ((m_UserCommandWord_Reg & SET_COOL_OFF) == SET_COOL_OFF)
            {
                m_CoolRegulatingOn = false;
                m_CoolOutState = false;
                m_MasterOutputStatus_Reg &= (ushort)(~(COOL_ON_OFF));
                m_MasterOutputStatus_Reg &= (ushort)(~(LED_STATE));
                m_LedBitBlockedByCoolOffCommand = true;
                m_LedBlockedCounter = 3;
            }
            if ((m_UserCommandWord_Reg & SET_COOL_ON) == SET_COOL_ON)
            {
                m_CoolRegulatingOn = true;
                m_MasterOutputStatus_Reg |= (ushort)(COOL_ON_OFF);
            }
            
            if ((m_UserCommandWord_Reg & SET_COOL_ES_OFF) == SET_COOL_ES_OFF)
            {
                m_CoolEsRegulatingOn = false;
                m_MasterOutputStatus_Reg &= (ushort)(~(ES_COOL_ON));
            }
            if ((m_UserCommandWord_Reg & SET_COOL_ES_ON) == SET_COOL_ES_ON)
            {
                m_CoolEsRegulatingOn = true;
                m_MasterOutputStatus_Reg |= (ushort)(ES_COOL_ON);
            }
            

            if (m_HeatRegulatingOn == true)     //Pick Heat Point
            {
                ReturnValue = m_CurrHeatSetpoint_Reg;
                if (m_HeatEsRegulatingOn == true)
                {
                    ReturnValue = m_CurrHeatEsSetpoint_Reg;
                }
            }
            else if (m_CoolRegulatingOn == true)     //Pick Cool Point
            {
                ReturnValue = m_CurrCoolSetpoint_Reg;
                if (m_CoolEsRegulatingOn == true)
                {
                    ReturnValue = m_CurrCoolEsSetpoint_Reg;
                }
            }

            return ReturnValue;
        }

        /// <summary>
        /// One PID step on the full-range scale, with the error as wanted minus current
        /// temperature, positive when it is too cold. Heating switches on only below the wanted
        /// value with a positive sum, and cooling only when the sum is negative. A wanted value of
        /// 0 means no regulating setpoint and is handled as an anti-freeze request when anti-freeze
        /// is configured.
        /// </summary>
        private void MakePidCalculation(ushort CurrTemp, ushort WantedTemp)
        {
            //USE float for calculations to increase PID accuracy, convert to bake to ints after calculation done.
            bool AntiFreezeActive = false;
            string PIDString = "@";
            // Both values are divided by 80 for the log line and the plausibility check below;
            // CurrTempFloat holds the wanted value and CurrUserTemp the measured one.
            float CurrTempFloat = (float)WantedTemp / 80;
            float CurrUserTemp = (float)CurrTemp / 80;
            // No step runs until an analink temperature has been accepted from a valid frame.
            if (StarutupPID == false)
            {
                LocalDebug("Unable to start PID: data not ready!");
                return;
            }
            // These early returns leave the outputs as they are, except that a zero setpoint with
            // heat disabled and no anti-freeze drives heat off.
            if ((WantedTemp > 0) && (m_HeatExtDisabled == true))
            {
                //We are making heat and heating is disabled
                return;
            }
            if ((WantedTemp == 0) && (m_HeatExtDisabled == true) && (m_AntiFreezeUsed == false))
            {
                //We are making heat and heating is disabled, but no antifreeze used
                m_HeatOutState = false;
                SetHeatOutputs(m_HeatOutState);
                return;
            }
            if ((WantedTemp == 0) && (m_CoolExtDisabled == true))
            {
                //We are making cool and cooling is disabled
                return;
            }
            if ((WantedTemp > 0) && (m_HeatExtDisabled == true) && (m_AntiFreezeUsed == false))
            {
                m_CoolOutState = false;
                SetCoolOutputs(m_CoolOutState);
                return;
            }
            else
            {
                SYSTEMTIME tempo = SystemRealTime.GetCurrentSystemTime();
                PIDString = "@" + tempo.Hour.ToString("#00") + "." + tempo.Minute.ToString("#00") + "." + tempo.Second.ToString("#00");
                // A wanted value above 4000, which is above 50 after dividing by 80, skips the
                // step.
                if (CurrTempFloat > 50)
                {
                    return;
                }
                PIDString += "|" + CurrTempFloat.ToString("#00.00") + "|" + CurrUserTemp.ToString("#00.00");
                


                // Without anti-freeze, a zero setpoint means there is nothing to regulate.
                if ((WantedTemp == 0) && (m_AntiFreezeUsed == false))
                {
                    return;
                }
                else
                {
                    // The anti-freeze bit is cleared on every step that gets this far and set
                    // again below only while anti-freeze is confirmed.
                    SetAntiFreezeState(false);
                    //We are making heat and we have no external disable
                    //Main regulation can procede
                    if (WantedTemp == 0)        //Antifreeze
                    {
                        if (m_AntiFreezeUsed == true)
                        {
                            LocalDebug("Possibile gestione antifreeze, counter =  " + antifreezecounter.ToString());
                            // The post-increment confirms on the fifth zero-setpoint step counted
                            // since the last unsubscribe: counts 0 to 3 fail and count 4 passes.
                            // The counter is then held at 4, so later zero-setpoint steps confirm
                            // at once. The wanted value becomes eight times the anti-freeze
                            // temperature.
                            if (antifreezecounter++ >= 4)
                            {
                                LocalDebug("Confermato antifreeze");
                                antifreezecounter = 4;
                                SetAntiFreezeState(true);
                                WantedTemp = (ushort)(m_AntiFreezeTemp * 8);
                                AntiFreezeActive = true;
                            }
                        }
                    }

                    //P and I part logic, run every 100ms, a Trick must be used to get numbers for I part that are cleaner

                    m_P_I_Part_Counter++;

                    // The error is clamped to plus or minus 8000, and the multiplication by 7 is
                    // done in int and limited to plus or minus 20000 before it is stored in P. The difference
                    // is taken in int and then cast, so a gap larger than a short wraps before it
                    // is clamped.
                    CurrError = (short)(WantedTemp - CurrTemp);
                    if (CurrError > 8000)
                    {
                        CurrError = 8000;
                    }
                    if (CurrError < -8000)
                    {
                        CurrError = -8000;
                    }

                    
                    // Wanted 1760 and current 1700 give an error of 60 and a P part of 420.
                    P_Part = (short)Math.Max(-20000, Math.Min(20000, CurrError * 7));
                    PIDString += "|" + P_Part.ToString();

            

            

                    if ((m_P_I_Part_Counter % 4)==0)
                    {
                        m_AccuError += CurrError;
                        I_Part = (short)(m_AccuError / 128);
                        if (I_Part > 39)
                        {
                            I_Part = 39;
                        }
                        if (I_Part < -39)
                        {
                            I_Part = -39;
                        }
                        
                    }
                    PIDString += "|" + I_Part.ToString();

                    // D is recomputed only on the twentieth step, as the change from the previous
                    // step's error limited to plus or minus 4000, and is held until then.
                    // m_LastError is updated on every step.
                    if (m_P_I_Part_Counter == 20)
                    {
                        D_Part = (short)(CurrError - m_LastError);
                        if (D_Part > 4000)
                        {
                            D_Part = 4000;
                        }
                        if (D_Part < -4000)
                        {
                            D_Part = -4000;
                        }
                    }
                    PIDString += "|" + D_Part.ToString();
                    
                    m_LastError = CurrError;

                    // The parts are added, logged, and then limited to plus or minus 5000. At most
                    // 20000 + 39 + 4000, the sum fits in a short before the limit.
                    PID_Result = (short)(P_Part + I_Part + D_Part);
                    PIDString += "|" + PID_Result.ToString();
                    PIDString += "|" + m_AccuError.ToString();
                    if (PID_Result > 5000)
                    {
                        PID_Result = 5000;
                    }
                    if (PID_Result < -5000)
                    {
                        PID_Result = -5000;
                    }
                    if (m_P_I_Part_Counter >= 20)
                    {
                        m_P_I_Part_Counter = 0;
                        
                    }
                }

                // The heat side takes over whenever heating, heat energy save or confirmed
                // anti-freeze is active, and cooling is forced off. Only the anti-freeze path
                // writes the channels here, because it can run while heat is externally disabled,
                // when FunctionMain skips the heat write.
                if ((m_HeatRegulatingOn == true) || (m_HeatEsRegulatingOn == true) || (AntiFreezeActive == true))
                {
                    m_CoolOutState = false;
                    if (CurrTemp >= WantedTemp)
                    {
                        m_HeatOutState = false;
                    }
                    else
                    {
                        if (PID_Result > 0)
                        {
                            m_HeatOutState = true;
                            
                        }
                        else
                        {
                            m_HeatOutState = false;
                        }
                    }
                    if (AntiFreezeActive == true)
                    {
                        SetHeatOutputs(m_HeatOutState);
                    }
                }
                else if ((m_CoolRegulatingOn == true) || (m_CoolEsRegulatingOn == true))
                {
                    // Cooling turns on only when the sum is negative, that is mainly when the
                    // measured temperature is above the wanted one.
                    m_HeatOutState = false;
                    if (PID_Result < 0)
                    {
                        m_CoolOutState = true;
                    }
                    else
                    {
                        m_CoolOutState = false;
                    }
                }
                if (m_HeatOutState == true)
                {
                    PIDString += "|20|ON";
                }
                else
                {
                    PIDString += "|10|OFF";
                }
                LocalDebug(PIDString);
            }
            
        }


        /// <summary>
        /// Sets or clears LED_STATE in the status word sent as register 9.
        /// </summary>
        private void SetLEDState(bool State)
        {
            if (State == true)
            {
                m_MasterOutputStatus_Reg |= (ushort)(LED_STATE);
            }
            else
            {
                m_MasterOutputStatus_Reg &= (ushort)(~(LED_STATE));
            }
        }

        /// <summary>
        /// Writes the same state to every heat channel. An exception from any channel latches the
        /// error state and leaves the later channels unwritten.
        /// </summary>
        private void SetHeatOutputs(bool State)
        {
            try
            {
                foreach (DuplineOutputChannel HeatOutputChannel in m_HeatOutChannelList)
                {
                    HeatOutputChannel.SetNewChannelState(State);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Cooling counterpart of SetHeatOutputs over m_CoolOutChannelList.
        /// </summary>
        private void SetCoolOutputs(bool State)
        {
            try
            {
                foreach (DuplineOutputChannel CoolOutputChannel in m_CoolOutChannelList)
                {
                    CoolOutputChannel.SetNewChannelState(State);
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }


        /// <summary>
        /// Builds the analink text from the first three colon-separated fields of the receive
        /// channel's analink string plus a temperature. That temperature is the accepted value
        /// while the link is up, or the raw buffer limited to 256 while it is lost. A string with
        /// fewer than three fields makes the indexing throw, and nothing here catches it.
        /// </summary>
        public string GetNewAnalinkChannelValueString()
        {
            string ReturnString = "";
            if (m_IsThisFunctionInErrorState == false)
            {
                string LocalInputFull = m_DataLinkChannelIn.GetChannelAnalinkString();
                //Format is "SRCAMDEV:port:gAddr:value:deltaValue:NrOfBits"
                string[] tempStrings = LocalInputFull.Split(':');
                m_CurrAnalinkString = tempStrings[0];
                m_CurrAnalinkString += ":";
                m_CurrAnalinkString += tempStrings[1];
                m_CurrAnalinkString += ":";
                m_CurrAnalinkString += tempStrings[2];
                m_CurrAnalinkString += ":";
                // The limit changes the buffer itself, so the stored value stays at 256 until the
                // next received word overwrites it.
                if (m_TempAnalink_Buffer > 256)
                {
                    m_TempAnalink_Buffer = 256;
                }
                if (m_DisplayInputLost == false)
                {
                    m_CurrAnalinkString += m_TempAnalink_Reg.ToString();
                }
                else
                {
                    m_CurrAnalinkString += m_TempAnalink_Buffer.ToString();
                }
                ReturnString = m_CurrAnalinkString;
            }
            return ReturnString;
        }
        #endregion

        #region Debug
        private void LocalDebug(string str)
        {
        }
        #endregion
    }
}
