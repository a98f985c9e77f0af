namespace DuplineBasicFunctions
{
    using System;
    using DuplineBusHandling;
    using DuplineChannels;
    using DuplineInterfacesAndUtils;

    /// <summary>
    /// A class to provide a XY approx several hundred mSecond output from program scan
    /// </summary>
    public class LightSyncFx : IDuplineFunction
    {
        #region Class varables

        private const string m_FunctionName = "Light Synchronize Function";

        // Common Class Variables
        private DuplineBusHandler m_TheBusHandler;

        /// <summary>
        /// Only used to label the name and config strings.
        /// </summary>
        private uint m_FunctionID = 0;
        /// <summary>
        /// Set by FunctionMain and cleared by ClearFunctionRunThisScan, so the update event and the
        /// last chance run execute the logic at most once per scan.
        /// </summary>
        private bool m_HaveIRunThisScan = false;

        // Unique Class Variables
        private DuplineOutputChannel m_LightSyncOut;

        /// <summary>
        /// Cycles 0 to 8 across scans; see FunctionMain for the wrap point.
        /// </summary>
        private ushort m_SyncCount = 0;
        private bool m_CurrentOutputState = false;
        /// <summary>
        /// Set only when building the config string fails; once true, the update event and the last
        /// chance run no longer call FunctionMain.
        /// </summary>
        private bool m_IsThisFunctionInErrorState = false;

        #endregion Variables

        #region Constructors and Init Functions

        /// <summary>
        /// Function to drive a light synchronisation output.
        /// </summary>
        /// <param name="TheBusHandler">Internal Bus Handler.</param>
        public LightSyncFx(ref DuplineBusHandler TheBusHandler)
        {
            // A null handler is ignored, so subscribe and unsubscribe then do nothing and the
            // function never runs from bus updates.
            if (TheBusHandler != null)
            {
                m_TheBusHandler = TheBusHandler;
            }
        }

        /// <summary>
        /// Write the Function Id number.
        /// </summary>
        /// <param name="FunctionID">Function ID number.</param>
        public void SetFunctionId(uint FunctionID)
        {
            m_FunctionID = FunctionID;
        }

        /// <summary>
        /// A null channel is ignored and any earlier channel is kept; with no channel set,
        /// FunctionMain still counts but writes nothing.
        /// </summary>
        public void SetLightOutChannel(ref DuplineOutputChannel OutChannel)
        {
            if (OutChannel != null)
            {
                m_LightSyncOut = OutChannel;
            }
        }


        #endregion

        #region Private event functions

        /// <summary>
        /// Outputs have changed... re-run this function.
        /// </summary>
        public void UpdateFunctionsEvent()
        {
            // check to see if this function was called this scan or not.
            if (!m_HaveIRunThisScan)
            {
                // Looks like its not been run... Then do it.
                if (!m_IsThisFunctionInErrorState)
                {
                    // The same guard as RunFunctionIfNotRunThisScan, so whichever runs first in a
                    // scan does the work and the other skips.
                    FunctionMain();
                }
            }
        }

        #endregion

        #region Public Interface functions

        /// <summary>
        /// Call to subscribe to the Bus Updates.
        /// </summary>
        public void SubscribeToUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Call to Unsubscribe to the Bus Updates.
        /// </summary>
        public void UnsubscribeUpdateFxEvent()
        {
            if (m_TheBusHandler != null)
            {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }
        }

        /// <summary>
        /// Function logic executer.
        /// </summary>
        public void FunctionMain()
        {
            // Any exception is swallowed without setting the error flag, so this function keeps
            // running on later scans even if the output write fails.
            try
            {
                // load these variables with state of inputs NOW.
                m_HaveIRunThisScan = true;

                // Lets Sync, what are we doing
                // Decide when outputs switch match
                if (m_SyncCount == 9)
                    m_SyncCount = 0;

                // The counter wraps from 9 back to 0 before this test, so it only takes values 0
                // to 8 here: output is low for counts 0 to 7 and high for count 8, giving one high
                // scan in every nine.
                if (m_SyncCount <= 7)
                {
                    m_CurrentOutputState = false;
                }
                else  // m_SyncCount > 7 && m_SyncCount <= 9
                {
                    m_CurrentOutputState = true;
                }

                SetNewSyncState(m_CurrentOutputState);

                // Incremented after the output is written, so the first call after construction
                // sees count 0 and drives the output low.
                m_SyncCount++;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Run this function again, if not run yet this scan.
        /// </summary>
        public void RunFunctionIfNotRunThisScan()
        {
            if (!m_HaveIRunThisScan)
            {
                // Looks like its not been run... Then do it.
                if (!m_IsThisFunctionInErrorState)
                {
                    FunctionMain();
                }
            }
        }

        /// <summary>
        /// Clear this functions HaveIRunThisScan flag, read for next last chance run.
        /// </summary>
        public void ClearFunctionRunThisScan()
        {
            m_HaveIRunThisScan = false;
        }

        /// <summary>
        /// Enable the master to override this function
        /// </summary>
        public void EnableMasterOverride()
        {
        }

        /// <summary>
        /// Run the function as called by Master function
        /// </summary>
        /// <param name="MasterState">State to set.</param>
        public void RunMasterOverrideFunction(uint MasterState)
        {
        }

        /// <summary>
        /// Disable the Master function to control this function
        /// </summary>
        public void DisableMasterOverride()
        {
        }

        /// <summary>
        /// This function will return the function type as a string.
        /// </summary>
        public string GetFunctionName()
        {
            string outputString = String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, LightSyncFx.m_FunctionName);

            return outputString;
        }

        /// <summary>
        /// This function will return the full function config as a string.
        /// </summary>
        public string GetFunctionConfig()
        {
            string outputString = "";

            try
            {
                outputString = GetFunctionName();

                // Check for a function error...
                if (m_IsThisFunctionInErrorState)
                {
                    outputString += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    outputString += "Output Channel:";
                    outputString += "\r\n";
                    // Throws if no output channel was set; the catch below then marks the function
                    // as in error, which also stops FunctionMain from running.
                    outputString += m_LightSyncOut.GetChannelAddressAsString();
                }
            }
            catch
            {
                // A failure while reporting disables the function for good, since nothing in this
                // class clears the flag.
                m_IsThisFunctionInErrorState = true;

                outputString = GetFunctionName();
                outputString += "Function State: Error/Disabled \r\n";
            }

            return outputString;

        }

        /// <summary>
        /// This function will return the full function config as a string.
        /// </summary>
        public string GetFunctionStatusString()
        {
            string returnString = "";

            // These functions have no physical inputs to worry about.

            return returnString;
        }

        public int GetParameterValue(int ParamNr, int ParamIndex)
        {
            int outputInt = 0;

            switch (ParamNr)
            {
                default:
                    break;
            }

            return outputInt;
        }

        public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
        {
            switch (ParamNr)
            {
                default:
                    break;
            }

            return true;
        }

        public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
        {
            bool returnBool = false;

            if (!m_IsThisFunctionInErrorState)
            {
                switch (VirtualOutputNumber)
                {
                    // There are no virtual outputs for this function!
                    default:
                        // Wrongfully addressed virtual output!
                        break;
                }
            }

            return returnBool;
        }

        public bool SetFunctionInput(uint InputNr, bool NewState)
        {
            switch (InputNr)
            {
                // These function have no function inputs!
                default:
                    // Every input number is rejected, because this function takes no logic inputs.
                    return false;
            }
        }

        /// <summary>
        /// This function returns general values relating to the current function.
        /// </summary>
        /// <param name="FunctionValue">not used by this function.</param>
        /// <returns>always returns 0.</returns>
        public int GetFunctionValues(uint FunctionValue)
        {
            return 0;
        }

        public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
        {
            switch (ParamNr)
            {
                default:
                    break;
            }

            return true;
        }

        public string GetParameterString(int ParamNr, int ParamIndex)
        {
            string outputString = "";

            switch (ParamNr)
            {
                default:
                    break;
            }

            return outputString;
        }

        #endregion

        #region Private types, functions and subs

        /// <summary>
        /// Skips the write when no output channel has been set.
        /// </summary>
        public void SetNewSyncState(bool ChannelState)
        {
            if (m_LightSyncOut != null)
            {
                m_LightSyncOut.SetNewChannelState(ChannelState);
            }
        }

        #endregion

    }
}
