using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Cryptography;
#if Tvis0Sim
using TvisUtil;
#else
using ConfigDataLoader.ErrorHandler;
#endif
namespace ConfigLoader
{
    public class GlobalConfiguration
    {
        // Class should not be thread save!
        //Configure settings
        private const int DefaultDataLinkSynk = 9;      // If no  datalink  synk in file
        private const int DefaultLightSynk = 8;         // If no  LightSync synk in file
        private const String CrLf = "\r\n";
        private const String tab = "\t";
        private const String slash = "\\";
        private const String eq = "=";

        //Define configuration key
        private const String cGlobalSetup_Start = "[GLOBAL SETUP]";
        private const String cCfg_TimeStamp = "TimeStamp";
        private const String cCfg_AutoAdress = "AutoAdress";
        private const String cCfg_AutoAdrModules = "AutoAdressModules";
        private const String cCfg_AutoAdrAll = "AutoAdressAll";
        private const String cCfg_GSM = "GSMmodem";
        private const String cCfg_ToolVersion = "Toolversion";
        private const String cCfg_KonfigKey = "KonfigKey";

        private const String cMg_Oem = "OEM";
        private const String cMg_NoBusses = "NoBusModules";
        private const String cMg_Channels = "NoChannels";
        private const String cMg_DataLink = "DataLinkSynch";
        private const String cMg_LightSynch = "LightSynch";
        private const String cMg_DayLightSave = "DayLightSave";
        private const String cMg_Description = "Description";
        //for the web server login
        private const String cWs_username = "User";
        private const String cWs_password = "Password";

        //for date and hour on controller
        private const String internetUpdateDatetime = "InternetDateUpdate";
        private const String dateTimeFuse = "DateTimeFuse";

        private const String cGlobalSetup_End = "[END GLOBAL SETUP]";

        private const String cModbus_Start = "[MODBUS]";
        private const String cModBus_232 = "RS232enabled";
        private const String cModbus_TCP = "TCPenabled";
        private const String cModbus_IpPort = "IpPort";
        private const String cModBus_Id = "ModBusId";
        private const String cModbus_BaudRate = "Baudrate";
        private const String cModBus_TimeOut = "ComTimeOut";
        private const String cModbus_ClrOnFail = "ClrCom";
        private const String cModbus_End = "[END MODBUS]";

        //fil relatert parametrer legges inn med stream.readline metoden også de er key-verdi, og blir lest på samme måte som Global=verdi
        private const String cTouch_CfgStart = "[TOUCHCONFIG]";
        private const String cTouch_CfgOnSd = "TouchConfigOnSd";
        private const String cTouch_Port = "TouchStartPort";
        private const String cTouch_NextPort = "TouchNextPort";
        private const String cTouch_CfgEnd = "[END TOUCHCONFIG]";

        private const String cFilterCfgStart = "[FILTER_INFO]";
        private const String cFilterBusInt = "BusInt";
        private const String cFilterBus1 = "Bus1";
        private const String cFilterBus2 = "Bus2";
        private const String cFilterBus3 = "Bus3";
        private const String cFilterCfgEnd = "[END FILTER_INFO]";

        private const String cFTPCfgStart = "[FTPSERVER_INFO]";
        private const String cFTPKey = "Key";
        private const String cFTPCfgEnd = "[END FTPSERVER_INFO]";

        private static GlobalConfiguration GlobalConfig;
        //configured masterconfiguration from file
        protected int m_Oem;                            // The OEM
        protected int m_NoBusModules;                   // Number of modules per. car bus.
        protected int m_NoChannels;                     // No. of elements
        protected bool m_DayLightSave;                  // Day light save ownonwn
        protected bool m_GSMmodem;                      // Selection of  time format to be presented og received by controler at command interface. Default = False = 24 h
        protected int m_DataLinkSynch0;                 // Data Link Synch yonewne
        protected int m_DataLinkSynch1;                 // Data Link Synch yonetwo
        protected int m_DataLinkSynch2;                 // Data Link Synch yonethree
        protected int m_DataLinkSynch3;                 // Data Link Synch yonefour
        protected int m_LightSynch0;                    // Light Link Synch yonewne
        protected int m_LightSynch1;                    // Light Link Synch yonetwo
        protected int m_LightSynch2;                    // Light Link Synch yonethree
        protected int m_LightSynch3;                    // Light Link Synch yonefour
        private string m_ConfigFromVersion;			    //siste gang den ble lagret
        protected String m_KonfigKey;
        protected String m_Description;                 // Description of configuration
        protected bool m_AutoAdressing;                 // auto adress at programming
        private bool m_AutoAdressModules;               // auto adress at programming
        private bool m_AutoAdressAll;                    // auto adress all 
        private bool m_232Modbus;                       // modbus over rs232
        protected int m_ModBusId;                       // modbus connection id
        protected int m_ModBusId1;                      // modbus connection id at RS485 interface
        protected int m_ModBusId2;                      // modbus connection id at RS485 interface
        protected int m_ModBusId3;                      // modbus connection id at RS485 interface
        protected String m_BaudRate;                    // modbus connecion baudrate
        protected int m_ComTimeOut;                     // timeout for communication
        protected bool m_ClearDataOnTimeout;            // clear data on timeout
        protected int m_InternetDateTime;//lagret dato i hex verdi
        protected bool m_UpdateInternetDateTime;
        private bool m_TcpModbus;                       // modbus over tcip/ip
        private int m_IpPortNumber;                     // ip port
        private String m_TouchProjectRoot;              // the root of teh Touch project must exist
        private String m_TouchProjectRoot_ReadFromScc;  // roten til prosjektet slik den ble lest ut fra file. inneholder prosjektnavn til .scc fil
        private String m_TouchProjectRoot_FromCtrl = ""; // roten til prosjektet slik den ble lest fra kontroleren 
        private String m_LastOpenProjectRootForTouch;   // the root of the Touch project must exist

