/*
 * Runs a burglar alarm as one bus function that is evaluated at most once per scan. On each scan
 * FunctionMain takes arm/disarm requests from a start channel, from another function's virtual
 * output or from a touch-switch input, and counts the main arming delay. It then watches the
 * sensor inputs of the main group and of an optional zone group, each sensor keeping its own entry
 * at the same index in a set of parallel lists. A sensor that fires enough pulses starts its own
 * disarm delay. When that delay runs out the alarm output latches, the sirens run for the siren
 * time (steady or pulsed), chosen light functions are flashed through their master override, and
 * the buzzer and status outputs follow. Changes are published as sub-signals 0 to 4 through the
 * flag-changed event and the matching virtual outputs, and any caught exception leaves the
 * function in an error state in which it stops running.
 */
using System;
using System.Collections.Generic;
using DuplineBusHandling;
using DuplineChannels;
using SmartHouseController;
using DuplineInterfacesAndUtils;

namespace DuplineComplexFunctions
{
    public class AlarmFunction : IDuplineFunction, IFunctionEventInterface
    {
        #region Local Declarations
        
        const string m_FunctionName = "Burglar Alarm Function";

        #region Basic Fx Declerations

        /// <summary>
        /// Stays null when the constructor gets null; the subscribe methods then do nothing and
        /// m_10Sec stays 0.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler = null;

        /// <summary>
        /// Copied into every raised event's FxId and written first in the status string and the
        /// name text.
        /// </summary>
        private uint m_FunctionID = 0;
        /// <summary>
        /// Set at the start of FunctionMain and cleared by ClearFunctionRunThisScan, so the
        /// function runs once per scan however many callers ask for it, including other functions
        /// that pull it through RunFunctionIfNotRunThisScan.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Lets the first scan that completes publish all five sub-signals once, so listeners start
        /// with the current state even where nothing changed.
        /// </summary>
        private bool m_FirstScan = true;

        #endregion

        #region Main Alarm Declarations

        /// <summary>
        /// Counted in scans. The default 60 stays a raw scan count until SetArmTime converts
        /// seconds. Arming completes once m_MainArmCount reaches this value.
        /// </summary>
        private uint m_ArmTime = 60;

        private DuplineInputChannel m_AlarmStartAddress = null;
        private bool m_AlarmStartInverted = false;
        private bool m_LongPressOnAlarmStart = false;
        /// <summary>
        /// Starts false, so a start channel that is already active on the first scans is not taken
        /// as a request; it must first be read inactive, which sets this flag true.
        /// </summary>
        private bool m_AcceptNewAlarmStartInput = false;

        private bool m_FxMainStartInUsed = false;
        private bool m_FxMainStartInInverted = false;
        private uint m_FxMainStartInId = 0;
        private uint m_FxMainSubSignal = 0;
        /// <summary>
        /// Edge latch for the function-driven start: true means the next active reading counts as
        /// one request. It goes false after the request and true again once the source reads
        /// inactive.
        /// </summary>
        private bool m_AcceptNewFxMainStartIn = false;

        /// <summary>
        /// Set when the arming delay ends and also when a sensor's disarm delay runs out; cleared
        /// only on the disarm path of SetAlarmArmedDesArmedState.
        /// </summary>
        private bool m_MainAlarmArmed = false;
        /// <summary>
        /// Zero means no arming is running. While arming it counts scans up from 1 to m_ArmTime. A
        /// non-zero value also lets a request disarm, and GetFunctionValues reports m_ArmTime minus
        /// this count.
        /// </summary>
        private uint m_MainArmCount = 0;

        /// <summary>
        /// Records that at least one armed scan has run, so ResetAlarmPoints(false) runs once, on
        /// the first scan after both groups become unarmed.
        /// </summary>
        private bool m_AlarmPointsReset = false;
        private bool m_ArmingError = false;
        private bool m_ArmingErrorZone = false;

        /// <summary>
        /// Index i here selects the same sensor in every per-input main list below.
        /// AddAlarmInputChannel appends to all of them in one call, which keeps their lengths
        /// equal; the loops index all of them with the count of this one.
        /// </summary>
        private List<DuplineInputChannel> m_AlarmInputList = new List<DuplineInputChannel>();
        private List<bool> m_UsingLongPressOnAlarmInputList = new List<bool>();
        private List<bool> m_AlarmInputInvertedList = new List<bool>();
        private List<bool> m_AcceptNewInputFromAlarmChannel = new List<bool>();
        /// <summary>
        /// Pulses a sensor must deliver within one counting window before it counts as triggered. A
        /// value of 0 marks the sensor as static.
        /// </summary>
        private List<uint> m_AlarmInputPulsCounts = new List<uint>();
        /// <summary>
        /// Pulses counted in the current window; clamped to the required count once it is reached
        /// while armed.
        /// </summary>
        private List<uint> m_AlarmInputPulsCounters = new List<uint>();
        /// <summary>
        /// Scans without a pulse since the window opened; the window closes when it passes m_10Sec.
        /// </summary>
        private List<uint> m_AlarmInputPulsTimers = new List<uint>();

        /// <summary>
        /// Per-sensor count of consecutive scans in the non-matching state, compared with
        /// m_filter_time_main for static sensors.
        /// </summary>
        private List<uint> m_MainAlarmInputFilter = new List<uint>();
        private List<uint> m_ZoneAlarmInputFilter = new List<uint>();

        /// <summary>
        /// Set on a scan where the sensor fires. Cleared again at the start of each scan by
        /// SetAlarmArmedDesArmedState, and cleared within the scan while too few pulses have been
        /// counted.
        /// </summary>
        private List<bool> m_AlarmStatusFlag = new List<bool>();
        private List<bool> m_AlarmZoneStatusFlag = new List<bool>();

        /// <summary>
        /// True when the sensor was added with a pulse count of 0. Such a sensor reaches its pulse
        /// count on its first flagged scan and also uses the contact filter.
        /// </summary>
        private List<bool> m_MainAlarmInputStatic = new List<bool>();
        private List<bool> m_ZoneAlarmInputStatic = new List<bool>();
        
        /// <summary>
        /// Set when the sensor's disarm delay has run out and cleared at the start of every scan.
        /// Any true entry makes GetAlarmChannelState return true.
        /// </summary>
        private List<bool> m_AlarmStatus = new List<bool>();
        private List<bool> m_AlarmStatusZone = new List<bool>();
        /// <summary>
        /// True means the next pulse opens a new counting window and zeroes the window timer.
        /// FunctionMain clears every entry on armed scans when the buzzer is not in user-signal
        /// mode.
        /// </summary>
        private List<bool> m_ResetTimers = new List<bool>();
        private List<bool> m_ResetTimersZone = new List<bool>();
        /// <summary>
        /// True mutes the buzzer for that sensor. SetBuzzerOutputChannel mutes the main buzzer only
        /// when every entry is true. A sensor that fires sets its entry false.
        /// </summary>
        private List<bool> m_ForceStopBuzzer = new List<bool>();
        private List<bool> m_ForceStopBuzzerZone = new List<bool>();

        /// <summary>
        /// Set once a sensor fires and kept until ResetAlarmPoints; while set, the disarm counter
        /// advances every scan.
        /// </summary>
        private List<bool> m_AlarmInputTrigged = new List<bool>();
        /// <summary>
        /// Disarm delay in scans per sensor, converted from seconds when the sensor is added.
        /// </summary>
        private List<uint> m_AlarmInputDesarmTimes = new List<uint>();
        private List<uint> m_AlarmInputDesarmCounters = new List<uint>();

        #endregion

        #region Zone Alarm Declarations
        /// <summary>
        /// Set by the first zone setter, which also creates the zone lists below. Until then those
        /// lists are null, so every access to them in FunctionMain and the override is guarded by
        /// this flag.
        /// </summary>
        private bool m_ZoneUsed = false;

        private DuplineInputChannel m_ZoneStartAddress = null;
        private bool m_ZoneStartInverted = false;
        private bool m_LongPressOnZoneStart = false;
        /// <summary>
        /// Starts false for the same reason as m_AcceptNewAlarmStartInput: an already active zone
        /// start must be read inactive once before it counts.
        /// </summary>
        private bool m_AcceptNewZoneStartInput = false;

        private bool m_FxZoneStartInUsed = false;
        private bool m_FxZoneStartInInverted = false;
        private uint m_FxZoneStartInId = 0;
        private uint m_FxZoneSubSignal = 0;
        private bool m_AcceptNewFxZoneStartIn = false;

        /// <summary>
        /// Set immediately on a zone arm request, with no delay, or together with the main alarm.
        /// Cleared on either disarm path.
        /// </summary>
        private bool m_ZoneAlarmArmed = false;

        private List<DuplineInputChannel> m_ZoneInputList = null;
        private List<bool> m_UsingLongPressOnZoneInputList = null;
        private List<bool> m_ZoneInputInvertedList = null;
        private List<bool> m_AcceptNewInputFromZoneChannel = null;
        private List<uint> m_ZoneInputPulsCounts = null;
        private List<uint> m_ZoneInputPulsCounters = null;
        private List<uint> m_ZoneInputPulsTimers = null;
        private List<bool> m_ZoneInputTrigged = null;
        private List<uint> m_ZoneInputDesarmTimes = null;
        private List<uint> m_ZoneInputDesarmCounters = null;

        #endregion
        #region Light Flash Declerations
        /// <summary>
        /// Number of scans in 10 seconds and the length of the pulse counting window. It stays 0
        /// when no bus handler was given, which closes the window on every scan without a pulse.
        /// </summary>
        private uint m_10Sec = 0;
        private bool m_LightFlashEnabled = false;
        /// <summary>
        /// Number of calls to FlashAlarmLights between toggles, minus one; converted from seconds
        /// by SetLightFlashTime.
        /// </summary>
        private uint m_LightFlashTime = 0;
        private uint m_LightFlashCount = 0;
        private bool m_LightsOn = false;
        /// <summary>
        /// Stays null until the first AddLightFlashChannel. Each id is looked up in the global
        /// function dictionary every time the lights are driven.
        /// </summary>
        private List<uint> m_LightFxToFlashList = null;
        #endregion

        #region Touch Switch Declerations

        private bool m_CurrentTsMainInput = false;
        /// <summary>
        /// Starts true, unlike the channel latches, so a touch input already true on the first scan
        /// counts as a request.
        /// </summary>
        private bool m_AcceptNewMainInputFromTs = true;
        private bool m_CurrentTsZoneInput = false;
        private bool m_AcceptNewZoneInputFromTs = true;

        #endregion

        #region Siren Declarations

        private bool m_SirenUsed = false;
        /// <summary>
        /// Siren run length in scans. The default 10 is a raw scan count until SetSirenTime
        /// converts minutes.
        /// </summary>
        private uint m_SirenTime = 10;
        /// <summary>
        /// Scans the siren has run during the current alarm. It is parked at m_SirenTime + 2 once
        /// the siren time has expired, and FunctionMain resets it to 0 when a new alarm input
        /// arrives in that state.
        /// </summary>
        private uint m_SirenCount = 0;

        private List<DuplineOutputChannel> m_SirenOutputList = null;

