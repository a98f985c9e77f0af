/*
 * Connects an SPI driver wrapper to up to four Dupline buses and passes bus data to the rest of
 * the program through events. SetupBusHandler fixes how many buses and channels exist, and
 * StartSpiInterface then creates the wrapper, writes its status bytes and subscribes this object
 * to it. Each incoming frame goes through OnNewSpiDataEvent. That method copies each used bus's
 * receive buffer into its DuplineBus object, decodes per-bus status flags from status byte 4, and
 * raises the Modbus, channel, function and live-data events in a fixed order. Callers read inputs
 * raw or debounced, write single outputs, or overlay whole Modbus buffers, and output changes are
 * pushed back into the wrapper's transmit buffers. SetupBusHandler must run before
 * StartSpiInterface, because the status bytes and every per-bus branch depend on the count and the
 * used flags it sets.
 */
using System;
using System.Collections.Generic;


using SPI_FunctionWrapper;
using DuplineInterfacesAndUtils;
using ModBusProtocol;

namespace DuplineBusHandling
{
    public class DuplineBusHandler : ISpiDataInterface
    {
        /// <summary>
        /// Bus count, 0 until SetupBusHandler accepts its arguments and never above 4 afterwards.
        /// The switch statements in the SPI and Modbus paths pick their case from this count, not
        /// from the used flags.
        /// </summary>
        private UInt32 m_NumberOfBusesUsed;
        /// <summary>
        /// Channels per bus: 16 to 128 in steps of 8 after a valid setup, otherwise 0. It is also
        /// written into status byte 3 as a Byte, and the cap of 128 keeps it within a Byte's range.
        /// </summary>
        private UInt32 m_NumberOfChannelsOnBuses;
        /// <summary>
        /// Bus slots are filled from 0 upward by SetupBusHandler. A slot created by an earlier
        /// setup with more buses keeps its object, but its used flag is false, so the channel
        /// accessors never reach it.
        /// </summary>
        private DuplineBus m_DuplineBus_0;
        private DuplineBus m_DuplineBus_1;
        private DuplineBus m_DuplineBus_2;
        private DuplineBus m_DuplineBus_3;
        /// <summary>
        /// Each channel getter and setter checks these flags before touching a bus object, so a
        /// read from an unused bus returns false and a write to it does nothing.
        /// </summary>
        private Boolean m_DuplineBus_0_Used;
        private Boolean m_DuplineBus_1_Used;
        private Boolean m_DuplineBus_2_Used;
        private Boolean m_DuplineBus_3_Used;
        /// <summary>
        /// Rewritten on every SPI frame from bits 7..4 of status byte 4, with bit 7 for bus 0 down
        /// to bit 4 for bus 3. A flag stays false for any bus index at or beyond the bus count,
        /// whatever the bit says.
        /// </summary>
        private Boolean m_AllChannelsActiveBus0 = false;
        private Boolean m_AllChannelsActiveBus1 = false;
        private Boolean m_AllChannelsActiveBus2 = false;
        private Boolean m_AllChannelsActiveBus3 = false;
        /// <summary>
        /// Rewritten on every SPI frame from bits 3..0 of status byte 4, with bit 3 for bus 0 down
        /// to bit 0 for bus 3, and forced false for buses beyond the count.
        /// </summary>
        private Boolean m_PowerFailBus0 = false;
        private Boolean m_PowerFailBus1 = false;
        private Boolean m_PowerFailBus2 = false;
        private Boolean m_PowerFailBus3 = false;
        /// <summary>
        /// Created by StartSpiInterface and kept after StopSpiInterface, so RestartSpiInterface can
        /// reuse it. SetChannelStateOnBus and ModbusOverrideTxData call it without a null check, so
        /// the interface must be started before outputs are written.
        /// </summary>
        public SpiFunctionWrapper m_SpiInterface; 

        //
        // Declare all events
        //
        public event ModbusDataHandler m_SetModbusDataEvent;
        /// <summary>
        /// Raised once per SPI frame from SendDataReadyEvent. Each IDuplineFunction added through
        /// SubscribeToUpdateFxEvent has its UpdateFunctionsEvent called synchronously, in
        /// subscription order.
        /// </summary>
        public event UpdateFunctionsHandler m_UpdateFunctionsEvent;
        /// <summary>
        /// Handlers receive m_LiveDataArgs, one object reused for every raise. A handler that keeps
        /// the reference will see it overwritten by the next frame.
        /// </summary>
        public event LiveDataHandler m_LiveDataEvent;
        /// <summary>
        /// Raised once per SPI frame, before the function updates, so channel subscribers react to
        /// the new receive data first.
        /// </summary>
        public event ChannelDataHandler m_ChannelDataEvent;
        //
        public LiveDataEventArgs m_LiveDataArgs;
        //
        private Byte[] DupBus_InputFilter0 = new Byte[128];
        /// <summary>
        /// The InputFilter arrays hold one debounce counter per channel, one array per bus, indexed
        /// by Group * 8 + Channel. A counter counts consecutive reads that differ from the accepted
        /// state. It returns to 0 when it reaches 2 or when a read agrees again, so it never
        /// exceeds 2 and cannot overflow.
        /// </summary>
        private Byte[] DupBus_InputFilter1 = new Byte[128];
        private Byte[] DupBus_InputFilter2 = new Byte[128];
        private Byte[] DupBus_InputFilter3 = new Byte[128];
        /// <summary>
        /// The InputTemp arrays hold the accepted, debounced state of each channel. They start all
        /// false, so a channel that is already on at start-up reads false until two filtered reads
        /// in a row have returned true.
        /// </summary>
        private Boolean[] DupBus_InputTemp0 = new Boolean[128];
        private Boolean[] DupBus_InputTemp1 = new Boolean[128];
        private Boolean[] DupBus_InputTemp2 = new Boolean[128];
        private Boolean[] DupBus_InputTemp3 = new Boolean[128];
 