        private bool m_SaveTouchOnSd;                 // the root of teh Touch project must exist
        //TCP/IP Ports to Touch panels in KNX/EUB
        private int m_TouchStartPort;                // Start of the Ports to Touch panels in KNX/EUB
        private int m_NextTouchPort;                 // end

        private bool m_AbortSave;

        private String m_ProjectRoot;                // root of the .scc file 
        private String m_ProjectName;                // project name of the.scc file
        private String m_SCC_file;                   // the actual .scc file
        public int[] m_ModulesTypeNumber = new int[29];// an array of ModuleType numbers - a type number 
        private bool m_NewProject;                   // flag if project is new
        public List<String> m_TouchNameOnProject = new List<string>();// liste over alle touch navn i prosjektet
        private bool m_UploadProjectFromController;  // er prosjektet lastet opp fra kontrolleren

        //web server specific
        private String m_WebStyle;//web server style name (suffix of the css file)
        StringCollection m_sUserInformation;
        private String m_sWebServerPassword;
        private String m_sWebServerUsername;
        private String m_FTPServerKey;
        private String m_sWebServerActiveFunctions;
        private String m_sWebServerLanguage;//sist benyttet språk

        private String m_filterBusInt;
        private String m_filterBus1;
        private String m_filterBus2;
        private String m_filterBus3;

        private int ChekVal;                    // just to check if the file has all parameters
        private Boolean StartTagFound;

        public String Toolversion                            // The Tool version, must be constant (is not saved)
        {
            get { return "3.02.04"; }
        }
        public double RequiredFirmwareVerison                     // The required FW version
        {
            get { return 30204.0; }
        }
        public static GlobalConfiguration GetInstance()
        {

            if (GlobalConfig == null)
            {
                lock (syncLock)
                {
                    if (GlobalConfig == null)
                        GlobalConfig = new GlobalConfiguration();
                }
            }
            return GlobalConfig;
        }

        static object syncLock = new object();

        public GlobalConfiguration()
        {
            ResetGlobal();
        }

