using System.Text;
using GsmComPortSupport;

namespace ComPortSupport
{
    /// <summary>
    /// The Modbus RTU serial port: the GSM modem's port connection on COM1, at the baud rate the
    /// config sets, with telegrams sent as bytes and received as Latin-1 text, the encoding
    /// HandleModbusProtocol turns them back into bytes with.
    /// </summary>
    class ComPortConnection : GsmComPortConnection
    {
        public ComPortConnection()
        {
            m_GsmComPortName = "COM1";
            m_GsmEncoding = Encoding.GetEncoding(28591);
        }

        public void SetComPortBaudRate(int BaudRate)
        {
            m_GsmBaudRate = BaudRate;
        }

        public void TransmitOnComport(byte[] Telegram)
        {
            try
            {
                if (m_GsmComPort.IsOpen)
                {
                    m_GsmComPort.Write(Telegram, 0, Telegram.Length);
                }
            }
            catch
            {
            }
        }

        public void SubscribeToComPortDataReceivedEvent(IComPortDataInterface SubscriberFunction)
        {
            m_GsmComPortDataReceivedEvent += new GsmComPortDataReceivedHandler(SubscriberFunction.OnNewComPortReceiveData);
        }

        public void UnSubscribeFromComPortDataReceivedEvent(IComPortDataInterface SubscriberFunction)
        {
            m_GsmComPortDataReceivedEvent -= new GsmComPortDataReceivedHandler(SubscriberFunction.OnNewComPortReceiveData);
        }
    }
}