        /// <summary>
        /// Enabled by SetSirenOnTime or SetSirenOffTime with a non-zero value; without it the siren
        /// is held steadily on.
        /// </summary>
        private bool m_PulsingSiren = false;
        private uint m_SirenOnTime = 0;
        private uint m_SirenOnCount = 0;
        private uint m_SirenOffTime = 0;
        private uint m_SirenOffCount = 0;

        #endregion
        #region Alarm Filter Decs

        /// <summary>
        /// Contact filter times in scans for static main and zone sensors, set from seconds by
        /// SetContactInputDelay and SetContactInputDelayZone.
        /// </summary>
        private uint m_filter_time_main = 0;
        private uint m_filter_time_zone = 0;

        #endregion
        #region Status Output Declarations

        private bool m_StatusOutUsed = false;
        private DuplineOutputChannel m_StatusOutAddress = null;
        /// <summary>
        /// Set when a sensor fires while either group is armed, cleared when main or zone is
        /// disarmed. While set, FunctionMain requests the buzzer on every armed scan.
        /// </summary>
        private bool m_UseBuzzerAsUserSignal = false;
        private DuplineOutputChannel m_BuzzerOutAddress = null;
        #endregion

        #region Function Events
        public event FunctionFlagChangedHandler m_FxChangedEvent;

        /// <summary>
        /// A single args instance is refilled and passed on every raise, so a handler that keeps
        /// the reference sees it overwritten by the next raise.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// These five fields hold the last published state of sub-signals 0 to 4 (alarm output,
        /// siren, main armed, zone armed, buzzer), which GetFunctionVirtualOutput returns.
        /// </summary>
        private bool m_CurrentOutputState = false;
        private bool m_CurrentSirenState = false;
        private bool m_CurrentArmedState = false;
        private bool m_CurrentZoneArmedState = false;
        private bool m_BuzzerOutputState = false;
        #endregion

        #region Error Protection Implementation

        /// <summary>
        /// Set by every catch block in this class, and no shown code clears it. Once set,
        /// FunctionMain is no longer run and every virtual output reads false.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;
        #endregion

        /// <summary>
        /// True only while the arming delay counts; reported as bit 31 by GetFunctionValues.
        /// </summary>
        private bool m_armingInProgress = false;

        #endregion
        #region Normal Fx Implementation

        /// <summary>
        /// A null handler leaves the function without bus registration and with a zero-length pulse
        /// window.
        /// </summary>
        public AlarmFunction(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
                // Example: at 10 scans per second this gives 100 scans. The cast to uint drops any
                // fraction.
                m_10Sec = (uint)(10f * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                
            }
        }

        #region Edit Functions
        public void SetFunctionId(uint FunctionID)
        {
            this.m_FunctionID = FunctionID;
        }

