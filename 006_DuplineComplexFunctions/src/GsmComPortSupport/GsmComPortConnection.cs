using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace GsmComPortSupport
{
   class GsmComPortConnection
   {
      /**********************************************************************
       * Variable declarations
       **********************************************************************/
      protected SerialPort m_GsmComPort;

      //GsmComPort defaults
      protected string m_GsmComPortName = "COM4";
      protected int m_GsmBaudRate = 19200;
      static int m_GsmDataBits = 8;
      static StopBits m_GsmStopBits = StopBits.One;
      static Parity m_GsmParity = Parity.None;
      static Handshake m_GsmHandshake = Handshake.None;
      protected Encoding m_GsmEncoding = Encoding.ASCII;
      static int m_GsmReadTimeOut = 500;
      static int m_GsmWriteTimeOut = 500;
      static int m_GsmReadBufferSize = 4096;
      static int m_GsmWriteBufferSize = 2048;
      static bool m_GsmDtrEnable = false;
      static bool m_GsmRtsEnable = false;
      /// <summary>
      /// A threshold of one byte matters only to the DataReceived event; this class polls
      /// BytesToRead instead.
      /// </summary>
      static int m_GsmReceivedBytesForEvent = 1;

      //COM port ASCII and UTF-16 encoders
      Encoding m_ASCII = Encoding.ASCII;
      Encoding m_UNICODE = Encoding.Unicode;

      //Thread that is used to poll COM port receive buffer on port
      Thread m_ComPortReceiveThread = null;

      //GSM Port Receive event instance
      public event GsmComPortDataReceivedHandler m_GsmComPortDataReceivedEvent;

      //Event data class instance
      public GsmComPortDataReceivedEventArgs m_NewGsmComPortDataEventArgs = new GsmComPortDataReceivedEventArgs();
      

      //*********************************************************************
      //Constructor
      //*********************************************************************
      public GsmComPortConnection() { }

		//*********************************************************************
		//Initiation of the GSM Modem COM port 
		//*********************************************************************
		public bool OpenComPort()
		{
			bool RetVal = false;

			try
			{
				// Each call replaces whatever port this instance had open before.
				m_GsmComPort = new SerialPort();
				SetComPortDefaultParameters();

				//*********************************************************************
				//Do open the COM port
				//*********************************************************************
				m_GsmComPort.Open();

				//Start the receive thread if com port is opened
				if (m_GsmComPort.IsOpen)
				{
					//Start the COMPORT handling thread
					m_ComPortReceiveThread = new Thread(ComPortReceiveThread);
					m_ComPortReceiveThread.Priority = ThreadPriority.Normal;
					m_ComPortReceiveThread.Name = "GsmComPortReceiveThread";
					m_ComPortReceiveThread.Start();

					RetVal = true;
				}
				
			}
			catch
			{
				
			}

			// Returns false if any setting or the open throws; in that case the receive thread is
			// never started.
			return RetVal;
		}

      //******************************************************************************
      //Configures the COM port with default GSM parameters
      //******************************************************************************
      void SetComPortDefaultParameters()
      {
         m_GsmComPort.PortName          = m_GsmComPortName;
         m_GsmComPort.BaudRate          = m_GsmBaudRate;
         m_GsmComPort.DataBits          = m_GsmDataBits;
         m_GsmComPort.StopBits          = m_GsmStopBits;
         m_GsmComPort.Parity            = m_GsmParity;
         m_GsmComPort.Handshake         = m_GsmHandshake;
         m_GsmComPort.Encoding          = m_GsmEncoding;
         m_GsmComPort.ReadTimeout       = m_GsmReadTimeOut;
         m_GsmComPort.WriteTimeout      = m_GsmWriteTimeOut;
         m_GsmComPort.ReadBufferSize    = m_GsmReadBufferSize;
         m_GsmComPort.WriteBufferSize   = m_GsmWriteBufferSize;
         m_GsmComPort.DtrEnable         = m_GsmDtrEnable;
         m_GsmComPort.RtsEnable         = m_GsmRtsEnable;
         try
         {
            m_GsmComPort.ReceivedBytesThreshold = m_GsmReceivedBytesForEvent;
         }
         catch (NotImplementedException)
         {
            // Mono's SerialPort does not implement this setting; 1 is its default.
         }
      }

      //******************************************************************************
      //Closes the COM port
      //******************************************************************************
      public void CloseComPort()
      {
         if (m_ComPortReceiveThread != null)
         {
            //Stop the receive thread
            m_ComPortReceiveThread.Abort();
            m_ComPortReceiveThread = null;
         }
         if (m_GsmComPort != null)
         {
            //Close the Com port
            m_GsmComPort.Close();
            m_GsmComPort = null;
         }
      }

      //******************************************************************************
      //Writes the GIVEN data on the com port
      //******************************************************************************
      public void TransmitOnComport(string UnicodeCmdToTransmit)
      {
         byte[] Unicodebytes;
         byte[] ASCIIbytes;
         char[] ASCIIchars;
         string ASCIIstring;

         //Create Unicode bytes
         Unicodebytes = m_UNICODE.GetBytes(UnicodeCmdToTransmit);

         //Convert bytes to ASCII
         ASCIIbytes = Encoding.Convert(m_UNICODE, m_ASCII, Unicodebytes);

         //Create ASCII chars
         ASCIIchars = new char[m_ASCII.GetCharCount(ASCIIbytes, 0, ASCIIbytes.Length)];
         m_ASCII.GetChars(ASCIIbytes, 0, ASCIIbytes.Length, ASCIIchars, 0);

         //Create ASCII string
         ASCIIstring = new string(ASCIIchars);

         try
         {
            //Write data to com port
            if (m_GsmComPort.IsOpen)
            {
               // Write errors and a closed port are ignored silently, so the caller gets no sign
               // of whether the data went out.
               if(ASCIIstring!=null)
                  m_GsmComPort.Write(ASCIIstring);
            }
         }
         catch
         {
         }
      }

      //******************************************************************************
      //Writes a synk chars to the com port
      //******************************************************************************
      public void TransmitSynkChar()
      {
         // A new byte array is already all zero; the loop writes the 200 zero bytes again before
         // they are sent.
         byte[] Synkbytes = new byte[200];
         for (int i = 0; i < 200; i++)
            Synkbytes[i] = 0;
         
         try
         {
            //Write data to com port
            if (m_GsmComPort.IsOpen)
            {
               m_GsmComPort.Write(Synkbytes, 0, 200);
            }
         }
         catch
         {
         }
      }

      //******************************************************************************
      //Reads the available data from the com port
      //******************************************************************************
      void ComPortReceiveThread()
      {
         string ba = "";
         bool WaitingForMoreData = false;
         int PreviousBytesToRead = 0;

         // The loop stops once the port is closed; if CloseComPort sets the port to null first,
         // the next check throws outside the try and the thread ends.
         while (m_GsmComPort.IsOpen)
         {
            try
            {
               // With nothing buffered the loop only sleeps, and any half-finished wait stays
               // pending until data shows up.
               if (m_GsmComPort.BytesToRead != 0)
               {
                  if (WaitingForMoreData)
                  {
                     //Read only when no more data arrived since the last poll
                     if (PreviousBytesToRead == m_GsmComPort.BytesToRead)
                     {
                        ba = m_GsmComPort.ReadExisting();
                        WaitingForMoreData = false;
                     }
                     else
                     {
                        // The count changed between polls, so nothing is read now; the next poll
                        // records the new count and the check starts again.
                        ba = "";
                        WaitingForMoreData = false;
                     }
                  }
                  else
                  {
                     //Remember the amount of received data and wait for the next poll
                     PreviousBytesToRead = m_GsmComPort.BytesToRead;
                     WaitingForMoreData = true;
                  }

                  //Check if there are any data to process
                  if (!WaitingForMoreData && ba != "")
                  {
							//*******************************************************
							//Send received data to event handler subscriber
							//*******************************************************
							m_NewGsmComPortDataEventArgs.SetNewReceivedData(ba);
							SendNewComPortDataEvent();
                     ba = "";
                  }
               }
               // The 100 ms sleep sets both the polling rate and the quiet time needed before a
               // message counts as complete.
               Thread.Sleep(100);
            }
            catch
            {
            }
         }
      }

      //******************************************************************************
      //Subscribe and raise event when new COM port Data is received
      //******************************************************************************
      public void SubscribeToComPortDataReceivedEvent( IGsmComPortDataInterface SubscriberFunction )
      {
         m_GsmComPortDataReceivedEvent += 
            new GsmComPortDataReceivedHandler( SubscriberFunction.OnNewGsmComPortReceiveData );
      }
      public void UnSubscribeFromComPortDataReceivedEvent(IGsmComPortDataInterface SubscriberFunction)
      {
         // Removing works because delegates with the same target and method compare equal, so
         // passing the same subscriber undoes the subscribe.
         m_GsmComPortDataReceivedEvent -=
            new GsmComPortDataReceivedHandler(SubscriberFunction.OnNewGsmComPortReceiveData);
      }

      public void SendNewComPortDataEvent( )
      {
         // Without this null check, raising the event with no subscribers would throw
         // NullReferenceException.
         if(m_GsmComPortDataReceivedEvent != null)
         {
            m_GsmComPortDataReceivedEvent( this, m_NewGsmComPortDataEventArgs );
         }
      }
   }

   //********************************************************************
   //GsmComPortDataReceivedEventArgs is a class derived from EventArgs 
   //and used to store new GSM COM port received data
   //********************************************************************
   public class GsmComPortDataReceivedEventArgs : EventArgs
   {
      //********************************************************************
      //Constructor
      //********************************************************************
      public GsmComPortDataReceivedEventArgs() { }

      //********************************************************************
      //Variables to hold input data
      //********************************************************************
      string m_ReceivedDataString = "";

      //********************************************************************
      //Set new received data on COM port
      //********************************************************************
      public void SetNewReceivedData(string NewDataString)
      {
         m_ReceivedDataString = NewDataString;
      }

      //********************************************************************
      //Get new received data on COM port as unicode string
      //********************************************************************
      public string GetNewDataReceivedString()
      {
         return (m_ReceivedDataString);
      }
   }
}