        //
        //
        //
        public DuplineBusHandler()
        {
            //
            // Set default parameters
            //
            m_NumberOfBusesUsed = 0;
            m_NumberOfChannelsOnBuses = 0;
            m_DuplineBus_0_Used = false;
            m_DuplineBus_1_Used = false;
            m_DuplineBus_2_Used = false;
            m_DuplineBus_3_Used = false;
            // Created once here and reused by every RaiseLiveDataEvent call instead of being
            // allocated per frame.
            m_LiveDataArgs = new LiveDataEventArgs();
        }

        //
        //
        //
        public void SetupBusHandler(UInt32 NumberOfBusesUsed, UInt32 NumberOfChannelsOnBuses)
        {
            //
            // Reset Bus Used values
            //
            m_DuplineBus_0_Used = false;
            // The used flags are cleared before validation. A call with invalid arguments
            // therefore leaves every bus unused, while m_NumberOfBusesUsed,
            // m_NumberOfChannelsOnBuses and the bus objects keep whatever they held before.
            m_DuplineBus_1_Used = false;
            m_DuplineBus_2_Used = false;
            m_DuplineBus_3_Used = false;
            //
            // Check Validity of input parameters
            //
            //    1) Number of Buses - 1 to 4
            if ((NumberOfBusesUsed > 0) && (NumberOfBusesUsed <= 4))
            {
                //    2) Number of Channels - 16 to 128, (multiples of 8)
                if ((NumberOfChannelsOnBuses >= 16) && (NumberOfChannelsOnBuses <= 128) && ((NumberOfChannelsOnBuses % 8) == 0))
                {
                    //
                    // Setup params and create new Bus instances
                    //
                    m_NumberOfBusesUsed = NumberOfBusesUsed;
                    // For example, 3 buses and 64 channels create three 64-channel DuplineBus
                    // objects in slots 0 to 2. A request for 20 channels fails the multiple-of-8
                    // check, and nothing is created.
                    m_NumberOfChannelsOnBuses = NumberOfChannelsOnBuses;
                    // Buses are filled from slot 0 upward, so bus N is used exactly when N is
                    // below the bus count. The count comparisons in OnNewSpiDataEvent follow the
                    // same rule.
                    if (m_NumberOfBusesUsed == 1)
                    {
                        m_DuplineBus_0 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_0_Used = true;
                    }
                    else if (m_NumberOfBusesUsed == 2)
                    {
                        m_DuplineBus_0 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_0_Used = true;
                        m_DuplineBus_1 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_1_Used = true;
                    }
                    else if (m_NumberOfBusesUsed == 3)
                    {
                        m_DuplineBus_0 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_1 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_2 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_0_Used = true;
                        m_DuplineBus_1_Used = true;
                        m_DuplineBus_2_Used = true;
                    }
                    else if (m_NumberOfBusesUsed == 4)
                    {
                        m_DuplineBus_0 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_1 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_2 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_3 = new DuplineBus(m_NumberOfChannelsOnBuses);
                        m_DuplineBus_0_Used = true;
                        m_DuplineBus_1_Used = true;
                        m_DuplineBus_2_Used = true;
                        m_DuplineBus_3_Used = true;
                    }
                }
            }
        }

        //
        //
        //
        public void StartSpiInterface()
        {
            //
            m_SpiInterface = new SpiFunctionWrapper();
            //
            m_SpiInterface.StatusByte_2_PrivateLabel = SmartHouseController.GlobalApplicationConfigClass.main_PrivateLabelVersion;
            // The channel count is cast to Byte; setup caps it at 128, so the value is kept
            // intact.
            m_SpiInterface.StatusByte_3_Channels = (Byte)m_NumberOfChannelsOnBuses;
            //
            if (m_NumberOfBusesUsed == 1)
            {
                // Status byte 4 is chosen from the bus count alone. With a count of 0, left when
                // no setup succeeded, none of the four branches runs and this method does not set
                // the byte.
                m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x18; // 0001 1xxx
            }
            if (m_NumberOfBusesUsed == 2)
            {
                m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x2C; // 0010 1100
            }
            if (m_NumberOfBusesUsed == 3)
            {
                m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x3E; // 0011 1110
            }
            if (m_NumberOfBusesUsed == 4)
            {
                m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x4F; // 0100 1111
            }
            //
            // Subscribe to event on FT Driver
            //
            SubscribeToSpiInterface();
        }
        //
        //
        public void RestartSpiInterface()
        {
            // With an existing wrapper, this restarts its driver, writes the same status bytes as
            // StartSpiInterface and subscribes again, because StopSpiInterface unsubscribed this
            // object. Without a wrapper it falls back to a full start.
            if (m_SpiInterface != null)
            {
                m_SpiInterface.RestartSpiDriver();
                //
                m_SpiInterface.StatusByte_2_PrivateLabel = SmartHouseController.GlobalApplicationConfigClass.main_PrivateLabelVersion;
                m_SpiInterface.StatusByte_3_Channels = (Byte)m_NumberOfChannelsOnBuses;
                //
                if (m_NumberOfBusesUsed == 1)
                {
                    m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x18; // 0001 1xxx
                }
                if (m_NumberOfBusesUsed == 2)
                {
                    m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x2C; // 0010 1100
                }
                if (m_NumberOfBusesUsed == 3)
                {
                    m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x3E; // 0011 1110
                }
                if (m_NumberOfBusesUsed == 4)
                {
                    m_SpiInterface.StatusByte_4_NumberOfBusses_RunState = 0x4F; // 0100 1111
                }
                //
                // Subscribe to event on FT Driver
                //
                SubscribeToSpiInterface();
            }
            else
            {
                StartSpiInterface();
            }
        }

