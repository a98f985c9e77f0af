/*
 * Turns one Dupline input address, read through the bus handler, into digital press events, an
 * Analink count or a Datalink word. A channel holds at most one of these roles: the first of
 * UseChannelAsDigital, UseChannelAsAnalink and UseChannelAsDatalink fixes it, and
 * UnsubscribeFromChannelDataEvent clears it along with subscribers and press state. On the
 * event-driven path, SubscribeToChannelDataEvent registers the channel with the bus handler, and
 * each OnChannelDataReadyEvent call reads the channel bit once and feeds it to the edge,
 * long-press, Analink or Datalink logic. On the polled path, RetrieveNewChannelState or its
 * filtered twin returns 0, 1 or 2, computed at most once per scan until ClearChannelRunThisScan
 * re-arms it. Both paths share the long-press counters and m_CurrentChannelState.
 */
using DuplineBusHandling;


namespace DuplineChannels
{
    public sealed class DuplineInputChannel : IChannelDataInterface
    {
        private DuplineBusHandler m_RefToTheBusHandler;
 
        private DupChannelAddress m_InputAddress;
 
        /// <summary>
        /// Packed address number (bus*128 + group*8 + channel). It is used in event args and to
        /// stagger Analink events.
        /// </summary>
        private uint m_ChannelNumber = 0;

        private bool m_CurrentChannelState = false;
        private bool m_NewState = false;
        /// <summary>
        /// Guards SubscribeToChannelDataEvent so the channel is registered with the bus handler
        /// only once until it is unsubscribed.
        /// </summary>
        private bool m_ChannelUsed = false;
        private bool m_IsRefused = false;
        /// <summary>
        /// Makes the first Analink data scan raise an event regardless of the countdown;
        /// unsubscribe sets it again.
        /// </summary>
        private bool m_FirstScan = true;
        /// <summary>
        /// Result of the last polled read: 0 for off, 1 for on or a released short press, 2 for a
        /// long press being held.
        /// </summary>
        private uint m_ReturnCurrentChannelState = 0;

        /// <summary>
        /// Per-scan guard for the polled methods, cleared by ClearChannelRunThisScan.
        /// </summary>
        private bool m_ThisChannelHasBeenUpdatedThisScan = false;
        private bool m_LongPressEnabled = false;
        /// <summary>
        /// Number of consecutive high scans after which a press counts as long; the traces in
        /// HandleLongPressChannel and RetrieveNewChannelState show the exact scan.
        /// </summary>
        private ushort m_LongPressCount = 0;
        private ushort m_LongPressCounter = 0;
        private bool m_LongPressCounterStarted = false;
        private bool m_LongPressActive = false;
        /// <summary>
        /// Set when a short press was reported as on at release, so the next data scan reports it
        /// as off.
        /// </summary>
        private   bool m_RaiseShortPressOffNextScan = false;

        private bool m_AnalinkUsedByFunction = false;
        private uint m_AnalinkUsedByFxId = 0;
        private ushort m_AnalinkValue = 0;
        /// <summary>
        /// Four staggered counters of high bits. Each is latched and cleared every 256 scans, with
        /// one of them latched every 64 scans (see UpdateAnalinkValue).
        /// </summary>
        private ushort m_AnalinkCounter1 = 0;
        private ushort m_AnalinkCounter2 = 0;
        private ushort m_AnalinkCounter3 = 0;
        private ushort m_AnalinkCounter4 = 0;
        /// <summary>
        /// Byte that wraps from 255 to 0, which gives the 256-scan Analink cycle.
        /// </summary>
        private byte m_AnalinkSyncCounter = 0;
        /// <summary>
        /// False until the sync counter has completed one full cycle; until then Analink values
        /// read as 0.
        /// </summary>
        private bool m_AnalinkValid = false;
        private bool m_SensorLost = true;
        /// <summary>
        /// Scans left before the pending Analink event is raised. A value of 0 raises on the
        /// current scan, and -1 means nothing is pending.
        /// </summary>
        private int m_RaiseAnalinkEventCount = 0;

        /// <summary>
        /// Shift register that collects Datalink bits; m_DataLinkValue is its snapshot including
        /// the latest bit.
        /// </summary>
        private ushort m_DataLinkTempValue = 0;
        private ushort m_DataLinkValue = 0;

        private bool m_IsDigitalChannel = false;
        private bool m_IsAnalinkChannel = false;
        private bool m_IsDatalinkChannel= false;

        private bool m_TheChannelHasFilter = false;

