/*
 * Turns an input channel into a toggle: each new activation of the input flips a stored output
 * state, and that state is written to the output channel on every run. The constructors wrap the
 * two addresses in channel objects, read once whether the input uses long press, and subscribe to
 * the bus handler's update event, whose callback runs FunctionMain. FunctionMain reads the input
 * through GetNewChannelState and uses m_ActiveChannelRemoved as an edge latch, so a held input
 * flips the output only once. It then writes the result through SetNewChannelState. The status
 * string and getters report the function ID, the output state and the channel addresses.
 */
using System;
using DuplineChannels;
using DuplineInterfacesAndUtils;
using DuplineBusHandling;

namespace DuplineBasicFunctions
{
    class ToggleSwitchFunction : IDuplineFunction
    {
        /// <summary>
        /// Bus handler used to build both channel objects and to subscribe to and unsubscribe from
        /// update events.
        /// </summary>
        private DuplineBusHandler m_TheBusHandler;
        private DuplineInputChannel m_InputAddress;
        private DuplineOutputChannel m_OutputAddress;
        private uint m_FunctionID = 0;
        private bool m_HaveIRunThisScan = false;
        /// <summary>
        /// Copied from the input channel at construction. It decides which signal state counts as
        /// an active input.
        /// </summary>
        private bool m_UsingLongPressOnInput = false;
        private bool m_InputInverted = false;
        private bool m_CurrentOutputState = false;
        /// <summary>
        /// Edge latch that is true once the input has been seen inactive since the last toggle. It
        /// starts true, so the first active reading toggles.
        /// </summary>
        private bool m_ActiveChannelRemoved = true;
        private const string m_FunctionName = "Toggle Switch Function";


        /// <summary>
        /// Constructor without input inversion.
        /// </summary>
        public ToggleSwitchFunction(ref DuplineBusHandler TheBusHandler, DupChannelAddress InputAddress, DupChannelAddress OutputAddress)
        {
            m_TheBusHandler = TheBusHandler;
            m_InputAddress = new DuplineInputChannel(ref m_TheBusHandler, InputAddress);

            // The long-press setting is read only here, so a later change on the channel is not
            // picked up.
            if(m_InputAddress.LongPressEnabled)
            {
                m_UsingLongPressOnInput = true;
            }
            else
            {
                m_UsingLongPressOnInput = false;
            }

            m_OutputAddress = new DuplineOutputChannel(ref m_TheBusHandler, OutputAddress);

            m_InputInverted = false;
            m_CurrentOutputState = false;
            m_ActiveChannelRemoved = true;
            // Subscription comes last, after both channels and all state fields are set, so an
            // update event never finds them unset.
            SubscribeToUpdateFxEvent();
        }

        /// <summary>
        /// Same as the first constructor, but takes an inversion flag for the input.
        /// </summary>
        public ToggleSwitchFunction(ref DuplineBusHandler TheBusHandler, DupChannelAddress InputAddress, DupChannelAddress OutputAddress, bool InputInverted)
        {
            m_TheBusHandler = TheBusHandler;

            m_InputAddress = new DuplineInputChannel(ref m_TheBusHandler, InputAddress);

            if (m_InputAddress.LongPressEnabled)
            {
                m_UsingLongPressOnInput = true;
            }
            else
            {
                m_UsingLongPressOnInput = false;
            }

            m_OutputAddress = new DuplineOutputChannel(ref m_TheBusHandler, OutputAddress);

            m_InputInverted = InputInverted;
            m_CurrentOutputState = false;
            m_ActiveChannelRemoved = true;
            SubscribeToUpdateFxEvent();
        }

        #region Function Interface Definition 

        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// Example starting with the output false and input readings inactive, active, active,
        /// inactive, active: the second reading flips the output to true and clears the latch. The
        /// third leaves it true, the fourth sets the latch again, and the fifth flips the output to
        /// false.
        /// </summary>
        public void FunctionMain()
        {
            bool InputState = false;

            InputState = GetNewChannelState();

            if (InputState == true)
            {
                if (m_ActiveChannelRemoved == true)
                {
                    if (m_CurrentOutputState == true)
                    {
                        m_CurrentOutputState = false;
                    }

                    else
                    {
                        m_CurrentOutputState = true;
                    }
                    m_ActiveChannelRemoved = false;
                }
            }
            else
            {
                m_ActiveChannelRemoved = true;
            }

            // The output is written on every run, even when it has not changed.
            SetNewChannelState(m_CurrentOutputState);
        }

