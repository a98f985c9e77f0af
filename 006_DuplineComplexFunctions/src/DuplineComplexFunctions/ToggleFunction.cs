using System;
using System.Collections.Generic;

using DuplineInterfacesAndUtils;
using DuplineChannels;
using DuplineBusHandling;
using SmartHouseController;

namespace DuplineComplexFunctions
{
    public class ToggleFunction : IDuplineFunction,IAnalinkInterface,IFunctionEventInterface
    {
        private const string m_FunctionName = "Basic Toggle Function";

        DuplineBusHandler m_TheBusHandler = null;

        private uint m_FunctionID = 0;

        /// <summary>
        /// This is set by FunctionMain and cleared only by ClearFunctionRunThisScan. It limits the
        /// function to one run per scan.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        /// <summary>
        /// This starts true so the first scan runs FunctionMain even without any input. It is set
        /// again by any accepted press.
        /// </summary>
        private bool m_InputsChanged = true;

        private bool m_FirstScan = true;
        

        #region Basic Toggle Control Variables

        // declare variables here
        private bool m_BasicInputState = false;

        private Dictionary<uint, GenericDupInChannel> m_BasicInputs = new Dictionary<uint, GenericDupInChannel>();

        private Dictionary<uint, GenericFxSignal> m_BasicFxInputs = new Dictionary<uint, GenericFxSignal>();

        private uint m_AutoSwitchingCount = 0;

        private bool m_AutoSwitchingDisabled = false;

        private Dictionary<uint, GenericDupInChannel> m_DisableAutoInputs = new Dictionary<uint, GenericDupInChannel>();

        private Dictionary<uint, GenericFxSignal> m_DisableAutoFxInputs = new Dictionary<uint, GenericFxSignal>();
        

        //delayed tc input declarations
        private bool m_AcceptNewBasicInputFromTs = true;

        // declare outputs here
        private List<DuplineOutputChannel> m_OutputAddressList = null;

        private bool m_CurrentOutputState = false;

        #endregion



        private bool m_IsThisFunctionInErrorState = false;

        #region class init

        public ToggleFunction(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
                
            }

        }


        public void SetFunctionId(uint FunctionID)
        {

            m_FunctionID = FunctionID;
        }

        #endregion

        #region Set Up Channels