        public event ShortPressHandler m_ShortPressEvent;
        public event LongPressHandler m_LongPressEvent;
        public event AnalinkHandler m_AnalinkEvent;

        /// <summary>
        /// One args instance of each kind is reused for every event, so a handler that keeps the
        /// object sees later values. Copy the fields if they must outlive the handler call.
        /// </summary>
        public DigitalEventArgs m_DigitalArgs = new DigitalEventArgs();
        public AnalinkEventArgs m_AnalinkArgs = new AnalinkEventArgs();

        /// <summary>
        /// Cleared by HandleLongPressChannel on every release, whichever branch runs.
        /// </summary>
        private bool m_noFireEvent;

        /// <summary>
        /// Stores the address object itself and caches its number. Later changes to that object's
        /// parts are used by the reads but do not update m_ChannelNumber.
        /// </summary>
        public DuplineInputChannel(ref DuplineBusHandler RefToBusHandler, DupChannelAddress Address)
        {
            m_RefToTheBusHandler = RefToBusHandler;
            m_InputAddress = Address;
            m_ChannelNumber = m_InputAddress.GetAddressAsNumber();
        }

        /// <summary>
        /// A second call while the channel is subscribed does nothing.
        /// </summary>
        public void SubscribeToChannelDataEvent()
        {
            if (m_RefToTheBusHandler != null)
            {
                if (!m_ChannelUsed)
                {              
                    m_RefToTheBusHandler.SubscribeChannelsToDataEvent(this); 
                    m_ChannelUsed = true;
                }
            }
        }

        public void UnsubscribeFromChannelDataEvent()
        {
            if (m_RefToTheBusHandler != null)
            {
                // Resets the role, press flags and all event subscribers so the channel can be
                // given a new role. The long-press counters, the Analink counters and countdown,
                // and the Datalink register keep their values.
                m_RefToTheBusHandler.UnSubscribeChannelsFromDataEvent(this);
                m_ChannelUsed = false;
                m_AnalinkUsedByFunction = false;
                m_AnalinkUsedByFxId = 0;
                m_IsDigitalChannel = false;
                m_IsAnalinkChannel = false;
                m_IsDatalinkChannel = false;
                m_FirstScan = true;
                m_IsRefused = false;
                m_NewState = false;
                m_LongPressEnabled = false;
                m_RaiseShortPressOffNextScan = false;
                m_CurrentChannelState = false;
                m_ShortPressEvent = null;
                m_LongPressEvent = null;
                m_AnalinkEvent = null;
                m_TheChannelHasFilter = false;
            }

        }

        /// <summary>
        /// Processes one bus scan for the channel's role; with no role set it does nothing.
        /// </summary>
        public void OnChannelDataReadyEvent()
        {
            if (m_IsDigitalChannel)
            {
                // Only the digital role honours the bus filter; the Analink and Datalink branches
                // below always read the unfiltered bit.
                if (m_RefToTheBusHandler.GetFilterActiveOnBus(m_InputAddress.BusNumber))
                {
                    m_NewState = m_RefToTheBusHandler.GetChannelStateFromBusFiltered(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);
                }
                else
                {
                    m_NewState = m_RefToTheBusHandler.GetChannelStateFromBus(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);
                }

                if (m_LongPressEnabled)                 // For long press, raise press event on release
                {
                    // The state is stored before the long-press logic so that events raised inside
                    // it carry the live level.
                    m_CurrentChannelState = m_NewState;
                    HandleLongPressChannel(m_NewState);
                }
                else
                {
                    // Without long press, each change raises one event: true on press, false on
                    // release.
                    if ((m_NewState) != (m_CurrentChannelState))    // The channel state has changed since last scan
                    {
                        m_CurrentChannelState = m_NewState;
                        RaiseShortPressEvent();
                    }
                    else                                // Nothing has changed
                    {
                        m_CurrentChannelState = m_NewState;    
                    }
                }
            }

            if (m_IsAnalinkChannel)
            {
                m_NewState = m_RefToTheBusHandler.GetChannelStateFromBus(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);

                m_CurrentChannelState = m_NewState;

                // Once the value is valid, a fresh count arrives every 64 scans. The count is
                // reduced by one, and a count of zero is reported as sensor lost. For example, 100
                // high scans in the window give a value of 99.
                if (UpdateAnalinkValue(m_CurrentChannelState))
                {
                    if (m_AnalinkValue > 0)
                    {
                        m_AnalinkValue--;
                        m_SensorLost = false;
                    }
                    else
                    {
                        m_SensorLost = true;
                    }
                    // Delays the event by a number of scans that grows by one for every 16 channel
                    // numbers. For example, channel number 147 gives 147/16 + 1 = 10, so the event
                    // fires 10 scans after the update. For addresses on buses 0–3 the delay is at
                    // most 32 scans, which is shorter than the 64-scan update spacing.
                    m_RaiseAnalinkEventCount = (int)((m_ChannelNumber / 16) + 1);
                }
                // The countdown reaches 0 once per update, and the decrement below then parks it
                // at -1 until the next update. Because it starts at 0, the first Analink scan also
                // raises here.
                if(m_RaiseAnalinkEventCount == 0)
                {
                    RaiseAnalinkEvent();
                }
                if (m_RaiseAnalinkEventCount >= 0)
                {
                    m_RaiseAnalinkEventCount -= 1;
                }


                // Gives subscribers an event on the first scan, before any valid value exists, so
                // the string then ends in 0.
                if (m_FirstScan)
                {
                    m_FirstScan = false;
                    RaiseAnalinkEvent();
                }
            }


            if(m_IsDatalinkChannel)
            {
                m_NewState = m_RefToTheBusHandler.GetChannelStateFromBus(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);

                m_CurrentChannelState = m_NewState;

                // Shifts one bit per scan into the Datalink register.
                UpdateDatalinkValue(m_CurrentChannelState);
            }



        }