        private void ResetGlobal()
        {
            m_Oem = 0;                                   // The default OEM
            m_NoBusModules = 0;                          // Number of modules per. car bus.
            m_NoChannels = 128;                          // channels used
            m_KonfigKey="";                              // a key to hash the hash

            m_DayLightSave = true;                       // Day light save, default = True,  changeover day light save 
            m_GSMmodem = false;                          // Selection of  time fomrat to be presented. Default = False = 24 h
            m_AutoAdressing = true;                      // auto adress at programming
            m_AutoAdressModules = true;                  // auto adress the modules to at programming
            ResetDataLinkAndLightSynch();                // Default no Data Link Synch and no ligth synch  
             
            m_Description = "No Name";                   // Default name for the configuration
            m_ConfigFromVersion = "";
            m_232Modbus = false;
            m_TcpModbus = false;
            m_ModBusId = 1;                              // modbus connecion id
            m_ModBusId1 = 2;                              // modbus connecion id
            m_ModBusId2 = 3;                              // modbus connecion id
            m_ModBusId3 = 4;                              // modbus connecion id
            m_BaudRate = "19200";                        // modbus connecion baudrate 
                                                         //0:300,1:600,2:1200,3:2400,4:4800,5:9600,6:19200,7:38400,8:57600,9:115200
            m_ComTimeOut = 5000;                         // modbus communicatio timeout
            m_ClearDataOnTimeout = true;                 // clear data on timeout
            m_IpPortNumber = 502;                        // default port for modbus på ip

            m_SaveTouchOnSd = false;                     // default the touche is saved in controller
            m_NextTouchPort = m_TouchStartPort = 49100;  // the start poert for the construction of the KNX/EOB touch

            m_NewProject = false;                        // default its an old project

            StartTagFound = false;
        }
        public void SetGlobalConfig(GlobalConfiguration NewGlobalData)
        {
            GlobalConfig.AutoAdressing        = NewGlobalData.AutoAdressing;                      // auto adress at programming
            GlobalConfig.AutoAdressModules    = NewGlobalData.AutoAdressModules;                  // auto adress the modules to at programming
            GlobalConfig.BaudRate             = NewGlobalData.BaudRate;                        // modbus connecion baudrate 
            GlobalConfig.ClearDataOnTimeout   = NewGlobalData.ClearDataOnTimeout;                 // clear data on timeout
            GlobalConfig.ComTimeOut           = NewGlobalData.ComTimeOut;                         // modbus communicatio timeout
            GlobalConfig.DataLinkSynch0       = NewGlobalData.DataLinkSynch0;// Default no Data Link Synch 
            GlobalConfig.DataLinkSynch1       = NewGlobalData.DataLinkSynch1;// Default no Data Link Synch 
            GlobalConfig.DataLinkSynch2       = NewGlobalData.DataLinkSynch2;// Default no Data Link Synch 
            GlobalConfig.DataLinkSynch3       = NewGlobalData.DataLinkSynch3;// Default no Data Link Synch 
            GlobalConfig.LightSynch0          = NewGlobalData.LightSynch0;
            GlobalConfig.LightSynch1          = NewGlobalData.LightSynch1;
            GlobalConfig.LightSynch2          = NewGlobalData.LightSynch2;
            GlobalConfig.LightSynch3          = NewGlobalData.LightSynch3;
            GlobalConfig.DayLightSave         = NewGlobalData.DayLightSave;                       // Day light save, default = True,  changeover day light save 
            GlobalConfig.Description          = NewGlobalData.Description;                   // Default name for the configuration
            GlobalConfig.GSMmodem             = NewGlobalData.GSMmodem;                          // Selection of  time fomrat to be presented. Default = False = 24 h
            GlobalConfig.HashKey              = NewGlobalData.HashKey;
            GlobalConfig.IpPortNumber         = NewGlobalData.IpPortNumber;                        // default port for modbus på ip
            GlobalConfig.M_232Modbus          = NewGlobalData.M_232Modbus;
            GlobalConfig.ModBusId             = NewGlobalData.ModBusId;                              // modbus connecion id
            GlobalConfig.ModBusId1            = NewGlobalData.ModBusId1;                              // modbus connecion id
            GlobalConfig.ModBusId2            = NewGlobalData.ModBusId2;                              // modbus connecion id
            GlobalConfig.ModBusId3            = NewGlobalData.ModBusId3;                              // modbus connecion id
            GlobalConfig.TouchStartPort       = NewGlobalData.TouchStartPort;    // the start poert for the construction of the KNX/EOB touch
            GlobalConfig.NoBusModules         = NewGlobalData.NoBusModules;                          // Number of modules per. car bus.
            GlobalConfig.NoChannels           = NewGlobalData.NoChannels;                          // channels used
            GlobalConfig.Oem                  = NewGlobalData.Oem;                                   // The OEM
            GlobalConfig.SaveTouchOnSd        = NewGlobalData.SaveTouchOnSd;                     // default the touche is saved in controller
            GlobalConfig.TcpModbus            = NewGlobalData.TcpModbus;
            GlobalConfig.NextTouchPort        = NewGlobalData.NextTouchPort;                    //the start poert for the construction of the KNX/EOB touch
            GlobalConfig.NewProject           = NewGlobalData.NewProject;                        // default its an old project      
        }
        public GlobalConfiguration GetCopy(GlobalConfiguration toCopy)
        {
            GlobalConfiguration newCopy = new GlobalConfiguration();
            newCopy.AutoAdressing       = toCopy.AutoAdressing;         // auto adress at programming
            newCopy.AutoAdressModules   = toCopy.AutoAdressModules;     // auto adress the modules to at programming
            newCopy.BaudRate            = toCopy.BaudRate;              // modbus connecion baudrate 
            newCopy.ClearDataOnTimeout  = toCopy.ClearDataOnTimeout;    // clear data on timeout
            newCopy.ComTimeOut          = toCopy.ComTimeOut;            // modbus communicatio timeout


            newCopy.DataLinkSynch0      = toCopy.DataLinkSynch0;        // Default no Data Link Synch 
            newCopy.DataLinkSynch1      = toCopy.DataLinkSynch1;        // Default no Data Link Synch 
            newCopy.DataLinkSynch2      = toCopy.DataLinkSynch2;        // Default no Data Link Synch 
            newCopy.DataLinkSynch3      = toCopy.DataLinkSynch3;        // Default no Data Link Synch 

            newCopy.LightSynch0         = toCopy.LightSynch0;           // Default no Data Link Synch 
            newCopy.LightSynch1         = toCopy.LightSynch1;           // Default no Data Link Synch 
            newCopy.LightSynch2         = toCopy.LightSynch2;           // Default no Data Link Synch 
            newCopy.LightSynch3         = toCopy.LightSynch3;           // Default no Data Link Synch 

            newCopy.ConfigFromVersion   = toCopy.ConfigFromVersion;
            newCopy.DayLightSave        = toCopy.DayLightSave;          // Day light save, default = True,  changeover day light save 
            newCopy.Description         = toCopy.Description;           // Default name for the configuration
            newCopy.GSMmodem            = toCopy.GSMmodem;              // Selection of  time fomrat to be presented. Default = False = 24 h
            newCopy.HashKey             = toCopy.HashKey;
            newCopy.IpPortNumber        = toCopy.IpPortNumber;          // default port for modbus på ip
            newCopy.M_232Modbus         = toCopy.M_232Modbus;
            newCopy.ModBusId            = toCopy.ModBusId;              // modbus connecion id
            newCopy.ModBusId1           = toCopy.ModBusId1;             // modbus connecion id
            newCopy.ModBusId2           = toCopy.ModBusId2;             // modbus connecion id
            newCopy.ModBusId3           = toCopy.ModBusId3;             // modbus connecion id
            newCopy.NoBusModules        = toCopy.NoBusModules;          // Number of modules per. car bus.
            newCopy.NoChannels          = toCopy.NoChannels;            // channels used
            newCopy.Oem                 = toCopy.Oem;                   // The OEM
            newCopy.SaveTouchOnSd       = toCopy.SaveTouchOnSd;         // default the touche is saved in controller
            newCopy.TcpModbus           = toCopy.TcpModbus;
            newCopy.TouchStartPort      = toCopy.TouchStartPort;        //the start poert for the construction of the KNX/EOB touch
            newCopy.NextTouchPort       = toCopy.NextTouchPort;         // end

            return newCopy;
        }