        //
        //
        //
        public void StopSpiInterface()
        {
            if (m_SpiInterface != null)
            {
                // This object is unsubscribed before the driver is stopped, so it is detached
                // first. The wrapper object itself is kept for a later RestartSpiInterface.
                UnsubscribeFromSpiInterface();
                m_SpiInterface.StopSpiDriver();
            }
        }

        //
        //
        //
        public void SubscribeToSpiInterface()
        {
            // Does nothing until StartSpiInterface has created the wrapper. It passes this object,
            // which implements ISpiDataInterface, to the wrapper.
            if (m_SpiInterface != null)
            {
                m_SpiInterface.SubscribeToSpiDataReceivedEvent(this);
            }
        }

        //
        //
        //
        public void UnsubscribeFromSpiInterface()
        {
            // Does nothing if the wrapper was never created.
            if (m_SpiInterface != null)
            {
                m_SpiInterface.UnSubscribeFromSpiDataReceivedEvent(this);
            }
        }

        //
        // Used to get the filtered state of an input channel
        // Returns "OFF" if the bus is not used
        public Boolean GetChannelStateFromBusFiltered(Byte BusNumber, Byte Group, Byte Channel)
        {
            // Debounces one input. The raw bus state is compared with the accepted state in
            // InputTemp, and a change is accepted only after two consecutive calls have seen it.
            // Until then the old accepted state is returned. The filter moves per call, so its
            // delay depends on how often the caller polls a channel, not on the SPI frame rate.
            Boolean retval = false;
            Boolean FilterValue = false;
            // Group and Channel are combined into one index into the 128-entry arrays. The index
            // stays in range only while Group is at most 15 and Channel at most 7; larger values
            // throw IndexOutOfRangeException.
            int LocalCtr = 0;
            //
            LocalCtr = Group * 8 + Channel;
            //
            if ((BusNumber == 0) && (m_DuplineBus_0_Used == true))
            {
                retval = m_DuplineBus_0.GetStateOfDuplineInputChannel(Group, Channel);
                FilterValue = DupBus_InputTemp0[LocalCtr];
                // Trace for an accepted state of false with raw true. The first call raises the
                // counter to 1 and returns false. The second call raises it to 2, stores true,
                // resets the counter and returns true. A false reading between the two calls
                // resets the counter to 0, so the count starts again.
                if (FilterValue != retval)
                {
                    DupBus_InputFilter0[LocalCtr]++;

                    // The threshold of 2 means a single read that disagrees is ignored, and two in
                    // a row are needed to change the result.
                    if (DupBus_InputFilter0[LocalCtr] >= 2 )
                    {
                        DupBus_InputFilter0[LocalCtr] = 0;
                        FilterValue = retval;
                        DupBus_InputTemp0[LocalCtr] = FilterValue;
                    }
                    // Returns the accepted state. Before the threshold is reached, this is still
                    // the old value, not the raw one.
                    return FilterValue;
                }
                else
                {
                    // The raw state agrees with the accepted state, so any partial count toward a
                    // change is dropped.
                    if (DupBus_InputFilter0[LocalCtr] > 0) DupBus_InputFilter0[LocalCtr] = 0;
                    return FilterValue;
                }
            }
            else if ((BusNumber == 1) && (m_DuplineBus_1_Used == true))
            {
                // Same debounce as bus 0, using the bus 1 counter and state arrays.
                retval = m_DuplineBus_1.GetStateOfDuplineInputChannel(Group, Channel);
                FilterValue = DupBus_InputTemp1[LocalCtr];
                if (FilterValue != retval)
                {
                    DupBus_InputFilter1[LocalCtr]++;

                    if (DupBus_InputFilter1[LocalCtr] >= 2)
                    {
                        DupBus_InputFilter1[LocalCtr] = 0;
                        FilterValue = retval;
                        DupBus_InputTemp1[LocalCtr] = FilterValue;
                    }
                    return FilterValue;
                }
                else
                {
                    if (DupBus_InputFilter1[LocalCtr] > 0) DupBus_InputFilter1[LocalCtr] = 0;
                    return FilterValue;
                }
             }
            else if ((BusNumber == 2) && (m_DuplineBus_2_Used == true))
            {
                // Same debounce as bus 0, using the bus 2 counter and state arrays.
                retval = m_DuplineBus_2.GetStateOfDuplineInputChannel(Group, Channel);
                FilterValue = DupBus_InputTemp2[LocalCtr];
                if (FilterValue != retval)
                {
                    DupBus_InputFilter2[LocalCtr]++;

                    if (DupBus_InputFilter2[LocalCtr] >= 2)
                    {
                        DupBus_InputFilter2[LocalCtr] = 0;
                        FilterValue = retval;
                        DupBus_InputTemp2[LocalCtr] = FilterValue;
                    }
                    return FilterValue;
                }
                else
                {
                    if (DupBus_InputFilter2[LocalCtr] > 0) DupBus_InputFilter2[LocalCtr] = 0;
                    return FilterValue;
                }
           
            }
            else if ((BusNumber == 3) && (m_DuplineBus_3_Used == true))
            {
                // Same debounce as bus 0, using the bus 3 counter and state arrays. For an unused
                // bus or a number above 3, the final branch returns false and leaves every filter
                // array unchanged.
                retval = m_DuplineBus_3.GetStateOfDuplineInputChannel(Group, Channel);
                FilterValue = DupBus_InputTemp3[LocalCtr];
                if (FilterValue != retval)
                {
                    DupBus_InputFilter3[LocalCtr]++;
                    if (DupBus_InputFilter3[LocalCtr] >= 2)
                    {
                        DupBus_InputFilter3[LocalCtr] = 0;
                        FilterValue = retval;
                        DupBus_InputTemp3[LocalCtr] = FilterValue;
                    }
                    return FilterValue;
                }
                else
                {
                    if (DupBus_InputFilter3[LocalCtr] > 0) DupBus_InputFilter3[LocalCtr] = 0;
                    return FilterValue;
                }
            }
            else
                return retval;
        }