        /// <summary>
        /// The handler receives m_CurrentChannelState, so callers set that field to the level they
        /// want reported before calling this.
        /// </summary>
        public void RaiseShortPressEvent()
        {
            if (m_ShortPressEvent != null)
            {
                m_DigitalArgs.m_ChannelState = m_CurrentChannelState;
                m_DigitalArgs.m_ChannelNumber = m_ChannelNumber;
                m_DigitalArgs.m_IsRefused = m_IsRefused;
                m_ShortPressEvent(m_DigitalArgs);
            }

        }

        /// <summary>
        /// Unlike the short-press event, this leaves m_IsRefused in the shared args as the last
        /// short press set it.
        /// </summary>
        public void RaiseLongPressEvent()
        {
            if (m_LongPressEvent != null)
            {
                m_DigitalArgs.m_ChannelState = m_CurrentChannelState;
                m_DigitalArgs.m_ChannelNumber = m_ChannelNumber;
                m_LongPressEvent(m_DigitalArgs);
            }

        }

        /// <summary>
        /// m_AnalinkValue has already been reduced by one here, and it is 0 when the sensor is
        /// lost.
        /// </summary>
        public void RaiseAnalinkEvent()
        {
            if (m_AnalinkEvent != null)
            {
                m_AnalinkArgs.m_SensorLost = m_SensorLost;
                m_AnalinkArgs.m_AnalinkValue = m_AnalinkValue;
                m_AnalinkArgs.m_ChannelNumber = m_ChannelNumber;
                if (!m_SensorLost)
                {
                    m_AnalinkArgs.m_AnalinkAsString = GetChannelAnalinkString();
                }
                else
                {
                    m_AnalinkArgs.m_AnalinkAsString = GetChannelAnalinkString();
                }

                m_AnalinkEvent(m_AnalinkArgs);
            }

        }

        public int ChannelBus
        {
            get
            {
                return m_InputAddress.BusNumber;
            }
        }

        public bool ChannelHasFilter
        {
            get
            {
                return m_TheChannelHasFilter;
            }
        }
        
        public bool LongPressEnabled
        {
            get
            {
                return m_LongPressEnabled;
            }
            set
            {
                m_LongPressEnabled = value;
            }
        }

        public ushort LongPressCount
        {
            get
            {
                return m_LongPressCount;
            }
            set
            {
                m_LongPressCount = value;
            }
        }

        public bool AnalinkUsedByFunction
        {
            get
            {
                return m_AnalinkUsedByFunction;
            }
            set
            {
                m_AnalinkUsedByFunction = value;
            }
        }

        public uint AnalinkUsedByFxId
        {
            get
            {
                return m_AnalinkUsedByFxId;
            }
            set
            {
                m_AnalinkUsedByFxId = value;
            }
        }

        public bool AnalinkSensorLost()
        {
            return m_SensorLost;
        }

        public bool ChannelAnalinkValueValid()
        {
            return m_AnalinkValid;
        }

        public uint GetChannelAsNumber()
        {
            return m_ChannelNumber;
        }