        public void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted)
        {
            // Create a new dupline input channel using inputs from telephone system

            if (NewInput != null)
            {
                // only add if not already included
                if (!m_BasicInputs.ContainsKey(NewInput.GetChannelAsNumber()))
                {
                    // create a new input
                    GenericDupInChannel NewInputSettings = new GenericDupInChannel();

                    NewInputSettings.LongPressEnabled = LongPressEnabled;
                    NewInputSettings.InvertEnabled = InputInverted;


                    // Only one press event is attached. A long-press channel never toggles on a
                    // short press, and the reverse holds too.
                    if (NewInputSettings.LongPressEnabled)
                    {
                        //arm event to respond to long press
                        NewInput.m_LongPressEvent += new LongPressHandler(BasicChannelInputEvent);
                    }
                    else
                    {
                        NewInput.m_ShortPressEvent += new ShortPressHandler(BasicChannelInputEvent);
                    }


                    //create settings and add to collection for recall
                    m_BasicInputs.Add(NewInput.GetChannelAsNumber(), NewInputSettings);


                    // This subscribes to channel data and uses the channel as digital. It only
                    // happens for a newly added channel, so a duplicate add does not subscribe
                    // twice.
                    NewInput.SubscribeToChannelDataEvent();
                    NewInput.UseChannelAsDigital();
                    

                    // end function
                }
            }
        }


        public void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted)
        {
            try
            {
                // A duplicate function ID is ignored, so the first sub-signal and invert setting
                // registered for an ID win. Any failure is swallowed without adding the input.
                if (!m_BasicFxInputs.ContainsKey(FxAndOtherID))
                {
                    GenericFxSignal NewInput = new GenericFxSignal();

                    NewInput.SubOutput = SubSignal;
                    NewInput.Inverted = Inverted;

                    m_BasicFxInputs.Add(FxAndOtherID, NewInput);
                }

            }
            catch
            {
            }
        }


        public void AddOutputChannel(ref DuplineOutputChannel NewOutput)
        {

            // are we trying to add an empty output channel
            if (NewOutput != null)
            {
                // create a new channel if needed
                // we want our internal array to be persistent, this way it will ignore passed arrays in the future

                if (m_OutputAddressList == null)
                    {
                    // The list is created lazily on the first output. It stays null when no
                    // outputs were added, and GetFunctionConfig then lists no outputs.
                    m_OutputAddressList = new List<DuplineOutputChannel>();
                    }

                // add new channel to the output list
                m_OutputAddressList.Add(NewOutput);


                // update the local state, so we can ignore if not needed
                if (NewOutput.GetStateOfOutput() == true && NewOutput.InvertEnable == false)
                {
                    m_CurrentOutputState = true;
                }
            }

        }

        #endregion

        #region Function Functions
        public void UpdateFunctionsEvent()
        {
            // only run if not already run, not in error and inputs changed
            if (!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState && m_InputsChanged)
            {
                FunctionMain();
            }
        }

        /// <summary>
        /// The linked-function events are attached before registering with the bus handler. Calling
        /// this twice attaches BasicFxInputEvent twice, so each linked event would then register
        /// the press twice.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            // function specific assignments
            SubscribeToFxFlagEvents();

            // bus specific subscription
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        public void UnsubscribeUpdateFxEvent()
        {
            // function specific subscription removal
            UnsubscribeFromFxFlagEvents();

            // bus specific subscription
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        public void SubscribeToFxFlagEvents()
        {
            // Entries whose ID is not in the global function dictionary, or whose function raises
            // no events, are skipped without error.
            foreach (KeyValuePair<uint, GenericFxSignal> CurrInputPairs in m_BasicFxInputs)
            {

                // protect against small programming errors
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(CurrInputPairs.Key))
                {
                    // does the fx have the capability for event based functions
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrInputPairs.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheCurrFxInterface = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrInputPairs.Key];
                        
                        //yes - attach
                        
                        TheCurrFxInterface.m_FxChangedEvent += BasicFxInputEvent;
                        
                    }

                } // end out of array protect

            } // end enumerator
            
        }

        public void UnsubscribeFromFxFlagEvents()
        {
            foreach (KeyValuePair<uint, GenericFxSignal> CurrInputPairs in m_BasicFxInputs)
            {

                // protect against small programming errors
                if (GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(CurrInputPairs.Key))
                {
                    // does the fx have the capability for event based functions
                    if (GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrInputPairs.Key] is IFunctionEventInterface)
                    {
                        IFunctionEventInterface TheCurrFxInterface = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrInputPairs.Key];
                        
                        //yes - detach
                        
                        TheCurrFxInterface.m_FxChangedEvent -= BasicFxInputEvent;
                        
                    }
                } // end out of array protect
            }
        }


        public event FunctionFlagChangedHandler m_FxChangedEvent;

        /// <summary>
        /// One args object is reused for every raise. A handler that keeps the reference will see
        /// it overwritten by the next event.
        /// </summary>
        public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();

        /// <summary>
        /// Raise an FX changed event with the given sub signal and state
        /// </summary>
        public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
        {

            // FX + sub signal are an essential component
            if (m_FxChangedEvent != null)
            {
                // Populate EventArgs
                m_FxSignalArgs.FxId = m_FunctionID;
                m_FxSignalArgs.SubSignal = SubSignal;
                m_FxSignalArgs.SignalState = NewState;


                // raise the event
                m_FxChangedEvent(m_FxSignalArgs);

            }
        }



        

        #region Update Event Locked Group

        /// <summary>
        /// Runs at most once per scan, and only while m_InputsChanged is set. A pending press flips
        /// m_CurrentOutputState, and that consumes m_BasicInputState. The channels are then driven
        /// to the result even when nothing flipped, so an output taken high by a master override or
        /// an earlier state is rewritten with the stored value.
        /// </summary>
        public void FunctionMain()
        {
            try
            {

            // record that we have run
            m_HaveIRunThisScan = true;
            // Cleared before processing. An input event that arrives during the run sets it again
            // and is picked up on a later scan once ClearFunctionRunThisScan has reset
            // m_HaveIRunThisScan.
            m_InputsChanged = false;

            // A press with the output already on turns it off. The change event goes out only when
            // the state actually changed in this pass, so with no pending press nothing is raised
            // here.
            if (m_CurrentOutputState == true)
            {
                // we already have a high/true flagged, must turn off if the input was also trigger, as we could have been taken high by a FX link

                if (m_BasicInputState == true)
                {
                    // therefore the input flag must be true, only change state if this is the case
                    m_CurrentOutputState = false;
                    // set input to false to confirm scan doen
                    m_BasicInputState = false;
                }

                // This is reached after the flip. It is only true when a pending press just turned
                // the output off, because the outer branch started with the output on.
                if (m_CurrentOutputState == false)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }

            }
            else
            {
                // we already have a low false, must turn on if the input was also trigger
                if (m_BasicInputState == true)
                {
                    // therefore the input flag must be true, only change state if this is the case
                    m_CurrentOutputState = true;
                    // set input to false to confirm scan done
                    m_BasicInputState = false;
                }

                // This mirrors the check above. It is only true when a pending press just turned
                // the output on from off.
                if (m_CurrentOutputState == true)
                {
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }
            }




            // update the correct channels
            SetNewChannelState(m_CurrentOutputState);

            // The first run always announces the current state once, even with no press. That way
            // linked functions learn the initial state, which may have been seeded as on by
            // AddOutputChannel.
            if (m_FirstScan == true)
            {
                RaiseFxChangedEvent(0, m_CurrentOutputState);
                m_FirstScan = false;
            }
            }
            catch
            {
                // Any exception latches the error state. From then on UpdateFunctionsEvent never
                // calls FunctionMain again, and the virtual outputs read false.
                m_IsThisFunctionInErrorState = true;
            }
        } // end function

        #endregion

        public void RunFunctionIfNotRunThisScan()
        {
        }

        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        #endregion

        #region Master Override Functions

        public void EnableMasterOverride()
        {
        }


        public void RunMasterOverrideFunction(uint MasterState)
        {

            // 0 forces everything off and 1 forces everything on. Any other value does nothing.
            // The channels are driven unconditionally, but the change event is raised only when
            // the stored state really changes.
            if (MasterState == 0)
            {
                // Only the output channels change here. m_BasicInputState and m_InputsChanged are
                // untouched, so a press still pending will toggle from the overridden state on the
                // next run.
                SetNewChannelState(false);

                // raise event if we need to 
                if (m_CurrentOutputState == true)
                {
                    m_CurrentOutputState = false;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }
            }
            else if (MasterState == 1)
            {
                SetNewChannelState(true);

                // raise event if we need to 
                if (m_CurrentOutputState == false)
                {
                    m_CurrentOutputState = true;
                    RaiseFxChangedEvent(0, m_CurrentOutputState);
                }
            }

        }


        public void DisableMasterOverride()
        {
        }


        #endregion

        #region Function Information

        public string GetFunctionName()
        {
            string NameString = String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
            return NameString;
        }

        /// <summary>
        /// Get function config information
        /// </summary>
        /// <returns></returns>
        public string GetFunctionConfig()
        {
            string ConfigString = "";

            // return information of addresses of the channels that this function uses
            try
            {
                ConfigString = GetFunctionName();
            // In error state, only the name and the error line are reported, and the output
            // addresses are left out.
            if (this.m_IsThisFunctionInErrorState == true)
            {
                ConfigString += "Function State: Error/Disabled \r\n";
            }
            else
            {

                foreach (DuplineOutputChannel CurrentOutputAddress in m_OutputAddressList ?? new List<DuplineOutputChannel>())
                {
                    ConfigString += "Output: " + CurrentOutputAddress.GetChannelAddressAsString() + "\r\n";
                }

            }
            }
            catch
            {
                // Any failure while building the text also latches the function into the error
                // state, not just the report.
                m_IsThisFunctionInErrorState = true;

                ConfigString = GetFunctionName();
                ConfigString += "Function State: Error/Disabled \r\n";
            }

            return ConfigString;
        }

        /// <summary>
        /// The format is "ID,0,0,state;", where the two middle fields are fixed at zero. For
        /// example, function 12 with its output on gives "12,0,0,1;".
        /// </summary>
        public string GetFunctionStatusString()
        {
            // return a formatted string, this will need to be processed back into bytes for transmission
            string StatusString = "";

            //build string - must be in bytes off the bat - we have no other means for typing
            StatusString += m_FunctionID.ToString();
            StatusString += ",";

            // add channel mask - not applicable for this function so just put zero
            StatusString += "0,";

            // add channel state - not applicable for this function so just put zero
            StatusString += "0,";

            // add output state
            if (m_CurrentOutputState == true)
            {
                StatusString += "1" + ";";
            }
            else
            {
                StatusString += "0" + ";";
            }


            return StatusString;
        }

        /// <summary>
        /// Gets a parameter value, not used by this function so always returns 0.
        /// </summary>
        /// <param name="ParamNr"></param>
        /// <param name="ParamIndex"></param>
        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            return 0;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex,int NewValue)
        {
            return true;
        }

        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool ReturnVal = false;

            // In error state, both virtual outputs read false whatever the stored state. Numbers
            // other than 0 and 1 also return false.
            if (m_IsThisFunctionInErrorState == false)
            {
                switch (VirtualOutputNumber)
                {
                    // Function output – this is the main function output
                    case 0:
                        ReturnVal = m_CurrentOutputState;
                        break;
                    // Function is disabled – used in conjunction with programmable buttons
                    case 1:
                        ReturnVal = m_AutoSwitchingDisabled;
                        break;
                }
            }
            return ReturnVal;
        }

        /// <summary>
        /// 
        /// </summary>
        /// 
        /// Inputs: 
        /// 
        /// 0 - Basic Input. High/Low Input. For Lighting this acts as a High = Lights On, Low = Lights Off 
        /// 1 - Turn off the automatic operation of this function in certain conditions. Such as during evening hours.
        /// <returns></returns>
        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            // test input nr to determine action
            if (InputNr == 0) // 0 - Basic Input. High/Low Input
            {
                // store current flag, if false, we can accept again
                if (NewState == true)
                {
                    // are we allow to act on a new input
                    if (m_AcceptNewBasicInputFromTs == true)
                    {
                        m_BasicInputState = true;

                        m_InputsChanged = true;

                        // update flag, so we must wait unto the telephone system signal is broken before we accept new signal
                        m_AcceptNewBasicInputFromTs = false;
                        
                    }
                }
                else
                {
                    // clear the flag for new signal from telephone system
                    m_AcceptNewBasicInputFromTs = true;
                }

                // confirm that the input was valid and we can continue
                return true;
            } // end of input block 1
            else if (InputNr == 1) //1 - 0 - Disable automatic input, used for disabling in certain conditions
            {
                // This is a counted request. Each true adds one and each false removes one, never
                // going below zero. Switching is re-enabled only when the count is back to 0, so
                // two trues need two falses.
                if (NewState == true)
                {
                    //yes turn off autos
                    m_AutoSwitchingCount++;
                    m_AutoSwitchingDisabled = true;
                }
                else
                {
                    // A false with no outstanding requests leaves the count at 0 and the flag
                    // cleared instead of wrapping the unsigned counter.
                    if (m_AutoSwitchingCount > 0)
                    {
                        m_AutoSwitchingCount--;
                    }
                    if (m_AutoSwitchingCount == 0)
                    {
                        //really turn off autos
                        m_AutoSwitchingDisabled = false;
                    }
                }

                // confirm that the input was valid and we can continue
                return true;
            } // end of input block 2
            // Only input numbers 0 and 1 are recognised, and any other number returns false.
            return false; // we never got our input so we return a false to indicate so


        }

        public int GetFunctionValues(uint FunctionValue)
        {
            // return error - returning 0.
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


        #region Basic Input
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Args"></param>
        private void BasicChannelInputEvent(DigitalEventArgs Args)
        {
            // we only action on the press

            // test invert
            if (m_BasicInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                // test for release stage
                if (Args.m_ChannelState == false)
                {
                    // do event
                    m_BasicInputState = true;

                    m_InputsChanged = true;
                }
            }
            else
            {
                // test for press state
                if (Args.m_ChannelState == true)
                {
                    // do event
                    m_BasicInputState = true;

                    m_InputsChanged = true;
                }
            }
        }

        private void BasicFxInputEvent(FxFlagEventArgs Args)
        {
            // we only action on the press

            // Check sub signal - if the envent was triggered by the dictated output
            if (m_BasicFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {


                // test invert
                if (m_BasicFxInputs[Args.FxId].Inverted == true)
                {
                    // test for release stage
                    if (Args.SignalState == false)
                    {
                        // do event
                        m_BasicInputState = true;

                        m_InputsChanged = true;
                    }
                }
                else
                {
                    // test for press state
                    if (Args.SignalState == true)
                    {
                        // do event
                        m_BasicInputState = true;

                        m_InputsChanged = true;
                    }
                }
            } // end of sub signal check
        }

        #endregion

        #region Disable Automatic INput Section

        private void DisableAutomaticEvent(DigitalEventArgs Args)
        {
            // assign state to input array
            // Check if we need to execute the invert mode
            if (m_DisableAutoInputs[Args.m_ChannelNumber].InvertEnabled == true)
            {
                m_DisableAutoInputs[Args.m_ChannelNumber].State = !Args.m_ChannelState;
            }
            else
            {
                m_DisableAutoInputs[Args.m_ChannelNumber].State = Args.m_ChannelState;
            }


            // Clear the input signal
            m_AutoSwitchingDisabled = false;


            // group test for enabling disable of lighting scheme switchon
            // Search through to see if the lowest switch is the correct one
            foreach (KeyValuePair<uint, GenericDupInChannel> CurrSystemInput in m_DisableAutoInputs)
            {
                // check if the input is correct
                if (CurrSystemInput.Value.State == true)
                {
                    // Disable scheme auto switch on
                    m_AutoSwitchingDisabled = true;

                    break;
                }
            }

            // second pass for other Fx
            if (m_AutoSwitchingDisabled == false)
            {

                foreach (KeyValuePair<uint, GenericFxSignal> CurrSystemInput in m_DisableAutoFxInputs)
                {
                    // check if the input is correct
                    if (CurrSystemInput.Value.State == true)
                    {
                        // Disable scheme auto switch on
                        m_AutoSwitchingDisabled = true;

                        break;
                    }

                }
            }
        }

        private void DisableAutomaticFxEvent(FxFlagEventArgs Args)
        {

            //check subsignal
            if (m_DisableAutoFxInputs[Args.FxId].SubOutput == Args.SubSignal)
            {

                // assign state to input array
                // Check if we need to execute the invert mode
                if (m_DisableAutoFxInputs[Args.FxId].Inverted == true)
                {
                    m_DisableAutoFxInputs[Args.FxId].State = !Args.SignalState;
                }
                else
                {
                    m_DisableAutoFxInputs[Args.FxId].State = Args.SignalState;

                }


                // Clear the input signal
                m_AutoSwitchingDisabled = false;


                // group test for enabling disable of lighting scheme switchon
                // Search through to see if the lowest switch is the correct one
                foreach (KeyValuePair<uint, GenericFxSignal> CurrSystemInput in m_DisableAutoFxInputs)
                {
                    // check if the input is correct
                    if (CurrSystemInput.Value.State == true)
                    {
                        // Disable scheme auto switch on
                        m_AutoSwitchingDisabled = true;

                        break;
                    }

                }

                // second pass for other channels
                if (m_AutoSwitchingDisabled == false)
                {

                    // group test for enabling disable of lighting scheme switchon
                    // Search through to see if the lowest switch is the correct one
                    foreach (KeyValuePair<uint, GenericDupInChannel> CurrSystemInput in m_DisableAutoInputs)
                    {
                        // check if the input is correct
                        if (CurrSystemInput.Value.State == true)
                        {
                            // Disable scheme auto switch on
                            m_AutoSwitchingDisabled = true;

                            break;
                        }
                    }
                }

            } // end of sub signal check
        }

        #endregion

        #region Channel State And Analink Assignments

        /// <summary>
        /// set new channel state on all output channels
        /// </summary>
        /// <param name="ChannelState"></param>
        public void SetNewChannelState(bool ChannelState)
        {
            // Every output channel gets the same state, and each channel applies its own invert.
            // An exception from any channel stops the loop and latches the error state, so
            // channels later in the list keep their old state.
            try
            {
                if (m_OutputAddressList != null)
                {
                    foreach (DuplineOutputChannel CurrOutputChannel in m_OutputAddressList)
                    {
                        // assign new output state
                        // Function handles the type of out put - no need to pass
                        CurrOutputChannel.SetNewChannelState(ChannelState);

                    }
                }

            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
            }
            // function end
        }


        public string GetNewAnalinkChannelValueString()
        {
            string ReturnString = "";

            return ReturnString;
        }

        #endregion
    }
}