        //
        // Check BusNumber validity and filter on/off
        //
        public Boolean GetFilterActiveOnBus(Byte BusNumber)
        {
            // Reads the per-bus filter switch from the global configuration. It does not check
            // whether the bus is used, and bus numbers above 3 give false.
            if (BusNumber == 0)
                return SmartHouseController.GlobalApplicationConfigClass.m_Bus0FilterActive;
            else if (BusNumber == 1)
                return SmartHouseController.GlobalApplicationConfigClass.m_Bus1FilterActive;
            else if (BusNumber == 2)
                return SmartHouseController.GlobalApplicationConfigClass.m_Bus2FilterActive;
            else if (BusNumber == 3)
                return SmartHouseController.GlobalApplicationConfigClass.m_Bus3FilterActive;
            else
                return false;
        }


        //
        // Used to get the current state of an input channel
        // Returns "OFF" if the bus is not used
        public Boolean GetChannelStateFromBus(Byte BusNumber, Byte Group, Byte Channel)
        {
            // Raw read with no debounce. It does not touch the filter arrays, so raw reads on a
            // channel do not change its filtered result.
            Boolean retval = false;
            //
            if ((BusNumber == 0) && (m_DuplineBus_0_Used == true))
            {
                retval = m_DuplineBus_0.GetStateOfDuplineInputChannel(Group, Channel);
            }
            else if ((BusNumber == 1) && (m_DuplineBus_1_Used == true))
            {
                retval = m_DuplineBus_1.GetStateOfDuplineInputChannel(Group, Channel);
            }
            else if ((BusNumber == 2) && (m_DuplineBus_2_Used == true))
            {
                retval = m_DuplineBus_2.GetStateOfDuplineInputChannel(Group, Channel);
            }
            else if ((BusNumber == 3) && (m_DuplineBus_3_Used == true))
            {
                retval = m_DuplineBus_3.GetStateOfDuplineInputChannel(Group, Channel);
            }
            return retval;
        }
        //
        //
        public void SetChannelStateOnBus(Byte BusNumber, Byte Group, Byte Channel, Boolean NewState)
        {
            // The single bit reaches the SPI transmit buffer only when the bus object's setter
            // returns true. An unused bus, or a false result, leaves the SPI buffer untouched.
            Boolean DataChanged = false;
            //
            if ((BusNumber == 0) && (m_DuplineBus_0_Used == true))
            {
                if (m_DuplineBus_0.SetDuplineOutputChannelState(Group, Channel, NewState) == true)
                {
                    DataChanged = true;
                }
            }
            else if ((BusNumber == 1) && (m_DuplineBus_1_Used == true))
            {
                if (m_DuplineBus_1.SetDuplineOutputChannelState(Group, Channel, NewState) == true)
                {
                    DataChanged = true;
                }
            }
            else if ((BusNumber == 2) && (m_DuplineBus_2_Used == true))
            {
                if (m_DuplineBus_2.SetDuplineOutputChannelState(Group, Channel, NewState) == true)
                {
                    DataChanged = true;
                }
            }
            else if ((BusNumber == 3) && (m_DuplineBus_3_Used == true))
            {
                if (m_DuplineBus_3.SetDuplineOutputChannelState(Group, Channel, NewState) == true)
                {
                    DataChanged = true;
                }
            }
            //
            if (DataChanged == true)
            {
                // m_SpiInterface is used here without a null check, so StartSpiInterface must have
                // run before any write whose setter returns true.
                m_SpiInterface.UpdateBusTxBuffer(BusNumber, Group, Channel, NewState);
            }
        }
        //
        //
        public Boolean GetOutputChannelStateFromBus(Byte BusNumber, Byte Group, Byte Channel)
        {
            // Reads the output state held in the bus object, which SetChannelStateOnBus and
            // ModbusOverrideTxData write. An unused bus gives false.
            Boolean retval = false;
            //
            if ((BusNumber == 0) && (m_DuplineBus_0_Used == true))
            {
                retval = m_DuplineBus_0.GetDuplineOutputChannelState(Group, Channel);
            }
            else if ((BusNumber == 1) && (m_DuplineBus_1_Used == true))
            {
                retval = m_DuplineBus_1.GetDuplineOutputChannelState(Group, Channel);
            }
            else if ((BusNumber == 2) && (m_DuplineBus_2_Used == true))
            {
                retval = m_DuplineBus_2.GetDuplineOutputChannelState(Group, Channel);
            }
            else if ((BusNumber == 3) && (m_DuplineBus_3_Used == true))
            {
                retval = m_DuplineBus_3.GetDuplineOutputChannelState(Group, Channel);
            }

            return retval;
        }

