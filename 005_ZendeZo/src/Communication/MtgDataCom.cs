/*
 * Defines three sets of numeric codes for the communication layer: status codes reported outward,
 * command codes that can be requested, and the internal states of a connection sequence. Every
 * member has an explicit value, so the numbers stay the same if members are reordered or new ones
 * are added. The status and command codes are public, while the state codes are visible only
 * inside the assembly.
 */
using System.Net.Sockets;

namespace ZendeZo.Communication
{
    /// <summary>
    /// Status values are grouped by hundreds: 2xx connection progress, 3xx device information, 4xx
    /// data reads, 5xx uploads and downloads, 6xx directory and touch file work, 7xx time setting,
    /// 8xx live data, and 9xxx stop, error and restart. In each Ok and Failed pair the failure code
    /// is the success code plus one, for example 520 and 521.
    /// </summary>
    public enum ComStatus
    {
        Connecting_IpEndpointFound = 200,
        Connected_Tcp = 201,
        Connecting_Usb = 202,
        Connected_TcpUsb = 203,
        Connected_DirectUsb = 204,
        /// <summary>
        /// At 2004 this value sits outside the 2xx band of the other connection codes, so a range
        /// check such as 200 to 299 would not match it.
        /// </summary>
        Connected_Abort = 2004,
        Connecting_MultipleIpEndPoints = 205,
        Connected_TcpUsb_Restored = 206,
        Connected_Tcp_DateTime = 207,
        Info_FirmwareRevision = 300,
        Info_DateTime = 301,
        Info_HashKey = 302,
        Info_MgStatus = 303,
        Info_BootVersion = 304,
        Get_AliveData_Fail = 305,
        Get_DigitalIO_Ok = 400,
        Get_DigitalIO_Fail = 401,
        Get_AnaLink_Ok = 402,
        Get_AnaLink_Fail = 403,
        Get_FunctionList_Ok = 404,
        Get_FunctionList_Fail = 405,
        Upload_ConfigDup_Ok = 500,
        Upload_ConfigDup_Failed = 501,
        Upload_ConfigSCC_Ok = 502,
        Upload_ConfigSCC_Failed = 503,
        Upload_EventLog_Ok = 504,
        Upload_EventLog_Failed = 505,
        Upload_TouchFile_Ok = 506,
        Upload_TouchFile_Failed = 507,
        Upload_TouchImage_Ok = 508,
        Upload_DebugLog_Ok = 510,
        Upload_DebugLog_Failed = 511,
        Download_ConfigDup_Ok = 520,
        Download_ConfigDup_Failed = 521,
        Download_ConfigSCC_Ok = 522,
        Download_ConfigSCC_Failed = 523,
        Download_FirmWare_Ok = 524,
        Download_FirmWare_Failed = 525,
        Download_Bootfile_Ok = 526,
        Download_Bootfile_Failed = 527,
        DirectoryCreate_Ok = 600,
        DirectoryCreate_Failed = 601,
        Download_FileToDir_Ok = 602,
        Download_FileToDir_Failed = 603,
        TouchDirs_Delete_Ok = 604,
        TouchDirs_Delete_Failed = 605,
        Set_TimeDate_Ok = 700,
        Set_TimeDate_Failed = 701,
        LiveData_Enabled = 800,
        Info_LiveDataCanBeStarted = 801,
        TransferDone = 802,
        Information = 1000,
        Comm_Stopped = 9000,
        Comm_Error = 9005,
        Comm_Restarting = 9010
    }

    /// <summary>
    /// Values are not in declaration order. The two uploads at 5 and 6 fall below the 50s read
    /// group, so any code that compares commands by value must not assume the listed order.
    /// </summary>
    public enum ComandList
    {
        Set_CTRL_Time = 3,
        /// <summary>
        /// Uploads state of all objects in the active config.
        /// </summary>
        Get_AliveData = 50,
        Get_DigitalIO = 51,
        Get_AnaLinkInputs = 52,
        Get_ObjectData = 53,
        Download_ConfigDup = 60,
        Download_ConfigSCC = 61,
        Download_MgFirmware = 62,
        Download_MgBootFile = 63,
        Upload_DebugLog = 5,
        Upload_ConfigDup = 6,
        UpLoad_ConfigSCC = 70,
        Upload_EventLog = 75,
        CreateDir_Touch_Cfg = 150,
        Download_Touch_File = 151,
        Upload_TouchCfg = 152,
        TouchDirs_Delete = 155,
        Upload_TouchImage = 156,
        WaitTouchDelete = 200,
        EndOfTransfer = 202,
        Select_Connection = 500,
        Select_Target = 501,
        /// <summary>
        /// Codes 600 to 609 form one consecutive block for polling and session control.
        /// </summary>
        StopPoll = 600,
        PollDigital = 601,
        PollAnaLink = 602,
        ViewLiveData = 603,
        Delay = 604,
        Idle = 605,
        Restart = 606,
        Stop = 607,
        FormtClosed = 608,
        ExitComunication = 609

    }

    /// <summary>
    /// States are numbered in bands with gaps, such as 10, 15, 16 and 17 for listening and 41 to 44
    /// for polling, which leaves unused values between existing states.
    /// </summary>
    internal enum State
    {
        Send_UDP = 0,
        Listen_Udp = 10,
        Listen_Udp_USB = 15,
        Wait_Connect_USB = 16,
        Get_TcpClient_USB = 17,
        Create_TcpClient = 20,
        Wait_TargetSelection = 25,
        Select_Target = 26,
        Connect_Target = 30,
        Connect_Direct_USB = 35,
        Poll_AliveData = 41,
        Poll_Digital = 42,
        Poll_AnaLink = 43,
        Poll_ObjData = 44,
        Execute_Commands = 50,
        Restart_Communication = 100,
        Restart_Delay = 101,
        RestartDelayNoEthernet = 102,
        Wait_FirmwareBoot = 150,
        Wait_BootTime = 151,
        RePing = 240,
        ListenforConnectPoint = 241,
        IdleState = 250
    }
}
