using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;

using DuplineBusHandling;
using GPIO_Support;
using ModBusProtocol;
using EthernetSupport;
using SdCardSupport;
using DateTimeInternetSync;
using SystemTimerEvents;
using Utility_Support;

[assembly: InternalsVisibleTo("Tests")]

namespace SmartHouseController
{
    /// <summary>
    /// Start of the controller (\NandFlash\SmartHouseApp.exe): brings up the device drivers, the bus
    /// handler and the global config, the servers and the config file watcher, then keeps the clock
    /// events going and reboots when an update asks for it.
    /// </summary>
    static class Program
    {
        // Internet time: 5 s ticks since the last sync, and whether the config asks for syncing
        public static int prescalerTime = 0;
        public static bool updateInternetDataTime = false;
        // Time zone of the controller in hours from UTC (config DATETIMEFUSE)
        public static int dateTimeFuse = 0;

        public static int GSM_SignalStatus = 0;
        public static bool GSM_UpdateData = false;

        // Set by the SD card handler after files were copied: reboot unless the card update is withdrawn
        public static bool sdUpdateFlag = false;
        public static bool timerReboot = false;

        private const int RebootDelaySeconds = 10;

        private static DuplineBusHandler m_BusHandler;
        private static HandleConfigFile m_ConfigFileHandler;

        static void Main(string[] args)
        {
            Start();
            RunClock();
        }

        /// <summary>
        /// Creates the controller's parts in the order they depend on each other.
        /// </summary>
        public static void Start()
        {
            new HandleGPIO();

            m_BusHandler = new DuplineBusHandler();
            new GlobalApplicationConfigClass(ref m_BusHandler);

            GlobalApplicationConfigClass.main_TimerEvents = new SystemTimerEventsClass();
            GlobalApplicationConfigClass.main_ModbusInterface = new HandleModbusProtocol(ref m_BusHandler);

            SetNetworkIdentity();
            new TcpConnectionListener(ref m_BusHandler);

            GlobalApplicationConfigClass.UpdateGlobalAppTime();

            m_ConfigFileHandler = new HandleConfigFile();
            m_ConfigFileHandler.StartConfigFileThread();

            new HandleSDCard();
            new Synchronizer().EnableInternetTime(true);
        }

        /// <summary>
        /// Once a second: minute and day events for the functions, and the reboot an update asked for.
        /// </summary>
        private static void RunClock()
        {
            int RebootCountDown = RebootDelaySeconds;
            while (true)
            {
                Thread.Sleep(1000);
                GlobalApplicationConfigClass.HandleGlobalRealTimeEvents();

                if (timerReboot)
                {
                    if (--RebootCountDown <= 0)
                    {
                        timerReboot = false;
                        new RebootClass().RebootController();
                    }
                }
                else
                {
                    RebootCountDown = RebootDelaySeconds;
                }
            }
        }

        /// <summary>
        /// MAC address and DHCP setting of the first network interface, for the config tool's discovery reply.
        /// </summary>
        private static void SetNetworkIdentity()
        {
            try
            {
                foreach (NetworkInterface Nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (Nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    {
                        continue;
                    }
                    GlobalApplicationConfigClass.NetworkMACAddress = Nic.GetPhysicalAddress().ToString();
                    try
                    {
                        GlobalApplicationConfigClass.IPAddressSetting = Nic.GetIPProperties().GetIPv4Properties().IsDhcpEnabled ? 1 : 0;
                    }
                    catch
                    {
                        GlobalApplicationConfigClass.IPAddressSetting = 0;
                    }
                    break;
                }
            }
            catch
            {
            }
        }
    }
}
