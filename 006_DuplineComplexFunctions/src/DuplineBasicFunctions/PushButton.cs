/*
 * Drives one Dupline output channel to follow one input channel, so the output is on while the
 * input reads as pressed and off otherwise. Each constructor takes a sequential ID from a static
 * counter, builds or takes its two channels, and subscribes to the bus handler's update event. The
 * handler then calls UpdateFunctionsEvent, which runs FunctionMain: GetNewChannelState reads the
 * input and SetNewChannelState writes the result to the output. The last written state is kept in
 * m_CurrentOutputState and reported by the debug and status string methods. The master override
 * methods do nothing, and the configuration methods return fixed values.
 */
using DuplineBusHandling;
using DuplineInterfacesAndUtils;
using DuplineChannels;



namespace DuplineBasicFunctions
{

    public class PushButton : IDuplineFunction
    {
        #region Class variables andconstructors for 
        /// <summary>
        /// Shared by every PushButton instance. Each constructor takes the current value as its ID
        /// and then increments it, so the first button gets ID 0 and the second gets ID 1.
        /// </summary>
        static uint m_FunctionIdCount = 0;

        private const string m_FunctionName = "Push Button Function *DEBUG*";

        private DuplineBusHandler           m_TheBusHandler;
        private DuplineInputChannel         m_InputAddress;
        private DuplineOutputChannel        m_OutputAddress;

        /// <summary>
        /// Only read by RunFunctionIfNotRunThisScan, which runs FunctionMain only while this is
        /// false. ClearFunctionRunThisScan resets it to false.
        /// </summary>
        private bool                        m_HaveIRunThisScan      = false;
        /// <summary>
        /// When true, only an input state of 2 counts as pressed, and m_InputInverted is ignored.
        /// </summary>
        private bool                        m_UsingLongPressOnInput = false;
        private bool                        m_InputInverted         = false;
        private uint                        m_FunctionID            = 0;
        private bool                        m_CurrentOutputState    = false;

        /// <summary>
        /// Creates new channel objects on the given bus handler from the two addresses. Inversion
        /// starts off, and long press follows the input channel's own setting.
        /// </summary>
        public PushButton(ref DuplineBusHandler TheBusHandler, DupChannelAddress InputAddress, DupChannelAddress OutputAddress)
        {
            m_FunctionID                    = m_FunctionIdCount++;
            m_TheBusHandler                 = TheBusHandler;
            m_InputAddress                  = new DuplineInputChannel( ref m_TheBusHandler, InputAddress);
            if (m_InputAddress.LongPressEnabled)
            {
                m_UsingLongPressOnInput = true;
            }
            else
            {
                m_UsingLongPressOnInput = false;
            }        
            m_OutputAddress                 = new DuplineOutputChannel(ref m_TheBusHandler, OutputAddress);
            m_InputInverted                 = false;
            m_CurrentOutputState            = false;

            // Subscribing is the last step, so the handler can only reach this object after both
            // channels and all flags are set. The object stays subscribed until
            // UnsubscribeUpdateFxEvent is called.
            SubscribeToUpdateFxEvent();

        }

        /// <summary>
        /// This overload takes m_UsingLongPressOnInput from the long-press setting of the given
        /// input channel.
        /// </summary>
        public PushButton(ref DuplineBusHandler TheBusHandler, DuplineInputChannel InputChannel, DuplineOutputChannel OutputChannel)
        {
            m_FunctionID            = m_FunctionIdCount++;
            m_TheBusHandler         = TheBusHandler;
            m_InputAddress          = InputChannel;
            m_UsingLongPressOnInput = m_InputAddress.LongPressEnabled;
            m_OutputAddress         = OutputChannel;
            m_InputInverted         = false;
            m_CurrentOutputState    = false;

            SubscribeToUpdateFxEvent();
        }

        /// <summary>
        /// Same as the first constructor, except the caller chooses inversion. Inversion has an
        /// effect only when the input channel has long press disabled.
        /// </summary>
        public PushButton(ref DuplineBusHandler TheBusHandler, DupChannelAddress InputAddress, DupChannelAddress OutputAddress, bool InputInverted)
        {
            m_FunctionID            = m_FunctionIdCount++;
            m_TheBusHandler         = TheBusHandler;
            m_InputAddress = new DuplineInputChannel(ref m_TheBusHandler, InputAddress);
            if (m_InputAddress.LongPressEnabled)
            {
                m_UsingLongPressOnInput = true;
            }
            else
            {
                m_UsingLongPressOnInput = false;
            }
            m_OutputAddress         = new DuplineOutputChannel(ref m_TheBusHandler, OutputAddress);
            m_InputInverted         = InputInverted;
            m_CurrentOutputState    = false;

            SubscribeToUpdateFxEvent();
        }

        #endregion

        #region Main Eventcall functions