        public void ResetDataLinkAndLightSynch()
        {
            DataLinkSynch0 = DataLinkSynch1 = DataLinkSynch2 = DataLinkSynch3 = DefaultDataLinkSynk;
            PresetLightSynch(DefaultDataLinkSynk, DefaultDataLinkSynk, DefaultDataLinkSynk, DefaultDataLinkSynk); // Data Link Synch not used

            LightSynch0 = LightSynch1 = LightSynch2 = LightSynch3 = DefaultLightSynk;
            PresetDataLinkSynch(DefaultDataLinkSynk, DefaultDataLinkSynk, DefaultDataLinkSynk, DefaultDataLinkSynk);  // Light Synch not used
        }

        //
        // PresetDataLinkSynch - Preset Data Link Synch to the master yoneprogrammer
        //
        // Inputs;  ls0 Preset Data Link Synch preselect for yonewne
        //			        ls1 Preset Data Link Synch preselect for yonetwo
        //			        ls2 Preset Data Link Synch preselect for yonethree
        //			        ls3 Preset Data Link Synch preselect for yonefour
        //
        public void PresetDataLinkSynch(int ls0, int ls1, int ls2, int ls3)
        {
            m_DataLinkSynch0 = ls0;
            m_DataLinkSynch1 = ls1;
            m_DataLinkSynch2 = ls2;
            m_DataLinkSynch3 = ls3;
        }

        //
        // GetDataLinkSynch - Get the preset Data Link Synch to the master yoneprogrammer for yonewne
        //
        // if value less then 0 then not used
        // if value num 10-19 then Transmission
        // if value num 0-9 then reception
        // has a busNumber count from 0
        // must return a value from 0-9
public int GetDataLinkSynch(int BusNumber)
{
    switch (BusNumber)
    {
        case 0:
            return m_DataLinkSynch0;
        case 1:
            return m_DataLinkSynch1;
        case 2:
            return m_DataLinkSynch2;
        case 3:
            return m_DataLinkSynch3;
        default:
            return -1;
    }
}
        //
        // PresetLightSynch - Preset Light Synch to the master yoneprogrammer
        //
        // Inputs;  ls0 Preset Light Synch preselect for yonewne
        //			        ls1 Preset Light Synch preselect for yonetwo
        //			        ls2 Preset Light Synch preselect for yonethree
        //			        ls3 Preset Light Synch preselect for yonefour
        //
        public void PresetLightSynch(int ls0, int ls1, int ls2, int ls3)
        {
            m_LightSynch0 = ls0;
            m_LightSynch1 = ls1;
            m_LightSynch2 = ls2;
            m_LightSynch3 = ls3;
        }

        //
        // GetLightSynch - Get the preset Light Synch to the master yoneprogrammer for yonewne
        //
        // if value less then 0 then not used
        // if value num  10-19 then Transmission
        // if value num 0-9 then reception
        // has a busNo count from 0
        // must return a value from 0-9
        public int GetLightSynch(int busNo)
        {
            switch (busNo)
            {
                case 0:
                    return m_LightSynch0;
                case 1:
                    return m_LightSynch1;
                case 2:
                    return m_LightSynch2;
                case 3:
                    return m_LightSynch3;
                default:
                    return -1;
            }
        }

        public String ProjectRoot
        {
            get { return m_ProjectRoot; }
            set { m_ProjectRoot = value; }
        }
        public String LastOpenProjectRootForTouch
        {
            get { return m_LastOpenProjectRootForTouch; }
            set { m_LastOpenProjectRootForTouch = value; }
        }

        public String ProjectName
        {
            get { return m_ProjectName; }
            set { m_ProjectName = value; }
        }
        public String SCC_file
        {
            get { return m_SCC_file; }
            //for ingenrul og touch load det som virkelig er først
            set
            {
                m_SCC_file = value; if (m_SCC_file == "Project1.scc")
                {
                    ProjectName = "Project1";
                    ProjectRoot = "";
                }
                else
                {
                    String[] s = m_SCC_file.Split('\\', '/');   // either separator, so a Mono path works too
                    if (s.Length > 1)
                    {
                        String temp = s[s.Length - 1];
                        temp = temp.Substring(0, temp.Length - 4);
                        String projName = temp;
                        ProjectName = projName;
                        int pos = m_SCC_file.LastIndexOf(projName);
                        ProjectRoot = m_SCC_file.Substring(0, pos);
                    }
                }
            }
        }
        public bool UploadProjectFromController
        {
            get { return m_UploadProjectFromController; }
            set { m_UploadProjectFromController = value; }
        }



        // Configuration for Touch Panels
        public String TouchProjectRoot
        {
            get
            {
                m_TouchProjectRoot = ProjectRoot + ProjectName;
                return m_TouchProjectRoot;
            }
        }
        public String TouchProjectRoot_loadedeFromSCC
        {
            get { return m_TouchProjectRoot_ReadFromScc; }
            set { m_TouchProjectRoot_ReadFromScc = value; }
        }
        public String TouchProjectRoot_loadFromCtr_DefaultLoadDirectori
        {
            get { return m_TouchProjectRoot_FromCtrl; }
            set { m_TouchProjectRoot_FromCtrl = value; }
        }
        public bool SaveTouchOnSd
        {
            get { return m_SaveTouchOnSd; }
            set { m_SaveTouchOnSd = value; }
        }
        public int TouchStartPort
        {
            get { return m_TouchStartPort; }
            set
            {
                m_NextTouchPort = value;
                m_TouchStartPort = value;
            }
        }
        public int NextTouchPort
        {
            get { return m_NextTouchPort; }
            set { m_NextTouchPort = value; }
        }

        public bool AbortSave
        {
            get { return m_AbortSave; }
            set { m_AbortSave = value; }
        }

