/*
 * Runs a Modbus slave for up to four field buses, reached over a serial line (RTU frames with CRC)
 * or over TCP (frames behind a six-byte header). Serial bytes are gathered and cut into
 * CRC-checked telegrams, and Ethernet requests are unwrapped; both go into one queue with a flag
 * for where they came from. A worker thread matches each telegram's unit id to a bus and
 * dispatches on the function code. The handlers read or write bit-image arrays and global function
 * objects, then reply on the same channel. Live-data events refresh the images, and
 * SetReceivedModbusRegisters hands written values back to the bus handler, alternating between the
 * receive side and the transmit side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ComPortSupport;
using ComPortDataReceivedEventArgs = GsmComPortSupport.GsmComPortDataReceivedEventArgs;
using ModbusEthernet;
using DuplineBusHandling;
using System.Threading;
using DuplineBasicFunctions;
using SystemRealTimeSupport;


namespace ModBusProtocol
{
    /// <summary>
    /// Serves as the receiver of serial, Ethernet and live-data events and as the Modbus callback
    /// target. StartModbusInterface must run before any traffic, because it creates the ports, the
    /// subscriptions and the worker thread. StopModbusInterface undoes those steps only when setup
    /// found at least one bus id that is not zero.
    /// </summary>
    class HandleModbusProtocol : IComPortDataInterface, ILiveDataInterface, IModbusInterface, IModbusEthernetDataInterface
    {
        /// <summary>
        /// Function codes the framer and dispatcher accept. Five of them have a fixed 8-byte
        /// request: id, code, two address bytes, two count or value bytes, and two CRC bytes.
        /// PRESET_MULTI_REGS carries a variable data block.
        /// </summary>
        private const byte READ_OUTPUT_BIT = 0x01;
        private const byte READ_INPUT_BIT = 0x02;
        private const byte READ_MULTIPLE_REGS = 0x03;
        private const byte FORCE_SINGLE_OUTPUT = 0x05;
        private const byte PRESET_SINGLE_REG = 0x06;
        private const byte PRESET_MULTI_REGS = 0x10;

        /// <summary>
        /// Bit masks with the most significant bit first, so index 0 is 0x80. Index k selects bit k
        /// of a channel byte when channels are counted from the top bit. The arrays are combined
        /// with InvModbusChannelMask to flip bit order between bus images and Modbus data.
        /// </summary>
        private static byte[] ModbusChannelMask = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
        /// <summary>
        /// Bit masks with the least significant bit first, so index 0 is 0x01. Where a loop tests a
        /// data byte with one mask table and sets the other, the byte is stored bit-reversed. For
        /// example, data bit 0x80 becomes image bit 0x01.
        /// </summary>
        private static byte[] InvModbusChannelMask = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

        /// <summary>
        /// Receives live-data and Modbus-data subscriptions and the override calls made in
        /// SetReceivedModbusRegisters. It stays null when the constructor gets null.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler;

        //Modbus related members
        private bool m_ValidAddressForBus0Present = false;
        /// <summary>
        /// One flag per bus. A flag is set in ModBusSetup only when that bus's configured Modbus id
        /// is not zero, so id 0 disables a bus. Both the framer and the dispatcher match a first
        /// byte only against the ids of enabled buses.
        /// </summary>
        private bool m_ValidAddressForBus1Present = false;
        private bool m_ValidAddressForBus2Present = false;
        private bool m_ValidAddressForBus3Present = false;
        /// <summary>
        /// True once any bus has a non-zero id. It gates port creation and the worker thread in
        /// ModBusSetup, and all teardown in StopModbusInterface.
        /// </summary>
        private bool m_ModbusUsed = false;
        private bool m_ModbusEthernetUsed = false;
        /// <summary>
        /// Holds the telegram the worker thread is currently dispatching. It is replaced by each
        /// dequeued array. The clear routines swap in a fresh 200-byte array.
        /// </summary>
        private byte[] m_ReveivedTelegramBytes = new byte[200];
        private Thread HandleReceivedTlgrsThread = null;
        // Serial data comes as text of the port's encoding: Latin-1 gives each byte back unchanged
        // (Encoding.Default, UTF-8 under Mono on Linux, does not).
        System.Text.Encoding m_UNICODE = System.Text.Encoding.GetEncoding(28591);
        private bool m_Override_RX_Buffers = true;

        /// <summary>
        /// Per-bus input image: 64 bytes, 16 bytes per bus, 128 channels each. It is filled
        /// bit-reversed by HandleNewLiveDataEvent and read by the input-bit and 16–23 input-word
        /// handlers.
        /// </summary>
        private byte[] m_Modbus_BinaryRxData = new byte[64];
        /// <summary>
        /// Per-bus output image in the same 16-bytes-per-bus layout and bit order as the input
        /// image. It is read by the output-bit handler and by the 0–7 output-word registers.
        /// </summary>
        private byte[] m_Modbus_BinaryTxData = new byte[64];
        /// <summary>
        /// Output bits written by Modbus (single coils at 0x1500, registers at 0x1000) in the order
        /// sent to the bus handler. SetReceivedModbusRegisters passes these as receive overrides.
        /// m_InvModbusReceivedTxData keeps the same bits in the opposite order for read-back at
        /// registers 4096–4103.
        /// </summary>
        private byte[] m_ModbusReceivedTxData = new byte[64];
        private byte[] m_InvModbusReceivedTxData = new byte[64];
        /// <summary>
        /// Forced transmit bits written through registers 0x1010–0x1017. The non-inverted copy goes
        /// to ModbusOverrideTxData, and the inverted copy is read back through registers 4112–4119.
        /// </summary>
        private byte[] m_ModbusForcedTxData = new byte[64];
        private byte[] m_InvModbusForcedTxData = new byte[64];
        /// <summary>
        /// One-shot bit addresses, computed as bus×128 + channel or byte×8 + bit.
        /// SetReceivedModbusRegisters sets each one for a single receive override pass and then
        /// drains the queue.
        /// </summary>
        private Queue<UInt16> m_ModbusOnceTxDataQueue = new Queue<UInt16>();
        /// <summary>
        /// Forced master outputs from single-coil writes at 0x3100–0x317F. Each entry is keyed by
        /// bus and bit, and a newer write replaces an older entry with the same key.
        /// </summary>
        private List<MasterFx> m_ModbusMasterTxDataList = new List<MasterFx>();
        /// <summary>
        /// Per-bit force entries recorded by multi-register writes at 0x1010–0x1017. Entries whose
        /// State is false are removed after one transmit override pass. Entries whose State is true
        /// stay until they are overwritten or cleared.
        /// </summary>
        private List<MasterFx> m_ModbusMasterTxDataOnList = new List<MasterFx>();
        /// <summary>
        /// Complete telegrams waiting for the worker thread. Every enqueue pairs with an enqueue on
        /// m_TelegramFromEthernet under this queue's lock, so both queues stay in step. That
        /// pairing tells each reply which channel to use.
        /// </summary>
        private Queue<byte[]> m_ReceivedTlgrQueue = new Queue<byte[]>();
        private Queue<bool> m_TelegramFromEthernet = new Queue<bool>();
        /// <summary>
        /// The first six bytes of the most recent Ethernet request. SendTelegramResponse copies the
        /// first four back into the reply header. Only one slot exists, so a reply takes the header
        /// of whichever Ethernet request arrived last.
        /// </summary>
        private byte[] m_ModbusTlgrCount = new byte[6];
        /// <summary>
        /// Raw serial bytes not yet framed. OnNewComPortReceiveData appends to it and
        /// ExtractTelegramsFromComportData consumes it, both under a lock on the list.
        /// </summary>
        private List<byte> m_ReceivedComportBytes = new List<byte>();
        /// <summary>
        /// One-shot timer created on the first serial data. Each later arrival pushes it back, so
        /// ClearAllModbusRegisters runs only after main_ModbusComTimeOutTime milliseconds without
        /// serial input. Ethernet traffic does not touch the timer.
        /// </summary>
        private System.Threading.Timer m_ModbusTimeoutTimer = null;


        /// <summary>
        /// Only stores the bus handler. Ports, subscriptions and the worker thread are created
        /// later by StartModbusInterface.
        /// </summary>
        public HandleModbusProtocol(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        public void StartModbusInterface() { ModBusSetup(); }
        /// <summary>
        /// Tears down in this order: transport subscriptions and ports, then bus-handler
        /// subscriptions, then register images and queues, then the worker thread. Unsubscribing
        /// first keeps new telegrams from arriving while the state is cleared. Nothing is done when
        /// setup found no enabled bus.
        /// </summary>
        public void StopModbusInterface()
        {
            if (m_ModbusUsed)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingEthernet)
                {
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort.UnSubscribeFromComPortDataReceivedEvent(this);
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort.StopModbusEthernet();
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort = null;
                }

                if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingRS232)
                {
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.UnSubscribeFromComPortDataReceivedEvent(this);
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.CloseComPort();
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport = null;
                }

                // The subscriptions are dropped before the images are cleared, so a late live-data
                // event cannot refill the arrays that ClearAllModbusRegistersForNewConfig is
                // resetting.
                m_TheBusHandler.UnSubscribeFunctionsFromModbusDataEvent(this);
                m_TheBusHandler.UnSubscribeFunctionsFromLiveDataEvent(this);
                ClearAllModbusRegistersForNewConfig();
                m_ReceivedTlgrQueue.Clear();
                m_TelegramFromEthernet.Clear();
                // The thread loops forever with no exit condition, so it is aborted here and the
                // reference is dropped.
                if (HandleReceivedTlgrsThread != null)
                {
                    HandleReceivedTlgrsThread.Abort();
                    HandleReceivedTlgrsThread = null;
                }
            }
        }

        /// <summary>
        /// Does nothing unless Ethernet or RS232 is configured. A bus counts as enabled only when
        /// its id is not zero. If any bus is enabled, it opens the configured transports,
        /// subscribes to bus data, and starts the worker thread. Any exception is swallowed, so a
        /// failure partway through can leave some parts started and others not.
        /// </summary>
        private void ModBusSetup()
        {
            try
            {
                if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingEthernet || SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingRS232)
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus0 != 0)
                    {
                        m_ValidAddressForBus0Present = true;
                        m_ModbusUsed = true;
                    }

                    if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus1 != 0)
                    {
                        m_ValidAddressForBus1Present = true;
                        m_ModbusUsed = true;
                    }

                    if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus2 != 0)
                    {
                        m_ValidAddressForBus2Present = true;
                        m_ModbusUsed = true;
                    }

                    if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus3 != 0)
                    {
                        m_ValidAddressForBus3Present = true;
                        m_ModbusUsed = true;
                    }

                    // The ports and the worker thread exist only when at least one bus id is
                    // usable. With every id at 0, no port is opened even if a transport is
                    // selected.
                    if (m_ModbusUsed)
                    {
                        if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingEthernet)
                        {
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort = new ModbusEthernetConnection(SmartHouseController.GlobalApplicationConfigClass.main_ModbusPortNumber);
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort.SubscribeToModbusEthernetDataReceivedEvent(this);
                            m_ModbusEthernetUsed = SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetProtocol;
                        }

                        if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusUsingRS232)
                        {
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport = new ComPortConnection();
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.SetComPortBaudRate((int)SmartHouseController.GlobalApplicationConfigClass.main_ModbusBaudRate);
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.SubscribeToComPortDataReceivedEvent(this);
                            SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.OpenComPort();
                        }

                        m_TheBusHandler.SubscribeFunctionsToLiveDataEvent(this);
                        m_TheBusHandler.SubscribeFunctionsToModbusDataEvent(this);
                        // The worker drains m_ReceivedTlgrQueue for both transports, so it must be
                        // started after the subscriptions for either transport to get replies.
                        HandleReceivedTlgrsThread = new Thread(CreateTelegramsFromReceivedDataThread);
                        HandleReceivedTlgrsThread.Priority = ThreadPriority.Normal;
                        HandleReceivedTlgrsThread.Name = "Modbus Tlgr Thread";
                        HandleReceivedTlgrsThread.Start();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Serial receive handler. It restarts the silence timeout and converts the received text
        /// back to bytes with the Latin-1 encoding. It then appends the bytes to the serial buffer
        /// and tries to cut complete telegrams from it. Framing runs on the event's thread, while
        /// dispatch happens later on the worker thread.
        /// </summary>
        public void OnNewComPortReceiveData(object Sender, ComPortDataReceivedEventArgs Args)
        {
            // The period of -1 makes the timer fire once. Changing the due time on every arrival
            // means it fires only after a full timeout of silence.
            if (m_ModbusTimeoutTimer != null) 
            {
                m_ModbusTimeoutTimer.Change((long)SmartHouseController.GlobalApplicationConfigClass.main_ModbusComTimeOutTime, -1L);
            }
            else
            {
               m_ModbusTimeoutTimer = new System.Threading.Timer(new TimerCallback(ClearAllModbusRegisters), null, (long)SmartHouseController.GlobalApplicationConfigClass.main_ModbusComTimeOutTime, -1L);
            }

            byte[] NewBytes = m_UNICODE.GetBytes(Args.GetNewDataReceivedString());
            lock (m_ReceivedComportBytes)
            {
                foreach (byte b in NewBytes)
                {
                    m_ReceivedComportBytes.Add(b);
                }
            }

            // Framing is attempted after every chunk. Until at least 8 bytes are buffered the call
            // returns at once, and partial telegrams wait for the next chunk.
            ExtractTelegramsFromComportData();
        }

        /// <summary>
        /// Ethernet receive handler. The first six bytes form the TCP header (transaction id,
        /// protocol id and length), and the request follows from byte 6. For a 12-byte read
        /// request, Telegram is 8 bytes long: 6 request bytes are copied and the last two stay
        /// zero. The telegram is queued with the Ethernet flag and no CRC check.
        /// </summary>
        public void OnNewModbusEthernetReceiveData(object Sender, ModbusEthernetDataReceivedEventArgs Args)
        {
            // room for the CRC a serial telegram ends with: a reply drops its last two bytes (a write's reply is this telegram)
            byte[] Telegram = new byte[Args.GetDataLength() - 4]; 
            byte[] RawTlgr = Args.GetNewDataReceived();
            // The header is kept in a field so SendTelegramResponse can echo the transaction and
            // protocol ids in the reply.
            m_ModbusTlgrCount[0] = RawTlgr[0];
            m_ModbusTlgrCount[1] = RawTlgr[1];
            m_ModbusTlgrCount[2] = RawTlgr[2];
            m_ModbusTlgrCount[3] = RawTlgr[3];
            m_ModbusTlgrCount[4] = RawTlgr[4];
            m_ModbusTlgrCount[5] = RawTlgr[5];

            // Copies Length − 2 bytes, so the two trailing CRC slots stay zero. A response built
            // with AddModBusCrcToTelegram fills them. An echoed write request goes out with them
            // still zero.
            for (int i = 0; i < Telegram.Length - 2; i++) { Telegram[i] = RawTlgr[i + 6]; }
            lock (m_ReceivedTlgrQueue)
            {
                m_ReceivedTlgrQueue.Enqueue(Telegram);
                m_TelegramFromEthernet.Enqueue(true);
            }
        }

        /// <summary>
        /// A small state machine run under the buffer lock. State 0 drops leading bytes until the
        /// first byte equals an enabled bus id. State 1 checks the function code and cuts a
        /// telegram of the matching length. State 3 ends the loop. Valid telegrams go to the queue,
        /// and any CRC failure or exception empties the whole buffer.
        /// </summary>
        private void ExtractTelegramsFromComportData()
        {
            int state = 0;
            int clearedbyte_cnt = 0;
            // Fewer than 8 bytes can never hold the shortest accepted telegram, so nothing is done
            // until that many have arrived.
            if (m_ReceivedComportBytes.Count >= 8)
            {
                try
                {
                    byte[] TelebytesToWrite;
                    int ReceivedTlgrSize;

                    lock (m_ReceivedComportBytes)
                    {
                        while (state != 3)
                        {
                            switch (state)
                            {
                                case 0:
                                    while (state == 0)
                                    {
                                        if (m_ReceivedComportBytes.Count > 0)
                                        {
                                            // Only the ids of enabled buses count. A disabled bus
                                            // keeps its stored id, but its flag is false, so that
                                            // id does not match here.
                                            if ((m_ReceivedComportBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus0 && m_ValidAddressForBus0Present) ||
                                                 (m_ReceivedComportBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus1 && m_ValidAddressForBus1Present) ||
                                                 (m_ReceivedComportBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus2 && m_ValidAddressForBus2Present) ||
                                                 (m_ReceivedComportBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus3 && m_ValidAddressForBus3Present))
                                            {
                                                state = 1;
                                            }
                                            else
                                            {
                                                // After two unmatched leading bytes in one call, the
                                                // whole buffer is dropped rather than scanned
                                                // further. For example, with bytes 0x07 0x09 0x01 …
                                                // and bus id 1, the 0x07 and 0x09 are removed and
                                                // then everything else goes too.
                                                m_ReceivedComportBytes.RemoveAt(0);
                                                clearedbyte_cnt++;
                                                if (clearedbyte_cnt >= 2)
                                                {
                                                    m_ReceivedComportBytes.Clear();
                                                    clearedbyte_cnt = 0;
                                                }
                                            }
                                        }
                                        else { state = 3; }
                                    }
                                    break;

                                case 1:
                                    while (state == 1)
                                    {
                                        if (m_ReceivedComportBytes.Count > 1)
                                        {
                                            // For these five codes the request is always 8 bytes.
                                            // One telegram is taken per call and state moves to 3.
                                            // If fewer than 8 bytes remain, they stay buffered.
                                            if (m_ReceivedComportBytes[1] == READ_OUTPUT_BIT || m_ReceivedComportBytes[1] == READ_INPUT_BIT || m_ReceivedComportBytes[1] == READ_MULTIPLE_REGS ||
                                                m_ReceivedComportBytes[1] == FORCE_SINGLE_OUTPUT || m_ReceivedComportBytes[1] == PRESET_SINGLE_REG)
                                            {
                                                if (m_ReceivedComportBytes.Count >= 8)
                                                {
                                                    TelebytesToWrite = new byte[8];
                                                    m_ReceivedComportBytes.CopyTo(0, TelebytesToWrite, 0, 8);
                                                    lock (m_ReceivedTlgrQueue)
                                                    {
                                                        // The CRC is checked while the queue lock is held,
                                                        // so a valid telegram and its source flag enter
                                                        // their queues together. A bad CRC discards the
                                                        // entire serial buffer, not only these 8 bytes.
                                                        if (CheckCrcInReceivedTelegram(TelebytesToWrite)) //valid tlgr
                                                        {
                                                            m_ReceivedTlgrQueue.Enqueue(TelebytesToWrite);
                                                            m_TelegramFromEthernet.Enqueue(false);
                                                            m_ReceivedComportBytes.RemoveRange(0, 8);
                                                        }
                                                        else { m_ReceivedComportBytes.Clear(); }
                                                    }
                                                }
                                                state = 3;
                                            }
                                            else if (m_ReceivedComportBytes[1] == PRESET_MULTI_REGS)
                                            {
                                                // A write-multiple request is 7 header bytes, plus
                                                // the byte count held in byte 6, plus 2 CRC bytes.
                                                // For example, writing 2 registers gives a byte
                                                // count of 4 and 9 + 4 = 13 bytes. The code waits
                                                // for at least 11 bytes before reading byte 6.
                                                ReceivedTlgrSize = 9;
                                                if (m_ReceivedComportBytes.Count >= 11)
                                                {
                                                    // After a telegram is taken here, state stays 1 and
                                                    // the loop reads the function code of whatever
                                                    // follows. It does not go back through the address
                                                    // check in state 0.
                                                    ReceivedTlgrSize += m_ReceivedComportBytes[6];
                                                    if (m_ReceivedComportBytes.Count >= ReceivedTlgrSize)
                                                    {
                                                        TelebytesToWrite = new byte[ReceivedTlgrSize];
                                                        m_ReceivedComportBytes.CopyTo(0, TelebytesToWrite, 0, ReceivedTlgrSize);
                                                        lock (m_ReceivedTlgrQueue)
                                                        {
                                                            if (CheckCrcInReceivedTelegram(TelebytesToWrite)) //valid tlgr
                                                            {
                                                                m_ReceivedTlgrQueue.Enqueue(TelebytesToWrite);
                                                                m_TelegramFromEthernet.Enqueue(false);
                                                                m_ReceivedComportBytes.RemoveRange(0, ReceivedTlgrSize);
                                                            }
                                                            else { m_ReceivedComportBytes.Clear(); }
                                                        }
                                                    }
                                                    else { state = 3; }
                                                }
                                                else { state = 3; }
                                            }
                                            else 
                                            {
                                                // An unsupported function code drops the id byte and
                                                // the code byte. The rest is left for state 0 on the
                                                // next call, which resynchronises on an id byte.
                                                m_ReceivedComportBytes.RemoveAt(1);
                                                m_ReceivedComportBytes.RemoveAt(0);
                                                state = 3;
                                            }
                                        }
                                        else { state = 3; }
                                    }
                                    break;

                                default: state = 3; break;
                            }

                            // Sleeps once per pass of the state loop while the buffer lock is
                            // held, so the receive handler waits for the lock during framing.
                            Thread.Sleep(1);
                        }
                    } 
                }
                catch { m_ReceivedComportBytes.Clear(); }
            } 
        }

        /// <summary>
        /// Sends a finished reply on the channel its request came from. Serial replies go out as
        /// they are, including the CRC. Ethernet replies get a six-byte header in front. A missing
        /// port drops the reply without error.
        /// </summary>
        private void SendTelegramResponse(byte[] TlgrToSend, bool FromEthernet)
        {
            if (FromEthernet)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort != null)
                {
                    // Header bytes 0–3 echo the stored transaction and protocol ids. Bytes 4–5
                    // carry the length big-endian, counted without the two trailing CRC bytes. The
                    // CRC bytes still follow in the buffer. For example, an 8-byte reply gives
                    // length 6 and a 14-byte frame.
                    byte[] Tlgr = new byte[TlgrToSend.Length + 6];
                    int TlgrLength = TlgrToSend.Length - 2;
                    Tlgr[0] = m_ModbusTlgrCount[0];
                    Tlgr[1] = m_ModbusTlgrCount[1];
                    Tlgr[2] = m_ModbusTlgrCount[2];
                    Tlgr[3] = m_ModbusTlgrCount[3];
                    Tlgr[4] = (byte)((TlgrLength & 0xFF00) >> 8);
                    Tlgr[5] = (byte)(TlgrLength & 0x00FF);
                    for (int i = 6; i < Tlgr.Length; i++) {Tlgr[i] = TlgrToSend[i - 6];}
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusEthernetPort.TransmitOnEthernet(Tlgr);
                }
            }
            else
            {
                if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport != null)
                {
                    SmartHouseController.GlobalApplicationConfigClass.main_ModbusComport.TransmitOnComport(TlgrToSend);
                }
            }
        }

        /// <summary>
        /// Worker loop. Every millisecond it takes at most one telegram and its source flag. The
        /// bus is picked from the first byte, then the handler from the second byte. Exceptions are
        /// swallowed so the loop keeps running until the thread is aborted.
        /// </summary>
        private void CreateTelegramsFromReceivedDataThread()
        {
            bool FromEthernet = false;
            // The value 4 marks a telegram whose id matches no enabled bus; such telegrams are
            // dropped without reply. The buses are tested in order 0 to 3, so when two enabled
            // buses share an id, the lower bus number wins.
            byte BusNumber = 4;
            while (true)
            {
                try
                {
                    // The count is read without the lock only as a quick check. The dequeue below
                    // takes the lock, so both queues shift together.
                    if (m_ReceivedTlgrQueue.Count != 0)
                    {
                        lock (m_ReceivedTlgrQueue) // the receive handlers fill both queues under this lock
                        {
                            m_ReveivedTelegramBytes = m_ReceivedTlgrQueue.Dequeue();
                            FromEthernet = m_TelegramFromEthernet.Dequeue();
                        }
                        BusNumber = 4;
                        if (m_ValidAddressForBus0Present && m_ReveivedTelegramBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus0) { BusNumber = 0; }
                        else if (m_ValidAddressForBus1Present && m_ReveivedTelegramBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus1) { BusNumber = 1; }
                        else if (m_ValidAddressForBus2Present && m_ReveivedTelegramBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus2) { BusNumber = 2; }
                        else if (m_ValidAddressForBus3Present && m_ReveivedTelegramBytes[0] == SmartHouseController.GlobalApplicationConfigClass.main_ModbusIdBus3) { BusNumber = 3; }

                        if (BusNumber != 4)
                        {
                            if (m_ReveivedTelegramBytes[1] == READ_OUTPUT_BIT) { CreateReadOutputBitResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                            else if (m_ReveivedTelegramBytes[1] == READ_INPUT_BIT) { CreateReadInputBitResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                            else if (m_ReveivedTelegramBytes[1] == READ_MULTIPLE_REGS) { CreateReadRegistersResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                            else if (m_ReveivedTelegramBytes[1] == FORCE_SINGLE_OUTPUT) { CreateForceSingleOutputResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                            else if (m_ReveivedTelegramBytes[1] == PRESET_SINGLE_REG) { CreatePresetSingleRegResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                            else if (m_ReveivedTelegramBytes[1] == PRESET_MULTI_REGS) { CreatePresetMultipleRegsResponse(BusNumber, m_ReveivedTelegramBytes, FromEthernet); }
                        }
                    }
                }
                catch { }

                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Answers a read of one output bit from the bus output image. It answers with one bit
        /// whatever count was asked for. If byte 2 is 0xFF, bytes 3–4 name a function and byte 5
        /// one of its virtual outputs instead. The reply is 6 bytes: id, code, byte count 1, value
        /// 0 or 1, and CRC.
        /// </summary>
        private void CreateReadOutputBitResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            bool ValidResponse = false;
            UInt16 StartBitAdr = 0;
            UInt16 NoOfBits = 0;
            byte BitInByte = 0;
            byte ByteNr = 0;
            byte[] ResponseTlgr = new byte[6];
            try
            {
                //Get telegram data
                StartBitAdr = TlgrReceived[2];
                StartBitAdr <<= 8;
                StartBitAdr |= TlgrReceived[3];
                NoOfBits = TlgrReceived[4];
                NoOfBits <<= 8;
                NoOfBits |= TlgrReceived[5];

                // A high address byte of 0xFF switches from bus bit addressing to addressing a
                // function object by id.
                if (TlgrReceived[2] != 0xFF) //if global polling adr. receipt nothing special
                {
                    //Create response telegram
                    ResponseTlgr[0] = TlgrReceived[0];
                    ResponseTlgr[1] = TlgrReceived[1];
                    ResponseTlgr[2] = 0x01;
                    // Output bits start at address 1280, with 8 per byte and 16 bytes per bus. For
                    // example, address 1290 on bus 1 gives offset 10, byte 1 + 16 = 17 and bit 2.
                    // The bit is tested with mask 0x04, because the image holds bits
                    // least-significant-first.
                    BitInByte = (byte)((StartBitAdr - 1280) % 8);
                    ByteNr = (byte)(((StartBitAdr - 1280) >> 3) + (BusNumber * 16));
                    if ((m_Modbus_BinaryTxData[ByteNr] & InvModbusChannelMask[BitInByte]) == InvModbusChannelMask[BitInByte]) { ResponseTlgr[3] = 0x01; }
                    else { ResponseTlgr[3] = 0x00; }
                    ValidResponse = true;
                }
                else
                {
                    UInt32 FunctionId = 0;
                    //Create response telegram
                    FunctionId = TlgrReceived[3];
                    FunctionId <<= 8;
                    FunctionId |= TlgrReceived[4];
                    ResponseTlgr[0] = TlgrReceived[0];
                    ResponseTlgr[1] = TlgrReceived[1];
                    ResponseTlgr[2] = 0x01;
                    // Bytes 3 and 4 form the function id, and byte 5 selects the output on that
                    // function. Any exception from this lookup is swallowed by the catch below,
                    // and no reply is sent.
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].GetFunctionVirtualOutput(TlgrReceived[5])) { ResponseTlgr[3] = 0x01; }
                    else { ResponseTlgr[3] = 0x00; }
                    ValidResponse = true;
                }

                if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); }
            }
            catch { }
        }

        /// <summary>
        /// Answers a read of one input bit from the bus input image when byte 2 is not 0xFF. Only a
        /// count of exactly 1 and addresses 1536–1663 (128 bits per bus) get a reply. If byte 2 is
        /// 0xFF, a 32-bit function value is returned instead.
        /// </summary>
        private void CreateReadInputBitResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            bool ValidResponse = false;
            UInt16 StartBitAdr = 0;
            UInt16 NoOfBits = 0;
            byte BitInByte = 0;
            byte ByteNr = 0;
            try
            {
                //Get telegram data
                StartBitAdr = TlgrReceived[2];
                StartBitAdr <<= 8;
                StartBitAdr |= TlgrReceived[3];
                NoOfBits = TlgrReceived[4];
                NoOfBits <<= 8;
                NoOfBits |= TlgrReceived[5];

                if (TlgrReceived[2] != 0xFF) //if global polling adr. receipt nothing special
                {
                    if (NoOfBits == 0x01)
                    {
                        //Create response telegram
                        byte[] ResponseTlgr = new byte[6];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = 0x01;
                        if (StartBitAdr >= 1536 && StartBitAdr <= 1663)
                        {
                            // This uses the same byte and bit layout as the output read, offset
                            // from 1536. For example, address 1545 on bus 0 gives byte 1, bit 1
                            // and mask 0x02.
                            BitInByte = (byte)((StartBitAdr - 1536) % 8);
                            ByteNr = (byte)(((StartBitAdr - 1536) >> 3) + (BusNumber * 16));
                            if ((m_Modbus_BinaryRxData[ByteNr] & InvModbusChannelMask[BitInByte]) == InvModbusChannelMask[BitInByte]) { ResponseTlgr[3] = 0x01; }
                            else { ResponseTlgr[3] = 0x00; }
                            ValidResponse = true;
                        }

                        if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); }
                    }
                }
                else
                {
                    // The function-value reply is 9 bytes: id, code, byte count 4, the value most
                    // significant byte first, and CRC. Byte 5 of the request selects which value
                    // GetFunctionValues returns.
                    UInt32 FunctionId = 0;
                    int FunctionValue = 0;

                    //Create response telegram
                    byte[] ResponseTlgr = new byte[9];
                    FunctionId = TlgrReceived[3];
                    FunctionId <<= 8;
                    FunctionId |= TlgrReceived[4];
                    ResponseTlgr[0] = TlgrReceived[0];
                    ResponseTlgr[1] = TlgrReceived[1];
                    ResponseTlgr[2] = 0x04;
                    FunctionValue = SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].GetFunctionValues(TlgrReceived[5]);
                    ResponseTlgr[3] = (byte)((FunctionValue >> 24) & 0xFF);
                    ResponseTlgr[4] = (byte)((FunctionValue >> 16) & 0xFF);
                    ResponseTlgr[5] = (byte)((FunctionValue >> 8) & 0xFF);
                    ResponseTlgr[6] = (byte)(FunctionValue & 0xFF);
                    SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                }
            }
            catch { }
        }

        /// <summary>
        /// Answers read-holding-registers requests. It selects one of several address windows: bus
        /// word images, analog values, written-output read-back, the clock, analog limits, timer
        /// delays and watch schedules. A byte 2 of 0xFF selects a function parameter. Each reply is
        /// id, code, byte count, data and CRC, and has NoOfRegs×2 + 5 bytes. A window whose checks
        /// fail sends nothing.
        /// </summary>
        private void CreateReadRegistersResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            UInt16 NoOfRegs = 0;
            UInt16 StartRegAdr = 0;
            int TelegramSize = 0;
            try
            {
                //Get telegram data
                NoOfRegs = TlgrReceived[4];
                NoOfRegs <<= 8;
                NoOfRegs |= TlgrReceived[5];
                // A 0xFF high byte is turned into the special address 0xFF, which only the last
                // branch handles.
                if (TlgrReceived[2] != 0xFF) //if global polling adr. receipt nothing special
                {
                    StartRegAdr = TlgrReceived[2];
                    StartRegAdr <<= 8;
                    StartRegAdr |= TlgrReceived[3];
                }
                else { StartRegAdr = 0xFF; }

                // Registers 0–7 are 16-bit words of the bus output image, 8 words per bus. The
                // window must not be crossed, so start + count ≤ 8.
                if (StartRegAdr >= 0 && StartRegAdr <= 7) //Outputs 16bit
                {
                    if ((StartRegAdr + NoOfRegs) <= 8)
                    {
                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;
                        TelegramSize = 3;
                        for (int i = 0; i < NoOfRegs / 2; i++)
                        {
                            // Register n sends byte 2n+1 first and byte 2n second. For example,
                            // register 2 on bus 1 sends image bytes 21 and then 20.
                            int BinDataPtr = ((StartRegAdr * 2) + 1) + (i * 2) + (BusNumber * 16);
                            int BinDataPtr2 = ((StartRegAdr * 2) + (i * 2)) + (BusNumber * 16);
                            ResponseTlgr[TelegramSize++] = m_Modbus_BinaryTxData[BinDataPtr];
                            ResponseTlgr[TelegramSize++] = m_Modbus_BinaryTxData[BinDataPtr2];
                        }
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                    }
                }
                else if (StartRegAdr >= 16 && StartRegAdr <= 23) //Inputs 16 bit
                {
                    // Registers 16–23 use the same word layout as 0–7, but read the input image.
                    StartRegAdr -= 16;
                    if ((StartRegAdr + NoOfRegs) <= 8)
                    {
                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;
                        TelegramSize = 3;
                        for (int i = 0; i < NoOfRegs / 2; i++)
                        {
                            int BinDataPtr = ((StartRegAdr * 2) + 1) + (i * 2) + (BusNumber * 16);
                            int BinDataPtr2 = ((StartRegAdr * 2) + (i * 2)) + (BusNumber * 16);
                            ResponseTlgr[TelegramSize++] = m_Modbus_BinaryRxData[BinDataPtr];
                            ResponseTlgr[TelegramSize++] = m_Modbus_BinaryRxData[BinDataPtr2];
                        }
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                    }
                }
                else if (StartRegAdr >= 256 && StartRegAdr <= 383) //Input values
                {
                    // Registers 256–383 give one analog value per input channel, 128 per bus. Each
                    // request may read 1–32 registers and must stay inside the window.
                    if (((StartRegAdr + NoOfRegs) <= (256 + 128)) && (NoOfRegs > 0) && (NoOfRegs <= 32))
                    {
                        StartRegAdr -= 256;
                        UInt16 TempDataValue = 0;

                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;

                        StartRegAdr += (UInt16)(BusNumber * 128);
                        // The loop index moves by two per pass, once inside the body and once in
                        // the for header, so each pass writes one big-endian register. A channel
                        // whose sensor is reported lost reads as 0xFFFF.
                        for (int i = 3; i < (NoOfRegs + 3); i++)
                        {
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[(UInt32)StartRegAdr].AnalinkSensorLost())
                            {
                                ResponseTlgr[i++] = 0xFF;
                                ResponseTlgr[i] = 0xFF;
                            }
                            else
                            {
                                TempDataValue = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[(UInt32)StartRegAdr].GetCurrentChannelAnalinkValue();
                                ResponseTlgr[i++] = (byte)((TempDataValue >> 8) & 0xFF);
                                ResponseTlgr[i] = (byte)(TempDataValue & 0xFF);
                            }
                            StartRegAdr++;
                        }
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                    }
                }
                else if (StartRegAdr >= 4096 && StartRegAdr <= 4103)
                {
                    // Registers 4096–4103 read back the outputs written through Modbus from the
                    // inverted copy. An odd offset is raised by one before use.
                    StartRegAdr -= 4096;
                    if ((StartRegAdr + NoOfRegs) <= 8)
                    {
                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;
                        if ((StartRegAdr % 2) == 1) { StartRegAdr++; }
                        StartRegAdr += (UInt16)(BusNumber * 16);
                        // The byte index rises by one for every response byte, and odd and even
                        // positions reach one ahead and one behind. For example, start 4096 on bus
                        // 0 gives index 0: position 3 takes byte 1, and position 4 takes byte 0.
                        for (int i = 3; i < (NoOfRegs + 3); i++)
                        {
                            if ((i % 2) == 1) { ResponseTlgr[i] = m_InvModbusReceivedTxData[StartRegAdr + 1]; }
                            else { ResponseTlgr[i] = m_InvModbusReceivedTxData[StartRegAdr - 1]; }
                            StartRegAdr++;
                        }
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                    }
                }
                else if (StartRegAdr >= 4112 && StartRegAdr <= 4119)
                {
                    // Registers 4112–4119 do the same as 4096–4103, but for the forced transmit
                    // bits.
                    StartRegAdr -= 4112;
                    if ((StartRegAdr + NoOfRegs) <= 8)
                    {
                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;
                        if ((StartRegAdr % 2) == 1) { StartRegAdr++; }
                        StartRegAdr += (UInt16)(BusNumber * 16);
                        for (int i = 3; i < (NoOfRegs + 3); i++)
                        {
                            if ((i % 2) == 1) { ResponseTlgr[i] = m_InvModbusForcedTxData[StartRegAdr + 1]; }
                            else { ResponseTlgr[i] = m_InvModbusForcedTxData[StartRegAdr - 1]; }
                            StartRegAdr++;
                        }
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); 
                    }
                }
                //Get time
                else if (StartRegAdr >= 8208 && StartRegAdr <= 8211)
                {
                    // Reading the clock must ask for exactly 4 registers, which is 8 bytes. The
                    // order is hour, minute, second, day of week, month, day, and two bytes of
                    // year, each written as BCD.
                    if (NoOfRegs == 4)
                    {
                        UInt16 TimeDigit = 0;
                        byte TimeDigitBcd = 0;
                        SYSTEMTIME TimeStruct = SystemRealTime.GetCurrentSystemTime();
                        NoOfRegs *= 2;
                        byte[] ResponseTlgr = new byte[NoOfRegs + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)NoOfRegs;

                        // BCD split: tens go to the high nibble and units to the low nibble. For
                        // example, hour 13 gives 1 and 3, which is 0x13.
                        TimeDigit = TimeStruct.Hour;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[3] = TimeDigitBcd;
                        ResponseTlgr[3] <<= 4;
                        ResponseTlgr[3] |= (byte)(TimeDigit & 0x000F);

                        TimeDigit = TimeStruct.Minute;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[4] = TimeDigitBcd;
                        ResponseTlgr[4] <<= 4;
                        ResponseTlgr[4] |= (byte)(TimeDigit & 0x000F);

                        TimeDigit = TimeStruct.Second;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[5] = TimeDigitBcd;
                        ResponseTlgr[5] <<= 4;
                        ResponseTlgr[5] |= (byte)(TimeDigit & 0x000F);

                        TimeDigit = TimeStruct.DayOfWeek;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[6] = TimeDigitBcd;
                        ResponseTlgr[6] <<= 4;
                        ResponseTlgr[6] |= (byte)(TimeDigit & 0x000F);

                        TimeDigit = TimeStruct.Month;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[7] = TimeDigitBcd;
                        ResponseTlgr[7] <<= 4;
                        ResponseTlgr[7] |= (byte)(TimeDigit & 0x000F);

                        TimeDigit = TimeStruct.Day;
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[8] = TimeDigitBcd;
                        ResponseTlgr[8] <<= 4;
                        ResponseTlgr[8] |= (byte)(TimeDigit & 0x000F);

                        // The year takes two bytes. Byte 9 holds the thousands and hundreds
                        // digits, and byte 10 holds the tens and units digits.
                        TimeDigit = TimeStruct.Year;
                        TimeDigitBcd = (byte)(TimeDigit / 1000);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 1000);
                        ResponseTlgr[9] = TimeDigitBcd;
                        ResponseTlgr[9] <<= 4;
                        TimeDigitBcd = (byte)(TimeDigit / 100);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 100);
                        ResponseTlgr[9] |= (byte)(TimeDigitBcd & 0x000F);
                        TimeDigitBcd = (byte)(TimeDigit / 10);
                        TimeDigit -= (UInt16)(TimeDigitBcd * 10);
                        ResponseTlgr[10] = TimeDigitBcd;
                        ResponseTlgr[10] <<= 4;
                        ResponseTlgr[10] |= (byte)(TimeDigit & 0x000F);
                        SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); 
                    }
                }
                else if (StartRegAdr >= 16384 && StartRegAdr <= 16895)
                {
                    // Registers 16384–16895 hold four analog-temperature limits per input channel:
                    // day low, day high, night low and night high. Each limit is sent as a 16-bit
                    // value with a zero high byte. Up to 64 registers can be read.
                    UInt32 TempFunctionId = 0;
                    UInt16 TempVal = 0;
                    UInt16 TempAdr = 0;
                    bool TempValidData = false;
                    TelegramSize = (NoOfRegs * 2);

                    if ((TelegramSize <= 128) && ((StartRegAdr + NoOfRegs) <= (16384 + 512)))
                    {
                        AnalinkTemperature TempFx;
                        byte[] ResponseTlgr = new byte[TelegramSize + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)TelegramSize;
                        TelegramSize = 0;

                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            // Register to channel: offset / 4 plus bus×128 gives the channel, and
                            // offset % 4 picks the limit. For example, register 16389 on bus 0
                            // gives offset 5, channel 1 and the day-high limit.
                            TempAdr = (UInt16)(StartRegAdr + i - 0x4000);
                            TempVal = (UInt16)(TempAdr % 4);
                            TempAdr /= 4;
                            TempAdr += (UInt16)(BusNumber * 128);
                            {
                                // If the first channel has no analog function, nothing is sent. A
                                // later channel without one leaves zeros in its slot, and the rest
                                // are still sent.
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAdr].AnalinkUsedByFunction)
                                {
                                    TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAdr].AnalinkUsedByFxId;
                                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is AnalinkTemperature)
                                    {
                                        TempFx = (AnalinkTemperature)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];

                                        if (TempVal == 0)
                                        {
                                            ResponseTlgr[3 + TelegramSize] = 0x00;
                                            ResponseTlgr[4 + TelegramSize] = (byte)TempFx.GetDayLowLimitValue();
                                        }
                                        else if (TempVal == 1)
                                        {
                                            ResponseTlgr[3 + TelegramSize] = 0x00;
                                            ResponseTlgr[4 + TelegramSize] = (byte)TempFx.GetDayHighLimitValue();
                                        }
                                        else if (TempVal == 2)
                                        {
                                            ResponseTlgr[3 + TelegramSize] = 0x00;
                                            ResponseTlgr[4 + TelegramSize] = (byte)TempFx.GetNightLowLimitValue();
                                        }
                                        else if (TempVal == 3)
                                        {
                                            ResponseTlgr[3 + TelegramSize] = 0x00;
                                            ResponseTlgr[4 + TelegramSize] = (byte)TempFx.GetNightHighLimitValue();
                                        }
                                    }

                                    // Marked valid even when the function is not an
                                    // AnalinkTemperature. In that case the slot keeps zeros.
                                    TempValidData = true;
                                }
                                else if (i == 0) { TempValidData = false; break; }
                            }

                            TelegramSize += 2;
                        }

                        if (TempValidData) { SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); }
                    }
                }
                else if (StartRegAdr >= 16896 && StartRegAdr <= 17407)
                {
                    // Registers 16896–17407 give four values per output channel with a timer. They
                    // are an on-delay flag, the on delay, an off-delay flag and the off delay.
                    TelegramSize = (NoOfRegs * 2);
                    if ((TelegramSize <= 128) && ((StartRegAdr + NoOfRegs) <= (16896 + 512)))
                    {
                        int TelegramSize2;
                        UInt32 TempFunctionId = 0;
                        UInt16 TempVal = 0;
                        UInt32 TempTimerVal = 0;
                        UInt16 TempAdr = 0;
                        bool TempValidData = false;

                        byte[] ResponseTlgr = new byte[TelegramSize + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)TelegramSize;
                        TelegramSize2 = 0;

                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            TempAdr = (UInt16)(StartRegAdr + i - 0x4200);
                            TempVal = (UInt16)(TempAdr % 4);
                            TempAdr /= 4;
                            TempAdr += (UInt16)(BusNumber * 128);
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].TimerEnabledOnThisChannel)
                            {
                                TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].TimerUsedByFxId;
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is TimerFx)
                                {
                                    TimerFx TempFx = (TimerFx)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];

                                    // A flag of 1 means the matching delay is above 0xFFFF and is
                                    // sent divided by 60. For example, an on delay of 90000 gives
                                    // flag 1 and value 1500. A delay of 300 gives flag 0 and value
                                    // 300.
                                    if ((TempVal % 4) == 0)
                                    {
                                        TempTimerVal = TempFx.GetOnDelay();
                                        if (TempTimerVal <= 0xFFFF)
                                        {
                                            ResponseTlgr[3 + TelegramSize2] = 0x00;
                                            ResponseTlgr[4 + TelegramSize2] = 0x00;
                                        }
                                        else
                                        {
                                            ResponseTlgr[3 + TelegramSize2] = 0x00;
                                            ResponseTlgr[4 + TelegramSize2] = 0x01;
                                        }
                                    }
                                    else if ((TempVal % 4) == 1)
                                    {
                                        TempTimerVal = TempFx.GetOnDelay();
                                        if (TempTimerVal > 0xFFFF) { TempTimerVal /= 60; }
                                        ResponseTlgr[3 + TelegramSize2] = (byte)((TempTimerVal & 0xFF00) >> 8);
                                        ResponseTlgr[4 + TelegramSize2] = (byte)(TempTimerVal & 0x00FF);
                                    }
                                    else if ((TempVal % 4) == 2)
                                    {
                                        TempTimerVal = TempFx.GetOffDelay();
                                        if (TempTimerVal <= 0xFFFF)
                                        {
                                            ResponseTlgr[3 + TelegramSize2] = 0x00;
                                            ResponseTlgr[4 + TelegramSize2] = 0x00;
                                        }
                                        else
                                        {
                                            ResponseTlgr[3 + TelegramSize2] = 0x00;
                                            ResponseTlgr[4 + TelegramSize2] = 0x01;
                                        }
                                    }
                                    else if ((TempVal % 4) == 3)
                                    {
                                        TempTimerVal = TempFx.GetOffDelay();
                                        if (TempTimerVal > 0xFFFF) { TempTimerVal /= 60; }
                                        ResponseTlgr[3 + TelegramSize2] = (byte)((TempTimerVal & 0xFF00) >> 8);
                                        ResponseTlgr[4 + TelegramSize2] = (byte)(TempTimerVal & 0x00FF);
                                    }
                                }

                                // Channels without a timer leave zeros, and no first-channel early
                                // exit exists here. The reply is sent if any requested channel has
                                // a timer.
                                TempValidData = true;
                            }

                            TelegramSize2 += 2;
                        }

                        if (TempValidData) { SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); }
                    }
                }
                else if (StartRegAdr >= 24576 && StartRegAdr <= 26623)
                {
                    // Registers 24576–26623 give 16 registers per output channel with a real-time
                    // watch. They form four groups of four: on time, off time, day of week, and a
                    // register that is always zero. At most 32 registers can be read.
                    if (NoOfRegs <= 32)
                    {
                        UInt32 TempFunctionId = 0;
                        UInt16 TempVal = 0;
                        UInt16 TempAdr = 0;
                        UInt16 TempTimeVal = 0;
                        byte TempGroup = 0;
                        bool TempValidData = false;

                        TelegramSize = (NoOfRegs * 2);
                        byte[] ResponseTlgr = new byte[TelegramSize + 5];
                        ResponseTlgr[0] = TlgrReceived[0];
                        ResponseTlgr[1] = TlgrReceived[1];
                        ResponseTlgr[2] = (byte)TelegramSize;
                        TelegramSize = 0;

                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            // Offset / 16 plus bus×128 gives the channel, offset % 16 the slot,
                            // and slot / 4 the group. For example, offset 21 gives channel 1, slot
                            // 5, group 1 and the off time.
                            TempAdr = (UInt16)(StartRegAdr + i - 0x6000);
                            TempVal = (UInt16)(TempAdr % 16);
                            TempAdr /= 16;
                            TempAdr += (UInt16)(BusNumber * 128);
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].RealTimeEnabledOnThisChannel)
                            {
                                TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].RealTimeUsedByFxId;
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is Watch)
                                {
                                    Watch TempFx = (Watch)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];
                                    TempGroup = (byte)(TempVal / 4);

                                    if ((TempVal % 4) == 0)
                                    {
                                        TempTimeVal = TempFx.ModGetNormalOnTimeHour(TempGroup);
                                        // Time registers carry the hour in the high byte and the
                                        // minute in the low byte, both BCD. An unset hour (0xFFFF)
                                        // is sent as 0xFF, and an unset minute is sent as 0x00.
                                        if (TempTimeVal != 0xFFFF) { ResponseTlgr[3 + TelegramSize] = ConvertToBcdByte(TempTimeVal); }
                                        else { ResponseTlgr[3 + TelegramSize] = 0xFF; }
                                        TempTimeVal = TempFx.ModGetNormalOnTimeMinute(TempGroup);
                                        if (TempTimeVal != 0xFFFF) { ResponseTlgr[4 + TelegramSize] = ConvertToBcdByte(TempTimeVal); }
                                        else { ResponseTlgr[4 + TelegramSize] = 0x00; }
                                    }
                                    else if ((TempVal % 4) == 1)
                                    {
                                        TempTimeVal = TempFx.ModGetNormalOffTimeHour(TempGroup);
                                        if (TempTimeVal != 0xFFFF) { ResponseTlgr[3 + TelegramSize] = ConvertToBcdByte(TempTimeVal); }
                                        else { ResponseTlgr[3 + TelegramSize] = 0xFF; }
                                        TempTimeVal = TempFx.ModGetNormalOffTimeMinute(TempGroup);
                                        if (TempTimeVal != 0xFFFF) { ResponseTlgr[4 + TelegramSize] = ConvertToBcdByte(TempTimeVal); }
                                        else { ResponseTlgr[4 + TelegramSize] = 0x00; }
                                    }
                                    else if ((TempVal % 4) == 2)
                                    {
                                        ResponseTlgr[3 + TelegramSize] = 0x00;
                                        ResponseTlgr[4 + TelegramSize] = (byte)TempFx.ModGetNormalOnTimeDow(TempGroup);
                                    }
                                    else
                                    {
                                        ResponseTlgr[3 + TelegramSize] = 0x00;
                                        ResponseTlgr[4 + TelegramSize] = 0x00;
                                    }
                                }

                                TempValidData = true;
                            }
                            else
                            {
                                // A first channel without a watch ends the read without a reply.
                                // Later channels without one are left as zeros.
                                if (i == 0) { TempValidData = false; break; }
                            }

                            TelegramSize += 2;
                        }

                        if (TempValidData) { SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet); }
                    }
                }

                else if (StartRegAdr == 0xFF)
                {
                    // With byte 2 at 0xFF, bytes 3–4 name a function and byte 5 packs a parameter
                    // id in its high nibble and a sub-parameter in its low nibble. For example,
                    // 0x23 gives parameter 2, sub-parameter 3. The 32-bit value is returned most
                    // significant byte first.
                    UInt32 FunctionId = 0;
                    int FunctionValue = 0;
                    int ParamId = 0;
                    int SubParam = 0;

                    //Create response telegram
                    byte[] ResponseTlgr = new byte[9];
                    FunctionId = TlgrReceived[3];
                    FunctionId <<= 8;
                    FunctionId |= TlgrReceived[4];
                    ResponseTlgr[0] = TlgrReceived[0];
                    ResponseTlgr[1] = TlgrReceived[1];
                    ResponseTlgr[2] = 0x04;
                    ParamId = ((TlgrReceived[5] & 0xF0) >> 4);
                    SubParam = (TlgrReceived[5] & 0x0F);
                    FunctionValue = SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].GetParameterValue(ParamId, SubParam);
                    ResponseTlgr[3] = (byte)((FunctionValue >> 24) & 0xFF);
                    ResponseTlgr[4] = (byte)((FunctionValue >> 16) & 0xFF);
                    ResponseTlgr[5] = (byte)((FunctionValue >> 8) & 0xFF);
                    ResponseTlgr[6] = (byte)(FunctionValue & 0xFF);
                    SendTelegramResponse(AddModBusCrcToTelegram(ResponseTlgr), FromEthernet);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles force single coil. Any value that is not zero counts as on. The range
        /// 0x1500–0x157F sets or clears a written output bit. The range 0x3000–0x307F queues a
        /// one-shot and disables that channel's filter. The range 0x3100–0x317F records a forced
        /// master output. Each accepted write echoes the request as its reply.
        /// </summary>
        private void CreateForceSingleOutputResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            UInt16 StartBitAdr = 0;
            UInt16 OutputNr = 0;
            UInt16 BitAdr = 0;
            byte OutputAdr = 0;
            try
            {
                //Get telegram data
                StartBitAdr = TlgrReceived[2];
                StartBitAdr <<= 8;
                StartBitAdr |= TlgrReceived[3];
                OutputNr = (ushort)((TlgrReceived[4] << 8) | TlgrReceived[5]);
                if (StartBitAdr >= 0x1500 && StartBitAdr <= 0x157F)
                {
                    // Bit address is offset + bus×128, with byte = address / 8 and bit = address %
                    // 8. For example, 0x1509 on bus 2 gives 265, byte 33 and bit 1. That sets 0x40
                    // in the normal copy and 0x02 in the inverted copy.
                    BitAdr = (ushort)((StartBitAdr - 0x1500) + (BusNumber * 128));
                    if (OutputNr == 0x0000)
                    {
                        m_ModbusReceivedTxData[(BitAdr >> 3)] &= (byte)~ModbusChannelMask[BitAdr & 0x07];
                        m_InvModbusReceivedTxData[(BitAdr >> 3)] &= (byte)~InvModbusChannelMask[BitAdr & 0x07];
                    }
                    else
                    {
                        m_ModbusReceivedTxData[BitAdr >> 3] |= ModbusChannelMask[BitAdr & 0x07];
                        m_InvModbusReceivedTxData[BitAdr >> 3] |= InvModbusChannelMask[BitAdr & 0x07];
                    }

                    SendTelegramResponse(TlgrReceived, FromEthernet);
                }
                else if (StartBitAdr >= 0x3000 && StartBitAdr <= 0x307F)
                {
                    UInt16 TempBitAdr = (UInt16)(StartBitAdr - 0x3000);
                    BitAdr = (ushort)((StartBitAdr - 0x3000) + (BusNumber * 128));
                    // A value of zero queues nothing but is still echoed. A one-shot cannot be
                    // cancelled by writing zero.
                    if (OutputNr != 0x0000)
                    {
                        lock (m_ModbusOnceTxDataQueue) { m_ModbusOnceTxDataQueue.Enqueue(BitAdr); }
                        switch (BusNumber)
                        {
                            case 0: SmartHouseController.GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus0[TempBitAdr] = true; break;
                            case 1: SmartHouseController.GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus1[TempBitAdr] = true; break;
                            case 2: SmartHouseController.GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus2[TempBitAdr] = true; break;
                            case 3: SmartHouseController.GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus3[TempBitAdr] = true; break;
                        }
                    }
                    SendTelegramResponse(TlgrReceived, FromEthernet);
                }
                else if (StartBitAdr >= 0x3100 && StartBitAdr <= 0x317F)
                {
                    // The casts to byte wrap around, so BitToForce always ends up as the offset
                    // 0–127 within the bus on every bus. For bus 3 with offset 5, OutputAdr wraps
                    // to 133, and 133 − 384 wraps to 5.
                    OutputAdr = (byte)(StartBitAdr - 0x3100 + (BusNumber * 128));
                    MasterFx TempForceMasterFx;
                    TempForceMasterFx = new MasterFx();
                    TempForceMasterFx.BusNr = BusNumber;
                    TempForceMasterFx.BitToForce = (byte)(OutputAdr - (BusNumber * 128));
                    // Removes any earlier entry for the same bus and bit before adding the new
                    // one. The latest write decides the forced state.
                    for (int i = 0; i < m_ModbusMasterTxDataList.Count; i++)
                    {
                        if (m_ModbusMasterTxDataList[i].BusNr == TempForceMasterFx.BusNr)
                        {
                            if (m_ModbusMasterTxDataList[i].BitToForce == TempForceMasterFx.BitToForce)
                            {
                                m_ModbusMasterTxDataList.RemoveAt(i);
                            }
                        }
                    }
                    if (OutputNr == 0x0000) { TempForceMasterFx.State = false; }
                    else { TempForceMasterFx.State = true; }
                    m_ModbusMasterTxDataList.Add(TempForceMasterFx);
                    SendTelegramResponse(TlgrReceived, FromEthernet);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles preset single register. 0x1000–0x1007 write 16 output bits per register: the low
        /// data byte goes to image byte 2n and the high byte to 2n+1. 0x3000–0x3007 queue a
        /// one-shot for every set bit. Both echo the request, and other addresses get no reply.
        /// </summary>
        private void CreatePresetSingleRegResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            UInt16 StartAdr = 0;
            byte DataHigh = 0;
            byte DataLow = 0;
            try
            {
                StartAdr = TlgrReceived[2];
                StartAdr <<= 8;
                StartAdr |= TlgrReceived[3];
                DataHigh = TlgrReceived[4];
                DataLow = TlgrReceived[5];

                UInt16 InvOutputStartAdr;
                if (StartAdr >= 0x1000 && StartAdr <= 0x1007)
                {
                    InvOutputStartAdr = (UInt16)(((StartAdr - 0x1000) * 2) + (BusNumber * 16));
                    for (int i = 0; i < 8; i++)
                    {
                        // Each data byte is stored bit-reversed in m_ModbusReceivedTxData and
                        // unchanged in the inverted copy. For example, data 0x01 sets 0x80 in the
                        // first and 0x01 in the second.
                        if ((DataLow & ModbusChannelMask[i]) == ModbusChannelMask[i])
                        {
                            m_ModbusReceivedTxData[InvOutputStartAdr] |= InvModbusChannelMask[i];
                            m_InvModbusReceivedTxData[InvOutputStartAdr] |= ModbusChannelMask[i];
                        }
                        else
                        {
                            m_ModbusReceivedTxData[InvOutputStartAdr] &= (byte)~InvModbusChannelMask[i];
                            m_InvModbusReceivedTxData[InvOutputStartAdr] &= (byte)~ModbusChannelMask[i];
                        }
                    }

                    InvOutputStartAdr++;
                    for (int i = 0; i < 8; i++)
                    {
                        if ((DataHigh & ModbusChannelMask[i]) == ModbusChannelMask[i])
                        {
                            m_ModbusReceivedTxData[InvOutputStartAdr] |= InvModbusChannelMask[i];
                            m_InvModbusReceivedTxData[InvOutputStartAdr] |= ModbusChannelMask[i];
                        }
                        else
                        {
                            m_ModbusReceivedTxData[InvOutputStartAdr] &= (byte)~InvModbusChannelMask[i];
                            m_InvModbusReceivedTxData[InvOutputStartAdr] &= (byte)~ModbusChannelMask[i];
                        }
                    }

                    SendTelegramResponse(TlgrReceived, FromEthernet);
                }
                else if (StartAdr >= 0x3000 && StartAdr <= 0x3007)
                {
                    InvOutputStartAdr = (UInt16)(((StartAdr - 0x3000) * 2) + (BusNumber * 16));
                    for (int i = 0; i < 8; i++)
                    {
                        // Bits are counted from the least significant bit. For example, register
                        // 0x3001 on bus 0 with low byte 0x04 gives image byte 2 and bit 2, so
                        // one-shot address 18 is queued.
                        if ((DataLow & InvModbusChannelMask[i]) == InvModbusChannelMask[i])
                        {
                            lock (m_ModbusOnceTxDataQueue) { m_ModbusOnceTxDataQueue.Enqueue((UInt16)((InvOutputStartAdr * 8) + i)); }
                        }
                    }

                    InvOutputStartAdr++;
                    for (int i = 0; i < 8; i++)
                    {
                        if ((DataHigh & InvModbusChannelMask[i]) == InvModbusChannelMask[i])
                        {
                            lock (m_ModbusOnceTxDataQueue) { m_ModbusOnceTxDataQueue.Enqueue((UInt16)((InvOutputStartAdr * 8) + i)); }
                        }
                    }
                    SendTelegramResponse(TlgrReceived, FromEthernet);
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles preset multiple registers. Every accepted write gets the standard 8-byte reply:
        /// the first six request bytes and a fresh CRC. A rejected write, an unknown address or an
        /// exception gets no reply. The windows cover output words, forced words, the clock, analog
        /// limits, timer delays, watch schedules and function commands at 0xFF00.
        /// </summary>
        private void CreatePresetMultipleRegsResponse(byte BusNumber, byte[] TlgrReceived, bool FromEthernet)
        {
            UInt16 StartRegAdr = 0;
            UInt16 NoOfRegs = 0;
            UInt16 StartBitAdr = 0;
            byte NoOfBytesToMove = 0;
            byte DataBitHigh = 0;
            byte DataBitLow = 0;
            byte TempByteData = 0;
            byte[] DataSetResponse = new byte[8];
            bool IllegalDataValue = false;
            try
            {
                DataSetResponse[0] = TlgrReceived[0];
                DataSetResponse[1] = TlgrReceived[1];
                DataSetResponse[2] = TlgrReceived[2];
                DataSetResponse[3] = TlgrReceived[3];
                DataSetResponse[4] = TlgrReceived[4];
                DataSetResponse[5] = TlgrReceived[5];
                DataSetResponse[6] = 0x00;
                DataSetResponse[7] = 0x00;

                StartRegAdr = TlgrReceived[2];
                StartRegAdr <<= 8;
                StartRegAdr |= TlgrReceived[3];
                NoOfRegs = TlgrReceived[4];
                NoOfRegs <<= 8;
                NoOfRegs |= TlgrReceived[5];
                // The loops below take their length from this byte count, not from NoOfRegs. Data
                // starts at byte 7.
                NoOfBytesToMove = TlgrReceived[6];

                if (StartRegAdr >= 0x1000 && StartRegAdr <= 0x1007)
                {
                    if (NoOfRegs <= 8)
                    {
                        if (((StartRegAdr - 0x1000) + NoOfRegs) <= 8)
                        {
                            // Each register is two data bytes. The second byte (low) goes to the
                            // even image byte and the first byte (high) to the odd one, matching
                            // the preset single register handler. The loop index moves by two per
                            // pass.
                            UInt16 InvOutputStartAdr = (UInt16)(((StartRegAdr - 0x1000) * 2) + (BusNumber * 16));
                            for (int i = 0; i < NoOfBytesToMove; i++)
                            {
                                DataBitLow = TlgrReceived[7 + i];
                                DataBitHigh = TlgrReceived[8 + i];

                                for (int j = 0; j < 8; j++)
                                {
                                    if ((DataBitHigh & ModbusChannelMask[j]) == ModbusChannelMask[j])
                                    {
                                        m_ModbusReceivedTxData[InvOutputStartAdr] |= InvModbusChannelMask[j];
                                        m_InvModbusReceivedTxData[InvOutputStartAdr] |= ModbusChannelMask[j];
                                    }
                                    else
                                    {
                                        m_ModbusReceivedTxData[InvOutputStartAdr] &= (byte)~InvModbusChannelMask[j];
                                        m_InvModbusReceivedTxData[InvOutputStartAdr] &= (byte)~ModbusChannelMask[j];
                                    }
                                }

                                InvOutputStartAdr++;
                                i++;

                                for (int j = 0; j < 8; j++)
                                {
                                    if ((DataBitLow & ModbusChannelMask[j]) == ModbusChannelMask[j])
                                    {
                                        m_ModbusReceivedTxData[InvOutputStartAdr] |= InvModbusChannelMask[j];
                                        m_InvModbusReceivedTxData[InvOutputStartAdr] |= ModbusChannelMask[j];
                                    }
                                    else
                                    {
                                        m_ModbusReceivedTxData[InvOutputStartAdr] &= (byte)~InvModbusChannelMask[j];
                                        m_InvModbusReceivedTxData[InvOutputStartAdr] &= (byte)~ModbusChannelMask[j];
                                    }
                                }

                                InvOutputStartAdr++;
                            }
                            SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet);
                        }
                    }
                }
                else if (StartRegAdr >= 0x1010 && StartRegAdr <= 0x1017)
                {
                    if (NoOfRegs <= 8)
                    {
                        if (((StartRegAdr - 0x1010) + NoOfRegs) <= 8)
                        {
                            // Each register covers two forced image bytes. For example, register
                            // 0x1012 gives StartBitAdr 4, so its bytes land at index 4 and 5 plus
                            // bus×16.
                            StartBitAdr = (byte)(StartRegAdr - 0x1010);
                            StartBitAdr *= 2;
                            if ((StartBitAdr % 2) != 0) { StartBitAdr++; }
                            MasterFx TempMasterFx;
                            TempMasterFx = new MasterFx();
                            TempMasterFx.BusNr = BusNumber;
                            for (int i = 0; i < NoOfBytesToMove; i++)
                            {
                                DataBitLow = TlgrReceived[7 + i];
                                DataBitHigh = TlgrReceived[8 + i];

                                for (int j = 0; j < 8; j++)
                                {
                                    // A data bit counted from the least significant bit is stored
                                    // bit-reversed in the forced image and unchanged in the
                                    // inverted copy. It is also recorded as a MasterFx with
                                    // BitToForce = byte×8 + bit, where byte is counted without the
                                    // bus offset.
                                    if ((DataBitHigh & InvModbusChannelMask[j]) == InvModbusChannelMask[j])
                                    {
                                        m_ModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] |= ModbusChannelMask[j];
                                        m_InvModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] |= InvModbusChannelMask[j];
                                        TempMasterFx.BitToForce = (byte)((StartBitAdr * 8) + j);
                                        TempMasterFx.State = true;
                                    }
                                    else
                                    {
                                        m_ModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] &= (byte)~ModbusChannelMask[j];
                                        m_InvModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] &= (byte)~InvModbusChannelMask[j];
                                        TempMasterFx.BitToForce = (byte)((StartBitAdr * 8) + j);
                                        TempMasterFx.State = false;
                                    }

                                    // Keeps one entry per bus and bit in the On list, so the last
                                    // value written for that bit is what the next transmit
                                    // override sees.
                                    lock (m_ModbusMasterTxDataOnList)
                                    {
                                        for (int k = 0; k < m_ModbusMasterTxDataOnList.Count; k++)
                                        {
                                            if (m_ModbusMasterTxDataOnList[k].BusNr == TempMasterFx.BusNr)
                                            {
                                                if (m_ModbusMasterTxDataOnList[k].BitToForce == TempMasterFx.BitToForce)
                                                {
                                                    m_ModbusMasterTxDataOnList.RemoveAt(k);
                                                }
                                            }
                                        }
                                        m_ModbusMasterTxDataOnList.Add(TempMasterFx);
                                    }
                                }

                                StartBitAdr++;
                                i++;

                                for (int j = 0; j < 8; j++)
                                {
                                    if ((DataBitLow & InvModbusChannelMask[j]) == InvModbusChannelMask[j])
                                    {
                                        m_ModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] |= ModbusChannelMask[j];
                                        m_InvModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] |= InvModbusChannelMask[j];
                                        TempMasterFx.BitToForce = (byte)((StartBitAdr * 8) + j);
                                        TempMasterFx.State = true;
                                    }
                                    else
                                    {
                                        m_ModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] &= (byte)~ModbusChannelMask[j];
                                        m_InvModbusForcedTxData[(byte)(StartBitAdr + (BusNumber * 16))] &= (byte)~InvModbusChannelMask[j];
                                        TempMasterFx.BitToForce = (byte)((StartBitAdr * 8) + j);
                                        TempMasterFx.State = false;
                                    }

                                    lock (m_ModbusMasterTxDataOnList)
                                    {
                                        for (int k = 0; k < m_ModbusMasterTxDataOnList.Count; k++)
                                        {
                                            if (m_ModbusMasterTxDataOnList[k].BusNr == TempMasterFx.BusNr)
                                            {
                                                if (m_ModbusMasterTxDataOnList[k].BitToForce == TempMasterFx.BitToForce)
                                                {
                                                    m_ModbusMasterTxDataOnList.RemoveAt(k);
                                                }
                                            }
                                        }
                                        m_ModbusMasterTxDataOnList.Add(TempMasterFx);
                                    }
                                }

                                StartBitAdr++;
                            }
                            SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet);
                        }
                    }
                }
                //Set time
                else if (StartRegAdr >= 0x2000 && StartRegAdr <= 0x2003)
                {
                    // Setting the clock needs exactly 4 registers: BCD hour, minute, second, day
                    // of week, month, day and a four-digit year in bytes 7–14. If any nibble is
                    // out of range, the clock is not set and no reply is sent.
                    if (NoOfRegs == 4) //4x2=8
                    {
                        SYSTEMTIME NewSysTime = new SYSTEMTIME();

                        UInt16 TimeData = 0;
                        UInt16 TimeDigit = 0;
                        byte TimeDigitBcd = 0;

                        //Hour
                        TimeDigit = TlgrReceived[7];
                        // For example, 0x23 gives tens 2 and units 3, so the hour is 23. A value
                        // of 0x30 has tens 3 and is rejected.
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd >= 3 || TimeDigit >= 10) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Hour = TimeData; }

                        //Minute
                        TimeDigit = TlgrReceived[8];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd >= 6 || TimeDigit >= 10) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Minute = TimeData; }

                        //Second
                        TimeDigit = TlgrReceived[9];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd >= 6 || TimeDigit >= 10) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Second = TimeData; }

                        //DayOfWeek
                        TimeDigit = TlgrReceived[10];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        // Only the low nibble carries the day of week, and it must be 1–7.
                        if (TimeDigit <= 0 || TimeDigit >= 8) { IllegalDataValue = true; }
                        else { NewSysTime.DayOfWeek = TimeDigit; }

                        //Month
                        TimeDigit = TlgrReceived[11];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd > 1 || TimeDigit > 9) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Month = TimeData; }

                        //Day
                        TimeDigit = TlgrReceived[12];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd > 3 || TimeDigit > 9) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Day = TimeData; }

                        //Year
                        TimeDigit = TlgrReceived[13];
                        // Byte 13 gives the thousands and hundreds digits, and byte 14 the tens
                        // and units. The year is set only after the second byte passes its check.
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd > 9 || TimeDigit > 9) { IllegalDataValue = true; }
                        else { TimeData = (UInt16)((TimeDigitBcd * 1000) + (TimeDigit * 100)); }
                        TimeDigit = TlgrReceived[14];
                        TimeDigitBcd = (byte)((TimeDigit & 0xF0) >> 4);
                        TimeDigit = (byte)(TimeDigit & 0x0F);
                        if (TimeDigitBcd > 9 || TimeDigit > 9) { IllegalDataValue = true; }
                        else { TimeData += (UInt16)((TimeDigitBcd * 10) + TimeDigit); NewSysTime.Year = TimeData; }

                        if (!IllegalDataValue) 
                        {
                            if (SystemRealTime.SetNewSystemTime(NewSysTime))
                            {
                                SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet);
                                // The reply is sent only if the new time was accepted, and
                                // main_ReInitTimers is raised afterwards.
                                SmartHouseController.GlobalApplicationConfigClass.main_ReInitTimers = true;
                            }
                        }
                    }
                }
                //Set input analink values
                else if (StartRegAdr >= 0x4000 && StartRegAdr <= 0x41FF)
                {
                    // Writes analog-temperature limits. Channel and limit come from the same
                    // four-registers-per-channel layout used for reading. Only the low byte of
                    // each register is used. Channels without an analog function are skipped, and
                    // at least one match is needed for a reply.
                    bool ValidResponse = false;
                    TempByteData = 0;
                    UInt16 TempAdr = 0;
                    UInt16 TempVal = 0;
                    UInt32 TempFunctionId = 0;
                    if (NoOfRegs <= 32)
                    {
                        AnalinkTemperature TempFx;
                        TempByteData = 0;
                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            TempAdr = (UInt16)(StartRegAdr + i - 0x4000);
                            TempVal = (UInt16)(TempAdr % 4);
                            TempAdr /= 4;
                            TempAdr += (UInt16)(BusNumber * 128);
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAdr].AnalinkUsedByFunction)
                            {
                                TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAdr].AnalinkUsedByFxId;
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is AnalinkTemperature)
                                {
                                    TempFx = (AnalinkTemperature)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];

                                    if (TempVal == 0)
                                    {
                                        TempFx.SetNewDayLowLimitValue(TlgrReceived[8 + TempByteData]);
                                    }
                                    else if (TempVal == 1)
                                    {
                                        TempFx.SetNewDayHighLimitValue(TlgrReceived[8 + TempByteData]);
                                    }
                                    else if (TempVal == 2)
                                    {
                                        TempFx.SetNewNightLowLimitValue(TlgrReceived[8 + TempByteData]);
                                    }
                                    else if (TempVal == 3)
                                    {
                                        TempFx.SetNewNightHighLimitValue(TlgrReceived[8 + TempByteData]);
                                    }
                                }

                                ValidResponse = true;
                            }
                            TempByteData += 2;
                        }
                        if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet); }
                    }
                }
                //Set Delay&OnTimer / Delay&OffTimer
                else if (StartRegAdr >= 0x4200 && StartRegAdr <= 0x43FF)
                {
                    if (NoOfRegs <= 32)
                    {
                        bool ValidResponse = false;
                        // The flag lives only for this call. A delay register (slot 1 or 3) is
                        // multiplied by 60 only if its flag register (slot 0 or 2) came earlier in
                        // the same telegram with a value other than zero. For example, writing
                        // flag 1 and then 5 sets a delay of 300. Writing 5 alone sets 5.
                        bool TimerEnableState = false;
                        UInt16 TempAdr = 0;
                        UInt16 TempVal = 0;
                        UInt32 TempFunctionId = 0;
                        UInt16 TempTimerVal = 0;
                        TempByteData = 0;
                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            TempAdr = (UInt16)(StartRegAdr + i - 0x4200);
                            TempVal = (UInt16)(TempAdr % 4);
                            TempAdr /= 4;
                            TempAdr += (UInt16)(BusNumber * 128);
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].TimerEnabledOnThisChannel)
                            {
                                TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].TimerUsedByFxId;
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is TimerFx)
                                {
                                    TimerFx TempFx = (TimerFx)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];

                                    if ((TempVal % 4) == 0)
                                    {
                                        if (TlgrReceived[8 + TempByteData] == 0x00) { TimerEnableState = false; }
                                        else { TimerEnableState = true; }
                                    }
                                    else if ((TempVal % 4) == 1)
                                    {
                                        TempTimerVal = TlgrReceived[7 + TempByteData];
                                        TempTimerVal <<= 8;
                                        TempTimerVal |= TlgrReceived[8 + TempByteData];
                                        if (!TimerEnableState) { TempFx.SetNewOnDelay(TempTimerVal); }
                                        else { TempFx.SetNewOnDelay((uint)(TempTimerVal * 60)); }
                                    }
                                    else if ((TempVal % 4) == 2)
                                    {
                                        if (TlgrReceived[8 + TempByteData] == 0x00) { TimerEnableState = false; }
                                        else { TimerEnableState = true; }
                                    }
                                    else if ((TempVal % 4) == 3)
                                    {
                                        TempTimerVal = TlgrReceived[7 + TempByteData];
                                        TempTimerVal <<= 8;
                                        TempTimerVal |= TlgrReceived[8 + TempByteData];
                                        if (!TimerEnableState) { TempFx.SetNewOffDelay(TempTimerVal); }
                                        else { TempFx.SetNewOffDelay((uint)(TempTimerVal * 60)); }
                                    }
                                }

                                ValidResponse = true;
                            }

                            TempByteData += 2;
                        }

                        if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet); }
                    }
                }
                //Set Real-time
                else if (StartRegAdr >= 0x6000 && StartRegAdr <= 0x67FF)
                {
                    // Writes watch schedules using the 16-registers-per-channel layout. Each
                    // register's two bytes are decoded from BCD. For example, 0x07 0x30 gives 7
                    // and 30. Within each group of four, slot 0 sets the on time and slot 1 the
                    // off time. Slot 2 passes its low byte as the day-of-week value to both. Slot
                    // 3 is ignored.
                    if (NoOfRegs <= 32)
                    {
                        bool ValidResponse = false;
                        UInt32 TempFunctionId = 0;
                        TempByteData = 0;
                        byte TempDataChNumber = 0;
                        UInt16 TempVal = 0;
                        UInt16 TempAdr = 0;
                        for (int i = 0; i < NoOfRegs; i++)
                        {
                            TempAdr = (UInt16)(StartRegAdr + i - 0x6000);
                            TempVal = (UInt16)(TempAdr % 16);
                            TempAdr /= 16;
                            TempAdr += (UInt16)(BusNumber * 128);
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].RealTimeEnabledOnThisChannel)
                            {
                                UInt16 TempData = 0;
                                UInt16 TempData2 = 0;
                                TempFunctionId = SmartHouseController.GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempAdr].RealTimeUsedByFxId;
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId] is Watch)
                                {
                                    Watch TempFx = (Watch)SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[TempFunctionId];
                                    TempByteData = (byte)((TlgrReceived[7 + TempDataChNumber] & 0xF0) >> 4);
                                    TempData = (UInt16)((TempByteData * 10) + (TlgrReceived[7 + TempDataChNumber] & 0x0F));
                                    TempByteData = (byte)((TlgrReceived[8 + TempDataChNumber] & 0xF0) >> 4);
                                    TempData2 = (UInt16)((TempByteData * 10) + (TlgrReceived[8 + TempDataChNumber] & 0x0F));

                                    if (TempVal / 4 == 0)
                                    {
                                        if (TempVal % 4 == 0) { TempFx.ModChangeNormalOnTime(0, 0xFF, TempData, TempData2); }
                                        else if (TempVal % 4 == 1) { TempFx.ModChangeNormalOffTime(0, 0xFF, TempData, TempData2); }
                                        else if (TempVal % 4 == 2)
                                        {
                                            TempFx.ModChangeNormalOnTime(0, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                            TempFx.ModChangeNormalOffTime(0, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                        }
                                    }
                                    else if (TempVal / 4 == 1)
                                    {
                                        if ((TempVal - 4) % 4 == 0) { TempFx.ModChangeNormalOnTime(1, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 4) % 4 == 1) { TempFx.ModChangeNormalOffTime(1, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 4) % 4 == 2)
                                        {
                                            TempFx.ModChangeNormalOnTime(1, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                            TempFx.ModChangeNormalOffTime(1, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                        }
                                    }
                                    else if (TempVal / 4 == 2)
                                    {
                                        if ((TempVal - 8) % 4 == 0) { TempFx.ModChangeNormalOnTime(2, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 8) % 4 == 1) { TempFx.ModChangeNormalOffTime(2, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 8) % 4 == 2)
                                        {
                                            TempFx.ModChangeNormalOnTime(2, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                            TempFx.ModChangeNormalOffTime(2, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                        }
                                    }
                                    else if (TempVal / 4 == 3)
                                    {
                                        if ((TempVal - 12) % 4 == 0) { TempFx.ModChangeNormalOnTime(3, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 12) % 4 == 1) { TempFx.ModChangeNormalOffTime(3, 0xFF, TempData, TempData2); }
                                        else if ((TempVal - 12) % 4 == 2)
                                        {
                                            TempFx.ModChangeNormalOnTime(3, TlgrReceived[8 + TempDataChNumber], 254, 0xFF);
                                            TempFx.ModChangeNormalOffTime(3, TlgrReceived[8 + TempDataChNumber], 254, 0xFF); 
                                        }
                                    }
                                }
                                else
                                {
                                    // Only a first channel whose function is not a Watch ends the
                                    // write without a reply. A first channel without real time
                                    // enabled is simply skipped.
                                    if (i == 0) { ValidResponse = false; break; }
                                }

                                ValidResponse = true;
                            }

                            TempDataChNumber += 2;
                        }

                        if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet); }
                    }
                }
                else if (StartRegAdr == 0xFF00)
                {
                    bool ValidResponse = false;
                    UInt32 FunctionId = 0;

                    FunctionId = TlgrReceived[7];
                    FunctionId <<= 8;
                    FunctionId |= TlgrReceived[8];
                    // Two forms exist here. With 2 registers and 4 bytes: function id in bytes
                    // 7–8, input index in byte 9, and byte 10 equal to 0x01 for on, anything else
                    // for off. With 4 registers and 8 bytes: parameter id in byte 9, sub-parameter
                    // in byte 10 and a 32-bit value in bytes 11–14.
                    if (NoOfRegs == 0x02 && NoOfBytesToMove == 4) 
                    {
                        if (TlgrReceived[10] == 0x01)
                        {
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].SetFunctionInput(TlgrReceived[9], true)) { ValidResponse = true; }
                        }
                        else
                        {
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].SetFunctionInput(TlgrReceived[9], false)) { ValidResponse = true; }
                        }
                    }
                    else if (NoOfRegs == 0x04 && NoOfBytesToMove == 8)
                    {
                        int ParamVal = 0;
                        ParamVal = TlgrReceived[11];
                        ParamVal <<= 8;
                        ParamVal |= TlgrReceived[12];
                        ParamVal <<= 8;
                        ParamVal |= TlgrReceived[13];
                        ParamVal <<= 8;
                        ParamVal |= TlgrReceived[14];
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[FunctionId].SetParameterValue(TlgrReceived[9], TlgrReceived[10], ParamVal))
                        {
                            ValidResponse = true;

                            // A parameter change that was accepted is also queued on the tool
                            // configuration changer so the new value is recorded there.
                            ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(FunctionId, TlgrReceived[9], TlgrReceived[10], ParamVal, "");
                        }
                    }

                    if (ValidResponse) { SendTelegramResponse(AddModBusCrcToTelegram(DataSetResponse), FromEthernet); }
                }
            }
            catch { }
        }

        /// <summary>
        /// Computes the Modbus RTU CRC-16: start value 0xFFFF and reflected polynomial 0xA001, over
        /// every byte except the last two. It writes the low byte and then the high byte into those
        /// two slots of the given array and returns the same array. Callers must size buffers with
        /// two spare bytes.
        /// </summary>
        private byte[] AddModBusCrcToTelegram(byte[] TelegramToSend)
        {
            ushort CRCFull = 0xFFFF; 
            ushort i, j; 
            ushort CRC16 = 0xA001;

            for (i = 0; i < (TelegramToSend.Length - 2); i++)
            { 
                CRCFull = (ushort)(CRCFull ^ TelegramToSend[i]); 
                
                for (j = 8; j > 0; j--)
                { 
                    if ((CRCFull & 0x0001) == 0x0000)
                    {
                        CRCFull >>= 1;
                    }
                    else
                    { 
                        CRCFull >>= 1;
                        CRCFull = (ushort)(CRCFull ^ CRC16); 
                    } 
                } 
            } 

            TelegramToSend[TelegramToSend.Length - 2] = (byte)(CRCFull & 0x00FF); 
            TelegramToSend[TelegramToSend.Length - 1] = (byte)((CRCFull & 0xFF00) >> 8); 

            return TelegramToSend; 
        }

        /// <summary>
        /// Computes the same CRC over every byte but the last two and compares it with them, read
        /// low byte first. A telegram shorter than two bytes throws, which the framer's catch turns
        /// into a cleared buffer.
        /// </summary>
        private bool CheckCrcInReceivedTelegram(byte[] ReceivedTelegram)
        {
            ushort CRCFull = 0xFFFF;
            ushort i, j;
            ushort CRC16 = 0xA001;
            ushort ComparisonValue = 0;

            ComparisonValue = ReceivedTelegram[ReceivedTelegram.Length - 1];
            ComparisonValue <<= 8;
            ComparisonValue |= ReceivedTelegram[ReceivedTelegram.Length - 2];

            for (i = 0; i < (ReceivedTelegram.Length - 2); i++)
            {
                CRCFull = (ushort)(CRCFull ^ ReceivedTelegram[i]);

                for (j = 8; j > 0; j--)
                {
                    if ((CRCFull & 0x0001) == 0x0000)
                    {
                        CRCFull >>= 1;
                    }
                    else
                    {
                        CRCFull >>= 1;
                        CRCFull = (ushort)(CRCFull ^ CRC16);
                    }
                }
            }

            if (CRCFull == ComparisonValue) { return true; }
            return false;
        }

        /// <summary>
        /// Two-digit BCD: 59 gives 0x59. The result is only meaningful for values 0–99.
        /// </summary>
        private byte ConvertToBcdByte(UInt16 Value)
        {
            byte Tens = (byte)(Value / 10);
            Value -= (UInt16)(Tens * 10);
            return (byte)((Tens << 4) | (Value & 0x000F));
        }

        /// <summary>
        /// Timer callback run after serial silence. It always drops the pending telegram and the
        /// queued requests. The register images, one-shots and force lists are reset only when
        /// main_ModbusClearOnComTimeOut is set, so by default the last written outputs survive a
        /// communication loss.
        /// </summary>
        public void ClearAllModbusRegisters(Object state)
        {
            lock (m_ReveivedTelegramBytes)
            {
                m_ReveivedTelegramBytes = new byte[200];
            }
            lock (m_ReceivedTlgrQueue)
            {
                m_ReceivedTlgrQueue.Clear();
            }

            if (SmartHouseController.GlobalApplicationConfigClass.main_ModbusClearOnComTimeOut) 
            {
                lock (m_Modbus_BinaryRxData)
                {
                    m_Modbus_BinaryRxData = new byte[64];
                }
                lock (m_Modbus_BinaryTxData)
                {
                    m_Modbus_BinaryTxData = new byte[64];
                }
                lock (m_ModbusReceivedTxData)
                {
                    m_ModbusReceivedTxData = new byte[64];
                }
                lock (m_InvModbusReceivedTxData)
                {
                    m_InvModbusReceivedTxData = new byte[64];
                }
                lock (m_ModbusForcedTxData)
                {
                    m_ModbusForcedTxData = new byte[64];
                }
                lock (m_InvModbusForcedTxData)
                {
                    m_InvModbusForcedTxData = new byte[64];
                }
                lock (m_ModbusOnceTxDataQueue)
                {
                    m_ModbusOnceTxDataQueue.Clear();
                }
                lock (m_ModbusMasterTxDataList)
                {
                    m_ModbusMasterTxDataList.Clear();
                }
                lock (m_ModbusMasterTxDataOnList)
                {
                    m_ModbusMasterTxDataOnList.Clear();
                }
            }
        }

        /// <summary>
        /// Unconditional full reset of the telegram state and every register image and list, used
        /// when the interface is stopped. Exceptions are swallowed.
        /// </summary>
        private void ClearAllModbusRegistersForNewConfig()
        {
            try
            {
                lock (m_ReveivedTelegramBytes)
                {
                    m_ReveivedTelegramBytes = new byte[200];
                }
                lock (m_ReceivedTlgrQueue)
                {
                    m_ReceivedTlgrQueue.Clear();
                }

                lock (m_Modbus_BinaryRxData)
                {
                    m_Modbus_BinaryRxData = new byte[64];
                }
                lock (m_Modbus_BinaryTxData)
                {
                    m_Modbus_BinaryTxData = new byte[64];
                }
                lock (m_ModbusReceivedTxData)
                {
                    m_ModbusReceivedTxData = new byte[64];
                }
                lock (m_InvModbusReceivedTxData)
                {
                    m_InvModbusReceivedTxData = new byte[64];
                }
                lock (m_ModbusForcedTxData)
                {
                    m_ModbusForcedTxData = new byte[64];
                }
                lock (m_InvModbusForcedTxData)
                {
                    m_InvModbusForcedTxData = new byte[64];
                }
                lock (m_ModbusOnceTxDataQueue)
                {
                    m_ModbusOnceTxDataQueue.Clear();
                }
                lock (m_ModbusMasterTxDataList)
                {
                    m_ModbusMasterTxDataList.Clear();
                }
                lock (m_ModbusMasterTxDataOnList)
                {
                    m_ModbusMasterTxDataOnList.Clear();
                }
            }catch{}
        }

        /// <summary>
        /// Copies the bus's 64-byte receive and transmit images into the Modbus images, reversing
        /// the bit order in every byte. For example, 0xC0 becomes 0x03. The read handlers can then
        /// find channel k of a byte with a least-significant-first mask.
        /// </summary>
        public void HandleNewLiveDataEvent(LiveDataEventArgs Args)
        {
            byte[] TempRxData = new byte[64];
            byte[] TempTxData = new byte[64];
            byte[] BinaryBitMask = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
            byte[] BinaryInvBitMask = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

            Args.BinaryRxData.CopyTo(TempRxData, 0);
            Args.BinaryTxData.CopyTo(TempTxData, 0);
            for (int i = 0; i < 64; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if ((TempRxData[i] & BinaryBitMask[j]) == BinaryBitMask[j]) { m_Modbus_BinaryRxData[i] |= BinaryInvBitMask[j]; }
                    else { m_Modbus_BinaryRxData[i] &= (byte)~BinaryInvBitMask[j]; }

                    if ((TempTxData[i] & BinaryBitMask[j]) == BinaryBitMask[j]) { m_Modbus_BinaryTxData[i] |= BinaryInvBitMask[j]; }
                    else { m_Modbus_BinaryTxData[i] &= (byte)~BinaryInvBitMask[j]; }
                }
            }
        }

        /// <summary>
        /// Alternates on each call between two passes. The receive pass sends the Modbus-written
        /// outputs, plus one-shots, to the bus handler. The transmit pass sends the forced bits and
        /// both master force lists. Each pass splits a 64-byte image into four 16-byte slices, one
        /// per bus.
        /// </summary>
        public void SetReceivedModbusRegisters()
        {
            UInt16 TempOneshotAdr = 0;
            byte[] TempModbusTxData1 = new byte[16];
            byte[] TempModbusTxData2 = new byte[16];
            byte[] TempModbusTxData3 = new byte[16];
            byte[] TempModbusTxData4 = new byte[16];

            if (m_Override_RX_Buffers)
            {
                lock (m_ModbusOnceTxDataQueue) // the telegram thread enqueues under this lock; none may come between the copy and the dequeue
                {
                    UInt16[] TempRegQueue = new UInt16[m_ModbusOnceTxDataQueue.Count];
                    m_ModbusOnceTxDataQueue.CopyTo(TempRegQueue, 0);
                    for (int i = 0; i < TempRegQueue.Length; i++)
                    {
                        TempOneshotAdr = TempRegQueue[i];
                        // One-shot bits are set in the received image only for this pass, then
                        // cleared again below. A one-shot reaches the bus in exactly one receive
                        // override.
                        m_ModbusReceivedTxData[TempOneshotAdr >> 3] |= ModbusChannelMask[TempOneshotAdr & 0x07];
                    }

                    for (int i = 0; i < 16; i++)
                    {
                        TempModbusTxData1[i] = m_ModbusReceivedTxData[i];
                        TempModbusTxData2[i] = m_ModbusReceivedTxData[i + 16];
                        TempModbusTxData3[i] = m_ModbusReceivedTxData[i + 32];
                        TempModbusTxData4[i] = m_ModbusReceivedTxData[i + 48];
                    }
                    m_TheBusHandler.ModbusOverrideRxData(TempModbusTxData1, TempModbusTxData2, TempModbusTxData3, TempModbusTxData4);

                    while (m_ModbusOnceTxDataQueue.Count != 0)
                    {
                        TempOneshotAdr = m_ModbusOnceTxDataQueue.Dequeue();
                        m_ModbusReceivedTxData[TempOneshotAdr >> 3] &= (byte)~ModbusChannelMask[TempOneshotAdr & 0x07];
                    }
                }

                m_Override_RX_Buffers = false;
            }
            else
            {
                for (int i = 0; i < 16; i++)
                {
                    TempModbusTxData1[i] = m_ModbusForcedTxData[i];
                    TempModbusTxData2[i] = m_ModbusForcedTxData[i + 16];
                    TempModbusTxData3[i] = m_ModbusForcedTxData[i + 32];
                    TempModbusTxData4[i] = m_ModbusForcedTxData[i + 48];
                }
                m_TheBusHandler.ModbusOverrideTxData(TempModbusTxData1, TempModbusTxData2, TempModbusTxData3, TempModbusTxData4, m_ModbusMasterTxDataList, m_ModbusMasterTxDataOnList);

                // Entries whose State is false have now been sent once and are removed. Entries
                // whose State is true stay for later passes.
                lock (m_ModbusMasterTxDataOnList)
                {
                    for (int i = 0; i < m_ModbusMasterTxDataOnList.Count; i++)
                    {
                        if (!m_ModbusMasterTxDataOnList[i].State)
                        {
                            m_ModbusMasterTxDataOnList.RemoveAt(i);
                        }
                    }
                }

                m_Override_RX_Buffers = true;
            }
        }
    }
}
