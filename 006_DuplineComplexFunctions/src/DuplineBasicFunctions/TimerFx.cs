/*
 * Implements a delayed on/off switch as a four-state machine (Off, OnDelay, On, OffDelay). Dupline
 * input channels and other functions' virtual outputs don't act directly: their event handlers
 * only set a start or stop request flag. FunctionMain consumes those flags once per bus scan,
 * advances the state when a delay has run out, and writes the result to every output channel. It
 * raises m_FxChangedEvent whenever the output flips, so other functions can use this timer as an
 * input. SubscribeToUpdateFxEvent hooks the timer into both the bus scan and its source functions.
 */
using System;
using System.Collections.Generic;

using DuplineBusHandling;
using DuplineInterfacesAndUtils;
using DuplineChannels;
using SmartHouseController;

namespace DuplineBasicFunctions
{
    /// <summary>
    /// Timer function ([FX TIMER]) with on- and/or off-delay in seconds. A start input that goes on
    /// switches the outputs on after the on-delay; a stop input that goes on switches them off after
    /// the off-delay. Without stop inputs the start input going off is the stop. A start during the
    /// off-delay keeps the outputs on, a stop during the on-delay cancels it.
    /// </summary>
    public class TimerFx : IDuplineFunction, IFunctionEventInterface
    {
        private const string m_FunctionName = "Basic Timer Function";
        private enum TimerState { Off, OnDelay, On, OffDelay }

        private DuplineBusHandler m_TheBusHandler = null;
        public event FunctionFlagChangedHandler m_FxChangedEvent;
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// Identifies this function in its raised events, in the status string and in the parameter
        /// changes it queues.
        /// </summary>
        private uint m_FunctionID = 0;
        private uint m_OnDelay = 0;
        private uint m_OffDelay = 0;
        /// <summary>
        /// Set by FunctionMain and cleared by ClearFunctionRunThisScan, so UpdateFunctionsEvent
        /// runs the logic at most once between two clears.
        /// </summary>
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Makes the first scan report the current output once, so subscribers start out in step
        /// with this timer.
        /// </summary>
        private bool m_FirstScan = true;
        /// <summary>
        /// Set by any exception in FunctionMain. From then on the logic no longer runs and virtual
        /// output 0 reads as off.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        private TimerState m_State = TimerState.Off;
        /// <summary>
        /// Request flags are written by the input handlers and SetFunctionInput, and read and reset
        /// by the next FunctionMain run.
        /// </summary>
        private volatile bool m_StartRequest = false;
        private volatile bool m_StopRequest = false;
        /// <summary>
        /// Environment.TickCount value saved when the current on- or off-delay began.
        /// </summary>
        private int m_DelayStart = 0;

        /// <summary>
        /// Keyed by channel number for the channel inputs and by source function ID for the
        /// function inputs, so each source is added only once.
        /// </summary>
        private Dictionary<uint, GenericDupInChannel> m_StartInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericDupInChannel> m_StopInputs = new Dictionary<uint, GenericDupInChannel>();
        private Dictionary<uint, GenericFxSignal> m_StartFxInputs = new Dictionary<uint, GenericFxSignal>();
        private Dictionary<uint, GenericFxSignal> m_StopFxInputs = new Dictionary<uint, GenericFxSignal>();
        private List<DuplineOutputChannel> m_OutputAddressList = new List<DuplineOutputChannel>();

        public TimerFx(ref DuplineBusHandler TheBusHandler)
        {
            m_TheBusHandler = TheBusHandler;
        }

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        public void SetOnDelay(uint Seconds)
        {
            m_OnDelay = Seconds;
        }

        public void SetOffDelay(uint Seconds)
        {
            m_OffDelay = Seconds;
        }

        public uint GetOnDelay()
        {
            return m_OnDelay;
        }

        public uint GetOffDelay()
        {
            return m_OffDelay;
        }

