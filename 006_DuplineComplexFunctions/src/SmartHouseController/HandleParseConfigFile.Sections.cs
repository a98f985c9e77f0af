using System;
using System.Collections.Generic;

namespace SmartHouseController
{
    internal partial class HandleParseConfigFile
    {
        // General setup labels
        private const string GlobalConfigHashCode = "[KONFIGKEY]";
        /// <summary>
        /// Section markers are compared against whole lines, so their exact spelling, brackets and
        /// spaces must match the file.
        /// </summary>
        private const string GlobalConfigArea = "[GLOBAL SETUP]";
        private const string DuplineChannelFilter = "[FILTER_INFO]";
        private const string ModbusConfigTag = "[MODBUS]";

        // Functions labels
        private const string FunctionConfigArea = "[FX CONFIG]";
        private const string LightFunction = "[FX LIGHT]";
        private const string CarHeatingFunction = "[FX CARHEATING]";
        private const string ToggleFunction = "[FX TOGGLE]";
        private const string MonostableFunction = "[FX MONOSTABLE]";
        private const string DimmerFunction = "[FX DIMMER]";
        private const string AlarmFunction = "[FX ALARM]";
        private const string SmokeFunction = "[FX SMOKE]";
        private const string WaterFunction = "[FX WATER]";
        private const string CalenderFunction = "[FX CALENDER]";
        private const string WatchFunction = "[FX WATCH]";
        private const string TimerFunction = "[FX TIMER]";
        private const string MultiGateFunction = "[FX MULTIGATE]";
        private const string SequenceFunction = "[FX SEQUENCE]";
        private const string ThermostatFunction = "[FX THERMOSTAT]";
        private const string TempDisplayFunction = "[FX PIDBOW]";
        private const string ElkoDisplayFunction = "[FX PIDBEW]";
        private const string AnalinkPidFunction = "[FX PID]";
        private const string TempAnalinkFunction = "[FX ANALINK]";
        private const string RollerBlindFunction = "[FX ROLLERBLIND]";
        private const string RollerBlindWindowFunction = "[FX WINDOW]";
        private const string DataLinkSyncFunction = "[FX DATALINKSYNC]";
        private const string LightSyncFunction = "[FX LIGHTSYNC]";
        private const string RecordPlaybackFunction = "[FX RECORD]";
        private const string GsmSmsFunction = "[SMS SETUP]";
        private const string ConstantLightFunction = "[FX CONSTLIGHT]";

        // Touchscreen labels
        private const string TouchScreenArea = "[TOUCH CONFIG]";

        // Datalogger labels
        private const string DataLogArea = "<DATALOG SETUP>";

        // Area end labels
        private const string GlobalConfigHashCodeEnd = "[END KONFIGKEY]";
        private const string GlobalConfigAreaEnd = "[END GLOBAL SETUP]";
        private const string DuplineChannelFilterEnd = "[END FILTER_INFO]";
        private const string ModbusConfigTagEnd = "[END MODBUS]";
        private const string FunctionConfigAreaEnd = "[END FX CONFIG]";
        private const string LightFunctionEnd = "[END FX LIGHT]";
        private const string CarHeatingFunctionEnd = "[END FX CARHEATING]";
        private const string ToggleFunctionEnd = "[END FX TOGGLE]";
        private const string MonostableFunctionEnd = "[END FX MONOSTABLE]";
        private const string DimmerFunctionEnd = "[END FX DIMMER]";
        private const string AlarmFunctionEnd = "[END FX ALARM]";
        private const string SmokeFunctionEnd = "[END FX SMOKE]";
        private const string WaterFunctionEnd = "[END FX WATER]";
        private const string CalenderFunctionEnd = "[END FX CALENDER]";
        private const string WatchFunctionEnd = "[END FX WATCH]";
        private const string TimerFunctionEnd = "[END FX TIMER]";
        private const string MultiGateFunctionEnd = "[END FX MULTIGATE]";
        private const string SequenceFunctionEnd = "[END FX SEQUENCE]";
        private const string ThermostatFunctionEnd = "[END FX THERMOSTAT]";
        private const string TempDisplayFunctionEnd = "[END FX PIDBOW]";
        private const string ElkoDisplayFunctionEnd = "[END FX PIDBEW]";
        private const string AnalinkPidFunctionEnd = "[END FX PID]";
        private const string TempAnalinkFunctionEnd = "[END FX ANALINK]";
        private const string RollerBlindFunctionEnd = "[END FX ROLLERBLIND]";
        private const string RollerBlindWindowFunctionEnd = "[END FX WINDOW]";
        private const string DataLinkSyncFunctionEnd = "[END FX DATALINKSYNC]";
        private const string LightSyncFunctionEnd = "[END FX LIGHTSYNC]";
        private const string RecordPlaybackFunctionEnd = "[END FX RECORD]";
        private const string GsmSmsFunctionEnd = "[END SMS SETUP]";
        private const string ConstantLightFunctionEnd = "[END FX CONSTLIGHT]";
        private const string TouchScreenAreaEnd = "[END TOUCH CONFIG]";
        private const string DataLogAreaEnd = "</DATALOG SETUP>";

