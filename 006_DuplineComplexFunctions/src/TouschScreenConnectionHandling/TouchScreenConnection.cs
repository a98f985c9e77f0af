using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ChangeToolSccFile;
using SmartHouseController;
using System.IO;
using SystemRealTimeSupport;

namespace TouschScreenConnectionHandling
{
	/// <summary>
	/// The UDP handshake runs on the listen port, and the TCP command session on the send port,
	/// which is the listen port plus one. One background thread serves one panel at a time and
	/// loops back to listening after every session.
	/// </summary>
	class TouchScreenConnection
	{
		int m_ListenPort = 48010;
		int m_SendPort = 48011;
		string m_DirName = "Default";
		string m_ConnectionName = "TouchScreen:";
		bool m_FilesOnSdCard = false;
		uint m_TsConfigKey = 0;
		string m_SdCardRootPath		= @"\SD Memory Card\";
		string m_SmartHouseRootPath = @"\NandFlash\SmartHouse\";

		IPEndPoint m_MgTsEndPoint					= null;
		TcpListener m_TsServer						= null;
		TcpClient m_TsClient							= null;
		NetworkStream m_TsConnectionStream		= null;
		Thread m_TsConnectionThread				= null;
		BinaryReader m_TsReader						= null;
		BinaryWriter m_TsWriter						= null;
		bool m_ErrorMsgSet							= false;

		bool m_EthernetConnectionEstablished		= false;
		bool m_ConnectionOk							= false;
		System.Threading.Timer m_TsCommTimeOutTimer = null;
		bool m_TsCommTimedOut						= false;




		public TouchScreenConnection(int ListenPortNumber, string DirName, string ConectionName, bool StoredOnSdCard)
		{
			// A port of 0 keeps the defaults. Otherwise the send port follows the listen port, so
			// 48020 gives 48021.
			if (ListenPortNumber!=0)
			{
				m_ListenPort = ListenPortNumber;
				m_SendPort = m_ListenPort+1;
			}
			// Any non-empty DirName must have at least 5 characters, or Substring throws.
			// "TOUCH_3" becomes "Touch_3".
			if (DirName!="")
			{
				// the config comes upper-cased (TOUCH_<id>); the configurator writes the folder as Touch_<id>
				m_DirName = "Touch" + DirName.Substring(5);
			}
			if (ConectionName!="")
			{
				m_ConnectionName = "TouchScreen:" + ConectionName;
			}
			m_FilesOnSdCard = StoredOnSdCard;
		}

		public int ListenPortNumber
		{
			get { return m_ListenPort;	}
			// Setting this leaves the send port as it was. Only the constructor derives the send
			// port from the listen port.
			set { m_ListenPort = value; }
		}

		public string ConectionName
		{
			get { return m_ConnectionName;	}
			// The prefix is added here too, so the value read back always starts with
			// "TouchScreen:".
			set { m_ConnectionName="TouchScreen:" + value; }
		}

		public bool StoredOnSdCard
		{
			get { return m_FilesOnSdCard;	}
			set { m_FilesOnSdCard = value; }
		}

		private bool ParseTsConfigKey()
		{
			bool ReturnValue = false;
			string myConfigPath = "";
			bool FoundKey = false;

			// A key of 0 counts as not yet read, so a file holding key 0 is read again on every
			// call.
			if (m_TsConfigKey==0)
			{
				// Set up for default directory path
				if (m_FilesOnSdCard)
				{
					myConfigPath = m_SdCardRootPath;
				}
				else
				{
					myConfigPath = m_SmartHouseRootPath;
				}
				myConfigPath += m_DirName;
				myConfigPath += @"\Touch.cfg";

				try
				{
					if (File.Exists(myConfigPath))
					{
						using (StreamReader sr = File.OpenText(myConfigPath))
						{
							// If the marker is absent, ReadLine returns null at end of file and
							// Trim throws. The catch turns that into false.
							while (!FoundKey)
							{
								string line = sr.ReadLine();
								line = line.Trim();
								line = line.ToUpper();
								if (line.StartsWith("[TPCONFIGKEY]"))
								{
									line = sr.ReadLine();
									line = line.Trim();
									line = line.ToUpper();
									// The line after the marker is parsed as hex, so "1A2B" gives
									// 6699.
									m_TsConfigKey = Convert.ToUInt32(line, 16);
									ReturnValue = true;
									FoundKey = true;
								}
							}
						}
					}
				}
				catch
				{
					ReturnValue = false;
				}
			}
			else // Already got the Key so return true
			{
				ReturnValue = true;
			}
			return ReturnValue;
		}