        /// <summary>
        /// Parameter 0 is the on-delay; the change is written back to the config files.
        /// </summary>
        public void SetNewOnDelay(uint NewValue)
        {
            m_OnDelay = NewValue;
            // Parameter 0 with index 0 is queued, so the new delay is written to the config as
            // well as used now.
            ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 0, 0, (int)NewValue, "");
        }

        /// <summary>
        /// Parameter 1 is the off-delay.
        /// </summary>
        public void SetNewOffDelay(uint NewValue)
        {
            m_OffDelay = NewValue;
            // Same as the on-delay, but queued as parameter 1.
            ChangeToolSccFile.ToolConfigChanger.Instance.AddParamChangeToQueue(m_FunctionID, 1, 0, (int)NewValue, "");
        }

        public void AddStartInChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            AddChannel(m_StartInputs, NewInput, LongPressEnabled, InputInverted, StartChannelEvent);
        }

        public void AddStopInChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            AddChannel(m_StopInputs, NewInput, LongPressEnabled, InputInverted, StopChannelEvent);
        }

        public void AddFxAndOtherStartInInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            AddFx(m_StartFxInputs, FxAndOtherID, SubSignal, Inverted);
        }

        public void AddFxAndOtherStopInInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            AddFx(m_StopFxInputs, FxAndOtherID, SubSignal, Inverted);
        }

        public void AddTimerOutputChannel(ref DuplineOutputChannel NewOutput)
        {
            // A null output is ignored.
            if (NewOutput != null)
            {
                m_OutputAddressList.Add(NewOutput);
            }
        }

        private void AddChannel(Dictionary<uint, GenericDupInChannel> Inputs, DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted, Action<DigitalEventArgs> Handler)
        {
            // A channel already in this list is not added again, and its original long-press and
            // invert settings stay.
            if (NewInput != null && !Inputs.ContainsKey(NewInput.GetChannelAsNumber()))
            {
                GenericDupInChannel TempInput = new GenericDupInChannel();
                TempInput.LongPressEnabled = LongPressEnabled;
                TempInput.InvertEnabled = InputInverted;
                // The handler listens to the long-press event or the short-press event, never
                // both.
                if (LongPressEnabled)
                {
                    NewInput.m_LongPressEvent += new LongPressHandler(Handler);
                }
                else
                {
                    NewInput.m_ShortPressEvent += new ShortPressHandler(Handler);
                }
                Inputs.Add(NewInput.GetChannelAsNumber(), TempInput);
                // The handler is registered first, then the channel is told to deliver data events
                // and to act as a digital input.
                NewInput.SubscribeToChannelDataEvent();
                NewInput.UseChannelAsDigital();
            }
        }

        private void AddFx(Dictionary<uint, GenericFxSignal> Inputs, uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            // Only the first entry per source function counts; a later one with another sub-signal
            // is ignored.
            if (!Inputs.ContainsKey(FxAndOtherID))
            {
                GenericFxSignal TempFxInput = new GenericFxSignal();
                TempFxInput.SubOutput = SubSignal;
                TempFxInput.Inverted = Inverted;
                Inputs.Add(FxAndOtherID, TempFxInput);
            }
        }

        #region Inputs

        private void StartChannelEvent(DigitalEventArgs Args)
        {
            // Comparing the state with the invert setting works as an exclusive or: an inverted
            // input that reports false counts as active.
            InputChanged(true, Args.m_ChannelState != m_StartInputs[Args.m_ChannelNumber].InvertEnabled);
        }

        private void StopChannelEvent(DigitalEventArgs Args)
        {
            InputChanged(false, Args.m_ChannelState != m_StopInputs[Args.m_ChannelNumber].InvertEnabled);
        }

        private void FxInputEvent(FxFlagEventArgs Args)
        {
            GenericFxSignal Signal;
            // One source function can feed both the start and the stop list, so both lists are
            // checked. Each match needs the configured sub-signal.
            if (m_StartFxInputs.TryGetValue(Args.FxId, out Signal) && Signal.SubOutput == Args.SubSignal)
            {
                InputChanged(true, Args.SignalState != Signal.Inverted);
            }
            if (m_StopFxInputs.TryGetValue(Args.FxId, out Signal) && Signal.SubOutput == Args.SubSignal)
            {
                InputChanged(false, Args.SignalState != Signal.Inverted);
            }
        }

        private void InputChanged(bool StartInput, bool Active)
        {
            // An active start input always requests a start; an inactive stop input is ignored.
            if (StartInput && Active)
            {
                m_StartRequest = true;
            }
            else if ((!StartInput && Active) || (StartInput && !Active && m_StopInputs.Count == 0 && m_StopFxInputs.Count == 0))
            {
                // A start input going off is a stop only when no stop input of either kind exists.
                // Without stop inputs the timer follows its start input.
                m_StopRequest = true;
            }
        }

        #endregion

        #region Main algorithm

        public void UpdateFunctionsEvent()
        {
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState)
            {
                FunctionMain();
            }
        }

        public void FunctionMain()
        {
            m_HaveIRunThisScan = true;
            try
            {
                // Start is handled before stop. If both arrive in one scan from Off, the state
                // goes to OnDelay and straight back to Off. From OffDelay it goes to On and then
                // back to OffDelay with a fresh delay start.
                if (m_StartRequest)
                {
                    m_StartRequest = false;
                    if (m_State == TimerState.OffDelay)
                    {
                        m_State = TimerState.On;
                    }
                    else if (m_State == TimerState.Off)
                    {
                        m_State = TimerState.OnDelay;
                        m_DelayStart = Environment.TickCount;
                    }
                }
                if (m_StopRequest)
                {
                    m_StopRequest = false;
                    if (m_State == TimerState.OnDelay)
                    {
                        m_State = TimerState.Off;
                    }
                    else if (m_State == TimerState.On)
                    {
                        m_State = TimerState.OffDelay;
                        m_DelayStart = Environment.TickCount;
                    }
                }
                // A delay of 0 passes at once, so with no on-delay a start reaches On in the same
                // scan that handles it.
                if (m_State == TimerState.OnDelay && DelayPassed(m_OnDelay))
                {
                    m_State = TimerState.On;
                    // Events are raised only on entering On or Off. Entering a delay state leaves
                    // virtual output 0 unchanged.
                    RaiseFxChangedEvent(0, true);
                }
                else if (m_State == TimerState.OffDelay && DelayPassed(m_OffDelay))
                {
                    m_State = TimerState.Off;
                    RaiseFxChangedEvent(0, false);
                }

                // The output channels are written on every scan, not only on changes.
                SetNewChannelState(GetFunctionVirtualOutput(0));

                if (m_FirstScan)
                {
                    RaiseFxChangedEvent(0, GetFunctionVirtualOutput(0));
                    m_FirstScan = false;
                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
        }

        private bool DelayPassed(uint Seconds)
        {
            // The tick difference is taken as unsigned, so it stays right when TickCount wraps
            // from int.MaxValue to int.MinValue: a start 500 ms before the wrap and a reading 500
            // ms after it give 1000. The limit is a long, so multiplying large second values can't
            // overflow.
            return (uint)(Environment.TickCount - m_DelayStart) >= Seconds * 1000L;
        }

        public void SetNewChannelState(bool ChannelState)
        {
            foreach (DuplineOutputChannel TempOutput in m_OutputAddressList)
            {
                TempOutput.SetNewChannelState(ChannelState);
            }
        }

        public void SubscribeToUpdateFxEvent()
        {
            // Source functions are looked up only now, so a source that is not yet in the global
            // function dictionary at this moment is skipped.
            SubscribeToFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        public void UnsubscribeUpdateFxEvent()
        {
            UnsubscribeFromFxFlagEvents();
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        public void SubscribeToFxFlagEvents()
        {
            foreach (uint FxId in FxInputIds())
            {
                IFunctionEventInterface TempFx = GetFxSource(FxId);
                if (TempFx != null)
                {
                    TempFx.m_FxChangedEvent += new FunctionFlagChangedHandler(FxInputEvent);
                }
            }
        }

        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (uint FxId in FxInputIds())
            {
                IFunctionEventInterface TempFx = GetFxSource(FxId);
                if (TempFx != null)
                {
                    // A new delegate for the same method and object removes the one added at
                    // subscription.
                    TempFx.m_FxChangedEvent -= new FunctionFlagChangedHandler(FxInputEvent);
                }
            }
        }

        private IEnumerable<uint> FxInputIds()
        {
            // Taking the union subscribes FxInputEvent only once for a source that is in both
            // lists; that single handler serves both lists.
            HashSet<uint> Ids = new HashSet<uint>(m_StartFxInputs.Keys);
            Ids.UnionWith(m_StopFxInputs.Keys);
            return Ids;
        }

        private static IFunctionEventInterface GetFxSource(uint FxId)
        {
            IDuplineFunction Fx;
            if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.TryGetValue(FxId, out Fx))
            {
                // A function that can't raise flag events gives null and is skipped by the
                // callers.
                return Fx as IFunctionEventInterface;
            }
            return null;
        }

        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {
            if (m_FxChangedEvent != null)
            {
                // One shared args object is filled in and passed on every raise.
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;
                m_FxChangedEvent(m_FxSignalArgs);
            }
        }

        public void RunFunctionIfNotRunThisScan()
        {
        }

        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
        }

        public void RunMasterOverrideFunction(uint MasterState)
        {
        }

        public void DisableMasterOverride()
        {
        }

        #endregion

        #region Debug and parameters

        public string GetFunctionName()
        {
            return String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        public string GetFunctionConfig()
        {
            string TempString = GetFunctionName();
            TempString += "On delay: " + m_OnDelay.ToString() + " s, Off delay: " + m_OffDelay.ToString() + " s\r\n";
            foreach (DuplineOutputChannel TempOutput in m_OutputAddressList)
            {
                TempString += "Output: " + TempOutput.GetChannelAddressAsString() + "\r\n";
            }
            return TempString;
        }

        /// <summary>
        /// ID,0,0,State; as the other functions report it.
        /// </summary>
        public string GetFunctionStatusString()
        {
            // A timer with ID 12 whose output is on reports "12,0,0,1;".
            return m_FunctionID.ToString() + ",0,0," + (GetFunctionVirtualOutput(0) ? "1" : "0") + ";";
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            if (ParamNr == 0)
            {
                return (int)m_OnDelay;
            }
            if (ParamNr == 1)
            {
                return (int)m_OffDelay;
            }
            return 0;
        }

        /// <summary>
        /// From a touch screen, which writes the change to the config files itself.
        /// </summary>
        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            // Unlike SetNewOnDelay, this queues no config change. Negative values and parameter
            // numbers other than 0 and 1 return false.
            if (ParamNr == 0 && NewValue >= 0)
            {
                SetOnDelay((uint)NewValue);
                return true;
            }
            if (ParamNr == 1 && NewValue >= 0)
            {
                SetOffDelay((uint)NewValue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Virtual output 0 is the timer output: on from the end of the on-delay to the end of the off-delay.
        /// </summary>
        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            // Any other output number reads as off, and so does everything once the function is in
            // error state.
            return VirtualOutputNumber == 0 && !m_IsThisFunctionInErrorState
                && (m_State == TimerState.On || m_State == TimerState.OffDelay);
        }

        /// <summary>
        /// Input 0 from a touch screen: on starts the timer, off stops it.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            if (InputNr != 0)
            {
                return false;
            }
            // Off requests a stop even when stop inputs exist. The request takes effect on the
            // next scan.
            if (NewState)
            {
                m_StartRequest = true;
            }
            else
            {
                m_StopRequest = true;
            }
            return true;
        }

        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            return "";
        }

        #endregion
    }
}