        public List<String> TouchNameOnProject
        {
            get { return m_TouchNameOnProject; }
            set { m_TouchNameOnProject = value; }
        }
        public int[] ModulesTypeNumber
        {
            get { return m_ModulesTypeNumber; }
            set { m_ModulesTypeNumber = value; }
        }

        //
        // NewProject
        //


        public bool NewProject
        {
            get { return m_NewProject; }
            set { m_NewProject = value; }
        }

        // calculated on load from toolversion read from file written when configuration ws saved;
        // the dots are dropped, so "3.02.04" gives 30204 as RequiredFirmwareVerison does
        public int FileFromToolVersion
        {
            get
            {
                int version = -1;
                try
                {
                    version = (int)Convert.ToDecimal(m_ConfigFromVersion.Replace(".", ""));
                }
                catch
                {
                    return -1;
                 }

                return version;  
            }
        }
        
        public string ConfigFromVersion
        {
            get { return m_ConfigFromVersion; }
            set { m_ConfigFromVersion = value; }
        }

        public string WebStyle
        {
            get { return m_WebStyle; }
            set { m_WebStyle = value; }
        }
        public int Oem
        {
            get { return m_Oem; }
            set { m_Oem = value; }
        }
        public String HashKey
        {
            get { return m_KonfigKey; }
            set { m_KonfigKey = value; }
        }
       
        public int NoBusModules
        {
            get { return m_NoBusModules; }
            set { m_NoBusModules = value; }
        }
        public int NoChannels
        {
            get { return m_NoChannels; }
            set { m_NoChannels = value; }
        }
        public bool DayLightSave
        {
            get { return m_DayLightSave; }
            set { m_DayLightSave = value; }
        }
        public bool GSMmodem
        {
            get { return m_GSMmodem; }
            set { m_GSMmodem = value; }
        }

        public bool AutoAdressing
        {
            get { return m_AutoAdressing; }
            set { m_AutoAdressing = value; }
        }
        public bool AutoAdressModules
        {
            get { return m_AutoAdressModules; }
            set { m_AutoAdressModules = value; }
        }
        public bool AutoAdressAll
        {
            get { return m_AutoAdressAll; }
            set { m_AutoAdressAll = value; }
        }
        public int DataLinkSynch0
        {
            get { return m_DataLinkSynch0; }
            set { m_DataLinkSynch0 = value; }
        }
        public int DataLinkSynch1
        {
            get { return m_DataLinkSynch1; }
            set { m_DataLinkSynch1 = value; }
        }
        public int DataLinkSynch2
        {
            get { return m_DataLinkSynch2; }
            set { m_DataLinkSynch2 = value; }
        }
        public int DataLinkSynch3
        {
            get { return m_DataLinkSynch3; }
            set { m_DataLinkSynch3 = value; }
        }
        public int LightSynch0
        {
            get { return m_LightSynch0; }
            set { m_LightSynch0 = value; }
        }
        public int LightSynch1
        {
            get { return m_LightSynch1; }
            set { m_LightSynch1 = value; }
        }
        public int LightSynch2
        {
            get { return m_LightSynch2; }
            set { m_LightSynch2 = value; }
        }
        public int LightSynch3
        {
            get { return m_LightSynch3; }
            set { m_LightSynch3 = value; }
        }

