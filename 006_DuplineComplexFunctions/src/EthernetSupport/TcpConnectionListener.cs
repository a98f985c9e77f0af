/*
 * Runs a background thread that repeatedly waits for a UDP discovery datagram, answers it with the
 * controller's identity, and then accepts one TCP client on the send port to serve a binary
 * command protocol. Commands are read as a UInt32 code followed by parameters; replies are written
 * with BinaryWriter and cover time, configuration files, live bus data, function status, firmware
 * and touch-screen files on NandFlash or the SD card. One one-shot timer is shared by the
 * discovery wait and the session: before a client connects it ends the wait for a pending TCP
 * request, and after a client connects it closes the session if no command has flagged activity
 * since it last fired. Live binary data reaches the class through the bus handler's subscription
 * and is copied into two 64-byte arrays. These are sent on request. Each session ends by closing
 * the reader, writer, stream and client and stopping the listener, and the loop then starts over.
 */
#region Using directives
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Net;
using System.Net.Sockets;

using SPI_FunctionWrapper;
using Utility_Support;
using GPIO_Support;
using SystemRealTimeSupport;
using SmartHouseController;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;
#endregion

namespace EthernetSupport
{
	/// <summary>
	/// Implements ILiveDataInterface so the bus handler can call HandleNewLiveDataEvent with fresh
	/// Dupline data while the connection thread serves the client.
	/// </summary>
	internal class TcpConnectionListener  : ILiveDataInterface
	{
		#region Class variables
		private DuplineBusHandler m_TheBusHandler = null;		
		/// <summary>
		/// Starts as a broadcast endpoint. Each accepted discovery request replaces it with the
		/// requester's address on the send port.
		/// </summary>
		private IPEndPoint m_MgEndPoint = null;			
		/// <summary>
		/// Built once in the constructor with the send port value at that moment, so a later change
		/// to UdpSendPortNumber does not move the TCP listener.
		/// </summary>
		private TcpListener m_Server = null;					
		private TcpClient m_Client = null;						
		private NetworkStream m_ConnectionStream = null;	
		private Thread m_TcpConnectionThread = null;		
		private BinaryReader m_Reader = null;						
		private BinaryWriter m_Writer = null;						
		private int m_UdpListenPort = 48005;
		private int m_UdpSendPort = 48006;
		/// <summary>
		/// Destination remembered from the first UploadTouchScreenFile call after
		/// UpLoadConfigSccFile reset the sequence. Later calls in the same sequence use it in place
		/// of the value the client sends.
		/// </summary>
		private UInt32 fromSDRemembers = 0;
		/// <summary>
		/// True only after a TCP client has been accepted in the current cycle. It decides which
		/// branch the timer callback takes.
		/// </summary>
		private bool m_EthernetConnectionEstablished = false;	
		/// <summary>
		/// Activity flag for the session watchdog. Each handled command sets it and each timer
		/// callback clears it, so a callback that finds it already false closes the connection.
		/// </summary>
		private bool m_ConnectionOk = false;
		/// <summary>
		/// Rx and Tx snapshots are exactly 64 bytes each. LiveBinaryData sends both, 128 bytes in
		/// all.
		/// </summary>
		private Byte[] m_Live_BinaryRxData = new Byte[64];		
		private Byte[] m_Live_BinaryTxData = new Byte[64];		
		/// <summary>
		/// Counts UploadTouchScreenFile calls since the last UpLoadConfigSccFile. A value of 1
		/// marks the call whose destination is remembered.
		/// </summary>
		private int passUploadForSDTouch = 0;
		
		/// <summary>
		/// One-shot timer created disabled. Every Change call uses period -1, so it fires at most
		/// once per arming.
		/// </summary>
		System.Threading.Timer m_TimeOutTimer = null;
		
