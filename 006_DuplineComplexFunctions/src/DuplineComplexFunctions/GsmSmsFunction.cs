/*
 * Connects a GSM modem to the Dupline function network in both directions. Incoming SMS texts are
 * matched against configured rules and become switch, state-query or value-query actions on other
 * functions; outgoing SMS are sent when watched Dupline input channels or other functions change
 * state. OnSmsInEvent checks the password and the sender, then puts accepted commands on
 * m_SmsInQueue. The bus scan calls UpdateFunctionsEvent, whose FunctionMain takes one queued
 * command per scan and sends any reply through PutAnSmsOutInQueue. Channel and function edges go
 * straight to PutAnSmsOutInQueue, but only after the startup countdown in FunctionMain has reached
 * zero.
 */
using System;
using System.Collections.Generic;

using DuplineInterfacesAndUtils;
using DuplineBusHandling;
using DuplineChannels;

using GsmModemUnit;

namespace DuplineComplexFunctions
{
    /// <summary>
    /// The code expects this call order: construct, SetFunctionId, the setters and Add methods,
    /// then SubscribeToUpdateFxEvent. AddDupSmsOut hooks its channel at once, but AddFxSmsOut rules
    /// added after SubscribeToFxFlagEvents stay silent until that method runs again.
    /// UnsubscribeUpdateFxEvent closes the modem and drops the reference to it.
    /// </summary>
    public class GsmSmsFunction : IDuplineFunction, IFunctionEventInterface
    {

        private const string m_FunctionName = "GSM SMS Function";
        private uint m_FunctionID = 0;
        private DuplineBusHandling.DuplineBusHandler m_TheBusHandler;
        /// <summary>
        /// Set by FunctionMain and cleared only by ClearFunctionRunThisScan, so FunctionMain runs
        /// at most once between two clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        /// <summary>
        /// Counts FunctionMain calls after start; while it is above zero, channel and function
        /// edges send nothing. Starting at 5, the fifth FunctionMain call brings it to 0.
        /// </summary>
        private uint m_StartupDelay = 5;
        /// <summary>
        /// Starts true so FunctionMain runs on every scan during the startup countdown. After that
        /// it is true only when OnSmsInEvent has queued a command or the queue still holds items.
        /// </summary>
        private bool m_InputsChanged = true;


        /// <summary>
        /// Sender of the latest accepted SMS whose rule has PhoneNrIndex -1; replies for such rules
        /// go here. It holds only one number, so if two such SMS arrive before either is processed,
        /// both replies go to the second sender.
        /// </summary>
        string arrivedSmsNumber = "";
        /// <summary>
        /// Reply target of the value query (command 3) being processed, taken from the phone list
        /// or from arrivedSmsNumber.
        /// </summary>
        string numCommand3 = "";
        /// <summary>
        /// Reply target of the state query (command 2) being processed, chosen the same way.
        /// </summary>
        string numCommand2 = "";

        /// <summary>
        /// Created together with this object and set to null by UnsubscribeUpdateFxEvent, which is
        /// why the setters and PutAnSmsOutInQueue test it first.
        /// </summary>
        private GsmModemClass m_GsmModem = new GsmModemClass();
        /// <summary>
        /// Accepted incoming commands waiting for FunctionMain: filled by OnSmsInEvent and drained
        /// one item per scan.
        /// </summary>
        Queue<SmsIn> m_SmsInQueue = new Queue<SmsIn>();

        bool m_EraseSim = false;
        bool m_VoiceCall = false;
        /// <summary>
        /// When true, OnSmsInEvent rejects any SMS whose password differs from m_PassWord before it
        /// looks at the rules.
        /// </summary>
        bool m_CheckPass = false;
        /// <summary>
        /// Prefix of most outgoing texts. SetSmsLeadText appends one space, so "House" plus "Door
        /// open" gives "House Door open". Alarm, smoke and water status replies to command 3 go out
        /// without it.
        /// </summary>
        string m_SmsLeadText = "";
        string m_PassWord = "";
        /// <summary>
        /// Reply to unmatched, unauthorised or wrong-password SMS. It is sent without the lead text
        /// but, like every outgoing text, with the timestamp.
        /// </summary>
        string m_ErrorCmdText = "Received unknown SMS";

        /// <summary>
        /// Configured phone numbers keyed by index. Rules use index -1 to mean every number
        /// (outgoing) or any sender (incoming); that value is not looked up here.
        /// </summary>
        Dictionary<int, string> m_PhoneNumberList = new Dictionary<int, string>();

        /// <summary>
        /// One incoming rule, or a queued command built from one. CmdForFx picks the action in
        /// StartAnySmsInputCommandsReceived: 0 and 1 switch the target through master override, 2
        /// replies with its on/off state, and 3 replies with its value or status.
        /// </summary>
        struct SmsIn
        {
            public uint ToFxId;
            public uint CmdForFx;
            /// <summary>
            /// -1 accepts any sender and replies to arrivedSmsNumber; any other value is a key of
            /// m_PhoneNumberList.
            /// </summary>
            public int PhoneNrIndex;
            public string InText;
            /// <summary>
            /// Target type string, compared exactly (for example FX_ALARM or FX_ANALINK); it picks
            /// the reply format and, for FX_CARHEATING, the override mapping.
            /// </summary>
            public string smsInFxType;
            /// <summary>
            /// Scale bounds for analogue replies. The pair max 60 and min -30 selects the
            /// m_TemperatureTable lookup, and for FX_ANALINK_LUX the bounds also pick the curve.
            /// </summary>
            public int smsInRangeMax;
            public int smsInRangeMin;
            /// <summary>
            /// Reply wording. For commands 0 to 2 it holds two space-separated words (off, then
            /// on); for alarm, smoke and water status it holds colon-separated labels; for analogue
            /// replies it is a label placed before the value.
            /// </summary>
            public string smsInTextLanguage;
        }

        /// <summary>
        /// An SMS to send when function FromFxId raises sub signal 0. EventToLookFor 0 means
        /// rising, 1 falling and 2 both; PhoneNrIndex -1 sends to every configured number.
        /// </summary>
        struct SmsOutFx
        {
            public uint FromFxId;
            public uint EventToLookFor;
            public int PhoneNrIndex;
            public string OutText;
        }
        /// <summary>
        /// Same as SmsOutFx, but triggered by the short-press event of the Dupline input channel
        /// numbered ChannelNumber.
        /// </summary>
        struct SmsOutChannel
        {
            public uint ChannelNumber;
            public uint EventToLookFor;
            public int PhoneNrIndex;
            public string OutText;
        }
        List<SmsIn> m_SmsInGoingList = new List<SmsIn>();
        List<SmsOutChannel> m_SmsOutGoingListChannel = new List<SmsOutChannel>();
        List<SmsOutFx> m_SmsOutGoingListFx = new List<SmsOutFx>();