        // Global setup labels
        private const string NumberOfBusses = "NOBUSMODULES";
        private const string NumberOfChannels = "NOCHANNELS";
        private const string DaylightSave = "DAYLIGHTSAVE";
        private const string PrivateLabelVersion = "OEM";
        private const string ConfigDescription = "DESCRIPTION";
        private const string ConfigToolVersion = "TOOLVERSION";

        // Filter active channels
        private const string FilterInfoStartToken = "[FILTER_INFO]";
        private const string FilterInfoEndToken = "[END FILTER_INFO]";
        private const string Bus0Info = "BUSINT";
        private const string Bus1Info = "BUS1";
        private const string Bus2Info = "BUS2";
        private const string Bus3Info = "BUS3";

        // Modbus labels
        private const string ModbusRS232Enabled = "RS232ENABLED";
        private const string ModbusTcpEnabled = "TCPENABLED";
        private const string ModbusIpPortNr = "IPPORT";
        private const string ModbusId = "MODBUSID";
        private const string ModbusBaudRate = "BAUDRATE";
        private const string ModbusComTimeOut = "COMTIMEOUT";
        private const string ModbusClearOnComLost = "CLRCOM";

        // Other
        private const string UpdateInternetDate = "INTERNETDATEUPDATE";
        private const string DateTimeFuse = "DATETIMEFUSE";
        private const string FunctionId = "FXID";
        private const string EnergySave = "ENERGYSAVE";
        private const string EnergySaveDelay = "ESDELAY";

        // ---------------------------------------------------------------------------
        private const string Inputs = "[ONOFF]";
        private const string InputsEnd = "[END ONOFF]";

        private const string DisableAutomatic = "[OVERRIDE]";
        private const string DisableAutomaticEnd = "[END OVERRIDE]";

        private const string PirInputs = "[PIR IN]";
        private const string TimeToOff = "OFF DELAY";
        private const string OnByPir = "PIRSWON";
        private const string PirInputsEnd = "[END PIR IN]";

        private const string LuxMeterInput = "[LUX IN]";
        private const string LuxOnLevel = "ONLEVEL";
        private const string LuxOffLevel = "OFFLEVEL";
        private const string LuxTimer = "LUXTIMER";
        private const string LuxMeterInputEnd = "[END LUX IN]";

        private const string WatchFunctionsIn = "[WATCH]";
        private const string WatchFunctionsInEnd = "[END WATCH]";

        private const string OutPuts = "[OUTPUT]";
        private const string OutPutsEnd = "[END OUTPUT]";

        private const string TempAnaInput = "[ANALINK IN]";
        private const string TempAnaInputEnd = "[END ANALINK IN]";