        /// <summary>
        /// The three UseChannelAs methods are first-come: once any role is set, the other methods
        /// and repeat calls do nothing until UnsubscribeFromChannelDataEvent clears it.
        /// </summary>
        public void UseChannelAsDigital()
        {
            if ((m_IsAnalinkChannel == false) && (m_IsDatalinkChannel == false) && (m_IsDigitalChannel == false))
            {
                m_IsDigitalChannel = true;
            }
        }

        public void UseChannelAsAnalink()
        {
            if ((m_IsAnalinkChannel == false) && (m_IsDatalinkChannel == false) && (m_IsDigitalChannel == false))
            {
                m_IsAnalinkChannel = true;
            }
        }

        public void UseChannelAsDatalink()
        {
            if ((m_IsAnalinkChannel == false) && (m_IsDatalinkChannel == false) && (m_IsDigitalChannel == false))
            {
                m_IsDatalinkChannel = true;
            }
        }

        /// <summary>
        /// Returns m_CurrentChannelState, which the polled long-press logic overwrites with its
        /// processed value (false while a press is held), so it is not always the raw bit.
        /// </summary>
        public bool _InputStateGetBool
        {
            get
            {
                return m_CurrentChannelState;
            }
        }

        /// <summary>
        /// Returns the last polled result without reading the bus; it stays the same until a
        /// RetrieveNewChannelState method runs again.
        /// </summary>
        public uint GetCurrentChannelState()
        {
            return m_ReturnCurrentChannelState;
        }

        /// <summary>
        /// Returns 0 until the first 256-scan Analink cycle has completed.
        /// </summary>
        public ushort GetCurrentChannelAnalinkValue()
        {
            if (m_AnalinkValid)
            {
                return m_AnalinkValue;
            }
            else
            {
                return 0;
            }
        }

        public ushort GetCurrentChannelDatalinkValue()
        {
            return m_DataLinkValue;
        }

        /// <summary>
        /// Reads the filtered bit on every call, ignoring both the per-scan guard and long press.
        /// It raises a short-press event on a change and leaves the value returned by
        /// GetCurrentChannelState untouched.
        /// </summary>
        public uint RetrieveNewChannelStateImmediate()
        {
            bool TheNewState = false;
            uint Result = 0;

            TheNewState = m_RefToTheBusHandler.GetChannelStateFromBusFiltered(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);
            if (m_CurrentChannelState != TheNewState)            // The channel state has changed since last scan
            {
                m_CurrentChannelState = TheNewState;
                RaiseShortPressEvent();
            }

            if (TheNewState)
            {
                Result = 1;
            }
            else
            {
                Result = 0;
            }

            return Result;
        }

        /// <summary>
        /// Polled, unfiltered read, done at most once per scan; further calls in the same scan
        /// return the cached result. With long press on, a held input returns 0 until it has been
        /// high for LongPressCount+1 scans, then 2 for as long as it is held. On release it returns
        /// 1 for one scan after a short press, otherwise 0. For example, with LongPressCount 3,
        /// high scans return 0, 0, 0, 2, 2, and a release after two high scans returns 1 and then
        /// 0.
        /// </summary>
        public uint RetrieveNewChannelState()
        {
            if (m_ThisChannelHasBeenUpdatedThisScan == false)
            {
                m_ThisChannelHasBeenUpdatedThisScan = true;

                m_CurrentChannelState = m_RefToTheBusHandler.GetChannelStateFromBus(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);

                if (m_LongPressEnabled)
                {
                    if (m_CurrentChannelState == true)
                    {
                        if (m_LongPressCounterStarted)
                        {
                            if (m_LongPressCounter >= m_LongPressCount)
                            {
                                m_ReturnCurrentChannelState = 2;
                                m_LongPressActive = true;
                            }

                            m_LongPressCounter += 1;

                            // The processed state stays false while the input is held; the press
                            // is reported only through the return value.
                            m_CurrentChannelState = false;
                        }
                        else
                        {
                            m_LongPressCounterStarted = true;
                            m_LongPressCounter = 1;
                            m_CurrentChannelState = false;
                            m_LongPressActive = false;
                        }
                    }
                    else
                    {
                            
                        if (m_LongPressCounterStarted)
                        {
                            m_LongPressCounterStarted = false;
                            m_LongPressCounter = 0;

                            if (m_LongPressActive)
                            {
                                m_CurrentChannelState = false;
                            }
                            else
                            {
                                // A short press becomes a one-scan true on release.
                                m_CurrentChannelState = true;
                            }

                            m_LongPressActive = false;
                        }


                    }


                    if (m_LongPressCounterStarted == false)
                    {
                        if (m_CurrentChannelState)
                        {
                            m_ReturnCurrentChannelState = 1;    
                        }
                        else
                        {
                            m_ReturnCurrentChannelState = 0;
                        }
                    }
                    else
                    {
                        if (m_LongPressActive == false)
                        {
                            m_ReturnCurrentChannelState = 0;
                        }
                    }
                }
                else
                {
                    if (m_CurrentChannelState)
                    {
                        m_ReturnCurrentChannelState = 1;
                    }
                    else
                    {
                        m_ReturnCurrentChannelState = 0;
                    }
                }
            }
            return m_ReturnCurrentChannelState;
        }