		/// <summary>
		/// Set by the timer callback while no client is connected. It breaks the poll for a pending
		/// TCP request.
		/// </summary>
		public bool m_CommTimedOut = false;
		#endregion
		#region Class Construction
		// ***********************************************************************
		// CONSTRUCTION
		// ***********************************************************************
		public TcpConnectionListener(
			ref DuplineBusHandler TheBusHandler)
		{
			// The handler must be set before subscribing, because the subscription is made through
			// it.
			m_TheBusHandler = TheBusHandler;
			//*** Clear the live data array...
			for (int i = 0; i < 64; i++)
			{
				m_Live_BinaryRxData[i] = 0x00;
				m_Live_BinaryTxData[i] = 0x00;	
			}
			// we place ourselves as subscriber to the Dupline live data
			m_TheBusHandler.SubscribeFunctionsToLiveDataEvent(this);

			// Due time and period of -1 leave the timer disabled until FindAndRunConnection arms
			// it.
			m_TimeOutTimer = new Timer( CommunicationTimeOutFunction, null, -1, -1);
			
			// The TCP listener shares its port number with the UDP reply port, which is 48006 by
			// default. The listener binds to every local address.
			m_MgEndPoint = new IPEndPoint(IPAddress.Broadcast, m_UdpSendPort);	
			m_Server = new TcpListener(IPAddress.Any, m_UdpSendPort);		

			// The thread starts at the end of the constructor and sleeps 3 s before first using
			// the ports, so port setters called right after construction still apply to the first
			// cycle.
			m_TcpConnectionThread = new Thread( new ThreadStart(this.FindAndRunConnection));
			m_TcpConnectionThread.Priority = ThreadPriority.Normal;
			m_TcpConnectionThread.Name = "TcpConnectionThread";

			m_TcpConnectionThread.Start();		
		}
		#endregion Construction-------------------------------------
		/// <summary>
		/// The listen port is read at the start of every discovery cycle, so a new value applies
		/// from the next cycle.
		/// </summary>
		public int UdpListenPortNumber
		{
			set {m_UdpListenPort = value;}
			get{return m_UdpListenPort;}
		}
		/// <summary>
		/// Changing this affects only the UDP reply socket and destination. The TCP listener keeps
		/// the port it was built with.
		/// </summary>
		public int UdpSendPortNumber
		{
			set {m_UdpSendPort = value;}
			get{return m_UdpSendPort;}
		}
		#region Method ListenForIncommingCommandLineTcpConnectionRequests
		/// <summary>
		/// Will listen for incomming udp connection requests from the Config Tool.
		/// Protocol for UDP: the connection request is received on the listen port number (48005),
		/// the reply is sent back to the requester on the second port number (48006).
		/// The IP address is an autodetect on the request.
		/// The Dupline Master Connector is respondin with "ProjectName:MACAdrress:FirmwareVersion:DHCP"
		/// to confirm that we exist.
		/// When a new connection comes in the TCP/IP master connection is started by the config tool via TCP on port 48006.
		/// </summary>
		/// <returns>True when a valid connection is requested</returns>
		public bool ListenForIncommingUdpConnectionRequests(int PortNumber)
		{
			// Binds a fresh UDP socket for each call and blocks in Receive until one datagram
			// arrives, so a single call handles exactly one request.
			IPEndPoint UdpApEndPoint = new IPEndPoint(IPAddress.Any, PortNumber);
			UdpClient UdpApconnection = new UdpClient(UdpApEndPoint);

			IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

			// Receive fills RemoteIpEndPoint with the sender's address, and the reply is later
			// directed there.
			Byte[] ReceivedData = UdpApconnection.Receive(ref RemoteIpEndPoint);

			// The whole datagram must equal the configured connect string exactly. Any other
			// payload makes the method close the socket and return false.
			string ReceivedDataString = Encoding.ASCII.GetString(ReceivedData, 0, ReceivedData.Length);

			//if we received the connection request...
			if (ReceivedDataString.CompareTo(GlobalApplicationConfigClass.main_ConfigToolConnectString) == 0)
			{
				// The reply is sent from a socket bound to the send port, the same port number the
				// requester later connects to over TCP.
				UdpClient UdpApEngineconnection = new UdpClient(new IPEndPoint(IPAddress.Any, m_UdpSendPort));
				Byte[] SendBytes;
	
				// Inserts dots after the first and fourth characters. For example, a version that
				// prints as 10203 becomes 1.0203 and then 1.02.03.
				string l_PrintVersion = GlobalApplicationConfigClass.main_CurrentFirmwareVersion.ToString().Insert(1,".");
				l_PrintVersion = l_PrintVersion.Insert(4,".");
				l_PrintVersion.Insert(1,".");

				// When the project-name file exists, its first line is sent as the name, encoded
				// as UTF-8. Otherwise the configured description is sent, encoded as ASCII. Both
				// replies have four colon-separated fields.
				if (File.Exists("\\NandFlash\\SmartHouse\\ConfigProjectName.nam"))
				{
					StreamReader ConfigProjectFileReader;
					ConfigProjectFileReader = new StreamReader("\\NandFlash\\SmartHouse\\ConfigProjectName.nam");
					string projectName = ConfigProjectFileReader.ReadLine();
					ConfigProjectFileReader.Close();	

					SendBytes = Encoding.UTF8.GetBytes(projectName				+ ":" +			
													GlobalApplicationConfigClass.main_NetworkMACAddress	+ ":" +
													l_PrintVersion	+ ":" + 
													GlobalApplicationConfigClass.main_DHCPAddress);

					//Encoding UTF8
				}
				else
				{
					SendBytes = Encoding.ASCII.GetBytes(GlobalApplicationConfigClass.main_CurrentConfigDescription	+ ":" +			
													GlobalApplicationConfigClass.main_NetworkMACAddress	+ ":" +
													l_PrintVersion					+ ":" + 
													GlobalApplicationConfigClass.main_DHCPAddress);
				}

				// Random.Next(5, 200) gives 5 to 199. The loop then sleeps that many 1 ms ticks,
				// so the reply goes out after a random delay of at least that long.
				int SpareTime = 0;
				int t = 0;
				Random R = new Random();
				SpareTime = R.Next(5, 200);
				t = SpareTime;
				while (SpareTime > 0)
				{
					SpareTime--;
					Thread.Sleep(1);
				}

				// The reply goes to the requester's address on the send port, not on the port the
				// request came from.
				m_MgEndPoint = new IPEndPoint(RemoteIpEndPoint.Address, m_UdpSendPort);		
				UdpApEngineconnection.Send(SendBytes, SendBytes.Length, m_MgEndPoint);
				
				//Release the resource.
				if(UdpApconnection != null) 
				{
					// Both sockets are closed on the success path, so the next call can bind the
					// listen and send ports again.
					UdpApconnection.Close();
				}
				
				if(UdpApEngineconnection != null) 
				{
					UdpApEngineconnection.Close();
				}

				return true;	
			}
			else
			{
				if(UdpApconnection != null) 
				{
					UdpApconnection.Close();
				}
				// The caller ignores this result, so a mismatched datagram still leads on to the
				// 700 ms wait for a TCP client.
				return false;
			}
		}
		#endregion Method ListenForIncommingCommandLineTcpConnectionRequests----
		#region Method CloseConnection
		//***********************************************************************
		// CloseConnection
		//***********************************************************************
		/// <summary>
		/// Closes the connections
		/// </summary>
		/// <returns>void</returns>
		private void CloseConnection()
		{
			// Aborts the connection thread first so its loop cannot restart the listener while the
			// resources are being closed. A failed abort is ignored.
			try{m_TcpConnectionThread.Abort();}catch{}

			// Disarms the watchdog so its callback cannot close the same objects again.
			m_TimeOutTimer.Change(-1,-1);
			//Close the stream connection
			if(m_Reader != null) 
			{
				m_Reader.Close();
			}
			if(m_Writer != null) 
			{
				m_Writer.Close();
			}
			if(m_ConnectionStream != null) 
			{
				m_ConnectionStream.Close();
			}
			//Close the TCP client
			if(m_Client != null) 
			{
				m_Client.Close();
			}
			//Close the TCP server
			m_Server.Stop();
			// After this the instance has no listener, so the connection loop cannot run again.
			m_Server = null;
		}
		#endregion Method CloseConnection---------------------------------------------