		public void StartTsConnection()
		{
			// Create a Timer object to detect a loss of communications and close the connection if that happens.
			// Communicationscounter is reset whenever data arrives.
			m_TsCommTimeOutTimer = new System.Threading.Timer(TsCommTimeOut, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

			// Create an endpoint that we will send the broadcast string to
			m_MgTsEndPoint = new IPEndPoint(IPAddress.Broadcast, m_SendPort);

			// The TCP listener uses the send port, not the UDP listen port. The panel connects
			// here after it gets the UDP reply.
			m_TsServer				 = new TcpListener(IPAddress.Any, m_SendPort);
			m_TsConnectionThread = new Thread(new ThreadStart(this.RunTsConnectionThread));
			// As a background thread it does not keep the process alive at exit.
			m_TsConnectionThread.IsBackground = true;
			m_TsConnectionThread.Priority = System.Threading.ThreadPriority.Normal;
			m_TsConnectionThread.Name = m_ConnectionName;
			m_TsConnectionThread.Start();

		}

		public void StopTsConnection()
		{
			// Must do all the bits in the right order - we always want to attempt to clean up any sockets - if
			// this fails everything else isn't gonna work properly. Use a few "if not equals null" so that this
			// method can be called from a variety of places without causing any unexpected problems.
			if (m_TsCommTimeOutTimer != null)
			{
				// The watchdog is disabled first, so it does not start closing these same objects
				// again while this runs.
				m_TsCommTimeOutTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
			}
			if (m_TsReader != null)
			{
				m_TsReader.Close();
				m_TsReader = null;
			}
			if (m_TsWriter != null)
			{
				m_TsWriter.Close();
				m_TsWriter = null;
			}
			if (m_TsConnectionStream != null)
			{
				m_TsConnectionStream.Close();
			}
			if (m_TsClient != null)
			{
				m_TsClient.Close();
			}
			if (m_TsServer != null)
			{
				// The listener can be started again afterwards; the connection thread calls Start
				// at the top of each attempt.
				m_TsServer.Stop();
			}
		}


		public void KillTsConnection()
		{
			// Sockets are closed before the thread is aborted, so nothing opened by the thread
			// stays open.
			StopTsConnection();
			if (m_TsConnectionThread != null)
			{
				m_TsConnectionThread.Abort();
				m_TsConnectionThread = null;
			}
		}




		public bool ListenForTsConnectionRequests(int PortNumber)
		{
			UdpClient listener  = null;

			UdpClient sender    = null;

			try {
					// Create the broadcast socket client, bind the listening socket to any adapter (IP_ADDRESS = 0x0)
					// and at a specified port. We should really get this port number from ini file but that wouldn't
					// solve the problem in that the User would still need to know it....

					listener = new UdpClient(new IPEndPoint(IPAddress.Any, PortNumber    ));

					// Receive has no timeout, so this blocks until any datagram arrives on the
					// port.
					IPEndPoint groupEP = new IPEndPoint(IPAddress.Any, 0);
					// Wait here for a new connection attempt
					byte [] TsConnectString = listener.Receive(ref groupEP);

					string strTemp = Encoding.ASCII.GetString(TsConnectString, 0, TsConnectString.Length);
					// Check that the right string arrived

					if (strTemp.CompareTo(GlobalApplicationConfigClass.main_TouchScreenConnectString) == 0)
					{
						// Right string, create a Talker socket and send the data back to the TS, tagged with the Hub name....
						// Create another UDP client and send of the reply......

						sender	= new UdpClient(new IPEndPoint(IPAddress.Any, m_SendPort));

						// Send back UDP packet containing the connection name of this unit
						m_MgTsEndPoint = new IPEndPoint(groupEP.Address, m_SendPort);	// answer the panel that asked
						// The reply goes to the address that sent the request, on the send port.
						// It is sent 5 times, 100 ms apart, about half a second in all.
						byte[] tHubConnectString = Encoding.Default.GetBytes(m_ConnectionName);

						for (int i = 0; i < 5; i++)																										// Extra loop to allow device to boot more reliably
						{  
							sender.Send(tHubConnectString, tHubConnectString.Length, m_MgTsEndPoint);
							Thread.Sleep(100);
						}
						// A lot of effort and lines of code left open the possibility of some things not being closed down
						// if they were used - seems far better to close *all* available sockets every time we've finished
						// using them to prevent any possibility of a listener or talker socket being left open when some other
						// call chain is supposed to be using it.....
						if (listener != null)
							listener.Close();
						if (sender != null)
							sender.Close();
						return true;
					}
					else
					{
						if (listener != null)
							listener.Close();
						if (sender != null)
							sender.Close();
						return false;
					}
			}
			catch
			{
				if (listener != null)
				{
					listener.Close();
					listener = null;
				}
				if (sender != null)
					sender.Close();
				if (!m_ErrorMsgSet)																															// Check if an error message has already been set
				{
					m_ErrorMsgSet = true;
				}
				return false;
			}
		}



		private void RunTsConnectionThread()
		{
			bool ExitThread = false;

			// Wait for 3 seconds after power up (give chance for all buffers to empty etc...;
			Thread.Sleep(3000);

			// Each pass is one full session: a 1 s pause, the UDP handshake, a TCP accept, then
			// commands until the session ends.
			while (true)
			{

				// This is a bit of a hack - however the system software appears to allow the USB driver to be loaded by the
				// mgr software BEFORE an IP connection has been established - nasty, nasty, nasty ... so must sleep
				// for a bit until all seems sane again. Really needs Think through the startup sequence:
				//	0.	If IP connection already exists, make good use of the delay.
				//	1.	If IP connection doesn't already esist - bad things happen (c#) during the USB driver startup - not sure what, but a 2 sec
				//		delay seems to get around it.
				Thread.Sleep(1000);

				try
				{
					m_EthernetConnectionEstablished = false;
					ExitThread = false;
					m_TsCommTimedOut = false;
					// The listener is started before the UDP reply goes out, so the panel's TCP
					// connect is queued and Pending can see it.
					m_TsServer.Start();
					ListenForTsConnectionRequests(m_ListenPort);
					// Set TIMEOUT on the accept for two seconds so that
					// if no device is connected and we want to destroy/startup the thread we don't get stuck
					// in a situation where we need to shut the whole app down..
					m_TsCommTimeOutTimer.Change(2000, System.Threading.Timeout.Infinite);		
					// The poll runs every 300 ms, and the 2 s timer sets m_TsCommTimedOut, so an
					// absent panel gives up after about 2.3 s.
					while (!m_TsServer.Pending() && !m_TsCommTimedOut)
					{
						Thread.Sleep(300);
					}
					if (!m_TsCommTimedOut)
					{
						m_TsClient = m_TsServer.AcceptTcpClient();
						m_TsConnectionStream = m_TsClient.GetStream();
						m_TsReader = new BinaryReader(m_TsConnectionStream);
						m_TsWriter = new BinaryWriter(m_TsConnectionStream);
						m_EthernetConnectionEstablished = true;
						m_ConnectionOk = true;
						// Change the time to 10 seconds now - we should get command after command quite fast....
						m_TsCommTimeOutTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);		
						// While connected, the callback re-arms the timer for as long as
						// m_ConnectionOk gets set again. A session with no completed command
						// closes 10 to 20 s after its last one.
						m_TsCommTimeOutTimer.Change(10000, System.Threading.Timeout.Infinite);		
					}
					else
					{
						if (!m_ErrorMsgSet)																														// Check if an error message has already been set
						{
							m_ErrorMsgSet = true;
						}
						ExitThread = true;
					}
					while (!ExitThread)																												// Don't use a Break in it - will kill the application.....
					{
						// Keep the instruction order in the TsProtocolCommands enum and the case statement here the same otherwise confusion reigns....
						Int32 myReadLong;
						TsProtocolCommands ReadCommand;
						// Commands and numbers are read little-endian. A value that is not a known
						// command falls to default and ends the session.
						myReadLong = (Int32)m_TsReader.ReadUInt32();

						ReadCommand = (TsProtocolCommands)myReadLong;
						switch (ReadCommand)
						{
							case TsProtocolCommands.Close:
								// The true acknowledgement must be written before the stream is
								// closed.
								m_TsWriter.Write(true);
								StopTsConnection();
								ExitThread = true;									// TS thread now stopped - waiting for new connection
								break;
							case TsProtocolCommands.SetSysTime:
							{
								SYSTEMTIME mySys = SystemRealTime.GetCurrentSystemTime();
								// The wire order is hour, minute, day, month, year, as five
								// uint32. Seconds keep their current value, and each field is cut
								// to 16 bits.
								uint t1 = m_TsReader.ReadUInt32();
								uint t2 = m_TsReader.ReadUInt32();
								uint t3 = m_TsReader.ReadUInt32();
								uint t4 = m_TsReader.ReadUInt32();
								uint t5 = m_TsReader.ReadUInt32();

								mySys.Hour = (ushort)t1;
								mySys.Minute = (ushort)t2;
								mySys.Year = (ushort)t5;
								mySys.Month = (ushort)t4;
								mySys.Day = (ushort)t3;
								SystemRealTime.SetNewSystemTime(mySys);
								break;
							}
							case TsProtocolCommands.GetSysTime:
							{
								SYSTEMTIME mySys = SystemRealTime.GetCurrentSystemTime();
								// The reply is eight int32, 32 bytes in all. Its order differs
								// from SetSysTime and includes day of week, seconds and
								// milliseconds.
								m_TsWriter.Write((int)mySys.Year);
								m_TsWriter.Write((int)mySys.Month);
								m_TsWriter.Write((int)mySys.DayOfWeek);
								m_TsWriter.Write((int)mySys.Day);
								m_TsWriter.Write((int)mySys.Hour);
								m_TsWriter.Write((int)mySys.Minute);
								m_TsWriter.Write((int)mySys.Second);
								m_TsWriter.Write((int)mySys.Milliseconds);
								break;
							}
							case TsProtocolCommands.GetTsAliveData:
							{
								// Changed businesss datastructure to use unique ID's, so we only return that rather than any textual information
								if (ParseTsConfigKey())
								{
									m_TsWriter.Write(m_TsConfigKey);
								}
								else
								{
									// 0 means no key, so it cannot be told apart from a configured
									// key of 0.
									m_TsWriter.Write((uint)0);
								}
								break;
							}
							case TsProtocolCommands.GetConfigDir:
							{
								// Tell the TouchScreen which is the aktive Hub, board or RfidTag?
								if (m_FilesOnSdCard)
								{
									// Must return the SD-Card path
									if (Directory.Exists(m_SdCardRootPath+m_DirName))
									{
										// BinaryWriter writes a length-prefixed string with no
										// trailing backslash. The empty string tells the panel the
										// folder is missing.
										m_TsWriter.Write(m_SdCardRootPath+m_DirName);
									}
									else
									{
										m_TsWriter.Write(string.Empty);
									}
								}
								else
								{
									// Must return the SmartHouse path
									if (Directory.Exists(m_SmartHouseRootPath+m_DirName))
									{
										m_TsWriter.Write(m_SmartHouseRootPath+m_DirName);
									}
									else
									{
										m_TsWriter.Write(string.Empty);
									}
								}
								break;
							}
							case TsProtocolCommands.GetTpFile:
							{
								bool ReadFileError = false;
								string FileName = "";
								int FileLength = 0;

								FileStream myFile = null;
								byte[] myReadBuffer = new byte[1024];
								int length = 0;
								// The reply is uint32 16, then the int32 file length (0 meaning no
								// file), then the raw bytes.
								m_TsWriter.Write((uint)16);

								FileName = m_TsReader.ReadString();
								// Setting the timer marks the session active, so the first tick
								// re-arms it for 10 s rather than closing. A transfer must finish
								// within about 110 s, or 1010 s for large files.
								StartTimeOutTimer(100);		// Give him 100 sec to read the file.....

								// Only files below the configured folder are sent; see
								// IsInConfigDir.
								if (IsInConfigDir(FileName) && File.Exists(FileName))							// Must know the DirName by now - but shouldn't under normal running as this is a upload function for the Main PC
								{
									myFile = File.OpenRead(FileName);
									// Give it a bit longer to do a very long file.....
									if (myFile.Length >= 1500000)
										StartTimeOutTimer(1000);		// 1000 sec to send very large file
									FileLength = (int)myFile.Length;

									// First tell the TS how long the file is, then send it the actuall data
									m_TsWriter.Write(FileLength);
								}
								else
								{
									// Signal the TS that there is no file
									m_TsWriter.Write(0);
									ReadFileError = true;
								}
								if (!ReadFileError)
								{
									// Write the whole file to the client
									try
									{
										while (FileLength > 0)
										{
											length = myFile.Read(myReadBuffer, 0, myReadBuffer.Length);
											FileLength = FileLength - length;
											m_TsWriter.Write(myReadBuffer, 0, length);
											Thread.Sleep(60);		// We've now changed over from ethernet based Touch to a wireless one - seems to work best with a real long wait
										}
										myFile.Close();
									}
									catch (Exception)
									{
										myFile.Close();
									}
									catch
									{
										myFile.Close();
									}

								}
								// The watchdog goes back to 10 s whether or not a file was sent.
								StartTimeOutTimer(10);		// Back to 10 secs....
								break;
							}
							case TsProtocolCommands.GetParamValue:
							{
								uint FunctionIndex = 0;
								uint ParameterIndex = 0;
								uint ParameterInstance = 0;
								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									ParameterIndex = m_TsReader.ReadUInt32();
									ParameterInstance = m_TsReader.ReadUInt32();
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									m_TsWriter.Write(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetParameterValue((int) ParameterIndex, (int) ParameterInstance));
								}
								catch
								{
									// Any exception, including a bad function index, gives an
									// int32 0. The panel cannot tell this from a real 0.
									m_TsWriter.Write((int)0);		// Just in case someone tries it....
								}
								break;
							}
							case TsProtocolCommands.SetParamValue:
							{
								uint FunctionIndex = 0;
								uint ParameterIndex = 0;
								uint ParameterInstance = 0;
								int ParameterValue = 0;
								// We may need to signal to TS in the future if sending a new set value (deliberatly change it behind backs of Main unit is successfull or not
								// at this time just ignore this and pretend al is well....
								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									ParameterIndex = m_TsReader.ReadUInt32();
									ParameterInstance = m_TsReader.ReadUInt32();
									ParameterValue = (int)m_TsReader.ReadInt32();
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].SetParameterValue((int)ParameterIndex, (int) ParameterInstance, ParameterValue))
									{
										// Signal TS that all went well
										m_TsWriter.Write(true);
										// The change is queued only after SetParameterValue has
										// succeeded and the true reply has been written.
										ToolConfigChanger.Instance.AddParamChangeToQueue(FunctionIndex, ParameterIndex, ParameterInstance, ParameterValue, "");
									}
									else
									{
										// Signal the TS that it failed
										m_TsWriter.Write(false);
									}
								}
								catch
								{
									m_TsWriter.Write(false);
								}
								break;
							}
							case TsProtocolCommands.SetMultipleFunctionValues:
							{
								uint FunctionIndex = 0;
								uint ParameterInstance = 0;
								bool AllWentWell = true;
								string ValueString = "";
								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									m_TsReader.ReadUInt32();											// Parameter index - not used for this command
									ParameterInstance = m_TsReader.ReadUInt32();
									ValueString = m_TsReader.ReadString();
									// At least 9 '|' fields are needed. With fewer, an index
									// throws after the earlier settings are already applied, and
									// the reply is false.
									string[] Values = ValueString.Split('|');
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....

									// The first four parameters are taken from these positions in the value string
									int[] ValuePositions = new int[] { 2, 3, 0, 1 };
									for (int i = 0; i < 4; i++)
									{
										int NewValue = Convert.ToInt32(Values[ValuePositions[i]]);
										if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].SetParameterValue(i, (int)ParameterInstance, NewValue))
										{
											ToolConfigChanger.Instance.AddParamChangeToQueue(FunctionIndex, (uint)i, ParameterInstance, NewValue, "");
										}
										else
										{
											AllWentWell = false;
										}
									}
									// Followed by five parameter strings
									for (int i = 0; i < 5; i++)
									{
										if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].SetParameterString(i, (int)ParameterInstance, Values[4 + i]))
										{
											// Strings are queued as parameter indices 10 to 14
											// with instance 0, whatever instance was used to set
											// them.
											ToolConfigChanger.Instance.AddParamChangeToQueue(FunctionIndex, (uint)(10 + i), 0, 0, Values[4 + i]);
										}
										else
										{
											AllWentWell = false;
										}
									}
									m_TsWriter.Write(AllWentWell);
								}
								catch
								{
									m_TsWriter.Write(false);
								}
								break;
							}
							case TsProtocolCommands.GetMultipleFunctionValues:
							{
								// The int32 100 is written before the request is read, matching
								// the 16 in GetTpFile.
								m_TsWriter.Write(100);
								string RequestString = m_TsReader.ReadString();
								string[] RequestParts = RequestString.Split('!');
								// The last '!' part is dropped, so every request must end in '!'.
								// "A,3!D,4,1,0!" gives two requests, and an empty string gives
								// none.
								string[] Requests = new string[RequestParts.Length - 1];
								object[] Results = new object[RequestParts.Length - 1];
								bool AllValuesRead = true;

								for (int i = 0; i < Requests.Length; i++)
								{
									Requests[i] = RequestParts[i];
								}
								for (int i = 0; i < Requests.Length; i++)
								{
									// Each request is "Type,FunctionIndex[,ParameterIndex,ParameterInstance]"
									string[] Fields = Requests[i].Split(',');
									// This parse is outside the inner try. A request without a
									// numeric second field ends the session through the outer
									// catch.
									uint FunctionIndex = Convert.ToUInt32(Fields[1]);
									try
									{
										switch (Fields[0])
										{
											case "A":
												Results[i] = Convert.ToUInt32(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetFunctionVirtualOutput(0));
												break;
											case "B":
												Results[i] = Convert.ToInt32(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetFunctionValues(0));
												break;
											case "C":
												Results[i] = Convert.ToUInt32(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetFunctionVirtualOutput(0));
												break;
											case "D":
												Results[i] = Convert.ToUInt32(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetParameterValue(Convert.ToInt32(Fields[2]), Convert.ToInt32(Fields[3])));
												break;
											case "E":
												Results[i] = Convert.ToString(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetParameterString(Convert.ToInt32(Fields[2]), Convert.ToInt32(Fields[3])));
												break;
										}
									}
									catch
									{
										Results[i] = 0;
										AllValuesRead = false;
									}
								}
								Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....

								// Send the current time stamp first
								SYSTEMTIME mySys = SystemRealTime.GetCurrentSystemTime();
								// The format is Day-Month-Year-Hour-Minute, without zero padding.
								string TimeString = mySys.Day + "-" + mySys.Month + "-" + mySys.Year + "-" + mySys.Hour + "-" + mySys.Minute;
								m_TsWriter.Write(TimeString);
								m_TsWriter.Write(AllValuesRead);

								string ReplyString = "";
								for (int i = 0; i < Requests.Length; i++)
								{
									string[] ResultParts = Results[i].ToString().Split('|');
									// A result that splits into exactly 9 '|' parts is sent as
									// text. Anything else goes through Convert.ToInt32, so results
									// 1 and 250 give "1/250".
									if (ResultParts.Length != 9)
									{
										ReplyString = ReplyString + Convert.ToInt32(Results[i]) + "/";
									}
									else
									{
										ReplyString = ReplyString + Results[i] + "/";
									}
								}
								if (ReplyString.EndsWith("/"))
								{
									ReplyString = ReplyString.Remove(ReplyString.Length - 1, 1);
								}
								Thread.Sleep(1);
								m_TsWriter.Write(ReplyString);
								break;
							}
							case TsProtocolCommands.GetFunctionState:
							{
								uint FunctionIndex = 0;
								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									// The success reply has the type of GetFunctionVirtualOutput.
									// A failure sends a single bool byte.
									m_TsWriter.Write(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetFunctionVirtualOutput(0));
								}
								catch
								{
									m_TsWriter.Write(false);
								}
								break;
							}
							case TsProtocolCommands.SetFunctionInput:
							{
								uint FunctionIndex = 0;
								uint FunctionInputIndex = 0;
								bool InputValue = false;

								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									FunctionInputIndex = m_TsReader.ReadUInt32();
									// The input value is read as one byte, with 0 meaning false.
									InputValue = m_TsReader.ReadBoolean();
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].SetFunctionInput(FunctionInputIndex, InputValue))
									{
										// Signal TS that all went well
										m_TsWriter.Write(true);
									}
									else
									{
										// Signal TS that it failed
										m_TsWriter.Write(false);
									}
								}
								catch
								{
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									m_TsWriter.Write(false);
								}
								break;
							}
							case TsProtocolCommands.GetFunctionValues:
							{
								uint FunctionIndex = 0;
								uint FunctionOuputIndex = 0;
								try
								{
									FunctionIndex = m_TsReader.ReadUInt32();
									FunctionOuputIndex = m_TsReader.ReadUInt32();
									Thread.Sleep(1);														// Attempt to accomodate problems downstream the USB line.....
									m_TsWriter.Write(GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionIndex].GetFunctionValues(FunctionOuputIndex));
								}
								catch
								{
									m_TsWriter.Write((int)0);
								}
								break;
							}
							default:
								// An unknown command cannot be skipped, because its length is
								// unknown. The session is closed so the stream is not misread.
								StopTsConnection();
								ExitThread = true;
								break;
						} // switch case
						// This marks the session active, so the watchdog re-arms rather than
						// closing.
						m_ConnectionOk = true;

						// Give TS a chance to do a bit of work now - we need at least 200mS here
						Thread.Sleep(300);

					}
					StopTsConnection();
				} // try
				catch
				{
					// Exceptions end up here, among them those from a stream the watchdog closed.
					// The outer loop then goes back to listening.
					if (!m_ErrorMsgSet)																														// Check if an error message has already been set
					{
						m_ErrorMsgSet = true;
					}
				}
				finally
				{
					StopTsConnection();
				}
				// Wait around before trying again to establish a connection....

			} // while (true)
		}


