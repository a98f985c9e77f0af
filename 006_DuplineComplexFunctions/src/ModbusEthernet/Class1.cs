/*
 * A TCP server that serves one client at a time on a given port, hands each batch of received
 * bytes to subscribers through an event, and writes outgoing telegrams back to the same client.
 * The constructor starts a background thread that listens, accepts a client and loops reading
 * bytes until the connection ends or fails, then waits 200 ms and listens again. A one-shot timer
 * drops the client after 15 s without data, counted from the last received byte. The reader,
 * writer, stream, client and error flag are shared by that thread, the timer callback,
 * TransmitOnEthernet and StopModbusEthernet.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Threading;

namespace ModbusEthernet
{
    /// <summary>
    /// Owns the listener, the single client connection and the thread that reads from it. Data goes
    /// out to handlers registered through SubscribeToModbusEthernetDataReceivedEvent.
    /// </summary>
    class ModbusEthernetConnection
    {
        private TcpListener    m_Server = null;
        private TcpClient      m_Client = null;
        private NetworkStream  m_ConnectionStream = null;
        private int            m_PortNumber = 0;

        private BinaryReader   m_Reader;
        private BinaryWriter   m_Writer;

        private Thread m_ProntoEthernetThread = null;
        /// <summary>
        /// Set true by every close path (end of stream, exception, timeout), which ends the inner
        /// read loop so the thread goes back to listening.
        /// </summary>
        private bool m_Errors = false;
        /// <summary>
        /// Inactivity timer; it is restarted for each received batch and calls CommTimedOut when 15
        /// s pass with no data.
        /// </summary>
        private Timer m_CommTimer = null;
        /// <summary>
        /// A single instance reused for every event, so its contents are replaced by each new
        /// batch.
        /// </summary>
        public ModbusEthernetDataReceivedEventArgs m_NewModbusEthernetDataEventArgs = new ModbusEthernetDataReceivedEventArgs();

        public event ModBusEthernetDataReceivedHandler m_EthernetDataReceivedEvent;

        public ModbusEthernetConnection(int ListenPort)
        {
            m_PortNumber = ListenPort;
            m_Server = new TcpListener(IPAddress.Any , m_PortNumber );
            // Created disabled; only the read loop arms it.
            m_CommTimer = new System.Threading.Timer(this.CommTimedOut, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

            m_ProntoEthernetThread = new System.Threading.Thread(
                        new System.Threading.ThreadStart(
                            RunProntoEthernetModbusConnectionThread));
            m_ProntoEthernetThread.Priority = System.Threading.ThreadPriority.Normal;
            m_ProntoEthernetThread.Name = "ModbusEthernetThread";
            m_ProntoEthernetThread.Start();
            
        }

        public void StopModbusEthernet()
        {
            if (m_Reader != null)
            {
                m_Reader.Close();
            }
            if (m_Writer != null)
            {
                m_Writer.Close();
            }
            if (m_ConnectionStream != null)
            {
                m_ConnectionStream.Close();
            }
            if (m_Client != null)
            {
                m_Client.Close();
            }
            m_Server.Stop();
            if (m_ProntoEthernetThread != null)
            {
                m_ProntoEthernetThread.Abort();
                m_ProntoEthernetThread = null;
            }
        }
        
        public void RunProntoEthernetModbusConnectionThread()
        {
            UInt32 lenght = 0; 
            byte[] data = new byte[200];

            Thread.Sleep(1000);
            
            while (true)
            {
                try
                {
                    m_Errors = false;
                    if (m_Server == null)
                        m_Server = new TcpListener(IPAddress.Any, m_PortNumber);
                    m_Server.Start();
                    // Polls every 300 ms until a connection is queued, so AcceptTcpClient then
                    // returns at once.
                    while (m_Server.Pending() == false)
                        Thread.Sleep(300);
                    m_Client = new TcpClient();
                    m_Client = m_Server.AcceptTcpClient();
                    m_ConnectionStream = m_Client.GetStream();

                    m_Reader = new BinaryReader(m_ConnectionStream);
                    m_Writer = new BinaryWriter(m_ConnectionStream);

                    // Arming and then at once disarming leaves the timer off, so no timeout runs
                    // until the first byte arrives.
                    m_CommTimer.Change(15000, System.Threading.Timeout.Infinite);
                    m_CommTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    
                    lenght = 0;
                    while (m_Errors == false)
                    {
                        lenght = 0;
                        int ind;

                        // Blocks until at least one byte arrives; a result of 0 means the remote
                        // side closed the connection. If CommTimedOut closes the stream meanwhile,
                        // this read fails and the outer catch runs.
                        ind = m_Reader.Read(data, 0, 1);
                       
                        lenght = (UInt32)ind;
                        if (lenght == 0)
                        {
                            // A null stream sends this pass into the cleanup branch below.
                            m_ConnectionStream = null;
                        }
                        else
                        {
                            m_CommTimer.Change(15000, System.Threading.Timeout.Infinite);
                        }

                        try
                        {
                            if (m_ConnectionStream != null)
                            {
                                // Collects only bytes already buffered, capped at 200. For
                                // example, with 250 bytes waiting, this event carries 200 and the
                                // next pass delivers the remaining 50 as a separate event.
                                while (lenght < data.Length && m_ConnectionStream.DataAvailable == true)
                                {
                                    data[lenght] = m_Reader.ReadByte();
                                    lenght++;
                                }
                                // Copies all 200 buffer bytes, and the length marks how many are
                                // valid.
                                m_NewModbusEthernetDataEventArgs.SetNewReceivedData(ref data, lenght);
                                SendNewModbusEthernetDataEvent();
                            }
                            else
                            {
                                if (m_Reader != null)
                                {
                                    m_Reader.Close();
                                }
                                if (m_Writer != null)
                                {
                                    m_Writer.Close();
                                }
                                if (m_ConnectionStream != null)
                                {
                                    m_ConnectionStream.Close();
                                }
                                if (m_Client != null)
                                {
                                    m_Client.Close();
                                }
                                // The listener is stopped here and started again on the next outer
                                // pass.
                                m_Server.Stop();
                                m_Errors = true;
                            }
                        }
                        catch
                        {
                            if (m_Reader != null)
                            {
                                m_Reader.Close();
                            }
                            if (m_Writer != null)
                            {
                                m_Writer.Close();
                            }
                            if (m_ConnectionStream != null)
                            {
                                m_ConnectionStream.Close();
                            }
                            if (m_Client != null)
                            {
                                m_Client.Close();
                            }
                            m_Server.Stop();
                            m_Errors = true;
                        }
                        Thread.Sleep(1);
                    }
                }
                catch
                {
                    if (m_Reader != null)
                    {
                        m_Reader.Close();
                    }
                    if (m_Writer != null)
                    {
                        m_Writer.Close();
                    }
                    if (m_ConnectionStream != null)
                    {
                        m_ConnectionStream.Close();
                    }
                    if (m_Client != null)
                    {
                        m_Client.Close();
                    }
                    m_Server.Stop();
                    m_Errors = true;
                }
                // Delay before listening again after a connection ends.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Timer callback, run on a thread-pool thread. Closing the shared objects makes the
        /// blocked read on the connection thread fail, which returns that thread to listening.
        /// </summary>
        public void CommTimedOut(object state)
        {
            m_CommTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            if (m_Reader != null)
            {
                m_Reader.Close();
            }
            if (m_Writer != null)
            {
                m_Writer.Close();
            }
            if (m_ConnectionStream != null)
            {
                m_ConnectionStream.Close();
            }
            if (m_Client != null)
            {
                m_Client.Close();
            }
            m_Server.Stop() ;
            m_Errors = true; 
        }

        //*************************   Transmit Data   *****************************
        public void TransmitOnEthernet(byte[] TelegramToSend)
        {
            if (m_Writer != null)
            {
                // Sends all but the last two bytes, so an 8-byte telegram puts 6 bytes on the
                // wire. The array must hold at least 2 bytes, or the negative count makes Write
                // throw. Nothing is sent before a client has connected.
                m_Writer.Write(TelegramToSend, 0, (TelegramToSend.Length - 2));
            }
        }

        //******************   Subscribe to new data event   *********************
        public void SubscribeToModbusEthernetDataReceivedEvent(IModbusEthernetDataInterface SubscriberFunction)
        {
            // The subscriber's OnNewModbusEthernetReceiveData becomes a handler of the event.
            m_EthernetDataReceivedEvent += new ModBusEthernetDataReceivedHandler(SubscriberFunction.OnNewModbusEthernetReceiveData);
        }

        //************************  Un-Subscribe to new data event   **************
        public void UnSubscribeFromComPortDataReceivedEvent(IModbusEthernetDataInterface SubscriberFunction)
        {
            // A new delegate for the same object and method compares equal to the one added, so
            // this removes it.
            m_EthernetDataReceivedEvent -= new ModBusEthernetDataReceivedHandler(SubscriberFunction.OnNewModbusEthernetReceiveData);

        }
        //************************   Send new data event   ************************
        public void SendNewModbusEthernetDataEvent()
        {
            // Handlers run synchronously on the connection thread, and reading resumes only after
            // they return.
            if (m_EthernetDataReceivedEvent != null)
            {
                m_EthernetDataReceivedEvent(this, m_NewModbusEthernetDataEventArgs);
            }
        }
    }


    /// <summary>
    /// Holds the latest received batch: a fixed 200-byte buffer plus the count of valid bytes.
    /// </summary>
    public class ModbusEthernetDataReceivedEventArgs : EventArgs
    {
        private byte[] m_ReceivedData = new byte[200];
        private UInt32 m_DataLength = 0;

        public ModbusEthernetDataReceivedEventArgs()
        {
        }

        /// <summary>
        /// The source array must not be longer than 200 bytes, or CopyTo throws. Bytes beyond
        /// Length are copied too and are not meaningful.
        /// </summary>
        public void SetNewReceivedData(ref byte[] NewData, UInt32 Length)
        {
            m_DataLength = Length;
            
            NewData.CopyTo(m_ReceivedData, 0);
            
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so its contents change when the next
        /// batch arrives.
        /// </summary>
        public byte[] GetNewDataReceived()
        {
            return m_ReceivedData;
        }

        /// <summary>
        /// Number of valid bytes at the start of the array returned by GetNewDataReceived.
        /// </summary>
        public UInt32 GetDataLength()
        {
            return m_DataLength;
        }
    }
}