        private const string ManualStart = "[MANUALACTIVATION]";
        private const string ManualStartEnd = "[END MANUALACTIVATION]";

        private const string ManualStop = "[MANUALSTOP]";
        private const string ManualStopEnd = "[END MANUALSTOP]";

        private const string RtcData = "[RTC]";
        private const string RtcDataEnd = "[END RTC]";

        private const string FXParam = "[PARAM]";
        private const string FXParamEnd = "[END PARAM]";

        private const string RTCInterval = "RtcReal";
        private const string SetPoint1 = "SETPOINT1";
        private const string SetPoint2 = "SETPOINT2";

        private const string AttivationTimeout = "ANTICIPATIONTIMEOUT";
        private const string StopTimeout = "STOPTIMEOUT";
        private const string Anticipation1 = "ANTICIPATION1";
        private const string Anticipation2 = "ANTICIPATION2";
        private const string Retriggered = "RETRIGGERED";
        private const string OutputDelay = "DELAY";

        private const string NormalOn = "[NORMAL ON]";
        private const string NormalOnEnd = "[END NORMAL ON]";
        private const string NormalOff = "[NORMAL OFF]";
        private const string NormalOffEnd = "[END NORMAL OFF]";

        private const string Calendar = "[CALENDAR]";
        private const string CalendarEnd = "[END CALENDAR]";
        private const string CalendarOn = "[CALENDAR ON]";
        private const string CalendarOnEnd = "[END CALENDAR ON]";
        private const string CalendarOff = "[CALENDAR OFF]";
        private const string CalendarOffEnd = "[END CALENDAR OFF]";
        private const string Dates = "[DATES]";
        private const string DatesEnd = "[END DATES]";

        private const string OnDelay = "ONDELAY";
        private const string OffDelay = "OFFDELAY";

        private const string StartIn = "[START IN]";
        private const string StartInEnd = "[END START IN]";
        private const string StopIn = "[STOP IN]";
        private const string StopInEnd = "[END STOP IN]";

        private const string ArmTime = "ARMTIME";
        private const string OnTime = "ONTIME";
        private const string FilterInput = "FILTERINPUT";
        private const string FilterZoneInput = "FILTERZONEINPUT";
        private const string OffTime = "OFFTIME";

        private const string AlarmStart = "[ALARM START]";
        private const string AlarmStartEnd = "[END ALARM START]";
        private const string AlarmIn = "[ALARM IN]";

        private const string DesArmTime = "DESARM";
        private const string PulsCount = "PULSCNT";
        private const string AlarmInEnd = "[END ALARM IN]";

        private const string ZoneStart = "[ZONE START]";
        private const string ZoneStartEnd = "[END ZONE START]";
        private const string ZoneIn = "[ZONE IN]";
        private const string ZoneInEnd = "[END ZONE IN]";

        private const string FlashOut = "[FLASH OUT]";
        private const string FlashInterval = "FLASHINTERVAL";
        private const string FlashOutEnd = "[END FLASH OUT]";
        private const string Siren = "[SIREN]";
        private const string SirenTime = "SIRENTIME";
        private const string SirenEnd = "[END SIREN]";
        private const string Status = "[STATUS]";
        private const string StatusEnd = "[END STATUS]";
        private const string BuzzerOut = "[BUZZER OUT]";
        private const string BuzzerOutEnd = "[END BUZZER OUT]";

        private const string FtpServerInfo = "[FTPSERVER_INFO]";
        private const string FtpServerInfo_End = "[END FTPSERVER_INFO]";
        private const string FtpServerkeyTag = "KEY";

        private const string GateType = "[GATETYPE]";
        private const string GateTypeEnd = "[END GATETYPE]";