        public void SetArmTime(uint ArmTimeSec)
        {
            // Seconds become scans. Example: 60 s at 10 scans per second gives 600; a fractional
            // product is truncated by the cast.
            this.m_ArmTime = (uint)(ArmTimeSec * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }

        #region Alarm Filter Functions
        /// <summary>
        /// Sets the main contact filter time. Example: 2 s at 10 scans per second means a static
        /// main sensor must stay 20 consecutive scans in the filtered state before its flag is
        /// raised.
        /// </summary>
        public void SetContactInputDelay(uint value)
        {
            this.m_filter_time_main = (uint)((float)value * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }
        public void SetContactInputDelayZone(uint value)
        {
            this.m_filter_time_zone = (uint)((float)value * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }
        #endregion

        /// <summary>
        /// A null channel is ignored and the previous one is kept. The channel is read only while
        /// no function start has been set with SetFxMainStartInId.
        /// </summary>
        public void SetAlarmStartChannel(ref DuplineInputChannel StartChannel, bool LongPressEnabled, bool InputInverted)
        {
            if (StartChannel != null)
            {
                this.m_AlarmStartAddress = StartChannel;
                this.m_AlarmStartInverted = InputInverted;
                this.m_LongPressOnAlarmStart = LongPressEnabled;
            }
        }
        /// <summary>
        /// After this call GetAlarmStartChannelState reads the virtual output SubSignal of function
        /// StartFunctionId instead of the start channel; the touch-switch input is still taken as
        /// well.
        /// </summary>
        public void SetFxMainStartInId(uint StartFunctionId, uint SubSignal, bool InvertEnabled)
        {
            this.m_FxMainStartInUsed = true;
            this.m_FxMainStartInInverted = InvertEnabled;
            this.m_FxMainStartInId = StartFunctionId;
            this.m_FxMainSubSignal = SubSignal;
            this.m_AcceptNewFxMainStartIn = true;
        }
        /// <summary>
        /// A null channel is ignored. Every per-input main list gets one entry here, so sensor i
        /// has the same index everywhere. PulsCount 0 makes a static sensor; n greater than 0 needs
        /// n pulses within one window. DesArmTime is converted from seconds to scans. The
        /// window-reset and buzzer-stop flags start true.
        /// </summary>
        public void AddAlarmInputChannel(ref DuplineInputChannel AlarmInput, bool LongPressEnabled, bool InputInverted, uint DesArmTime, uint PulsCount)
        {
            if (AlarmInput != null)
            {
                this.m_AlarmInputList.Add(AlarmInput);
                if (PulsCount == 0)
                {
                    this.m_MainAlarmInputStatic.Add(true);
                }
                else
                {
                    this.m_MainAlarmInputStatic.Add(false);
                }
                this.m_UsingLongPressOnAlarmInputList.Add(LongPressEnabled);
                this.m_AlarmInputInvertedList.Add(InputInverted);
                this.m_AcceptNewInputFromAlarmChannel.Add(true);
                this.m_AlarmInputDesarmTimes.Add((uint)(DesArmTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond()));
                this.m_AlarmInputDesarmCounters.Add(0);
                this.m_AlarmInputTrigged.Add(false);
                this.m_AlarmInputPulsCounts.Add(PulsCount);
                this.m_AlarmInputPulsCounters.Add(0);
                this.m_AlarmInputPulsTimers.Add(0);
                this.m_AlarmStatusFlag.Add(false);
                this.m_AlarmStatus.Add(false);
                this.m_ResetTimers.Add(true);
                this.m_ForceStopBuzzer.Add(true);

                this.m_MainAlarmInputFilter.Add(0);
            }
        }
        /// <summary>
        /// The first zone setter of any kind creates the zone lists and marks the zone as used;
        /// later calls only replace the start channel settings.
        /// </summary>
        public void AddZoneStartChannel(ref DuplineInputChannel StartChannel, bool LongPressEnabled, bool InputInverted)
        {
            if (StartChannel != null)
            {
                if (!this.m_ZoneUsed)
                {
                    this.m_ZoneUsed = true;
                    this.m_ZoneInputList = new List<DuplineInputChannel>();
                    this.m_UsingLongPressOnZoneInputList = new List<bool>();
                    this.m_ZoneInputInvertedList = new List<bool>();
                    this.m_AcceptNewInputFromZoneChannel = new List<bool>();
                    this.m_ZoneInputPulsCounts = new List<uint>();
                    this.m_ZoneInputPulsCounters = new List<uint>();
                    this.m_ZoneInputPulsTimers = new List<uint>();
                    this.m_ZoneInputTrigged = new List<bool>();
                    this.m_ZoneInputDesarmTimes = new List<uint>();
                    this.m_ZoneInputDesarmCounters = new List<uint>();
                }

                this.m_ZoneStartAddress = StartChannel;
                this.m_ZoneStartInverted = InputInverted;
                this.m_LongPressOnZoneStart = LongPressEnabled;
            }
        }

        /// <summary>
        /// Marks the zone as used even when no zone sensors follow, and switches zone start
        /// requests from the channel to the given function's virtual output.
        /// </summary>
        public void SetFxZoneStartInId(uint ZoneStartFunctionId, uint SubSignal, bool InvertEnabled)
        {
            if (!this.m_ZoneUsed)
            {
                this.m_ZoneUsed = true;
                this.m_ZoneInputList = new List<DuplineInputChannel>();
                this.m_UsingLongPressOnZoneInputList = new List<bool>();
                this.m_ZoneInputInvertedList = new List<bool>();
                this.m_AcceptNewInputFromZoneChannel = new List<bool>();
                this.m_ZoneInputPulsCounts = new List<uint>();
                this.m_ZoneInputPulsCounters = new List<uint>();
                this.m_ZoneInputPulsTimers = new List<uint>();
                this.m_ZoneInputTrigged = new List<bool>();
                this.m_ZoneInputDesarmTimes = new List<uint>();
                this.m_ZoneInputDesarmCounters = new List<uint>();
            }
            this.m_FxZoneStartInUsed = true;
            this.m_FxZoneStartInInverted = InvertEnabled;
            this.m_FxZoneStartInId = ZoneStartFunctionId;
            this.m_FxZoneSubSignal = SubSignal;
            this.m_AcceptNewFxZoneStartIn = true;
        }
        /// <summary>
        /// The zone twin of AddAlarmInputChannel. The static, status, reset, buzzer and filter
        /// lists for zones exist from construction, while the rest are created here on first use;
        /// all of them get one entry per sensor.
        /// </summary>
        public void AddZoneInputChannel(ref DuplineInputChannel ZoneInput, bool LongPressEnabled, bool InputInverted, uint DesArmTime, uint PulsCount)
        {
            if (ZoneInput != null)
            {
                if (!this.m_ZoneUsed)
                {
                    this.m_ZoneUsed = true;
                    this.m_ZoneInputList = new List<DuplineInputChannel>();
                    this.m_UsingLongPressOnZoneInputList = new List<bool>();
                    this.m_ZoneInputInvertedList = new List<bool>();
                    this.m_AcceptNewInputFromZoneChannel = new List<bool>();
                    this.m_ZoneInputPulsCounts = new List<uint>();
                    this.m_ZoneInputPulsCounters = new List<uint>();
                    this.m_ZoneInputPulsTimers = new List<uint>();
                    this.m_ZoneInputTrigged = new List<bool>();
                    this.m_ZoneInputDesarmTimes = new List<uint>();
                    this.m_ZoneInputDesarmCounters = new List<uint>();
                }
                if (PulsCount == 0)
                {
                    this.m_ZoneAlarmInputStatic.Add(true);
                }
                else
                {
                    this.m_ZoneAlarmInputStatic.Add(false);
                }
                this.m_ZoneInputList.Add(ZoneInput);
                this.m_UsingLongPressOnZoneInputList.Add(LongPressEnabled);
                this.m_ZoneInputInvertedList.Add(InputInverted);
                this.m_AcceptNewInputFromZoneChannel.Add(true);
                this.m_ZoneInputPulsCounts.Add(PulsCount);
                this.m_ZoneInputPulsCounters.Add(0);
                this.m_ZoneInputPulsTimers.Add(0);
                this.m_ZoneInputTrigged.Add(false);
                this.m_ZoneInputDesarmTimes.Add((uint)(DesArmTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond()));
                this.m_ZoneInputDesarmCounters.Add(0);
                this.m_AlarmZoneStatusFlag.Add(false);
                this.m_AlarmStatusZone.Add(false);
                this.m_ResetTimersZone.Add(true);
                this.m_ForceStopBuzzerZone.Add(true);

                this.m_ZoneAlarmInputFilter.Add(0);
            }
        }

        /// <summary>
        /// The result counts scans, and a light toggles every m_LightFlashTime + 1 calls to
        /// FlashAlarmLights.
        /// </summary>
        public void SetLightFlashTime(uint FlashTimeSec)
        {
            this.m_LightFlashTime = (uint)(FlashTimeSec * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }

        /// <summary>
        /// The first call enables flashing and creates the list. Duplicate ids are kept and are
        /// then driven more than once per call.
        /// </summary>
        public void AddLightFlashChannel(uint LightFxToFlashId)
        {
            if (!this.m_LightFlashEnabled)
            {
                this.m_LightFlashEnabled = true;
                this.m_LightFxToFlashList = new List<uint>();
            }
            this.m_LightFxToFlashList.Add(LightFxToFlashId);
        }

        public void SetSirenTime(uint SirenTimeMin)
        {
            // Minutes become scans. Example: 3 min at 10 scans per second gives 1800 scans.
            this.m_SirenTime = (uint)((SirenTimeMin * 60) * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
        }
        /// <summary>
        /// A zero is ignored and leaves the earlier on-time in place. Where only one of the on and
        /// off times is set, the other stays 0 and its phase lasts a single scan.
        /// </summary>
        public void SetSirenOnTime(uint SirenOnTime)
        {
            if (SirenOnTime != 0)
            {
                this.m_SirenOnTime = (uint)(SirenOnTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                this.m_PulsingSiren = true;
            }

        }
        public void SetSirenOffTime(uint SirenOffTime)
        {
            if (SirenOffTime != 0)
            {
                this.m_SirenOffTime = (uint)(SirenOffTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                this.m_PulsingSiren = true;
            }

        }
        /// <summary>
        /// The first non-null output enables the siren and creates the list; every listed output is
        /// written the same state.
        /// </summary>
        public void AddSirenOutput(ref DuplineOutputChannel NewSirenOutput)
        {
            if (NewSirenOutput != null)
            {
                if (!this.m_SirenUsed)
                {
                    this.m_SirenUsed = true;
                    this.m_SirenOutputList = new List<DuplineOutputChannel>();
                }
                this.m_SirenOutputList.Add(NewSirenOutput);
            }
        }
        /// <summary>
        /// Only the status-used flag and the address are stored; SetStatusOutputChannel checks the
        /// address against null before each write.
        /// </summary>
        public void SetStatusOutput(ref DuplineOutputChannel StatusOutput)
        {
            if (StatusOutput != null)
            {
                this.m_StatusOutUsed = true;
                this.m_StatusOutAddress = StatusOutput;
            }
        }
        /// <summary>
        /// No used flag is kept for the buzzer; SetBuzzerOutputChannel updates the buzzer state and
        /// event even without an output and writes the channel only when one is set.
        /// </summary>
        public void SetBuzzerOutput(ref DuplineOutputChannel BuzzerOutput)
        {
            if (BuzzerOutput != null)
            {
                this.m_BuzzerOutAddress = BuzzerOutput;
            }
        }
        #endregion

        #region Event Functions
        public void SubscribeToFxFlagEvents()
        {
            //No need
        }
        public void UnsubscribeFromFxFlagEvents()
        {
            //No need
        }
        /// <summary>
        /// Raises nothing when no handler is attached; the local state fields are updated by the
        /// callers either way.
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                this.m_FxSignalArgs.FxId = this.m_FunctionID;
                this.m_FxSignalArgs.SubSignal = SubSignal;
                this.m_FxSignalArgs.SignalState = NewState;
                this.m_FxChangedEvent(m_FxSignalArgs);
            }
        }
        /// <summary>
        /// Guarded the same way as RunFunctionIfNotRunThisScan, so an update event after another
        /// caller has already run this function in the same scan does nothing.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            if (!this.m_HaveIRunThisScan && !this.m_IsThisFunctionInErrorState)
            {
                FunctionMain();
            }
        }
        #endregion

        /// <summary>
        /// Registers with the bus handler for the per-scan update call; nothing happens without a
        /// handler.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                this.m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }
        public void UnsubscribeUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                this.m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }


        /// <summary>
        /// The order matters. Start requests and the arming delay come first, then sensor reading
        /// for the armed group, then the alarm output, then lights, then sirens. The siren and
        /// light blocks read the m_CurrentOutputState and m_SirenCount values set earlier in the
        /// same scan.
        /// </summary>
        public void FunctionMain()
        {
            bool NewAlarmStart = false;
            bool NewZoneStart = false;
            bool AlarmInput = false;
            bool ZoneInput = false;
            try
            {
                // Set before any work, so a function this one pulls in during the scan that asks
                // for this one again does not run it a second time.
                m_HaveIRunThisScan = true;

                #region Get Channel Input States
                NewAlarmStart = this.GetAlarmStartChannelState();
                // Also clears every per-scan main status and flag entry, so sensor results below
                // always come from this scan.
                this.SetAlarmArmedDesArmedState(NewAlarmStart);

                #region Get sensor states
                // While the main group is armed, zone start requests are not read at all; the zone
                // sensors are still scanned below.
                if (this.m_MainAlarmArmed)
                {
                    AlarmInput = this.GetAlarmChannelState();
                    if (!m_CurrentArmedState)
                    {
                        m_CurrentArmedState = true;
                        RaiseFxChangedEvent(2, m_CurrentArmedState);
                    }
                    if (this.m_ZoneUsed)
                    {
                        if (!m_CurrentZoneArmedState)
                        {
                            m_CurrentZoneArmedState = true;
                            RaiseFxChangedEvent(3, m_CurrentZoneArmedState);
                        }
                        // The result is dropped, but the call still advances zone pulse and disarm
                        // counters, and an expired zone delay sets m_CurrentOutputState and raises
                        // sub-signal 0 itself.
                        this.GetZoneChannelState();
                    }
                }
                else
                {
                    if (m_CurrentArmedState)
                    {
                        m_CurrentArmedState = false;
                        RaiseFxChangedEvent(2, m_CurrentArmedState);
                    }
                    // With main unarmed, the zone can be armed or disarmed on its own through its
                    // start source.
                    if (this.m_ZoneUsed)    //If we are using an Zone start channel
                    {
                        NewZoneStart = this.GetZoneStartChannelState();
                        SetZoneArmedDesArmedState(NewZoneStart);
                        if (this.m_ZoneAlarmArmed)
                        {
                            ZoneInput = this.GetZoneChannelState();
                            // First armed scan of the zone: readings from this scan are discarded
                            // and all counters are reset, so sensors active at the moment of
                            // arming raise no alarm.
                            if (!m_CurrentZoneArmedState)
                            {
                                ZoneInput = false;
                                AlarmInput = false;
                                LocalDebug("-> Intruder Alarm: Zone Allarm Armed!!!");
                                this.m_CurrentZoneArmedState = true;
                                ResetAlarmPoints(true);
                                // Muting every zone sensor lets SetBuzzerOutputChannel turn the
                                // buzzer off until a zone sensor fires.
                                for (int i = 0; i < m_ForceStopBuzzerZone.Count; i++)
                                {
                                    this.m_ForceStopBuzzerZone[i] = true;
                                }
                                RaiseFxChangedEvent(3, m_CurrentZoneArmedState);
                                this.SetBuzzerOutputChannel(false);
                            }
                        }
                        else
                        {
                            // Runs once on the first scan the zone is seen disarmed, resetting
                            // counters and publishing sub-signal 3.
                            if (m_CurrentZoneArmedState)
                            {
                                m_CurrentZoneArmedState = false;
                                ResetAlarmPoints(true);
                                RaiseFxChangedEvent(3, m_CurrentZoneArmedState);
                            }
                        }
                    }
                }
                #endregion

                #region Manage Internal States

                // Armed branch. The buzzer follows the user-signal flag, and pulse windows stay
                // open while the flag is clear.
                if (this.m_MainAlarmArmed || this.m_ZoneAlarmArmed)
                {
                    if (this.m_UseBuzzerAsUserSignal)
                    {
                        SetBuzzerOutputChannel(true);
                    }
                    else
                    {
                        if (!m_ZoneAlarmArmed)
                        {
                            SetBuzzerOutputChannel(false);
                        }
                        for (int i = 0; i < m_ResetTimers.Count; i++)
                        {
                            m_ResetTimers[i] = false;
                        }
                    }
                    // A sensor result of this scan latches the alarm output. It stays latched
                    // until a disarm path clears it, even on scans where no sensor reports.
                    if (AlarmInput || ZoneInput)
                    {
                        //GPIO Input is High, begin siren time count and activate siren

                        if (!m_CurrentOutputState)
                        {

                            m_CurrentOutputState = true;
                            RaiseFxChangedEvent(0, m_CurrentOutputState);
                        }
                        this.SetBuzzerOutputChannel(true);


                        // A count of exactly m_SirenTime + 2 means the siren time has expired;
                        // setting it back to 0 lets a new alarm start the siren again.
                        if (this.m_SirenCount == this.m_SirenTime + 2)
                        {
                            this.m_SirenCount = 0;
                        }
                    }

                    m_AlarmPointsReset = true;
                }
                else
                {
                    // Runs once after the last armed scan: every sensor's counters are cleared and
                    // its edge latch is re-enabled.
                    if (m_AlarmPointsReset)
                    {
                        ResetAlarmPoints(false);
                        m_AlarmPointsReset = false;
                    }

                    if (m_CurrentOutputState)
                    {

                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                #endregion

                #region Set Light FX states
                // While the siren time runs the lights flash; after it they are forced off. With
                // the alarm output off, flashing state is reset so the next alarm starts from a
                // known point.
                if (m_LightFlashEnabled)
                {
                    if (m_CurrentOutputState)
                    {
                        if (this.m_SirenCount < m_SirenTime)
                        {
                            this.FlashAlarmLights(false);
                            // With no siren outputs, this is what advances the siren count, so
                            // flashing still stops after m_SirenTime.
                            if (!m_SirenUsed)
                            {
                                m_SirenCount++;
                            }
                        }
                        else
                        {
                            this.FlashAlarmLights(true);
                        }
                    }
                    else
                    {
                        if (!this.m_SirenUsed)
                        {
                            m_SirenCount = 0;
                        }
                        this.m_LightFlashCount = 0;
                        this.m_LightsOn = true;
                    }
                }
                #endregion

                #region Set Siren states
                // Siren timing is driven by m_SirenCount. Each alarm scan adds one until
                // m_SirenTime, after which the siren is switched off and the count is parked.
                if (m_CurrentOutputState)
                {
                    if (this.m_SirenCount < m_SirenTime)
                    {
                        // The pulsed siren alternates on and off phases, and each phase lasts its
                        // time plus one scan. Example: on-time 20 and off-time 10 scans, starting
                        // from off, give 11 scans off then 21 scans on, repeating.
                        if (m_PulsingSiren)
                        {
                            if (m_CurrentSirenState)
                            {
                                if (m_SirenOnCount < m_SirenOnTime)
                                {
                                    m_SirenOnCount++;
                                }
                                else
                                {
                                    m_SirenOnCount = 0;
                                    if (m_CurrentSirenState)
                                    {
                                        m_CurrentSirenState = false;
                                        RaiseFxChangedEvent(1, m_CurrentSirenState);
                                    }
                                }
                            }
                            else
                            {
                                if (m_SirenOffCount < m_SirenOffTime)
                                {
                                    m_SirenOffCount++;
                                }
                                else
                                {
                                    m_SirenOffCount = 0;
                                    if (!m_CurrentSirenState)
                                    {
                                        m_CurrentSirenState = true;
                                        RaiseFxChangedEvent(1, m_CurrentSirenState);
                                    }
                                }
                            }
                            this.SetSirenChannelState(this.m_CurrentSirenState);
                        }
                        else
                        {
                            if (!m_CurrentSirenState)
                            {
                                m_CurrentSirenState = true;
                                RaiseFxChangedEvent(1, m_CurrentSirenState);
                            }
                            // The output channels are written every scan even when the state did
                            // not change.
                            this.SetSirenChannelState(this.m_CurrentSirenState);
                        }
                        m_SirenCount++;
                    }
                    else
                    {
                        // Siren time is over: lights are forced off and the siren is turned off,
                        // but the alarm output itself stays latched.
                        if (m_LightFlashEnabled)
                        {
                            FlashAlarmLights(true);
                        }
                        if (m_CurrentSirenState)
                        {
                            m_CurrentSirenState = false;
                            RaiseFxChangedEvent(1, m_CurrentSirenState);
                        }
                        this.SetSirenChannelState(this.m_CurrentSirenState);
                        // The sentinel test makes this reset run once per expiry. Because it
                        // passes true, sensors still active keep their latches closed and cannot
                        // restart the alarm until they are read inactive.
                        if (this.m_SirenCount != (m_SirenTime + 2))
                        {
                            ResetAlarmPoints(true);
                        }
                        this.m_SirenCount = (m_SirenTime + 2);
                        this.m_SirenOnCount = 0;
                        this.m_SirenOffCount = 0;
                    }
                }
                else
                {
                    if (m_CurrentSirenState)
                    {
                        m_CurrentSirenState = false;
                        RaiseFxChangedEvent(1, m_CurrentSirenState);
                    }

                    // No alarm, so all siren counters restart and the next alarm gets the full
                    // siren time.
                    this.m_SirenCount = 0;
                    m_SirenOnCount = 0;
                    m_SirenOffCount = 0;

                    this.SetSirenChannelState(this.m_CurrentSirenState);
                }
                #endregion
                // Publishes all five sub-signals on the first completed scan, whatever their
                // values.
                if (m_FirstScan)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                    RaiseFxChangedEvent(1, m_CurrentSirenState);
                    RaiseFxChangedEvent(2, m_CurrentArmedState);
                    RaiseFxChangedEvent(3, m_CurrentZoneArmedState);
                    RaiseFxChangedEvent(4, m_BuzzerOutputState);
                    m_FirstScan = false;
                }
                #endregion
            }
            catch
            {
                // Any exception disables the function for good, because both run guards check this
                // flag.
                this.m_IsThisFunctionInErrorState = true;
            }
            
        }

        /// <summary>
        /// Lets another function, or a lookup from this one, force this function to run now so the
        /// outputs it reads are current for this scan.
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            if (!this.m_HaveIRunThisScan && !this.m_IsThisFunctionInErrorState)
            {
                this.FunctionMain();
            }
        }

        /// <summary>
        /// Must be called once per scan before the run calls; otherwise the run guard keeps this
        /// function from running again.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            this.m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
            //Not necessary
        }

        /// <summary>
        /// 0 disarms main when it is armed or arming, 1 starts arming main when it is idle, 2
        /// disarms the zone and 3 arms the zone, when a zone is configured. The setters toggle, so
        /// the guard on the current state turns each toggle into a fixed command. A repeated
        /// request has no effect.
        /// </summary>
        public void RunMasterOverrideFunction(UInt32 MasterState)
        {
            if (MasterState == 0)
            {
                // Calls the toggling setter outside FunctionMain, so the disarm happens
                // immediately and FunctionMain's own call later in the scan sees the new state.
                if (this.m_MainAlarmArmed || this.m_MainArmCount != 0)
                {
                    this.SetAlarmArmedDesArmedState(true);
                }
            }
            else if (MasterState == 1)
            {
                // Arming here sets the count to 1 and, in the same call, moves it to 2 when
                // m_ArmTime exceeds 1; FunctionMain then adds its own step in the same scan.
                if (! this.m_MainAlarmArmed && this.m_MainArmCount == 0)
                {
                    this.SetAlarmArmedDesArmedState(true);
                }
            }

            // Zone commands are ignored unless the zone is used, since the zone lists are null
            // before that.
            if (MasterState == 2 && this.m_ZoneUsed)
            {
                if (this.m_ZoneAlarmArmed)
                {
                    this.SetZoneArmedDesArmedState(true);
                }
            }
            else if (MasterState == 3 && this.m_ZoneUsed)
            {
                if (! this.m_ZoneAlarmArmed)
                {
                    this.SetZoneArmedDesArmedState(true);
                }
            }      
        }

        public void DisableMasterOverride()
        {
            //Not Necessary;
        }

        public String GetFunctionName()
        {
            // Example: function id 7 gives "ID: 7 :: Function Type: Burglar Alarm Function"
            // followed by CR LF.
            return String.Format("ID: {0} :: Function Type: {1}\r\n", this.m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// Builds a human-readable listing of the settings and the live state. Counts stored in
        /// scans are printed as they are. Any exception here also puts the function into the error
        /// state.
        /// </summary>
        public String GetFunctionConfig()
        {
            String FunctionConfig = "";

            try
            {
                FunctionConfig = GetFunctionName();


                if (m_IsThisFunctionInErrorState)
                {
                    FunctionConfig += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    // The channel address is printed only when a start channel is set; a start
                    // that comes only from a function input or touch switch prints no address.
                    FunctionConfig += "Arm/Desarm Input: " + (this.m_AlarmStartAddress != null ? this.m_AlarmStartAddress.GetChannelAddressAsString() : "");
                    if (m_AlarmStartInverted)
                    {
                        FunctionConfig += " + INV";
                    }
                    if (this.m_LongPressOnAlarmStart)
                    {
                        FunctionConfig += " + LP";
                    }
                    FunctionConfig += "\r\n";

                    FunctionConfig += String.Format("Alarm Arm Time: {0} Sec.", this.m_ArmTime.ToString() + "\r\n");

                    if (this.m_AlarmInputList.Count != 0)
                    {
                        for (int i = 0; i < m_AlarmInputList.Count; i++)
                        {
                            FunctionConfig += "Alarm Input: " + this.m_AlarmInputList[i].GetChannelAddressAsString();
                            if (m_AlarmInputInvertedList[i])
                            {
                                FunctionConfig += " + INV";
                            }
                            if (this.m_UsingLongPressOnAlarmInputList[i])
                            {
                                FunctionConfig += " + LP";
                            }
                            FunctionConfig += "\r\n";

                        }
                    }
                    // Zone settings are listed only once a zone setter has run, because the zone
                    // lists are null before that.
                    if (m_ZoneUsed)
                    {
                        FunctionConfig += "Arm/Desarm Input: " + (this.m_ZoneStartAddress != null ? this.m_ZoneStartAddress.GetChannelAddressAsString() : "");
                        if (m_ZoneStartInverted)
                        {
                            FunctionConfig += " + INV";
                        }
                        if (this.m_LongPressOnZoneStart)
                        {
                            FunctionConfig += " + LP";
                        }
                        FunctionConfig += "\r\n";
                        if (this.m_ZoneInputList.Count != 0)
                        {
                            for (int i = 0; i < m_ZoneInputList.Count; i++)
                            {
                                FunctionConfig += "Alarm Input: " + this.m_ZoneInputList[i].GetChannelAddressAsString();
                                if (m_ZoneInputInvertedList[i])
                                {
                                    FunctionConfig += " + INV";
                                }
                                if (this.m_UsingLongPressOnZoneInputList[i])
                                {
                                    FunctionConfig += " + LP";
                                }
                                FunctionConfig += "\r\n";

                            }
                        }
                    }
                    if (this.m_LightFlashEnabled)
                    {
                        foreach (UInt32 LightFx in m_LightFxToFlashList)
                        {
                            FunctionConfig += "Light FX To Flash: " + LightFx + "\r\n";
                        }
                        FunctionConfig += String.Format("Light Flash Time: {0} Sec.", this.m_LightFlashTime.ToString() + "\r\n");
                    }
                    // The siren outputs are listed only when at least one was added, since the
                    // list is null otherwise.
                    if (this.m_SirenUsed)
                    {
                        foreach (DuplineOutputChannel SirenChannel in m_SirenOutputList)
                        {
                            FunctionConfig += "Siren Output: " + SirenChannel.GetChannelAddressAsString() + "\r\n";
                        }
                        FunctionConfig += String.Format("Siren Time: {0} Min.", this.m_SirenTime.ToString() + "\r\n");
                    }
                    if (this.m_StatusOutUsed)
                    {
                        FunctionConfig += "Alarm Status Output: " + this.m_StatusOutAddress.GetChannelAddressAsString() + "\r\n";
                    }

                    FunctionConfig += "Alarm Current State: \r\n";
                    if (this.m_MainAlarmArmed)
                    {
                        FunctionConfig += "- Main Alarm Armed! \r\n";
                    }
                    else
                    {
                        FunctionConfig += "- Main Alarm Not Armed! \r\n";
                    }
                    if(m_ZoneUsed)
                    {
                        if (this.m_ZoneAlarmArmed)
                        {
                            FunctionConfig += "- Zone Alarm Armed! \r\n";
                        }
                        else
                        {
                            FunctionConfig += "- Zone Alarm Not Armed! \r\n";
                        }
                    }

                    if (this.m_CurrentOutputState)
                    {
                        FunctionConfig += "- Alarm! \r\n";
                    }
                    else
                    {
                        FunctionConfig += "- No Alarm! \r\n";
                    }
                }
            }
            catch
            {
                // The partial text is dropped and replaced with the error form, and the function
                // stops running from here on.
                this.m_IsThisFunctionInErrorState = true;
                FunctionConfig = GetFunctionName();
                FunctionConfig += "Function State: Error/Disabled \r\n";
            }

            return FunctionConfig;
        }

        /// <summary>
        /// Example: id 7 with the alarm output on gives "7,0,0,1;" and with it off "7,0,0,0;".
        /// </summary>
        public String GetFunctionStatusString()
        {
            String Status = "";
            //For each function the following format is required: I f d func0 ... func1 ... func2 ... func3...;
            Status += this.m_FunctionID.ToString();
            Status += ",0,0,";

            if (m_CurrentOutputState)
            {
                Status += "1;";
            }
            else
            {
                Status += "0;";
            }

            return Status;
        }

        /// <summary>
        /// There are no parameters: reads give 0, writes report success and change nothing.
        /// </summary>
        public Int32 GetParameterValue(Int32 ParamNr, Int32 ParamIndex)
        {
            //No Parameters
            return 0;
        }
        public Boolean SetParameterValue(Int32 ParamNr, Int32 ParamIndex, Int32 NewValue)
        {
            //No parameters
            return true;
        }

        /// <summary>
        /// Sub-signals 0 to 4 are alarm output, siren, main armed, zone armed and buzzer. Any other
        /// number, and every number while in error state, returns false.
        /// </summary>
        public bool GetFunctionVirtualOutput(UInt32 VirtualOutputNumber)
        {
            bool retValue = false;
            if (!this.m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    case 0:
                        retValue = this.m_CurrentOutputState; break;
                    case 1:
                        retValue = this.m_CurrentSirenState; break;
                    case 2:
                        retValue = this.m_CurrentArmedState; break;
                    case 3:
                        retValue = this.m_CurrentZoneArmedState; break;
                    case 4:
                        retValue = this.m_BuzzerOutputState; break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Input 0 is the main touch start and input 1 the zone touch start; each is taken on its
        /// false-to-true edge at the next scan. Any other number clears both and returns false.
        /// </summary>
        public bool SetFunctionInput(UInt32 InputNr,bool NewState)
        {
            
            if (InputNr == 0)
            {
                this.m_CurrentTsMainInput = NewState;
                return true;
            }
            else if(InputNr == 1)
            {
                this.m_CurrentTsZoneInput = NewState;
                return true;
            }
            else
            {
                this.m_CurrentTsMainInput = false;
                this.m_CurrentTsZoneInput = false;
                return false;

            }
        }

        /// <summary>
        /// Bits 0 to 3 are main armed, zone armed, zone used and alarm output, and bit 31 means
        /// arming is in progress. The remaining arming scans are shifted into bits 8 and up, so
        /// values from 2^23 reach bit 31.
        /// </summary>
        public Int32 GetFunctionValues(UInt32 FunctionValue)
        {       
            UInt32 retValue = 0;

            if (this.m_MainAlarmArmed) retValue |= 0x00000001;
            if (this.m_ZoneAlarmArmed) retValue |= 0x00000002;
            if (this.m_ZoneUsed) retValue |= 0x00000004;
            if (this.m_CurrentOutputState) retValue |= 0x00000008;
            if (this.m_armingInProgress) retValue |= 0x80000000;
            // Example: arm time 600 scans and count 150 while arming with a zone give 450 << 8 =
            // 0x1C200, ORed with 0x4 and 0x80000000 to 0x8001C204, which is negative after the
            // cast to Int32. When not arming the count is 0, so the full arm time is reported.
            UInt32 toCalc = m_ArmTime - m_MainArmCount;
            toCalc = toCalc << 8;
            retValue = retValue | toCalc;
            return (int)retValue;
        }

        public bool SetParameterString(Int32 ParamNr, Int32 ParamIndex, String NewValue)
        {
            return true;
        }

        public String GetParameterString(Int32 ParamNr, Int32 ParamIndex)
        {
            return "";
        }

        #endregion

        #region Local Functions

        /// <summary>
        /// Returns true on a single scan per request, detected as an edge from the start channel,
        /// the function start or the touch input. Each source has its own latch that closes on a
        /// request and reopens once that source reads inactive.
        /// </summary>
        private bool GetAlarmStartChannelState()
        {
            bool Retval = false;
            bool FilterActive = false;
            try
            {
                // The hardware start channel is read only when no function start is configured and
                // an address is set.
                if (!m_FxMainStartInUsed)
                {
                    if (this.m_AlarmStartAddress != null)
                    {
                        if (this.m_LongPressOnAlarmStart)
                        {
                            FilterActive = false;
                            // The global per-bus setting picks the filtered read; a channel on a
                            // bus other than 0 to 3 is always read unfiltered.
                            if (this.m_AlarmStartAddress.ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                // The long-press path ignores the inverted setting, and only a
                                // long-press reading counts.
                                if (this.m_AlarmStartAddress.RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewAlarmStartInput)
                                    {
                                        Retval = true;
                                        m_AcceptNewAlarmStartInput = false;
                                    }
                                }
                                else
                                {
                                    m_AcceptNewAlarmStartInput = true;
                                }
                            }
                            else
                            {
                                if (this.m_AlarmStartAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewAlarmStartInput)
                                    {
                                        Retval = true;
                                        m_AcceptNewAlarmStartInput = false;
                                    }
                                }
                                else
                                {
                                    m_AcceptNewAlarmStartInput = true;
                                }
                            }
                        }
                        else
                        {
                            FilterActive = false;
                            if (this.m_AlarmStartAddress.ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_AlarmStartAddress.ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                // Comparing with != against the inverted flag flips the test.
                                // Example: with inversion on, a reading other than short press is
                                // taken as the request edge.
                                if ((this.m_AlarmStartAddress.RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE) != this.m_AlarmStartInverted)
                                {
                                    if (m_AcceptNewAlarmStartInput)
                                    {
                                        Retval = true;
                                        m_AcceptNewAlarmStartInput = false;
                                    }
                                }
                                else
                                {
                                    m_AcceptNewAlarmStartInput = true;
                                }
                            }
                            else
                            {
                                if ((this.m_AlarmStartAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE) != this.m_AlarmStartInverted)
                                {
                                    if (m_AcceptNewAlarmStartInput)
                                    {
                                        Retval = true;
                                        m_AcceptNewAlarmStartInput = false;
                                    }
                                }
                                else
                                {
                                    m_AcceptNewAlarmStartInput = true;
                                }
                            }
                        }
                    }
                }
                if (m_FxMainStartInUsed)
                {
                    //Check Fx Main Input
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxMainStartInId].RunFunctionIfNotRunThisScan();
                    // The source function is run first, unless it has already run this scan, so
                    // its virtual output is current. A failing dictionary lookup lands in the
                    // catch below and puts this function into the error state.
                    if (m_FxMainStartInInverted)
                    {
                        if (!GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxMainStartInId].GetFunctionVirtualOutput(m_FxMainSubSignal))
                        {
                            if (m_AcceptNewFxMainStartIn)
                            {
                                Retval = true;
                                m_AcceptNewFxMainStartIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxMainStartIn = true;
                        }
                    }
                    else
                    {
                        if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxMainStartInId].GetFunctionVirtualOutput(m_FxMainSubSignal))
                        {
                            if (m_AcceptNewFxMainStartIn)
                            {
                                Retval = true;
                                m_AcceptNewFxMainStartIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxMainStartIn = true;
                        }
                    }
                }
                // Touch input requests are taken in addition to whichever start source is
                // configured.
                if (m_CurrentTsMainInput)
                {
                    if (m_AcceptNewMainInputFromTs)
                    {
                        Retval = true;
                        m_AcceptNewMainInputFromTs = false;
                    }
                }
                else
                {
                    m_AcceptNewMainInputFromTs = true;
                }
                
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
            return Retval;
        }

        /// <summary>
        /// Scans all main sensors and returns true once a sensor's disarm delay has run out. Per
        /// sensor the steps are: read the channel into the status flag, count pulses within the
        /// window, mark the sensor triggered, then advance its disarm delay.
        /// </summary>
        private bool GetAlarmChannelState()
        {
            bool Retval = false;
            bool FilterActive = false;
            try
            {
                for (int i = 0; i < this.m_AlarmInputList.Count; i++)
                {
                    // For long-press sensors only the long-press reading is taken as an edge; the
                    // filter counter is not used in this branch.
                    if (this.m_UsingLongPressOnAlarmInputList[i])
                    {
                        //We need to global filter the input before we do anything.
                        FilterActive = false;
                        if (this.m_AlarmInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                        if (this.m_AlarmInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                        if (this.m_AlarmInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                        if (this.m_AlarmInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                        if (FilterActive)
                        {
                            if (this.m_AlarmInputList[i].RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewInputFromAlarmChannel[i])
                                {
                                    this.m_AlarmStatusFlag[i] = true;
                                    m_AcceptNewInputFromAlarmChannel[i] = false;
                                }
                            }
                            else
                            {
                                if (this.m_MainAlarmInputStatic[i])
                                {
                                    
                                    this.m_AlarmStatusFlag[i] = true;
                                    m_AcceptNewInputFromAlarmChannel[i] = false;
                                }
                                m_AcceptNewInputFromAlarmChannel[i] = true;
                            }
                        }
                        else
                        {
                            if (this.m_AlarmInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewInputFromAlarmChannel[i])
                                {
                                    this.m_AlarmStatusFlag[i] = true;
                                    
                                    m_AcceptNewInputFromAlarmChannel[i] = false;
                                }
                            }
                            else
                            {
                                if (this.m_MainAlarmInputStatic[i])
                                {
                                    
                                    this.m_AlarmStatusFlag[i] = true;
                                    m_AcceptNewInputFromAlarmChannel[i] = false;
                                }
                                m_AcceptNewInputFromAlarmChannel[i] = true;
                            }
                        }
                    }
                    else
                    {
                        // An inverted sensor fires on a not-active reading. With the bus filter on
                        // it is read with the immediate call rather than the filtered one.
                        if (this.m_AlarmInputInvertedList[i])
                        {
                            //We need to global filter the input before we do anything.
                            FilterActive = false;
                            if (this.m_AlarmInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                if (this.m_AlarmInputList[i].RetrieveNewChannelStateImmediate() == (uint)SignalState.CHANNEL_NOT_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromAlarmChannel[i])
                                    {
                                        this.m_AlarmStatusFlag[i] = true;
                                        m_AcceptNewInputFromAlarmChannel[i] = false;
                                    }
                                    // For static sensors a matching reading zeroes the contact
                                    // filter and pulse counter.
                                    if (m_MainAlarmInputStatic[i])
                                    {

                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i] = 0;

                                    }
                                }
                                else
                                {//For the filter to work we need to trigger on the first Item that is exceeded!!! So we count the time passed and if it is sufficient we set the alarm flag is high.
                                    // Static sensors count consecutive non-matching scans. When
                                    // the count reaches m_filter_time_main it wraps to 0 and
                                    // raises the flag. Example: with 20 scans the flag rises on
                                    // every 20th such scan; with 0 it rises on every such scan.
                                    if (this.m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i]++;
                                        if (!(this.m_MainAlarmInputFilter[i] < m_filter_time_main))
                                        {
                                            this.m_MainAlarmInputFilter[i] = 0;
                                            this.m_AlarmStatusFlag[i] = true;
                                            m_AcceptNewInputFromAlarmChannel[i] = true;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromAlarmChannel[i] = true;
                                    }
                                }
                            }
                            else
                            {
                                if (this.m_AlarmInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_NOT_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromAlarmChannel[i])
                                    {
                                        this.m_AlarmStatusFlag[i] = true;
                                        
                                        m_AcceptNewInputFromAlarmChannel[i] = false;
                                    }
                                    if (m_MainAlarmInputStatic[i])
                                    {

                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i] = 0;

                                    }
                                }
                                else
                                {//For the filter to work we need to trigger on the first Item that is exceeded!!! So we count the time passed and if it is sufficient we set the alarm flag is high.
                                    if (this.m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i]++;
                                        if (!(this.m_MainAlarmInputFilter[i] < m_filter_time_main))
                                        {
                                            this.m_MainAlarmInputFilter[i] = 0;
                                            this.m_AlarmStatusFlag[i] = true;
                                            m_AcceptNewInputFromAlarmChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromAlarmChannel[i] = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //We need to global filter the input before we do anything.
                            FilterActive = false;
                            if (this.m_AlarmInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_AlarmInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                // A non-inverted sensor fires on a short-press reading; the rest
                                // mirrors the inverted branch with the test reversed.
                                if (this.m_AlarmInputList[i].RetrieveNewChannelStateImmediate() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromAlarmChannel[i])
                                    {
                                        this.m_AlarmStatusFlag[i] = true;
                                        m_AcceptNewInputFromAlarmChannel[i] = false;
                                    }
                                    if (m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i] = 0;
                                    }
                                }
                                else
                                {//For the filter to work we need to trigger on the first Item that is exceeded!!! So we count the time passed and if it is sufficient we set the alarm flag is high.
                                    if (this.m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i]++;
                                        if (!(this.m_MainAlarmInputFilter[i] < m_filter_time_main))
                                        {
                                            this.m_MainAlarmInputFilter[i] = 0;
                                            this.m_AlarmStatusFlag[i] = true;
                                            m_AcceptNewInputFromAlarmChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromAlarmChannel[i] = true;
                                    }
                                }
                            }
                            else
                            {
                                if (this.m_AlarmInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromAlarmChannel[i])
                                    {
                                        this.m_AlarmStatusFlag[i] = true;
                                        m_AcceptNewInputFromAlarmChannel[i] = false;
                                    }
                                    if (m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i] = 0;
                                    }
                                }
                                else
                                {//For the filter to work we need to trigger on the first Item that is exceeded!!! So we count the time passed and if it is sufficient we set the alarm flag is high.
                                    if (this.m_MainAlarmInputStatic[i])
                                    {
                                        this.m_AlarmInputPulsCounters[i] = 0;
                                        this.m_MainAlarmInputFilter[i]++;
                                        if (!(this.m_MainAlarmInputFilter[i] < m_filter_time_main))
                                        {
                                            this.m_MainAlarmInputFilter[i] = 0;
                                            this.m_AlarmStatusFlag[i] = true;
                                            m_AcceptNewInputFromAlarmChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromAlarmChannel[i] = true;
                                    }
                                }
                            }
                        }
                    }
                    // Pulse counting. Example: with a pulse count of 3, the first two flagged
                    // scans in a window are cleared again and the third keeps the flag. A static
                    // sensor keeps its flag on the first pulse because 1 is not less than 0.
                    if (this.m_AlarmStatusFlag[i])
                    {
                        m_AlarmInputPulsCounters[i]++;
                        LocalDebug("-> Intruder Alarm: Allarm Pulse!!! [" + m_AlarmInputPulsCounters[i] + "]");
                        if (m_ResetTimers[i])
                        {
                            m_ResetTimers[i] = false;
                            LocalDebug("-> Intruder Alarm: Reset Counter [" + i + "]");
                            m_AlarmInputPulsTimers[i] = 0;
                        }
                        // While too few pulses have arrived, the flag is cleared so the sensor
                        // does not trigger yet.
                        if (m_AlarmInputPulsCounters[i] < m_AlarmInputPulsCounts[i])
                        {
                            m_AlarmStatusFlag[i] = false;
                        }
                        else
                        {
                            if (m_AlarmStatusFlag[i] && (m_MainAlarmArmed || m_ZoneAlarmArmed))
                            {
                                // The counter is held at the required count, so further pulses
                                // keep the sensor triggered without overflowing the count.
                                m_AlarmInputPulsCounters[i] = m_AlarmInputPulsCounts[i];
                                this.m_UseBuzzerAsUserSignal = true;
                            }
                        }
                    }
                    else
                    {
                        // The post-increment compares the old timer value. Example: with m_10Sec
                        // 100 the window closes on the 101st scan without a pulse, clearing the
                        // count, so pulses spread wider than that start over.
                        if (!(m_AlarmInputPulsTimers[i]++ < m_10Sec))
                        {
                            m_ResetTimers[i] = true;
                            m_AlarmInputPulsCounters[i] = 0;
                            m_AlarmInputPulsTimers[i] = 0;
                            LocalDebug("-> Intruder Alarm: 10 seconds time window passed for main Alarm");
                        }
                    }

                    if (this.m_AlarmStatusFlag[i])
                    {
                        LocalDebug("-> Intruder Alarm: Start desarming time for input " + i);
                        this.m_AlarmInputTrigged[i] = true;
                        // A fired sensor unmutes itself for the buzzer and starts its disarm
                        // delay, even when neither group is armed.
                        m_ForceStopBuzzer[i] = false;
                        if (m_MainAlarmArmed || m_ZoneAlarmArmed)
                        {
                            m_UseBuzzerAsUserSignal = true;
                        }
                    }

                    if (this.m_AlarmInputTrigged[i])
                    {
                        this.m_AlarmInputDesarmCounters[i]++;
                        LocalDebug("-> Intruder Alarm: Desarming time in progress, time = " + m_AlarmInputDesarmCounters[i] + " Limit = " + m_AlarmInputDesarmTimes[i]);
                        // Example: a delay of 300 scans fires when the counter reaches 302. After
                        // that it is clamped to 300, so while the sensor stays triggered the next
                        // scan reads 301 and does not fire, and the one after fires again.
                        if (this.m_AlarmInputDesarmCounters[i] > this.m_AlarmInputDesarmTimes[i] + 1)//NB NB!!! Don't Remove the +1!!!! Otherwise the first scan don't work!! NB NB!!!!
                        {
                            this.m_AlarmInputDesarmCounters[i] = this.m_AlarmInputDesarmTimes[i];
                            LocalDebug("-> Intruder Alarm: Main alarm ON!!!");
                            // An expired main sensor arms both groups as well, so the alarm keeps
                            // running through the armed branch of FunctionMain.
                            this.m_MainAlarmArmed = true;
                            this.m_ZoneAlarmArmed = true;
                            this.m_MainArmCount = 0;
                            SetStatusOutputChannel(true);
                            SetBuzzerOutputChannel(false);
                            for (int j = 0; j < m_ForceStopBuzzer.Count; j++ )
                            {
                                this.m_ForceStopBuzzer[j] = false;
                            }
                            for (int j = 0; j < m_ForceStopBuzzerZone.Count; j++)
                            {
                                this.m_ForceStopBuzzerZone[j] = false;
                            }
                            this.m_AlarmStatusFlag[i] = true;
                            this.m_AlarmStatus[i] = true;
                            Retval = true;
                            if (!m_CurrentOutputState)
                            {
                                m_CurrentOutputState = true;
                                RaiseFxChangedEvent(0, m_CurrentOutputState);
                            }
                        }
                    }
                    // Once any main sensor has expired, the method returns at once, and sensors
                    // with a higher index are not read on that scan.
                    for (int j = 0; j < this.m_AlarmInputList.Count; j++)
                    {
                        if (m_AlarmStatus[j])
                        {
                            Retval = true;
                            return Retval;
                        }
                    }
                }
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
            return Retval;
        }

        /// <summary>
        /// Zone counterpart of GetAlarmStartChannelState, with its own latches. The channel needs
        /// both no function start and a non-null address, because a zone can be enabled without a
        /// start channel.
        /// </summary>
        private bool GetZoneStartChannelState()
        {
            bool Retval = false;
            bool FilterActive = false;
            try
            {
                if (!m_FxZoneStartInUsed && this.m_ZoneStartAddress != null)
                {
                    if (this.m_LongPressOnZoneStart)
                    {
                        FilterActive = false;
                        if (this.m_ZoneStartAddress.ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                        if (FilterActive)
                        {
                            if (this.m_ZoneStartAddress.RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewZoneStartInput)
                                {
                                    Retval = true;
                                    m_AcceptNewZoneStartInput = false;
                                }
                            }
                            else
                            {
                                m_AcceptNewZoneStartInput = true;
                            }
                        }
                        else
                        {
                            if (this.m_ZoneStartAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewZoneStartInput)
                                {
                                    Retval = true;
                                    m_AcceptNewZoneStartInput = false;
                                }
                            }
                            else
                            {
                                m_AcceptNewZoneStartInput = true;
                            }
                        }
                    }
                    else
                    {
                        FilterActive = false;
                        if (this.m_ZoneStartAddress.ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                        if (this.m_ZoneStartAddress.ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                        if (FilterActive)
                        {
                            if ((this.m_ZoneStartAddress.RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE) != this.m_ZoneStartInverted)
                            {
                                if (m_AcceptNewZoneStartInput)
                                {
                                    Retval = true;
                                    m_AcceptNewZoneStartInput = false;
                                }
                            }
                            else
                            {
                                m_AcceptNewZoneStartInput = true;
                            }
                        }
                        else
                        {
                            if ((this.m_ZoneStartAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE) != this.m_ZoneStartInverted)
                            {
                                if (m_AcceptNewZoneStartInput)
                                {
                                    Retval = true;
                                    m_AcceptNewZoneStartInput = false;
                                }
                            }
                            else
                            {
                                m_AcceptNewZoneStartInput = true;
                            }
                        }
                    }
                }
                if (m_FxZoneStartInUsed)
                {
                    //Check Fx Zone Input
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxZoneStartInId].RunFunctionIfNotRunThisScan();
                    if (m_FxZoneStartInInverted)
                    {
                        if (!GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxZoneStartInId].GetFunctionVirtualOutput(m_FxZoneSubSignal))
                        {
                            if (m_AcceptNewFxZoneStartIn)
                            {
                                Retval = true;
                                m_AcceptNewFxZoneStartIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxZoneStartIn = true;
                        }
                    }
                    else
                    {
                        if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_FxZoneStartInId].GetFunctionVirtualOutput(m_FxZoneSubSignal))
                        {
                            if (m_AcceptNewFxZoneStartIn)
                            {
                                Retval = true;
                                m_AcceptNewFxZoneStartIn = false;
                            }
                        }
                        else
                        {
                            m_AcceptNewFxZoneStartIn = true;
                        }
                    }
                }
                if (m_CurrentTsZoneInput)
                {
                    if (m_AcceptNewZoneInputFromTs)
                    {
                        Retval = true;
                        m_AcceptNewZoneInputFromTs = false;
                    }
                }
                else
                {
                    m_AcceptNewZoneInputFromTs = true;
                }
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
            return Retval;
        }

        /// <summary>
        /// Zone counterpart of GetAlarmChannelState using the zone lists and m_filter_time_zone. It
        /// is called only when m_ZoneUsed is set, since several zone lists are null before that.
        /// </summary>
        private bool GetZoneChannelState()
        {
            bool Retval = false;
            bool FilterActive = false;
            try
            {
                for (int i = 0; i < this.m_ZoneInputList.Count; i++)
                {
                    if (this.m_UsingLongPressOnZoneInputList[i])
                    {
                        //We need to global filter the input before we do anything.
                        FilterActive = false;
                        if (this.m_ZoneInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                        if (this.m_ZoneInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                        if (this.m_ZoneInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                        if (this.m_ZoneInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                        if (FilterActive)
                        {
                            if (this.m_ZoneInputList[i].RetrieveNewChannelStateFiltered() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewInputFromZoneChannel[i])
                                {
                                    this.m_AlarmZoneStatusFlag[i] = true;
                                    m_AcceptNewInputFromZoneChannel[i] = false;
                                }
                            }
                            else
                            {
                                if (this.m_ZoneAlarmInputStatic[i])
                                {
                                    this.m_AlarmZoneStatusFlag[i] = true;
                                    m_AcceptNewInputFromZoneChannel[i] = false;
                                }
                                m_AcceptNewInputFromZoneChannel[i] = true;
                            }
                        }
                        else
                        {
                            if (this.m_ZoneInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                            {
                                if (m_AcceptNewInputFromZoneChannel[i])
                                {
                                    this.m_AlarmZoneStatusFlag[i] = true;
                                    m_AcceptNewInputFromZoneChannel[i] = false;
                                }
                            }
                            else
                            {
                                if (this.m_ZoneAlarmInputStatic[i])
                                {
                                    this.m_AlarmZoneStatusFlag[i] = true;
                                    m_AcceptNewInputFromZoneChannel[i] = false;
                                }
                                m_AcceptNewInputFromZoneChannel[i] = true;
                            }
                        }
                    }
                    else
                    {
                        if (this.m_ZoneInputInvertedList[i])
                        {
                            //We need to global filter the input before we do anything.
                            FilterActive = false;
                            if (this.m_ZoneInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                if (this.m_ZoneInputList[i].RetrieveNewChannelStateImmediate() == (uint)SignalState.CHANNEL_NOT_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromZoneChannel[i])
                                    {
                                        this.m_AlarmZoneStatusFlag[i] = true;
                                        m_AcceptNewInputFromZoneChannel[i] = false;
                                    }
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {

                                        this.m_ZoneAlarmInputFilter[i] = 0;
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                    }
                                }
                                else
                                {
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                        this.m_ZoneAlarmInputFilter[i]++;
                                        if (!(this.m_ZoneAlarmInputFilter[i] < m_filter_time_zone))
                                        {
                                            this.m_ZoneAlarmInputFilter[i] = 0;
                                            this.m_AlarmZoneStatusFlag[i] = true;
                                            m_AcceptNewInputFromZoneChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromZoneChannel[i] = true;
                                    }
                                }
                            }
                            else
                            {
                                if (this.m_ZoneInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_NOT_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromZoneChannel[i])
                                    {
                                        this.m_AlarmZoneStatusFlag[i] = true;
                                        m_AcceptNewInputFromZoneChannel[i] = false;
                                    }
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {

                                        this.m_ZoneAlarmInputFilter[i] = 0;
                                        this.m_ZoneInputPulsCounters[i] = 0;

                                    }
                                }
                                else
                                {
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                        this.m_ZoneAlarmInputFilter[i]++;
                                        if (!(this.m_ZoneAlarmInputFilter[i] < m_filter_time_zone))
                                        {
                                            this.m_ZoneAlarmInputFilter[i] = 0;
                                            this.m_AlarmZoneStatusFlag[i] = true;
                                            m_AcceptNewInputFromZoneChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromZoneChannel[i] = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //We need to global filter the input before we do anything.
                            FilterActive = false;
                            if (this.m_ZoneInputList[i].ChannelBus == 0 && GlobalApplicationConfigClass.m_Bus0FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 1 && GlobalApplicationConfigClass.m_Bus1FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 2 && GlobalApplicationConfigClass.m_Bus2FilterActive) FilterActive = true;
                            if (this.m_ZoneInputList[i].ChannelBus == 3 && GlobalApplicationConfigClass.m_Bus3FilterActive) FilterActive = true;
                            if (FilterActive)
                            {
                                if (this.m_ZoneInputList[i].RetrieveNewChannelStateImmediate() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromZoneChannel[i])
                                    {
                                        this.m_AlarmZoneStatusFlag[i] = true;
                                        m_AcceptNewInputFromZoneChannel[i] = false;
                                    }
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneAlarmInputFilter[i] = 0;
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                    }
                                }
                                else
                                {
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                        this.m_ZoneAlarmInputFilter[i]++;
                                        if (!(this.m_ZoneAlarmInputFilter[i] < m_filter_time_zone))
                                        {
                                            this.m_ZoneAlarmInputFilter[i] = 0;
                                            this.m_AlarmZoneStatusFlag[i] = true;
                                            m_AcceptNewInputFromZoneChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromZoneChannel[i] = true;
                                    }
                                }
                            }
                            else
                            {
                                if (this.m_ZoneInputList[i].RetrieveNewChannelState() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE)
                                {
                                    if (m_AcceptNewInputFromZoneChannel[i])
                                    {
                                        this.m_AlarmZoneStatusFlag[i] = true;
                                        m_AcceptNewInputFromZoneChannel[i] = false;
                                    }
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneAlarmInputFilter[i] = 0;
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                    }
                                }
                                else
                                {
                                    if (this.m_ZoneAlarmInputStatic[i])
                                    {
                                        this.m_ZoneInputPulsCounters[i] = 0;
                                        this.m_ZoneAlarmInputFilter[i]++;
                                        if (!(this.m_ZoneAlarmInputFilter[i] < m_filter_time_zone))
                                        {
                                            this.m_ZoneAlarmInputFilter[i] = 0;
                                            this.m_AlarmZoneStatusFlag[i] = true;
                                            m_AcceptNewInputFromZoneChannel[i] = false;
                                        }
                                    }
                                    else
                                    {
                                        m_AcceptNewInputFromZoneChannel[i] = true;
                                    }
                                }
                            }
                        }
                    }
                    // Same pulse counting as the main sensors, using the zone window and counters.
                    if (this.m_AlarmZoneStatusFlag[i])
                    {
                        m_ZoneInputPulsCounters[i]++;
                        LocalDebug("-> Intruder Alarm: Allarm Pulse!!! [" + m_ZoneInputPulsCounters[i] + "]");
                        if (m_ResetTimersZone[i])
                        {
                            m_ResetTimersZone[i] = false;
                            LocalDebug("-> Intruder Alarm: Reset Counter [" + i + "]");
                            m_ZoneInputPulsTimers[i] = 0;
                        }
                        if (m_ZoneInputPulsCounters[i] < m_ZoneInputPulsCounts[i])
                        {
                            m_AlarmZoneStatusFlag[i] = false;
                        }
                        else
                        {
                            if (m_AlarmZoneStatusFlag[i] && (m_MainAlarmArmed || m_ZoneAlarmArmed))
                            {
                                m_ZoneInputPulsCounters[i] = m_ZoneInputPulsCounts[i];
                                this.m_UseBuzzerAsUserSignal = true;
                            }
                        }
                    }
                    else
                    {
                        if (!(m_ZoneInputPulsTimers[i]++ < m_10Sec))
                        {
                            m_ResetTimersZone[i] = true;
                            m_ZoneInputPulsCounters[i] = 0;
                            m_ZoneInputPulsTimers[i] = 0;
                            LocalDebug("-> Intruder Alarm: 10 seconds time window passed for zone Alarm");
                        }
                    }

                    if (this.m_AlarmZoneStatusFlag[i])
                    {
                        LocalDebug("-> Intruder Alarm: Start desarming time for input " + i);
                        this.m_ZoneInputTrigged[i] = true;
                        m_ForceStopBuzzerZone[i] = false;
                        if (m_MainAlarmArmed || m_ZoneAlarmArmed)
                        {
                            m_UseBuzzerAsUserSignal = true;
                        }
                    }

                    if (this.m_ZoneInputTrigged[i])
                    {
                        this.m_ZoneInputDesarmCounters[i]++;
                        LocalDebug("-> Intruder Alarm: zone desarming time in progress, time = " + m_ZoneInputDesarmCounters[i] + " Limit = " + m_ZoneInputDesarmTimes[i]);
                        // Same limit plus one as for main sensors. Example: a delay of 0 scans
                        // fires on the second triggered scan.
                        if (this.m_ZoneInputDesarmCounters[i] > this.m_ZoneInputDesarmTimes[i] + 1)//NB NB!!! Don't Remove the +1! Otherwise the first scan don't work!! NB NB!!!!
                        {
                            this.m_ZoneInputDesarmCounters[i] = this.m_ZoneInputDesarmTimes[i];
                            LocalDebug("-> Intruder Alarm: Zone alarm ON!!!");

                            // Unlike a main sensor, an expired zone sensor arms only the zone,
                            // leaving m_MainAlarmArmed as it was.
                            this.m_ZoneAlarmArmed = true;
                            this.m_MainArmCount = 0;
                            SetStatusOutputChannel(true);
                            SetBuzzerOutputChannel(false);
                            for (int j = 0; j < m_ForceStopBuzzer.Count; j++)
                            {
                                this.m_ForceStopBuzzer[j] = false;
                            }
                            for (int j = 0; j < m_ForceStopBuzzerZone.Count; j++)
                            {
                                this.m_ForceStopBuzzerZone[j] = false;
                            }
                            this.m_AlarmZoneStatusFlag[i] = true;
                            this.m_AlarmStatusZone[i] = true;
                            Retval = true;

                            if (!m_CurrentOutputState)
                            {
                                m_CurrentOutputState = true;
                                RaiseFxChangedEvent(0, m_CurrentOutputState);
                            }
                        }
                    }

                    // Returns as soon as any zone sensor has expired, so zone sensors with a
                    // higher index are skipped on that scan.
                    for (int j = 0; j < this.m_ZoneInputList.Count; j++)
                    {
                        if (m_AlarmStatusZone[j])
                        {
                            Retval = true;
                            return Retval;
                        }
                    }
                }
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
            return Retval;
        }
        
        /// <summary>
        /// Called every scan with the start edge and by the master override; true toggles. While
        /// arming it also advances the delay and blinks the status and buzzer outputs.
        /// </summary>
        private void SetAlarmArmedDesArmedState(bool ArmDesarmAlarm)
        {
            // Per-scan main results are cleared first so a sensor must fire again in this scan to
            // count.
            for(int i = 0;i < this.m_AlarmInputList.Count;i++)
            {
                m_AlarmStatus[i] = false;
                m_AlarmStatusFlag[i] = false;
            }
            if (ArmDesarmAlarm)
            {
                // A request while armed or arming disarms both groups and stops arming; a request
                // while idle starts arming.
                if (this.m_MainAlarmArmed || this.m_MainArmCount != 0)
                {
                    this.m_MainAlarmArmed = false;
                    this.m_ZoneAlarmArmed = false;
                    this.m_MainArmCount = 0;
                    this.m_ArmingError = false;
                    ResetAlarmPoints(false);
                    SetStatusOutputChannel(false);
                    this.m_UseBuzzerAsUserSignal = false;
                    SetBuzzerOutputChannel(false);
                    this.m_armingInProgress = false;


                    LocalDebug("-> Intruder Alarm: Main alarm deactivated");
                    RaiseFxChangedEvent(2, this.m_MainAlarmArmed);
                    if (m_LightFlashEnabled && m_CurrentOutputState)
                    {
                        FlashAlarmLights(true);
                    }
                }
                else
                {
                    // Sensors are read once at the start of arming so their edge and pulse state
                    // is current; FunctionMain does not read main sensors again until arming
                    // completes.
                    GetAlarmChannelState();
                    if (m_ZoneUsed)
                    {
                        GetZoneChannelState();
                    }
                    this.m_MainArmCount = 1;
                }
            }
            if (this.m_MainArmCount != 0)
            {
                if (!this.m_ArmingError)
                {
                    LocalDebug("-> Intruder Alarm: Arming Time: " + m_MainArmCount);
                    // Example: with an arm time of 600, the request scan moves the count from 1 to
                    // 2 and arming completes 599 scans later. With an arm time of 0 or 1, it
                    // completes on the request scan.
                    if (!(this.m_MainArmCount < this.m_ArmTime))
                    {
                        this.m_armingInProgress = false;
                        this.m_MainAlarmArmed = true;
                        this.m_ZoneAlarmArmed = true;
                        this.m_MainArmCount = 0;
                        SetStatusOutputChannel(true);
                        SetBuzzerOutputChannel(false);
                        ResetAlarmPoints(true);
                        // Closing every latch means sensors already active at the end of arming
                        // give no edge; they must first be read inactive.
                        for (int i = 0; i < m_AlarmInputList.Count; i++)
                        {
                            m_AlarmStatusFlag[i] = false;
                            m_AcceptNewInputFromAlarmChannel[i] = false;
                        }
                        if (m_ZoneUsed)
                        {
                            for (int i = 0; i < m_ZoneInputList.Count; i++)
                            {
                                m_AlarmZoneStatusFlag[i] = false;
                                m_AcceptNewInputFromZoneChannel[i] = false;
                            }

                            for (int i = 0; i < m_ForceStopBuzzerZone.Count; i++)
                            {
                                this.m_ForceStopBuzzerZone[i] = true;
                            }
                        }
                        // Every sensor starts muted, so the buzzer stays off until a sensor fires.
                        for (int i = 0; i < m_ForceStopBuzzer.Count; i++)
                        {
                            this.m_ForceStopBuzzer[i] = true;
                        }

                        LocalDebug("-> Intruder Alarm: Main Alarm activated!!!");
                        SetStatusOutputChannel(true);
                        SetBuzzerOutputChannel(false);
                        RaiseFxChangedEvent(2, this.m_MainAlarmArmed);
                    }
                    else
                    {
                        this.m_armingInProgress = true;
                        this.m_MainArmCount++;
                        // Status and buzzer pulse on for one scan in five during arming, when the
                        // count is a multiple of 5.
                        if (this.m_MainArmCount % 5 == 0)
                        {
                            SetStatusOutputChannel(true);
                            SetBuzzerOutputChannel(true);
                        }
                        else
                        {
                            SetStatusOutputChannel(false);
                            SetBuzzerOutputChannel(false);
                        }
                    }
                }
                else
                {
                    // Error branch: status and buzzer toggle on every scan, and the count keeps
                    // rising.
                    if (this.m_MainArmCount % 2 == 0)
                    {
                        SetStatusOutputChannel(true);
                        SetBuzzerOutputChannel(true);
                    }
                    else
                    {
                        SetStatusOutputChannel(false);
                        SetBuzzerOutputChannel(false);
                    }
                    this.m_MainArmCount++;
                }
            }
        }

        /// <summary>
        /// Zone toggle. Disarm is taken while armed or when the zone arming error flag is set.
        /// Otherwise the zone arms at once, without a delay, unless that error flag is set.
        /// </summary>
        private void SetZoneArmedDesArmedState(bool ArmDesarmZone)
        {
                for (int i = 0; i < m_ZoneInputList.Count; i++)
                {
                    m_AlarmStatusZone[i] = false;
                    m_AlarmZoneStatusFlag[i] = false;
                }
            if (ArmDesarmZone)
            {
                // Disarming the zone also clears the alarm output and stops a main arming in
                // progress by zeroing m_MainArmCount.
                if(this.m_ZoneAlarmArmed || this.m_ArmingErrorZone)
                {
                    this.m_ZoneAlarmArmed = false;
                    this.m_MainArmCount = 0;
                    ResetAlarmPoints(false);

                    this.m_ZoneAlarmArmed = false;
                    if (m_LightFlashEnabled && m_CurrentOutputState)
                    {
                        FlashAlarmLights(true);
                    }
                    if (m_CurrentZoneArmedState)
                    {
                        m_CurrentZoneArmedState = false;
                        RaiseFxChangedEvent(3, m_CurrentZoneArmedState);
                        LocalDebug("-> Intruder Alarm: Zone alarm deactivated");

                    }
                    m_UseBuzzerAsUserSignal = false;
                    SetBuzzerOutputChannel(false);
                    SetStatusOutputChannel(false);
                    this.m_ArmingErrorZone = false;


                    ResetAlarmPoints(false);
                    if (m_CurrentOutputState)
                    {

                        m_CurrentOutputState = false;
                        RaiseFxChangedEvent(0, m_CurrentOutputState);
                    }
                }
                else
                {
                    // Closing the zone latches before the read means zone sensors already active
                    // when the zone is armed produce no edge.
                    for (int i = 0; i < m_ZoneInputList.Count; i++)
                    {
                        m_AlarmZoneStatusFlag[i] = false;
                        m_AcceptNewInputFromZoneChannel[i] = false;
                    }
                    GetZoneChannelState();
                    if (!this.m_ArmingErrorZone)
                    {
                        this.m_ZoneAlarmArmed = true;
                        SetBuzzerOutputChannel(false);
                    }
                }
            }
        }

        
        /// <summary>
        /// Clears every per-sensor counter, trigger and filter for both groups. Passing false also
        /// reopens the edge latches so active sensors can fire again; passing true keeps them
        /// closed until each sensor reads inactive.
        /// </summary>
        private void ResetAlarmPoints(bool FromSirenTimeOut)
        {
            for (int i = 0; i < this.m_AcceptNewInputFromAlarmChannel.Count; i++)
            {
                if (!FromSirenTimeOut)
                {
                    this.m_AcceptNewInputFromAlarmChannel[i] = true;
                }
                this.m_AlarmInputDesarmCounters[i] = 0;
                this.m_AlarmInputTrigged[i] = false;
                this.m_AlarmInputPulsCounters[i] = 0;
                this.m_AlarmInputPulsTimers[i] = 0;
                this.m_MainAlarmInputFilter[i] = 0;
            }
            if (m_ZoneUsed)
            {
                for (int i = 0; i < this.m_AcceptNewInputFromZoneChannel.Count; i++)
                {
                    if (!FromSirenTimeOut)
                    {
                        this.m_AcceptNewInputFromZoneChannel[i] = true;
                    }
                    this.m_ZoneInputPulsCounters[i] = 0;
                    this.m_ZoneInputPulsTimers[i] = 0;
                    this.m_ZoneInputTrigged[i] = false;
                    this.m_ZoneInputDesarmCounters[i] = 0;
                    this.m_ZoneAlarmInputFilter[i] = 0;
                }
            }

        }

        /// <summary>
        /// Writes the same state to every siren output; with no sirens configured nothing is
        /// written.
        /// </summary>
        private void SetSirenChannelState(bool SirenState)
        {
            try
            {
                if (m_SirenOutputList != null)
                {
                    foreach (DuplineOutputChannel SirenChannel in m_SirenOutputList)
                    {
                        SirenChannel.SetNewChannelState(SirenState);
                    }
                }
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Example: with a flash time of 4 scans, the count rises over four calls and the fifth
        /// toggles the lights, so each on or off phase lasts five calls. Passing true forces the
        /// lights off and restarts the count.
        /// </summary>
        private void FlashAlarmLights(bool ForceOffLights)
        {
            try
            {
                if (!ForceOffLights)
                {
                    if (!(m_LightFlashCount < m_LightFlashTime))
                    {
                        m_LightFlashCount = 0;
                        if (m_LightsOn)
                        {
                            m_LightsOn = false;
                        }
                        else
                        {
                            m_LightsOn = true;
                        }
                    }
                    else
                    {
                        m_LightFlashCount++;
                    }
                }
                else
                {
                    m_LightFlashCount = 0;
                    m_LightsOn = false;
                }
                // Each light function is switched through its override and then run now unless it
                // has already run this scan. A missing id or a null list lands in the catch and
                // sets the error state.
                foreach (uint FxID in m_LightFxToFlashList)
                {
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxID].EnableMasterOverride(); //Lock the other functions
                    if (m_LightsOn)
                    {
                        GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxID].RunMasterOverrideFunction(1);
                    }
                    else
                    {
                        GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxID].RunMasterOverrideFunction(0);
                    }
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxID].RunFunctionIfNotRunThisScan();
                    GlobalApplicationConfigClass.m_Global_FunctionDictionary[FxID].DisableMasterOverride(); //Release the others.
                }
            }
            catch
            {
                this.m_IsThisFunctionInErrorState = true;
            }
        }

        /// <summary>
        /// Does nothing when no status output was set.
        /// </summary>
        private void SetStatusOutputChannel(bool CurrentOutputState)
        {
            if (m_StatusOutAddress != null)
            {
                m_StatusOutAddress.SetNewChannelState(CurrentOutputState);
            }
        }

        /// <summary>
        /// The request is forced off when neither group may sound. The main group may not sound
        /// when it is unarmed or when every main sensor is muted. The zone group may not sound when
        /// it is armed, has sensors and all of them are muted. Example: with main armed and every
        /// main sensor muted, an unarmed zone or one with no sensors still lets the request
        /// through.
        /// </summary>
        private void SetBuzzerOutputChannel(bool BuzzerOutputState)
        {
            int Count = 0;
            int CountZone = 0;
            bool UseMainBuzzer = true;
            bool UseZoneBuzzer = true;

            if (m_MainAlarmArmed)
            {
                for (int i = 0; i < m_ForceStopBuzzer.Count; i++)
                {
                    if (m_ForceStopBuzzer[i])
                    {
                        Count++;
                    }
                }
                // With no main sensors both counts are 0, so an armed main group is treated as
                // fully muted.
                if (Count == m_ForceStopBuzzer.Count)
                {
                    UseMainBuzzer = false;
                }
            }
            if (m_ZoneAlarmArmed && m_ForceStopBuzzerZone.Count > 0)
            {
                for (int i = 0; i < m_ForceStopBuzzerZone.Count; i++)
                {
                    if (m_ForceStopBuzzerZone[i])
                    {
                        CountZone++;
                    }
                }
                if (CountZone == m_ForceStopBuzzerZone.Count)
                {
                    UseZoneBuzzer = false;
                }
            }
            if (UseMainBuzzer && !m_MainAlarmArmed) UseMainBuzzer = false;

            if (!UseZoneBuzzer && !UseMainBuzzer)
            {
                BuzzerOutputState = false;
            }

            // The event fires only on change, while the channel below is written on every call.
            if (this.m_BuzzerOutputState != BuzzerOutputState)
            {
                this.m_BuzzerOutputState = BuzzerOutputState;
                RaiseFxChangedEvent(4, this.m_BuzzerOutputState);
            }
            if (m_BuzzerOutAddress != null)
            {
                m_BuzzerOutAddress.SetNewChannelState(BuzzerOutputState);
            }
        }

        /// <summary>
        /// Diagnostic messages go to the debug output only.
        /// </summary>
        private void LocalDebug(String str)
        {
            System.Diagnostics.Debug.WriteLine(str);
        }
        #endregion
    }
}
