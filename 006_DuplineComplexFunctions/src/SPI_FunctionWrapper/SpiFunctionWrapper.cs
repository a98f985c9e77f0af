using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using GPIO_Support;


namespace SPI_FunctionWrapper
{
    /// <summary>
    /// Wraps the SPI slave driver: one high-priority thread swaps 70-byte frames with the
    /// microcontroller, checks each received frame and sends the next one built from the four bus
    /// buffers and status bytes.
    /// </summary>
    public class SpiFunctionWrapper
    {
        #region Variables - [ Defines ] - 
        private const byte TX_IF_NO_NEW_DATA_TX_LAST_BLOCK = 0x01;
        private const byte TX_IF_NO_NEW_DATA_TX_HIGH = 0x02;
        private const byte TX_IF_NO_NEW_DATA_TX_LOW = 0x03;
        private const string NEW_RX_DATA_EVENT = @"SpiSlaveRxDataReady";
        #endregion	// Variables

        #region Variables - [ Properties ] - 
        public class LPSECURITY_ATTRIBUTES
        {
           //Empty Class used to Reference Function Input An IntPtr
        }

        #endregion	// Variables

        #region Variables - [ Structures ] - 
        #endregion	// Variables

        #region Variables - [ Objects ] - 
        static IntPtr m_handle;
        #endregion	// Variables

        #region Variables - [ Constants ] - 
        #endregion	// Variables

        #region Variables - [ Enums ] - 
        #endregion	// Variables

        #region Variables - [ Arrays ] - 
        /// <summary>
        /// Frame layout: bytes 0-63 are four buses of 16 bytes each, 64-67 are the status bytes,
        /// and 68-69 hold the checksum high byte then low byte, 70 bytes in total.
        /// </summary>
        private byte[] RxBuffer = new byte[70];
        private byte[] TxBuffer = new byte[70];
        #endregion	// Variables

        #region Variables - [ Strings ] - 
        #endregion	// Variables

        #region Variables - [ Delegates ] - 
        #endregion	// Variables

        #region Variables - [ Events ] - 
        /// <summary>
        /// Shared by the event accessors and the Subscribe methods, so handlers added either way
        /// all get each frame.
        /// </summary>
        private SPIDataReceivedHandler ah;

        public event SPIDataReceivedHandler SPIDataReceivedEvent
        {
            // Synchronized locks the instance, so adding and removing handlers from other threads
            // does not lose one; the Subscribe methods below do not take this lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ah += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ah -= value; }
        }
        #endregion	// Variables

        #region Variables - [ Global ] -
        /// <summary>
        /// Status bytes 3 and 4 start non-zero because they go out in the very first frame, before
        /// the application sets them.
        /// </summary>
        private byte m_StatusByte_1 = 0;
        private byte m_StatusByte_2 = 0;
        private byte m_StatusByte_3 = 0x80;
        private byte m_StatusByte_4 = 0x4F;

        /// <summary>
        /// Each byte holds eight channel bits of one group, so 16 groups give 128 channels per bus.
        /// The application thread writes these while the driver thread copies them, with no lock.
        /// </summary>
        private byte[] m_Bus_0_TX_Buffer = new byte[16];
        private byte[] m_Bus_1_TX_Buffer = new byte[16];
        private byte[] m_Bus_2_TX_Buffer = new byte[16];
        private byte[] m_Bus_3_TX_Buffer = new byte[16];

        private static UInt32 HW_RxOverrun = 0;
        private static UInt32 SW_RxOverrun = 0;
        private UInt32 m_ErrorCount = 0;

        /// <summary>
        /// Channel 0 is the most significant bit, e.g. channel 2 of a group is 0x20.
        /// </summary>
        private static byte[] ChannelMask = new byte[]
            {
                0x80, //Channel 0
                0x40, //Channel 1
                0x20, //Channel 2
                0x10, //Channel 3
                0x08, //Channel 4
                0x04, //Channel 5
                0x02, //Channel 6
                0x01  //Channel 7
            };