        //
        //
        public void SubscribeToUpdateFxEvent(IDuplineFunction SubscriberFunction)
        {
            // Subscribing the same function twice adds its handler twice, and it is then called
            // twice per frame, as with any C# event.
            m_UpdateFunctionsEvent += SubscriberFunction.UpdateFunctionsEvent;
        }
        //
        public void UnSubscribeFromUpdateFxEvent(IDuplineFunction SubscriberFunction)
        {
            // Removing a handler that was never added leaves the event unchanged.
            m_UpdateFunctionsEvent -= SubscriberFunction.UpdateFunctionsEvent;
        }
        public void RaiseUpdateFunctionsEvent()
        {
            // The event field is null when nothing is subscribed, so this check skips the call
            // instead of throwing.
            if (m_UpdateFunctionsEvent != null)
            {
                m_UpdateFunctionsEvent();
            }
        }

        //
        //
        public void SubscribeFunctionsToLiveDataEvent(ILiveDataInterface SubscriberFunction)
        {
            // Live-data subscribers are called last in each frame's event sequence.
            m_LiveDataEvent += SubscriberFunction.HandleNewLiveDataEvent;
        }
        //
        public void UnSubscribeFunctionsFromLiveDataEvent(ILiveDataInterface SubscriberFunction)
        {
            m_LiveDataEvent -= SubscriberFunction.HandleNewLiveDataEvent;
        }

        //
        public void RaiseLiveDataEvent()
        {
            // Buffers are copied into the shared argument object only when a subscriber exists;
            // with none, this method does nothing.
            if (m_LiveDataEvent != null)
            {
                //
                if (m_DuplineBus_0_Used == true)
                {
                    // The second argument is the bus index times 16, because 128 channels pack
                    // into 16 bytes of 8 channels each. Bus 1 therefore uses 16, bus 2 uses 32 and
                    // bus 3 uses 48. Unused buses are skipped.
                    m_LiveDataArgs.SetNewRxBuffer(m_DuplineBus_0.GetBusCurrentRxState(), (Byte)(0));
                    m_LiveDataArgs.SetNewTxBuffer(m_DuplineBus_0.GetBusCurrentTxState(), (Byte)(0));
                }
                if (m_DuplineBus_1_Used == true)
                {
                    m_LiveDataArgs.SetNewRxBuffer(m_DuplineBus_1.GetBusCurrentRxState(), (Byte)(16));
                    m_LiveDataArgs.SetNewTxBuffer(m_DuplineBus_1.GetBusCurrentTxState(), (Byte)(16));
                }
                if (m_DuplineBus_2_Used == true)
                {
                    m_LiveDataArgs.SetNewRxBuffer(m_DuplineBus_2.GetBusCurrentRxState(), (Byte)(32));
                    m_LiveDataArgs.SetNewTxBuffer(m_DuplineBus_2.GetBusCurrentTxState(), (Byte)(32));
                }
                if (m_DuplineBus_3_Used == true)
                {
                    m_LiveDataArgs.SetNewRxBuffer(m_DuplineBus_3.GetBusCurrentRxState(), (Byte)(48));
                    m_LiveDataArgs.SetNewTxBuffer(m_DuplineBus_3.GetBusCurrentTxState(), (Byte)(48));
                }

                // Every subscriber receives the same m_LiveDataArgs instance, filled from the bus
                // buffers as they are at this point.
                m_LiveDataEvent(m_LiveDataArgs);
            }
        }
        //
        //
        public void SubscribeChannelsToDataEvent(IChannelDataInterface SubscriberChannel)
        {
            // Channel subscribers are called once per frame, after the first Modbus raise.
            m_ChannelDataEvent += SubscriberChannel.OnChannelDataReadyEvent;
        }
        //
        public void UnSubscribeChannelsFromDataEvent(IChannelDataInterface SubscriberChannel)
        {
            m_ChannelDataEvent -= SubscriberChannel.OnChannelDataReadyEvent;
        }
        //
        public void RaiseChannelDataEvent()
        {
            if (m_ChannelDataEvent != null)
            {
                m_ChannelDataEvent();
            }
        }
        //
        //
        public void SubscribeFunctionsToModbusDataEvent(IModbusInterface SubscriberFunction)
        {
            // Each IModbusInterface's SetReceivedModbusRegisters runs twice per SPI frame, before
            // and after the function updates; see SendDataReadyEvent.
            m_SetModbusDataEvent += SubscriberFunction.SetReceivedModbusRegisters;
        }
        //
        public void UnSubscribeFunctionsFromModbusDataEvent(IModbusInterface SubscriberFunction)
        {
            m_SetModbusDataEvent -= SubscriberFunction.SetReceivedModbusRegisters;
        }
        //
        public void RaiseModbusDataEvent()
        {
            // With no subscribers the event field is null, and this call is skipped.
            if (m_SetModbusDataEvent != null)
            {
                m_SetModbusDataEvent();
            }
        }

