/*
 * Int command codes for the TCP protocol, in numbered bands. The bands are 0–19 for session, time,
 * logs, config and firmware, 50–53 for alive and live data, 60–63 for downloads, and 70–75 for
 * uploads. Also 100–104 for network setup and 150–155 for touch-screen config.
 */
namespace EthernetSupport
{
    public enum TcpProtocolCommands
    {
        Login = 0,
        Close = 1,
        GetSysTime = 2,
        SetSysTime = 3,
        GetEventLog = 4,
        GetDebugLog = 5,
        GetConfigFile = 6,
        SendNewConfigFile = 7,
        DeleteEventLog = 8,
        DeleteDebugLog = 9,
        DeleteConfigFile = 10,
        CloseGsmModemPort = 11,
        SendGsmAtCommand = 12,
        GetSpiOverrunCounts = 13,
        GetTargetMemoryStatus = 14,
        GetFunctionConfig = 15,
        GetAllFunctionNamesWithId = 16,
        UpdateFirmware = 17,
        UpdateStartupApp = 18,
        OperationMode = 19,
        AliveTlgr = 50,
        LiveBinaryData = 51,
        LiveAnalinkData = 52,
        LiveFunctionStatus = 53,
        DownLoadConfigDupFile = 60,
        DownLoadConfigSccFile = 61,
        DownLoadFirmwareFile = 62,
        DownLoadStartAppFile = 63,
        UpLoadConfigSccFile = 70,
        UpLoadDebugLogFile = 75,
        SetStaticIpAddress = 100,
        SetEnableDHCP = 101, 
        SetNewMgToolPortNumbers = 102,
        GetCurrentIpConfiguration = 103,
        DisableFtpServerInRegistry = 104,
        
        CreateDirForTouchConfig = 150,
        DownloadTouchScreenFile = 151,
        UploadTouchScreenFile = 152,
        DeleteTouchConfigDir = 153,
        FindTsConfigFile = 154,
        NewTouchConfig = 155,
        
        /// <summary>
        /// Declaration order does not follow value order: 5000 is declared before 299 and 400.
        /// </summary>
        DebugCommand = 5000,

        /// <summary>
        /// These two sit outside every band above.
        /// </summary>
        Info_ModemStatus = 299,
        CMD_null = 400
    }
}
