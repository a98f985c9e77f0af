/*
 * Turns an Analink temperature reading into one on/off virtual output using a low/high band, and
 * drives every attached Dupline output channel to match. Readings come in through
 * AnalinkInputEvent. Stop-by and band-select signals come from Dupline channel handlers, from
 * other functions' flag events or from SetFunctionInput. Each of these only updates shared fields
 * and sets m_InputsChanged. UpdateFunctionsEvent then runs FunctionMain at most once until
 * ClearFunctionRunThisScan is called. FunctionMain picks the day or night band, applies inversion,
 * sensor loss and stop-by, writes the outputs and raises m_FxChangedEvent when the result changes.
 * Fx sources must be added before SubscribeToUpdateFxEvent, because that is the only point where
 * they are hooked up.
 */
using System;
using System.Collections.Generic;
using DuplineChannels;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;
using SmartHouseController;

using ChangeToolSccFile;

namespace DuplineBasicFunctions
{
    public class AnalinkTemperature : IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
    {
        private const string m_FunctionName = "Analink Temperature Function";
        /// <summary>
        /// Used only to register and unregister this function for update calls. It stays null when
        /// the constructor receives null, and both subscription methods then skip it.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler;

        /// <summary>
        /// Identifier placed in names, status strings, Fx events and queued parameter changes. It
        /// stays 0 until SetFunctionId is called, so set it before subscribing.
        /// </summary>
        private uint m_FunctionID = 0;

        /// <summary>
        /// Dirty flag set by every input handler and by the master override, and cleared at the
        /// start of FunctionMain. It starts true so the first UpdateFunctionsEvent evaluates once
        /// even before any input arrives.
        /// </summary>
        private bool m_InputsChanged = true;
        /// <summary>
        /// FunctionMain sets this, and only ClearFunctionRunThisScan resets it. Until then,
        /// UpdateFunctionsEvent skips the logic even when inputs change.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Forces the first FunctionMain run to raise the Fx event, even though the output starts
        /// OFF and already equals m_LastOutputState.
        /// </summary>
        private bool m_FirstScan = true;

        //---------------------------------
        private uint m_DayLowLimitValue = 0;					
        /// <summary>
        /// The day limits are band 1 and the night limits are band 2. A reading at or below a
        /// band's low limit, or at or above its high limit, switches the output. A reading strictly
        /// between them keeps the previous state. All comparisons use the stored Analink units
        /// directly.
        /// </summary>
        private uint m_DayHighLimitValue = 0;				
        private uint m_NightLowLimitValue = 0;				
        private uint m_NightHighLimitValue = 0;		
		/// <summary>
		/// When true, swaps the two sides of the band: at or below low gives OFF, and at or above
		/// high gives ON.
		/// </summary>
		private bool m_LimitsInverted = false;
		
		/// <summary>
		/// With value 1, AnalinkInputEvent adds one to each incoming reading; with any other value,
		/// GetFunctionValues adds one instead. Its low byte is also the base of the info byte
		/// packed by GetParameterValue case 4.
		/// </summary>
		private uint m_infoScale = 0;

        /// <summary>
        /// Starts true so the output stays OFF until the first Analink event arrives. After that it
        /// mirrors the flag carried by each reading.
        /// </summary>
        private bool m_SensorLost = true;
        //---------------------------------

        //---------------------------------
        private uint m_AnalinkInputChannel = 0;

        /// <summary>
        /// When set, FunctionMain forces the output OFF after the band logic. m_StopByActiveCount
        /// counts the sources currently asserting it, and the flag clears only when that count
        /// drops to zero.
        /// </summary>
        private bool m_StopByActive = false;
        /// <summary>
        /// Decrements stop at zero. A release that arrives when the count is already zero still
        /// clears the flag and marks inputs changed.
        /// </summary>
        private uint m_StopByActiveCount = 0;
        /// <summary>
        /// Keyed by Dupline channel number and holding each channel's invert setting.
        /// StopByInputEvent looks the sender up here, and its handler is attached only in
        /// AddStopByChannel, so every sender has an entry.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_StopByInputs = new Dictionary<uint, GenericDupInChannel>();
        /// <summary>
        /// Keyed by the source function's ID, holding the sub-signal to watch and whether it is
        /// inverted. Entries are only hooked up in SubscribeToFxFlagEvents.
        /// </summary>
        private Dictionary<uint, GenericFxSignal> m_StopByFxInputs = new Dictionary<uint, GenericFxSignal>();