        //SPI Driver Thread
        private static Thread m_SpiData_Rx_Tx_Thread;

        //Added for Micro Recovery
        private bool m_MicroReset = false;

        //Event Arguments Class used for New Data Received Via SPI. Passed into Main Program
        public SpiDataReceivedEventArgs m_NewBusDataEventArgs = new SpiDataReceivedEventArgs();

        #endregion  // Variables

        #region External_Functions

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveInit")]
        public static extern bool SPISlaveInit();

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveClose")]
        public static extern void SPISlaveClose();

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveConfigure")]
        public static extern bool SPISlaveConfigure(UInt16 ExchangeLength, byte TxIfNoNewDataSetup);

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveExchange")]
        public static extern bool SPISlaveExchange(ref byte pInData, ref byte pOutData);

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveTxForNextTransfer")]
        public static extern bool SPISlaveTxForNextTransfer(ref byte pInData);

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveGetRxData")]
        public static extern bool SPISlaveGetRxData(ref byte pOutData);

        [DllImport("SPISlaveIntf.dll", EntryPoint = "SPISlaveGetErrorCounters")]
        public static extern bool SPISlaveGetErrorCounters(out UInt32 pHWRxOverrun, out UInt32 pSWRxOverrun);

        [DllImport("coredll.dll")]
        public static extern IntPtr CreateEvent(LPSECURITY_ATTRIBUTES lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("coredll.dll")]
        public static extern UInt32 WaitForSingleObject(IntPtr hHandle, UInt32 dwMilliseconds);