        private const string GateInput = "[GATE INPUT]";
        private const string GateInputEnd = "[END GATE INPUT]";
        private const string GateOutput = "[GATE OUTPUT]";
        private const string GateOutputEnd = "[END GATE OUTPUT]";
        private const string Limit1 = "[LIMIT 1]";
        private const string Limit1End = "[END LIMIT 1]";
        private const string InfoScale = "[INFOSCALE]";
        private const string InfoScaleEnd = "[END INFOSCALE]";
        private const string StopByChannel = "[STOPBY]";
        private const string StopByChannelEnd = "[END STOPBY]";
        private const string Limit2 = "[LIMIT 2]";
        private const string Limit2End = "[END LIMIT 2]";
        private const string SelectLim2In = "[SEL LIM2]";
        private const string SelectLim2InEnd = "[END SEL LIM2]";
        /// <summary>
        /// Same text as OutPuts. Two constants with equal values cannot both be case labels in one
        /// switch, because the compiler rejects duplicate case values.
        /// </summary>
        private const string TempAnaOutput = "[OUTPUT]";
        private const string TempAnaOutputEnd = "[END OUTPUT]";
        /// <summary>
        /// The trailing "=" is part of each prefix, so a line must start with the bus tag directly
        /// followed by the equal sign.
        /// </summary>
        private const string OutBus0 = "B0=";
        private const string OutBus1 = "B1=";
        private const string OutBus2 = "B2=";
        private const string OutBus3 = "B3=";

        private const string HeatSetpoint = "[HEAT SETPOINT]";
        private const string HeatSetpointEnd = "[END HEAT SETPOINT]";
        private const string HeatEsSetpoint = "[HEAT ES SETPOINT]";
        private const string HeatEsSetpointEnd = "[END HEAT ES SETPOINT]";
        private const string CoolSetpoint = "[COOL SETPOINT]";
        private const string CoolSetpointEnd = "[END COOL SETPOINT]";
        private const string CoolEsSetpoint = "[COOL ES SETPOINT]";
        private const string CoolEsSetpointEnd = "[END COOL ES SETPOINT]";
        private const string HeatOnCycle = "[HEATCYCLE]";
        private const string HeatOnCycleEnd = "[END HEATCYCLE]";
        private const string DataLinkSync = "[DATALINK SYNC]";
        private const string DataLinkSyncEnd = "[END DATALINK SYNC]";
        private const string OperationMode = "[OPMODE]";
        private const string OperationModeEnd = "[END OPMODE]";
        private const string DataLinkChannel = "[DATALINK]";
        private const string DataLinkChannelEnd = "[END DATALINK]";
        private const string AntiFreezeTemp = "[ANTIFREEZE TEMP]";
        private const string AntiFreezeTempEnd = "[END ANTIFREEZE TEMP]";
        private const string OutdoorSensor = "[OUTDOOR SENSOR]";
        private const string OutdoorSensorEnd = "[END OUTDOOR SENSOR]";
        private const string ExtDisableHeat = "[HEAT STOP]";
        private const string ExtDisableHeatEnd = "[END HEAT STOP]";
        private const string HeatTempRange = "[HEAT TEMPRANGE]";
        private const string HeatTempRangeEnd = "[END HEAT TEMPRANGE]";
        private const string HeatEsTempRange = "[HEAT ES TEMPRANGE]";
        private const string HeatEsTempRangeEnd = "[END HEAT ES TEMPRANGE]";
        private const string HeatEsWatch = "[HEAT ES ONOFF]";
        private const string HeatEsWatchEnd = "[END HEAT ES ONOFF]";
        private const string HeatOutput = "[HEAT OUTPUT]";
        private const string HeatOutputEnd = "[END HEAT OUTPUT]";
        private const string ExtDisableCool = "[COOL STOP]";
        private const string ExtDisableCoolEnd = "[END COOL STOP]";
        private const string CoolTempRange = "[COOL TEMPRANGE]";
        private const string CoolTempRangeEnd = "[END COOL TEMPRANGE]";
        private const string CoolEsTempRange = "[COOL ES TEMPRANGE]";
        private const string CoolEsTempRangeEnd = "[END COOL ES TEMPRANGE]";
        private const string CoolEsWatch = "[COOL ES ONOFF]";
        private const string CoolEsWatchEnd = "[END COOL ES ONOFF]";
        private const string CoolOutput = "[COOL OUTPUT]";
        private const string CoolOutputEnd = "[END COOL OUTPUT]";
        private const string MaxFloorTemp = "[MAXFLOORTEMP]";
        private const string MaxFloorTempEnd = "[END MAXFLOORTEMP]";
        private const string MinFloorTemp = "[MINFLOORTEMP]";
        private const string MinFloorTempEnd = "[END MINFLOORTEMP]";
        private const string ThermostatInput = "[THERMOSTAT]";
        private const string ThermostatInputEnd = "[END THERMOSTAT]";
        private const string BlockedBy = "[STOPINPUTS]";
        private const string BlockedByEnd = "[END STOPINPUTS]";
        private const string EsHeatOut = "[NIGHTSETBACK]";
        private const string EsHeatOutEnd = "[END NIGHTSETBACK]";
        private const string ThermostatOutputs = "[OUTPUTS]";
        private const string ThermostatOutputsEnd = "[END OUTPUTS]";
        private const string ThermostatWatches = "[WATCHES]";
        private const string ThermostatWatchesEnd = "[END WATCHES]";