        //
        //
        public void ModbusOverrideRxData(Byte[] Bus0, Byte[] Bus1, Byte[] Bus2, Byte[] Bus3)
        {
            // Merges Modbus-supplied input bits into the receive state of each used bus by bitwise
            // OR. Modbus can therefore force an input on but never clear one that the bus reports.
            Byte[] TempBuffer;
            Byte[] TempBuffer2;
            Byte[] TempBuffer3;
            Byte[] TempBuffer4;
            //
            switch (m_NumberOfBusesUsed)
            {
                // The bus count, not the used flags, picks the case, and a count of 0 matches no
                // case and changes nothing. Only the arrays for buses below the count are read,
                // and each must hold at least 16 bytes.
                case 1:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentRxState();
                    for (int i = 0; i < 16; i++)
                    {
                        // For example, a current byte of 0x01 merged with a Modbus byte of 0x80
                        // becomes 0x81.
                        TempBuffer[i] |= Bus0[i];
                    }
                    //
                    m_DuplineBus_0.UpdateBusRxBuffer(TempBuffer);
                    break;

                case 2:
                    // Both buffers are merged in one loop and then written back through
                    // UpdateBusRxBuffer, so each bus object holds the merged result.
                    TempBuffer = m_DuplineBus_0.GetBusCurrentRxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentRxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                    }
                    //
                    m_DuplineBus_0.UpdateBusRxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusRxBuffer(TempBuffer2);
                    break;

                case 3:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentRxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentRxState();
                    TempBuffer3 = m_DuplineBus_2.GetBusCurrentRxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                        TempBuffer3[i] |= Bus2[i];
                    }
                    //
                    m_DuplineBus_0.UpdateBusRxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusRxBuffer(TempBuffer2);
                    m_DuplineBus_2.UpdateBusRxBuffer(TempBuffer3);
                    break;