//------------------------------------------------------------------------------
//	FUNCTION NAME:	ISINCONFIGDIR
//	CALLED FROM:	RUNTSCONNECTIONTHREAD
//	CALLS:			N/A
//
//------------------------------------------------------------------------------
		private bool IsInConfigDir(string FileName)
		{
			if (FileName == null)
				return false;
			// The trailing backslash makes the prefix match a whole folder.
			// "\NandFlash\SmartHouse\Touch_3\" does not match a path under "Touch_30".
			string BaseDir = (m_FilesOnSdCard ? m_SdCardRootPath : m_SmartHouseRootPath) + m_DirName + @"\";
			// Forward slashes are treated as backslashes, and the comparison ignores case.
			string Requested = FileName.Replace('/', '\\');
			if (!Requested.ToUpper().StartsWith(BaseDir.ToUpper()))
				return false;
			foreach (string Segment in Requested.Split('\\'))
			{
				// Any ".." segment, even with spaces around it, is rejected, so the path cannot
				// climb out of the folder.
				if (Segment.Trim() == "..")
					return false;
			}
			return true;
		}

//------------------------------------------------------------------------------
//	FUNCTION NAME:	STARTTIMEOUTTIMER
//	CALLED FROM:	RUNTSCONNECTIONTHREAD
//	CALLS:			N/A
//
//------------------------------------------------------------------------------
		private void StartTimeOutTimer(int TimeInSec)
		{
			// The session is marked active, so when the new period elapses the timer gives one
			// more 10 s window rather than closing at once.
			m_ConnectionOk = true;
			m_TsCommTimeOutTimer.Change(TimeInSec * 1000, System.Threading.Timeout.Infinite);
		}




