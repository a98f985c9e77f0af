namespace DuplineBasicFunctions
{
    using System;
    using System;
    using DuplineInterfacesAndUtils;
    using DuplineChannels;
    using DuplineBusHandling;

    /// <summary>
    /// Steps a 16-slot scan counter and writes one bit of the current sync value to the shared
    /// output channel on each scan, so devices on the bus can line up their data exchange.
    /// </summary>
    public class DataLinkSyncFx : IDuplineFunction, IDataLinkProtocol
    {
        #region Private Fields

        private uint m_FunctionID = 0;

        private const string m_FunctionName = "DataLink Synchronize Function";
        private bool m_HaveIRunThisScan = false;    //Shows if the Functions main logic has been processed this scan time.        
        private DuplineBusHandler m_TheBusHandler = null;   //The Bus handler that handles subscription over the Update subscription and channel updates. 

        //Our syncing Channels:
        private DuplineOutputChannel m_DataLinkSyncOut = null;    //A global channel where all the Communication Elements must be output.
        /// <summary>
        /// Register number from 0 to 127. It wraps to 0 after 127, so it always fits in the low 7
        /// bits of the sync value.
        /// </summary>
        private ushort m_SyncRegValue = 0x0000;
        /// <summary>
        /// The 0x0080 bit is always set, so register 0 goes out as 128 and register 127 as 255.
        /// Only the low byte of the 16 bits ever carries ones.
        /// </summary>
        private ushort m_CurrentSyncValue = 0x0080;               //We use 128 as the 0 of the counter.
        private ushort m_SyncCount = 0;
        /// <summary>
        /// Bit masks from the most significant bit down. Scan slot N sends bit (15 - N) of the
        /// current sync value.
        /// </summary>
        private readonly static UInt16[] m_ScanArray = new UInt16[] { 
                        0x8000, 0x4000, 0x2000,
                        0x1000, 0x0800, 0x0400,
                        0x0200, 0x0100, 0x0080,
                        0x0040, 0x0020, 0x0010,
                        0x0008, 0x0004, 0x0002,
                        0x0001 };
        private bool m_GetNewDataValues = false;
        private bool m_SetNewDataValues = false;

        private bool m_CurrentOutputState = false;
        private bool m_IsThisFunctionInErrorState = false;

        #endregion

        #region Constructor
        public DataLinkSyncFx(ref DuplineBusHandler TheBusHandler)
        {
            if (TheBusHandler != null) {                                            //If we got an Bus handler, use it to get subscribing and 
                m_TheBusHandler = TheBusHandler;                                    //be able to set Error messages
            }

        }

        /// <summary>
        /// Sets the ID of this function.
        /// </summary>
        /// <param name="FunctionID">The function ID.</param>
        public void SetFunctionId(UInt32 FunctionID)
        {
            m_FunctionID = FunctionID;
        }
        #endregion

        #region Output Channel Setup
        /// <summary>
        /// If we have an Dataline Sync Channel, use it.
        /// </summary>
        /// <param name="OutChannel">The Global Dataline Sync Channel.</param>
        public void SetDataLinkOutChannel(ref DuplineOutputChannel OutChannel)
        {
            //Check and maintain that our Global Dataline Sync Channel is OK.
            if (OutChannel != null) {
                m_DataLinkSyncOut = OutChannel;
            }
        }
        #endregion
                

        #region DataLink Handling
        public void UpdateFunctionsEvent()
        {
            // Runs the main logic at most once per scan. The guard only clears when
            // ClearFunctionRunThisScan is called.
            if (m_HaveIRunThisScan == false && m_IsThisFunctionInErrorState == false) {
                FunctionMain();
            }
        }

        public void SubscribeToUpdateFxEvent()
        {
            if (m_TheBusHandler != null) {
                m_TheBusHandler.SubscribeToUpdateFxEvent(this);
            }

        }

        public void UnsubscribeUpdateFxEvent()
        {
            if (m_TheBusHandler != null) {
                m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
            }

        }

        public void FunctionMain()
        {
            try
            {
                // Set first so that a re-entrant call in the same scan is skipped, even if the
                // body throws.
                m_HaveIRunThisScan = true;

                //Section 1: Update Out data.
                //=================================
                if (m_SyncCount >= 16)
                {
                    m_SyncCount = 0;
                    // Example: register 127 wraps to 0, giving a sync value of 128 again.
                    if (m_SyncRegValue < 127)
                    {
                        m_SyncRegValue++;
                    }
                    else
                    {
                        m_SyncRegValue = 0;
                    }
                    // Tx is flagged only on the scan that starts a new frame. Every other scan
                    // clears it in the branch below.
                    m_SetNewDataValues = true;
                    m_CurrentSyncValue = (ushort)(128 + m_SyncRegValue);

                    // m_SyncCount was just reset to 0, so this sends the top bit, which is always
                    // 0 for values below 256.
                    if ((m_CurrentSyncValue & m_ScanArray[m_SyncCount]) == m_ScanArray[m_SyncCount]) {
                        m_CurrentOutputState = true;
                    }
                    else {
                        m_CurrentOutputState = false;
                    }

                }
                else
                {
                    m_SetNewDataValues = false;
                    // Example: with a sync value of 0x0085, slot 8 (mask 0x0080), slot 13 (mask
                    // 0x0004) and slot 15 (mask 0x0001) output true.
                    if ((m_CurrentSyncValue & m_ScanArray[m_SyncCount]) == m_ScanArray[m_SyncCount]) {
                        m_CurrentOutputState = true;
                    }
                    else {
                        m_CurrentOutputState = false;
                    }
                }

                //Section 2: Input and Reception
                if (m_SyncCount == 1)
                {
                    m_GetNewDataValues = true;
                }
                else
                {
                    m_GetNewDataValues = false;
                }

                //Section 3: Send the calculated state.
                SetNewSyncState(m_CurrentOutputState);

                //Section increment the scan count.
                m_SyncCount++;

            }
            catch
            {

            }
            
        }

        public void RunFunctionIfNotRunThisScan()
        {
            if (m_HaveIRunThisScan == false && m_IsThisFunctionInErrorState == false) {
                FunctionMain();
            }
        }
        public void ClearFunctionRunThisScan()
        {
            //Clear the check.
            m_HaveIRunThisScan = false;
        }


        /// <summary>
        /// Nothing. Only for Sync Task Function.
        /// </summary>
        public void EnableMasterOverride()
        {
        }

        /// <summary>
        /// Nothing. Only for Sync Task Function.
        /// </summary>
        /// <param name="MasterState">None</param>
        public void RunMasterOverrideFunction(UInt32 MasterState)
        {
        }

        /// <summary>
        /// Nothing. Only for Sync Task Function.
        /// </summary>
        public void DisableMasterOverride()
        {
        }
        #region DataLinkIFace

        /// <summary>
        /// Gets the Current Rx Register of the current Task.
        /// </summary>
        /// <returns>Current Task Rx Register.</returns>
        public UInt16 GetDataLinkCurrentRxRegister()
        {

            //Do some checking:
            if (m_SyncRegValue == 0)
            {
                // The Rx register is one behind the Tx register. At Tx 0 it wraps back to the last
                // register, 127.
                return 0x007F;          //127
            }
            else
            {
                return (UInt16)(m_SyncRegValue - 1);
            }

        }

        /// <summary>
        /// Will this function be asking to setup new data values based on scan location?
        /// </summary>
        /// <returns>true if is getting a new value.</returns>
        public bool GetNewDataLinkRxDataValues()
        {
            return m_GetNewDataValues;
        }

        /// <summary>
        /// Does this function will be outputting new data values?
        /// </summary>
        /// <returns>True if it will be outputting new values.</returns>
        public bool SetupNewTxRegisterValues()
        {
            return m_SetNewDataValues;
        }

        /// <summary>
        /// Gets the Current Tx Full Register of the current Task.
        /// </summary>
        /// <returns>Current Task Tx Full Register.</returns>
        public UInt16 GetDataLinkCurrentTxRegister()
        {
            return m_SyncRegValue;
        }
        #endregion
        #endregion

        #region GeneralConfigFunctions
        /// <summary>
        /// This function returns the name or type of the current function. Can be used to examine if the function is something specific or to
        /// show on the GUI.
        /// </summary>
        /// <returns>The string of the Function Type.</returns>
        public string GetFunctionName()
        {
            return string.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName);
        }

        /// <summary>
        /// This function returns the config parameter of the current active channel.
        /// </summary>
        /// <returns>The configuration text.</returns>
        public string GetFunctionConfig()
        {
            string ReturnedValue = "";

            try
            {
                ReturnedValue = GetFunctionName();
                // Only the low 4 bits of each register are shown below, so for example register 18
                // is displayed as 2.
                if (m_IsThisFunctionInErrorState == true)                       //Was the function disabled by the user or by an error ?
                {
                    ReturnedValue += "Function State: Error/Disabled \r\n";
                }
                else
                {
                    ReturnedValue += "OutPut Channel:";
                    ReturnedValue += "\r\n";
                    ReturnedValue += m_DataLinkSyncOut.GetChannelAddressAsString();
                    ReturnedValue += "\r\n";
                    ReturnedValue += "Current Tx Register:";

                    ReturnedValue += (GetDataLinkCurrentTxRegister() & 0x000F).ToString();
                    
                    ReturnedValue += "\r\n";

                    ReturnedValue += "Current Rx Register:";

                    ReturnedValue += (GetDataLinkCurrentRxRegister() & 0x000F).ToString();
                    
                    ReturnedValue += "\r\n";

                }
            }
            catch
            {
                m_IsThisFunctionInErrorState = true;
                ReturnedValue = GetFunctionName();
                ReturnedValue += "Function State: Error/Disabled \r\n";
            }


            return ReturnedValue;
        }

        public string GetFunctionStatusString()
        {
            string ReturnedValue = "";


            return ReturnedValue;

        }
        #endregion

        #region UnusedIfaces
        #region Parameters Unused Functions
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
        #endregion


        #region PrivateSupportLogic

        /// <summary>
        /// A missing output channel makes this a no-op, and the counter still advances.
        /// </summary>
        public void SetNewSyncState(bool ChannelState)
        {
            if (m_DataLinkSyncOut != null)
            {
                m_DataLinkSyncOut.SetNewChannelState(ChannelState);
            }
        }

        #endregion
    }
}
