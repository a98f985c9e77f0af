/*
 * Drives a controller link as a single polling state machine run by a BackgroundWorker. DoWork
 * broadcasts a discovery request over UDP, collects the replies, waits for the GUI to choose a
 * target and confirms it with another broadcast. It then connects over TCP, or for the USB route
 * accepts a TCP connection on port 48007. Once connected it alternates alive-data polls, optional
 * live-data polls and queued commands, each a request-and-reply exchange over one
 * BinaryWriter/BinaryReader pair. Commands enter Que through the command centre's event, and
 * results go back as worker.ReportProgress calls. Restart_Communication calls ResetAndRestart,
 * which tears the connection down and returns to discovery.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using System.Collections.Generic;
using Common;

using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.Communication
{
    public class CommWorker
    {
        private const string cs_Rapi_ControllerRootPath = @"\NandFlash\ZendeZo\";
        private const string cs_Rapi_ControllerSdCardRootPath = @"\SD Memory Card\";

        private const string csRapi_FirmWareFileName = cs_Rapi_ControllerRootPath + "NewZendeZoApp.exe";
        private const string cs_Rapi_ConfigDupFilePath = cs_Rapi_ControllerRootPath + "ZendeZoConfig.dup";
        private const string csRapi_SCCfilePath = cs_Rapi_ControllerRootPath + "ToolConfig.scc";
        private const string csRapi_SCCchangedfilePath = cs_Rapi_ControllerRootPath + "ToolConfig_Changed.scc";
        private const string csRapi_EventLogPath = cs_Rapi_ControllerRootPath + "LogFiles\\EventLog.txt";
        private const string csRapi_DebugLogPath = cs_Rapi_ControllerRootPath + "LogFiles\\DebugLog.txt";

        private const string csRapi_BootAppFile = @"\NandFlash\ZendeZoStartApp.exe"; // in root

        private const string csRapi_GetTimeFile = @"\Temp\MgAlive.tmp";
        private const string csRapi_GetDigitalIO = @"\Temp\MgDigIo.tmp";
        private const string csRapi_GetAnaLinkIO = @"\Temp\MgAnaLink.tmp";
        private const string csRapi_GetObjData = @"\Temp\MgFxState.tmp";

        private const string csRapi_LiveData = @"\Cmd_LiveData";

        private const string CrLf = "\r\n";

        /// <summary>
        /// Progress percentages share the int argument of ReportProgress with EGuiState codes, so
        /// this string passed as the user state is what marks a report as a percentage for the
        /// progress bar.
        /// </summary>
        private const string ViewProgressBar = "Showpbar"; // must be the same as in the calling window !!!

        /// <summary>
        /// Loop guard for DoWork, read at the top of every pass. It is set when socket setup throws
        /// or when Select_Target handles a FormtClosed command. DoWork clears it again after the
        /// loop ends, so a later call can enter the loop.
        /// </summary>
        private volatile bool m_shouldStop;

        /// <summary>
        /// Sends the discovery request from local port 48005 to m_IpEndPoint. Send_UDP, the single
        /// rebroadcast inside Listen_Udp and RePing all reuse this one socket, which is created
        /// once per DoWork call.
        /// </summary>
        private UdpClient m_UdpClientBroadcast;
        private IPEndPoint m_IpEndPoint;

        /// <summary>
        /// Bound to local port 48006 and used only to receive discovery replies. Each Receive
        /// overwrites m_Controller_IpEndPoint with the sender of that datagram. Both listening
        /// states read that sender right after the call, before the next Receive replaces it.
        /// </summary>
        private UdpClient m_UdpClientListen;
        private IPEndPoint m_Controller_IpEndPoint;

        /// <summary>
        /// The TCP connection to the selected controller, opened by Create_TcpClient or accepted
        /// from m_ListenForTcpUsb. Connect_Target wraps its stream in m_BinWriter and m_BinReader,
        /// and every poll and command then shares that one stream. Each exchange therefore has to
        /// read exactly the fields the controller sends; a field left unread would be taken as the
        /// start of the next reply.
        /// </summary>
        private TcpClient m_Client;
        private NetworkStream m_TargetStream;
        private BinaryWriter m_BinWriter;
        private BinaryReader m_BinReader;

        /// <summary>
        /// Listener on port 48007 for the USB route. Listen_Udp_USB stops any earlier instance
        /// before creating a new one, and ResetAndRestart stops and drops it.
        /// </summary>
        private TcpListener m_ListenForTcpUsb;

        private bool PreferDirectUsb = false;
        private bool ConnectedEthernet = false;
        private int ErrorCommunicationCounter;
        /// <summary>
        /// Current state of the machine. The switch in DoWork reads it once per pass and each case
        /// sets the state for the next pass. The end-of-loop queue scan can override that choice
        /// with Restart_Communication.
        /// </summary>
        private State ComState;
        /// <summary>
        /// Endpoint of the controller chosen in Select_Target, taken from m_IpAdrList.
        /// ListenforConnectPoint compares only its address with each reply's sender, while
        /// Create_TcpClient connects to the full endpoint. The TCP connection therefore goes to the
        /// address and source port that the controller used for its discovery reply.
        /// </summary>
        private IPEndPoint m_ConnectPoint;

        /// <summary>
        /// Command centre shared with StartForm. DoWork subscribes to its command event, and the
        /// discovery states clear and fill its list of found controllers.
        /// </summary>
        private ComCommandCenter myCommands = StartForm.myCommands;
        /// <summary>
        /// Pending commands in arrival order. myCommands_Comm_Command_Irq appends to it, and
        /// Select_Target and Execute_Commands take Que[0] and remove it when done. An
        /// ExitComunication entry found anywhere in the list clears the whole queue.
        /// </summary>
        private List<ComCommandCenter.ComCommand> Que = new List<ComCommandCenter.ComCommand>();
        /// <summary>
        /// Command currently being handled; Execute_Commands sets it back to null after removing it
        /// from Que.
        /// </summary>
        private ComCommandCenter.ComCommand executeCommand = new ComCommandCenter.ComCommand();
        private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        /// <summary>
        /// Timer for the USB wait. Listen_Udp_USB arms it for 5000 ms, and its Tick handler
        /// disables it and forces Restart_Communication.
        /// </summary>
        private System.Windows.Forms.Timer UsbPendingTimer = new System.Windows.Forms.Timer();

        private string TmpIOFile = Application.LocalUserAppDataPath + "\\tmp.txt";

        /// <summary>
        /// Manual clock override for Set_CTRL_Time. When true, that command builds the time from
        /// the manual fields below instead of DateTime.Now. It clears the flag after each attempt,
        /// so one set of manual values serves one command only.
        /// </summary>
        public static bool manualSetDateAndTime = false;
        public static int manualYears;
        public static int manualMonth;
        public static int manualDay;
        public static int manualHour;
        public static int manualMinute;
        public static int manualSecond = 0;
        public static int manualDayOfWeek;

        /// <summary>
        /// Runs the whole connection life cycle, and the loop ends only when m_shouldStop is set;
        /// the method then returns true. Each pass executes one state, scans Que for
        /// ExitComunication, sleeps 50 ms and increments TimeTik. TimeTik therefore counts passes
        /// and is the clock used by the USB wait and the idle re-poll in Execute_Commands.
        /// </summary>
        public bool DoWork(int n, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Listen
            string str;

            // Send
            byte[] ba;

            try
            {
                // From here on, each command event becomes an entry in Que via
                // myCommands_Comm_Command_Irq. The state machine only reads that queue and never
                // receives commands directly.
                myCommands.Comm_Command_Irq += new ComCommandCenter.commandDelegate(myCommands_Comm_Command_Irq);   // Start or stop request on the connection.

                // Binding to a fixed local port throws if the port is already in use. That lands
                // in the catch below, and the loop is skipped.
                m_UdpClientBroadcast = new UdpClient(new IPEndPoint(IPAddress.Any, 48005));
                m_IpEndPoint = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.s_DiscoveryAddress), 48005);   // broadcast unless the setting names another target
                // Broadcast has to be enabled on the socket before sending to a broadcast address,
                // otherwise Send throws.
                m_UdpClientBroadcast.EnableBroadcast = true;

                // For reception of individual  replies
                m_UdpClientListen = new UdpClient(new IPEndPoint(IPAddress.Any, 48006));
                // Placeholder only; each Receive replaces it with the actual sender.
                m_Controller_IpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                // For handling Pending USB Listening
                UsbPendingTimer.Tick += new EventHandler(UsbPendingTimer_Tick);
                // Stays off until Listen_Udp_USB arms it.
                UsbPendingTimer.Enabled = false;

            }
            catch (Exception msg)
            {
                // Setup failed. With m_shouldStop set the while loop never runs, the cleanup after
                // it still executes, and DoWork returns true.
                str = msg.Message;
                m_shouldStop = true;
            }

            while (!m_shouldStop)
            {

                // do what you are supposed to do

                switch (ComState)
                {
                    //  --------------
                    //	Find Modules
                    //	--------------

                    case State.Send_UDP: // Send UDP Broadcast

                        #region Case.Send_UDP_Broadcast

                        // TcpViaUSB skips the broadcast and goes straight to the USB listener.
                        // ResetAndRestart sets it back to false, so after a restart discovery uses
                        // the network again.
                        if (!TcpViaUSB)
                        {
                            try
                            {
                                AppLogger.GetInstance().LogInfo("Communications.cs -> Broadcast to search Controllers in the Network (Start)");

                                // Send request for a reply from modules that support an IP - connection
                                ba = Encoding.ASCII.GetBytes("Config MG Connect");

                                m_UdpClientBroadcast.Send(ba, ba.Length, m_IpEndPoint);
                                BroadCastCounter++;
                                // Replies are collected in Listen_Udp on the next pass.
                                // BroadCastCounter counts sends for the progress text and, after
                                // Select_Target resets it, for RePing's retry limit.
                                ComState = State.Listen_Udp;
                                worker.ReportProgress((int)EGuiState.ProgressMessage, "Sent UDP Broadcast :" + BroadCastCounter.ToString());
                            }
                            catch (Exception msg)
                            {
                                AppLogger.GetInstance().LogInfo("Communications.cs -> Error to send broadcast!!!");
                                
                                // A failed send waits 2 s in RestartDelayNoEthernet and then comes
                                // back here, so sending is retried about every two seconds until
                                // it succeeds.
                                ComState = State.RestartDelayNoEthernet;
                                worker.ReportProgress((int)EGuiState.ProgressMessage, msg.Message);
                            }
                        }
                        else
                        {
                            ComState = State.Listen_Udp_USB;
                        }

                        #endregion

                        break;

                    case State.Listen_Udp:  // Listen for UDP reply from Ethernet connected modules

                        #region Case.Listen_Udp

                        // Guard for the USB route; the state is left unchanged.
                        if (TcpViaUSB) { break; }

                        // Both the local endpoint list and the command centre's list start empty
                        // for each search. A later Select_Target index therefore refers only to
                        // controllers that answered this search.
                        m_IpAdrList = new List<System.Net.IPEndPoint>();
                        myCommands.ClearUdpList();
                        
                        try
                        {
                            Boolean StopSearch = false;
                            Int32 U = 0;
                            m_UdpClientListen.DontFragment = true;
                            // With a 500 ms receive timeout, Receive throws a SocketException when
                            // no datagram arrives in time. The inner catch treats that as the end
                            // of a listening round.
                            m_UdpClientListen.Client.ReceiveTimeout = 500;
                            m_UdpClientListen.Client.SendTimeout = 10000;

                            // The loop keeps receiving while replies arrive. The first timeout (U
                            // == 0) waits 1 s, broadcasts once more and keeps listening; the
                            // second timeout ends the search. Example: two controllers answer,
                            // then 500 ms of silence triggers the rebroadcast. Both answer again
                            // and are skipped as duplicates, and the next silence stops the loop.
                            // Any other exception in the try, such as a reply with a single field,
                            // is caught the same way.
                            while (!StopSearch)
                            {

                                try
                                {
                                    // Recieve config info
                                    Byte[] receiveBytes = m_UdpClientListen.Receive(ref m_Controller_IpEndPoint);
                                    // Replies are decoded as UTF-8 here but as ASCII in
                                    // ListenforConnectPoint. For ASCII text the prefix comparison
                                    // gives the same result with either decoding.
                                    str = Encoding.UTF8.GetString(receiveBytes);

                                    AppLogger.GetInstance().LogInfo("Communications.cs -> Reply from Controller: " + str + ", IP address: " + m_Controller_IpEndPoint);


                                    // Fields are separated by ':'. Example: a reply with five
                                    // fields (the prefix and four values) passes fields 1 to 4 to
                                    // the four-value AddNewUdp. A reply with two to four fields
                                    // passes only field 1, together with the sender endpoint.
                                    string[] sa = str.Split(":".ToCharArray());
                                    if (sa[0] == "SmartHouse")   // the controller answers "SmartHouse: <project>:MAC:firmware:DHCP"
                                    {
                                        // Add recieved config to List
                                        if (sa.Length > 4)
                                        {
                                            myCommands.AddNewUdp(sa[1], sa[2], sa[3], sa[4], m_Controller_IpEndPoint);
                                        }
                                        else
                                        {
                                            myCommands.AddNewUdp(sa[1], m_Controller_IpEndPoint);
                                        }
                                        // IPEndPoint compares by address and port, so a controller
                                        // that answers both the first broadcast and the
                                        // rebroadcast is stored once. The list is re-sorted after
                                        // each insert, which keeps it in CompareIPEndPoint order.
                                        if (!m_IpAdrList.Contains(m_Controller_IpEndPoint))
                                        {
                                            m_IpAdrList.Add(m_Controller_IpEndPoint);
                                            m_IpAdrList = OrderedList(m_IpAdrList);
                                        }
                                    }
                                }
                                catch
                                {
                                    // First timeout: one more broadcast after a 1 s pause, so
                                    // controllers that missed the first request can still be
                                    // collected in this round.
                                    if (U == 0)
                                    {
                                        U++;
                                        System.Threading.Thread.Sleep(1000);
                                        ba = Encoding.ASCII.GetBytes("Config MG Connect");
                                        AppLogger.GetInstance().LogInfo("Communications.cs -> Broadcast to search Controllers in the Network (Continue)");

                                        m_UdpClientBroadcast.Send(ba, ba.Length, m_IpEndPoint);
                                        BroadCastCounter++;
                                    }
                                    else
                                    {
                                        StopSearch = true;
                                    }
                                }
                            }
                            // The loop can only end through the second timeout, so U is already 1
                            // here. With an empty list, ComState stays Listen_Udp and the next
                            // pass runs a whole new search, including its own rebroadcast.
                            if (m_IpAdrList.Count > 0 && U>=1)
                            {

                                // The GUI gets the number of controllers found. The controllers
                                // themselves were handed to myCommands.AddNewUdp as they answered.
                                worker.ReportProgress((int)EGuiState.HighlightTargetItem, m_IpAdrList.Count.ToString());
                                ComState = State.Wait_TargetSelection;
                                worker.ReportProgress((int)EGuiState.ProgressMessage, "Waiting For Selection of Target");
                            }

                        }
                        catch (Exception msg)
                        {
                            AppLogger.GetInstance().LogException(msg);
                        }

                        #endregion

                        break;

                    case State.Listen_Udp_USB: // Try connection via USB 

                        #region Case.Listen_Udp_USB

                        // An earlier listener has to be stopped before a new one binds port 48007
                        // again, or Start would fail with the port still in use.
                        if (m_ListenForTcpUsb != null)
                        {
                            m_ListenForTcpUsb.Stop();
                        }
                        m_ListenForTcpUsb = new TcpListener(IPAddress.Any, 48007);

                        // Arms the 5 s timer. If it fires, its handler switches to
                        // Restart_Communication, which can cut this wait short before the pass
                        // limit in Wait_Connect_USB is reached.
                        UsbPendingTimer.Interval = 5000;
                        UsbPendingTimer.Enabled = true;

                        m_ListenForTcpUsb.Start();

                        worker.ReportProgress((int)EGuiState.HighlightUsbItem, "USB");

                        // TimeTik restarts at 0 so Wait_Connect_USB can count its passes from
                        // here.
                        TimeTik = 0;
                        ComState = State.Wait_Connect_USB;

                        #endregion

                        break;

                    case State.Wait_Connect_USB: // wait for connection via USB max 20 sec

                        #region Case.Wait_Connect_USB

                        worker.ReportProgress((int)EGuiState.ProgressMessage, "Wait_Connect_USB :" + TimeTik.ToString());
                        // TimeTik is incremented once per pass at the bottom of the loop. A pass
                        // with no pending client also sleeps 600 ms here, so the wait ends after
                        // about 20 passes.
                        if (TimeTik < 20)  // Time out 20 sec
                        {
                            if (m_ListenForTcpUsb.Pending())
                            {
                                ComState = State.Get_TcpClient_USB;
                            }
                            else
                            {
                                // An ExitComunication request ends the wait at once. Clear is
                                // followed by break because continuing a foreach over a List after
                                // changing it throws InvalidOperationException.
                                if (Que.Count > 0)
                                {
                                    foreach (ComCommandCenter.ComCommand command in Que)
                                    {
                                        if (command.Command == (int)ComandList.ExitComunication)
                                        {
                                            ComState = State.Restart_Communication;
                                            Que.Clear();
                                            break;
                                        }
                                    }
                                }
                                System.Threading.Thread.Sleep(600);  // lower the loop speed
                            }
                        }
                        else
                        {
                            // No client connected in time: the flag is set and the connection
                            // restarts from discovery.
                            PreferDirectUsb = true;
                            ComState = State.Restart_Communication;
                        }

                        #endregion

                        break;

                    case State.Get_TcpClient_USB: // make tcpconnection on usb

                        #region Case.Listen_TcpClient_USB

                        try
                        {
                            // Pending() reported a waiting connection, so AcceptTcpClient returns
                            // it without waiting. From here on, the USB route shares
                            // Connect_Target and the rest of the TCP handling.
                            m_Client = m_ListenForTcpUsb.AcceptTcpClient();
                            worker.ReportProgress((int)EGuiState.HighlightTcpUsbItem, "TCP-USB");
                            ComState = State.Connect_Target;
                        }
                        catch
                        {
                            worker.ReportProgress((int)EGuiState.ProgressMessage, "Get_TcpClient_USB : failed");
                            ComState = State.Restart_Communication;
                        }

                        #endregion

                        break;

                    case State.Wait_TargetSelection: // Wait for selection of target controller

                        #region Case.Wait_TargetSelection

                        // Does nothing here but the end-of-loop scan until a command is queued.
                        // Select_Target then decides what that command means.
                        if (Que.Count > 0)
                        {
                            ComState = State.Select_Target;
                        }

                        #endregion

                        break;

                    case State.Select_Target: // target or command selection

                        #region Case.Select_Target

                        if (Que.Count > 0)
                        {
                            // Only the oldest command is examined; anything else queued waits for
                            // later passes.
                            executeCommand = Que[0];

                            switch (executeCommand.Command)
                            {
                                case (int)ComandList.Select_Target:  //--------------------- Select Target 

                                    // SelectTarget indexes the sorted m_IpAdrList, so the GUI's
                                    // index has to follow the same address order. An index outside
                                    // the list throws ArgumentOutOfRangeException out of DoWork.
                                    m_ConnectPoint = m_IpAdrList[executeCommand.SelectTarget];
                                    worker.ReportProgress((int)EGuiState.Target, m_ConnectPoint.ToString());
                                    // Resets the retry budget used by RePing and
                                    // ListenforConnectPoint. The selection is confirmed by
                                    // rebroadcasting and waiting for the chosen address to answer
                                    // before any TCP connection is attempted.
                                    ComState = State.RePing;
                                    BroadCastCounter = 0;
                                    Que.Remove(executeCommand);
                                    break;

                                case (int)ComandList.FormtClosed:  //--------------------- Exit

                                    // A closed form stops the worker: m_shouldStop ends the while
                                    // loop after this pass.
                                    worker.ReportProgress((int)EGuiState.ComStopped, "Com Stopped");                                
                                    m_shouldStop = true;
                                    Que.Remove(executeCommand);
                                    break;

                                case (int)ComandList.Delay:   //--------------------- while idels

                                    // Delay parks the worker in IdleState, which waits there for
                                    // an ExitComunication command.
                                    ComState = State.IdleState;
                                    Que.Remove(executeCommand);
                                    break;

                                case (int)ComandList.ExitComunication:   //--------------------- Restart Communication

                                    ComState = State.Restart_Communication;
                                    Que.Clear();   // remove all command in queqe
                                    break;

                                default:

                                    // Any other command that arrives before a target is chosen is
                                    // dropped, not kept for later.
                                    Que.Remove(executeCommand);
                                    break;
                            }
                        }

                        #endregion

                        break;

                    case State.Create_TcpClient:

                        #region Case Create_TcpClient

                        // A new TcpClient is created for each attempt. Connect blocks until the
                        // connection is made or fails.
                        m_Client = new TcpClient();

                        try
                        {

                            m_Client.Connect(m_ConnectPoint);
                            worker.ReportProgress((int)EGuiState.Comport, m_ConnectPoint.ToString());
                        }
                        catch
                        {
                            // A failed connect does not restart discovery. The queue is emptied,
                            // the error window is shown, and the worker waits in IdleState for an
                            // ExitComunication command.
                            Que.Clear();
                            ComState = State.IdleState;
                            worker.ReportProgress((int)EGuiState.CommunicationMessageHide, "Error");
                            ComErrorWin.Show("Error", LanguageHolder.GetText("connection_Error_Message", "Controller comunication error"));

                            break;

                        }

                        ComState = State.Connect_Target;

                        #endregion

                        break;

                    case State.Connect_Target:

                        #region Case.Connect_Target

                        try
                        {
                            // Reached from Create_TcpClient and from the USB accept. A client that
                            // is not connected is closed, and discovery starts again.
                            if (m_Client.Connected)
                            {
                                m_TargetStream = m_Client.GetStream();

                                // Both directions time out after 15 s, so a silent controller
                                // makes a pending Read or Write throw IOException instead of
                                // hanging. The calling state's catch handles it.
                                m_TargetStream.WriteTimeout = 15000;
                                m_TargetStream.ReadTimeout = 15000;

                                // BinaryWriter and BinaryReader default to UTF-8 and little-endian
                                // integers, and Write(string)/ReadString carry a 7-bit encoded
                                // length prefix. Every string field exchanged below is therefore
                                // length-prefixed.
                                m_BinWriter = new BinaryWriter(m_TargetStream);
                                m_BinReader = new BinaryReader(m_TargetStream);

                                // The first action on a new connection is an alive-data poll.
                                ComState = State.Poll_AliveData;
                                ConnectedEthernet = true;
                                m_TargetStream.Flush();
                            }
                            else
                            {
                                m_Client.Close();
                                ComState = State.Restart_Communication;
                            }
                        }
                        catch (Exception msg)
                        {
                            worker.ReportProgress((int)EGuiState.ErrorMessage, msg.Message);
                            ComState = State.Restart_Communication;
                        }

                        #endregion

                        break;

                    case State.Connect_Direct_USB:

                        #region Case.Connect_Direct_USB

                        // This path polls without a TCP stream, because the poll states skip their
                        // I/O when USBDirect is set. TimeTik starts at 0, so Execute_Commands
                        // waits until it passes 10 before the next poll.
                        worker.ReportProgress((int)EGuiState.HighlightDirectUsbItem, "Direct-USB");
                        PreferDirectUsb = false;
                        System.Threading.Thread.Sleep(200);

                        ComState = State.Poll_AliveData;
                        TimeTik = 0;

                        #endregion

                        break;

                    case State.Poll_AliveData:

                        #region Case.Poll_AliveData

                        // Fixed identifier, reported to the GUI as EGuiState.Migrera after each
                        // successful poll.
                        string MG_ModelIdent = "2.01";

                        // With USBDirect set, nothing is sent or read, and the state moves on to
                        // Execute_Commands or a live-data poll.
                        if (!USBDirect)
                        {
                            try
                            {
                                m_TargetStream.WriteTimeout = 15000;
                                m_TargetStream.ReadTimeout = 15000;
                                // The request is the 4-byte command code. The reply starts with
                                // the same code as an echo, followed by the fields read below in
                                // fixed order.
                                m_BinWriter.Write((UInt32)ComandList.Get_AliveData);    //  50

                                System.Threading.Thread.Sleep(10);
                                UInt32 cmd = m_BinReader.ReadUInt32();
                                // A different echo leaves the rest of the reply unread, so the
                                // connection is rebuilt through Restart_Communication.
                                if (cmd == (int)ComandList.Get_AliveData)
                                {
                                    // Not reported, but it still has to be consumed to reach the
                                    // next field.
                                    UInt32 RetVal1 = m_BinReader.ReadUInt32();
                                    UInt32 FWrev = m_BinReader.ReadUInt32();
                                    string OutFWrev = FWrev.ToString();

                                    // Formats the decimal revision with a dot before every two
                                    // digits, counted from the right. Example 23201: length 5
                                    // gives maxCounter 2, so a dot goes in at index 3 (232.01) and
                                    // then at 6 - 5 = 1 (2.32.01). For 1234 the even length lowers
                                    // maxCounter to 1, giving 12.34. One- and two-digit values
                                    // stay unchanged.
                                    int maxCounter = OutFWrev.Length / 2;
                                    if (OutFWrev.Length % 2 == 0) { maxCounter--; }
                                    for (int i = 0; i < maxCounter; i++)
                                    {
                                        int multi = i * 3;
                                        OutFWrev = OutFWrev.Insert(OutFWrev.Length - (2 + multi), ".");
                                    }                                    
                                    // Six date fields arrive in year, month, day, hour, minute,
                                    // second order. Values DateTime rejects, such as month 0,
                                    // throw ArgumentOutOfRangeException, which the catch below
                                    // handles like a lost connection.
                                    int YY = m_BinReader.ReadInt32();
                                    int MM = m_BinReader.ReadInt32();
                                    int DD = m_BinReader.ReadInt32();
                                    int Hr = m_BinReader.ReadInt32();
                                    int MI = m_BinReader.ReadInt32();
                                    int S = m_BinReader.ReadInt32();
                                    DateTime CreationTime = new DateTime(YY, MM, DD, Hr, MI, S, 0);
                                    int WeekDay = m_BinReader.ReadInt32();    //   0 -6

                                    int Digital = m_BinReader.ReadInt32();    //   DI1 - DI2 - DI8

                                    // The reply carries one more Int32 only when the revision
                                    // number exceeds 23200. Reading it for a smaller revision
                                    // would consume the start of the next reply, and skipping it
                                    // for a larger one would leave it unread.
                                    if (FWrev > 23200)
                                    {
                                        StartForm.modemSignalPower = m_BinReader.ReadInt32();
                                    }

                                    worker.ReportProgress((int)EGuiState.Ctrl_DateAndTime, CreationTime.ToString());
                                    worker.ReportProgress((int)EGuiState.DigitalInput, WeekDay.ToString("x"));
                                    worker.ReportProgress((int)EGuiState.FwRev, OutFWrev);
                                    worker.ReportProgress((int)EGuiState.RuningTime, Digital.ToString());
                                    worker.ReportProgress((int)EGuiState.Migrera, MG_ModelIdent);
                                    // A complete reply resets the error counter.
                                    ErrorCommunicationCounter = 0;
                                }
                                else
                                {
                                    worker.ReportProgress((int)EGuiState.AliveData_Error, "CommandError: Get_AliveData Cmd=" + cmd.ToString());
                                    ComState = State.Restart_Communication;
                                    break;
                                }
                            }
                            catch (Exception)
                            {
                                // Any failure during the alive poll, including a timeout, empties
                                // the queue, hides the communication message, shows the error
                                // window and parks the worker in IdleState. Unlike the other
                                // polls, it does not restart discovery. The inner try keeps a
                                // failure of these GUI calls from leaving DoWork.
                                try
                                {
                                    Que.Clear();
                                    ComState = State.IdleState;
                                    worker.ReportProgress((int)EGuiState.CommunicationMessageHide, "");
                                    ComErrorWin.Show("Error", LanguageHolder.GetText("connection_Error_Message", "Controller comunication error"));

                                    break;
                                }
                                catch
                                {
                                    break;
                                }
                            }

                            // Setting TimeTik to 8 makes the next idle Execute_Commands pass poll
                            // again at once. Trace: this pass sets 8, the loop bottom makes it 9,
                            // and Execute_Commands with an empty queue sees 9 > 5 and returns to
                            // Poll_AliveData. With nothing queued, polls and Execute_Commands
                            // therefore alternate pass by pass.
                            TimeTik = 8;
                        }

                        // The default follow-up is Execute_Commands. LiveDataOpen 1, 2 or 3
                        // inserts the matching live-data poll first, and that poll then continues
                        // to Execute_Commands itself.
                        ComState = State.Execute_Commands;

                        if (LiveDataOpen == 1)
                        {
                            ComState = State.Poll_Digital;
                            break;
                        }

                        if (LiveDataOpen == 2)
                        {
                            ComState = State.Poll_AnaLink;
                            break;
                        }

                        if (LiveDataOpen == 3)
                        {
                            ComState = State.Poll_ObjData;
                        }

                        #endregion

                        break;

                    case State.Poll_Digital:

                        #region Case.Poll_Digital

                        // Digital live data: the reply is the echoed code, an Int32 count, then
                        // that many single bytes.
                        if (!USBDirect)
                        {
                            try
                            {
                                m_BinWriter.Write((UInt32)ComandList.Get_DigitalIO);   // 51
                                Int32 ret = m_BinReader.ReadInt32();
                                if (ret == (int)ComandList.Get_DigitalIO)
                                {
                                    Int32 size = m_BinReader.ReadInt32();
                                    StringBuilder StatusStr = new StringBuilder();
                                    // Each byte becomes decimal text followed by a comma, so bytes
                                    // 1, 0, 1 give "1,0,1,". A count of zero or less gives an
                                    // empty string.
                                    for (int i = 0; i < size; i++)
                                    {
                                        StatusStr.Append(m_BinReader.ReadByte().ToString()).Append(",");
                                    }
                                    worker.ReportProgress((int)EGuiState.Reading_DigitalIO, StatusStr.ToString());
                                }
                                else
                                {
                                    // A wrong echo is reported without restarting the connection.
                                    worker.ReportProgress((int)EGuiState.Reading_DigitalIO_Error, "CommandError:  Data_DigitalIO");
                                }
                            }
                            catch (Exception msg)
                            {
                                // An exception, such as a read timeout, abandons the connection
                                // through Restart_Communication.
                                worker.ReportProgress((int)EGuiState.ErrorMessage, "Data_DigitalIO :" + msg.Message);
                                ComState = State.Restart_Communication;
                                break;
                            }

                            TimeTik = 8;
                        }

                        ComState = State.Execute_Commands;

                        #endregion

                        break;

                    case State.Poll_AnaLink:

                        #region Case.Poll_AnaLink

                        if (!USBDirect)
                        {
                            try
                            {
                                // Analog link data arrives as the echoed code and one
                                // length-prefixed string, which is passed to the GUI unchanged.
                                m_BinWriter.Write((UInt32)ComandList.Get_AnaLinkInputs);   //52
                                Int32 Cmd = m_BinReader.ReadInt32();
                                if (Cmd == (int)ComandList.Get_AnaLinkInputs)
                                {
                                    String Answer = m_BinReader.ReadString();
                                    worker.ReportProgress((int)EGuiState.Reading_AnaLink, Answer);
                                }
                                else
                                {
                                    worker.ReportProgress((int)EGuiState.Reading_AnaLink_Error, "CommandError: Data_AnaLink");
                                }
                            }
                            catch (Exception msg)
                            {
                                worker.ReportProgress((int)EGuiState.ErrorMessage, "Data_AnaLink :" + msg.Message);
                                ComState = State.Restart_Communication;
                                break;
                            }

                            TimeTik = 8;
                        }

                        ComState = State.Execute_Commands;

                        #endregion

                        break;

                    case State.Poll_ObjData:

                        #region Case.Poll_ObjData

                        if (!USBDirect)
                        {
                            try
                            {
                                // Object data uses the same layout as Poll_AnaLink: echoed code,
                                // then one length-prefixed string.
                                m_BinWriter.Write((UInt32)ComandList.Get_ObjectData);   // 53
                                Int32 Cmd = m_BinReader.ReadInt32();
                                if (Cmd == (int)ComandList.Get_ObjectData)
                                {
                                    String Answer = m_BinReader.ReadString();
                                    worker.ReportProgress((int)EGuiState.Get_ObjectData, Answer);
                                }
                                else
                                {
                                    worker.ReportProgress((int)EGuiState.Get_ObjectData_Error, "CommandError: FunctionData");
                                }
                            }
                            catch (Exception msg)
                            {
                                worker.ReportProgress((int)EGuiState.ErrorMessage, "FunctionData :" + msg.Message);
                                ComState = State.Restart_Communication;
                                break;
                            }

                            TimeTik = 8;
                        }

                        ComState = State.Execute_Commands;

                        #endregion

                        break;

                    case State.Execute_Commands:

                        #region Case.Execute_Commands

                        // Handles the oldest queued command, then removes it. With an empty queue,
                        // this state decides when the next alive poll runs.
                        if (Que.Count > 0)
                        {
                            executeCommand = Que[0];

                            switch (executeCommand.Command)
                            {
                                case (int)ComandList.Restart:  //--------------------- Restart Communication

                                    ComState = State.Restart_Communication;
                                    Que.Clear();   // remove all command in queqe
                                    break;

                                // The live-data commands exchange nothing with the controller.
                                // They only set LiveDataOpen, which Poll_AliveData reads on its
                                // next run to choose the following poll. ViewLiveData selects the
                                // digital poll like PollDigital, and StopPoll and Stop both turn
                                // live polling off.
                                case (int)ComandList.PollAnaLink:   //--------------------- Live Analyse signal

                                    LiveDataOpen = 2;
                                    break;

                                case (int)ComandList.PollDigital:   //--------------------- Live Digital signal

                                    LiveDataOpen = 1;
                                    break;

                                case (int)ComandList.Get_ObjectData:   //--------------------- Live object data

                                    LiveDataOpen = 3;
                                    break;

                                case (int)ComandList.StopPoll:   //--------------------- Stop live data

                                    LiveDataOpen = 0;
                                    break;

                                case (int)ComandList.ViewLiveData:   //--------------------- Live Digital signal

                                    LiveDataOpen = 1;
                                    break;

                                // Only forwarded to the GUI as a marker; nothing is sent to the
                                // controller.
                                case (int)ComandList.EndOfTransfer:   //--------------------- EndOfTransfer

                                    worker.ReportProgress((int)EGuiState.EndOfTransfer, "");
                                    break;

                                case (int)ComandList.Stop:   //--------------------- Stop live data

                                    LiveDataOpen = 0;
                                    break;

                                // sc>MG ---------------------------  Commands ---------------------------

                                case (int)ComandList.Set_CTRL_Time:  //--------------------- // Set Controller Time

                                    // Sets the controller clock: the command code, then eight
                                    // Int32 values, followed by a length-prefixed string read back
                                    // as the reply.
                                    if (!USBDirect)
                                    {
                                        DateTime dt;
                                        // The manual fields have to form a valid date. Otherwise
                                        // the DateTime constructor throws
                                        // ArgumentOutOfRangeException before the try below is
                                        // entered, so this case does not catch it.
                                        if (manualSetDateAndTime)
                                        {
                                            dt = new DateTime(manualYears, manualMonth, manualDay, manualHour, manualMinute, manualSecond);
                                        }
                                        else
                                        {
                                            dt = DateTime.Now;
                                        }

                                        try
                                        {
                                            m_BinWriter.Write(executeCommand.Command);

                                            m_BinWriter.Write((Int32)dt.Year);
                                            m_BinWriter.Write((Int32)dt.Month);
                                            // Wire order is year, month, day of week, day, hour,
                                            // minute, second, millisecond. The day of week sits
                                            // between month and day and is DateTime's DayOfWeek
                                            // value, 0 for Sunday to 6. The controller side has to
                                            // read the fields in exactly this order.
                                            m_BinWriter.Write((Int32)dt.DayOfWeek);
                                            m_BinWriter.Write((Int32)dt.Day);
                                            m_BinWriter.Write((Int32)dt.Hour);
                                            m_BinWriter.Write((Int32)dt.Minute);
                                            m_BinWriter.Write((Int32)dt.Second);
                                            m_BinWriter.Write((Int32)dt.Millisecond);


                                            // A reply containing the text NOT counts as failure;
                                            // any other text is passed to the GUI as the
                                            // confirmation.
                                            string ComError = m_BinReader.ReadString();

                                            if (ComError.Contains("NOT"))
                                            {
                                                worker.ReportProgress((int)EGuiState.Ctrl_DateAndTime_Return_Error, "Time Not set");
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Ctrl_DateAndTime_Return, ComError);
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Set Time and Date :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                            manualSetDateAndTime = false;
                                        }
                                        // Cleared on every path through this case, so a later
                                        // Set_CTRL_Time uses DateTime.Now unless the flag is set
                                        // again.
                                        manualSetDateAndTime = false;
                                    }
                                    break;

                                case (int)ComandList.Upload_ConfigDup:  //--------------------- // Upload Config dup to Tool

                                    // Uploads the dup config. After the request the controller
                                    // answers with a Boolean, then an Int32 line count and that
                                    // many length-prefixed strings, which are joined here with
                                    // CrLf. A false Boolean is reported as a missing file.
                                    if (!USBDirect)
                                    {
                                        int allLinesCount = 0;
                                        int percentCounter = 0;
                                        int i = 0;
                                        string NextString = "";
                                        string AllStrings = "";
                                        try
                                        {
                                            m_BinReader.BaseStream.Flush();

                                            m_BinWriter.Write((UInt32)executeCommand.Command);   // Request upload

                                            if (m_BinReader.ReadBoolean())
                                            {
                                                allLinesCount = m_BinReader.ReadInt32();  //reads the number of lines

                                                i = 0;
                                                while (i < allLinesCount)
                                                {
                                                    NextString = m_BinReader.ReadString();
                                                    AllStrings = AllStrings + NextString + CrLf;
                                                    // The percentage is taken before i is incremented,
                                                    // so it runs from 0 to (n-1)*100/n. With 4 lines the
                                                    // bar shows 0, 25, 50 and 75, and then the full text
                                                    // is reported.
                                                    percentCounter = i * 100 / allLinesCount;
                                                    i++;
                                                    worker.ReportProgress(percentCounter, ViewProgressBar);
                                                }
                                                // A line count of zero skips the loop and reports an
                                                // empty string as the uploaded content.
                                                worker.ReportProgress((int)EGuiState.Upload_Config_dup, AllStrings);
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Upload_Config_dup_Error, "No Config.Dup in Mg");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Upload Config dup :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.UpLoad_ConfigSCC:  //--------------------- 
                                    if (!USBDirect)
                                    {
                                        int percentCounter = 0;
                                        string AllStrings = "";
                                        try
                                        {
                                            // Unlike the dup upload, this reply starts with an
                                            // echoed UInt32 command code and uses a UInt32 line
                                            // count. Zero lines is reported as an error instead of
                                            // empty content.
                                            m_BinWriter.Write((UInt32)executeCommand.Command);

                                            UInt32 cmd = m_BinReader.ReadUInt32();

                                            if (cmd == executeCommand.Command)
                                            {
                                                UInt32 lineCount = m_BinReader.ReadUInt32();
                                                
                                                if(lineCount > 0)
                                                {
                                                    for (int i = 0; i < lineCount; i++)
                                                    {
                                                        AllStrings = AllStrings + m_BinReader.ReadString() + CrLf;
                                                        // Same progress rule as the dup upload: 3 lines give
                                                        // 0, 33 and 66 before the text is reported.
                                                        percentCounter = (int)(i * 100 / lineCount);
                                                        worker.ReportProgress(percentCounter, ViewProgressBar);
                                                    }
                                                    
                                                    worker.ReportProgress((int)EGuiState.Upload_Config_SCC, AllStrings);
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Upload_Config_SCC_Error, "Uploaded Config.SCC has no data");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Upload_Config_SCC_Error, "CommandError: UpLoad_ConfigSCC");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Upload Config SCC :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.Upload_EventLog:  //--------------------- 
                                    if (!USBDirect)
                                    {
                                        int percentCounter = 0;
                                        string AllStrings = "";
                                        try
                                        {

                                            // Event log upload follows the Upload_ConfigSCC
                                            // layout: echoed code, UInt32 line count, then
                                            // length-prefixed lines. A count of zero is reported
                                            // as an error.
                                            m_BinWriter.Write((UInt32)executeCommand.Command);
                                            UInt32 cmd = m_BinReader.ReadUInt32();                         

                                            if (cmd == executeCommand.Command)
                                            {
                                                UInt32 lineCount = m_BinReader.ReadUInt32(); 

                                                if (lineCount > 0)
                                                {
                                                    for (int i = 0; i < lineCount; i++)
                                                    {
                                                        AllStrings = AllStrings + m_BinReader.ReadString() + CrLf;
                                                        percentCounter = (int)(i * 100 / lineCount);
                                                        worker.ReportProgress(percentCounter, ViewProgressBar);
                                                    }
                                                    worker.ReportProgress((int)EGuiState.Upload_EventLog, AllStrings);
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Upload_EventLog_Error, "EventLog  has no data");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Upload_EventLog_Error, "CommandError: Upload_EventLog");
                                            }
                                            
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Upload EventLog :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }

                                    break;

                                case (int)ComandList.Upload_DebugLog:  //--------------------- 
                                    if (!USBDirect)
                                    {
                                        int percentCounter = 0;
                                        string AllStrings = "";
                                        try
                                        {
                                            // Debug log upload mixes both layouts: a Boolean
                                            // acknowledgement instead of an echo, then a UInt32
                                            // line count. A false acknowledgement is reported as a
                                            // command error.
                                            m_BinWriter.Write((UInt32)executeCommand.Command);

                                            if (m_BinReader.ReadBoolean())
                                            {
                                                UInt32 lineCount = m_BinReader.ReadUInt32();
                                                AllStrings = "";

                                                if (lineCount > 0)
                                                {
                                                    for (int i = 0; i < lineCount; i++)
                                                    {
                                                        AllStrings = AllStrings + m_BinReader.ReadString() + CrLf;
                                                        percentCounter = (int)(i * 100 / lineCount);
                                                        worker.ReportProgress(percentCounter, ViewProgressBar);
                                                    }
                                                    worker.ReportProgress((int)EGuiState.Upload_DebugLog, AllStrings);
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Upload_DebugLog_Error, "DebugLog has no data");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Upload_DebugLog_Error, "CommandError: Upload_DebugLog");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Upload Debug.Log :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }

                                    break;

                                case (int)ComandList.Download_ConfigDup:  //--------------------- // Download Config.dup to MG

                                    if (!USBDirect)
                                    {
                                        // The text is split on CR, LF and tab, so a CRLF line
                                        // ending leaves an empty entry between lines, and a tab
                                        // inside a line splits it into two sent lines. Example: a,
                                        // CR, LF, b gives "a", "" and "b": three entries, one of
                                        // them empty, so two lines are sent.
                                        string[] SaveStringArray = executeCommand.Data.Split('\r', '\n', '\t');
                                        Int32 ArraySize1 = SaveStringArray.Length;
                                        Int32 ArraySize2 = ArraySize1;
                                        Int32 Status = 0;

                                        // ArraySize2 ends up as the count of non-empty entries. It
                                        // is sent as the line count, so it has to match the number
                                        // of strings written below.
                                        for (Int32 i = 0; i < ArraySize1; i++)
                                        {
                                            if (SaveStringArray[i] == "")
                                            {
                                                ArraySize2--;
                                            }
                                        }

                                        try
                                        {
                                            // Text with no non-empty entries is rejected before
                                            // anything is sent, so the controller never receives a
                                            // zero-line download.
                                            if (ArraySize2 > 0)
                                            {
                                                m_BinWriter.Write((UInt32)executeCommand.Command);

                                                UInt32 cmd = m_BinReader.ReadUInt32();

                                                if (cmd == executeCommand.Command)
                                                {
                                                    // Handshake order: command code, echo check, then
                                                    // the count, the lines, and finally a Boolean result
                                                    // from the controller.
                                                    m_BinWriter.Write((UInt32)ArraySize2);  // send the number of Data lines

                                                    UInt32 i = 0;
                                                    for (int k = 0; k < ArraySize1; k++)
                                                    {
                                                        if (SaveStringArray[k] != "")
                                                        {
                                                            i++;
                                                            m_BinWriter.Write(SaveStringArray[k]);
                                                            // i counts the sent lines before the percentage is
                                                            // taken, so two lines show 50 and then 100.
                                                            Status = (int)(i * 100 / ArraySize2);
                                                            worker.ReportProgress(Status, ViewProgressBar);
                                                        }
                                                    }

                                                    if (m_BinReader.ReadBoolean())
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Download_Configdup, "Download_ConfigDup Ok");
                                                    }
                                                    else
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Download_Configdup_Error, "Download_ConfigDup: Failed");
                                                    }
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Download_Configdup_Error, "Download_ConfigDup: Command ?");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Download_Configdup_Error, "Download_ConfigDup: File Is Empty");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Download_ConfigDup :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.Download_ConfigSCC:  //--------------------- // Download Config.scc to MG
                                    if (!USBDirect)
                                    {
                                        // Same split, counting and handshake as
                                        // Download_ConfigDup; only the GUI result codes and texts
                                        // differ.
                                        string[] SaveStringArray = executeCommand.Data.Split('\r', '\n', '\t');
                                        Int32 ArraySize1 = SaveStringArray.Length;
                                        Int32 ArraySize2 = ArraySize1;
                                        Int32 Status = 0;

                                        for (Int32 i = 0; i < ArraySize1; i++)
                                        {
                                            if (SaveStringArray[i] == "")
                                            {
                                                ArraySize2--;
                                            }
                                        }

                                        try
                                        {
                                            if (ArraySize2 > 0)
                                            {
                                                m_BinWriter.Write((UInt32)executeCommand.Command);

                                                UInt32 cmd = m_BinReader.ReadUInt32();
                                                
                                                if (cmd == executeCommand.Command)
                                                {
                                                    m_BinWriter.Write((UInt32)ArraySize2);  // send the number of Data lines

                                                    UInt32 i = 0;
                                                    for (int k = 0; k < ArraySize1; k++)
                                                    {
                                                        if (SaveStringArray[k] != "")
                                                        {
                                                            i++;
                                                            m_BinWriter.Write(SaveStringArray[k]);
                                                            Status = (int)(i * 100 / ArraySize2);
                                                            worker.ReportProgress(Status, ViewProgressBar);
                                                        }
                                                    }

                                                    if (m_BinReader.ReadBoolean())
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Download_ErrorCodeOK, "Download_ConfigSCC: Ok");
                                                    }
                                                    else
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Download_ErrorCodeOK_Error, "Download_ConfigSCC: Failed");
                                                    }
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Download_ErrorCodeOK_Error, "Download_ConfigSCC: CommandError");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Download_ErrorCodeOK_Error, "Download_ConfigSCC: File is empty");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Download_ConfigSCC :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.Download_MgFirmware:  //--------------------- // Download Firmware to MG
                                    if (!USBDirect)
                                    {
                                        // Firmware download: command code, file size as UInt32,
                                        // then the raw file in 1024-byte reads, with no reply read
                                        // afterwards. The worker then waits in Wait_FirmwareBoot
                                        // and reconnects from scratch.
                                        Int64 FileSize = 0;
                                        string FilePath = executeCommand.Data;
                                        int Filebuffer = 1024;
                                        byte[] buffer = new byte[Filebuffer];
                                        int TotalBytesTransferred = 0;
                                        int NumberOfpackets = 0;
                                        int PacketCounter = 0;
                                        int percentCounter = 0;

                                        try
                                        {

                                            if (File.Exists(FilePath))
                                            {
                                                FileStream fsReadFile = File.OpenRead(FilePath);


                                                FileSize = fsReadFile.Length;
                                                m_BinWriter.Write((UInt32)executeCommand.Command);
                                                
                                                // The chunks are written back to back without
                                                // framing, so this size is the only length
                                                // information sent.
                                                m_BinWriter.Write((UInt32)FileSize);
                                                float FilePackets = FileSize / 1024;
                                                // One more packet than whole kilobytes. Example with
                                                // full reads: 1500 bytes gives 2 packets, and reads
                                                // of 1024 and 476 show 50 and 100. Exactly 2048
                                                // bytes gives 3 packets but only two reads, so the
                                                // bar stops at 66.
                                                NumberOfpackets = (int)((FileSize / 1024) + 1);
                                                // The loop ends when the remaining size reaches
                                                // zero; each pass sends exactly the bytes just read.
                                                while (FileSize > 0)
                                                {
                                                    int bytesRead = fsReadFile.Read(buffer, 0, buffer.Length);
                                                    m_BinWriter.Write(buffer, 0, bytesRead);
                                                    FileSize = FileSize - bytesRead;
                                                    TotalBytesTransferred = TotalBytesTransferred + bytesRead;
                                                    PacketCounter = PacketCounter + 1;
                                                    percentCounter = PacketCounter * 100 / NumberOfpackets;
                                                    worker.ReportProgress(percentCounter, ViewProgressBar);
                                                }
                                                fsReadFile.Close();
                                                worker.ReportProgress((int)EGuiState.DownloadFirmware_Ok, "Download_MgFirmware: Ok");
                                                // Success here means the bytes were written. The
                                                // state then changes to Wait_FirmwareBoot, which
                                                // pauses and then restarts the whole connection.
                                                ComState = State.Wait_FirmwareBoot;
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.DownloadFirmware_Error, "Download_MgFirmware: File Not Found");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Download_MgFirmware :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }

                                    break;

                                case (int)ComandList.Download_MgBootFile:  //--------------------- // Download Boot file to MG 
                                    if (!USBDirect)
                                    {
                                        Int64 FileSize = 0;
                                        string FilePath = executeCommand.Data;
                                        int Filebuffer = 1024;
                                        byte[] buffer = new byte[Filebuffer];
                                        int TotalBytesTransferred = 0;
                                        int NumberOfpackets = 0;
                                        int PacketCounter = 0;
                                        int percentCounter = 0;

                                        try
                                        {

                                            if (File.Exists(FilePath))
                                            {
                                                FileStream fsReadFile = File.OpenRead(FilePath);


                                                FileSize = fsReadFile.Length;
                                                // The boot file uses the same framing as the
                                                // firmware download, but the connection stays in
                                                // Execute_Commands afterwards.
                                                m_BinWriter.Write((UInt32)executeCommand.Command);
                                                m_BinWriter.Write((UInt32)FileSize);
                                                long FilePackets = FileSize / 1024;
                                                NumberOfpackets = (int)((FileSize / 1024) + 1);
                                                while (FileSize > 0)
                                                {
                                                    int bytesRead = fsReadFile.Read(buffer, 0, buffer.Length);
                                                    m_BinWriter.Write(buffer, 0, bytesRead);
                                                    FileSize = FileSize - bytesRead;
                                                    TotalBytesTransferred = TotalBytesTransferred + bytesRead;
                                                    PacketCounter = PacketCounter + 1;
                                                    percentCounter = PacketCounter * 100 / NumberOfpackets;

                                                    worker.ReportProgress(percentCounter, ViewProgressBar);
                                                }
                                                fsReadFile.Close();
                                                worker.ReportProgress((int)EGuiState.BootFile_Ok, "Download_MgBootFile: Ok");
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.BootFile_Error, "Download_MgBootFile: file Not found");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Download_MgBootFile: " + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.CreateDir_Touch_Cfg:  //--------------------- 

                                    if (!USBDirect)
                                    {
                                        try
                                        {
                                            // Directory creation on the controller: command code,
                                            // echoed UInt32, then the TargetDir flag and the Data
                                            // string, answered by a Boolean.
                                            m_BinWriter.Write(executeCommand.Command);

                                            UInt32 cmd = m_BinReader.ReadUInt32();

                                            if (cmd == executeCommand.Command)
                                            {
                                                // TargetDir is a bool, so BinaryWriter writes it as
                                                // a single byte here. Upload_TouchCfg sends the same
                                                // choice as a UInt32 of 1 or 0 instead.
                                                m_BinWriter.Write(executeCommand.TargetDir);
                                                m_BinWriter.Write(executeCommand.Data);

                                                if (m_BinReader.ReadBoolean())
                                                {
                                                        worker.ReportProgress((int)EGuiState.CreateDir_Touch_Cfg, "CreateDir_Touch_Cfg: Ok" + executeCommand.Data);   
                                                }
                                                else
                                                {
                                                        worker.ReportProgress((int)EGuiState.CreateDir_Touch_Cfg_Error, "CreateDir_Touch_Cfg: Failed" + executeCommand.Data);
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.CreateDir_Touch_Cfg_Error, "CreateDir_Touch_Cfg: Command ?");
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "CreateDir_Touch_Cfg: " + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }

                                    }
                                    break;

                                case (int)ComandList.Download_Touch_File:  //--------------------- 

                                    int Read = 0;
                                    int sendPackets = 0;
                                    int sendPercent = 0;
                                    Int64 send_size = 0;
                                    int packet_nr;
                                    


                                    if (!USBDirect)
                                    {
                                        // Touch file download: command code, Int32 echo, TargetDir
                                        // flag and Data name, then a Boolean go-ahead. After that
                                        // come the file size as Int64, the raw bytes in 4096-byte
                                        // reads, and a final Boolean result.
                                        byte[] sendBuffer = new byte[4096];

                                        try
                                        {

                                            // A missing local file is reported before anything
                                            // goes to the controller.
                                            if (File.Exists(executeCommand.SourceFile))
                                            {
                                                m_BinWriter.Write(executeCommand.Command);

                                                Int32 cmd = m_BinReader.ReadInt32();

                                                if (cmd == executeCommand.Command)
                                                {
                                                    m_BinWriter.Write(executeCommand.TargetDir);
                                                    m_BinWriter.Write(executeCommand.Data);


                                                    if (m_BinReader.ReadBoolean())
                                                    {

                                                        FileStream fsDownload = File.OpenRead(executeCommand.SourceFile);
                                                        send_size = fsDownload.Length;

                                                        // An empty file is reported after the controller has
                                                        // already given the go-ahead, and no size is sent in
                                                        // that case.
                                                        if (send_size != 0)
                                                        {
                                                            // The firmware and boot transfers write a 4-byte
                                                            // UInt32 size; this size goes out as an 8-byte
                                                            // Int64.
                                                            m_BinWriter.Write(send_size);
                                                            // Example: 10000 bytes gives 3 packets, and reads of
                                                            // 4096, 4096 and 1808 show 33, 66 and 100.
                                                            packet_nr = (int)(send_size / 4096 + 1);

                                                            while (send_size > 0)
                                                            {
                                                                Read = fsDownload.Read(sendBuffer, 0, sendBuffer.Length);
                                                                m_BinWriter.Write(sendBuffer, 0, Read);
                                                                send_size = send_size - Read;
                                                                sendPackets = sendPackets + 1;
                                                                sendPercent = sendPackets * 100 / packet_nr;

                                                                worker.ReportProgress(sendPercent, ViewProgressBar);
                                                            }
                                                            fsDownload.Close();

                                                            if (m_BinReader.ReadBoolean())
                                                            {
                                                                worker.ReportProgress((int)EGuiState.Download_File, "Download Ok: " + executeCommand.Data);
                                                            }
                                                            else
                                                            {
                                                                worker.ReportProgress((int)EGuiState.Download_File_Error, "Download Fail: File NOT Copied: " + executeCommand.Data);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            worker.ReportProgress((int)EGuiState.Download_File_Error, "Download Fail: File is Empty " + executeCommand.Data);
                                                        }

                                                        fsDownload.Close();
                                                    }
                                                    else
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Download_File_Error, "Download Fail: Could not copy file" + executeCommand.Data);
                                                    }
                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Download_File_Error, "Download Fail: Command Error");
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Download_File_Error, "Download Fail: File NOT found: " + executeCommand.SourceFile);
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Download Fail: " + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                case (int)ComandList.Upload_TouchCfg: case (int)ComandList.Upload_TouchImage:   //--------------------- // Get touch file from target

                                    int percentagen = 0;                                    
                                    Int32 Answer = 0;
                                    Int32 ByteCount1 = 0;
                                    int MaxSinglePacketSize = 1024;
                                    
                                    if (!USBDirect)
                                    {
                                        Int32 Bytes = 0;
                                        Byte[] ReceiveBuffer;
                                       

                                        try
                                        {

                                            // Both touch upload commands send the Upload_TouchCfg
                                            // code and expect that code echoed. The queued command
                                            // only decides which success code goes to the GUI.
                                            m_BinWriter.Write((UInt32)ComandList.Upload_TouchCfg);

                                            UInt32 cmd = m_BinReader.ReadUInt32();

                                            if (cmd == (UInt32)ComandList.Upload_TouchCfg)
                                            {
                                                // Storage selector sent as UInt32: 1 when TargetDir
                                                // is true (the sd-card case), 0 otherwise. The
                                                // remote path follows as a length-prefixed string.
                                                if (executeCommand.TargetDir)
                                                {
                                                    m_BinWriter.Write((UInt32)(1));     //sd-card
                                                }
                                                else
                                                {
                                                    m_BinWriter.Write((UInt32)(0));     // nand
                                                }
                                                m_BinWriter.Write(executeCommand.SourceFile); //  path

                                                // The controller answers 1 when it will send the
                                                // file; any other value is reported as a missing
                                                // file.
                                                UInt32 sendback = m_BinReader.ReadUInt32();

                                                if (sendback == 1)
                                                {

                                                    // The size arrives as an 8-byte unsigned value and
                                                    // is held as Int32 for the countdown below.
                                                    Bytes = (Int32)m_BinReader.ReadUInt64();
                                                    ByteCount1 = Bytes;

                                                    worker.ReportProgress((int)EGuiState.Upload_File_Progress, "Uploading : " + executeCommand.SourceFile);
                                                    string LocalPath = executeCommand.Data;
                                                    // FileMode.Create replaces an existing local file of
                                                    // that name; Data holds the local target path.
                                                    FileStream outFileStream = new System.IO.FileStream(LocalPath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);

                                                    ReceiveBuffer = new Byte[MaxSinglePacketSize];  // 1024

                                                    try
                                                    {
                                                        // Reads up to 1024 bytes at a time until the
                                                        // announced size is counted down. A read returning 0
                                                        // closes the file, reports an error and requests a
                                                        // restart.
                                                        while (Bytes > 0)
                                                        {
                                                            Answer = m_BinReader.Read(ReceiveBuffer, 0, ReceiveBuffer.Length);
                                                            if (Answer > 0)
                                                            {
                                                                outFileStream.Write(ReceiveBuffer, 0, Answer);

                                                                // The percentage is computed before the chunk is
                                                                // subtracted, so it shows the share received before
                                                                // this chunk. Example: 3000 bytes in 1024-byte
                                                                // chunks gives 0, 34 and 68. A size of 0 skips the
                                                                // loop, so the division never runs.
                                                                percentagen = ((ByteCount1 - Bytes) * 100) / (ByteCount1);
                                                                worker.ReportProgress(percentagen, ViewProgressBar);

                                                                Bytes = Bytes - Answer;
                                                                System.Threading.Thread.Sleep(25); 
                                                            }
                                                            else
                                                            {
                                                                outFileStream.Flush();
                                                                outFileStream.Close();
                                                                worker.ReportProgress((int)EGuiState.Upload_File_Error, "Get_TouchFile_TCP : No Data in inputstream");
                                                                ComState = State.Restart_Communication;
                                                                break;
                                                            }
                                                        }
                                                        if (executeCommand.Command == (int)ComandList.Upload_TouchCfg)
                                                        {
                                                            worker.ReportProgress((int)EGuiState.Upload_TouchConfig, "Upload Ok: " + executeCommand.SourceFile);
                                                        }
                                                        else
                                                        {
                                                            worker.ReportProgress((int)EGuiState.Upload_TouchImage, "Upload Ok: " + executeCommand.SourceFile);
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        worker.ReportProgress((int)EGuiState.Upload_File_Error, "");
                                                    }
                                                    outFileStream.Flush();
                                                    outFileStream.Close();

                                                }
                                                else
                                                {
                                                    worker.ReportProgress((int)EGuiState.Upload_File_Error, "Missing: " + executeCommand.SourceFile);
                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.Upload_File_Error, "Error  : False Command Returned :" + cmd + " - Source=" + executeCommand.SourceFile + " Data=" + executeCommand.Data + " SD=" + executeCommand.TargetDir);
                                            }
                                        }
                                        catch (Exception msg)
                                        {
                                            worker.ReportProgress((int)EGuiState.Upload_File_Error, "Error  : Upload Touch file :" + msg.Message);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    Thread.Sleep(20);
                                    break;

                                case (int)ComandList.TouchDirs_Delete:  //--------------------- 

                                    if (!USBDirect)
                                    {
                                        try
                                        {
                                            // Deletes the touch directories: the code is sent, the
                                            // echo is read as Int32 and compared as UInt32, then a
                                            // Boolean result follows. Each failure message appends
                                            // TdRetry.
                                            m_BinWriter.Write((UInt32)ComandList.TouchDirs_Delete);

                                            UInt32 cmd = (UInt32)m_BinReader.ReadInt32();

                                            if (cmd == executeCommand.Command)
                                            {
                                                if (m_BinReader.ReadBoolean())
                                                {
                                                    worker.ReportProgress((int)EGuiState.TouchDirs_Delete, "TouchDirs_Delete: Ok ");

                                                }
                                                else
                                                {

                                                    worker.ReportProgress((int)EGuiState.TouchDirs_Delete_Error, "TouchDirs_Delete: Failed " + TdRetry);

                                                }
                                            }
                                            else
                                            {
                                                worker.ReportProgress((int)EGuiState.TouchDirs_Delete_Error, "TouchDirs_Delete: Failed " + TdRetry);
                                            }
                                        }
                                        catch
                                        {
                                            worker.ReportProgress((int)EGuiState.TouchDirs_Delete_Error, "TouchDirs_Delete: Failed " + TdRetry);
                                            ComState = State.Restart_Communication;
                                        }
                                    }
                                    break;

                                default:
                                    break;
                            }
                            // Removes the handled command. After a Restart command the queue is
                            // already empty, and this does nothing.
                            Que.Remove(executeCommand);
                            executeCommand = null;
                        }
                        else
                        {
                            // Idle timing with nothing queued. In normal mode the next alive poll
                            // comes once TimeTik passes 5, which right after a poll (TimeTik 8) is
                            // the very next pass. In direct USB mode the poll states leave TimeTik
                            // alone, so after Connect_Direct_USB resets it to 0, the first re-poll
                            // waits until it passes 10.
                            if (USBDirect)
                            {
                                if (TimeTik > 10)
                                {
                                    
                                    ComState = State.Poll_AliveData;
                                }
                            }
                            else
                            {
                                if (TimeTik > 5)
                                {
                                    
                                    ComState = State.Poll_AliveData;
                                }
                            }
                        }
                        break;

                        #endregion

                    // Reports the restart and tells the GUI when queued commands are being
                    // discarded. ResetAndRestart then sets the next state to Send_UDP.
                    case State.Restart_Communication:

                        #region Case.Restart_Communication

                        worker.ReportProgress((int)EGuiState.ErrorMessage, "Restartarting Communication");

                        if (Que.Count > 0)
                        {
                            Que.Clear();
                            worker.ReportProgress((int)EGuiState.ErrorMessage, "Command Queque Aborted");
                        }

                        ResetAndRestart();
                        break;

                        #endregion

                    case State.RestartDelayNoEthernet: // triggered from Case: Send_UDP

                        #region Case.RestartDelayNoEthernet

                        // Back-off before the broadcast is retried after a failed send.
                        System.Threading.Thread.Sleep(2000);
                        ComState = State.Send_UDP;

                        #endregion

                        break;

                    case State.RePing:

                        #region Case.rePing 

                        // Confirms the chosen target with one broadcast per pass, counted in
                        // BroadCastCounter; ListenforConnectPoint then waits for that controller's
                        // reply. A failed send leaves the state at RePing, so the next pass tries
                        // again.
                        if (TcpViaUSB == false) 
                        { 
                            try
                            {
                                // Send request for a reply from modules that support an IP - connection
                                ba = Encoding.ASCII.GetBytes("Config MG Connect");

                                m_UdpClientBroadcast.Send(ba, ba.Length, m_IpEndPoint);
                                BroadCastCounter++;
                                ComState = State.ListenforConnectPoint;
                                worker.ReportProgress((int)EGuiState.ProgressMessage, "Sent UDP For Reconnect :" + BroadCastCounter.ToString());
                            }
                            catch (Exception msg)
                            {
                                worker.ReportProgress((int)EGuiState.ProgressMessage, msg.Message);
                            }
                        }

                        #endregion

                        break;

                    case State.ListenforConnectPoint:  // Listen for UDP reply from Ethernet connected modules

                        #region Case.ListenForConnectPoint

                        if (TcpViaUSB == false) 
                        { 
                            try
                            {
                                m_UdpClientListen.DontFragment = true;
                                // Receive timeout of 2500 ms. When no reply comes in time, the
                                // catch below chooses between another RePing and a full restart.
                                m_UdpClientListen.Client.ReceiveTimeout = 2500;
                                m_UdpClientListen.Client.SendTimeout = 10000;
                                // Up to five replies are checked, and only one whose sender
                                // address matches m_ConnectPoint moves on to Create_TcpClient. If
                                // five replies arrive from other controllers, ComState stays
                                // ListenforConnectPoint and the next pass listens again.
                                for (int i = 0; i < 5; i++)
                                {
                                    // Recieve controller info
                                    Byte[] receiveBytes = m_UdpClientListen.Receive(ref m_Controller_IpEndPoint);
                                    str = Encoding.ASCII.GetString(receiveBytes);
                                    string[] sa = str.Split(":".ToCharArray());
                                    if (sa[0] == "SmartHouse")   // the controller answers "SmartHouse: <project>:MAC:firmware:DHCP"
                                    {
                                        // Diagnostic data only from selected target.
                                        string StrConnectIP = m_ConnectPoint.Address.ToString();
                                        string StrControllerIP = m_Controller_IpEndPoint.Address.ToString();
                                        if (StrConnectIP == StrControllerIP)
                                        {
                                            ComState = State.Create_TcpClient;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                
                                // BroadCastCounter was reset to 0 on selection, and each RePing
                                // adds one. Timeouts after the first and second broadcasts send
                                // again; a timeout after the third (counter 3 > 2) restarts from
                                // discovery.
                                if (BroadCastCounter > 2)
                                {
                                    ComState = State.Restart_Communication;
                                }
                                else
                                {
                                    ComState = State.RePing;
                                }
                            }
                        }

                        #endregion

                        break;

                    case State.Wait_FirmwareBoot:



                        // After a firmware download the worker pauses 60 s, during which no
                        // commands or exit requests are processed, then resets back to discovery.
                        worker.ReportProgress((int)EGuiState.ErrorMessage, "Waiting to restart after Download New Firmware");
                        Thread.Sleep(60000);
                        ResetAndRestart();
                        break;

                    // Parked state after a failed connect, a failed alive poll or a Delay command.
                    // It checks the queue every 500 ms and leaves for Restart_Communication when
                    // an ExitComunication command is found.
                    case State.IdleState:   // Waits for command input

                        #region Case IdleState

                        TimeTik = 0;
                        System.Threading.Thread.Sleep(500);
                        if (Que.Count > 0)
                        {
                            foreach (ComCommandCenter.ComCommand command in Que)
                            {
                                if (command.Command == (int)ComandList.ExitComunication)
                                {
                                    ComState = State.Restart_Communication;
                                    Que.Clear();
                                    break;
                                }
                            }
                        }

                        #endregion

                        break;

                    default:

                        break;
                }

                // then sleep for a while
                if (Que.Count > 0)
                {
                    // Runs after every state. An ExitComunication command queued at any time
                    // overrides the state just chosen and empties the queue, so the next pass goes
                    // through Restart_Communication. break follows Clear because a List may not be
                    // enumerated further after it changes.
                    foreach (ComCommandCenter.ComCommand command in Que)
                    {
                        if (command.Command == (int)ComandList.ExitComunication)
                        {
                            ComState = State.Restart_Communication;
                            Que.Clear();
                            break;
                        }

                    }
                }
                // Fixed 50 ms pause per pass, on top of any sleep inside the state.
                System.Threading.Thread.Sleep(50);
                // TimeTik counts loop passes, not milliseconds; the USB wait, the idle re-poll and
                // the poll states all read or set it.
                TimeTik++;
            }

            // we have to clean up things, if the thread should stop
            m_shouldStop = false;
            // m_shouldStop was cleared so a later DoWork call enters its loop. The references
            // below are dropped, and the next DoWork call creates its UDP sockets afresh.
            m_IpEndPoint = null;
            m_UdpClientListen = null;
            m_Controller_IpEndPoint = null;
            m_Client = null;
            m_TargetStream = null;
            m_BinWriter = null;
            m_BinReader = null;
            m_ListenForTcpUsb = null;
            return true;
        }

        /// <summary>
        /// Sorts the given list in place and returns that same list, so callers see the new order
        /// whether or not they use the return value.
        /// </summary>
        private List<IPEndPoint> OrderedList(List<IPEndPoint> origine)
        {
            origine.Sort(CompareIPEndPoint);
            return origine;
        }

        private static int CompareIPEndPoint(IPEndPoint x, IPEndPoint y)
        {
            return string.Compare(x.Address.ToString(), y.Address.ToString(), true);

        }
        /// <summary>
        /// Tears the connection down and returns to discovery. The reader, writer, stream, client
        /// and USB listener are each closed when present and then nulled. The shared counters and
        /// flags return to their start values, the queue is emptied, and the next state is
        /// Send_UDP.
        /// </summary>
        private void ResetAndRestart()
        {
            AppLogger.GetInstance().LogInfo("Communications.cs -> Comunication Fails Restart Comunication...");

            if (m_BinReader != null)
            {
                AppLogger.GetInstance().LogInfo("Communications.cs -> Clear Reader object");
                m_BinReader.Close();
                m_BinReader = null;
            }
            if (m_BinWriter != null)
            {
                AppLogger.GetInstance().LogInfo("Communications.cs -> Clear Writer object");
                m_BinWriter.Close();
                m_BinWriter = null;
            }
            if (m_TargetStream != null)
            {
                AppLogger.GetInstance().LogInfo("Communications.cs -> Clear TargetStream object");
                m_TargetStream.Flush();
                m_TargetStream.Close();
                m_TargetStream = null;
            }
            if (m_Client != null)
            {
                AppLogger.GetInstance().LogInfo("Communications.cs -> Clear the UDP Client object");
                m_Client.Close();
                m_Client = null;
            }
            if (m_ListenForTcpUsb != null)
            {
                AppLogger.GetInstance().LogInfo("Communications.cs -> Clear the TCP connection object");
                m_ListenForTcpUsb.Stop();
                m_ListenForTcpUsb = null;
            }

            // Resetting the static mode flags here means a restart returns to network discovery
            // with live polling off.
            BroadCastCounter = 0;
            ErrorCommunicationCounter = 0;
            TimeTik = 0;
            TcpViaUSB = false;
            USBDirect = false;
            ConnectedEthernet = false;
            LiveDataOpen = 0;
            ComState = State.Send_UDP;
            Que.Clear();
            System.Threading.Thread.Sleep(20);
        }
        /// <summary>
        /// Handler for the command centre's event. It copies the command number, target flag,
        /// command string, source file and target index into a new ComCommand and appends it, so
        /// commands are handled in the order they were raised.
        /// </summary>
        void myCommands_Comm_Command_Irq(object a, ComCommandCenter.ExeComCmd CommandCenter_Command)
        {
            ComCommandCenter.ComCommand tempcmd = new ComCommandCenter.ComCommand();

            tempcmd.Command = CommandCenter_Command.CommandNumber;
            tempcmd.TargetDir = CommandCenter_Command.FileTarget;
            tempcmd.Data = CommandCenter_Command.CommandString;
            tempcmd.SourceFile = CommandCenter_Command.CommandSourceFile;
            tempcmd.SelectTarget = CommandCenter_Command.Target;
            Que.Add(tempcmd);
        }

        /// <summary>
        /// Controllers found by the last Listen_Udp search, without duplicates and in
        /// CompareIPEndPoint order; Select_Target indexes into it.
        /// </summary>
        private List<IPEndPoint> m_IpAdrList = new List<IPEndPoint>();
        /// <summary>
        /// Counts discovery broadcasts for the progress texts. After Select_Target resets it, it
        /// limits the confirmation to three RePing broadcasts.
        /// </summary>
        private static int BroadCastCounter = 0;
        /// <summary>
        /// Static, like the fields below, so its value is shared by every CommWorker instance
        /// rather than held per instance.
        /// </summary>
        private static int TimeTik = 0;
        /// <summary>
        /// When true, discovery skips the broadcast and listens for a TCP connection on port 48007
        /// instead; ResetAndRestart clears it.
        /// </summary>
        private static bool TcpViaUSB = false;
        /// <summary>
        /// When true, every poll and command case that uses the stream skips its I/O.
        /// </summary>
        private static bool USBDirect = false;
        /// <summary>
        /// Live-data selector read by Poll_AliveData: 0 for none, 1 for digital inputs, 2 for
        /// analog link inputs, 3 for object data.
        /// </summary>
        private static int LiveDataOpen = 0;
        private static int TdRetry = 0;

        #region Direct USB

        /// <summary>
        /// Disables itself first, so each arming yields at most one Tick, then sets
        /// Restart_Communication whatever the current state is.
        /// </summary>
        void UsbPendingTimer_Tick(object sender, EventArgs e)
        {
            UsbPendingTimer.Enabled = false;
            ComState = State.Restart_Communication;
        }
        #endregion
    }


}
