using System;
using System.Collections.Generic;

using SystemTimerEvents;
using ComPortSupport;
using SystemRealTimeSupport;
using ControllerApi;
using ModBusProtocol;
using DuplineBusHandling;
using ModbusEthernet;
using GsmComPortSupport;
using DuplineInterfacesAndUtils;
using DuplineChannels;
using TouschScreenConnectionHandling;


/*************************************************************
 * This class implements an pseudo global (static) object    *
 * that will be accessible by the currently loaded           *
 * configuration.                                            *
 * By using the GlobalApplicationConfigClass.xxxxx.member    *
 * notation, from any place in our app, will then            *
 * in effect act as a sort of a global pool of variables     *
 * and event handlers.                                       *
 * This way we can simplify the DUPLINE function download    *
 * and instantiation, and still put all the DUPLINE          *
 * function implmentations in the DUPLINE DLL.               *
 * When a new config is downloaded, all the content          *
 * of this class will be re-initialized to defaults, and     *
 * all the Dictionaries will be cleared and populated with   *
 * the right types of DUPLINE functions and related data.    *
*/

namespace SmartHouseController
    {
    class GlobalApplicationConfigClass
        {
        /*********************************************************
         * First pblic fields used to verify at runtime,         *
         * that the formatted config file is from an expected    *
         * config tool revision, and during the Full Field       *
         * Test phase to verify that firmware is up to date      *
         * requirements.                                         *
        */ 
        public static uint main_CurrentFirmwareVersion = 30204;
        public static uint main_CurrentConfHashCode = 1234;
        public static uint main_CurrentMasterStatus = 0;
        public static string main_ConfigToolConnectString = "Config MG Connect";    // if this changes, than sync up with SmartLogicDispatcher class as well
        public static string main_CurrentConfigDescription = "SmartHouse: No Config";
        public static string main_ConfigToolVersion = "100";                        // dummy value

        /********************************************************
         * Then public fields used for Dupline bus and timing   *
         * settings ...                                         *
        */

        public static byte main_NumberOfBusses = 4;             // for now only 4 busses are allowed
        public static byte main_NumberOfChannels = 128;          // Depending on type of USC or Smarthouse controller

        public static uint                      main_Controller_ID = 0;
           
        public static SystemTimerEventsClass    main_TimerEvents = null;
        /// <summary>
        /// One instance is shared by every minute event for the life of the program.
        /// </summary>
        public static OneMinuteArgs             main_OneMinuteArgs = new OneMinuteArgs();
        public static bool                      main_ReInitTimers = false;

        public static event OneMinutePassedHandler  main_OneMinuteEvent;          // Declare an event 
        public static event OneDayPassedHandler     main_OneDayEvent;          // Declare an event 

        /********************************************************
         * Then public fields for timing related downloadable   *
         * settings ...                                         *
        */

        public static bool                      main_DayLightSaveEnabled = false;
        public static bool                      main_SummerTimeEnabled = false;
        /// <summary>
        /// Only refreshed by UpdateGlobalAppTime or by a minute change in
        /// HandleGlobalRealTimeEvents. Until then it holds default zero values.
        /// </summary>
        public static SYSTEMTIME                main_GlobalAppTime;

        /********************************************************
         * Then public fields used for HW settings ...          *
        */ 

        public static byte                      main_PrivateLabelVersion = 0;
        /********************************************************
         * Then public fields used for Dupline bus timing       *
         * supervision ...                                      *
        */

        public static float                     main_DupScanForOneSecond = 7.5f;    // start value to avoid dividing by zero
        /// <summary>
        /// Kept equal to main_DupScanForOneSecond * 60, truncated. It is only recomputed in
        /// SetNumberOfDupScansForOneSecond.
        /// </summary>
        public static ushort                    main_DupScanForOneMinute = 450;

        /********************************************************
         * Then public fields used for the Modbus interface     *
         * ...                                                  *
        */

            // contains the Modbus and Modbus server dispatcher class
        public  static HandleModbusProtocol                 main_ModbusInterface = null;

            // contains RS232 configuration when Modbus Is using this
        public  static ComPortConnection                    main_ModbusComport = null;

            // contains TCP/IP configuration when Modbus Is using this
        public static ModbusEthernetConnection               main_ModbusEthernetPort = null;

            // indicate which ports are used by, and thereby in use by Modbus
        public  static bool                                 main_ModbusUsingRS232 = false;
        public  static bool                                 main_ModbusUsingEthernet = false;
        public static int                                   main_ModbusPortNumber = 502;
        public static bool                                  main_ModbusEthernetProtocol = false;


            // The following error tracking variable allows the Execution engine to call 
            // the run function based on time rather than the update time - this variable
            // is queried and cleared at each run - if set the chan data is dead, if cleared the data is alive
        public  static bool                                  ControllerApiClassError = false;

            // These variables contain the Modbus ID for each bus used by the Modbus interface
        public  static uint         main_ModbusIdBus0 = 0;
        public  static uint         main_ModbusIdBus1 = 0;
        public  static uint         main_ModbusIdBus2 = 0;
        public  static uint         main_ModbusIdBus3 = 0;

        public static uint main_ModbusBaudRate = 0;

        public static uint main_ModbusComTimeOutTime = 0;
        public static bool main_ModbusClearOnComTimeOut = false;

            // The  static class containing gsm support
        public static ControllerApi.ControllerApiClass       main_GlobalApiConnectionHandler = null;
        public static GsmComPortConnection                  main_GsmComPort = new GsmComPortConnection();


            // These 2 variables allows debugging information to be sent out
            // to a Debug server - these variables are set by a downloaded
            // configuration validation
        public static string        StringDebuggerDestinationIP = "255.255.2555.55";
        public static int           StringDebuggerDestinationPort = 62000;
        public static int           FunctionIdToDebug = 0;

        /*************************************************************
         * Then there duplines bus handling is instantiated          *
        */

        public static DuplineBusHandler     main_BusHandlerReference = null;

       
        /********************************************************
         * Then public fields used to signal or indicate when   *
         * a new configuration is being processed ...           *
        */

        public static bool                      main_ConfigFileInUse = false;
        public static bool                      main_ConfigFileFoundAndParsed = false;
        public static Dictionary<uint, IDuplineFunction>
                                                m_Global_FunctionDictionary = new Dictionary<uint, IDuplineFunction>();
        /// <summary>
        /// Keys 0..511 are filled once by PopulateGlobalAddressLists. The key encodes bus*128 +
        /// channel*8 + input.
        /// </summary>
        public static Dictionary<uint, DuplineInputChannel>
                                                m_Global_ChannelInputDictionary = new Dictionary<uint, DuplineInputChannel>();
        public static Dictionary<uint, DuplineOutputChannel>
                                                m_Global_ChannelOutputDictionary = new Dictionary<uint, DuplineOutputChannel>();
        public static Dictionary<uint, DuplineInputChannel>
                                                m_Global_ChannelUsedByTEMDIS = new Dictionary<uint, DuplineInputChannel>();
        /// <summary>
        /// Holds ids only. The functions themselves live in m_Global_FunctionDictionary.
        /// </summary>
        public static List<uint>                m_Global_AnalinkFunctionIds = new List<uint>();

        /********************************************************
         * Then public fields used to indicate what the filter   *
         * status for each bus is ...                           *
        */

        public static bool                      m_Bus0FilterActive = false;
        public static bool                      m_Bus1FilterActive = false;
        public static bool                      m_Bus2FilterActive = false;
        public static bool                      m_Bus3FilterActive = false;

        public static List<bool>                m_DuplineFilter_Bus0;
        public static List<bool>                m_DuplineFilter_Bus1;
        public static List<bool>                m_DuplineFilter_Bus2;
        public static List<bool>                m_DuplineFilter_Bus3;

        public static List<bool>                m_DuplineDisableFilter_Bus0;
        public static List<bool>                m_DuplineDisableFilter_Bus1;
        public static List<bool>                m_DuplineDisableFilter_Bus2;
        public static List<bool>                m_DuplineDisableFilter_Bus3;

        /********************************************************
         * Then public fields used to indicate, and help         *
         * provide data to and from touch screen connections     *
         * ...                                                  *
        */
        
        public static string                    main_TouchScreenConnectString = "TouchScreen MG Connect";        // if this changes, than sync up with SmartLogicDispatcher class as well

        public static List<TouchScreenConnection> m_TouchScreenConnectionsList = new List<TouchScreenConnection>();


            // central function list used to track events that renders the touchscreen data valid
            // this is used because the GP function has a need to know of all functions instead of working from
            // the lists contained in the TouchScreenConnection class which is used to connect to touchscreens 
            // via the GAP protocol

        public static List<IDuplineFunction>    main_GlobalFunctionList = new List<IDuplineFunction>(); 
        public static string FTPServerKey
            {
            get
                { 
                return ftpServerKeyValue;
                }
            set
                { 
                ftpServerKeyValue = value;
                }
            }

        public static byte NumberOfBusses
            {
            get
                { 
                return main_NumberOfBusses;
                }
            set
                { 
                main_NumberOfBusses = value;
                }
            }


        public static string NetworkMACAddress
            {
            get
                {
                return main_NetworkMACAddress;
                }
            set 
                {
                main_NetworkMACAddress = value;
                }
            }

        public static int IPAddressSetting
            {
            get
                {
                return main_DHCPAddress;
                }
            set
                {
                main_DHCPAddress = value;
                }
            }

        /// <summary>
        /// Gets or sets the maximal number of duplicate software channels 
        /// to be supported by this config.
        /// </summary>
        public static byte NumberOfChannels
            {
            get
                { 
                return main_NumberOfChannels;
                }
            set
                { 
                main_NumberOfChannels = value; 
                }
            }

        /// <summary>
        /// Gets or sets the private label verion.
        /// </summary>
        public static byte PrivateLabelVersion 
            {
            get
                { 
                return main_PrivateLabelVersion; 
                }
            set
                { 
                main_PrivateLabelVersion = value; 
                }
            }

        /// <summary>
        /// This function must be called right after this class is constructed
        /// </summary>
        /// <param name="TheBusHandler"></param>
        public GlobalApplicationConfigClass(ref DuplineBusHandler TheBusHandler)
            {
            // Must be assigned before PopulateGlobalAddressLists, because every channel built
            // there is handed this bus handler.
            main_BusHandlerReference = TheBusHandler;

            PopulateGlobalAddressLists();
            }

        /// <summary>
        /// This function must be called before the first function is instantiated
        /// </summary>
        public static void PopulateGlobalAddressLists()
            {
            byte    BusNumber = 0;
            byte    ChannelNumber = 0;
            byte    InputNumber = 0;

            DupChannelAddress           TestAdr = null;
            DuplineInputChannel         Ch = null;
            DuplineOutputChannel        Ou = null;

            // Builds exactly 512 fixed entries: 8 inputs per channel, 16 channels per bus and 4
            // buses (8*16*4 = 512). The key is bus*128 + channel*8 + input. For example, key 300
            // is 2*128 + 5*8 + 4, so bus 2, channel 5, input 4.
            for (uint ListIndex = 0; ListIndex < 512; ListIndex++)
                {
                TestAdr = new DupChannelAddress(BusNumber, ChannelNumber, InputNumber);
                // Input and output channels share one DupChannelAddress object per key and take
                // the bus handler field by reference. main_BusHandlerReference must already be set
                // before this runs.
                Ch = new DuplineInputChannel(ref main_BusHandlerReference, TestAdr);
                Ou = new DuplineOutputChannel(ref main_BusHandlerReference, TestAdr);

                // Dictionary.Add throws on a key that already exists. This method can therefore
                // only run while both channel dictionaries are empty, and ClearAllForNewConfig
                // never empties them.
                m_Global_ChannelInputDictionary.Add(ListIndex, Ch);
                m_Global_ChannelOutputDictionary.Add(ListIndex, Ou);

                InputNumber++;
                if (InputNumber >= 8)
                    {
                    InputNumber = 0;
                    ChannelNumber++;

                    // BusNumber is never wrapped. The loop bound of 512 stops it at 3, its last
                    // value.
                    if (ChannelNumber >= 16)
                        {
                        ChannelNumber = 0;
                        BusNumber++;
                        }
                    }
                }   // for loop

            } // function

        

        public static void AddFunctionToGlobalFunctionLists(uint FxId, IDuplineFunction FunctionToAdd)
            {
            // Throws on a duplicate FxId. Function ids must be unique within one config, and the
            // dictionary is emptied only by ClearAllForNewConfig.
            m_Global_FunctionDictionary.Add(FxId, FunctionToAdd);
            }

        public static void AddAnalinkFunctionToAnalinkList(uint AnalinkFxId)
            {
            // The list keeps duplicates and order, and is emptied only in ClearAllForNewConfig.
            m_Global_AnalinkFunctionIds.Add(AnalinkFxId);
            }
            /// <summary>
            /// This function must be called right after new copies of all function have been instantiated
            /// </summary>
        public static void SubscribeAllFunctionsToSPIData()
            {
            // main_ModbusInterface must be assigned before this is called. Modbus is started
            // before functions subscribe, and touch screen links are started last.
            main_ModbusInterface.StartModbusInterface();

                // also connect all functions to update event handlers
            foreach (KeyValuePair<uint, IDuplineFunction>    FunctionData in m_Global_FunctionDictionary)
                {
                // Only the value objects are touched, not the dictionary itself, so the foreach
                // enumeration stays valid.
                m_Global_FunctionDictionary[FunctionData.Key].SubscribeToUpdateFxEvent();
                }

                // also start the GAP socket listeners
            StartTsConnections();
            }

        public static void UnsubscribeAllFunctionsFromSPIData()
            {
                // disconnect all functions from update event handlers
            foreach (KeyValuePair<uint, IDuplineFunction> FunctionData in m_Global_FunctionDictionary)
                {
                m_Global_FunctionDictionary[FunctionData.Key].UnsubscribeUpdateFxEvent();
                }
            }

        /// <summary>
        /// This function must be called once for each new or renewed configuration
        /// </summary>
        public static void ClearFunctionRunThisScan()
            {
            foreach (KeyValuePair<uint, IDuplineFunction> FunctionData in m_Global_FunctionDictionary)
                {
                m_Global_FunctionDictionary[FunctionData.Key].ClearFunctionRunThisScan();
                }    

            // Indexes the input dictionary by 0..Count-1. This works because
            // PopulateGlobalAddressLists fills keys 0..511 with no gaps.
            for (uint ChannelIndex = 0; ChannelIndex < m_Global_ChannelInputDictionary.Count; ChannelIndex++)
                {
                m_Global_ChannelInputDictionary[ChannelIndex].ClearChannelRunThisScan();
                }
            }

        /// <summary>
        /// This fubction is called for serveral purposes
        /// </summary>
        public static void UnsubscribeAllChannelsFromBusDataEvent()
            {
            foreach (KeyValuePair<uint, DuplineInputChannel> ChanList in m_Global_ChannelInputDictionary)
                {
                m_Global_ChannelInputDictionary[ChanList.Key].UnsubscribeFromChannelDataEvent(); 
                }
            }

        /// <summary>
        /// this function must be called once per config download - this function has a major impact on all cycle time related 
        /// activity
        /// </summary>
        /// <param name="NumberOfChannelsUsed"></param>
        public static void SetNumberOfDupScansForOneSecond(byte NumberOfChannelsUsed)
            {
            // Scans per second from the number of channels used. For example, 128 channels gives
            // 976*128 + 8300 = 133228, divided by 1000 is 133.228, and 1000 / 133.228 is about
            // 7.506. Per minute that is 7.506 * 60 = 450.36, cut to 450 by the ushort cast. These
            // match the field start values of 7.5 and 450.
            main_DupScanForOneSecond = (float) (1000 / ((976*NumberOfChannelsUsed + 8300.0f) / 1000.0f));
            // The cast truncates rather than rounds. The result must stay below 65536, which holds
            // while the per-second rate stays under about 1092.
            main_DupScanForOneMinute = (ushort)(main_DupScanForOneSecond * 60);
            }

        public static float GetNumberOfDupScansForOneSecond()
            {
            return main_DupScanForOneSecond;
            }

        /// <summary>
        /// This function must be called once for each new or renewed config download
        /// </summary>
        public static void StopTsConnections()
            {
            // Iterates the current list. Connections added after a config is cleared are not
            // stopped until the next clear.
            foreach (TouchScreenConnection TsConnection in m_TouchScreenConnectionsList)
                {
                TsConnection.KillTsConnection();
                }
            }

        /// <summary>
        /// This function must be called once for each new or renewed config download
        /// </summary>
        public static void StartTsConnections()
            {
            foreach (TouchScreenConnection TsConnection in m_TouchScreenConnectionsList)
                {
                TsConnection.StartTsConnection();
                }
            }

        /// <summary>
        /// It is important to know, that all the 'static' public parts of this class should
        /// be initialized to their default values, because thereby doing partially subsequent downloads
        /// will cause unknown values to get used ...
        /// </summary>
        public static void ClearAllForNewConfig()
            {
                // first we stop the main timer function, so all functions and channels remains stable
            main_BusHandlerReference.StopSpiInterface();

                // disconnect all functions from update event handlers
            UnsubscribeAllFunctionsFromSPIData();

                // Disconnect the touch screen sockets
            StopTsConnections();

                // we clear everything
            ClearFunctionRunThisScan();

            main_TimerEvents = null;

            m_Global_FunctionDictionary.Clear();

            // The channel dictionaries are kept across downloads. Input channels are only detached
            // from bus data events, and output channels only have their per-config flags reset
            // below.
            UnsubscribeAllChannelsFromBusDataEvent();

            foreach (KeyValuePair<uint, DuplineOutputChannel> Ch in m_Global_ChannelOutputDictionary)
                {
                // These per-config flags and owner function ids go back to their off state, so a
                // new config starts with no timer or real time claims on any output.
                m_Global_ChannelOutputDictionary[Ch.Key].InvertEnable = false;
                m_Global_ChannelOutputDictionary[Ch.Key].RealTimeEnabledOnThisChannel = false;
                m_Global_ChannelOutputDictionary[Ch.Key].RealTimeUsedByFxId = 0;
                m_Global_ChannelOutputDictionary[Ch.Key].TimerEnabledOnThisChannel = false;
                m_Global_ChannelOutputDictionary[Ch.Key].TimerUsedByFxId = 0;
                }

            m_Global_AnalinkFunctionIds.Clear();

            // Connection objects are dropped after StopTsConnections has already killed them
            // above.
            m_TouchScreenConnectionsList.Clear();

            // Modbus is stopped here and started again only by SubscribeAllFunctionsToSPIData.
            main_ModbusInterface.StopModbusInterface();

            // Bus and channel counts go back to the same defaults as the field initialisers. A new
            // config has to set them again.
            main_NumberOfBusses = 4;   // for now only 4 busses are allowed
            main_NumberOfChannels = 128;  // Depending on type of USC or Smarthouse controller

            main_DayLightSaveEnabled = false;

            main_PrivateLabelVersion = 0;

            // Must stay non-zero. Code that divides by this rate runs before
            // SetNumberOfDupScansForOneSecond sets the real value.
            main_DupScanForOneSecond = 7.0f;  // start value to avoid divide by zero

            // A fresh timer events object is created for the next configuration. The old one was
            // dropped earlier in this method.
            main_TimerEvents = new SystemTimerEventsClass();
            }

        public static void UpdateGlobalAppTime()
            {
            // Takes a snapshot of the clock. The Get methods below read this snapshot, not the
            // live clock.
            main_GlobalAppTime = SystemRealTime.GetCurrentSystemTime();
            }

        public static void GetDayHourMinuteTime(out ushort AppDayOfWeek, out ushort Hour, out ushort Minute)
            {
            AppDayOfWeek = main_GlobalAppTime.DayOfWeek;
            Hour = main_GlobalAppTime.Hour;
            Minute = main_GlobalAppTime.Minute;
            }

        public static void GetMonthDayDate(out ushort Year, out ushort Month, out ushort Day)
            {
            Year    = main_GlobalAppTime.Year;
            Month   = main_GlobalAppTime.Month;
            Day     = main_GlobalAppTime.Day;
            }

        public static void GetHourMinute(out ushort Hour, out ushort Minute)
            {
            Hour    = main_GlobalAppTime.Hour;
            Minute  = main_GlobalAppTime.Minute;
            }

        public static void HandleGlobalRealTimeEvents()
            {
            SYSTEMTIME NewTime = SystemRealTime.GetCurrentSystemTime();
            
            // Events fire only on a change of minute. A change of day is checked inside that
            // branch, so the day event is raised first, then the minute event.
            if (NewTime.Minute != main_GlobalAppTime.Minute)
                {
                if (NewTime.Day != main_GlobalAppTime.Day)
                    {
                    RaiseOneDayEvent();
                    }

                RaiseOneMinuteEvent();

                // The stored time is updated only after both events are raised. Handlers that read
                // it through GetHourMinute or GetDayHourMinuteTime still see the previous minute.
                main_GlobalAppTime = NewTime;

                    // if day light saving is active, then update timetables ...
                if (main_DayLightSaveEnabled == true)
                    {
                    // The summer time check runs at most once per minute, and only when daylight
                    // saving is enabled by the downloaded config.
                    SystemRealTime.CheckForSummerTimeStartEnd();
                    }
                }
            }


        public static void RaiseOneMinuteEvent()
            {
            // With no subscribers nothing is raised and main_ReInitTimers is left set. The
            // first-run flag then goes to the first minute event that does have a handler.
            if (main_OneMinuteEvent != null)
                {
                // The re-init request is used once. m_NewFirstRun is true for exactly one minute
                // event and false for all the ones after it.
                if (main_ReInitTimers)
                    { 
                    main_OneMinuteArgs.m_NewFirstRun = true;
                    main_ReInitTimers = false;
                    }
                else
                    {
                    main_OneMinuteArgs.m_NewFirstRun = false;
                    }

                // The same shared args object is passed every minute, so handlers should read
                // m_NewFirstRun during the call and not keep the object.
                main_OneMinuteEvent(main_OneMinuteArgs);
                }
            }

        public static void RaiseOneDayEvent()
            {
            if (main_OneDayEvent != null)
                {
                main_OneDayEvent(EventArgs.Empty);
                }
            }

        public static void UpdateMasterStatusWord(MasterStatusBits BitToChange, bool SetBit)
            {
            switch (BitToChange)
                {
                // Resets every status bit, whatever SetBit is.
                case MasterStatusBits.STATUS_INIT:                     
                    {
                    main_CurrentMasterStatus = 0;
                    break;
                    }
                case MasterStatusBits.CONFIG_RUNNING:
                    {
                    if (SetBit == true)
                        {
                        // Bit 0 (value 1). The matching clear mask 0xFFFFFFFE keeps every other
                        // bit.
                        main_CurrentMasterStatus |= 0x00000001;
                        }
                    else
                        {
                        main_CurrentMasterStatus &= 0xFFFFFFFE;
                        }
                    break;
                    }
                case MasterStatusBits.DOWNLOAD_ERROR:
                    {
                    if (SetBit == true)
                        {
                        // Bit 1 (value 2). It is cleared with mask 0xFFFFFFFD.
                        main_CurrentMasterStatus |= 0x00000002;
                        }
                    else
                        {
                        main_CurrentMasterStatus &= 0xFFFFFFFD;
                        }
                    break;
                    }
                case MasterStatusBits.DOWNLOAD_INPROGRESS:
                    {
                    if (SetBit == true)
                        {
                        // Bit 2 (value 4). It is cleared with mask 0xFFFFFFFB.
                        main_CurrentMasterStatus |= 0x00000004;
                        }
                    else
                        {
                        main_CurrentMasterStatus &= 0xFFFFFFFB;
                        }
                    break;
                    }
                default:
                    {
                    // Any other enum value also resets the whole word to 0, just like STATUS_INIT.
                    main_CurrentMasterStatus = 0;
                    break;
                    }
                }
            } 

        public static string ftpServerKeyValue;
        public static string main_NetworkMACAddress;
        public static int main_DHCPAddress;
        }

    //=================================================================================
    // THE OneMinuteArgs CLASS
    //
        public class OneMinuteArgs : EventArgs
            {
            /// <summary>
            /// True only for the first minute event after main_ReInitTimers has been set.
            /// </summary>
            public bool m_NewFirstRun = false;

            public OneMinuteArgs()
                {
                }

            }   // OneMinuteArgs class
    } // namespace
