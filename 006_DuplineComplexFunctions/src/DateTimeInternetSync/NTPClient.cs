/*
 * Asks one time server for the current time with a single SNTP request and keeps the reply's
 * transmit timestamp as a UTC DateTime. Connect does the whole exchange and can also set the local
 * clock. LeapIndicator, Mode and Stratum read the raw reply bytes that Connect leaves in
 * m_NtpData. Failures in the DNS lookup, the socket, the timeout or the reply check are thrown to
 * the caller.
 */
using System;
using System.Net;
using System.Net.Sockets;
using SystemRealTimeSupport;

namespace DateTimeInternetSync
{
    /// <summary>
    /// SNTP client (RFC 4330): asks a time server for the time over UDP port 123 and, if asked,
    /// sets the controller's clock to it plus the configured time zone (Program.dateTimeFuse hours).
    /// </summary>
    public class NTPClient
    {
        private const int NtpPort = 123;
        /// <summary>
        /// Receive timeout in milliseconds; a server that doesn't answer within it makes Receive
        /// throw.
        /// </summary>
        private const int TimeOut = 5000;
        private readonly string m_TimeServer;
        private byte[] m_NtpData = new byte[48];

        public _LeapIndicator LeapIndicator { get { return (_LeapIndicator)(m_NtpData[0] >> 6); } }
        // _Mode counts from symmetric active (wire value 1)
        public _Mode Mode { get { int Wire = m_NtpData[0] & 0x07; return Wire >= 1 && Wire <= 5 ? (_Mode)(Wire - 1) : _Mode.Unknown; } }
        /// <summary>
        /// Any reported stratum above 3 is shown as 3, so a byte value of 5 gives 3.
        /// </summary>
        public _Stratum Stratum { get { return (_Stratum)Math.Min((int)m_NtpData[1], 3); } }
        public DateTime TransmitTimestamp { get; private set; }

        public NTPClient(string Host)
        {
            m_TimeServer = Host;
        }

        public void Connect(bool UpdateSystemTime)
        {
            // Only the first resolved address is asked.
            IPAddress[] Addresses = Dns.GetHostAddresses(m_TimeServer);
            IPEndPoint Server = new IPEndPoint(Addresses[0], NtpPort);
            using (UdpClient Client = new UdpClient(Server.AddressFamily))
            {
                Client.Client.ReceiveTimeout = TimeOut;
                Client.Connect(Server);
                Array.Clear(m_NtpData, 0, m_NtpData.Length);
                m_NtpData[0] = 0x1B; // no leap warning, version 3, client mode
                Client.Send(m_NtpData, m_NtpData.Length);
                IPEndPoint From = null;
                byte[] Reply = Client.Receive(ref From);
                // The reply replaces the request buffer, so the Mode check and the timestamp
                // fields below read the server's bytes.
                m_NtpData = Reply;
                if (Reply.Length < 48 || Mode != _Mode.Server)
                {
                    throw new Exception("Invalid SNTP reply from " + m_TimeServer);
                }
            }

            // Bytes 40 to 47 are the transmit timestamp: big-endian whole seconds since 1900, then
            // a 32-bit fraction of a second.
            ulong Seconds = ((ulong)m_NtpData[40] << 24) | ((ulong)m_NtpData[41] << 16) | ((ulong)m_NtpData[42] << 8) | m_NtpData[43];
            ulong Fraction = ((ulong)m_NtpData[44] << 24) | ((ulong)m_NtpData[45] << 16) | ((ulong)m_NtpData[46] << 8) | m_NtpData[47];
            // The fraction becomes milliseconds by multiplying by 1000 and shifting out 32 bits,
            // so 0x80000000 gives 500 ms.
            TransmitTimestamp = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)
                .AddSeconds(Seconds).AddMilliseconds((Fraction * 1000) >> 32);

            if (UpdateSystemTime)
            {
                // The clock is set to local time, which is UTC plus dateTimeFuse hours; a fuse of
                // 1 turns 11:00 UTC into 12:00.
                DateTime Local = TransmitTimestamp.AddHours(SmartHouseController.Program.dateTimeFuse);
                SYSTEMTIME NewTime = new SYSTEMTIME();
                NewTime.Year = (ushort)Local.Year;
                NewTime.Month = (ushort)Local.Month;
                // .NET numbers Sunday as 0, which is what the SYSTEMTIME field expects.
                NewTime.DayOfWeek = (ushort)Local.DayOfWeek;
                NewTime.Day = (ushort)Local.Day;
                NewTime.Hour = (ushort)Local.Hour;
                NewTime.Minute = (ushort)Local.Minute;
                NewTime.Second = (ushort)Local.Second;
                NewTime.Milliseconds = (ushort)Local.Millisecond;
                SystemRealTime.SetNewSystemTime(NewTime);
            }
        }

        public override string ToString()
        {
            return String.Format("Time server {0}: {1:yyyy-MM-dd HH:mm:ss} UTC, stratum {2}\r\n", m_TimeServer, TransmitTimestamp, Stratum);
        }
    }
}