		#region Method HandleMessages
		//***********************************************************************
		// HandleMessages
		//***********************************************************************
		/// <summary>
		/// runs the tcp connection loop for comm with the config tool
		/// </summary>
		/// <returns>void</returns>
		public void FindAndRunConnection()
		{
			bool SpiThreadOkToRun = false;
			// Gives the rest of the controller 3 s to start before the ports are opened. Each
			// cycle then waits 1 s more.
			Thread.Sleep(3000);

			while (true)
			{
				Thread.Sleep(1000);

				try
				{	
				try
				{	
					
					// Resets the per-cycle state that the timer callback and the command loop
					// read.
					m_EthernetConnectionEstablished = false;
					SpiThreadOkToRun = false;
					m_CommTimedOut = false;
					
					// start the server
					m_Server.Start();

					// Blocks here until any datagram arrives on the listen port. The listener was
					// started just before, so a client that connects right after the reply is
					// already queued.
					ListenForIncommingUdpConnectionRequests(m_UdpListenPort);
				
					LocalDebug("SH-> Waiting for a TCP connection.");	

					// Arms the one-shot timer for 700 ms. Because no client is established yet,
					// its callback only sets m_CommTimedOut.
					m_TimeOutTimer.Change(700,-1);
					
					// Polls every 200 ms, so a queued client is seen within about 200 ms. Without
					// one, the loop ends after about 700 ms.
					while (!m_Server.Pending())
					{
						if(m_CommTimedOut)
							break;
						Thread.Sleep(200);
					}
					
					// A timed-out wait counts as a discovery-only exchange and skips the command
					// loop. The finally block then stops the listener for this cycle.
					if(!m_CommTimedOut)
					{
						LocalDebug("SH-> This is a Connection request...");	
						
						// accepts the connection and clears the waiting queue
						m_Client = m_Server.AcceptTcpClient();	
						// The reader and writer share this one stream, so closing any of them
						// affects the others.
						m_ConnectionStream = m_Client.GetStream();	

						m_Reader = new BinaryReader(m_ConnectionStream);
						m_Writer = new BinaryWriter(m_ConnectionStream);
			
						LocalDebug("SH-> Connection with Tool OK!!!");

						m_EthernetConnectionEstablished = true;
						SmartHouseController.Program.GSM_UpdateData = m_ConnectionOk = true;
						// Arms the session watchdog for 20000 ms, which is 2 × 10000.
						// m_ConnectionOk is already true, so the first callback only clears it.
						m_TimeOutTimer.Change(2 * 10000,-1); // 2 * 10 wll do...
					}
					else
					{
						LocalDebug("SH-> This is a Controllers discovery from Tool...");
						LocalDebug("SH-> Connection with Tool Failed!!!");
						// Setting this flag skips the command loop, whose condition is
						// false-to-run.
						SpiThreadOkToRun = true;
					}
					
					// Handles one command per pass until Close, an unknown code or a read failure
					// sets the exit flag.
					while (SpiThreadOkToRun == false)
					{
						TcpProtocolCommands messgCmd = TcpProtocolCommands.CMD_null;

						// A failed read sets the exit flag but still falls into the switch with
						// CMD_null. The session then ends after this pass.
						try{messgCmd = (TcpProtocolCommands)m_Reader.ReadUInt32();}
						catch(System.Exception)
						{
							SpiThreadOkToRun = true;
						}

						switch (messgCmd)
						{
							case TcpProtocolCommands.Login:
							{
								//Receive the login information from Client
								string strLoginName = m_Reader.ReadString();
								string strPassword = m_Reader.ReadString();
			
								// The result only decides the reply text. No login state is
								// stored, and other commands do not check it.
								if (strLoginName == "operator" && strPassword == "PASSWORD_PLACEHOLDER")
								{
									//Send the login result message to Client
									m_Writer.Write("Gen: Name and Password Ok");
								}
								else
								{
									//Send the login result message to Client
									m_Writer.Write("Gen: Name and Password Error");
								}
							break;
							}
							case TcpProtocolCommands.Close:
							{
								// The acknowledgement is written before the reader, writer and
								// client are closed. The stream itself is closed later by the
								// finally block.
								m_Writer.Write("Gen: Close Command Received");	
							
								//Close the stream connection
								if(m_Reader != null) 
								{
									m_Reader.Close();
								}
								if(m_Writer != null) 
								{
									m_Writer.Close();
								}
								if(m_Client != null) 
								{
									//Close the TCP client
									m_Client.Close();
								}

								SpiThreadOkToRun = true;
							break;
							}
							case TcpProtocolCommands.SetSysTime:
							{
								// The client must send eight Int32 values in this exact order.
								// GetSysTime writes them back in the same order.
								int Year = (int)m_Reader.ReadInt32();
								int Month = (int)m_Reader.ReadInt32();
								int DayOfWeek =(int) m_Reader.ReadInt32();
								int Day = (int)m_Reader.ReadInt32();
								int Hour =(int)  m_Reader.ReadInt32();
								int Minute = (int)m_Reader.ReadInt32();
								int Second = (int)m_Reader.ReadInt32();
								int Milliseconds = (int)m_Reader.ReadInt32();
							
								SYSTEMTIME systime = new SYSTEMTIME();
							
								// Each value is cast to ushort, so out-of-range input wraps. For
								// example, 70000 becomes 70000 − 65536 = 4464.
								systime.Year = (ushort)Year;
								systime.Month = (ushort)Month;
								systime.DayOfWeek = (ushort)DayOfWeek;
								systime.Day = (ushort)Day;
								systime.Hour = (ushort)Hour;
								systime.Minute = (ushort)Minute;
								systime.Second = (ushort)Second;
								systime.Milliseconds = (ushort)Milliseconds;

								Thread.Sleep(0);
							
								// main_ReInitTimers is raised only when the clock was actually
								// set, and the reply text reports the outcome either way.
								if(SystemRealTime.SetNewSystemTime(systime))
								{
									m_Writer.Write("Gen: New Time Set OK!");
									GlobalApplicationConfigClass.main_ReInitTimers = true;
								}
								else
									m_Writer.Write("Gen: New Time NOT Set!");
							
								break;
							}
							case TcpProtocolCommands.GetSysTime:
							{
								Int32 Year  ;
								Int32 Month ;
								Int32 DayOfWeek;
								Int32 Day ;
								Int32 Hour;
								Int32 Minute ;
								Int32 Second;
								Int32 Milliseconds;
							
								SYSTEMTIME systime = SystemRealTime.GetCurrentSystemTime();
							
								Year = (Int32)systime.Year;
								Month = (Int32)systime.Month;
								DayOfWeek = (Int32)systime.DayOfWeek;
								Day = (Int32)systime.Day;
								Hour = (Int32)systime.Hour;
								Minute = (Int32)systime.Minute;
								Second = (Int32)systime.Second;
								Milliseconds = (Int32)systime.Milliseconds;

								// Writes the eight fields as Int32 in the order SetSysTime reads
								// them.
								m_Writer.Write(Year);
								m_Writer.Write(Month);
								m_Writer.Write(DayOfWeek);
								m_Writer.Write(Day);
								m_Writer.Write(Hour);
								m_Writer.Write(Minute);
								m_Writer.Write(Second);
								m_Writer.Write(Milliseconds);
								break;
							}
							case TcpProtocolCommands.GetConfigFile:
							{
								// Replies with true, then the line count, then that many strings
								// read by index from 0 to count − 1.
								Int32 count = SmartHouseController.HandleConfigFile.GetSizeOfConfigFile();
								m_Writer.Write(true);
								m_Writer.Write(count);

								for (Int32 i = 0; i < count; i++)
								{		
									m_Writer.Write(SmartHouseController.HandleConfigFile.ReadLineFromConfigFile(i));
								}
								break;
							}
							case TcpProtocolCommands.SendNewConfigFile:
							{
								string Readstr = "";
								List<string> ConfigFile = new List<string>();
								// Marks the configuration file as in use during the whole replace,
								// and clears the mark at the end of this case.
								SmartHouseController.GlobalApplicationConfigClass.main_ConfigFileInUse = true;

								Thread.Sleep(0);
							
								// Writes UInt32 1 as the go-ahead before the client starts sending
								// lines.
								m_Writer.Write((UInt32)1);
							
								// Lines are collected until the literal "Finished" arrives. That
								// terminator is also added to the list and written as the last
								// line.
								while (Readstr != "Finished")
								{
									Readstr = m_Reader.ReadString();
									ConfigFile.Add(Readstr);
								}

								// The new file is written only when the delete call returns
								// exactly "Config File Deleted". Otherwise only a failure text is
								// sent.
								Readstr = SmartHouseController.HandleConfigFile.DeleteConfigFile();
								if (Readstr == "Config File Deleted")
								{
									// Creates an empty file first so that AppendText starts from
									// zero length.
									FileStream Fstream = File.Create(@"\NandFlash\SmartHouse\SmartHouseConfig.dup");
									Fstream.Close();
									using (StreamWriter SW = File.AppendText(@"\NandFlash\SmartHouse\SmartHouseConfig.dup"))
									{
										foreach(string S in ConfigFile)
										{
											SW.WriteLine(S);
										}
										SW.Flush();
										SW.Close();
										m_Writer.Write("Received New ConfigFile OK.");
									}
								}
								else
									m_Writer.Write("Send New Config Failed.!");

								Thread.Sleep(0);
							
								SmartHouseController.GlobalApplicationConfigClass.main_ConfigFileInUse = false;
							break;
							}
							case TcpProtocolCommands.DeleteConfigFile:
							{
								//this will delete the current config file.
								m_Writer.Write(SmartHouseController.HandleConfigFile.DeleteConfigFile());		
							break;
							}
							case TcpProtocolCommands.CloseGsmModemPort:
							{
								// Only writes the text reply. No port is touched here.
								m_Writer.Write("Gen: Closing GSM Comport");
							break;
							}
							case TcpProtocolCommands.SendGsmAtCommand:
							{
								// Echoes the received string back unchanged.
								string ATcmd = m_Reader.ReadString();
							
								m_Writer.Write(ATcmd);
							break;
							}
							case TcpProtocolCommands.GetSpiOverrunCounts:
							{
								// Hardware overrun count first, then the software count.
								m_Writer.Write(SpiFunctionWrapper.GetHwRxOverruns());
								m_Writer.Write(SpiFunctionWrapper.GetSwRxOverruns());
							break;
							}
							case TcpProtocolCommands.GetTargetMemoryStatus:
							{
							
								// Written back as three UInt32 values in the order free memory,
								// load percent, total physical memory.
								UInt32 dwFreeMem = 0;
								UInt32 dwLoadPercent = 0;
								UInt32 dwTotalPhys = 0;

								MemoryStatusClass MemStatus = new MemoryStatusClass();

								MemStatus.GetPhysicalMemoryStatus(out dwFreeMem, out dwLoadPercent, out dwTotalPhys);

								m_Writer.Write(dwFreeMem);
								m_Writer.Write(dwLoadPercent);
								m_Writer.Write(dwTotalPhys);

								break;
							}
							case TcpProtocolCommands.GetFunctionConfig:
							{
								UInt32 FuncID = 0;

								// The ID is used directly as the dictionary key. If the lookup
								// throws, the exception reaches the catch around the session and
								// the connection closes.
								FuncID = m_Reader.ReadUInt32();		
							
								m_Writer.Write(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FuncID].GetFunctionConfig());
							
								break;
							}
							case TcpProtocolCommands.GetAllFunctionNamesWithId:
							{
								// Writes the entry count, then one name per entry in the
								// dictionary's enumeration order. No IDs are sent.
								m_Writer.Write(GlobalApplicationConfigClass.m_Global_FunctionDictionary.Count);
								
								Thread.Sleep(0);
							
								foreach(IDuplineFunction func in GlobalApplicationConfigClass.m_Global_FunctionDictionary.Values)
								{
									IDuplineFunction IDFunc = func;
									m_Writer.Write(IDFunc.GetFunctionName());
									Thread.Sleep(0);
								}
							break;
							}
							case TcpProtocolCommands.UpdateFirmware:
							{
								// If the running executable exists, the upload goes to the
								// separate new path. Otherwise it is written directly to the old
								// path.
								string OldFilePath = "\\NandFlash\\SmartHouseApp.exe";
								string NewFilePath = "\\NandFlash\\NewSmartHouseApp.exe";
								
								int LengthOfBuffer = 0;
								int NumberOfTransmissions = 0;
								int RestPackLength = 0;
								
								// The client sends block size, block count and remainder size. For
								// example, 10000 bytes in 4096-byte blocks gives 2 blocks and a
								// remainder of 10000 − 8192 = 1808.
								LengthOfBuffer = m_Reader.ReadInt32();
								byte[] ReadBuffer = new byte[LengthOfBuffer];
								NumberOfTransmissions = m_Reader.ReadInt32();
								RestPackLength = m_Reader.ReadInt32();
								if(RestPackLength != 0)
								{
									byte[] RestPackBuffer = new byte[RestPackLength];
								}
								
								FileStream FSout;
								if(File.Exists(OldFilePath))
								{
									File.Create(NewFilePath).Close();
									FSout = File.OpenWrite(NewFilePath);
								}
								else
								{
									File.Create(OldFilePath).Close();
									FSout = File.OpenWrite(OldFilePath);
								}

								// Writes true as the go-ahead before the data blocks are read.
								m_Writer.Write(true);
								while(NumberOfTransmissions != 0)
								{
									// ReadBytes may return fewer bytes at end of stream, and only
									// what it returned is written.
									ReadBuffer = m_Reader.ReadBytes(LengthOfBuffer);
									FSout.Write(ReadBuffer,0,ReadBuffer.Length);
									NumberOfTransmissions--;
								}
								
								if(RestPackLength != 0)
								{
									byte[] REstPackBuffer = m_Reader.ReadBytes(RestPackLength);
									FSout.Write(REstPackBuffer,0,RestPackLength);
								}
								
								FSout.Flush();
								FSout.Close();
							
								// Reboots right after the file is closed, so no further command is
								// handled in this session.
								RebootClass NewRestart = new RebootClass();
								NewRestart.RebootController();
								break;
							}
							case TcpProtocolCommands.AliveTlgr:
							{
								SYSTEMTIME TheTime = SystemRealTime.GetCurrentSystemTime();
	
								// Replies with twelve UInt32 values: two fixed values, the
								// firmware version, year, month, day, hour, minute, second, the
								// configuration hash, the master status and the GSM signal status.
								m_Writer.Write((UInt32)50);
								m_Writer.Write((UInt32)10);
								m_Writer.Write((UInt32)GlobalApplicationConfigClass.main_CurrentFirmwareVersion);
								m_Writer.Write((UInt32)TheTime.Year);
								m_Writer.Write((UInt32)TheTime.Month);
								m_Writer.Write((UInt32)TheTime.Day);
								m_Writer.Write((UInt32)TheTime.Hour);
								m_Writer.Write((UInt32)TheTime.Minute);
								m_Writer.Write((UInt32)TheTime.Second);
								m_Writer.Write((UInt32)GlobalApplicationConfigClass.main_CurrentConfHashCode);
								m_Writer.Write((UInt32)GlobalApplicationConfigClass.main_CurrentMasterStatus);
								m_Writer.Write((UInt32)SmartHouseController.Program.GSM_SignalStatus);
							
							break;
							}
							case TcpProtocolCommands.LiveBinaryData:
							{
								// Two fixed UInt32 values come first, then the 64 Rx bytes and the
								// 64 Tx bytes copied from the last live-data event.
								m_Writer.Write((UInt32)51);
								m_Writer.Write((UInt32)128);

								foreach(byte bt in m_Live_BinaryRxData)
								{
									m_Writer.Write(bt);
								}
								foreach(byte bt in m_Live_BinaryTxData)
								{
									m_Writer.Write(bt);
								}
							
								break;
							}
							case TcpProtocolCommands.LiveAnalinkData:
							{
								string AnalinkValues = "";
							
								IAnalinkInterface AnalinkFunc = null;
							
								// Writes a fixed UInt32 header, then one string holding one
								// comma-terminated value per Analink function ID.
								m_Writer.Write((UInt32)52);

								foreach(UInt32 item in GlobalApplicationConfigClass.m_Global_AnalinkFunctionIds)
								{
									try
									{
										AnalinkFunc = (IAnalinkInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[item];
										AnalinkValues = AnalinkValues + AnalinkFunc.GetNewAnalinkChannelValueString() + ",";
									}
									catch(System.Exception)
									{
										// A failing entry replaces the whole accumulated string
										// with a zero entry. Later entries are appended after it.
										AnalinkValues = "0:0:0:0,";
									}
								}
							
								m_Writer.Write(AnalinkValues);
							
								break;
							}
							case TcpProtocolCommands.LiveFunctionStatus:
							{
								string AllFunctionStatus = "";

								// Status strings are concatenated with nothing added between them.
								// An exception stops the loop, and whatever was gathered is still
								// sent.
								m_Writer.Write((UInt32)53);

								try
								{
								foreach(IDuplineFunction func in GlobalApplicationConfigClass.m_Global_FunctionDictionary.Values)
								{
									IDuplineFunction IDFunc = func;
									AllFunctionStatus += IDFunc.GetFunctionStatusString();
									Thread.Sleep(0);
								}
								}
								catch(System.Exception)
								{
								}
								m_Writer.Write(AllFunctionStatus);
							
							break;
							}
							case TcpProtocolCommands.DownLoadConfigDupFile:
							{
								try
								{
								string PathName = @"\NandFlash\SmartHouse\SmartHouseConfig.dup";

								FileStream Fs = null;
								UInt32 NumbOfLinesToWrite = 0;
								string Readstr = "";

								// Each download case first writes its own UInt32 header, and then
								// true or false for the outcome. On failure the client sees the
								// header followed by false.
								m_Writer.Write((UInt32)60);

								// Sets the in-progress bit and clears the error bit before
								// anything is read. Both exit paths clear in-progress, and the
								// failure path also sets the error bit.
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, true);
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, false);
									
								GlobalApplicationConfigClass.main_ConfigFileInUse = true;

								NumbOfLinesToWrite = m_Reader.ReadUInt32();
							
								// FileMode.Create truncates any existing file, so AppendText then
								// writes the new content from the start.
								Fs = new FileStream(PathName, FileMode.Create, FileAccess.Write, FileShare.None);
								Fs.Close();
							
								using (StreamWriter SW = File.AppendText(PathName))
								{
								// Exactly NumbOfLinesToWrite strings are read. A count of 0 leaves
								// an empty file and still replies true.
								while (NumbOfLinesToWrite != 0)
								{
									Readstr = m_Reader.ReadString();
									SW.WriteLine(Readstr);
									NumbOfLinesToWrite--;
								}
							
								SW.Flush();
								SW.Close();
								}
							
								Thread.Sleep(10);
							
								m_Writer.Write(true);
							
								GlobalApplicationConfigClass.main_ConfigFileInUse = false;
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
								}
								catch
								{
									m_Writer.Write(false);
									GlobalApplicationConfigClass.main_ConfigFileInUse = false;
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, true);
								}
							break;
							}
							case TcpProtocolCommands.DownLoadConfigSccFile:
							{
								try
								{
								// Same sequence as the .dup download, but for the tool file, and
								// without the config-in-use flag.
								string PathName = @"\NandFlash\SmartHouse\ToolConfig.Scc";

								FileStream Fs = null;
								UInt32 NumbOfLinesToWrite = 0;
								string Readstr = "";

								m_Writer.Write((UInt32)61);

								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, true);
									
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, false);

								NumbOfLinesToWrite = m_Reader.ReadUInt32();
							
								Fs = new FileStream(PathName, FileMode.Create, FileAccess.Write, FileShare.None);
								Fs.Flush();
								Fs.Close();
							
								using (StreamWriter SW = File.AppendText(PathName))
								{
								while (NumbOfLinesToWrite != 0)
								{
									Readstr = m_Reader.ReadString();
									SW.WriteLine(Readstr);
									NumbOfLinesToWrite--;
								}
							
								SW.Flush();
								SW.Close();
								}
							
								Thread.Sleep(10);
							
								m_Writer.Write(true);
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
								}
								catch
								{
									m_Writer.Write(false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, true);
								}
							break;
							}
							case TcpProtocolCommands.DownLoadFirmwareFile:
							{
								try
								{
								string PathName = @"\NandFlash\SmartHouse\NewSmartHouseApp.exe";

								FileStream Fs = null;
								long NumbOfBytesToWrite = 0;

								// Reads in chunks of up to 1024 bytes. Read may return fewer, so
								// the loop subtracts only what arrived. For example, 2500 bytes
								// arriving in full chunks need 1024, 1024 and 452.
								byte[] BytesToDownload = new byte[1024];
								int Transfersize = 0;

								m_Writer.Write((UInt32)62);

								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, true);
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, false);
								
								NumbOfBytesToWrite = m_Reader.ReadUInt32();

								Fs = new FileStream(PathName, FileMode.Create, FileAccess.Write, FileShare.None);
														
								while (NumbOfBytesToWrite > 0)
								{
									Transfersize = m_Reader.Read(BytesToDownload, 0, (int)Math.Min(NumbOfBytesToWrite, (long)BytesToDownload.Length));
									// A zero-length read means the stream ended before the
									// announced size. Throwing sends the failure path with false
									// and the error bit.
									if (Transfersize <= 0) throw new EndOfStreamException();
									Fs.Write(BytesToDownload, 0, Transfersize);
									NumbOfBytesToWrite -= Transfersize;
								}
							
								Fs.Flush();
								Fs.Close();
							
								m_Writer.Write(true);
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);