        /// <summary>
        /// When true, FunctionMain uses the night limits instead of the day limits. It is counted
        /// like stop-by, so it stays set while any select source is active.
        /// </summary>
        private bool m_Limit2Used = false;
        private uint m_Limit2UsedCount = 0;
        private Dictionary<uint, GenericDupInChannel> m_LimitSelectInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_LimitSelectFxInputs = new Dictionary<uint, GenericFxSignal>();


        /// <summary>
        /// Each channel here receives the computed state on every FunctionMain run, not only when
        /// the state changes.
        /// </summary>
        private List<DuplineOutputChannel> m_AnalinkOutputList = new List<DuplineOutputChannel>();
        //---------------------------------
        private ushort m_CurrAnalinkVal = 0;
        /// <summary>
        /// Last reading text, as received or as adjusted for info scale 1. It is empty before the
        /// first reading.
        /// </summary>
        private string m_CurrAnalinkString = "";


        /// <summary>
        /// Keeps its value between runs, which is what gives the band its hysteresis.
        /// m_LastOutputState holds the value last announced through the Fx event.
        /// </summary>
        private bool m_CurrentOutputState = false;
        private bool m_LastOutputState = false;


        /// <summary>
        /// Set only by the catch in GetFunctionConfig and never cleared in this class. While it is
        /// set, UpdateFunctionsEvent skips FunctionMain, virtual output 0 reads false and the
        /// Analink string reads empty.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        //---------------------------------