        /// <summary>
        /// Works like RetrieveNewChannelState but uses the filtered bus state. It also sets
        /// m_noFireEvent so HandleLongPressChannel skips its short press event after a long press.
        /// Like the unfiltered version, release here clears m_LongPressCounterStarted.
        /// </summary>
        public uint RetrieveNewChannelStateFiltered()
        {
            if (m_ThisChannelHasBeenUpdatedThisScan == false)
            {
                m_ThisChannelHasBeenUpdatedThisScan = true;

                m_CurrentChannelState = m_RefToTheBusHandler.GetChannelStateFromBusFiltered(m_InputAddress.BusNumber, m_InputAddress.Group, m_InputAddress.Channel);

                if (m_LongPressEnabled)
                {
                    if (m_CurrentChannelState == true)
                    {
                        if (m_LongPressCounterStarted)
                        {
                            if (m_LongPressCounter >= m_LongPressCount)
                            {
                                m_ReturnCurrentChannelState = 2;
                                m_LongPressActive = true;
                                // Stays set until HandleLongPressChannel handles the next release.
                                m_noFireEvent = true;
                            }

                            m_LongPressCounter += 1;

                            m_CurrentChannelState = false;
                        }
                        else
                        {
                            m_LongPressCounterStarted = true;
                            m_LongPressCounter = 1;
                            m_CurrentChannelState = false;
                            m_LongPressActive = false;
                        }
                    }
                    else
                    {

                        if (m_LongPressCounterStarted)
                        {
                            m_LongPressCounterStarted = false;
                            m_LongPressCounter = 0;

                            if (m_LongPressActive)
                            {
                                m_CurrentChannelState = false;
                            }
                            else
                            {
                                m_CurrentChannelState = true;
                            }

                            m_LongPressActive = false;
                        }
                    }


                    if (m_LongPressCounterStarted == false)
                    {
                        if (m_CurrentChannelState)
                        {
                            m_ReturnCurrentChannelState = 1;
                        }
                        else
                        {
                            m_ReturnCurrentChannelState = 0;
                        }
                    }
                    else
                    {
                        if (m_LongPressActive == false)
                        {
                            m_ReturnCurrentChannelState = 0;
                        }
                    }
                }
                else
                {
                    if (m_CurrentChannelState)
                    {
                        m_ReturnCurrentChannelState = 1;
                    }
                    else
                    {
                        m_ReturnCurrentChannelState = 0;
                    }
                }
            }
            return m_ReturnCurrentChannelState;
        }

        /// <summary>
        /// Must be called between scans, or the polled methods keep returning the cached result.
        /// </summary>
        public void ClearChannelRunThisScan()
        {
            m_ThisChannelHasBeenUpdatedThisScan = false;
        }