        /// <summary>
        /// There is no latching: each call sets the output from the input alone, so a held press
        /// gives on and a release gives off. The output is written on every call, even when the
        /// state has not changed.
        /// </summary>
        public void FunctionMain()
        {
            bool NewState = false;

            NewState = GetNewChannelState();
            if( NewState )
            {
               m_CurrentOutputState = true;
            }
            else
            {
                m_CurrentOutputState = false;
            }
            SetNewChannelState( m_CurrentOutputState );
        }

        #endregion

        #region IDuplineFunction_Members

        // event handler to call on/off functionality
        public void UpdateFunctionsEvent()
        {
            FunctionMain();     // NOTE: This functino eventhandler must only run once per run loop, because it does not have the option to run only once per run...
        }

        // Subscribe to the event that will bring the function to life...
        public void SubscribeToUpdateFxEvent()
        {
            m_TheBusHandler.SubscribeToUpdateFxEvent(this);
        }

        // Unsubscribe from the event.
        public void UnsubscribeUpdateFxEvent()
        {
            m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
        }

        // This function is used to assure unique run time, since two busses running on the same arduino can have channels of the same address sharing functions. 
        // if HaveIRunThisScan is true, the the function will not rerun. Use this function to give smartsensors their function, since they do not
        // subscribe to anything.
        public void RunFunctionIfNotRunThisScan()
        {
            if ( ! m_HaveIRunThisScan )
                FunctionMain();
        }

        // Clear the flag for having run.
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        // Sets the function in master override mode
        public void EnableMasterOverride()
        {

        }

        // This runs the masteroverride function
        public void RunMasterOverrideFunction(uint MasterState)
        {
        }

        // This clears the override flag and returns to normal mode
        public void DisableMasterOverride()
        {

        }
        #endregion

        #region IDuplineFunction_Members_For_Managemtn_Configuration

        /// <summary>
        /// This function has no parameters. The parameter getters return 0 or an empty string, and
        /// the setters report success without storing anything.
        /// </summary>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            return true;
        }

        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            return false;
        }

        /// <summary>
        /// Returns false, so external inputs are always reported as not accepted.
        /// </summary>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            return false;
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

        #region Function Utilities

        /// <summary>
        /// Traced cases. With long press, a retrieved state of 2 gives true and 1 gives false.
        /// Without long press, 1 gives true and any other value gives false, and inversion flips
        /// the result, so 1 becomes false and 0 becomes true.
        /// </summary>
        public bool GetNewChannelState()
        {
            bool NewChannelState = false;


            if (m_UsingLongPressOnInput)
            {
                if (m_InputAddress.RetrieveNewChannelState() == 2)
                {
                    NewChannelState = true;
                }
            }
            else
            {
                if (m_InputAddress.RetrieveNewChannelState() == 1)
                {
                    NewChannelState = true;
                }
                if (m_InputInverted)
                {
                    NewChannelState = !NewChannelState;
                }
            }
            return NewChannelState;
        }


        public void SetNewChannelState(bool ChannelState)
        {
            m_OutputAddress.SetNewChannelState(ChannelState);
        }
        #endregion

        #region DebugStuff

        public string GetFunctionName()
        {
            // For example, ID 3 yields "ID: 3 :: Function Type: Push Button Function *DEBUG*"
            // followed by CRLF.
            return string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName );
        }

        public string GetFunctionConfig()
        {
            // Reports the state stored by the last FunctionMain run, not a fresh read of the
            // input.
            if (m_CurrentOutputState)
            {
                return string.Format(" *DEBUG Push Button*\r\n - Input Channel: {0}\r\n - Output Channel: {1}\r\n Current state: ON", m_InputAddress.GetChannelAddressAsString(), m_OutputAddress.GetChannelAddressAsString());
            }
            return string.Format(" *DEBUG Push Button*\r\n - Input Channel: {0}\r\n - Output Channel: {1}\r\n Current state: OFF", m_InputAddress.GetChannelAddressAsString(), m_OutputAddress.GetChannelAddressAsString());
        }
        // used to send a status string over a specified function protocol
        public string GetFunctionStatusString()
        {
            string StatusString = "";

            // For example, a button with ID 5 and its output on produces "5,0,0,1;".
            StatusString = StatusString + m_FunctionID.ToString();

            // Parameters in this current function only have 1 active value. Hence why the second parameter is fixed to 0.
            StatusString = StatusString + ",0,0,";

            if (m_CurrentOutputState)
            {
                StatusString = StatusString + "1;";
            }
            else
            {
                StatusString = StatusString + "0;";
            }
            return StatusString;
        }

        public bool GetCurrentFunctionState()
        {
            return m_CurrentOutputState;
        }

        /// <summary>
        /// The Analink value is read from the input channel, not the output channel.
        /// </summary>
        public ushort GetCurrentAnalinkValue()
        {
            return m_InputAddress.GetCurrentChannelAnalinkValue();
        }

        public string GetInputAddressAsString()
        {
            return m_InputAddress.GetChannelAddressAsString();
        }

        public string GetOutputAddressAsString()
        {
            return m_OutputAddress.GetChannelAddressAsString();
        }
        #endregion

    }
}