        public event FunctionFlagChangedHandler m_FxChangedEvent;
        /// <summary>
        /// A single args object is reused by every raise, and each raise overwrites its fields. A
        /// subscriber that keeps the reference will see later values.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs= new FxFlagEventArgs();
        //---------------------------------
        public AnalinkTemperature(ref DuplineBusHandler TheBusHandler)
        {
            // A null handler is ignored, leaving m_TheBusHandler null.
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }
        //---------------------------------
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }
        //---------------------------------
		//---------------------------------	
		public void SetDayLowLimitValue(uint DayLowLimitValue)
		{
			// These plain setters only change the field. The SetNew* variants also queue the
			// change to ToolConfigChanger.
			m_DayLowLimitValue = DayLowLimitValue;
		}			
		//---------------------------------	
		public void SetDayHighLimitValue(uint DayHighLimitValue)
		{
			m_DayHighLimitValue = DayHighLimitValue;
		}		
		//---------------------------------	
		public void SetNightLowLimitValue(uint NightLowLimitValue)
		{
			m_NightLowLimitValue = NightLowLimitValue;
		}		
		//---------------------------------	
		public void SetNightHighLimitValue(uint NightHighLimitValue)
		{
			m_NightHighLimitValue = NightHighLimitValue;
		}
		//---------------------------------	
		public void SetInvertLimits(bool InvertLimits)
		{
		    m_LimitsInverted = InvertLimits;
		}
		//---------------------------------	
		public void SetInfoScale(uint value)
		{
			m_infoScale = value;
		}
		//---------------------------------	
        public void SetAnalinkInChannel(ref DuplineInputChannel AnalinkTempChannelIn)
        {
            if (AnalinkTempChannelIn != null)
            {
                // Keeps the channel number, hooks AnalinkInputEvent to the channel's Analink event
                // and puts the channel into Analink mode. Calling this twice for the same channel
                // attaches the handler twice.
                m_AnalinkInputChannel = AnalinkTempChannelIn.GetChannelAsNumber();
                AnalinkTempChannelIn.m_AnalinkEvent += new AnalinkHandler(AnalinkInputEvent);
                AnalinkTempChannelIn.SubscribeToChannelDataEvent();
                AnalinkTempChannelIn.UseChannelAsAnalink();
            }
        }
        //---------------------------------
        public void AddStopByChannel(ref DuplineInputChannel StopByChannel, bool InvertEnabled)
        {
            if (StopByChannel != null)
            {
                // A duplicate channel number is ignored entirely. The first invert setting wins,
                // and only one handler is attached per channel.
                if (!m_StopByInputs.ContainsKey(StopByChannel.GetChannelAsNumber()))
                {
                    GenericDupInChannel TempInput = new GenericDupInChannel();

                    TempInput.LongPressEnabled = false;
                    TempInput.InvertEnabled = InvertEnabled;
                    TempInput.State = false;
                    // StopByInputEvent receives this channel's short-press events and looks up the
                    // entry stored just below.
                    StopByChannel.m_ShortPressEvent += new ShortPressHandler(StopByInputEvent);

                    m_StopByInputs.Add(StopByChannel.GetChannelAsNumber(), TempInput);

                    StopByChannel.SubscribeToChannelDataEvent();
                    StopByChannel.UseChannelAsDigital();
                }
            }
        }
        //---------------------------------
        public void AddFxAndOtherStopByInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                // Only records the source; the event hookup waits for SubscribeToFxFlagEvents.
                // Entries added after subscribing stay unconnected until that method runs again. A
                // duplicate ID keeps its first sub-signal and invert setting, and the surrounding
                // try swallows any failure.
                if (!m_StopByFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TempFxInput = new GenericFxSignal();

                    TempFxInput.SubOutput = SubSignal;
                    TempFxInput.Inverted = Inverted;
                    m_StopByFxInputs.Add(FxAndOtherID, TempFxInput);
                }
            }
            catch
            {

            }
        }
        //---------------------------------
        public void AddLimitSelectChannel(ref DuplineInputChannel LimitSelectChannel, bool InvertEnabled)
        {
            if (LimitSelectChannel != null)
            {
                // Same duplicate rule as for stop-by channels. LimitSelectInputEvent later looks
                // up the sender by this channel number.
                if (!m_LimitSelectInputs.ContainsKey(LimitSelectChannel.GetChannelAsNumber()))
                {
                    GenericDupInChannel TempInput = new GenericDupInChannel();

                    TempInput.LongPressEnabled = false;
                    TempInput.InvertEnabled = InvertEnabled;
                    TempInput.State = false;
                    LimitSelectChannel.m_ShortPressEvent += new ShortPressHandler(LimitSelectInputEvent);

                    m_LimitSelectInputs.Add(LimitSelectChannel.GetChannelAsNumber(), TempInput);

                    LimitSelectChannel.SubscribeToChannelDataEvent();
                    LimitSelectChannel.UseChannelAsDigital();
                
                }
            }
        }
        //---------------------------------
        public void AddLimitSelectFxInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                // Like the stop-by Fx sources, this only records the entry. The connection is made
                // by SubscribeToFxFlagEvents, and a duplicate ID is ignored.
                if (!m_LimitSelectFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal TempFxInput = new GenericFxSignal();

                    TempFxInput.SubOutput = SubSignal;
                    TempFxInput.Inverted = Inverted;

                    m_LimitSelectFxInputs.Add(FxAndOtherID, TempFxInput);
                }
            }
            catch
            {

            }
        }
        //---------------------------------
        public void AddTempOutput(ref DuplineOutputChannel TempOutput)
        {
            if (TempOutput != null)
            {
                // There is no duplicate check, so a channel added twice receives each state write
                // twice.
                m_AnalinkOutputList.Add(TempOutput);
            }
        }
        //---------------------------------
        public void SetNewDayLowLimitValue(uint NewValue)
        {
            m_DayLowLimitValue = NewValue;

            // Parameter 0 matches case 0 of Get/SetParameterValue. The cast to int turns limits
            // above int.MaxValue negative, for example 3000000000 becomes -1294967296.
            ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID,
                                                                0,
                                                                0,
                                                                (int)NewValue,
                                                                "");
        }
        //---------------------------------
        public void SetNewDayHighLimitValue(uint NewValue)
        {
            m_DayHighLimitValue = NewValue;

            // Queued as parameter 1, the day high limit.
            ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID,
                                                                1,
                                                                0,
                                                                (int)NewValue,
                                                                "");
        }
        //---------------------------------
        public void SetNewNightLowLimitValue(uint NewValue)
        {
            m_NightLowLimitValue = NewValue;

            // Queued as parameter 2, the night low limit.
            ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID,
                                                                2,
                                                                0,
                                                                (int)NewValue,
                                                                "");
        }
        //---------------------------------
        public void SetNewNightHighLimitValue(uint NewValue)
        {
            m_NightHighLimitValue = NewValue;

            // Queued as parameter 3, the night high limit.
            ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID,
                                                                3,
                                                                0,
                                                                (int)NewValue,
                                                                "");
        }
        //---------------------------------
        public uint GetDayLowLimitValue()
        {
            return m_DayLowLimitValue;
        }
        //---------------------------------
        public uint GetDayHighLimitValue()
        {
            return m_DayHighLimitValue;
        }
        //---------------------------------
        public uint GetNightLowLimitValue()
        {
            return m_NightLowLimitValue;
        }
        //---------------------------------
        public uint GetNightHighLimitValue()
        {
            return m_NightHighLimitValue;
        }
        //---------------------------------
        public bool GetLimitsInvertedState()
        {
            return m_LimitsInverted;
        }
        //---------------------------------
        public void UpdateFunctionsEvent()
        {
            // Runs the logic only when all three conditions hold: it has not run since the last
            // ClearFunctionRunThisScan, the function is not in error, and some input changed.
            // Events arriving between runs are therefore batched into one evaluation.
            if ((!m_HaveIRunThisScan) && (!m_IsThisFunctionInErrorState) && m_InputsChanged)
            {
                FunctionMain();
            }
        }
        //---------------------------------
        public void SubscribeToUpdateFxEvent()
        {
            // Hooks the Fx sources first, then registers with the bus handler. Sources not yet in
            // the global function dictionary at this moment are silently skipped.
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }
        //---------------------------------
        public void UnsubscribeUpdateFxEvent()
        {
            // Mirrors the subscribe order.
            UnsubscribeFromFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }
        //---------------------------------
        public void FunctionMain()
        {
            try
            {
                // The run mark and the dirty flag are set before evaluating. An input event
                // handled after this point therefore sets m_InputsChanged again for a later run.
                m_HaveIRunThisScan = true;
                m_InputsChanged = false;

                if (!m_SensorLost)
                {
                    if (m_Limit2Used)
                    {
                        // If either night limit is zero, the output is forced OFF regardless of
                        // the reading or inversion.
                        if ((m_NightLowLimitValue != 0) && (m_NightHighLimitValue != 0))
                        {
                            // Example, non-inverted, with night limits 18 and 20: readings 17 or
                            // 18 give ON, 20 or 21 give OFF, and 19 keeps the previous state.
                            if (m_CurrAnalinkVal <= m_NightLowLimitValue)
                            {
                                if (m_LimitsInverted == false)
                                {
                                    m_CurrentOutputState = true;
                                }
                                else
                                {
                                    m_CurrentOutputState = false;
                                }
                            }
                            else if (m_CurrAnalinkVal >= m_NightHighLimitValue)
                            {
                                if (m_LimitsInverted == false)
                                {
                                    m_CurrentOutputState = false;
                                }
                                else
                                {
                                    m_CurrentOutputState = true;
                                }
                            }
                        }
                        else // Just in case Night Temp is set to 0°
                        {
                            m_CurrentOutputState = false;
                        }
                    }
                    else // Time to use day temp.
                    {
                        // Example with day limits 20 and 22: reading 20 gives ON, 22 gives OFF,
                        // and 21 keeps the previous state; inversion swaps ON and OFF. If low is
                        // not below high, the first test wins: with low 22 and high 20, reading 21
                        // gives ON and 23 gives OFF.
                        if (m_CurrAnalinkVal <= m_DayLowLimitValue)
                        {
                            if (m_LimitsInverted == false)
                            {
                                m_CurrentOutputState = true;
                            }
                            else
                            {
                                m_CurrentOutputState = false;
                            }
                        }
                        else if (m_CurrAnalinkVal >= m_DayHighLimitValue)
                        {
                            if (m_LimitsInverted == false)
                            {
                                m_CurrentOutputState = false;
                            }
                            else
                            {
                                m_CurrentOutputState = true;
                            }
                        }
                    }
                }
                else // Analink Sensor is Lost
                {
                    // A lost sensor forces OFF whatever the band would say.
                    m_CurrentOutputState = false;
                }

                if (m_StopByActive == true) // This is AFTER the checks above for temperature limits, just so the Analink sensor is always OFF when StopbyActive=yes
                {
                    m_CurrentOutputState = false;
                }

                // The outputs are written on every run, even when the state did not change.
                SetOutputState(m_CurrentOutputState);

                // Announces only changes, plus the very first run, as sub-signal 0. That is the
                // same number GetFunctionVirtualOutput accepts.
                if ((m_CurrentOutputState != m_LastOutputState) || m_FirstScan)
                {
                    // current value has changed, send fx event
                    m_LastOutputState = m_CurrentOutputState;

                    RaiseFxChangedEvent(0, m_CurrentOutputState);

                    m_FirstScan = false;
                }
            }
            catch
            {
            }
        }
        //---------------------------------
        public void RunFunctionIfNotRunThisScan()
        {

        }
        //---------------------------------
        public void ClearFunctionRunThisScan()
        {
            // Must be called between runs for UpdateFunctionsEvent to evaluate again.
            m_HaveIRunThisScan = false;
        }
        //---------------------------------
        public void EnableMasterOverride()
        {

        }
        //---------------------------------
        public void RunMasterOverrideFunction(uint MasterState)
        {
            // State 0 forces stop-by active and zeroes the count, so the next release from any
            // stop-by source clears it again. State 1 clears stop-by. Both mark inputs changed;
            // any other value is ignored.
            switch (MasterState)
            {
                case 0: //ON = reset the override
                    {
                        m_StopByActive = true;
                        m_StopByActiveCount = 0;
                        m_InputsChanged = true;
                        break;
                    }
                case 1: //Auto = no stopby on
                    {
                        m_StopByActive = false;
                        m_StopByActiveCount = 0;
                        m_InputsChanged = true;
                        break;
                    }

            }
        }
        //---------------------------------
        public void DisableMasterOverride()
        {

        }
        //---------------------------------
        //---------------------------------
        public string GetFunctionName()
        {
            string TempString = "";

            // Example: ID 7 gives "ID: 7 :: Function Type: Analink Temperature Function" followed
            // by CRLF.
            TempString = string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);

            return TempString;
        }
        //---------------------------------
        public string GetFunctionConfig()
        {
            string TempString = "";

            try
            {
                TempString = GetFunctionName();

                // In error state, the text is only the name line plus the Error/Disabled line.
                if (m_IsThisFunctionInErrorState == true)
                {
                    TempString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    TempString += "Analink Function ID:";
                    TempString += m_FunctionID.ToString();
                    TempString += " Info:\r\n\r\n";
                    TempString += "Inputs used by this function:\r\n";

                    TempString += "\r\nFunction uses these parameters:\r\n";

                    TempString += "Analink Limit1 Low value : " + m_DayLowLimitValue.ToString() + "\r\n";
                    TempString += "Analink Limit1 High value: " + m_DayHighLimitValue.ToString() + "\r\n";
                    TempString += "Analink Limit2 Low value : " + m_NightLowLimitValue.ToString() + "\r\n";
                    TempString += "Analink Limit2 High value: " + m_NightHighLimitValue.ToString() + "\r\n";

                    TempString += "\r\nFunction current state:\r\n";

                    // Reports a zero reading as sensor lost, judging from the value rather than
                    // from m_SensorLost.
                    if (m_CurrAnalinkVal != 0)
                    {
                        TempString += "Current Analink value used: " + m_CurrAnalinkVal.ToString() + "\r\n";
                    }
                    else
                    {
                        TempString += "Current Analink value used: * Sensor Lost * (0)\r\n";
                    }

                    if (m_Limit2Used == true)
                    {
                        TempString += "Analink Limit 2 is currently used\r\n";
                    }
                    else
                    {
                        TempString += "Analink Limit 1 is currently used\r\n";
                    }

                    if (m_CurrentOutputState == true)
                    {
                        TempString += "Current function virtual Output: ON\r\n";
                    }
                    else
                    {
                        TempString += "Current function virtual Output: OFF\r\n";
                    }

                }
            }
            catch
            {
                // Any exception while building the text puts the function permanently into error
                // state and replaces the text with the error form.
                m_IsThisFunctionInErrorState = true;
                TempString = GetFunctionName();
                TempString += "Function State: Error/Disabled \r\n";
            }

            return TempString;
        }
        //---------------------------------
        public string GetFunctionStatusString()
        {
            string FunctionStatus = "";

            // Format is "ID,0,0,state;"; for example, ID 7 with the output ON gives "7,0,0,1;".
            FunctionStatus += m_FunctionID.ToString();
            FunctionStatus += ",0,0,";
            if (m_CurrentOutputState == true)
            {
                FunctionStatus += "1;";
            }
            else
            {
                FunctionStatus += "0;";
            }
            return FunctionStatus;
        }
        //---------------------------------
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int ParamNrReturn = 0;

            // Parameters 0 to 3 are the four limits, numbered as in the queued changes. ParamIndex
            // is ignored, and unknown numbers return 0.
            switch (ParamNr)
            {
                case 0: { ParamNrReturn = (int)m_DayLowLimitValue; break; }
                case 1: { ParamNrReturn = (int)m_DayHighLimitValue; break; }
                case 2: { ParamNrReturn = (int)m_NightLowLimitValue; break; }
                case 3: { ParamNrReturn = (int)m_NightHighLimitValue; break; }
                case 4:
                    {
                        // Packs the status into one int. Byte 0 is the info scale's low byte, with
                        // bit 7 set for output ON and bit 6 for sensor lost. Byte 1 is the day low
                        // limit, byte 2 the day high limit and byte 3 the reading. Example: scale
                        // 1, ON, sensor present, limits 20/25, reading 22 gives 129 + 20·256 +
                        // 25·65536 + 22·16777216 = 370742401. The parts are added, so the layout
                        // holds only while each value stays within 0..255, and a reading of 128 or
                        // more makes the result negative.
                        int InfoByte = (byte)m_infoScale;

                        if (m_CurrentOutputState) InfoByte |= 128;
                        if (m_SensorLost) InfoByte |= 64;

                        ParamNrReturn = InfoByte + ((int)m_DayLowLimitValue << 8) +
                                                  ((int)m_DayHighLimitValue << 16) +
                                                  ((int)m_CurrAnalinkVal << 24);
                        break; 
                    }
                default: { ParamNrReturn = 0; break; }
            }
            return ParamNrReturn;
        }
        //---------------------------------
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            bool l_Return = true;

            // Cases 0 and 1 also queue the change to ToolConfigChanger; cases 2 and 3 only update
            // the field. NewValue is cast to uint, so -1 is stored as 4294967295. Only unknown
            // numbers return false.
            switch (ParamNr)
            {
                case 0:
                    { 
                        m_DayLowLimitValue = (uint)NewValue;
                        //Saves changes to tools (aggiorna SCC/SCX in toolserver)
                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 0, 0, NewValue, "");
                        break; 
                    }
                case 1:
                    { 
                        m_DayHighLimitValue = (uint)NewValue;
                        //Saves changes to tools (aggiorna SCC/SCX in toolserver)
                        ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, 0, NewValue, "");
                        break; 
                    }
                case 2:
                    { 
                        m_NightLowLimitValue = (uint)NewValue;
                        break; 
                    }
                case 3:
                    { 
                        m_NightHighLimitValue = (uint)NewValue;
                        break; 
                    }
                default: { l_Return = false; break; }
            }
            return l_Return;
        }
        //---------------------------------
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool ReturnValue = false;

            if (m_IsThisFunctionInErrorState == false)
            {
                // Only virtual output 0 exists; any other number reads false.
                switch (VirtualOutputNumber)
                {
                    case 0:
                        {
                            ReturnValue = m_CurrentOutputState;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            return ReturnValue;
        }
        //---------------------------------
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // Input 0 drives stop-by and input 1 selects the night band. They share their counts
            // with the channel and Fx handlers, so each true must be matched by a false before the
            // flag releases. An unknown input changes nothing and returns false.
            switch (InputNr)
            {
                case 0:
                    {
                        if (NewState == true)
                        {
                            m_StopByActive = true;
                            m_StopByActiveCount++;
                            m_InputsChanged = true;
                        }
                        else
                        {
                            if (m_StopByActiveCount != 0)
                            {
                                m_StopByActiveCount--;
                            }
                            if (m_StopByActiveCount == 0)
                            {
                                m_StopByActive = false;
                                m_InputsChanged = true;
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        if (NewState == true)
                        {
                            m_Limit2Used = true;
                            m_Limit2UsedCount++;
                            m_InputsChanged = true;
                        }
                        else
                        {
                            if (m_Limit2UsedCount != 0)
                            {
                                m_Limit2UsedCount--;
                            }
                            if (m_Limit2UsedCount == 0)
                            {
                                m_Limit2Used = false;
                                m_InputsChanged = true;
                            }
                        }
                        break;
                    }
                default:
                    {
                        return false;
                    }
            }

            return true;
        }
        //---------------------------------
        public int GetFunctionValues(uint FunctionValue)
        {
            int ReturnInt = 0;

            // For a present sensor and a reading below 256, scales other than 1 add one here.
            // Scale 1 already added one in AnalinkInputEvent, so both return raw plus one: raw 50
            // yields 51 either way. A lost sensor or a larger value returns the stored reading
            // unchanged.
            if ((m_SensorLost == false) && (m_CurrAnalinkVal < 256))  // Also not >255 for ANALINK!
            {
                if (m_infoScale != 0x01)
                {
                    ReturnInt = m_CurrAnalinkVal + 1;  // FOR INFO+Display SCREEN Add 1 to Old 0x01 Departmental Analink Temp SENSORS (0x04) ONLY
                }
                else
                {
                    ReturnInt = m_CurrAnalinkVal;
                }
            }
            else
            {
                ReturnInt = m_CurrAnalinkVal;
            }
            return ReturnInt;
        }
        //---------------------------------
        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }
        //---------------------------------
        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }
        public void SubscribeToFxFlagEvents()
        {
            // Hooks StopByFxEvent to each stop-by source whose ID is in the global function
            // dictionary and implements IFunctionEventInterface. Missing IDs are skipped without
            // notice, and calling this twice attaches the handlers twice.
            foreach (KeyValuePair<uint, GenericFxSignal> kvpFx in m_StopByFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(kvpFx.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxIEvent = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key];
                        FxIEvent.m_FxChangedEvent += new FunctionFlagChangedHandler(this.StopByFxEvent);

                    }
                }
            }
            // Same for band-select sources with LimitSelectFxInputEvent. A function listed in both
            // dictionaries gets both handlers.
            foreach (KeyValuePair<uint, GenericFxSignal> kvpFx in m_LimitSelectFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(kvpFx.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxIEvent = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key];
                        FxIEvent.m_FxChangedEvent += new FunctionFlagChangedHandler(this.LimitSelectFxInputEvent);

                    }
                }
            }
        }

        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> kvpFx in m_StopByFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(kvpFx.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxIEvent = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key];
                        // Removing a newly built delegate detaches the earlier one, because
                        // delegates compare equal by target and method.
                        FxIEvent.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.StopByFxEvent);

                    }
                }
            }
            foreach (KeyValuePair<uint, GenericFxSignal> kvpFx in m_LimitSelectFxInputs)
            {
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(kvpFx.Key))
                {
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface FxIEvent = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[kvpFx.Key];
                        FxIEvent.m_FxChangedEvent -= new FunctionFlagChangedHandler(this.LimitSelectFxInputEvent);

                    }
                }
            }
        }
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            // With no subscribers, nothing is sent and the shared args object is left untouched.
            if (m_FxChangedEvent != null)
            {
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }
        //---------------------------------
        //---------------------------------
        //---------------------------------
        private void AnalinkInputEvent(AnalinkEventArgs Args)
        {
            // When the scale is 1, the text must have at least four ':'-separated fields with a
            // numeric fourth one. Otherwise the index or Convert.ToInt32 throws out of this
            // handler.
            String[] splittedStr= Args.m_AnalinkAsString.Split( ':');

            LocalDebug("Ricevuto analink al valore:" + Args.m_AnalinkValue.ToString());

            // The sensor-lost flag is taken from every reading before its value is stored.
            m_SensorLost = Args.m_SensorLost;

            // ADDED MAY-29-2008
            if (m_infoScale == 1)
            {
                // Example with scale 1: value 40 and text f0:f1:f2:40 become 41 and f0:f1:f2:41.
                // The args object itself is changed, and any fields after the fourth are dropped
                // when the text is rebuilt.
                Args.m_AnalinkValue++;

                string tempString = splittedStr[3];
                int singleVal = Convert.ToInt32(tempString) + 1;

                // The value written is singleVal before its post-increment, which is the fourth
                // field plus one.
                splittedStr[3] = (singleVal++).ToString();
                Args.m_AnalinkAsString = splittedStr[0] + ":" + splittedStr[1] + ":" + splittedStr[2] + ":" + splittedStr[3];
            }

            m_CurrAnalinkVal = Args.m_AnalinkValue;
            m_CurrAnalinkString = Args.m_AnalinkAsString;
            // Every reading marks inputs changed, even one equal to the previous reading.
            m_InputsChanged = true;
        }
        //---------------------------------
        private void StopByInputEvent(DigitalEventArgs Args)
        {
            // With InvertEnabled, a false state counts as activation and a true state as release.
            // Example, two non-inverted channels: both ON gives count 2, one OFF gives 1 and still
            // active, and the other OFF gives 0 and released.
            if (m_StopByInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (Args.m_ChannelState == false)
                {
                    m_StopByActive = true;
                    m_StopByActiveCount++;
                    m_InputsChanged = true;
                }
                else
                {
                    if (m_StopByActiveCount != 0)
                    {
                        m_StopByActiveCount--;
                    }
                    if (m_StopByActiveCount == 0)
                    {
                        m_StopByActive = false;
                        m_InputsChanged = true;
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    m_StopByActive = true;
                    m_StopByActiveCount++;
                    m_InputsChanged = true;
                }
                else
                {
                    if (m_StopByActiveCount != 0)
                    {
                        m_StopByActiveCount--;
                    }
                    if (m_StopByActiveCount == 0)
                    {
                        m_StopByActive = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }
        //---------------------------------
        private void StopByFxEvent(FxFlagEventArgs Args)
        {
            // Only the configured sub-signal of the source counts; other sub-signals from the same
            // function are ignored. Inversion and counting work as in StopByInputEvent.
            if (m_StopByFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_StopByFxInputs[Args.FxId].Inverted)
                {
                    if (Args.SignalState == false)
                    {
                        m_StopByActive = true;
                        m_StopByActiveCount++;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_StopByActiveCount != 0)
                        {
                            m_StopByActiveCount--;
                        }
                        if (m_StopByActiveCount == 0)
                        {
                            m_StopByActive = false;
                            m_InputsChanged = true;
                        }
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        m_StopByActive = true;
                        m_StopByActiveCount++;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_StopByActiveCount != 0)
                        {
                            m_StopByActiveCount--;
                        }
                        if (m_StopByActiveCount == 0)
                        {
                            m_StopByActive = false;
                            m_InputsChanged = true;
                        }
                    }
                }
            }
        }
        //---------------------------------
        private void LimitSelectInputEvent(DigitalEventArgs Args)
        {
            // Same counting as stop-by. While the count is above zero, FunctionMain compares
            // against the night limits.
            if (m_LimitSelectInputs[Args.m_ChannelNumber].InvertEnabled)
            {
                if (Args.m_ChannelState == false)
                {
                    m_Limit2Used = true;
                    m_Limit2UsedCount++;
                    m_InputsChanged = true;
                }
                else
                {
                    if (m_Limit2UsedCount != 0)
                    {
                        m_Limit2UsedCount--;
                    }
                    if (m_Limit2UsedCount == 0)
                    {
                        m_Limit2Used = false;
                        m_InputsChanged = true;
                    }
                }
            }
            else
            {
                if (Args.m_ChannelState == true)
                {
                    m_Limit2Used = true;
                    m_Limit2UsedCount++;
                    m_InputsChanged = true;
                }
                else
                {
                    if (m_Limit2UsedCount != 0)
                    {
                        m_Limit2UsedCount--;
                    }
                    if (m_Limit2UsedCount == 0)
                    {
                        m_Limit2Used = false;
                        m_InputsChanged = true;
                    }
                }
            }
        }
        //---------------------------------
        private void LimitSelectFxInputEvent(FxFlagEventArgs Args)
        {
            // Filters on the configured sub-signal and applies inversion and counting, as
            // StopByFxEvent does for stop-by.
            if (m_LimitSelectFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {
                if (m_LimitSelectFxInputs[Args.FxId].Inverted)
                {
                    if (Args.SignalState == false)
                    {
                        m_Limit2Used = true;
                        m_Limit2UsedCount++;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_Limit2UsedCount != 0)
                        {
                            m_Limit2UsedCount--;
                        }
                        if (m_Limit2UsedCount == 0)
                        {
                            m_Limit2Used = false;
                            m_InputsChanged = true;
                        }
                    }
                }
                else
                {
                    if (Args.SignalState == true)
                    {
                        m_Limit2Used = true;
                        m_Limit2UsedCount++;
                        m_InputsChanged = true;
                    }
                    else
                    {
                        if (m_Limit2UsedCount != 0)
                        {
                            m_Limit2UsedCount--;
                        }
                        if (m_Limit2UsedCount == 0)
                        {
                            m_Limit2Used = false;
                            m_InputsChanged = true;
                        }
                    }
                }
            }
        }
        //---------------------------------
        private void SetOutputState(bool CurrentOutputState)
        {
            // Every listed output gets the same value; an empty list does nothing.
            if (m_AnalinkOutputList != null)
            {
                foreach (DuplineOutputChannel TempOutput in m_AnalinkOutputList)
                {
                    TempOutput.SetNewChannelState(CurrentOutputState);
                }
            }
        }
        //---------------------------------
        public string GetNewAnalinkChannelValueString()
        {
            string returnString = "";

            // Returns empty text while in error state, otherwise the last stored reading text.
            if (m_IsThisFunctionInErrorState == false)
            {
                returnString = m_CurrAnalinkString;
            }

            return returnString;
        }
        private void LocalDebug(string str)
        {
        }
    }
}