        private const string RollUp = "[ROLLUP]";
        private const string RollUpEnd = "[END ROLLUP]";
        private const string RollDown = "[ROLLDOWN]";
        private const string RollDownEnd = "[END ROLLDOWN]";
        private const string RollClock = "[ROLLCLOCK]";
        private const string RollClockEnd = "[END ROLLCLOCK]";
        private const string MotorUp = "[MOTORUP]";
        private const string MotorUpEnd = "[END MOTORUP]";
        private const string MotorDown = "[MOTORDOWN]";
        private const string MotorDownEnd = "[END MOTORDOWN]";
        private const string TilBlind = "[TILBLIND]";
        private const string TilBlindEnd = "[END TILBLIND]";
        private const string RollTime = "[ROLLTIME]";
        private const string RollTimeEnd = "[END ROLLTIME]";
        private const string ReverseTime = "[REVERSTIME]";
        private const string ReverseTimeEnd = "[END REVERSTIME]";
        private const string AneoMeter = "[ANEOMETER]";
        private const string AneoMeterEnd = "[END ANEOMETER]";
        private const string WindLow = "WINDLOW";
        private const string WlTime = "WLTIME";
        private const string WindHi = "WINDHI";
        private const string WhTime = "WHTIME";
        private const string TempIn = "[TEMP IN]";
        private const string TempInEnd = "[END TEMP IN]";
        private const string RainSensorIn = "[RAINSENSOR]";
        private const string RainSensorInEnd = "[END RAINSENSOR]";

        private const string DimOpMode = "DIMOPMODE";
        private const string AutoSceneLow = "AUTOSCENELOW";
        private const string AutoSceneHigh = "AUTOSCENEHIGH";
        private const string PirDelay = "PIRDELAY";
        private const string Scenario1Inputs = "[SCNSELECT1]";
        private const string Scenario1InputsEnd = "[END SCNSELECT1]";
        private const string Scenario2Inputs = "[SCNSELECT2]";
        private const string Scenario2InputsEnd = "[END SCNSELECT2]";
        private const string Scenario3Inputs = "[SCNSELECT3]";
        private const string Scenario3InputsEnd = "[END SCNSELECT3]";
        private const string Scenario4Inputs = "[SCNSELECT4]";
        private const string Scenario4InputsEnd = "[END SCNSELECT4]";
        private const string DimUpDown = "[DIMUPDOWN]";
        private const string DimUpDownEnd = "[END DIMUPDOWN]";
        private const string DimCtrl1 = "[DIMCTRL1]";
        private const string DimCtrl1End = "[END DIMCTRL1]";
        private const string DimCtrl2 = "[DIMCTRL2]";
        private const string DimCtrl2End = "[END DIMCTRL2]";
        private const string DimOutStatus = "[DIMOUTSTATUS]";
        private const string DimOutStatusEnd = "[END DIMOUTSTATUS]";
        private const string DimmerOnOffOut = "[ONOFFOUTPUT]";
        private const string DimmerOnOffOutEnd = "[END ONOFFOUTPUT]";
        private const string AutoRecycle = "AUTOCYCLE";
        /// <summary>
        /// Same text as Retriggered, so the same switch restriction applies.
        /// </summary>
        private const string RetriggeredSequence = "RETRIGGERED";
        private const string StopInput = "[STOP]";
        private const string StopInputEnd = "[END STOP]";