        public String Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
                if (m_Description.Contains(":"))
                {
                    m_Description = m_Description.Replace(":", "-");
                }
            }
        }
        public bool M_232Modbus
        {
            get { return m_232Modbus; }
            set { m_232Modbus = value; }
        }
        public int ModBusId
        {
            get { return m_ModBusId; }
            set { m_ModBusId = value; }
        }
        public int ModBusId1
        {
            get { return m_ModBusId1; }
            set { m_ModBusId1 = value; }
        }
        public int ModBusId2
        {
            get { return m_ModBusId2; }
            set { m_ModBusId2 = value; }
        }
        public int ModBusId3
        {
            get { return m_ModBusId3; }
            set { m_ModBusId3 = value; }
        }
        public String BaudRate
        {
            get { return m_BaudRate; }
            set { m_BaudRate = value; }
        }
        public int InternetSyncDateTime
        {
            get { return m_InternetDateTime; }
            set { m_InternetDateTime = value; }
        }
         public bool UpdateInternetDateTime
        {
            get { return m_UpdateInternetDateTime; }
            set { m_UpdateInternetDateTime = value; }
         }
   
        public int ComTimeOut
        {
            get { return m_ComTimeOut; }
            set { m_ComTimeOut = value; }
        }
        public bool ClearDataOnTimeout
        {
            get { return m_ClearDataOnTimeout; }
            set { m_ClearDataOnTimeout = value; }
        }
        public bool TcpModbus
        {
            get { return m_TcpModbus; }
            set { m_TcpModbus = value; }
        }
        public int IpPortNumber
        {
            get { return m_IpPortNumber; }
            set { m_IpPortNumber = value; }
        }


        //
        // GetSccConfig - Update the configuration on disk with current configuration
        //
        // no perameters in sitiationen
        //
        //
        // PHASE 1
        public String GetSccConfig(String TimeStamp)
        {
            String sMakeConfFile = CrLf + CrLf;
            // Write global configuration
            sMakeConfFile += cGlobalSetup_Start + CrLf;
            sMakeConfFile += cCfg_ToolVersion + eq + Toolversion + CrLf;
            sMakeConfFile += cMg_Description + eq + m_Description + CrLf;
            sMakeConfFile += cCfg_TimeStamp + eq + TimeStamp + CrLf;

            sMakeConfFile += cCfg_KonfigKey + eq + m_KonfigKey + CrLf;

            sMakeConfFile += cMg_DayLightSave + eq + m_DayLightSave.ToString() + CrLf;
            sMakeConfFile += cCfg_AutoAdress + eq + m_AutoAdressing.ToString() + CrLf;
            sMakeConfFile += cCfg_AutoAdrModules + eq + m_AutoAdressModules.ToString() + CrLf;
            sMakeConfFile += cCfg_AutoAdrAll + eq + m_AutoAdressAll.ToString() + CrLf;
            sMakeConfFile += CrLf;

            sMakeConfFile += cMg_Oem + eq + m_Oem.ToString() + CrLf;    //sette

            sMakeConfFile += cMg_NoBusses + eq + m_NoBusModules.ToString() + CrLf;
            sMakeConfFile += cMg_Channels + eq + m_NoChannels.ToString() + CrLf;


            sMakeConfFile += cMg_DataLink + eq + m_DataLinkSynch0.ToString() + "," + m_DataLinkSynch1.ToString()
                + "," + m_DataLinkSynch2.ToString() + "," + m_DataLinkSynch3.ToString() + CrLf;

           sMakeConfFile += cMg_LightSynch + eq + m_LightSynch0.ToString() + "," + m_LightSynch1.ToString()
                + "," + m_LightSynch2.ToString() + "," + m_LightSynch3.ToString() + CrLf;

            sMakeConfFile += cCfg_GSM + eq + m_GSMmodem.ToString() + CrLf + CrLf;

            sMakeConfFile += cModBus_Id + eq + m_ModBusId.ToString() + "," + m_ModBusId1.ToString()
                + "," + m_ModBusId2.ToString() + "," + m_ModBusId3.ToString() + CrLf;

            sMakeConfFile += cModbus_TCP + eq + m_TcpModbus.ToString() + CrLf;
            sMakeConfFile += cModbus_IpPort + eq + m_IpPortNumber.ToString() + CrLf;
            sMakeConfFile += cModBus_232 + eq + m_232Modbus.ToString() + CrLf;

            sMakeConfFile += cModbus_BaudRate + eq + m_BaudRate + CrLf;
            sMakeConfFile += cModbus_ClrOnFail + eq + m_ClearDataOnTimeout.ToString() + CrLf;
            sMakeConfFile += cModBus_TimeOut + eq + m_ComTimeOut.ToString() + CrLf + CrLf;

            if (UpdateInternetDateTime)
            {
                sMakeConfFile += internetUpdateDatetime + eq + m_UpdateInternetDateTime.ToString() + CrLf;
                sMakeConfFile += dateTimeFuse + eq + m_InternetDateTime.ToString() + CrLf;// dato i hex
            }
            else sMakeConfFile += internetUpdateDatetime + eq + m_UpdateInternetDateTime.ToString() + CrLf;

            sMakeConfFile += cTouch_CfgOnSd + eq + m_SaveTouchOnSd.ToString() + CrLf;
            sMakeConfFile += cTouch_Port + eq + m_TouchStartPort.ToString() + CrLf;
            sMakeConfFile += cTouch_NextPort + eq + m_NextTouchPort.ToString() + CrLf;
           
            sMakeConfFile += cGlobalSetup_End + CrLf + CrLf;
            return sMakeConfFile;
        }

        //
        // ParseConfig - Parse global configuration
        //
        // no perameters in sitiationen
        //
        //
        // PHASE 2
        /// <summary>
        /// parsing av configuration
        ///  [GLOBAL SETUP] => starter parsing tilda => [END GLOBAL SETUP]
        /// </summary>
        /// <param name="ToParse"></param>
        /// <returns></returns>
        public Boolean ParseConfig(String[] ToParse)
        {
          
            String toErr = "";
            if (!StartTagFound)
            {
                if ((ToParse.Length == 1) && (ToParse[0] == cGlobalSetup_Start))
                {
                    StartTagFound = true;
                    ChekVal = 0;
                    return true;
                }
                else
                {
                    //Empty line or comment or garbage - No action!!! serach until start found => [GLOBAL SETUP]
                    return false;
                }
            }

            if ((ToParse.Length == 1) && (ToParse[0] == cGlobalSetup_End))
                 {
                    StartTagFound = false;// on end tag the start tag is not found we are at the end
                    return false;
                 }
            else if ((ToParse.Length == 2) && StartTagFound)
            {
                //Found configuration
                String LineData = ToParse[1];
                try
                {
                    switch (ToParse[0])
                    {
                        //Global

                        case cCfg_ToolVersion:
                            ConfigFromVersion = LineData;
                            break;

                        case cMg_Description:
                            Description = LineData;
                            ChekVal++;
                            break;

                        case cCfg_TimeStamp:  // Ignore Timestamp, should be logged inte datalogg
                            //attach Date and time from module

                            ChekVal = ChekVal + 2;
                            break;
                        case cCfg_KonfigKey:
                            HashKey = LineData;
                            ChekVal = ChekVal + 4;
                            break;
                        case cMg_DayLightSave:
                            DayLightSave = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 8;
                            break;
                        case cCfg_AutoAdress:
                            AutoAdressing = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 16;
                            break;
                        case cCfg_AutoAdrModules:
                            AutoAdressModules = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 0x1FFFFE;
                            break;
                        case cCfg_AutoAdrAll:
                            AutoAdressAll = (LineData == "True" || LineData == "1") ? true : false;
                            break;

                        case cMg_Oem:
                            Oem = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 32;
                            toErr = cMg_Oem + LineData;
                            break;

                        case cMg_NoBusses:
                            NoBusModules = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 64;
                            toErr = cMg_NoBusses + LineData;
                            break;

                        case cMg_Channels:
                            NoChannels = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 128;
                            toErr = cMg_Channels + LineData;
                            break;

                        case cMg_DataLink:
                            {
                                String[] TempStringHandle = LineData.Split(',');
                                toErr = cMg_DataLink + LineData;
                                if (TempStringHandle.Length == 4)
                                {
                                    m_DataLinkSynch0 = Convert.ToInt32(TempStringHandle[0]);
                                    m_DataLinkSynch1 = Convert.ToInt32(TempStringHandle[1]);
                                    m_DataLinkSynch2 = Convert.ToInt32(TempStringHandle[2]);
                                    m_DataLinkSynch3 = Convert.ToInt32(TempStringHandle[3]);
                                    ChekVal = ChekVal + 256;
                                   
                                }
                                else
                                //Serious error we miss data!
                                {
                                    return false;
                                }
                                
                            }
                            break;

                        case cMg_LightSynch:
                            {
                                String[] TempStringHandle = LineData.Split(',');
                                toErr = cMg_LightSynch + LineData;
                                if (TempStringHandle.Length == 4)
                                {
                                    m_LightSynch0 = Convert.ToInt32(TempStringHandle[0]);
                                    m_LightSynch1 = Convert.ToInt32(TempStringHandle[1]);
                                    m_LightSynch2 = Convert.ToInt32(TempStringHandle[2]);
                                    m_LightSynch3 = Convert.ToInt32(TempStringHandle[3]);
                                    ChekVal = ChekVal + 512;
                                    
                                }
                                else
                                //Serious error we miss data!
                                {
                                    return false;
                                }
                
                            }
                            break;
                        case cCfg_GSM:
                            GSMmodem = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 1024;
                            break;
                        //Modbus
                        case cModBus_Id:
                            {
                                String[] TempStringHandle = LineData.Split(',');
                                toErr = cModBus_Id + LineData;
                                if (TempStringHandle.Length == 4)
                                {
                                    m_ModBusId = Convert.ToInt32(TempStringHandle[0]);
                                    m_ModBusId1 = Convert.ToInt32(TempStringHandle[1]);
                                    m_ModBusId2 = Convert.ToInt32(TempStringHandle[2]);
                                    m_ModBusId3 = Convert.ToInt32(TempStringHandle[3]);
                                    ChekVal = ChekVal + 2048;
                                }
                                else return false;
                            }
                            break;
                            
                        case cModbus_TCP:
                            TcpModbus = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 4096;
                            break;

                        case cModbus_IpPort:
                            IpPortNumber = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 8192; //13
                            toErr = cModBus_Id + LineData;
                            break;

                        case cModBus_232:
                            M_232Modbus = (LineData == "True" || LineData == "1")  ? true : false;
                            ChekVal = ChekVal + 16384; //14
                            break;

                        case cModbus_BaudRate:
                            BaudRate = LineData;
                            ChekVal = ChekVal + 32768; //15
                            break;

                        case cModbus_ClrOnFail:
                            ClearDataOnTimeout = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 65536; //16
                            break;

                        case cModBus_TimeOut:
                            ComTimeOut = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 131072; //17
                            toErr = cModBus_TimeOut + LineData;
                            break;

                        case internetUpdateDatetime:
                            UpdateInternetDateTime = Convert.ToBoolean(LineData);
                            toErr = internetUpdateDatetime + LineData;
                            break;
                        case dateTimeFuse:
                            InternetSyncDateTime = Convert.ToInt32(LineData);
                        toErr = dateTimeFuse + LineData;
                            break;
                         case cTouch_CfgOnSd:
                            SaveTouchOnSd = (LineData == "True" || LineData == "1") ? true : false;
                            ChekVal = ChekVal + 0x40000; //18
                            break;

                        case cTouch_Port:
                            TouchStartPort = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 0x80000; //19
                            toErr = cTouch_Port + LineData;
                            break;

                        case cTouch_NextPort:
                            NextTouchPort = Convert.ToInt32(LineData);
                            ChekVal = ChekVal + 0x100000;//20
                            toErr = cTouch_NextPort + LineData;
                            break;
                    }//end switch

                    if (ChekVal == 0x1FFFFF || ChekVal == 0x3FFFFD)
                    {
                        BusIoHandler busIoInfo = BusIoHandler.GetInstance();
                        busIoInfo.SetNumberOfChannels = NoChannels;
                        //set  datalink og lightsynk used if not default 9 
                        if (m_DataLinkSynch0 != -1)
                            busIoInfo.setChannelIOUsed(0, DataLinkSynch0, 2, true);
                        if (m_DataLinkSynch1 != -1)
                            busIoInfo.setChannelIOUsed(1, DataLinkSynch1, 2, true);
                        if (m_DataLinkSynch2 != -1)
                            busIoInfo.setChannelIOUsed(2, DataLinkSynch2, 2, true);
                        if (m_DataLinkSynch3 != -1)
                            busIoInfo.setChannelIOUsed(3, DataLinkSynch3, 2, true);

                        
                        if (m_LightSynch0 != -1)
                            busIoInfo.setChannelIOUsed(0, m_LightSynch0, 2, true);
                        if (m_LightSynch1 != -1)
                            busIoInfo.setChannelIOUsed(1, m_LightSynch1, 2, true);
                        if (m_LightSynch2 != -1)
                            busIoInfo.setChannelIOUsed(2, m_LightSynch2, 2, true);
                        if (m_LightSynch3 != -1)
                            busIoInfo.setChannelIOUsed(3, m_LightSynch3, 2, true);

                       
                    }

                }
                catch
                {
                    ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Parse Global", ToParse[0], toErr);
                        StartTagFound = false;
                    return false;
                }

            }
            else
                return StartTagFound;

            return true;
        }

        public StringCollection sUserInformation
        {
            get { return m_sUserInformation; }
            set { m_sUserInformation = value; }
        }

        public String WebServerPassword
        {
            get { return m_sWebServerPassword; }
            set { m_sWebServerPassword = value; }
        }
        public String WebServerUsername
        {
            get { return m_sWebServerUsername; }
            set { m_sWebServerUsername = value; }
        }
        public String FTPServerKey
        {
            get { return m_FTPServerKey; }
            set { m_FTPServerKey = value; }
        }
        public String WebServerFunctions
        {
            get { return m_sWebServerActiveFunctions; }
            set { m_sWebServerActiveFunctions = value; }
        }
        public String FilterBusInt
        {
            get { return m_filterBusInt; }
            set { m_filterBusInt = value; }
        }
        public String FilterBus1
        {
            get { return m_filterBus1; }
            set { m_filterBus1 = value; }
        }
        public String FilterBus2
        {
            get { return m_filterBus2; }
            set { m_filterBus2 = value; }
        }
        public String FilterBus3
        {
            get { return m_filterBus3; }
            set { m_filterBus3 = value; }
        }
        public String WebServerLanguage
        {
            get { return m_sWebServerLanguage; }
            set { m_sWebServerLanguage = value; }
        }
        public String GetDupConfig()
        {
            string toReturn = "";

            toReturn += "[GLOBAL SETUP]" + CrLf;
            toReturn += "Toolversion" + eq + Toolversion + CrLf;
            toReturn += cMg_Oem + eq + m_Oem.ToString() + CrLf;    //sette
            toReturn += cMg_NoBusses + eq + m_NoBusModules.ToString() + CrLf;
            toReturn += cMg_Channels + eq + m_NoChannels.ToString() + CrLf;
            if (DayLightSave)
                toReturn += cMg_DayLightSave + "=1" + CrLf;
            else toReturn += cMg_DayLightSave + "=0" + CrLf;

            toReturn += cMg_Description + eq + m_Description + CrLf;
            toReturn += cGlobalSetup_End + CrLf + CrLf;

            toReturn += cModbus_Start + CrLf;
            if (m_232Modbus)
                toReturn += cModBus_232 + "=1" + CrLf;
            else toReturn += cModBus_232 + "=0" + CrLf;

            if (m_TcpModbus)
                toReturn += cModbus_TCP + "=1" + CrLf;
            else toReturn += cModbus_TCP + "=0" + CrLf;

            toReturn += cModbus_IpPort + eq + m_IpPortNumber.ToString() + CrLf;
            toReturn += cModBus_Id + eq + m_ModBusId.ToString() + "," + m_ModBusId1.ToString()
                + "," + m_ModBusId2.ToString() + "," + m_ModBusId3.ToString() + CrLf;

            toReturn += cModbus_BaudRate + eq + m_BaudRate + CrLf;
            toReturn += cModBus_TimeOut + eq + m_ComTimeOut.ToString() + CrLf;
           
            if (m_UpdateInternetDateTime)
            {
                toReturn += internetUpdateDatetime + eq + m_UpdateInternetDateTime.ToString() + CrLf;
                toReturn += dateTimeFuse + eq + m_InternetDateTime.ToString() + CrLf;// dato i hex
            }
            else toReturn += internetUpdateDatetime + eq + m_UpdateInternetDateTime.ToString() + CrLf;


            if (m_ClearDataOnTimeout)
                toReturn += cModbus_ClrOnFail + "=1" + CrLf;
            else toReturn += cModbus_ClrOnFail + "=0" + CrLf;

            toReturn += cModbus_End + CrLf + CrLf;
                

            return toReturn;
        }

        public String GetDupFilterConfig()
        {
            string toReturn = "";
            string temp = "";
            if (FilterBusInt == null || FilterBusInt=="")
            {
                for (int i = 0; i < 128; i++)
                {
                    temp += "0,";
                }
                 temp = temp.Remove(temp.Length - 1);

                FilterBus1 = FilterBus2 = FilterBus3 = FilterBusInt = temp;
            }
            toReturn += cFilterCfgStart + CrLf;
            toReturn += cFilterBusInt + eq + FilterBusInt + CrLf;
            toReturn += cFilterBus1 + eq + FilterBus1 + CrLf;
            toReturn += cFilterBus2 + eq + FilterBus2 + CrLf;
            toReturn += cFilterBus3 + eq + FilterBus3 + CrLf;
            toReturn += cFilterCfgEnd + CrLf + CrLf;

            return toReturn;
        }

        public String GetDupFTPConfig()
        {
            if (FTPServerKey == null)
            {
                FTPServerKey = "<FTP_SERVER_KEY>";
            }
            
            string toReturn = "";

            toReturn += cFTPCfgStart + CrLf;
            toReturn += cFTPKey + eq + FTPServerKey + CrLf;

            toReturn += cFTPCfgEnd + CrLf + CrLf;

            return toReturn;
        }
        //preset the touch address
        public int GetTouchIpPort()
        {
            if (m_NextTouchPort < 65520)
            {
                m_NextTouchPort += 2;
                return m_NextTouchPort;
            }
            else
            {
                m_NextTouchPort = 0;
                return m_NextTouchPort;
            }
        }
    }
}