        /// <summary>
        /// Source function ids already hooked, so each source gets one handler even when several
        /// rules watch it.
        /// </summary>
        List<uint> m_FxSubscribingList = new List<uint>();
        /// <summary>
        /// Channel numbers already hooked; ChannelEventSMS scans all channel rules, so one handler
        /// per channel is enough.
        /// </summary>
        List<uint> m_ChannelSubscribingList = new List<uint>();

        bool m_CurrentOutputState = false;
        /// <summary>
        /// Set by any exception caught in FunctionMain, StartAnySmsInputCommandsReceived or
        /// GetFunctionConfig. Nothing in this class clears it, and while it is set
        /// UpdateFunctionsEvent no longer calls FunctionMain.
        /// </summary>
        bool m_IsThisFunctionInErrorState = false;


        #region FunctionInterface Event Handling

        /// <summary>
        /// One args object reused by every RaiseFxChangedEvent call, so a handler that keeps the
        /// reference sees later values.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        public event FunctionFlagChangedHandler m_FxChangedEvent;
        #endregion



        // Constructor
        public GsmSmsFunction(ref DuplineBusHandling.DuplineBusHandler TheBusHandler)
        {
            // Initialize Class parameters
            if (TheBusHandler != null)
            {
                // A null handler leaves m_TheBusHandler null; the subscribe methods then skip the
                // bus but still hook the modem and function events.
                m_TheBusHandler = TheBusHandler;
            }

        }

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        public void SetEraseSim(bool EraseSim)
        {

            m_EraseSim = EraseSim;
            if (m_GsmModem != null)
            {
                // Stored locally and forwarded to the modem, as long as the modem still exists.
                m_GsmModem.SetEraseSimAtStartup(EraseSim);
            }
        }
        public void SetVoiceCall(bool VoiceCall)
        {

            m_VoiceCall = VoiceCall;
            if (m_GsmModem != null)
            {
                // Forwarded the same way as SetEraseSim; after UnsubscribeUpdateFxEvent only the
                // local copy changes.
                m_GsmModem.SetUseVoiceCall(VoiceCall);
            }
        }
        public void SetCheckPass(bool CheckPass)
        {
            m_CheckPass = CheckPass;
        }
        public void SetSmsLeadText(string SmsLeadText)
        {
            // The trailing space separates the lead text from the message text that follows it in
            // every reply that uses it.
            m_SmsLeadText = SmsLeadText + " ";
        }
        public void SetPassWord(string PassWord)
        {
            m_PassWord = PassWord;
        }
        public void SetUnknownCmdText(string UnknownCmdText)
        {
            m_ErrorCmdText = UnknownCmdText;
        }
        public void AddPhoneNumber(uint Index, string PhoneNumber)
        {
            // The first number given for an index wins; a later call with the same index is
            // ignored instead of throwing.
            if (!m_PhoneNumberList.ContainsKey((int)Index))
            {
                m_PhoneNumberList.Add((int)Index, PhoneNumber);
            }
        }
        /// <summary>
        /// Stores one incoming rule; the last argument becomes the reply wording,
        /// smsInTextLanguage.
        /// </summary>
        public void AddSmsIn(uint FxId, uint Cmd, int PhoneNrIndex, string SmsInText, string smsFxType, int InRangeMax, int InRangeMin, string smsInlMessage)
        {
            SmsIn temp = new SmsIn();

            temp.ToFxId = FxId;
            temp.CmdForFx = Cmd;
            temp.PhoneNrIndex = PhoneNrIndex;
            temp.InText = SmsInText;
            temp.smsInFxType = smsFxType;
            temp.smsInRangeMax = InRangeMax;
            temp.smsInRangeMin = InRangeMin;
            temp.smsInTextLanguage = smsInlMessage;
            // Rules keep their insertion order and duplicates are allowed. OnSmsInEvent acts on
            // every rule whose InText equals the SMS text, so two rules with the same text both
            // act.
            m_SmsInGoingList.Add(temp);

        }
        public void AddFxSmsOut(uint FxId, uint Cmd, int PhoneNrIndex, string SmsOutText)
        {
            SmsOutFx temp = new SmsOutFx();

            temp.FromFxId = FxId;
            temp.EventToLookFor = Cmd;
            temp.PhoneNrIndex = PhoneNrIndex;
            temp.OutText = SmsOutText;
            // Only stored here; SubscribeToFxFlagEvents hooks the source function later.
            m_SmsOutGoingListFx.Add(temp);
        }
        public void AddDupSmsOut(ref DuplineInputChannel DupChannel, uint Cmd, int PhoneNrIndex, string SmsOutText)
        {

            if (DupChannel != null)
            {
                SmsOutChannel temp = new SmsOutChannel();

                temp.ChannelNumber = DupChannel.GetChannelAsNumber();
                temp.EventToLookFor = Cmd;
                temp.PhoneNrIndex = PhoneNrIndex;
                temp.OutText = SmsOutText;
                // Only the first rule for a channel number hooks the channel; later rules for the
                // same number share that handler.
                if (!m_ChannelSubscribingList.Contains(temp.ChannelNumber))
                {
                    // Registers for short-press events and channel data and switches the channel
                    // to digital use, so ChannelEventSMS receives on/off states for it.
                    DupChannel.m_ShortPressEvent += new ShortPressHandler(ChannelEventSMS);
                    DupChannel.SubscribeToChannelDataEvent();
                    DupChannel.UseChannelAsDigital();
                    m_ChannelSubscribingList.Add(temp.ChannelNumber);
                }
                m_SmsOutGoingListChannel.Add(temp);

            }

        }


        #region Update Fx

        public void UpdateFunctionsEvent()
        {
            // FunctionMain runs at most once per scan, never in error state, and only while
            // m_InputsChanged is set, that is during the startup countdown and while SMS commands
            // are pending.
            if ((!m_HaveIRunThisScan) && (!m_IsThisFunctionInErrorState) && (m_InputsChanged))
            {
                FunctionMain();
            }

        }

        public void SubscribeToUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
            SubscribeToSmsInEvent();
            SubscribeToFxFlagEvents();
        }
        public void UnsubscribeUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
            // Marks the GSM signal as not connected for the rest of the program as soon as the
            // function is torn down.
            SmartHouseController.Program.GSM_SignalStatus = StatusConnected.NotConnected;
            UnsubscribeFromSmsInEvent();
            UnsubscribeFromFxFlagEvents();