        /// <summary>
        /// Event-driven long press. A press held for LongPressCount+1 scans raises one long-press
        /// event with state true and, on release, a second with state false. A shorter press raises
        /// a short-press event with true at release and another with false on the next scan. For
        /// example, with LongPressCount 3, the fourth consecutive high scan raises the long-press
        /// event.
        /// </summary>
        private void HandleLongPressChannel(bool NewChannelState)
        {

            // Completes the previous short press by reporting it off, then restores the live
            // level.
            if (m_RaiseShortPressOffNextScan)
            {
                m_CurrentChannelState = false;
                RaiseShortPressEvent();
                m_CurrentChannelState = NewChannelState;
                m_RaiseShortPressOffNextScan = false;
            }
            if (NewChannelState)
            {
                if (m_LongPressCounterStarted)
                {
                    if (m_LongPressActive == false)
                    {
                        if (m_LongPressCounter >= m_LongPressCount)
                        {
                             RaiseLongPressEvent();
                            m_LongPressActive = true;
                        }

                        m_LongPressCounter += 1;
                    }

                }
                else
                {
                    m_LongPressCounterStarted = true;
                    m_LongPressCounter = 1;
                }
            }
            else
            {
                if (m_LongPressCounterStarted)
                {
                    m_LongPressCounterStarted = false;
                    m_LongPressCounter = 0;

                    if (m_LongPressActive)
                    {
                        // m_CurrentChannelState is false here, so this second long-press event
                        // marks the release.
                        RaiseLongPressEvent();                      // Raise a long press event 
                        m_noFireEvent = false;
                    }
                    else
                    {
                        m_CurrentChannelState = true;
                        // Skipped when the polled filtered method already saw a long press for
                        // this press; the off event is still queued below.
                        if(!m_noFireEvent)RaiseShortPressEvent();
                        m_noFireEvent = false;
                        m_CurrentChannelState = false;                      // Force a press event here, because we dont know what happens yet
                                                                            // Next scan it will be long, and then reverted to off.
                        m_RaiseShortPressOffNextScan = true;                // This is also used for long press.
                    }

                    m_LongPressActive = false;
                }

            }
        }

        /// <summary>
        /// Counts high bits in four overlapping 256-scan windows staggered by 64 scans. At sync
        /// values 0, 64, 128 and 192, one window is latched into m_AnalinkValue and restarted. It
        /// returns true only for latches after the first full cycle, so the first reported value
        /// comes on the 257th call and covers 256 scans.
        /// </summary>
        private bool UpdateAnalinkValue(bool ChannelState)
        {
            bool ReturnValue = false;
           

            if (ChannelState)
            {
                m_AnalinkCounter1 += 1;
                m_AnalinkCounter2 += 1;
                m_AnalinkCounter3 += 1;
                m_AnalinkCounter4 += 1;
            }

            if (m_AnalinkSyncCounter == 0)
            {
                m_AnalinkValue = m_AnalinkCounter1;
                m_AnalinkCounter1 = 0;
                if (m_AnalinkValid)
                {
                    ReturnValue = true;
                }
            }
            else if (m_AnalinkSyncCounter == 64)
            {
                m_AnalinkValue = m_AnalinkCounter2;
                m_AnalinkCounter2 = 0;
                if (m_AnalinkValid)
                {
                    ReturnValue = true;
                }
            }
            else if (m_AnalinkSyncCounter == 128)
            {
                m_AnalinkValue = m_AnalinkCounter3;
                m_AnalinkCounter3 = 0;
                if (m_AnalinkValid)
                {
                    ReturnValue = true;
                }
            }
            else if (m_AnalinkSyncCounter == 192)
            {
                m_AnalinkValue = m_AnalinkCounter4;
                m_AnalinkCounter4 = 0;
                if (m_AnalinkValid)
                {
                    ReturnValue = true;
                }
            }

            if (m_AnalinkSyncCounter == 255)
            {
                m_AnalinkValid = true;
            }

            // Byte addition wraps 255 to 0, which closes the cycle.
            m_AnalinkSyncCounter += 1;
           
            return ReturnValue;
        }

        /// <summary>
        /// Shifts each scan's bit into a 16-bit register with the newest bit in bit 0. The value
        /// includes the current bit, and bits older than 16 scans drop off the top. For example,
        /// bits 1, 0, 1 give 5 (binary 101).
        /// </summary>
        private void UpdateDatalinkValue(bool ChannelState)
        {
            if (ChannelState)
            {
                m_DataLinkTempValue = (ushort)(m_DataLinkTempValue | 0x01);
                m_DataLinkValue = (ushort)(m_DataLinkTempValue);
                m_DataLinkTempValue = (ushort)(m_DataLinkTempValue << 1);
            }
            else
            {
                m_DataLinkValue = (ushort)(m_DataLinkTempValue);
                m_DataLinkTempValue = (ushort)(m_DataLinkTempValue << 1);
            }
        }


        public string GetChannelAddressAsString()
        {
            return m_InputAddress.GetAddressAsString();
        }

        /// <summary>
        /// Appends the value to the zero-based address prefix, giving for example 1:2:3:99. Before
        /// the first full cycle the value part is 0.
        /// </summary>
        public string GetChannelAnalinkString()
        {
            if (m_AnalinkValid)
            {
                return m_InputAddress.GetStringForAnalink() + m_AnalinkValue.ToString();
 
            }
            else
            {
                return m_InputAddress.GetStringForAnalink() + "0";
 
            }
        }


    }


}