        private const string RecordStart = "[RECSTART]";
        private const string RecordStartEnd = "[END RECSTART]";
        private const string RecordSignal = "[RECSIGNAL]";
        private const string RecordSignalEnd = "[END RECSIGNAL]";

        private const string EraseSimCard = "ERASESIM";
        private const string VoiceCall = "VOICECALL";
        private const string CheckPassword = "CHKPASS";
        private const string LeadTextSmsOut = "LEADTEXT";
        private const string Password = "PASSW";
        private const string UnknownCmdText = "RECEIVEDUNKNOWNSMS";
        private const string PhoneNumber = "[PHONENUMBER]";
        private const string PhoneNumberEnd = "[END PHONENUMBER]";
        private const string SmsIn = "[SMSIN]";
        private const string SmsInEnd = "[END SMSIN]";
        private const string SmsOut = "[SMSOUT]";
        private const string SmsOutEnd = "[END SMSOUT]";
        private const string SmsFxType = "FX_TYPE";
        private const string SmsRangeMax = "RANGEMAX";
        private const string SmsRangeMin = "RANGEMIN";
        private const string SmslMessage = "LMESSAGE";

        private const string DimControl = "[DIMCONTROL]";
        private const string DimControlEnd = "[END DIMCONTROL]";

        private const string ConstLuxIn = "[CONST LUX IN]";
        private const string ConstLuxInEnd = "[END CONST LUX IN]";

        private const string ConstLuxOut = "[CONST LUX OUT]";
        private const string ConstLuxOutEnd = "[END CONST LUX OUT]";

        // ---------------------------------------------------------------------------
        // Datalogger areas
        // ---------------------------------------------------------------------------
        private const string LogDataStartTag = "<LOG DATA>";
        private const string LogDataEndTag = "</LOG DATA>";

        private const string LogTypeStartTag = "<LOG TYPE>";
        private const string LogTypeEndTag = "</LOG TYPE>";

        private const string LogEventStartTag = "<LOG EVENT>";
        private const string LogEventEndTag = "</LOG EVENT>";

        private const string LogSignalStartTag = "<LOG SIGNAL>";
        private const string LogSignalEndTag = "</LOG SIGNAL>";

        private const string Digital = "DIGITAL";
        private const string AnalogEvent = "ANALOGEVENT";
        private const string AnalogTime = "ANALOGTIME";
        private const string Energy = "ENERGY";
        private const string Event = "EVENT";
        private const string Time = "TIME";
        private const string OffOn = "OFFON";
        private const string OnOff = "ONOFF";
        private const string Any = "ANY";
        private const string Alarm = "ALARM";
        private const string DeltaEvent = "DELTAEVENT";

        // Time
        private const string Minut = "MIN";
        private const string Hour = "HOUR";
        private const string Day = "DAY";
        private const string Week = "WEEK";

        // Special coded characters
        private const string EaqualSign = "=";
        private const string CommaChar = ",";
        /// <summary>
        /// Holds a colon.
        /// </summary>
        private const string Colon = ":";
        private const string LineSign = "-";
        private const string PlusSign = "+";