								// Clears the loaded configuration and closes the GPIO driver
								// before rebooting into the new image.
								GlobalApplicationConfigClass.ClearAllForNewConfig();
								
								GPIO_Support.HandleGPIO.CloseGPIODriver();

								RebootClass NewRestart = new RebootClass();
								NewRestart.RebootController();
								}
								catch
								{
									m_Writer.Write(false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, true);
								}
							break;
							}
							case TcpProtocolCommands.DownLoadStartAppFile:
							{
								try
								{
								string PathName = @"\NandFlash\SmartHouseStartApp.exe";

								FileStream Fs = null;
								long NumbOfBytesToWrite = 0;

								byte[] BytesToDownload = new byte[1024];
								int Transfersize = 0;

								// Same chunked transfer as the firmware download, written to the
								// start-app path, without clearing configuration or rebooting.
								m_Writer.Write((UInt32)63);

								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, true);
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, false);
								
								NumbOfBytesToWrite = m_Reader.ReadUInt32();

								Fs = new FileStream(PathName, FileMode.Create, FileAccess.Write, FileShare.None);
														
								while (NumbOfBytesToWrite > 0)
								{
									Transfersize = m_Reader.Read(BytesToDownload, 0, (int)Math.Min(NumbOfBytesToWrite, (long)BytesToDownload.Length));
									if (Transfersize <= 0) throw new EndOfStreamException();
									Fs.Write(BytesToDownload, 0, Transfersize);
									NumbOfBytesToWrite -= Transfersize;
								}
							
								Fs.Flush();
								Fs.Close();
							
								m_Writer.Write(true);
							
								GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
								}
								catch
								{
									m_Writer.Write(false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_INPROGRESS, false);
									GlobalApplicationConfigClass.UpdateMasterStatusWord(MasterStatusBits.DOWNLOAD_ERROR, true);
								}
							break;
							}
							case TcpProtocolCommands.UpLoadConfigSccFile:
							{
							string PathName = "\\NandFlash\\SmartHouse\\ToolConfig_Changed.Scc";

							List<string> SccToSend = new List<string>();
							int NumbOfT = 0;
							
							// Resets the upload sequence, so the next UploadTouchScreenFile call
							// remembers its own destination.
							passUploadForSDTouch = 0;
							fromSDRemembers = 0;
							m_Writer.Write((UInt32)70);
								
							try
							{
								if(File.Exists(PathName))
								{
									
									using (StreamReader SR_Scc = File.OpenText(PathName))
									{
									while(true)
									{
										string line = SR_Scc.ReadLine();
										if(line == null) break;
										SccToSend.Add(line);
									}

									SR_Scc.Close();
									}

									// Extends the watchdog to 200000 ms (2 × 100000) before
									// sending the lines, to cover a long transfer.
									DownloadingFileChangeTimeOut(2*100000);

									NumbOfT = SccToSend.Count;
									m_Writer.Write((UInt32)NumbOfT);
								
									for(int i = 0; i < NumbOfT; i++)
									{
										m_Writer.Write(SccToSend[i]);
									}
								
								}
								else
								{
									// A missing file or any failure is reported as a zero line
									// count.
									m_Writer.Write((UInt32)0);
								}
							}
							catch
							{
								m_Writer.Write((UInt32)0);
							}
								
							
							break;
							}
							case TcpProtocolCommands.CreateDirForTouchConfig:
							{
							string mmcpath = @"\SD Memory Card\";
								string nandpath = @"\NandFlash\SmartHouse\"; 

							Boolean Destination = false;
							Boolean IsAccessOk = false;
							string DirName = "";

							// Header first, then reads a Boolean destination (true for the SD
							// card, false for NandFlash) and a relative directory name.
							m_Writer.Write((UInt32)150);

							Destination = m_Reader.ReadBoolean();
							DirName = m_Reader.ReadString();
							
							if(Destination)
							{
								// The name must contain no dot-only segment such as "..", and the
								// base must exist. Otherwise false is written without creating
								// anything.
								if(IsRelativeNameInsideBase(DirName) && Directory.Exists(mmcpath))
								{
									DirectoryInfo di = Directory.CreateDirectory(mmcpath + DirName);
									if(di.Exists)
										IsAccessOk = true;
								}
							} 
							else 
							{
								if(IsRelativeNameInsideBase(DirName) && Directory.Exists(nandpath))
								{
									DirectoryInfo di = Directory.CreateDirectory(nandpath + DirName);
									if(di.Exists)
										IsAccessOk = true;
								}
							}
							
							m_Writer.Write(IsAccessOk);

							break;
							}
							case TcpProtocolCommands.DownloadTouchScreenFile:
							{
							Boolean DirErr = false;
							string mmcpath = @"\SD Memory Card\";
								string nandpath = @"\NandFlash\SmartHouse\";
							
							Boolean Destination = false;
							string FileName = "";

							FileStream Fs = null;

							byte[] BytesToDownload = new byte[4096];
							int Transfersize = 0;

							int PacketsToDownload = 0;
									string[] ArrOfSplits;
							
							m_Writer.Write((UInt32)151);

							Destination = m_Reader.ReadBoolean();

							FileName = m_Reader.ReadString();

							// Splitting on backslash allows at most one directory level. For
							// example, "TouchA\\img.bmp" gives two parts and uses TouchA as the
							// folder, while "a\\b\\c" gives three parts and is refused.
							ArrOfSplits = FileName.Split('\\');
								if(ArrOfSplits.Length > 2 || !IsRelativeNameInsideBase(FileName))
							{
								
								m_Writer.Write(false);
								DownloadingFileChangeTimeOut(2 * 100000);
								break;
							}
								
							// The first part is created under the chosen base if it is missing.
							// One Boolean tells the client whether it may send the data.
							if(Destination)
							{
								if(Directory.Exists(mmcpath + ArrOfSplits[0]))
								{
									FileName = FileName.Insert(0, mmcpath);
									m_Writer.Write(true);
								}
								else
								{
									DirectoryInfo di = Directory.CreateDirectory(mmcpath + ArrOfSplits[0]);
									if(di.Exists)
									{
										FileName = FileName.Insert(0, mmcpath);
										m_Writer.Write(true);
									} else
									{
										m_Writer.Write(false);
										DirErr = true;
									}
								}
								DownloadingFileChangeTimeOut(2*100000);
							}
							else
							{
								if(Directory.Exists(nandpath + ArrOfSplits[0]))
								{
									FileName = FileName.Insert(0, nandpath);
									m_Writer.Write(true);
								}
								else
								{
									DirectoryInfo di = Directory.CreateDirectory(nandpath + ArrOfSplits[0]);
									if(di.Exists)
									{
										FileName = FileName.Insert(0, nandpath);
										m_Writer.Write(true);
									} else
									{
										m_Writer.Write(false);
										DirErr = true;
									}
								}
									DownloadingFileChangeTimeOut(2* 100000);
							}

							// After a directory failure the client is not expected to send the
							// length or the data.
							if(!DirErr)
							{
								// The length arrives as an Int64 and is cast to int, so sizes
								// above int range do not survive the cast.
								PacketsToDownload = (int)m_Reader.ReadInt64();

								try
								{
									Fs = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None);
													
									while (PacketsToDownload > 0)
									{
										Thread.Sleep(1);
										
										// Reads up to 4096 bytes per pass, with a 1 ms sleep each
										// time. A zero read ends the transfer with false.
										Transfersize = m_Reader.Read(BytesToDownload, 0, Math.Min(PacketsToDownload, BytesToDownload.Length));
										if (Transfersize <= 0) throw new EndOfStreamException();
										Fs.Write(BytesToDownload, 0, Transfersize);
										PacketsToDownload -= Transfersize;
									}
							
									Fs.Flush();
									Fs.Close();
							
									m_Writer.Write(true);
								}
								catch
								{
									if(Fs != null)
									{
										Fs.Flush();
										Fs.Close();
									}
									// The partly written file is closed but left in place, and
									// false is reported.
									m_Writer.Write(false);
								}
							}
							DownloadingFileChangeTimeOut(2 * 100000);

							break;
							}
							case TcpProtocolCommands.UploadTouchScreenFile:
							{
							Boolean IsSrcOk = false;
							string mmcpath = @"\SD Memory Card\";
								string nandpath = @"\NandFlash\SmartHouse\";

							UInt32 Destination = 0;
							string FileName = "";

							long NumbOfBytesToWrite = 0;

							FileStream Fs = null;
							byte[] BytesToUpload = new byte[1024];
							int Transfersize = 0;

							m_Writer.Write((UInt32)152);

							// Counts calls in the current sequence. Only the first records its
							// destination, and later calls reuse it whatever the client sends.
							passUploadForSDTouch++;
		
							Destination = m_Reader.ReadUInt32();
									
							FileName = m_Reader.ReadString();

							if(passUploadForSDTouch == 1)
							{
								fromSDRemembers = Destination;	
							}
							if(passUploadForSDTouch > 1)
							{
								Destination = fromSDRemembers;
							}
									
							// Destination 1 means the SD card. Any other value means NandFlash.
							if(Destination == 1)
							{
								FileName = FileName.Insert(0, mmcpath);
								DownloadingFileChangeTimeOut(2* 100000);
							}
							else
							{
								FileName = FileName.Insert(0, nandpath);
								DownloadingFileChangeTimeOut(2* 100000);
							}
								
							try
							{
								// Replies with UInt32 1 when the file can be sent, otherwise 0.
								// After a 1 come a UInt64 length and the raw bytes.
								if(IsRelativeNameInsideBase(FileName) && File.Exists(FileName))
								{
									m_Writer.Write((UInt32)1);
								}
								else
								{
									m_Writer.Write((UInt32)0);
									// The flag is set when the file is not sent, and then the send
									// step is skipped.
									IsSrcOk = true;
								}
											
							
								if(!IsSrcOk)
								{
									Fs = File.OpenRead(FileName);

									NumbOfBytesToWrite = Fs.Length;
								
									m_Writer.Write((UInt64)NumbOfBytesToWrite);
								
									while (NumbOfBytesToWrite != 0)
									{
										Thread.Sleep(1);

										Transfersize = Fs.Read(BytesToUpload, 0, BytesToUpload.Length);
										m_Writer.Write(BytesToUpload, 0, Transfersize);
										NumbOfBytesToWrite -= Transfersize;
									}
								
									Fs.Close();
								}
							}
							catch
							{
								// A failure mid-send only closes the file. The client may then
								// have received fewer bytes than announced.
								if(!IsSrcOk && Fs != null) Fs.Close();
							}
								DownloadingFileChangeTimeOut(2* 100000);
							break;
							}
							case TcpProtocolCommands.DeleteTouchConfigDir:
							{
								
							string mmcpath = @"\SD Memory Card\";
								string nandpath = @"\NandFlash\SmartHouse\";
								
							Boolean IsDestinationSdCard = false;
							Boolean IsDeleteError = false;
							string DirName = "";

							// Header first, then a Boolean destination and the relative directory
							// name to delete recursively.
							m_Writer.Write((UInt32)153);

							IsDestinationSdCard = m_Reader.ReadBoolean();
						
							DirName = m_Reader.ReadString();
								
								if(IsDestinationSdCard)
							{
								if(IsRelativeNameInsideBase(DirName) && Directory.Exists(mmcpath + DirName))
								{
									try
									{
										Directory.Delete(mmcpath + DirName, true);
										// The value is true only when the directory existed and is
										// gone after the delete. It stays false on any exception
										// or refusal.
										if(!Directory.Exists(mmcpath + DirName))
										{
											IsDeleteError = true;
										}
									}
									catch
									{
									}
									
								}
							} 
							else 
							{
								if(IsRelativeNameInsideBase(DirName) && Directory.Exists(nandpath + DirName))
								{
									try
									{
										Directory.Delete(nandpath + DirName, true);
										if(!Directory.Exists(nandpath + DirName))
										{
											IsDeleteError = true;
										}
									}
									catch
									{
									}
									
								}
							}
							
							
							m_Writer.Write(IsDeleteError);
							break;
							}
							case TcpProtocolCommands.FindTsConfigFile:
							{
								// Always replies with the header and false.
								m_Writer.Write((UInt32)154);
								m_Writer.Write(false);
							break;
							}
							case TcpProtocolCommands.NewTouchConfig:
							{
									//this will delete all touch files in the memories.
									//this will be used when new configuration occurs. so does the Touch Screen config have to change.
							string mmcpath = @"\SD Memory Card\";
									string nandpath = @"\NandFlash\SmartHouse\";
									Boolean AllIsDeletedOk = false;
									try
									{
										// Deletes every directory whose name starts with "Touch"
										// directly under each base that exists.
										m_Writer.Write((UInt32)155);
									string[] dirs;
									if(Directory.Exists(mmcpath)) // So if there are TouchFiles on the SD Card.
									{
										dirs = Directory.GetDirectories(mmcpath, "Touch*");
										if(dirs.Length >= 0)
										{
											foreach(string dirToDelete in dirs)
											{
												Directory.Delete(dirToDelete, true);
											}
											AllIsDeletedOk = true;
										} else
											AllIsDeletedOk = true;
									 }
									
									if(Directory.Exists(nandpath)) // So if there are TouchFiles on the NandFlash.
									{
										dirs = Directory.GetDirectories(nandpath, "Touch*");
										if(dirs.Length >= 0)
										{
											foreach(string dirToDelete in dirs)
											{
												Directory.Delete(dirToDelete, true);
											}
											AllIsDeletedOk = true;
										} else
											AllIsDeletedOk = true;
									}
										
									// True when at least one base exists and every delete
									// succeeded. False when neither base exists. An exception
									// writes false instead.
									m_Writer.Write(AllIsDeletedOk);
									}
									catch
									{
										m_Writer.Write(false);
									}
									break;
							}
							// Any unlisted code, including CMD_null after a read failure, closes
							// every connection object and the listener and ends the loop.
							default:
							{
								//Close the stream connection
								if(m_Reader != null) 
								{
									m_Reader.Close();
								}
								if(m_Writer != null) 
								{
									m_Writer.Close();
								}
								if(m_ConnectionStream != null) 
								{
									m_ConnectionStream.Close();
								}
								if(m_Client != null) 
								{
									//Close the TCP client
									m_Client.Close();
								}
							
								m_Server.Stop();
								
								SpiThreadOkToRun = true;
								break;
							}
						}
						// Marks activity after every command, so the watchdog closes the session
						// only after one full timer period with no command.
						m_ConnectionOk = SmartHouseController.Program.GSM_UpdateData = true;
						// Waits 300 ms between commands.
						Thread.Sleep(300);
					}
					// Reached after a normal end of the command loop. The finally block below
					// repeats the cleanup.
					SmartHouseController.Program.GSM_UpdateData = false;
					m_Server.Stop();
				}
				catch
				{
					// Any exception in a cycle lands here. The timer is disarmed first so its
					// callback does not close the same objects at the same time.
					m_TimeOutTimer.Change(-1,-1);
					//Close the stream connection
					if(m_Reader != null) 
					{
						m_Reader.Close();
					}
					if(m_Writer != null) 
					{
						m_Writer.Close();
					}
					if(m_ConnectionStream != null) 
					{
						m_ConnectionStream.Close();
					}
					if(m_Client != null) 
					{
						//Close the TCP client
						m_Client.Close();
					}
					
					SmartHouseController.Program.GSM_UpdateData = false;
					m_Server.Stop();
				}
			}finally
			{
					// Runs after every cycle, on success or failure, so the listener is always
					// stopped and then restarted at the top of the next cycle.
					m_TimeOutTimer.Change(-1,-1);
					//Close the stream connection
					if(m_Reader != null) 
					{
						m_Reader.Close();
					}
					if(m_Writer != null) 
					{
						m_Writer.Close();
					}
					if(m_ConnectionStream != null) 
					{
						m_ConnectionStream.Close();
					}
					if(m_Client != null) 
					{
						//Close the TCP client
						m_Client.Close();
					}
					
					SmartHouseController.Program.GSM_UpdateData = false;
					m_Server.Stop();
			}
			}
		}
		#endregion

		/// <summary>
		/// Returns false for null or for any segment of two or more characters made only of dots,
		/// such as ".." in "Touch\\..\\x", after trimming spaces. Segments split on both slash
		/// kinds. Empty and single-dot segments pass.
		/// </summary>
		private static bool IsRelativeNameInsideBase(string name)
		{
			if (name == null) return false;
			foreach (string part in name.Split('\\', '/'))
			{
				string p = part.Trim();
				if (p.Length > 1 && p.TrimEnd('.').Length == 0) return false;
			}
			return true;
		}

		/// <summary>
		/// Marks activity and re-arms the one-shot watchdog with the given delay, for example
		/// 200000 ms for file transfers.
		/// </summary>
		private void DownloadingFileChangeTimeOut(long NewTimeOutMS)
		{
			LocalDebug("SH-> Updated timeout timer... time = " + NewTimeOutMS.ToString());
			SmartHouseController.Program.GSM_UpdateData = m_ConnectionOk = true;
			m_TimeOutTimer.Change(NewTimeOutMS, -1);
		}
		
		#region ILiveDataInterface implementation
		/// <summary>
		/// Copies into the existing arrays, so the connection thread always reads the latest copy.
		/// A source longer than 64 bytes makes CopyTo throw.
		/// </summary>
		public void HandleNewLiveDataEvent(LiveDataEventArgs Args)
		{
			//copy eventargs...
			Args.BinaryRxData.CopyTo(m_Live_BinaryRxData, 0);
			Args.BinaryTxData.CopyTo(m_Live_BinaryTxData, 0);
		}
		#endregion
		
		#region TimeoutFunctionCall
		/// <summary>
		/// Runs on a timer thread. Before a client is accepted it only ends the discovery wait.
		/// After that it acts as the session watchdog.
		/// </summary>
		public void CommunicationTimeOutFunction(Object state)
		{
			LocalDebug("SH-> Communication timeout!!!");
			if(m_EthernetConnectionEstablished)
			{
				// Closes the session only if no command set the activity flag since the previous
				// callback cleared it. Closing the stream makes the blocked read fail, which ends
				// the command loop.
				if(!m_ConnectionOk)
				{
					m_TimeOutTimer.Change(-1,-1);
					//Close the stream connection
					if(m_Reader != null) 
					{
						m_Reader.Close();
					}
					if(m_Writer != null) 
					{
						m_Writer.Close();
					}
					if(m_ConnectionStream != null) 
					{
						m_ConnectionStream.Close();
					}
					if(m_Client != null) 
					{
						//Close the TCP client
						m_Client.Close();
					}
					m_Server.Stop();
				}
				// Cleared on every callback while a client is established. The timer stays
				// disarmed until DownloadingFileChangeTimeOut arms it again.
				m_ConnectionOk = SmartHouseController.Program.GSM_UpdateData = false;
			}
			else
			{
				// Makes the polling loop stop waiting for a pending TCP client.
				SmartHouseController.Program.GSM_UpdateData = m_CommTimedOut = true;
			}
		}
		#endregion
		
		#region LocalDebugHandling
		private void LocalDebug(string str)
		{
		}
		#endregion
	}
}