//------------------------------------------------------------------------------
//	FUNCTION NAME:	TsCommTimeOut
//	CALLED FROM:	m_TsCommTimeOutTimer
//------------------------------------------------------------------------------
		public void TsCommTimeOut(object state)
		{
			// Only valid if we've already got an connection (use it to detect the loss of a connection)
			if (m_EthernetConnectionEstablished)
			{
				// Close the connection properly
				if (m_ConnectionOk)
				{
					// Connection so far so good, restart the timeout counter.
					m_TsCommTimeOutTimer.Change(10000, System.Threading.Timeout.Infinite);
				}
				else
				{
					// The timer is disabled before closing, so it does not fire again into objects
					// that are being closed. Closing the reader makes the blocked read on the
					// connection thread throw.
					m_TsCommTimeOutTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
					// Elapsed time without connection data to worry about - close the connection
					if (m_TsReader != null)
					{
						m_TsReader.Close();
					}
					if (m_TsWriter != null)
					{
						m_TsWriter.Close();
					}
					if (m_TsConnectionStream != null)
					{
						m_TsConnectionStream.Close();
					}
					if (m_TsClient != null)
					{
						m_TsClient.Close();
					}
					m_TsServer.Stop();
				}
				// This is cleared on every tick, so each 10 s window needs at least one completed
				// command.
				m_ConnectionOk = false;
			}
			else
			{
				// Before a client is connected, a tick only ends the 2 s wait for a pending TCP
				// connection.
				m_TsCommTimedOut = true;
			}
		}
	}
}