        private const char EaqualSignChar = '=';
        private const char CommaCharChar = ',';
        /// <summary>
        /// The char form of Colon.
        /// </summary>
        private const char ColonChar = ':';
        private const char LineSignChar = '-';
        private const char PlusSignChar = '+';

#if false // duplicates of m_ConfigFilePath, m_ConfLines and m_LineIndex in HandleParseConfigFile.ValueParsers.cs
        public static string m_ConfigFilePath;
        public static List<string> m_ConfLines;

        private static int m_LineIndex;
#endif

        public HandleParseConfigFile (string FilePath)
        {
            // The path is stored in a static field, so creating a second instance replaces it for
            // all users of this class.
            m_ConfigFilePath = FilePath;
        }    // Constructor

        /// <summary>
        /// Walks the configuration lines once and hands each recognised section marker to its
        /// reader. Each reader starts on its marker line and leaves m_LineIndex on that section's
        /// end line, so the caller's single increment moves past the end marker. The result is
        /// false if any reader that reports failure returns false. Parsing still goes on after a
        /// failure, so later sections are read anyway.
        /// </summary>
        public static bool ParseConfigFile (ref List<string> ConfigLines)
        {
            bool _Result = true;

            // Reset before each parsing
            m_LineIndex = 0;

            // Only the reference is stored, so readers see the caller's list itself. Changes to it
            // after this call are visible to later code that uses m_ConfLines.
            m_ConfLines = ConfigLines;

            // An empty list skips parsing but still reaches the default key below, and the result
            // stays true. A null list throws here, before any state apart from the index and
            // m_ConfLines has been set.
            if (m_ConfLines.Count != 0) // OK we do have some lines to read
            {
                while (m_LineIndex < m_ConfLines.Count) // Okay more lines to get information from...
                {
                    // Matching is exact and case-sensitive on the whole line. A marker with
                    // surrounding spaces or different casing falls to the default branch, and that
                    // section's lines are skipped one by one.
                    switch (m_ConfLines[m_LineIndex])
                    {
                        // Check if the config used for this upgrade is the same as the last config
                        case GlobalConfigHashCode:
                            if (Parse_GlobalConfigKey() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            // After a failure the index is not advanced. The loop re-examines
                            // whatever line the reader stopped on. If the reader ran past the last
                            // line, the while condition ends the loop.
                            continue;

                        // Global setup
                        case GlobalConfigArea:
                            if (Parse_GlobalConfigArea() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Channel filter
                        case DuplineChannelFilter:
                            // A failed filter read leaves _Result unchanged. Bus filter problems
                            // therefore never make ParseConfigFile return false.
                            if (Parse_DuplineChannelFilter())
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // FTP key
                        case FtpServerInfo:
                            // A failed FTP key read does not affect _Result either, and the index
                            // stays where ParseFTPKey left it.
                            if (ParseFTPKey())
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Modbus settings
                        case ModbusConfigTag:
                            if (Parse_ModbusConfigArea() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Touch screen configuration
                        case TouchScreenArea:
                            if (Parse_TouchScreenArea() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Light function
                        case LightFunction:
                            if (Parse_LightFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // CarHeating function
                        case CarHeatingFunction:
                            if (Parse_CarHeatingFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Toggle function
                        case ToggleFunction:
                            if (Parse_ToggleFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Monostable function
                        case MonostableFunction:
                            if (Parse_MonostableFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Dimmer function
                        case DimmerFunction:
                            if (Parse_DimmerFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Alarm function
                        case AlarmFunction:
                            if (Parse_AlarmFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Smoke function
                        case SmokeFunction:
                            if (Parse_SmokeFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Water function
                        case WaterFunction:
                            if (Parse_WaterFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Calender function
                        case CalenderFunction:
                            if (Parse_CalenderFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Watch function
                        case WatchFunction:
                            if (Parse_WatchFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Timer function
                        case TimerFunction:
                            if (Parse_TimerFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Multigate function
                        case MultiGateFunction:
                            if (Parse_MultiGateFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Sequence function
                        case SequenceFunction:
                            if (Parse_SequenceFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Thermostat function
                        case ThermostatFunction:
                            if (Parse_ThermostatFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Temperature display function
                        case TempDisplayFunction:
                            if (Parse_TempDisplayFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Elko Display function
                        case ElkoDisplayFunction:
                            if (Parse_ElkoDisplayFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Analink PID function
                        case AnalinkPidFunction:
                            if (Parse_AnalinkPidFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Temperature output
                        case TempAnalinkFunction:
                            if (Parse_TempAnalinkFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Rollerblind
                        case RollerBlindFunction:
                            if (Parse_RollerBlindFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Rollerblind window
                        case RollerBlindWindowFunction:
                            if (Parse_RollerBlindWindowFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Data Link Sync function
                        case DataLinkSyncFunction:
                            if (Parse_DataLinkSyncFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Light Sync function
                        case LightSyncFunction:
                            if (Parse_LightSyncFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Record and playback function
                        case RecordPlaybackFunction:
                            if (Parse_RecordPlaybackFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Gsm Sms function
                        case GsmSmsFunction:
                            if(Parse_GsmSmsFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Constant light function
                        case ConstantLightFunction:
                            if (Parse_ConstantLightFunction() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Data log setup
                        case DataLogArea:
                            if (Parse_DataLogSetup() == false)
                            {
                                _Result = false;
                            }
                            else
                            {
                                m_LineIndex++;
                            }
                            continue;

                        // Lines outside a recognised section are skipped without error. This
                        // includes the "[FX CONFIG]" and "[END FX CONFIG]" wrappers and blank
                        // lines. So function sections are found wherever they sit, not only inside
                        // the FX CONFIG area.
                        default:
                            // Go on, also on "[FX CONFIG]" and "[END FX CONFIG]"
                            break;
                    }   // End switch ConfLines[m_LineIndex]

                    // Only unmatched lines reach this increment. Matched cases use continue and do
                    // their own stepping.
                    m_LineIndex++;
                }   // End while (m_LineIndex < ConfLines.Count)

            }   // End if (ConfLines.Count != 0)

            // Make sure the key is filled in
            if (GlobalApplicationConfigClass.ftpServerKeyValue == null)
            {
                // The default is applied only when no key was set, meaning null. An empty string
                // set by a reader is kept as it is. This runs even when parsing failed.
                GlobalApplicationConfigClass.ftpServerKeyValue = "SMARTHOUSE";
            }

            return _Result;
        }    // End ParseConfigFile

        /// <summary>
        /// Reads every line up to "[END KONFIGKEY]" as a hexadecimal value. Each line overwrites
        /// the stored hash code, so with several lines the last one wins. An empty section leaves
        /// the previous value untouched and returns true.
        /// </summary>
        private static bool Parse_GlobalConfigKey ()
        {
            bool _Result = true;

            // Parse Global Config hash code area 
            try
            {
                // Steps off the "[KONFIGKEY]" marker. If the marker is the last line, this read
                // throws and is handled as a failure.
                m_LineIndex++;

                string _Line = m_ConfLines[m_LineIndex];

                // Loop until [END KONFIGKEY]
                while (_Line != GlobalConfigHashCodeEnd)
                {
                    // OK there was a hexa decimal key
                    GlobalApplicationConfigClass.main_CurrentConfHashCode = (uint)Convert.ToInt32(_Line, 16);

                    // Pre-increment moves to the next line before reading it. If the end marker is
                    // missing, the index runs past the list, the indexer throws, and the catch
                    // marks the read as failed.
                    _Line = m_ConfLines[++m_LineIndex];
                }
            }
            catch
            {
                // On any failure the hash code is forced to 1234 rather than keeping a partly read
                // value. m_LineIndex stays at the line where the failure happened.
                _Result = false;
                GlobalApplicationConfigClass.main_CurrentConfHashCode = 1234;
            }

            return _Result;
        }    // End Parse_GlobalConfigKey
    }
}
