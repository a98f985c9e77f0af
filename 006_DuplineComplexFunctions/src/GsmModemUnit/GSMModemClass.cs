/*
 * Drives a serial-attached GSM modem from one background thread that power-cycles it, configures
 * it with AT commands, then sends queued text messages (optionally after a voice call with a tone)
 * and reads, reports and deletes incoming ones. Bytes arriving from the com port are appended to a
 * shared receive buffer under SyncObj. The state machine in GsmMainThread sends mostly one command
 * per pass and, on a later pass, takes the reply from that buffer through CheckForReceivedData.
 * Unsolicited new-message notices are set aside in m_SmsBuffer and turned into storage indexes by
 * HandleSmsBuffer. ParseReceivedSms then reads each message and raises m_SmsInEvent for
 * subscribers, and the message is deleted. Callers add messages with EnqueueOutgoingSms, and the
 * thread recovers from repeated failures or exceptions by returning to the hardware reset state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GsmComPortSupport;
using SmartHouseController;

namespace GsmModemUnit
{
    /// <summary>
    /// Implements IGsmComPortDataInterface so the shared com port object can push received text
    /// into OnNewGsmComPortReceiveData. The constructor opens the port and starts the worker thread
    /// at once, so an instance owns one running state machine until CloseComPort aborts it.
    /// </summary>
    public class GsmModemClass : IGsmComPortDataInterface 
    {
        #region Events
        /// <summary>
        /// Raised from the modem thread, inside ParseReceivedSms, once per unread message read from
        /// storage; handlers run synchronously on that thread, so a slow handler holds up all modem
        /// traffic.
        /// </summary>
        public event SmsInEventHandler m_SmsInEvent;
        /// <summary>
        /// Guards m_ReceiveBuffer between the com-port callback, which appends to it, and the modem
        /// thread, which takes it and clears it.
        /// </summary>
        private Object SyncObj = new Object();        
        #endregion

        #region Local variables
        /// <summary>
        /// Accumulates raw modem output until the modem thread takes it; each read through
        /// CheckForReceivedData empties it completely, so text that arrived after the line the
        /// caller wanted is discarded.
        /// </summary>
        private string m_ReceiveBuffer = "";
        /// <summary>
        /// Current step of the state machine; starting at RESET_GSM_HW makes the first pass
        /// power-cycle the modem before anything else is sent.
        /// </summary>
        private GsmMainThreadStates m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
        /// <summary>
        /// Messages waiting to go out. The head is only peeked while it is being sent and is
        /// removed after success or after a final send failure; RESET_GSM_HW clears the whole
        /// queue.
        /// </summary>
        private Queue<OutGoingSms> m_OutGoingSmsQueue = new Queue<OutGoingSms>();
        /// <summary>
        /// Copy of the queue head taken in the idle state; the send and voice-call states read the
        /// number and text from it.
        /// </summary>
        private OutGoingSms m_CurrentOutSms;
        /// <summary>
        /// False while the send state still needs the '&gt;' prompt after the number, true once the
        /// prompt arrived and the text itself is to be sent. The idle state sets it back to false
        /// before each new message.
        /// </summary>
        private bool m_PhoneNumberSent = false;
        private Thread m_GsmMainThread = null;
        /// <summary>
        /// When true, the first arrival in the idle state diverts to DELETE_SIM_CARD to remove the
        /// messages stored on the SIM.
        /// </summary>
        private bool m_EraseSimAtStartup = false;
        /// <summary>
        /// When true, an outgoing message is preceded by a voice call to the same number; the SMS
        /// is still sent after the hang-up.
        /// </summary>
        private bool m_UseVoiceCall = false;
        /// <summary>
        /// Counts main-loop passes; above 50000 the machine is forced back to RESET_GSM_HW. Each
        /// pass ends in a 500 ms sleep, so 50000 passes take at least 25000 seconds, roughly seven
        /// hours, before this periodic reset.
        /// </summary>
        private int timeToResetGSM = 0;
        /// <summary>
        /// Counts passes that did not zero it; once it passes 30 while idle and
        /// Program.GSM_UpdateData is set, the machine detours through GET_SIGNAL_STRENGTH_INFO and
        /// GET_HLR_CONNECT_INFO back to idle. States that zero it push the next refresh back by 31
        /// passes.
        /// </summary>
        private int timeToRequetSignalStrenght = 0;

        #region GlobalDataFromGsm
        
        #region Default at signals
        /// <summary>
        /// Most states compare the reply exactly against these RES_ strings after
        /// CheckForReceivedData has cut out one line, so any extra text on that line counts as a
        /// mismatch.
        /// </summary>
        private string CMD_FindGsmModule        = "AT\r";
        private string RES_FindGsmModule        = "OK";
        
        private string CMD_SendPinCode          = "AT+CPIN=<SIM_PIN>\r";
        private string RES_SendPinCode          = "OK";

        private string CMD_GetImeiNumber        = "AT+CGSN\r";

        private string CMD_SetLedPinOperation   = "AT^SSYNC=1\r";
        private string RES_SetLedPinOperation   = "OK";

        /// <summary>
        /// AT+CMGF=1 selects text mode, which the send and read states rely on: they send plain
        /// text ended by Ctrl-Z and pick quoted header fields out of +CMGR and +CMGL lines.
        /// </summary>
        private string CMD_SetSmsText           = "AT+CMGF=1\r";
        private string RES_SetSmsText           = "OK";

        /// <summary>
        /// Makes the modem announce newly stored messages with +CMTI lines, which
        /// CheckForReceivedData sets aside for HandleSmsBuffer.
        /// </summary>
        private string CMD_SetSmsReceive        = "AT+CNMI=3,1,0,2,1\r";
        private string RES_SetSmsReceive        = "OK";

        private string CMD_SetStorageSequence   = "AT^SSMSS=1\r";

        private string CMD_SetSmsStorage        = "AT+CPMS=SM,SM,SM\r";

        /// <summary>
        /// The +CREG and +CSQ replies are decoded by character position in their states rather than
        /// by splitting on separators.
        /// </summary>
        private string CMD_GetGsmNetStatus      = "AT+CREG?\r";
        private string RES_GetGsmNetStatus      = "+CREG:";

        private string CMD_GetSignalStrength    = "AT+CSQ\r";
        private string RES_GetSignalStrength    = "+CSQ:";

        private string CMD_GetHlrInfo           = "AT+CCFC=?\r";
        private string RES_GetHlrInfo           = "+CCFC:";

        /// <summary>
        /// The number is appended as given, followed by a carriage return; the modem answers with
        /// the '&gt;' prompt before it accepts the message text.
        /// </summary>
        private string CMD_SendPhoneNr          = "AT+CMGS=";
        private string RES_SendPhoneNr          = ">";

        /// <summary>
        /// Ctrl-Z (0x1A) ends the message text of a text-mode AT+CMGS and makes the modem transmit
        /// it.
        /// </summary>
        private char CMD_SendSmsText            = (char)0x1A;

        /// <summary>
        /// Unsolicited notice of a newly stored message; any received chunk containing it is copied
        /// to m_SmsBuffer before the receive buffer is cleared.
        /// </summary>
        private string RES_NewSmsReceived       = "+CMTI:";
        
        private string CMD_ReadReceivedSms      = "AT+CMGR=";
        private string RES_ReadReceivedSms      = "+CMGR:";

        private string CMD_DeleteOneSms         = "AT+CMGD=";
        private string RES_DeleteOneSms         = "OK";
        
        /// <summary>
        /// Lists all stored messages; UpdateSmsToDeleteList collects the index that follows each ':
        /// ' in the reply.
        /// </summary>
        private string CMD_ListAllSms           = "AT+CMGL=ALL\r";
        private string RES_ListAllSms           = "+CMGL";

        /// <summary>
        /// ATD followed by the number and ';' dials a voice call.
        /// </summary>
        private string CMD_VoiceCall            = "ATD ";
        private string RES_VoiceCall_1          = "CONNECT";
        private string RES_VoiceCall_2          = "OK";

        private string CMD_DtmfTone             = "AT+VTS=42024\r";
        private string RES_DtmfTone             = "OK";

        private string CMD_HangUp               = "ATH\r";
        private string RES_HangUp               = "OK";

        /// <summary>
        /// Not AT commands: raw tokens written to the same port during the hardware reset sequence,
        /// the power-down one first and the start one after a ten-second wait.
        /// </summary>
        private string CMD_StartGSMWithIgt      = "UUIGTONUU";
        private string CMD_PowerDownWithPd      = "UUPDPONUU";
        #endregion Default at signals

        // Module and SIM information
        private ulong m_ModemImeiNumber =0;
        /// <summary>
        /// Taken from the last character of the +CREG reply minus '0'; zeroed by RESET_GSM_HW.
        /// </summary>
        private uint m_GsmNetConnectionState = 0;
        /// <summary>
        /// Raw +CSQ value as parsed from one or two digits; GetGsmNetSignalStrength maps it to
        /// bars, and RESET_GSM_HW or a failed parse sets it to 0.
        /// </summary>
        private uint m_GsmNetSignalStrength = 0;

        // Sms Information
        private Queue<uint> m_SmsIndexList = new Queue<uint>();
        /// <summary>
        /// Indexes collected by UpdateSmsToDeleteList during the startup erase; DELETE_SIM_CARD
        /// drains them with one AT+CMGD each.
        /// </summary>
        private Queue<uint> m_SmsIndexToDeleteList = new Queue<uint>();
        /// <summary>
        /// Raw received chunks that contained +CMTI, copied out by CheckForReceivedData and turned
        /// into indexes by HandleSmsBuffer, which then clears the list. Both run on the modem
        /// thread.
        /// </summary>
        private List<string> m_SmsBuffer = new List<string>();

        // Local variables
        private bool m_GsmModemHasBeenIdleOnce = false;

        // Main thread states
        enum GsmMainThreadStates
        {
            /// <summary>
            /// The setup states from POLL_FOR_GSM_HW_RESPONSE to GET_HLR_CONNECT_INFO run in
            /// declaration order, except that a plain OK to the PIN command skips the IMEI and LED
            /// states. The traffic states after GSM_MAIN_STATE_IDLE lead back to idle or to
            /// RESET_GSM_HW. TEST_GSM has no case in the switch, so it falls into the default
            /// branch, which resets.
            /// </summary>
            RESET_GSM_HW ,             
            POLL_FOR_GSM_HW_RESPONSE ,      
            SEND_MODEM_PIN_CODE ,           
            GET_IMEI_NUMBER ,               
            SET_LED_PIN_OPERATION ,         
            INIT_SMS_IN_TEXT_FORMAT ,       
            INIT_SMS_RECEIVE_EVENT,         
            SET_SMS_STORAGE_SEQUENCE ,      
            INIT_SMS_PREFERRED_STORAGE ,    
            GET_GSM_NET_CONNECT_INFO ,      
            GET_SIGNAL_STRENGTH_INFO ,      
            GET_HLR_CONNECT_INFO ,          
            GSM_MAIN_STATE_IDLE ,           
            SEND_SMS ,                      
            RECEIVE_SMS ,                   
            DELETE_SMS ,                    
            DELETE_SIM_CARD ,               
            VOICE_CALL_DIAL_UP ,            
            VOICE_CALL_WAIT_CONNECT ,       
            VOICE_CALL_SEND_TONE ,          
            VOICE_CALL_HANG_UP ,            
            TEST_GSM   
        };


        #endregion
        #endregion

        #region GlobalMethods
        
        /// <summary>
        /// Subscribes before opening the port, so the first bytes already reach m_ReceiveBuffer,
        /// then starts the worker at once. SetEraseSimAtStartup takes effect only if it is called
        /// before the thread first reaches idle. The reset sequence alone sleeps for sixteen
        /// seconds before that. SetUseVoiceCall can be changed at any time and applies to the next
        /// message.
        /// </summary>
        public GsmModemClass()
        {
            // Start com port
            GlobalApplicationConfigClass.main_GsmComPort.SubscribeToComPortDataReceivedEvent(this);
            GlobalApplicationConfigClass.main_GsmComPort.OpenComPort();
            // Start Main Thread
            m_GsmMainThread = new Thread(GsmMainThread);
            m_GsmMainThread.Priority = ThreadPriority.Normal;
            m_GsmMainThread.Name = "GsmModemThread";
            m_GsmMainThread.Start();
        }

        /// <summary>
        /// Read only on the first idle pass; later changes have no effect because
        /// m_GsmModemHasBeenIdleOnce stays true after that pass, even across hardware resets.
        /// </summary>
        public void SetEraseSimAtStartup(bool EraseSimAtStartup)
        {
            m_EraseSimAtStartup = EraseSimAtStartup;
        }

        /// <summary>
        /// Checked each time the idle state picks up a message, so changing it affects the next
        /// message taken from the queue.
        /// </summary>
        public void SetUseVoiceCall(bool UseVoiceCall)
        {
            m_UseVoiceCall = UseVoiceCall;
        }

        /// <summary>
        /// Unsubscribing first stops further callbacks from writing to the buffer while the port
        /// closes; the worker thread is then aborted wherever it is in its loop.
        /// </summary>
        public void CloseComPort()
        {
            GlobalApplicationConfigClass.main_GsmComPort.UnSubscribeFromComPortDataReceivedEvent(this);
            GlobalApplicationConfigClass.main_GsmComPort.CloseComPort();
            if (m_GsmMainThread != null)
            {
                m_GsmMainThread.Abort();
            }
        }

        /// <summary>
        /// Writes the command text to the port; the debug text drops carriage returns, but the
        /// transmitted string keeps them.
        /// </summary>
        private void TransmitAtCommand(string UnicodeCmdToTransmit)
        {
            // Transmitt string
             LocalDebug("GSM -> command to GSM: " + UnicodeCmdToTransmit.Replace("\r", ""));
            GlobalApplicationConfigClass.main_GsmComPort.TransmitOnComport(UnicodeCmdToTransmit);
        }

        /// <summary>
        /// Sends the port object's sync character; the reset sequence calls this forty times, 100
        /// ms apart.
        /// </summary>
        private void TransmitSynk()
        {
            GlobalApplicationConfigClass.main_GsmComPort.TransmitSynkChar();
        }

        /// <summary>
        /// Runs on the port's receive side and only appends, leaving line splitting and clearing to
        /// the modem thread.
        /// </summary>
        public void OnNewGsmComPortReceiveData(Object Sender, GsmComPortDataReceivedEventArgs Args)
        {
            Monitor.Enter(SyncObj);
            {               
                m_ReceiveBuffer                 += Args.GetNewDataReceivedString(); 
            }
            Monitor.Exit(SyncObj);
        }
        /// <summary>
        /// Maps the raw +CSQ value to 0 to 4 bars: 99, which the AT standard uses for an unknown
        /// signal, gives 0; 0 to 14 give 1; 15 to 19 give 2; 20 to 24 give 3; anything higher gives
        /// 4. A reply of 17, for example, gives 2. The 0 stored by a reset or a failed parse falls
        /// in the first range and gives 1.
        /// </summary>
        public int GetGsmNetSignalStrength()
        {
            if (m_GsmNetSignalStrength == 99)
            {
                return 0;
            }
            else if (m_GsmNetSignalStrength <= 14)
            {
                return 1;
            }
            else if (m_GsmNetSignalStrength <= 19)
            {
                return 2;
            }
            else if (m_GsmNetSignalStrength <= 24)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }
        #endregion GlobalMethods

        #region LocalMethods

        /// <summary>
        /// Takes everything received so far under SyncObj and empties the buffer. With
        /// GetAllReceivedChars true the whole text is returned. With false only the text between
        /// the first CR LF and the next one is returned. In both cases a chunk holding +CMTI is
        /// first copied to m_SmsBuffer, so new-message notices survive even when the caller was
        /// waiting for another reply.
        /// </summary>
        private string CheckForReceivedData(bool GetAllReceivedChars)
        {
            int idx_carriage_return=0;
            int idx_line_feed = 0;
            string DataBuffer = "";

            try
            {
                Monitor.Enter(SyncObj);

                if (m_ReceiveBuffer.Length > 0)
                {
                   

                    // Check if any sms has been received
                    if (m_ReceiveBuffer.IndexOf(RES_NewSmsReceived) != -1)
                        m_SmsBuffer.Add(m_ReceiveBuffer);

                    // Get buffer from receive    
                    if (GetAllReceivedChars == false)
                    {
                        // With command echo, AT\r\r\nOK\r\n has its first CR LF at 3 and the next
                        // at 6, so the result is the two characters starting at 5, which is OK.
                        idx_carriage_return = m_ReceiveBuffer.IndexOf("\r\n");
                        idx_line_feed = m_ReceiveBuffer.IndexOf("\r\n", idx_carriage_return + 1);
                        // A buffer that begins with CR LF, or that holds fewer than two of them,
                        // yields an empty string while its content is still dropped; the calling
                        // states count the empty result as a failed try and resend.
                        if ((idx_carriage_return != 0) && (idx_carriage_return != -1) && (idx_line_feed != 0) && (idx_line_feed != -1))
                        {
                            idx_carriage_return += 2;
                            DataBuffer = m_ReceiveBuffer.Substring(idx_carriage_return, idx_line_feed - idx_carriage_return);
                        }
                    }
                    else
                    {
                        DataBuffer = m_ReceiveBuffer;
                    }

                    m_ReceiveBuffer = ""; // Reset buffer



                }
                Monitor.Exit(SyncObj);
            }
            catch (System.Exception)
            {
                // On an exception the received text is dropped and the empty string is returned.
                m_ReceiveBuffer = "";
            }

            return DataBuffer;
        }

        /// <summary>
        /// Polls the receive buffer every 100 ms for the +CMGS confirmation and gives up after 15
        /// polls, about 1.5 seconds. The SEND_SMS state compares the result against three fixed
        /// strings; SMS ERROR is returned only if ERROR is present when the wait runs out. The
        /// buffer is only read here, not cleared.
        /// </summary>
        private string CheckForSMSSent()
        {
            int timeout = 0;
            while (m_ReceiveBuffer.IndexOf("+CMGS") == -1)
            {
                Thread.Sleep(100);
                timeout++;

                if (timeout >= 15) // timeout
                {
                    if (m_ReceiveBuffer.IndexOf("ERROR") >= 0) // error
                    {
                        return "SMS ERROR";
                    }
                    else
                    {
                        return "REPLY TIMEOUT";
                    }
                }
            }

            return "SMS SENT";
        }

        /// <summary>
        /// Endless loop that runs one state step per pass. Most request and reply states follow one
        /// pattern. While GsmÆØÅTranferOutInit is false, the command is sent and the flag is set.
        /// On the next pass the reply is read. A match clears the flag and TimeToSendAtCommand and
        /// moves on. A mismatch clears the flag so that the command is resent, and ten tries lead
        /// to RESET_GSM_HW. An exception in any step also leads there.
        /// </summary>
        private void GsmMainThread()
        {
            // Shared by all states: false means the next pass sends the current state's command,
            // true means it reads the reply.
            bool GsmÆØÅTranferOutInit = false;
            // Retry count for the current state; cleared on each success and in RESET_GSM_HW.
            uint TimeToSendAtCommand = 0;
            string RxBuffer = "";
            // Lets the module-not-found path log and zero Program.GSM_SignalStatus once per run of
            // failed searches; it becomes true again only when the module answers.
            bool PrimLvl = true;
            bool Operatoreprompt = true;

            while (true)
            {
                #region try

                try
                {
                    // Check timer
                    timeToResetGSM++;
                    // Checked before the switch, so the forced reset also interrupts a send, a
                    // call or the SIM erase.
                    if (timeToResetGSM > 50000)
                    {
                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                        timeToResetGSM = 0;
                    }

                    // The signal refresh starts only from idle; the counter then starts again from
                    // 0.
                    if (m_GsmCurrentState == GsmMainThreadStates.GSM_MAIN_STATE_IDLE && (timeToRequetSignalStrenght > 30) && Program.GSM_UpdateData)
                    {
                        m_GsmCurrentState = GsmMainThreadStates.GET_SIGNAL_STRENGTH_INFO;
                        timeToRequetSignalStrenght = 0;
                    }
                    else
                    {
                        timeToRequetSignalStrenght++;
                    }

                    switch (m_GsmCurrentState)
                    {
                        #region Reset GSM HW
                        // Everything queued for sending is discarded here, including the message
                        // that led to the reset, and the parsed modem values are zeroed. The two
                        // SMS index queues and m_SmsBuffer are left as they are.
                        case GsmMainThreadStates.RESET_GSM_HW:
                            m_OutGoingSmsQueue.Clear();
                            Monitor.Enter(SyncObj);
                            m_ReceiveBuffer = "";
                            Monitor.Exit(SyncObj);
                            GsmÆØÅTranferOutInit = false;
                            TimeToSendAtCommand = 0;
                            m_ModemImeiNumber = 0;
                            m_GsmNetConnectionState = 0;
                            m_GsmNetSignalStrength = 0;
                            Operatoreprompt = true;

                            LocalDebug("GSM -> Comando di RESET");

                            // Synk calibration
                            LocalDebug("GSM -> -------------------------------> Start Calibrazione");
                            // Forty sync characters 100 ms apart, then a one-second pause, the
                            // power-down token, ten seconds for the module to stop and the start
                            // token; together these sleeps make a reset last at least sixteen
                            // seconds.
                            for (int i = 0; i < 40; i++)
                            {
                                TransmitSynk();
                                Thread.Sleep(100);
                            }
                            LocalDebug("GSM -> -------------------------------> Stop Calibrazione");
                            Thread.Sleep(1000);
                            // Stop device
                            TransmitAtCommand(CMD_PowerDownWithPd);
                            LocalDebug("GSM -> Comando di spegnimento");
                            Thread.Sleep(10000);
                            LocalDebug("GSM MODULE ->  Comando di accensione");
                            TransmitAtCommand(CMD_StartGSMWithIgt);
                            Thread.Sleep(1000);

                            m_GsmCurrentState = GsmMainThreadStates.POLL_FOR_GSM_HW_RESPONSE;
                            RxBuffer = "";
                            break;
                        #endregion Reset GSM HW

                        #region Poll for HW response
                        case GsmMainThreadStates.POLL_FOR_GSM_HW_RESPONSE:

                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_FindGsmModule);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                // Expects exactly OK on the line after the echoed AT.
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.CompareTo(RES_FindGsmModule) == 0)
                                {
                                    LocalDebug("GSM -> Found and connected to GSM Module");
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    PrimLvl = true;
                                    m_GsmCurrentState = GsmMainThreadStates.SEND_MODEM_PIN_CODE;
                                    RxBuffer = "";
                                }
                                else
                                {                                    
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 10 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    // After ten failed tries the modem is power-cycled again;
                                    // RESET_GSM_HW zeroes TimeToSendAtCommand, so the next search
                                    // again allows ten tries.
                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        if (PrimLvl == true)
                                        {
                                            LocalDebug("GSM -> GSM Module Error: Could not find GSM module!");
                                            Program.GSM_SignalStatus = 0;
                                            PrimLvl = false;
                                            RxBuffer = "";
                                        }
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            Thread.Sleep(100);
                            break;
                        #endregion Pool for HW response

                        #region Send modem pin code
                        case GsmMainThreadStates.SEND_MODEM_PIN_CODE:
                            // Zeroing the refresh counter here and in the other busy states keeps
                            // a signal refresh from being due right after they finish.
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SendPinCode);
                                GsmÆØÅTranferOutInit = true;
                                Thread.Sleep(200);
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                // A plain OK moves straight to INIT_SMS_IN_TEXT_FORMAT, so
                                // GET_IMEI_NUMBER and SET_LED_PIN_OPERATION run only when the PIN
                                // command failed and the follow-up query reported READY.
                                if (RxBuffer.CompareTo(RES_SendPinCode) == 0)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.INIT_SMS_IN_TEXT_FORMAT;
                                    RxBuffer = "";
                                }
                                else
                                {
                                    // On ERROR the PIN state is queried with AT+CPIN? and the flag
                                    // stays true, so the next pass reads the answer to that query
                                    // instead of resending the PIN; +CPIN: READY there means the
                                    // SIM needs no further PIN.
                                    if (RxBuffer.CompareTo("ERROR") == 0)
                                    {
                                        Program.GSM_SignalStatus = 0;
                                        TransmitAtCommand("AT+CPIN?\r");
                                        GsmÆØÅTranferOutInit = true;
                                        RxBuffer = "";
                                        Thread.Sleep(200);

                                    }
                                    else
                                    {
                                        if (RxBuffer.CompareTo("+CPIN: READY") == 0)
                                        {
                                            GsmÆØÅTranferOutInit = false;
                                            TimeToSendAtCommand = 0;
                                            m_GsmCurrentState = GsmMainThreadStates.GET_IMEI_NUMBER;
                                            LocalDebug("GSM -> PIN set!");
                                            RxBuffer = "";
                                        }
                                        else
                                        {
                                            // Any other reply, including an empty one, resends the
                                            // PIN command on the next pass; after ten such tries
                                            // the modem is reset.
                                            GsmÆØÅTranferOutInit = false;
                                            TimeToSendAtCommand++;

                                            if (TimeToSendAtCommand >= 10)
                                            {
                                                m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                                RxBuffer = "";
                                            }

                                            Thread.Sleep(500);
                                        }
                                    }
                                }
                            }
                            break;
                        #endregion Send modem pin code                  

                        #region Get Modem IMEI information
                        case GsmMainThreadStates.GET_IMEI_NUMBER:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_GetImeiNumber);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.Length > 0)
                                {
                                    // The line must hold digits only: Convert.ToUInt64 throws on
                                    // anything else, and the outer catch then sends the machine to
                                    // RESET_GSM_HW.
                                    m_ModemImeiNumber = Convert.ToUInt64(RxBuffer);
                                   
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.SET_LED_PIN_OPERATION;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 12 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Get Modem IMEI information

                        #region Set Led Pin Operation
                        case GsmMainThreadStates.SET_LED_PIN_OPERATION:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SetLedPinOperation);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.CompareTo(RES_SetLedPinOperation) == 0)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.INIT_SMS_IN_TEXT_FORMAT;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 13 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());
                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Set Led Pin Operation

                        #region Init SMS Text Format
                        case GsmMainThreadStates.INIT_SMS_IN_TEXT_FORMAT:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SetSmsText);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.CompareTo(RES_SetSmsText) == 0)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.INIT_SMS_RECEIVE_EVENT;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 14 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());
                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Init Sms Text Format

                        #region Init SMS Receive Event
                        case GsmMainThreadStates.INIT_SMS_RECEIVE_EVENT:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SetSmsReceive);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.CompareTo(RES_SetSmsReceive) == 0)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.SET_SMS_STORAGE_SEQUENCE;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 15 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Init SMS Receive Event

                        #region SetSmsStorageSequence
                        case GsmMainThreadStates.SET_SMS_STORAGE_SEQUENCE:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SetStorageSequence);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                // The storage replies are searched for OK anywhere in the whole
                                // received text rather than cut to one line, so lines printed
                                // before the OK do not count as a mismatch.
                                RxBuffer = CheckForReceivedData(true);

                                if (RxBuffer.IndexOf("OK") != -1)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.INIT_SMS_PREFERRED_STORAGE;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 16 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion SetSmsStorageSequence   

                        #region Init preferred sms storage
                        case GsmMainThreadStates.INIT_SMS_PREFERRED_STORAGE:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_SetSmsStorage);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(true);

                                if (RxBuffer.IndexOf("OK") != -1)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.GET_GSM_NET_CONNECT_INFO;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 17 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Init preferred sms storage

                        #region Get GSM Net Connect Information
                        case GsmMainThreadStates.GET_GSM_NET_CONNECT_INFO:
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_GetGsmNetStatus);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);
                                // The status is the last character minus '0', so +CREG: 0,1 gives
                                // 1. An empty reply makes the index -1, which throws, and the
                                // outer catch turns that into a reset.
                                m_GsmNetConnectionState = (uint)RxBuffer[RxBuffer.Length - 1] - 48;
                                if (RxBuffer.StartsWith(RES_GetGsmNetStatus))
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.GET_SIGNAL_STRENGTH_INFO;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 18 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }

                            break;
                        #endregion Get GSM Net Connect Information 
                       
                        // Reached during setup and from idle for the periodic refresh; both paths
                        // continue to GET_HLR_CONNECT_INFO, including after ten failed tries,
                        // instead of resetting.
                        case GsmMainThreadStates.GET_SIGNAL_STRENGTH_INFO:
                            int idx=0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_GetSignalStrength);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);
                                // Replies of eight characters or fewer set the value to 0.
                                if (RxBuffer.Length>8)
                                {
                                try
                                {
                               
                                idx = RxBuffer.IndexOf(",");
                                
                                // The comma position tells how many digits follow the
                                // six-character +CSQ: prefix. +CSQ: 17,99 has its comma at 8, so
                                // characters 6 and 7 give 1*10+7 = 17. +CSQ: 9,99 has its comma at
                                // 7 and gives 9. A comma at any other position stores 0.
                                if (idx == 7)
                                {
                                    m_GsmNetSignalStrength = (uint)RxBuffer[6] - 48;
                                }
                                else if (idx == 8)
                                {
                                    m_GsmNetSignalStrength = ((uint)RxBuffer[6] - 48)*10; 
                                    m_GsmNetSignalStrength += (uint)RxBuffer[7] - 48;
                                }
                                else
                                {
                                    m_GsmNetSignalStrength = 0;
                                }
                                }catch{}
                                }
                                else {
                                    m_GsmNetSignalStrength = 0;
                                }
                                if (RxBuffer.StartsWith(RES_GetSignalStrength))
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.GET_HLR_CONNECT_INFO;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 19 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        TimeToSendAtCommand = 0;
                                        m_GsmCurrentState = GsmMainThreadStates.GET_HLR_CONNECT_INFO;
                                    }

                                    Thread.Sleep(500);
                                }
                                RxBuffer = "";
                            }

                            // Published on every pass through this state, including the pass that
                            // only sends the command, so the global status shows the last parsed
                            // value mapped to bars.
                            Program.GSM_SignalStatus = GetGsmNetSignalStrength();

                            break;
                        #region Get HLR Connect Information
                        case GsmMainThreadStates.GET_HLR_CONNECT_INFO:
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_GetHlrInfo);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                // A reply starting with +CCFC: completes setup; ten failures to
                                // get it reset the modem, unlike the signal state.
                                if (RxBuffer.StartsWith(RES_GetHlrInfo))
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.GSM_MAIN_STATE_IDLE;
                                    if (Operatoreprompt == true)
                                    {
                                        Operatoreprompt = false;
                                    }
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 10 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion Get HLR Connect Information

                        #region GSM Main State IDLE
                        case GsmMainThreadStates.GSM_MAIN_STATE_IDLE:
                            // The erase runs only on the first idle pass of the object's life,
                            // because m_GsmModemHasBeenIdleOnce is set at the end of that pass and
                            // no reset clears it.
                            if (m_EraseSimAtStartup)
                            {
                                if (!m_GsmModemHasBeenIdleOnce)
                                {
                                    m_GsmCurrentState = GsmMainThreadStates.DELETE_SIM_CARD;  // Only erase SIM card when first entering this state
                                }
                            }

                            // On the first idle pass this flag is still false, so nothing is sent
                            // or read then. From the second pass on, outgoing messages are served
                            // before incoming ones.
                            if (m_GsmModemHasBeenIdleOnce)
                            {
                                if (m_OutGoingSmsQueue.Count > 0)
                                {
                                    if (m_UseVoiceCall)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_DIAL_UP;
                                    }
                                    else
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.SEND_SMS;
                                    }
                                    // The message stays in the queue while it is being worked on;
                                    // only the SEND_SMS state removes it.
                                    m_CurrentOutSms = m_OutGoingSmsQueue.Peek();
                                    m_PhoneNumberSent = false;
                                }
                                else
                                {
                                    // Draining the receive buffer here is what collects +CMTI
                                    // notices into m_SmsBuffer; the returned text itself is not
                                    // used.
                                    CheckForReceivedData(true);
                                    if (m_SmsBuffer.Count > 0)
                                    {
                                        HandleSmsBuffer();
                                    }

                                    // Each index is read and then deleted before idle looks at the
                                    // queue again, so stored messages are handled one at a time in
                                    // the order their notices arrived.
                                    if (m_SmsIndexList.Count > 0)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RECEIVE_SMS;
                                    }

                                }

                            }

                            m_GsmModemHasBeenIdleOnce = true;

                            break;
                        #endregion GSM Main State IDLE

                        #region Send SMS
                        case GsmMainThreadStates.SEND_SMS:
                            timeToRequetSignalStrenght = 0;
                            // INIT DIALOG
                            if (m_PhoneNumberSent == false)
                            {

                                // First phase: send AT+CMGS with the number and wait for the '>'
                                // prompt anywhere in the received text. Ten misses reset the
                                // modem, and the reset empties the outgoing queue, so this message
                                // is dropped.
                                if (GsmÆØÅTranferOutInit == false)
                                {
                                    TransmitAtCommand(CMD_SendPhoneNr + m_CurrentOutSms.PhoneNumber + "\r");
                                    GsmÆØÅTranferOutInit = true;
                                }
                                else
                                {
                                    RxBuffer = CheckForReceivedData(true);

                                    if (RxBuffer.IndexOf(RES_SendPhoneNr) != -1)
                                    {
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand = 0;
                                        m_PhoneNumberSent = true;
                                        Thread.Sleep(100);
                                    }
                                    else
                                    {
                                        m_PhoneNumberSent = false;
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand++;
                                        LocalDebug("GSM -> punto 1 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                        if (TimeToSendAtCommand >= 10)
                                        {
                                            TimeToSendAtCommand = 0;
                                            m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                        }

                                        Thread.Sleep(500);
                                    }
                                }
                            }
                            else
                            {
                                if (GsmÆØÅTranferOutInit == false)
                                {
                                    // Clearing the buffer before sending the text means
                                    // CheckForSMSSent can match only a confirmation that arrives
                                    // after this text.
                                    m_ReceiveBuffer = "";
                                    // Letters covered by ReplaceÆØÅinSms are converted to their
                                    // codes, and Ctrl-Z is appended to end the text.
                                    TransmitAtCommand(ReplaceÆØÅinSms(m_CurrentOutSms.TextOut, false) + CMD_SendSmsText);

                                    GsmÆØÅTranferOutInit = true;
                                }
                                else
                                {
                                    // CheckForSMSSent blocks this thread for up to about 1.5
                                    // seconds while it waits.
                                    string strResult = CheckForSMSSent();
                        
                                    if (strResult == "SMS SENT")
                                    {
                                        m_OutGoingSmsQueue.Dequeue();
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand = 0;
                                        Thread.Sleep(1000);
                                        m_GsmCurrentState = GsmMainThreadStates.GSM_MAIN_STATE_IDLE;

                                    }
                                    else
                                    {
                                        if (strResult == "SMS ERROR" || strResult == "REPLY TIMEOUT")
                                        {
                                            LocalDebug("GSM -> Errore nell'invio del messaggio");
                                        }

                                        // On error or timeout the message is removed as well, so
                                        // it is not tried again, and the modem is power-cycled.
                                        GsmÆØÅTranferOutInit = false;
                                        m_OutGoingSmsQueue.Dequeue();
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;

                                        Thread.Sleep(500);
                                    }
                                }
                            }
                            // This sleep applies to both phases, so with the loop's own sleep each
                            // pass here lasts at least one second.
                            Thread.Sleep(500);

                            break;
                        #endregion Send SMS

                        #region Receive SMS
                        case GsmMainThreadStates.RECEIVE_SMS:
                            {
                                timeToRequetSignalStrenght = 0;
                                if (GsmÆØÅTranferOutInit == false)
                                {
                                    // The index at the head of m_SmsIndexList is read with
                                    // AT+CMGR; the whole received text is searched for +CMGR: and
                                    // handed to ParseReceivedSms.
                                    TransmitAtCommand(CMD_ReadReceivedSms + m_SmsIndexList.Peek().ToString() + "\r");
                                    GsmÆØÅTranferOutInit = true;
                                }
                                else
                                {
                                    RxBuffer = CheckForReceivedData(true);

                                    if (RxBuffer.IndexOf(RES_ReadReceivedSms) != -1)
                                    {
                                        // The return value is not checked: whether parsing
                                        // succeeded or a handler failed, the message is deleted
                                        // next.
                                        ParseReceivedSms(RxBuffer);

                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand = 0;
                                        m_GsmCurrentState = GsmMainThreadStates.DELETE_SMS;
                                    }
                                    else
                                    {
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand++;
                                        LocalDebug("GSM -> punto 3 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                        if (TimeToSendAtCommand >= 10)
                                        {
                                            m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                        }

                                        Thread.Sleep(500);
                                    }
                                }
                            }
                            break;
                        #endregion Receive SMS

                        #region DELETE_SMS
                        case GsmMainThreadStates.DELETE_SMS:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                // Deletes the index that was just read; it leaves the queue only
                                // after the modem confirms with OK, so a failed delete is tried
                                // again.
                                TransmitAtCommand(CMD_DeleteOneSms + m_SmsIndexList.Peek().ToString() + "\r");
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                if (RxBuffer.IndexOf(RES_DeleteOneSms) != -1)
                                {
                                    m_SmsIndexList.Dequeue();
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.GSM_MAIN_STATE_IDLE;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 4 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());
                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion DELETE_SMS

                        #region Delete SIM card
                        case GsmMainThreadStates.DELETE_SIM_CARD:
                            // Two phases. While the delete list is empty, all messages are listed
                            // and their indexes collected; otherwise the head index is deleted,
                            // one per reply. When the list runs dry the listing is repeated, and
                            // the state returns to idle only when a listing reply holding +CMGL
                            // yields no index.
                            if (m_SmsIndexToDeleteList.Count == 0)
                            {
                                if (GsmÆØÅTranferOutInit == false)
                                {
                                    TransmitAtCommand(CMD_ListAllSms);
                                    GsmÆØÅTranferOutInit = true;
                                }
                                else
                                {
                                    RxBuffer = CheckForReceivedData(true);

                                    // A reply without +CMGL, such as a bare OK from an empty
                                    // store, counts as a failed try. After ten of them the modem
                                    // is reset, and since the idle flag is already set the erase
                                    // does not start again.
                                    if (RxBuffer.IndexOf(RES_ListAllSms) != -1)
                                    {
                                        UpdateSmsToDeleteList(RxBuffer);


                                        if (m_SmsIndexToDeleteList.Count == 0)
                                        {
                                            m_GsmCurrentState = GsmMainThreadStates.GSM_MAIN_STATE_IDLE;
                                        }

                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand = 0;
                                    }
                                    else
                                    {
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand++;
                                        LocalDebug("GSM -> punto 5 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                        if (TimeToSendAtCommand >= 10)
                                        {
                                            m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                        }

                                        Thread.Sleep(500);
                                    }
                                }
                            }
                            else
                            {
                                if (GsmÆØÅTranferOutInit == false)
                                {
                                    TransmitAtCommand(CMD_DeleteOneSms + m_SmsIndexToDeleteList.Peek().ToString() + "\r");
                                    GsmÆØÅTranferOutInit = true;
                                }
                                else
                                {
                                    RxBuffer = CheckForReceivedData(false);

                                    if (RxBuffer.IndexOf(RES_DeleteOneSms) != -1)
                                    {
                                        // Each confirmed delete removes one index; when the queue
                                        // is empty, the next pass lists the store again.
                                        m_SmsIndexToDeleteList.Dequeue();
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand = 0;
                                    }
                                    else
                                    {
                                        GsmÆØÅTranferOutInit = false;
                                        TimeToSendAtCommand++;
                                        LocalDebug("GSM -> punto 6 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());

                                        if (TimeToSendAtCommand >= 10)
                                        {
                                            m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                                        }

                                        Thread.Sleep(500);
                                    }
                                }
                            }
                            break;
                        #endregion Delete SIM card

                        #region Voice call
                        case GsmMainThreadStates.VOICE_CALL_DIAL_UP:
                            timeToRequetSignalStrenght = 0;
                            // Dials without waiting for a reply in this pass; the number comes
                            // from the message being sent.
                            TransmitAtCommand(CMD_VoiceCall + m_CurrentOutSms.PhoneNumber + ";\r");
                            m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_WAIT_CONNECT;
                            break;
                        #region VOICE_CALL_WAIT_CONNECT
                        case GsmMainThreadStates.VOICE_CALL_WAIT_CONNECT:
                            timeToRequetSignalStrenght = 0;
                            RxBuffer = CheckForReceivedData(false);

                            // Either CONNECT or OK anywhere in the line counts as connected.
                            if ((RxBuffer.IndexOf(RES_VoiceCall_1) != -1) || (RxBuffer.IndexOf(RES_VoiceCall_2) != -1))
                            {
                                GsmÆØÅTranferOutInit = false;
                                TimeToSendAtCommand = 0;
                                m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_SEND_TONE;
                            }
                            else
                            {
                                GsmÆØÅTranferOutInit = false;
                                TimeToSendAtCommand++;
                                LocalDebug("GSM -> punto 7 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());
                                // Each failed check sleeps 1.5 seconds here plus the loop's 0.5
                                // seconds, so ten tries give at least about 20 seconds before the
                                // call is hung up anyway.
                                Thread.Sleep(1000);

                                if (TimeToSendAtCommand >= 10)
                                {
                                    m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_HANG_UP;
                                }

                                Thread.Sleep(500);
                            }

                            break;
                        #endregion VOICE_CALL_WAIT_CONNECT

                        #region VOICE_CALL_SEND_TONE
                        case GsmMainThreadStates.VOICE_CALL_SEND_TONE:
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_DtmfTone);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                // After OK, or after ten failed tries, the call is hung up.
                                if (RxBuffer.IndexOf(RES_DtmfTone) != -1)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_HANG_UP;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 8 --------------------------------------- Tempo di ritardo: " + TimeToSendAtCommand.ToString());


                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.VOICE_CALL_HANG_UP;
                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion VOICE_CALL_SEND_TONE

                        #region VOICE_CALL_HANG_UP
                        case GsmMainThreadStates.VOICE_CALL_HANG_UP:
                            timeToRequetSignalStrenght = 0;
                            if (GsmÆØÅTranferOutInit == false)
                            {
                                TransmitAtCommand(CMD_HangUp);
                                GsmÆØÅTranferOutInit = true;
                            }
                            else
                            {
                                RxBuffer = CheckForReceivedData(false);

                                // Success and ten failed tries both lead to SEND_SMS with
                                // m_PhoneNumberSent still false, so the message then goes out as
                                // an SMS from the number prompt onward.
                                if (RxBuffer.IndexOf(RES_HangUp) != -1)
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand = 0;
                                    // Sent SMS immidiate after hang up
                                    m_GsmCurrentState = GsmMainThreadStates.SEND_SMS;
                                }
                                else
                                {
                                    GsmÆØÅTranferOutInit = false;
                                    TimeToSendAtCommand++;
                                    LocalDebug("GSM -> punto 9 --------------------------------------- Tempo di ritardo " + TimeToSendAtCommand.ToString());

                                    if (TimeToSendAtCommand >= 10)
                                    {
                                        m_GsmCurrentState = GsmMainThreadStates.SEND_SMS;

                                    }

                                    Thread.Sleep(500);
                                }
                            }
                            break;
                        #endregion VOICE_CALL_HANG_UP
                        #endregion Voice call
                        
                        // Covers TEST_GSM and any other value that has no case of its own.
                        default:
                            m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                            break;
                    }
                }

                catch (Exception)
                {
                    // Any exception in a step, such as a failed number conversion, restarts from
                    // the hardware reset, which also sets the local flag and retry count back to
                    // their start values.
                    m_GsmCurrentState = GsmMainThreadStates.RESET_GSM_HW;
                }
                #endregion try
                // Paces the loop: every pass waits at least 500 ms, which is the unit behind the
                // pass counts used above.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Extracts the sender and the first text line from a +CMGR reply and raises m_SmsInEvent.
        /// A reply without REC UNREAD raises nothing and still returns true; false comes only from
        /// an exception, including one thrown by a handler.
        /// </summary>
        private bool ParseReceivedSms(string ReceivedSmsString)
        {
            bool Result = true;
            int IndexOfStart = 0;
            int IndexOf_nextvalue = 0;
            string tmpStringHolder = "";
            string[] SmsEventStringElements;

            // Create sms event args object
            SmsInEventArgs args = new SmsInEventArgs();

            try
            {
                if (ReceivedSmsString.IndexOf("REC UNREAD") != -1) // We only want to receive unread messages
                {
                    // Get the phone number from which the message came from
                    IndexOfStart = ReceivedSmsString.IndexOf(",");
                    // For +CMGR: "REC UNREAD","12345",... the first comma follows the status, two
                    // characters on is the 1 of the number, and the next comma follows the closing
                    // quote, so stepping back one leaves 12345.
                    IndexOfStart = IndexOfStart + 2; // Remove the first , (comma) and the first "
                    IndexOf_nextvalue = ReceivedSmsString.IndexOf(",", IndexOfStart);
                    IndexOf_nextvalue = IndexOf_nextvalue - 1; // Remove the second " (quote)
                    for (int i = IndexOfStart; i < IndexOf_nextvalue; i++)
                    {
                        tmpStringHolder += ReceivedSmsString[i];
                    }


                    args.SetPhoneNumberString(tmpStringHolder);

                    // Get SMS event string
                    IndexOfStart = ReceivedSmsString.IndexOf("\r\n", IndexOf_nextvalue);
                    if (IndexOfStart != -1)
                    {
                        IndexOfStart += 2;
                        IndexOf_nextvalue = ReceivedSmsString.IndexOf("\r\n", IndexOfStart);
                        tmpStringHolder = "";
                        if (IndexOf_nextvalue != -1)
                        {
                            for (int i = IndexOfStart; i < IndexOf_nextvalue; i++)
                            {
                                tmpStringHolder += ReceivedSmsString[i];
                            }
                        }
                    }


                    // Extract custom password in SMS
                    IndexOfStart = tmpStringHolder.IndexOf(",");
                    if (IndexOfStart != -1)
                    {
                        // For 1234,LIGHT ON the comma is at 4, so the password is 1234 and the
                        // event string is LIGHT ON. With a comma at 5 or later neither setter is
                        // called, and the event carries only the phone number.
                        if (IndexOfStart < 5) // Password must be shorter than 5 characters
                        {
                            // Split gives element 0 as the password, but the rest is taken with
                            // Remove, so further commas stay in the event string.
                            SmsEventStringElements = tmpStringHolder.Split(Convert.ToChar(","));
                            args.SetSmsPassword(ReplaceÆØÅinSms(SmsEventStringElements[0], true));
                            args.SetSmsEventString(ReplaceÆØÅinSms(tmpStringHolder.Remove(0, IndexOfStart + 1),true).ToUpper());
                            
                        }
                    }
                    else
                    {
                        // Without a comma the whole line, converted and upper-cased, is the event
                        // string and no password is set.
                        args.SetSmsEventString(ReplaceÆØÅinSms(tmpStringHolder,true).ToUpper());
                    }

                    // Send structure to event handlers
                    SendSmsInEvent(args);
                }
            }
            catch (Exception)
            {
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Converts between the code points listed below and their letters: incoming text has each
        /// such code replaced by its letter, outgoing text has each letter replaced by its code.
        /// Anything that throws, such as a null input, makes it return an empty string.
        /// </summary>
        private string ReplaceÆØÅinSms(string SmsText, bool IncommingSms)
        {
            string result = "";

            try
            {
                if (IncommingSms)
                {
                    // The enumerator walks the unchanged original string while SmsText is edited.
                    // Each replacement swaps one character for one, so position Sc in the copy
                    // stays in line with the enumerator: code 28 at position 3 becomes Æ at
                    // position 3.
                    CharEnumerator ce = SmsText.GetEnumerator();
                    // Search for caracter in sms
                    for (int Sc = 0; Sc < SmsText.Length; Sc++)
                    {
                        if (ce.MoveNext())
                        {
                            if (ce.Current == 28)
                            {
                                SmsText = SmsText.Remove(Sc, 1);
                                SmsText = SmsText.Insert(Sc, "Æ");
                            }
                            else
                                if (ce.Current == 29)
                                {
                                    SmsText = SmsText.Remove(Sc, 1);
                                    SmsText = SmsText.Insert(Sc, "æ");
                                }
                                else
                                    if (ce.Current == 11)
                                    {
                                        SmsText = SmsText.Remove(Sc, 1);
                                        SmsText = SmsText.Insert(Sc, "Ø");
                                    }
                                    else
                                        if (ce.Current == 12)
                                        {
                                            SmsText = SmsText.Remove(Sc, 1);
                                            SmsText = SmsText.Insert(Sc, "ø");
                                        }
                                        else
                                            if (ce.Current == 14)
                                            {
                                                SmsText = SmsText.Remove(Sc, 1);
                                                SmsText = SmsText.Insert(Sc, "Å");
                                            }
                                            else
                                                if (ce.Current == 15)
                                                {
                                                    SmsText = SmsText.Remove(Sc, 1);
                                                    SmsText = SmsText.Insert(Sc, "å");
                                                }
                                                else
                                                    if (ce.Current == 92)
                                                    {
                                                        SmsText = SmsText.Remove(Sc, 1);
                                                        SmsText = SmsText.Insert(Sc, "Ö");
                                                    }
                                                    else
                                                        if (ce.Current == 124)
                                                        {
                                                            SmsText = SmsText.Remove(Sc, 1);
                                                            SmsText = SmsText.Insert(Sc, "ö");
                                                        }
                                                        else
                                                            if (ce.Current == 91)
                                                            {
                                                                SmsText = SmsText.Remove(Sc, 1);
                                                                SmsText = SmsText.Insert(Sc, "Ä");
                                                            }
                                                            else
                                                                if (ce.Current == 123)
                                                                {
                                                                    SmsText = SmsText.Remove(Sc, 1);
                                                                    SmsText = SmsText.Insert(Sc, "ä");
                                                                }
                                                                else
                                                                    if (ce.Current == 39)
                                                                    {
                                                                        SmsText = SmsText.Remove(Sc, 1);
                                                                        SmsText = SmsText.Insert(Sc, "°");
                                                                    }
                                                                    else
                                                                        if (ce.Current == 37)
                                                                        {
                                                                            SmsText = SmsText.Remove(Sc, 1);
                                                                            SmsText = SmsText.Insert(Sc, "%");
                                                                        }
                        }
                    }

                    // Replace everything in string
                    result = SmsText;
                }
                else
                {
                    // Each String.Replace swaps every occurrence of a letter at once, so one pass
                    // over the checks converts the whole text.
                    for (int Sc = 0; Sc < SmsText.Length; Sc++)
                    {
                        if (SmsText.IndexOf("Æ") != -1)
                        {
                            SmsText = SmsText.Replace("Æ", ((char)28).ToString());
                        }

                        if (SmsText.IndexOf("æ") != -1)
                        {
                            SmsText = SmsText.Replace("æ", ((char)29).ToString());
                        }

                        if (SmsText.IndexOf("Ø") != -1)
                        {
                            SmsText = SmsText.Replace("Ø", ((char)11).ToString());
                        }

                        if (SmsText.IndexOf("ø") != -1)
                        {
                            SmsText = SmsText.Replace("ø", ((char)12).ToString());
                        }

                        if (SmsText.IndexOf("Å") != -1)
                        {
                            SmsText = SmsText.Replace("Å", ((char)14).ToString());
                        }

                        if (SmsText.IndexOf("å") != -1)
                        {
                            SmsText = SmsText.Replace("å", ((char)15).ToString());
                        }

                        if (SmsText.IndexOf("Ö") != -1)
                        {
                            SmsText = SmsText.Replace("Ö", ((char)92).ToString());
                        }

                        if (SmsText.IndexOf("ö") != -1)
                        {
                            SmsText = SmsText.Replace("ö", ((char)124).ToString());
                        }

                        if (SmsText.IndexOf("Ä") != -1)
                        {
                            SmsText = SmsText.Replace("Ä", ((char)91).ToString());
                        }

                        if (SmsText.IndexOf("ä") != -1)
                        {
                            SmsText = SmsText.Replace("ä", ((char)123).ToString());
                        }

                        if (SmsText.IndexOf("°") != -1)
                        {
                            SmsText = SmsText.Replace("°", ((char)39).ToString());
                        }

                        if (SmsText.IndexOf("%") != -1)
                        {
                            SmsText = SmsText.Replace("%", ((char)37).ToString());
                        }

                    }

                    // Replace everything in string
                    result = SmsText;
                }
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Scans a +CMGL listing for each ': ', reads up to three digits before the next comma as
        /// an index, then cuts the text through that comma and repeats. For +CMGL: 12,"REC READ"
        /// the digits start two past ': ' and the comma is two characters later, so 1*10+2 = 12 is
        /// queued.
        /// </summary>
        private void UpdateSmsToDeleteList(string StringSmsInMemory)
        {
            int i = 0;
            int end = 0;
            uint tmp = 0;

            try
            {
                while (StringSmsInMemory.IndexOf(": ") != -1)
                {
                    i = StringSmsInMemory.IndexOf(": ");
                    i = i + 2;
                    // The comma is searched only within three characters, so longer indexes are
                    // not collected. Without a comma there, the text is cut one character past
                    // where the digits start and scanning goes on.
                    end = StringSmsInMemory.IndexOf(",", i, 3);

                    if (end != -1)
                    {
                        if (end - i == 1)
                        {
                            tmp = (uint)StringSmsInMemory[i] - 48;
                            m_SmsIndexToDeleteList.Enqueue(tmp);
                        }
                        else
                            if (end - i == 2)
                            {
                                tmp = ((uint)StringSmsInMemory[i] - 48) * 10;
                                tmp += (uint)StringSmsInMemory[i + 1] - 48;
                                m_SmsIndexToDeleteList.Enqueue(tmp);
                            }
                            else
                                if (end - i == 3)
                                {
                                    tmp = ((uint)StringSmsInMemory[i] - 48) * 100;
                                    tmp += ((uint)StringSmsInMemory[i + 1] - 48) * 10;
                                    tmp += (uint)StringSmsInMemory[i + 2] - 48;
                                    m_SmsIndexToDeleteList.Enqueue(tmp);
                                }
                    }
                    else
                    {
                        end = i + 1;
                    }

                    StringSmsInMemory = StringSmsInMemory.Remove(0, end + 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Splits each buffered chunk on '+', so several notices in one chunk are handled
        /// separately. Each CMTI piece naming SM or ME queues the number after its comma. For CMTI:
        /// "SM",3\r\n the comma is at 10 and the CR at 12, giving one digit, so 3 is queued.
        /// </summary>
        private void HandleSmsBuffer()
        {
            string TempString = "";
            int FirstIdx = 0;
            int SecondIdx = 0;
            int nr_simbols = 0;
            int i = 0;

            try
            {
                foreach (string RxString in m_SmsBuffer)
                {
                    TempString = "";
                    FirstIdx = 0;
                    SecondIdx = 0;
                    i = 0;

                    TempString = RxString;
                    string[] commands = TempString.Split('+');
                    nr_simbols = commands.Length;

                    while (nr_simbols > i)
                    {
                        TempString = commands[i];

                        if (TempString.Length > 0)
                        {
                            // Check if any sms has been received
                            if ((TempString.IndexOf("CMTI:") != -1))
                            {
                                if (TempString.IndexOf("SM") != -1 || TempString.IndexOf("ME") != -1)
                                {
                                    FirstIdx = TempString.IndexOf(",");

                                    if (FirstIdx != -1)
                                    {
                                        // The index runs from after the comma to the first CR
                                        // after it. Its length picks the one-, two- or
                                        // three-digit decode.
                                        SecondIdx = TempString.IndexOf("\r", FirstIdx);

                                        if ((SecondIdx - FirstIdx - 1) == 1)
                                        {
                                            // Save 1 char message number in buffer
                                            m_SmsIndexList.Enqueue((uint)(((int)TempString[FirstIdx + 1]) - 48));
                                        }
                                        else if ((SecondIdx - FirstIdx - 1) == 2)
                                        {
                                            // Save 2 chars message number in buffer
                                            SecondIdx = ((int)TempString[FirstIdx + 1] - 48) * 10;
                                            SecondIdx += ((int)TempString[FirstIdx + 2] - 48);
                                            m_SmsIndexList.Enqueue((uint)SecondIdx);
                                        }
                                        else if ((SecondIdx - FirstIdx - 1) == 3)
                                        {
                                            // Save 3 chars message number in buffer
                                            SecondIdx = ((int)TempString[FirstIdx + 1] - 48) * 100;
                                            SecondIdx += ((int)TempString[FirstIdx + 2] - 48) * 10;
                                            SecondIdx += ((int)TempString[FirstIdx + 3] - 48);
                                            m_SmsIndexList.Enqueue((uint)SecondIdx);
                                        }
                                    }

                                  
                                }
                            }
                        }

                        i++;
                    }
                }

                // Cleared whether or not an index was found, and also when an exception stops the
                // loop, so a notice that did not match is not looked at again.
                m_SmsBuffer.Clear();
            }
            catch(System.Exception)
            {
                m_SmsBuffer.Clear();
            }
        }

        /// <summary>
        /// Hands a message to the modem thread, which picks it up from idle once setup has
        /// finished; a hardware reset empties the queue, so messages queued before or during a
        /// reset are lost.
        /// </summary>
        public void EnqueueOutgoingSms(string PhoneNumber, string Text)
        {
            OutGoingSms NewSms;

            NewSms.PhoneNumber = PhoneNumber; ;
            NewSms.TextOut = Text;
            m_OutGoingSmsQueue.Enqueue(NewSms);
        }

        /// <summary>
        /// Wraps the subscriber's OnSmsInEvent method in a delegate and adds it to the event.
        /// </summary>
        public void SubscribeFunctionsToSmsInEvent(DuplineComplexFunctions.GsmSmsFunction SubscriberFunction)
        {
            m_SmsInEvent += new SmsInEventHandler(SubscriberFunction.OnSmsInEvent);
        }
        /// <summary>
        /// Removal works with a new delegate because a delegate for the same object and method
        /// compares equal to the one added.
        /// </summary>
        public void UnSubscribeFunctionsFromSmsInEvent(DuplineComplexFunctions.GsmSmsFunction SubscriberFunction)
        {
            m_SmsInEvent -= new SmsInEventHandler(SubscriberFunction.OnSmsInEvent);
        }

        /// <summary>
        /// Invokes the handlers synchronously on the modem thread; an exception from one stops the
        /// remaining handlers and is caught in ParseReceivedSms.
        /// </summary>
        private void SendSmsInEvent(SmsInEventArgs SmsReceived)
        {
            // Synkronisation point
            if (m_SmsInEvent != null)
            {
                m_SmsInEvent(this, SmsReceived);
            }
        }
        /// <summary>
        /// Has an empty body, so all debug text built in this class is discarded, though the string
        /// concatenations at each call still run.
        /// </summary>
        private void LocalDebug(string str)
        {
        }
        #endregion LocalMethods
    
        #region SubTypeDefinitions
        /// <summary>
        /// Value type, so Peek in the idle state gives m_CurrentOutSms its own copy of the number
        /// and text references.
        /// </summary>
        private struct OutGoingSms
        {
            public string PhoneNumber;
            public string TextOut;
        };
        #endregion SubTypeDefinitions

    }
}