        [DllImport("coredll.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        #endregion  // External_Functions

        #region Constructor
        public SpiFunctionWrapper()
        {
            SPISlaveInit();

            // The same length and setup are used in RestartSpiDriver; 560 equals the 70-byte frame
            // times 8.
            SPISlaveConfigure(560, TX_IF_NO_NEW_DATA_TX_LAST_BLOCK);

            m_SpiData_Rx_Tx_Thread = new Thread(SpiDataRxTxMainThread);
            m_SpiData_Rx_Tx_Thread.Priority = ThreadPriority.Highest;
            m_SpiData_Rx_Tx_Thread.Name = @"SpiDriverThread";
            m_SpiData_Rx_Tx_Thread.Start();
        }
        #endregion

        #region Properties
        //Primary Bus Data Request From Application
        public byte StatusByte_1_Reserved
        {
            get { return m_StatusByte_1; }
            set { m_StatusByte_1 = value; }
        }
        //Bus 2 Data from SPI Interface - New Field for Storing Private Lables.
        public byte StatusByte_2_PrivateLabel
        {
            get { return m_StatusByte_2; }    
            set { m_StatusByte_2 = value; }
        }
        //Bus 3 Data From SPI Interface - New Field for Storing Number of Active Channels on Each Bus.
        public byte StatusByte_3_Channels
        {
            get { return m_StatusByte_3; }
            set { m_StatusByte_3 = value; }
        }
        //Bus 4 Data Request From Application
        public byte StatusByte_4_NumberOfBusses_RunState
        {
            get { return m_StatusByte_4; }
            set { m_StatusByte_4 = value; }
        }
        #endregion	// Properties

        #region Function_Members
        // Function to update a module devices data bit.
        // This will allow the wrapper to display the states in the bitmap images
        // in the UI
        public void UpdateBusTxBuffer(byte bus, byte Group, byte Channel, bool NewState)
        {
            // Group must be 0-15 and Channel 0-7, or the arrays throw IndexOutOfRangeException. A
            // bus above 3 is ignored without any error.
            if(bus == 0)
            {
                if(NewState)
                {
                    m_Bus_0_TX_Buffer[Group] |= ChannelMask[Channel];
                }
                else
                {
                    // The cast is needed because ~ widens the byte to int; clearing channel 0
                    // gives the mask 0x7F.
                    m_Bus_0_TX_Buffer[Group] &= (byte)~(ChannelMask[Channel]);
                }
            }
            else if(bus == 1)
            {
                if (NewState)
                {
                    m_Bus_1_TX_Buffer[Group] |= ChannelMask[Channel];
                }
                else
                {
                    m_Bus_1_TX_Buffer[Group] &= (byte)~(ChannelMask[Channel]);
                }
            }
            else if (bus == 2)
            {
                if (NewState)
                {
                    m_Bus_2_TX_Buffer[Group] |= ChannelMask[Channel];
                }
                else
                {
                    m_Bus_2_TX_Buffer[Group] &= (byte)~(ChannelMask[Channel]);
                }
            }
            else if (bus == 3)
            {
                if (NewState)
                {
                    m_Bus_3_TX_Buffer[Group] |= ChannelMask[Channel];
                }
                else
                {
                    m_Bus_3_TX_Buffer[Group] &= (byte)~(ChannelMask[Channel]);
                }
            }
        }

        public void UpdateBus0TxBufferComplete(byte[] NewTxBuffer)
        {
            // NewTxBuffer must hold 16 bytes or fewer; a longer array throws, and a shorter one
            // changes only the leading groups.
            NewTxBuffer.CopyTo(m_Bus_0_TX_Buffer, 0);
        }

        public void UpdateBus1TxBufferComplete(byte[] NewTxBuffer)
        {
            NewTxBuffer.CopyTo(m_Bus_1_TX_Buffer, 0);
        }

        public void UpdateBus2TxBufferComplete(byte[] NewTxBuffer)
        {
            NewTxBuffer.CopyTo(m_Bus_2_TX_Buffer, 0);
        }

        public void UpdateBus3TxBufferComplete(byte[] NewTxBuffer)
        {
            NewTxBuffer.CopyTo(m_Bus_3_TX_Buffer, 0);
        }

        #region Event_Addition_Functions

        //Function to Subscribe to New Data Received Event
        public void SubscribeToSpiDataReceivedEvent(ISpiDataInterface SubscriberFunction)
        {
            ah += new SPIDataReceivedHandler(SubscriberFunction.OnNewSpiDataEvent);
        }

        //Function to Un-Subscribe to New Data Received Event
        public void UnSubscribeFromSpiDataReceivedEvent(ISpiDataInterface SubscriberFunction)
        {
            // Removing works because delegates to the same method on the same target are equal.
            ah -= new SPIDataReceivedHandler(SubscriberFunction.OnNewSpiDataEvent);
        }

        //Function to Call to Broadcast New SPI Data
        public void SendNewSpiDataEvent()
        {
            //Update the Arguments to Be Broadcast
            m_NewBusDataEventArgs.SetNewDataEventArgs(RxBuffer);

            // The handlers run on the driver thread, and a slow handler holds up the next frame.
            // The arguments object is reused for every frame.
            if (ah != null)
            {
                ah(this, m_NewBusDataEventArgs);
            }
        }
        #endregion // Event_Addition_Functions

        #region SPI_Functions
        //SPI Foreground Process Task
        private void SpiDataRxTxMainThread()
        {
            // Create an event object
            m_handle = CreateEvent(null, false, false, NEW_RX_DATA_EVENT);
            //Main Process Loop
            //Send First Transmit Data Before Making Wait for Data Call
            SetUpFirstTXBuffer();
            // A frame must be queued before the first wait so the master has data to clock out on
            // the first transfer.
            SPISlaveTxForNextTransfer(ref TxBuffer[0]);

            //Loop ForEver or until MicroRecovery restarts application.
            while (true)
            {
                // Waits up to 5 s for the driver's named auto-reset event. A timeout, which is
                // 0x102 and not 1, falls to default and counts as an error.
                switch (WaitForSingleObject(m_handle, 5000))
                {
                    case 0x00000000://WAIT_OBJECT_0:
                        //event was signaled, so read Rx data
                        if (SPISlaveGetRxData(ref RxBuffer[0]))
                        {
                            // A frame counts as good only if it passes the checksum and byte 66
                            // equals 0x01.
                            if (ReceivedCrcOk())
                            {
                                //Sleep for 25ms
                                Thread.Sleep(25);
                                //Clear Error Count
                                m_ErrorCount = 0;
                                //Pass Received Data Up the Chain.
                                SendNewSpiDataEvent();
                                // send Tx data for next SPI transfer
                                SetUpTXBuffer();
                                // The reply goes out only after a good frame. On error the
                                // driver's no-new-data setting resends the last block.
                                SPISlaveTxForNextTransfer(ref TxBuffer[0]);
                                //Added to allow devices to set outputs again even if they don't change
                                SmartHouseController.GlobalApplicationConfigClass.ClearFunctionRunThisScan();
                            }
                            else
                            {
                                //StartMicroRecovery
                                m_ErrorCount++; //Should Reset the Application after some Number of Errors.
                            }
                        }
                        // If the driver returns no data, the error count is left unchanged.
                        break;
                    case 0x00000001:
                        m_ErrorCount++;
                        break;
                    default:
                        m_ErrorCount++; //Should Reset the Application after some Number of Errors.
                        break;
                }

                //Check Driver has Over-Run Condition - Used for Debugging Only
                SPISlaveGetErrorCounters(out HW_RxOverrun, out SW_RxOverrun);


                //ADDED Reset Condition Some CRC Errors... Need to look into this in More Detail maybe due to clock frequency jitter

                if ((m_ErrorCount >= 10))
                {
                    //Added code to Reset the Micro on Continious CRC Errors, only really required first time a second production batch is built because the PCBs are different.
                    if (m_MicroReset == false)
                    {
                        //Set Micro ResetLow
                        HandleGPIO.SetGpioPinLow('A', 26);
                        m_MicroReset = true;
                    }
                    else
                    {
                        //Set Micro Reset High
                        HandleGPIO.SetGpioPinHigh('A', 26);
                        m_MicroReset = false;
                        //Clear Error Count
                        m_ErrorCount = 0;
                    }

                }  
            }
        }

        //Function to Clear the Buffer with Emtpy Busses to Send First SPI Transaction. No CRC Calc
        private void SetUpFirstTXBuffer()
        {
            // create Tx data; all empty with the Counts sent
            for (UInt32 i = 0; i < 64; i++)
            {
                // Bus data is sent as zero in the first frame, so no channel is driven until the
                // application has filled the bus buffers.
                TxBuffer[i] = 0;
            }

            TxBuffer[64] = m_StatusByte_1;		// Reserved
            TxBuffer[65] = m_StatusByte_2;		// Private Label
            TxBuffer[66] = m_StatusByte_3;		// Channels
            TxBuffer[67] = m_StatusByte_4;		// Number of Busses + Run State

            AddCRCToTxBuffer();
        }

        //Function to Copy the Buffer to Send with SPI Transaction and Calculate CRC
        private void SetUpTXBuffer()
        {
            // create Tx data; update status bytes + calculated data
            TxBuffer[0] = m_Bus_0_TX_Buffer[0];
            TxBuffer[1] = m_Bus_0_TX_Buffer[1];
            TxBuffer[2] = m_Bus_0_TX_Buffer[2];
            TxBuffer[3] = m_Bus_0_TX_Buffer[3];
            TxBuffer[4] = m_Bus_0_TX_Buffer[4];
            TxBuffer[5] = m_Bus_0_TX_Buffer[5];
            TxBuffer[6] = m_Bus_0_TX_Buffer[6];
            TxBuffer[7] = m_Bus_0_TX_Buffer[7];
            TxBuffer[8] = m_Bus_0_TX_Buffer[8];
            TxBuffer[9] = m_Bus_0_TX_Buffer[9];
            TxBuffer[10] = m_Bus_0_TX_Buffer[10];
            TxBuffer[11] = m_Bus_0_TX_Buffer[11];
            TxBuffer[12] = m_Bus_0_TX_Buffer[12];
            TxBuffer[13] = m_Bus_0_TX_Buffer[13];
            TxBuffer[14] = m_Bus_0_TX_Buffer[14];
            TxBuffer[15] = m_Bus_0_TX_Buffer[15];

            TxBuffer[16] = m_Bus_1_TX_Buffer[0];
            TxBuffer[17] = m_Bus_1_TX_Buffer[1];
            TxBuffer[18] = m_Bus_1_TX_Buffer[2];
            TxBuffer[19] = m_Bus_1_TX_Buffer[3];
            TxBuffer[20] = m_Bus_1_TX_Buffer[4];
            TxBuffer[21] = m_Bus_1_TX_Buffer[5];
            TxBuffer[22] = m_Bus_1_TX_Buffer[6];
            TxBuffer[23] = m_Bus_1_TX_Buffer[7];
            TxBuffer[24] = m_Bus_1_TX_Buffer[8];
            TxBuffer[25] = m_Bus_1_TX_Buffer[9];
            TxBuffer[26] = m_Bus_1_TX_Buffer[10];
            TxBuffer[27] = m_Bus_1_TX_Buffer[11];
            TxBuffer[28] = m_Bus_1_TX_Buffer[12];
            TxBuffer[29] = m_Bus_1_TX_Buffer[13];
            TxBuffer[30] = m_Bus_1_TX_Buffer[14];
            TxBuffer[31] = m_Bus_1_TX_Buffer[15];

            TxBuffer[32] = m_Bus_2_TX_Buffer[0];
            TxBuffer[33] = m_Bus_2_TX_Buffer[1];
            TxBuffer[34] = m_Bus_2_TX_Buffer[2];
            TxBuffer[35] = m_Bus_2_TX_Buffer[3];
            TxBuffer[36] = m_Bus_2_TX_Buffer[4];
            TxBuffer[37] = m_Bus_2_TX_Buffer[5];
            TxBuffer[38] = m_Bus_2_TX_Buffer[6];
            TxBuffer[39] = m_Bus_2_TX_Buffer[7];
            TxBuffer[40] = m_Bus_2_TX_Buffer[8];
            TxBuffer[41] = m_Bus_2_TX_Buffer[9];
            TxBuffer[42] = m_Bus_2_TX_Buffer[10];
            TxBuffer[43] = m_Bus_2_TX_Buffer[11];
            TxBuffer[44] = m_Bus_2_TX_Buffer[12];
            TxBuffer[45] = m_Bus_2_TX_Buffer[13];
            TxBuffer[46] = m_Bus_2_TX_Buffer[14];
            TxBuffer[47] = m_Bus_2_TX_Buffer[15];

            TxBuffer[48] = m_Bus_3_TX_Buffer[0];
            TxBuffer[49] = m_Bus_3_TX_Buffer[1];
            TxBuffer[50] = m_Bus_3_TX_Buffer[2];
            TxBuffer[51] = m_Bus_3_TX_Buffer[3];
            TxBuffer[52] = m_Bus_3_TX_Buffer[4];
            TxBuffer[53] = m_Bus_3_TX_Buffer[5];
            TxBuffer[54] = m_Bus_3_TX_Buffer[6];
            TxBuffer[55] = m_Bus_3_TX_Buffer[7];
            TxBuffer[56] = m_Bus_3_TX_Buffer[8];
            TxBuffer[57] = m_Bus_3_TX_Buffer[9];
            TxBuffer[58] = m_Bus_3_TX_Buffer[10];
            TxBuffer[59] = m_Bus_3_TX_Buffer[11];
            TxBuffer[60] = m_Bus_3_TX_Buffer[12];
            TxBuffer[61] = m_Bus_3_TX_Buffer[13];
            TxBuffer[62] = m_Bus_3_TX_Buffer[14];
            TxBuffer[63] = m_Bus_3_TX_Buffer[15];

            TxBuffer[64] = m_StatusByte_1;      // Reserved
            TxBuffer[65] = m_StatusByte_2;      // Bus 2 Data
            TxBuffer[66] = m_StatusByte_3;		// Bus 3 Data
            TxBuffer[67] = m_StatusByte_4;		// Public Data

            AddCRCToTxBuffer();
        }

        //Function to Add CRC Calculation to Array from SetUp Tx Buffer Functions.
        private void AddCRCToTxBuffer()
        {
            UInt16 CRC = 0;
            UInt16 i = 0;

            // calculate and append 16 bit CRC
            for (i = 0; i < (64 + 4); i++)
            {
                // Sums bytes 0-67 in 16 bits; wraparound is intended.
                CRC += TxBuffer[i];
            }

            // Two's complement of the sum, so the sum plus this value is 0 mod 65536. For example,
            // a sum of 0x0150 gives 0xFEB0.
            CRC = (UInt16)(~CRC + 1);		// two's compliment

            TxBuffer[68] = (byte)((CRC >> 8) & 0xFF);
            TxBuffer[69] = (byte)(CRC & 0xFF);
        }

        // calculate received CRC and check
        private bool ReceivedCrcOk()
        {
            UInt16 CheckCRC = 0, CRC = 0;

            // check CRC on received data
            for (int i = 0; i < (64 + 4); i++)
            {
                CheckCRC += RxBuffer[i];
            }

            CRC = RxBuffer[68];
            // Rebuilds the checksum in the same order it is sent, high byte first.
            CRC <<= 8;
            CRC |= RxBuffer[69];

            // A correct frame wraps to 0 here, e.g. 0x0150 + 0xFEB0 = 0x10000, which is 0 in 16
            // bits.
            CheckCRC += CRC;

            // if check is zero then no error
            if ((CheckCRC == 0) && (RxBuffer[66] == 0x01))
                return true;
            else
                return false;
        }

        public static uint GetHwRxOverruns()
        {
            return HW_RxOverrun;
        }

        public static uint GetSwRxOverruns()
        {
            return SW_RxOverrun;
        }

        public void StopSpiDriver()
        {
            //Clear Tx Buffer - This will Ensure 0 APPLICATION IF Bus Line Sent to Micro which will Switch Off the APPLICATION Data Transation.
            for (UInt32 i = 0; i < 16; i++)
            {
                // The cleared buffers are built into a frame and queued once the thread is
                // stopped, so the micro receives empty bus data.
                m_Bus_0_TX_Buffer[i] = 0;
                m_Bus_1_TX_Buffer[i] = 0;
                m_Bus_2_TX_Buffer[i] = 0;
                m_Bus_3_TX_Buffer[i] = 0;
            }

            // Abort can end the thread in the middle of a wait or a native call. The handle and
            // the driver are closed only after the abort.
            m_SpiData_Rx_Tx_Thread.Abort();

            SetUpTXBuffer();
            SPISlaveTxForNextTransfer(ref TxBuffer[0]);
            
            //Close the Even
            CloseHandle(m_handle);

            //Close the SPI Driver Module
            SPISlaveClose();
        }

        public void RestartSpiDriver()
        {
            SPISlaveInit();

            SPISlaveConfigure(560, TX_IF_NO_NEW_DATA_TX_LAST_BLOCK);

            // Makes a new thread, which creates the named event again and sends the first frame
            // again.
            m_SpiData_Rx_Tx_Thread = new Thread(SpiDataRxTxMainThread);
            m_SpiData_Rx_Tx_Thread.Priority = ThreadPriority.Highest;
            m_SpiData_Rx_Tx_Thread.Name = @"SpiDriverThread";
            m_SpiData_Rx_Tx_Thread.Start();
        }
        #endregion
        #endregion	// Function_Members
    }
}
