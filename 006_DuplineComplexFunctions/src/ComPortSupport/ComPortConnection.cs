using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace ComPortSupport
{
    /// <summary>
    /// The Modbus RTU serial port: the same connection as GsmComPortConnection, with its own port,
    /// a settable baud rate and telegrams sent as bytes.
    /// </summary>
    public class ComPortConnection
    {
        private SerialPort m_ComPort;
        private string m_ComPortName = "COM1";
        private int m_BaudRate = 19200;
        private Thread m_ComPortReceiveThread = null;

        public event ModBusComPortDataReceivedHandler m_ComPortDataReceivedEvent;
        public ComPortDataReceivedEventArgs m_NewComPortDataEventArgs = new ComPortDataReceivedEventArgs();

        public void SetComPortBaudRate(int BaudRate)
        {
            m_BaudRate = BaudRate;
        }

        public bool OpenComPort()
        {
            try
            {
                m_ComPort = new SerialPort(m_ComPortName, m_BaudRate, Parity.None, 8, StopBits.One);
                m_ComPort.Encoding = Encoding.Default;
                m_ComPort.Open();
                m_ComPortReceiveThread = new Thread(ComPortReceiveThread);
                m_ComPortReceiveThread.Name = "ModbusComPortReceiveThread";
                m_ComPortReceiveThread.Start();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void CloseComPort()
        {
            if (m_ComPortReceiveThread != null)
            {
                m_ComPortReceiveThread.Abort();
                m_ComPortReceiveThread = null;
            }
            if (m_ComPort != null)
            {
                m_ComPort.Close();
                m_ComPort = null;
            }
        }

        public void TransmitOnComport(byte[] Telegram)
        {
            try
            {
                if (m_ComPort != null && m_ComPort.IsOpen)
                {
                    m_ComPort.Write(Telegram, 0, Telegram.Length);
                }
            }
            catch
            {
            }
        }

        private void ComPortReceiveThread()
        {
            byte[] Buffer = new byte[256];
            while (m_ComPort != null && m_ComPort.IsOpen)
            {
                try
                {
                    int Count = m_ComPort.Read(Buffer, 0, Buffer.Length);
                    if (Count > 0)
                    {
                        m_NewComPortDataEventArgs.SetNewReceivedData(Encoding.Default.GetString(Buffer, 0, Count));
                        if (m_ComPortDataReceivedEvent != null)
                        {
                            m_ComPortDataReceivedEvent(this, m_NewComPortDataEventArgs);
                        }
                    }
                }
                catch (TimeoutException)
                {
                }
                catch
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void SubscribeToComPortDataReceivedEvent(IComPortDataInterface SubscriberFunction)
        {
            m_ComPortDataReceivedEvent += new ModBusComPortDataReceivedHandler(SubscriberFunction.OnNewComPortReceiveData);
        }

        public void UnSubscribeFromComPortDataReceivedEvent(IComPortDataInterface SubscriberFunction)
        {
            m_ComPortDataReceivedEvent -= new ModBusComPortDataReceivedHandler(SubscriberFunction.OnNewComPortReceiveData);
        }
    }

    public class ComPortDataReceivedEventArgs : EventArgs
    {
        private string m_ReceivedDataString = "";

        public void SetNewReceivedData(string NewDataString)
        {
            m_ReceivedDataString = NewDataString;
        }

        public string GetNewDataReceivedString()
        {
            return m_ReceivedDataString;
        }
    }
}