            // After this, PutAnSmsOutInQueue, SetEraseSim, SetVoiceCall and SubscribeToSmsInEvent
            // do nothing, because each tests the modem for null.
            m_GsmModem.CloseComPort();
            m_GsmModem = null;

        }

        // SUBSCRIBE TO EVENT FUNCTIONS
        //////////////////////////////////////////////////////////////
        /// <summary>
        /// Subscribes to all Functions we need to tell about our FX Changed
        /// </summary>
        public void SubscribeToFxFlagEvents()
        {
            IFunctionEventInterface theFunc;

            try
            {
                // Each source id is looked up in the global function dictionary and hooked once.
                // Ids that are missing, or whose function does not raise flag events, are skipped
                // without being recorded, so a later call tries them again.
                foreach (SmsOutFx DepItr in m_SmsOutGoingListFx)
                {
                    if (!m_FxSubscribingList.Contains(DepItr.FromFxId))
                    {
                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(DepItr.FromFxId))
                        {
                            if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[DepItr.FromFxId] is IFunctionEventInterface)
                            {
                                theFunc = (IFunctionEventInterface)(SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[DepItr.FromFxId]);
                                theFunc.m_FxChangedEvent += new FunctionFlagChangedHandler(FxEventSMS);
                                m_FxSubscribingList.Add(DepItr.FromFxId);
                            }
                        }
                    }
                }

            }
            catch
            {
                // An exception ends the loop. Sources hooked before it stay hooked and recorded in
                // m_FxSubscribingList.
                LocalDebug("GSM FUNCTION -> GSM SMS Fx Exception: Could not subscribe to Fx!");
            }



        }

        /// <summary>
        /// Unsubscribe from all functions we are subscribed to
        /// </summary>
        public void UnsubscribeFromFxFlagEvents()
        {
            IFunctionEventInterface theFunc;

            foreach (uint DepItr in m_FxSubscribingList)
            {
                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(DepItr))
                {
                    if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[DepItr] is IFunctionEventInterface)
                    {
                        theFunc = (IFunctionEventInterface)(SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[DepItr]);
                        // Removing a newly created delegate works because delegate equality
                        // compares target and method, so it matches the one added in
                        // SubscribeToFxFlagEvents.
                        theFunc.m_FxChangedEvent -= new FunctionFlagChangedHandler(FxEventSMS);
                    }
                }
            }
            // Cleared so that a later SubscribeToFxFlagEvents hooks every source again.
            m_FxSubscribingList.Clear();
            SmartHouseController.Program.GSM_SignalStatus = StatusConnected.NotConnected;
        }



        /// <summary>
        /// Preforms callbacks if that signal is valid
        /// </summary>
        /// <param name="SubSignal">The sub signal of this function that changed</param>
        /// <param name="NewState">The new state of the signal</param>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            // Handlers run only if any subscribed. The shared m_FxSignalArgs is filled in place
            // before each call.
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;

                m_FxChangedEvent(m_FxSignalArgs);
            }
        }

        #endregion

        #region Function Main
        /// <summary>
        /// Runs Main State Machine to change output with all dependencies.
        /// </summary>

        public void FunctionMain()
        {
            try
            {
                // Set first, so a second UpdateFunctionsEvent in the same scan is skipped even if
                // the work below throws.
                m_HaveIRunThisScan = true;


                // Countdown: 5 becomes 4, 3, 2, 1 and then 0 on the fifth call, which also clears
                // m_InputsChanged. From then on FunctionMain runs only when SMS commands are
                // pending.
                if (m_StartupDelay > 0)
                {
                    m_StartupDelay--;
                }
                if (m_StartupDelay == 0)
                {
                    m_InputsChanged = false;
                }


                // Handles at most one queued command and sets m_InputsChanged again if more are
                // waiting.
                StartAnySmsInputCommandsReceived();

            }
            catch
            {
                LocalDebug("GSM FUNCTION -> GSM SMS Fx Exception: Unknown error in FunctionMain!");
                // From now on UpdateFunctionsEvent skips this function.
                m_IsThisFunctionInErrorState = true;
            }
        }
        #endregion

        public void RunFunctionIfNotRunThisScan()
        {
        }

        /// <summary>
        /// Resets the per-scan guard so UpdateFunctionsEvent may call FunctionMain again.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        #region Function Interface Commands

        public void EnableMasterOverride()
        {
        }

        public void RunMasterOverrideFunction(uint MasterState)
        {
        }


        public void DisableMasterOverride()
        {
        }

        /// <summary>
        /// Get The Name of the Function type ie DUP_REGUALAR or DUP_IN_OUT_TIMER
        /// </summary>
        /// <returns>Function Type as a string</returns>
        public string GetFunctionName()
        {
            // For id 7 this gives "ID: 7 :: Function Type: GSM SMS Function" followed by CR LF.
            return (string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
        }

        /// <summary>
        /// Returns the Dependencies of a Function as well as the Function Name
        /// </summary>
        /// <returns>String List</returns>
        public string GetFunctionConfig()
        {
            string ReturnString = "";

            try
            {

                ReturnString = GetFunctionName();

                // The error note is added on its own line after the name line.
                if (m_IsThisFunctionInErrorState)
                {
                    ReturnString += "Function State: Error/Disabled \r\n";
                }
            }
            catch
            {
                LocalDebug("GSM FUNCTION -> GSM SMS Fx Exception: Could not GetFunctionConfig!");
                m_IsThisFunctionInErrorState = true;

                // The name line is rebuilt so the result has the same shape as on success.
                ReturnString = GetFunctionName();

                ReturnString += "Function State: Error/Disabled \r\n";
            }

            return ReturnString;
        }

        // Packet Status 
        // Format: FxId,CurrentCase,Timer,FxOnOff;
        public string GetFunctionStatusString()
        {
            // Builds "id,case,timer,state;" with case and timer fixed at 0. For function 7 with
            // m_CurrentOutputState false, the result is "7,0,0,0;".
            string OutBoundstring = "";

            OutBoundstring += m_FunctionID.ToString();
            OutBoundstring += ",0,0,";



            if (m_CurrentOutputState)
            {
                OutBoundstring += "1;";
            }
            else
            {
                OutBoundstring += "0;";
            }

            return OutBoundstring;
        }

        /// <summary>
        /// This function has no numeric parameters: the read returns 0, and the write reports true
        /// without storing anything.
        /// </summary>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }
        /// <summary>
        /// This function exposes no virtual outputs, inputs or values, so these return false or 0
        /// whatever the argument.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            return false;
        }
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            return false;
        }
        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }
        /// <summary>
        /// String parameters are handled the same way: the write reports true without storing, and
        /// the read returns an empty string.
        /// </summary>
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }


        /// <summary>
        /// SMS CBACK FUNCTION FOR CH IN DIGITAL
        /// </summary>
        /// <param name="Args"></param>
        private void ChannelEventSMS(DigitalEventArgs Args)
        {
            // Edges during the startup countdown are dropped, not delayed.
            if (m_StartupDelay == 0)
            {

                // Every rule for this channel is checked, so several rules can send several SMS
                // for one edge.
                foreach (SmsOutChannel DP in m_SmsOutGoingListChannel)
                {
                    if (DP.ChannelNumber == Args.m_ChannelNumber)
                    {
                        // EventToLookFor 2 fires on either state, 0 only when the channel turns
                        // on, and 1 only when it turns off.
                        if (DP.EventToLookFor == 2) //SMS Both
                        {
                            // A specific index must have been registered with AddPhoneNumber,
                            // because the dictionary indexer throws for a missing key.
                            if (DP.PhoneNrIndex != -1)
                            {
                                PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                            }
                            else
                            {
                                // -1 sends the same text to every configured number, one queued
                                // SMS per number.
                                foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                {
                                    PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                }
                            }

                        }
                        else if (DP.EventToLookFor == 0 && Args.m_ChannelState == true) //SMS In Rising
                        {
                            if (DP.PhoneNrIndex != -1)
                            {
                                PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                            }
                            else
                            {
                                foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                {
                                    PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                }
                            }

                        }
                        else if (DP.EventToLookFor == 1 && Args.m_ChannelState == false) //SMS In Falling
                        {
                            if (DP.PhoneNrIndex != -1)
                            {
                                PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                            }
                            else
                            {
                                foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                {
                                    PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                }
                            }

                        }

                    }
                }
            }
        }

        private void FxEventSMS(FxFlagEventArgs Args)
        {
            // As with channels, function edges during the startup countdown send nothing.
            if (m_StartupDelay == 0)
            {
                // Only sub signal 0 of the source function triggers SMS; other sub signals are
                // ignored.
                if (Args.SubSignal == 0)
                {

                    foreach (SmsOutFx DP in m_SmsOutGoingListFx)
                    {
                        // Every rule for this source id is checked, with the same edge codes and
                        // phone-index handling as ChannelEventSMS.
                        if (DP.FromFxId == Args.FxId)
                        {
                            if (DP.EventToLookFor == 2) //SMS Both
                            {
                                if (DP.PhoneNrIndex != -1)
                                {
                                    PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                                }
                                else
                                {
                                    foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                    {
                                        PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                    }
                                }

                            }
                            else if (DP.EventToLookFor == 0 && Args.SignalState == true) //SMS In Rising
                            {
                                if (DP.PhoneNrIndex != -1)
                                {
                                    PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                                }
                                else
                                {
                                    foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                    {
                                        PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                    }
                                }

                            }
                            else if (DP.EventToLookFor == 1 && Args.SignalState == false) //SMS In Falling
                            {
                                if (DP.PhoneNrIndex != -1)
                                {
                                    PutAnSmsOutInQueue(m_PhoneNumberList[DP.PhoneNrIndex], m_SmsLeadText + DP.OutText);
                                }
                                else
                                {
                                    foreach (KeyValuePair<int, string> temp in m_PhoneNumberList)
                                    {
                                        PutAnSmsOutInQueue(temp.Value, m_SmsLeadText + DP.OutText);
                                    }
                                }

                            }

                        }
                    }
                }
            }
        }
        public void PutAnSmsOutInQueue(string PhoneNumberString, string SmsText)
        {
            if (m_GsmModem != null)
            {
                // The timestamp is appended to every outgoing text, so "House Door open" goes out
                // as "House Door open" followed by a space, the date and the time.
                m_GsmModem.EnqueueOutgoingSms(PhoneNumberString, SmsText + GetTimeStampForSms());
            }
        }

        public string GetTimeStampForSms()
        {
            // Reads the application's global clock, not the system clock. The format is a leading
            // space, then day.month.year and hour:minute, with day, month, hour and minute
            // zero-padded to two digits and the year to four.
            SystemRealTimeSupport.SYSTEMTIME realtimeTemp = SmartHouseController.GlobalApplicationConfigClass.main_GlobalAppTime;

            return string.Format(" {0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", realtimeTemp.Day, realtimeTemp.Month, realtimeTemp.Year, realtimeTemp.Hour, realtimeTemp.Minute);
        }

        public void StartAnySmsInputCommandsReceived()
        {
            // Holds 1 or 0 for state queries, and the target's raw value minus one for value
            // queries.
            int TestValue = 0;
            try
            {
                if (m_SmsInQueue.Count != 0)
                {
                    // Only one command is taken per call; the rest wait for later scans.
                    SmsIn InDP = m_SmsInQueue.Dequeue();

                    if ((InDP.CmdForFx == 0) || (InDP.CmdForFx == 1))
                    {

                        // The target id must exist in the global dictionary, or the lookup throws
                        // and this function enters error state. The order is: enable override, run
                        // the override, run the target, then disable override.
                        SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].EnableMasterOverride();

                        // Car heating receives the command code unchanged. Every other type gets
                        // it inverted: command 0 runs override state 1, and command 1 runs state
                        // 0.
                        if (InDP.smsInFxType.Equals("FX_CARHEATING"))
                        {
                            SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunMasterOverrideFunction(InDP.CmdForFx);


                        }
                        else
                        {


                            if (InDP.CmdForFx == 0)
                            {
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunMasterOverrideFunction(1);
                                if (InDP.smsInFxType.Equals("FX_ALARM"))
                                {
                                    // The wording holds two space-separated words: command 0
                                    // replies with word 1 and command 1 with word 0, so "OFF ON"
                                    // answers command 0 with "ON". Wording without a space throws
                                    // at index 1.
                                    string[] TextOnOffSplitter = (InDP.smsInTextLanguage.Split(' '));

                                    // -1 replies to the sender stored in arrivedSmsNumber;
                                    // otherwise to the number at the rule's own index, because
                                    // commands 0 and 1 queue the rule itself.
                                    if (InDP.PhoneNrIndex == -1)
                                    {
                                        PutAnSmsOutInQueue(arrivedSmsNumber, m_SmsLeadText + TextOnOffSplitter[1]);
                                    }
                                    else
                                    {
                                        PutAnSmsOutInQueue(m_PhoneNumberList[InDP.PhoneNrIndex], m_SmsLeadText + TextOnOffSplitter[1]);
                                    }

                                }

                            }
                            else
                            {
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunMasterOverrideFunction(0);
                                if (InDP.smsInFxType.Equals("FX_ALARM"))
                                {
                                    string[] TextOnOffSplitter = (InDP.smsInTextLanguage.Split(' '));

                                    if (InDP.PhoneNrIndex == -1)
                                    {
                                        PutAnSmsOutInQueue(arrivedSmsNumber, m_SmsLeadText + TextOnOffSplitter[0]);
                                    }
                                    else
                                    {
                                        PutAnSmsOutInQueue(m_PhoneNumberList[InDP.PhoneNrIndex], m_SmsLeadText + TextOnOffSplitter[0]);
                                    }
                                }

                            }
                        }
                        // The target is run before DisableMasterOverride, while the override is
                        // still on.
                        SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunFunctionIfNotRunThisScan();
                        SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].DisableMasterOverride();


                    }

                    if (InDP.CmdForFx == 2)
                    {

                        // The target is run before its virtual output 0 is read.
                        SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunFunctionIfNotRunThisScan();

                        // Same two-word wording as for commands 0 and 1: word 0 for off, word 1
                        // for on. An empty word falls back to STATE:OFF or STATE:ON; for example "
                        // ON" splits into "" and "ON", so an off target replies "STATE:OFF".
                        string[] TextOnOffSplitter = (InDP.smsInTextLanguage.Split(' '));
                        // A rule with a fixed index queued the sender's own index, so the reply
                        // goes back to the sender in both branches.
                        if (InDP.PhoneNrIndex != -1)
                        {
                            numCommand2 = m_PhoneNumberList[InDP.PhoneNrIndex];
                        }
                        else
                        {
                            numCommand2 = arrivedSmsNumber;
                        }



                        if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(0))
                        {
                            TestValue = 1;
                        }
                        else
                        {
                            TestValue = 0;
                        }



                        if (TestValue == 1)
                        {
                            if (TextOnOffSplitter[1] != "")
                            {
                                PutAnSmsOutInQueue(numCommand2, m_SmsLeadText + TextOnOffSplitter[1]);
                            }
                            else
                            {
                                PutAnSmsOutInQueue(numCommand2, m_SmsLeadText + "STATE:ON");
                            }
                        }
                        else if (TestValue == 0)
                        {
                            if (TextOnOffSplitter[0] != "")
                            {
                                PutAnSmsOutInQueue(numCommand2, m_SmsLeadText + TextOnOffSplitter[0]);
                            }
                            else
                            {
                                PutAnSmsOutInQueue(numCommand2, m_SmsLeadText + "STATE:OFF");
                            }
                        }

                    }

                    if (InDP.CmdForFx == 3)
                    {

                        double TestValueAnalogue = 0;

                        // Raw value of the target minus one; a raw 0 becomes -1, which the
                        // temperature-table branches report as "--".
                        TestValue = SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionValues(0);
                        TestValue--;

                        if (InDP.PhoneNrIndex != -1)
                        {
                            numCommand3 = m_PhoneNumberList[InDP.PhoneNrIndex];
                        }
                        else
                        {
                            numCommand3 = arrivedSmsNumber;
                        }

                        switch (InDP.smsInFxType)
                        {
                            // The wording needs at least six colon-separated parts. Parts 0, 1, 2
                            // and 4 label virtual outputs 0 to 3, and part 5 holds the words. For
                            // example "Z1:Z2:Z3:x:Z4: OFF ON" with outputs on, off, off, on gives
                            // "Z1:ON Z2:OFF Z3:OFF Z4:ON ".
                            case "FX_ALARM":
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunFunctionIfNotRunThisScan();
                                string[] TextOnOffSplitter = (InDP.smsInTextLanguage.Split(':'));
                                // Part 5 split on spaces gives the off word at index 1 and the on
                                // word at index 2; index 0 is empty when the part starts with a
                                // space.
                                string[] TextOnOffSplitter2 = TextOnOffSplitter[5].Split(' ');


                                string smsOut = "";

                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(0))
                                {
                                    smsOut += TextOnOffSplitter[0] + ":" + TextOnOffSplitter2[2] + " ";

                                }
                                else
                                {
                                    smsOut += TextOnOffSplitter[0] + ":" + TextOnOffSplitter2[1] + " ";
                                }
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(1))
                                {
                                    smsOut += TextOnOffSplitter[1] + ":" + TextOnOffSplitter2[2] + " ";
                                }
                                else
                                {
                                    smsOut += TextOnOffSplitter[1] + ":" + TextOnOffSplitter2[1] + " ";
                                }
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(2))
                                {
                                    smsOut += TextOnOffSplitter[2] + ":" + TextOnOffSplitter2[2] + " ";
                                }
                                else
                                {
                                    smsOut += TextOnOffSplitter[2] + ":" + TextOnOffSplitter2[1] + " ";
                                }
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(3))
                                {
                                    smsOut += TextOnOffSplitter[4] + ":" + TextOnOffSplitter2[2] + " ";
                                }
                                else
                                {
                                    smsOut += TextOnOffSplitter[4] + ":" + TextOnOffSplitter2[1] + " ";
                                }
                                // Status replies go out without m_SmsLeadText, but with the
                                // timestamp.
                                PutAnSmsOutInQueue(numCommand3, smsOut);
                                break;

                            // Smoke status uses labels in parts 0 and 1 and words in part 2 (off
                            // at index 2 of the split is on, index 1 is off) for virtual outputs 0
                            // and 1, so "A:B: OFF ON" with output 0 on gives "A:ON B:OFF ".
                            case "FX_SMOKE":
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunFunctionIfNotRunThisScan();
                                string[] TextOnOffSplitterSMOKE = (InDP.smsInTextLanguage.Split(':'));
                                string[] TextOnOffSplitter2SMOKE = TextOnOffSplitterSMOKE[2].Split(' ');

                                string smsOutSMOKE = "";

                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(0))
                                {

                                    smsOutSMOKE += TextOnOffSplitterSMOKE[0] + ":" + TextOnOffSplitter2SMOKE[2] + " ";
                                }
                                else
                                {

                                    smsOutSMOKE += TextOnOffSplitterSMOKE[0] + ":" + TextOnOffSplitter2SMOKE[1] + " ";
                                }
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(1))
                                {
                                    smsOutSMOKE += TextOnOffSplitterSMOKE[1] + ":" + TextOnOffSplitter2SMOKE[2] + " ";
                                }
                                else
                                {
                                    smsOutSMOKE += TextOnOffSplitterSMOKE[1] + ":" + TextOnOffSplitter2SMOKE[1] + " ";
                                }
                                PutAnSmsOutInQueue(numCommand3, smsOutSMOKE);
                                break;

                            // Water status is built exactly like smoke status: two labels, then
                            // the on/off words from part 2.
                            case "FX_WATER":
                                SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].RunFunctionIfNotRunThisScan();
                                string[] TextOnOffSplitterWATER = (InDP.smsInTextLanguage.Split(':'));
                                string[] TextOnOffSplitter2WATER = TextOnOffSplitterWATER[2].Split(' ');

                                string smsOutWATER = "";

                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(0))
                                {
                                    smsOutWATER += TextOnOffSplitterWATER[0] + ":" + TextOnOffSplitter2WATER[2] + " ";

                                }
                                else
                                {
                                    smsOutWATER += TextOnOffSplitterWATER[0] + ":" + TextOnOffSplitter2WATER[1] + " ";
                                }
                                if (SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[InDP.ToFxId].GetFunctionVirtualOutput(1))
                                {
                                    smsOutWATER += TextOnOffSplitterWATER[1] + ":" + TextOnOffSplitter2WATER[2] + " ";
                                }
                                else
                                {
                                    smsOutWATER += TextOnOffSplitterWATER[1] + ":" + TextOnOffSplitter2WATER[1] + " ";
                                }
                                PutAnSmsOutInQueue(numCommand3, smsOutWATER);
                                break;

                            case "FX_ANALINK":
                                // The -30 to 60 range uses the table, at index TestValue minus 1
                                // floored at 0. Raw 100 reads entry 98, raw 1 and raw 2 both read
                                // entry 0, and raw 0 (TestValue -1) replies "--".
                                if (((InDP.smsInRangeMax == 60) && (InDP.smsInRangeMin == -30)))
                                {
                                    if (TestValue != -1)
                                    {
                                        TestValueAnalogue = m_TemperatureTable[Math.Max(TestValue - 1, 0)];
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " °C ");
                                    }
                                    else
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                    }

                                }
                                else
                                {
                                    // Linear scaling over 255 steps after a further decrement.
                                    // With range 0 to 100, raw 129 gives TestValue 128, then 127,
                                    // and 127 × 100 / 255 = 49.8 °C. Raw 0 gives -0.4, which is
                                    // below the minimum, so the reply is "--".
                                    if (TestValue > 0) TestValue--;

                                    TestValueAnalogue = ((TestValue * ((double)InDP.smsInRangeMax - InDP.smsInRangeMin) / 255.0) + InDP.smsInRangeMin);

                                    if (TestValueAnalogue >= InDP.smsInRangeMin && TestValueAnalogue <= InDP.smsInRangeMax)
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " °C ");
                                    }
                                    else
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                    }
                                }
                                break;


                            case "FX_ANALINK_WIND":
                                // Same linear scaling, but only the lower bound is checked. With
                                // range 0 to 50, raw 256 gives 254 × 50 / 255 = 49.8 m/s.
                                if (TestValue > 0) TestValue--;
                                TestValueAnalogue = ((TestValue * ((double)InDP.smsInRangeMax - InDP.smsInRangeMin) / 255.0) + InDP.smsInRangeMin);

                                if (TestValueAnalogue >= InDP.smsInRangeMin)
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " m/s ");
                                }
                                else
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                }

                                break;


                            case "FX_ANALINK_LUX":
                                if (TestValue > 0) TestValue--;

                                // Minimum 5 selects three decades: 5 × 10^(3T/255). T = 85 gives
                                // 50 lux, and T = -1 gives about 4.87, which truncates to 4 and is
                                // below 5, so the reply is "--".
                                if (InDP.smsInRangeMin == 5)
                                {
                                    double Pow = (3.0 * TestValue / 255);
                                    TestValueAnalogue = Math.Pow(10, Pow) * InDP.smsInRangeMin;
                                }
                                else if ((InDP.smsInRangeMin == 1) && (InDP.smsInRangeMax == 100000))
                                {
                                    // Minimum 1 with maximum 100000 uses 0.1 × 10^(3(T+1)/128). T
                                    // = 127 gives 100 lux, and T = -1 gives 0.1, which is forced
                                    // to 0.
                                    double Pow = (3.0 * (TestValue + 1) / 128);
                                    TestValueAnalogue = Math.Pow(10, Pow) * 0.1;
                                    if (TestValueAnalogue < InDP.smsInRangeMin)
                                    {
                                        TestValueAnalogue = 0;
                                    }

                                }
                                else
                                {
                                    // Any other range uses two decades above the minimum: T = 255
                                    // gives 100 times the minimum.
                                    double Pow = (2.0 * TestValue / 255);
                                    TestValueAnalogue = Math.Pow(10, Pow) * InDP.smsInRangeMin;
                                }
                                // The cast truncates toward zero, so 49.9 lux is sent as 49.
                                int TestValueRounded = (int)TestValueAnalogue;

                                // Values below the minimum print "--", except when the minimum is
                                // 1 or the maximum is 100000; then any value, including 0, is
                                // sent.
                                if ((TestValueRounded >= InDP.smsInRangeMin) || (InDP.smsInRangeMin == 1) || (InDP.smsInRangeMax == 100000))
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueRounded.ToString("") + " lux ");
                                }
                                else
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                }

                                break;


                            case "FX_ANALINK_HUMID":
                                if (TestValue > 0) TestValue--;
                                // Same linear scaling and lower-bound check as FX_ANALINK_WIND,
                                // reported as %RH.
                                TestValueAnalogue = ((TestValue * ((double)InDP.smsInRangeMax - InDP.smsInRangeMin) / 255.0) + InDP.smsInRangeMin);

                                if (TestValueAnalogue >= InDP.smsInRangeMin)
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " %RH ");
                                }
                                else
                                {
                                    PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                }

                                break;


                            case "FX_TEMPREG":
                                // -1 prints "--". Otherwise TestValue is reduced once more if
                                // positive, so the table index is the same as in FX_ANALINK: raw
                                // 100 reads entry 98.
                                if (((InDP.smsInRangeMax == 60) && (InDP.smsInRangeMin == -30)))
                                {

                                    if (TestValue == -1)
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                    }
                                    else
                                    {
                                        if (TestValue > 0) TestValue--;
                                        TestValueAnalogue = m_TemperatureTable[TestValue];
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " °C ");
                                    }
                                }
                                else
                                {
                                    // Unlike the other linear branches there is no extra
                                    // decrement: with range 0 to 100, raw 129 gives 128 × 100 /
                                    // 255 = 50.2 °C.
                                    TestValueAnalogue = ((TestValue * ((double)InDP.smsInRangeMax - InDP.smsInRangeMin) / 255.0) + InDP.smsInRangeMin);

                                    if (TestValueAnalogue >= InDP.smsInRangeMin && TestValueAnalogue <= InDP.smsInRangeMax)
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " " + TestValueAnalogue.ToString("#0.0") + " °C ");
                                    }
                                    else
                                    {
                                        PutAnSmsOutInQueue(numCommand3, m_SmsLeadText + InDP.smsInTextLanguage + " --");
                                    }
                                }
                                break;


                            // An unknown type sends no reply to the request.
                            default:
                                break;
                        }


                    }

                }
                // Re-arms UpdateFunctionsEvent so the next scan takes the next command.
                if (m_SmsInQueue.Count != 0)
                {
                    m_InputsChanged = true;
                }

            }
            catch
            {
                LocalDebug("GSM FUNCTION -> GSM SMS Fx Exception: Could not StartAnySmsInputCommandsReceived!");
                // Any failure, such as a missing target id or a too-short wording split, disables
                // the function.
                m_IsThisFunctionInErrorState = true;
            }
        }


        public void OnSmsInEvent(object sender, SmsInEventArgs SmsArgs)
        {
            
            bool sendingInputToFx = false;
            bool correctPhoneNum = true;
            bool sendErrorText = true;
            if (m_CheckPass)
            {
                // Only the received password is upper-cased, so the stored password has to be
                // upper case to match: received "abc1" matches stored "ABC1".
                string temporaryPassword = SmsArgs.m_ReceivedPassword.ToUpper();
                if (temporaryPassword.CompareTo(m_PassWord) != 0)
                {
                    // Despite its name, this flag only records that the password check passed; a
                    // false value skips all rule matching.
                    correctPhoneNum = false;
                    PutAnSmsOutInQueue(SmsArgs.m_PhoneNumberString, m_ErrorCmdText);
                    LocalDebug("GSM FUNCTION -> Received SMS with wrong Password From: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                }
            }
            if(correctPhoneNum)
            {
                // Every rule whose text exactly equals the whole SMS text is processed, and each
                // can queue its own command.
                for (int i = 0; i < m_SmsInGoingList.Count; i++)
            {
                if (SmsArgs.m_SmsEventText.CompareTo(m_SmsInGoingList[i].InText) == 0)
                {

                    if (m_SmsInGoingList[i].CmdForFx == 3) //only use for request
                    {


                        bool isKeyInDictValueOk = false;

                        // A fixed index counts as valid only if it is a key of the phone list; the
                        // throwing lookup inside the try block is the test.
                        if (m_SmsInGoingList[i].PhoneNrIndex == -1)
                        {
                            isKeyInDictValueOk = true;
                        }
                        else
                        {
                            try
                            {
                                string PhoneNrTest = m_PhoneNumberList[m_SmsInGoingList[i].PhoneNrIndex];
                                isKeyInDictValueOk = true;
                            }
                            catch
                            {

                            }
                        }
                        // && binds tighter than ||. A -1 rule accepts any sender; otherwise the
                        // sender must be a configured number and the rule's index must exist, but
                        // the sender need not be the number at that index.
                        if ((m_PhoneNumberList.ContainsValue(SmsArgs.m_PhoneNumberString)) && (isKeyInDictValueOk) || (m_SmsInGoingList[i].PhoneNrIndex == -1))
                        {
                            SmsIn temp = new SmsIn();
                            temp.CmdForFx = 3;

                            if (m_SmsInGoingList[i].PhoneNrIndex == -1)
                            {
                                temp.PhoneNrIndex = -1;
                                arrivedSmsNumber = SmsArgs.m_PhoneNumberString;
                            }
                            else
                            {
                                // The queued index is the first key whose number equals the
                                // sender, so the reply returns to the sender rather than to the
                                // rule's number.
                                foreach (KeyValuePair<int, string> DP in m_PhoneNumberList)
                                {
                                    if (DP.Value.CompareTo(SmsArgs.m_PhoneNumberString) == 0)
                                    {
                                        temp.PhoneNrIndex = DP.Key;
                                        break;
                                    }
                                }
                            }
                            temp.InText = SmsArgs.m_SmsEventText;
                            temp.ToFxId = m_SmsInGoingList[i].ToFxId;
                            temp.smsInFxType = m_SmsInGoingList[i].smsInFxType;
                            temp.smsInRangeMax = m_SmsInGoingList[i].smsInRangeMax;
                            temp.smsInRangeMin = m_SmsInGoingList[i].smsInRangeMin;
                            temp.smsInTextLanguage = m_SmsInGoingList[i].smsInTextLanguage;
                            // The copy keeps the rule's type, range and wording. Setting
                            // sendingInputToFx makes the next scan run FunctionMain.
                            m_SmsInQueue.Enqueue(temp);
                            sendingInputToFx = true;
                            sendErrorText = false;
                            LocalDebug("GSM FUNCTION -> Received OK SMS From: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                        }
                        else
                        {
                            // An unauthorised sender gets the error text here, and sendErrorText
                            // is cleared so the end of the method does not send it again.
                            sendErrorText = false;
                            PutAnSmsOutInQueue(SmsArgs.m_PhoneNumberString, m_ErrorCmdText);
                            LocalDebug("GSM FUNCTION -> Received request SMS From unknown Phonenumber: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                        }

                    }
                    if (m_SmsInGoingList[i].CmdForFx == 2)
                    {

                        // Test that the sms received is in the authorized phone number list
                        bool keyDoesNotSplitIntoException = false;
                        try
                        {
                            // The throwing lookup tests that the rule's index is a key; a -1 rule
                            // is accepted by the separate -1 test below.
                            string PhoneNrTest = m_PhoneNumberList[m_SmsInGoingList[i].PhoneNrIndex];
                            keyDoesNotSplitIntoException = true;
                        }
                        catch
                        { }
                        if ((m_PhoneNumberList.ContainsValue(SmsArgs.m_PhoneNumberString)) && (keyDoesNotSplitIntoException) || (m_SmsInGoingList[i].PhoneNrIndex == -1))
                        {

                            // Only the fields used by command 2 are copied: command, index, text,
                            // target and wording.
                            SmsIn temp = new SmsIn();
                            temp.CmdForFx = 2;

                            if (m_SmsInGoingList[i].PhoneNrIndex == -1)
                            {
                                temp.PhoneNrIndex = -1;
                                arrivedSmsNumber = SmsArgs.m_PhoneNumberString;
                            }
                            else
                            {
                                foreach (KeyValuePair<int, string> DP in m_PhoneNumberList)
                                {
                                    if (DP.Value.CompareTo(SmsArgs.m_PhoneNumberString) == 0)
                                    {
                                        temp.PhoneNrIndex = DP.Key;
                                        break;
                                    }
                                }
                            }
                            temp.InText = SmsArgs.m_SmsEventText;
                            temp.ToFxId = m_SmsInGoingList[i].ToFxId;
                            temp.smsInTextLanguage = m_SmsInGoingList[i].smsInTextLanguage;
                            m_SmsInQueue.Enqueue(temp);
                            sendingInputToFx = true;
                            sendErrorText = false;
                            LocalDebug("GSM FUNCTION -> Received OK SMS From: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                        }
                        else
                        {
                            sendErrorText = false;
                            PutAnSmsOutInQueue(SmsArgs.m_PhoneNumberString, m_ErrorCmdText);
                            LocalDebug("GSM FUNCTION -> Received request SMS From unknown Phonenumber: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                        }

                    }
                    if (m_SmsInGoingList[i].CmdForFx == 0 || m_SmsInGoingList[i].CmdForFx == 1)
                    {

                        bool keyDoesNotSplitIntoException = false;
                        try
                        {
                            string PhoneNrTest = m_PhoneNumberList[m_SmsInGoingList[i].PhoneNrIndex];
                            keyDoesNotSplitIntoException = true;
                        }
                        catch
                        {

                        }

                        if ((m_PhoneNumberList.ContainsValue(SmsArgs.m_PhoneNumberString)) && (keyDoesNotSplitIntoException) || (m_SmsInGoingList[i].PhoneNrIndex == -1))
                        {

                            if (m_SmsInGoingList[i].PhoneNrIndex == -1)
                            {
                                // For -1 the rule itself is queued unchanged, and the sender is
                                // recorded so the alarm reply can reach it.
                                m_SmsInQueue.Enqueue(m_SmsInGoingList[i]);
                                SmsIn temp = new SmsIn();
                                arrivedSmsNumber = SmsArgs.m_PhoneNumberString;
                                if (m_SmsInGoingList[i].smsInFxType.Equals("FX_ALARM"))
                                {
                                }
                                temp.smsInTextLanguage = m_SmsInGoingList[i].smsInTextLanguage;
                                temp.smsInFxType = m_SmsInGoingList[i].smsInFxType;
                                sendingInputToFx = true;
                                sendErrorText = false;
                            }
                            else
                            {
                                // For a fixed index, the sender must be exactly the number stored
                                // at that index. A configured sender at another index queues
                                // nothing and, since sendErrorText stays set, gets the error text
                                // at the end.
                                foreach (KeyValuePair<int, string> DP in m_PhoneNumberList)
                                {
                                    if (DP.Value.CompareTo(SmsArgs.m_PhoneNumberString) == 0)
                                    {
                                        if (DP.Key == m_SmsInGoingList[i].PhoneNrIndex)
                                        {
                                            // The rule itself is queued, so its configured index
                                            // addresses any alarm reply.
                                            m_SmsInQueue.Enqueue(m_SmsInGoingList[i]);
                                            SmsIn temp = new SmsIn();
                                            if (m_SmsInGoingList[i].smsInFxType.Equals("FX_ALARM"))
                                            {
                                                temp.PhoneNrIndex = DP.Key;

                                            }
                                            temp.smsInTextLanguage = m_SmsInGoingList[i].smsInTextLanguage;
                                            temp.smsInFxType = m_SmsInGoingList[i].smsInFxType;
                                            sendingInputToFx = true;
                                            sendErrorText = false;
                                            LocalDebug("GSM FUNCTION -> Received OK SMS From: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            sendErrorText = false;
                            PutAnSmsOutInQueue(SmsArgs.m_PhoneNumberString, m_ErrorCmdText);
                            LocalDebug("GSM FUNCTION -> Received command SMS From unknown Phonenumber: " + SmsArgs.m_PhoneNumberString + ", with Text: " + SmsArgs.m_SmsEventText);
                        }
                    }
                }


            }
            // Reached when no rule matched the text, when the password failed, or when a command 0
            // or 1 sender did not match the rule's index.
            if (sendErrorText)
            {
                PutAnSmsOutInQueue(SmsArgs.m_PhoneNumberString, m_ErrorCmdText);
            }
            // Assigned, not combined: an SMS that queues nothing clears the flag, while one that
            // queues a command makes the next scan run FunctionMain.
            m_InputsChanged = sendingInputToFx;

        }
        }




        #endregion

        #region GSM Modem Event Handleling

        public void SubscribeToSmsInEvent()
        {
            // Once the modem reference is null, nothing is registered.
            if (m_GsmModem != null)
            {
                m_GsmModem.SubscribeFunctionsToSmsInEvent(this);
            }
        }
        public void UnsubscribeFromSmsInEvent()
        {
            if (m_GsmModem != null)
            {
                m_GsmModem.UnSubscribeFunctionsFromSmsInEvent(this);
            }
            // Dropping the SMS subscription also marks the GSM signal as not connected.
            SmartHouseController.Program.GSM_SignalStatus = StatusConnected.NotConnected;
        }

        #endregion


        private void LocalDebug(string str)
        {
        }


        /// <summary>
        /// Readout values used by the FX_ANALINK and FX_TEMPREG branches when the rule's range is
        /// -30 to 60. They are indexed from the raw value as traced in those branches and printed
        /// with one decimal followed by " °C ".
        /// </summary>
        double[] m_TemperatureTable = {-30, -30, -29.6, -29.5, -28.9, -28.5, -28.2, -27.5, -27.1, -26.8, -26.4, -26.1, -25.7, -25.4, -25, -24.7,
                                        -24.3, -23.9, -23.6, -23.2, -22.9, -22.5, -22.2, -21.8, -21.5, -21.1, -20.8, -20.4, -20.1, -19.7, -19.4, -19, -18.7, -18.3,
                                            -17.9, -17.6, -17.2, -16.9, -16.5, -16.2, -15.8, -15.5, -15.1, -14.8, -14.4, -14.1, -13.7, -13.4, -13, -12.7,
                                                -12.3, -11.9, -11.6, -11.2, -10.9, -10.5, -10.2, -9.8, -9.5, -9.1, -8.8, -8.4, -8.1, -7.7, -7.4, -7, -6.7, -6.3,
                                                    -5.9, -5.6, -5.2, -4.9, -4.5, -4.2, -3.8, -3.5, -3.1, -2.8, -2.4, -2.1, -1.7, -1.4, -1, -0.7, -0.3, 0, 0.3, 0.7,
                                                        1, 1.4, 1.7, 2.1, 2.4, 2.8, 3.1, 3.5, 3.8, 4.2, 4.5, 4.9, 5.2, 5.6, 6, 6.3, 6.7, 7, 7.4, 7.7, 8.1, 8.4, 8.8, 9.1, 9.5,
                                                            9.8, 10.2, 10.5, 10.9, 11.3, 11.6, 12, 12.3, 12.7, 13, 13.4, 13.7, 14.1, 14.4, 14.8, 15.1, 15.5, 15.8, 16.2, 16.5, 16.9, 17.3,
                                                                17.6, 18, 18.3, 18.7, 19, 19.4, 19.7, 20.1, 20.4, 20.8, 21.1, 21.5, 21.8, 22.2, 22.5, 22.9, 23.3, 23.6, 24, 24.3, 24.7, 24.7,
                                                                    25.4, 25.7, 26.1, 26.4, 26.8, 27.1, 27.5, 27.8, 28.2, 28.2, 28.5, 29.3, 29.6, 30, 30.3, 30.3, 30.7, 31, 31.4, 32.1, 32.4,
                                                                        32.8, 33.1, 33.5, 33.8, 33.1, 34.2, 34.5, 35.3, 35.6, 36, 36.3, 36.7, 37.4, 37.4, 37.7, 38.1, 38.4, 38.8, 38.8, 39.1,
                                                                            39.8, 40.2, 40.6, 40.9, 40.9, 41.3, 42, 42.3, 42.7, 43, 43.4, 43.7, 44.1, 44.4, 44.4, 45.1, 45.5, 45.8, 46.2, 46.6, 46.9,
                                                                                47.3, 47.6, 48, 48.3, 48.3, 48.7, 49.4, 49.7, 50.1, 50.4, 50.8, 51.1, 51.5, 51.8, 52.2, 52.6, 52.9, 53.3, 53.6, 53.6, 54.3,
                                                                                    54.7, 55, 55.4, 55.7, 56.1, 56.4, 56.8, 57.1, 57.5, 57.8, 58.2, 58.6, 58.9, 59.3, 59.6, 60};

    }
}