        public void UpdateFunctionsEvent()
        {
            // Called by the bus handler for each update event after SubscribeToUpdateFxEvent.
            FunctionMain();
        }

        public void SubscribeToUpdateFxEvent()
        {
            m_TheBusHandler.SubscribeToUpdateFxEvent(this);
        }

        public void UnsubscribeUpdateFxEvent()
        {
            m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
        }

        /// <summary>
        /// Runs FunctionMain only while the flag is false. ClearFunctionRunThisScan sets it back to
        /// false.
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            if(m_HaveIRunThisScan == false)
            {
                FunctionMain();
            }
        }

        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        public void EnableMasterOverride()
        {
        }

        public void RunMasterOverrideFunction(UInt32 MasterState)
        {
        }

        public void DisableMasterOverride()
        {
        }

        public Int32 GetParameterValue(Int32 ParamNr, Int32 ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(Int32 ParamNr, Int32 ParamIndex, Int32 NewValue)
        {
            return true;
        }

        public bool GetFunctionVirtualOutput(UInt32 VirtualOutputNumber)
        {
            return false;
        }

        public bool SetFunctionInput(UInt32 InputNr, bool NewState)
        {
            return false;
        }

        public Int32 GetFunctionValues(UInt32 FunctionValue)
        {
            return 0;
        }

        public bool SetParameterString(Int32 ParamNr, Int32 ParamIndex, String NewValue)
        {
            return true;
        }

        public string GetParameterString(Int32 ParamNr, Int32 ParamIndex)
        {
            return "";
        }

        #endregion

        /// <summary>
        /// Returns true only when the channel reports the press kind matching the configuration.
        /// That is long press active when long press is in use, otherwise short press active. Every
        /// other reported state gives false before inversion.
        /// </summary>
        public bool GetNewChannelState()
        {
            bool ReturnState = false;

            if(m_UsingLongPressOnInput == true)
            {
                if(m_InputAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_LONG_PRESS_ACTIVE)
                {
                    ReturnState = true;
                }
            }
            else
            {
                if(m_InputAddress.RetrieveNewChannelState() == (uint)SignalState.CHANNEL_SHORT_PRESS_ACTIVE)
                {
                    ReturnState = true;
                }
                // Inversion is applied only in the short-press branch. With long press in use, the
                // InputInverted setting has no effect.
                if (m_InputInverted == true)
                {
                    ReturnState = !(ReturnState);
                }
            }

            return ReturnState;
        }

        public void SetNewChannelState(bool ChannelState)
        {
            m_OutputAddress.SetNewChannelState(ChannelState);
        }

        public String GetFunctionName()
        {
            return m_FunctionName;
        }

        public String GetFunctionConfig()
        {
            return "";
        }

        /// <summary>
        /// Builds "ID,0,0,state;" with state 1 or 0. For example, ID 7 with the output on gives
        /// "7,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            String m_StatusString = "";

            m_StatusString += m_FunctionID.ToString();
            m_StatusString += ",";
            m_StatusString += "0";
            m_StatusString += ",";
            m_StatusString += "0";
            m_StatusString += ",";

            if(m_CurrentOutputState == true)
            {
                m_StatusString += "1;";
               
            }
            else
            {
                m_StatusString += "0;";
            }
            return m_StatusString;
        }

        /// <summary>
        /// Returns the stored toggle state rather than reading it back from the output channel.
        /// </summary>
        public bool GetCurrentFunctionState()
        {
            return m_CurrentOutputState;
        }

        public ushort GetCurrentAnalinkValue()
        {
            // The Analink value comes from the input channel, not the output.
            return (m_InputAddress.GetCurrentChannelAnalinkValue());
        }

        public String GetInputAddressAsString()
        {
            return (m_InputAddress.GetChannelAddressAsString());
        }

        public String GetOutputAddressAsString()
        {
            return (m_OutputAddress.GetChannelAddressAsString());
        }
    }
}