                case 4:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentRxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentRxState();
                    TempBuffer3 = m_DuplineBus_2.GetBusCurrentRxState();
                    TempBuffer4 = m_DuplineBus_3.GetBusCurrentRxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                        TempBuffer3[i] |= Bus2[i];
                        TempBuffer4[i] |= Bus3[i];
                    }
                    //
                    m_DuplineBus_0.UpdateBusRxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusRxBuffer(TempBuffer2);
                    m_DuplineBus_2.UpdateBusRxBuffer(TempBuffer3);
                    m_DuplineBus_3.UpdateBusRxBuffer(TempBuffer4);
                    break;
            }
        }

        //
        //
        public void ModbusOverrideTxData(Byte[] Bus0, Byte[] Bus1, Byte[] Bus2, Byte[] Bus3, List<MasterFx> MasterBits, List<MasterFx> MasterOnBits)
        {
            // Maps a bit position within a byte to its mask, most significant bit first: position
            // 0 gives 0x80 and position 7 gives 0x01.
            Byte[] ValBit = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
            Byte[] TempBuffer;
            Byte[] TempBuffer2;
            Byte[] TempBuffer3;
            Byte[] TempBuffer4;
            //
            switch (m_NumberOfBusesUsed)
            {
                // Builds each used bus's transmit buffer in three layers. Modbus bits are ORed in
                // first, then MasterOnBits entries force bits on or off, then MasterBits entries
                // do the same. For the same bit, a later layer overrides an earlier one, so
                // MasterBits decide the bit that is sent.
                case 1:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentTxState();
                    for (int i = 0; i < 16; i++)
                    {
                        // OR only sets bits, so a Modbus zero never clears an output that is
                        // already on; only the two forcing lists can clear bits.
                        TempBuffer[i] |= Bus0[i];
                    }
                    //
                    // Apply physical buttons
                    //
                    for (int i = 0; i < MasterOnBits.Count; i++)
                    {
                        //
                        if (MasterOnBits[i].BusNr == 0)
                        {
                            // BitToForce is split into byte index BitToForce >> 3 and bit position
                            // BitToForce & 7. For example, 10 gives byte 1 and mask ValBit[2] =
                            // 0x20, so State true ORs 0x20 into byte 1 and State false ANDs that
                            // byte with 0xDF.
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                // ~ applied to a Byte yields an int in C#, so the complemented
                                // mask is cast back to Byte before the AND assignment.
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    for (int i = 0; i < MasterBits.Count; i++)
                    {
                        //
                        if (MasterBits[i].BusNr == 0)
                        {
                            // Applied after MasterOnBits, so for a bit named in both lists, the
                            // state in this list is the one sent. With one bus, entries whose
                            // BusNr is not 0 are skipped.
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    m_DuplineBus_0.UpdateBusTxBuffer(TempBuffer);
                    // The finished buffer goes to the bus object, where output reads and live data
                    // pick it up, and to the SPI wrapper as a complete buffer. The wrapper must
                    // already exist.
                    m_SpiInterface.UpdateBus0TxBufferComplete(TempBuffer);
                    break;

                // Same layering as with one bus, with each entry routed by BusNr to bus 0 or bus
                // 1. Entries with a higher BusNr are skipped.
                case 2:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentTxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentTxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                    }
                    //
                    // Apply physical buttons
                    //
                    for (int i = 0; i < MasterOnBits.Count; i++)
                    {
                        //
                        if (MasterOnBits[i].BusNr == 0)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 1)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    for (int i = 0; i < MasterBits.Count; i++)
                    {
                        //
                        if (MasterBits[i].BusNr == 0)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 1)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    m_DuplineBus_0.UpdateBusTxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusTxBuffer(TempBuffer2);
                    m_SpiInterface.UpdateBus0TxBufferComplete(TempBuffer);
                    m_SpiInterface.UpdateBus1TxBufferComplete(TempBuffer2);
                    break;

                // Three-bus case: the same layering, with entries for BusNr 0 to 2 applied and any
                // other BusNr skipped.
                case 3:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentTxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentTxState();
                    TempBuffer3 = m_DuplineBus_2.GetBusCurrentTxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                        TempBuffer3[i] |= Bus2[i];
                    }
                    //
                    // Apply physical buttons
                    //
                    for (int i = 0; i < MasterOnBits.Count; i++)
                    {
                        //
                        if (MasterOnBits[i].BusNr == 0)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 1)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 2)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer3[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer3[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    for (int i = 0; i < MasterBits.Count; i++)
                    {
                        //
                        if (MasterBits[i].BusNr == 0)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 1)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 2)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer3[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer3[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    m_DuplineBus_0.UpdateBusTxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusTxBuffer(TempBuffer2);
                    m_DuplineBus_2.UpdateBusTxBuffer(TempBuffer3);
                    //
                    m_SpiInterface.UpdateBus0TxBufferComplete(TempBuffer);
                    m_SpiInterface.UpdateBus1TxBufferComplete(TempBuffer2);
                    m_SpiInterface.UpdateBus2TxBufferComplete(TempBuffer3);
                    break;

                // Four-bus case: the same layering, with entries for BusNr 0 to 3 applied.
                case 4:
                    TempBuffer = m_DuplineBus_0.GetBusCurrentTxState();
                    TempBuffer2 = m_DuplineBus_1.GetBusCurrentTxState();
                    TempBuffer3 = m_DuplineBus_2.GetBusCurrentTxState();
                    TempBuffer4 = m_DuplineBus_3.GetBusCurrentTxState();
                    for (int i = 0; i < 16; i++)
                    {
                        TempBuffer[i] |= Bus0[i];
                        TempBuffer2[i] |= Bus1[i];
                        TempBuffer3[i] |= Bus2[i];
                        TempBuffer4[i] |= Bus3[i];
                    }
                    //
                    // Apply physical buttons
                    //
                    for (int i = 0; i < MasterOnBits.Count; i++)
                    {
                        //
                        if (MasterOnBits[i].BusNr == 0)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 1)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 2)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer3[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer3[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterOnBits[i].BusNr == 3)
                        {
                            if (MasterOnBits[i].State == true)
                            {
                                TempBuffer4[(MasterOnBits[i].BitToForce >> 3)] |= ValBit[(MasterOnBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer4[(MasterOnBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterOnBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    for (int i = 0; i < MasterBits.Count; i++)
                    {
                        //
                        if (MasterBits[i].BusNr == 0)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 1)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer2[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 2)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer3[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer3[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                        //
                        else if (MasterBits[i].BusNr == 3)
                        {
                            if (MasterBits[i].State == true)
                            {
                                TempBuffer4[(MasterBits[i].BitToForce >> 3)] |= ValBit[(MasterBits[i].BitToForce & 0x07)];
                            }
                            else
                            {
                                TempBuffer4[(MasterBits[i].BitToForce >> 3)] &= (Byte)(~ValBit[(MasterBits[i].BitToForce & 0x07)]);
                            }
                        }
                    }
                    //
                    m_DuplineBus_0.UpdateBusTxBuffer(TempBuffer);
                    m_DuplineBus_1.UpdateBusTxBuffer(TempBuffer2);
                    m_DuplineBus_2.UpdateBusTxBuffer(TempBuffer3);
                    m_DuplineBus_3.UpdateBusTxBuffer(TempBuffer4);
                    //
                    m_SpiInterface.UpdateBus0TxBufferComplete(TempBuffer);
                    m_SpiInterface.UpdateBus1TxBufferComplete(TempBuffer2);
                    m_SpiInterface.UpdateBus2TxBufferComplete(TempBuffer3);
                    m_SpiInterface.UpdateBus3TxBufferComplete(TempBuffer4);
                    break;
            }
        }

        //
        // OnNewSpiDataEvent() is used to handle events triggered by the SPI interface
        //
        public void OnNewSpiDataEvent(Object Sender, SpiDataReceivedEventArgs Args)
        {
            //
            switch (m_NumberOfBusesUsed)
            {
                // Each used bus takes its receive buffer from the matching SpiBusNData field, and
                // fields for buses beyond the count are not read. A count of 0 skips the copying,
                // but the status decoding and the events below still run.
                case 1:
                    m_DuplineBus_0.UpdateBusRxBuffer(Args.SpiBus0Data);
                    break;

                case 2:
                    m_DuplineBus_0.UpdateBusRxBuffer(Args.SpiBus0Data);
                    m_DuplineBus_1.UpdateBusRxBuffer(Args.SpiBus1Data);
                    break;

                case 3:
                    m_DuplineBus_0.UpdateBusRxBuffer(Args.SpiBus0Data);
                    m_DuplineBus_1.UpdateBusRxBuffer(Args.SpiBus1Data);
                    m_DuplineBus_2.UpdateBusRxBuffer(Args.SpiBus2Data);
                    break;

                case 4:
                    m_DuplineBus_0.UpdateBusRxBuffer(Args.SpiBus0Data);
                    m_DuplineBus_1.UpdateBusRxBuffer(Args.SpiBus1Data);
                    m_DuplineBus_2.UpdateBusRxBuffer(Args.SpiBus2Data);
                    m_DuplineBus_3.UpdateBusRxBuffer(Args.SpiBus3Data);
                    break;

            } // switch (m_NumberOfBusesUsed)

            //
            // Status Byte 4
            //
            // Bits 7..4 - All Channels Active, bus 0..3
            // Bits 3..0 - Power Fail, bus 0..3
            //

            if ((Args.StatusByte_4 & 0x80) == 0x80)
            {
                // Bus 0 has no bus-count check, because any accepted setup includes at least one
                // bus.
                m_AllChannelsActiveBus0 = true;
            }
            else
            {
                m_AllChannelsActiveBus0 = false;
            }
            //
            if (((Args.StatusByte_4 & 0x40) == 0x40) && (m_NumberOfBusesUsed >= 2))
            {
                // Bits for buses at or beyond the count are ignored, and their flags are forced
                // false. For example, StatusByte_4 = 0x48 with two buses sets
                // m_AllChannelsActiveBus1 from bit 6 (0x40) and m_PowerFailBus0 from bit 3 (0x08),
                // and every other flag false.
                m_AllChannelsActiveBus1 = true;
            }
            else
            {
                m_AllChannelsActiveBus1 = false;
            }
            //
            if (((Args.StatusByte_4 & 0x20) == 0x20) && (m_NumberOfBusesUsed >= 3))
            {
                m_AllChannelsActiveBus2 = true;
            }
            else
            {
                m_AllChannelsActiveBus2 = false;
            }
            //
            if (((Args.StatusByte_4 & 0x10) == 0x10) && (m_NumberOfBusesUsed == 4))
            {
                // Bus 3 requires exactly four buses. == 4 is the same as >= 4 here, because the
                // count is never set above 4.
                m_AllChannelsActiveBus3 = true;
            }
            else
            {
                m_AllChannelsActiveBus3 = false;
            }

            //
            // Power Fail
            //
            if ((Args.StatusByte_4 & 0x08) == 0x08)
            {
                // The power-fail flags follow the same pattern one nibble lower, with bit 3 for
                // bus 0.
                m_PowerFailBus0 = true;
            }
            else
            {
                m_PowerFailBus0 = false;
            }
            if (((Args.StatusByte_4 & 0x04) == 0x04) && (m_NumberOfBusesUsed >= 2))
            {
                m_PowerFailBus1 = true;
            }
            else
            {
                m_PowerFailBus1 = false;
            }
            //
            if (((Args.StatusByte_4 & 0x02) == 0x02) && (m_NumberOfBusesUsed >= 3))
            {
                m_PowerFailBus2 = true;
            }
            else
            {
                m_PowerFailBus2 = false;
            }
            //
            if (((Args.StatusByte_4 & 0x01) == 0x01) && (m_NumberOfBusesUsed == 4))
            {
                // Bit 0 is the bus 3 power-fail bit and counts only when four buses are
                // configured.
                m_PowerFailBus3 = true;
            }
            else
            {
                m_PowerFailBus3 = false;
            }
            //
            // Data must be sent regardless of if there is any new data, so no check is performed,
            // unless yet another state is added to track the polls
            //            
            SendDataReadyEvent();
        }

        //
        // Sends events so all subscribers know that new bus data is available
        //
        private void SendDataReadyEvent()
        {
            // Order of raises: Modbus first, then channels, then function updates, then Modbus a
            // second time, and live data last. Each raise runs its handlers synchronously, so
            // every step sees the results of the steps before it.
            RaiseModbusDataEvent();
            RaiseChannelDataEvent();
            RaiseUpdateFunctionsEvent();
            // This second raise is the only Modbus call in the frame that comes after the channel
            // and function handlers have returned.
            RaiseModbusDataEvent();
            // Live data reads the bus buffers last, after every other handler for this frame has
            // run.
            RaiseLiveDataEvent();
        }
  
    }
}
