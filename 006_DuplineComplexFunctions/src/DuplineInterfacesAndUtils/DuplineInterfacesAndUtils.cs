using DuplineChannels;
using DuplineBusHandling;

namespace DuplineInterfacesAndUtils
{
    /// <summary>
    /// Interface used to implement standard Duplin functions.
    /// This allows us to manage and treat each function equally and treat them like std objects
    /// </summary>
#if false // duplicate of IDuplineFunction in UtilityFunctions.cs, the copy the functions implement
    public interface IDuplineFunction
    {
        /// <summary>
        /// Sets the ID for the current function
        /// </summary>
        /// <param name="FunctionID">ID fromm SmartHouse. Not MBelt</param>
        void SetFunctionId(uint FunctionID);

        #region Add Input Channel Methods

        /// <summary>
        /// Each call adds one sensor; LongPressEnabled picks whether a long press or an off-to-on
        /// edge counts as a trigger, and InputInverted flips the result for that sensor.
        /// </summary>
        void AddInputChannel(ref DuplineInputChannel NewInput, bool LongPressEnabled, bool InputInverted);
        void AddFxAndOtherInput(uint FxAndOtherID, uint SubSignal, bool Inverted);

        #endregion

        #region Support methods for Updating functions per scan

        void UpdateFunctionsEvent();
        void SubscribeToUpdateFxEvent();
        void UnsubscribeUpdateFxEvent();

        #endregion

        #region Main alogortihm

        void FunctionMain();
       
        #endregion

        #region Support for Master Override Algorithm

        void RunFunctionIfNotRunThisScan();
        void ClearFunctionRunThisScan();
        void EnableMasterOverride();
        void RunMasterOverrideFunction(uint MasterState);
        void DisableMasterOverride();

        #endregion

        #region Debug Methods

        string GetFunctionName();
        string GetFunctionConfig();
        string GetFunctionStatusString();

        #endregion

        #region Function Parameter Handling

        int GetParameterValue(int ParamNr, int ParamIndex);
        bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue);
        bool GetFunctionVirtualOutput(uint VirtualOutputNumber);
        bool SetFunctionInput(uint InputNr, bool NewState);
        int GetFunctionValues(uint FunctionValue);
        bool SetParameterString(int ParamNr, int ParamIndex, string NewValue);
        string GetParameterString(int ParamNr, int ParamIndex);

        #endregion
    }
#endif

    /// <summary>
    /// Values are compared against what the channel retrieval methods return, so they must match
    /// those numbers exactly; note OnToOff is 3 and LongPress is 2, not in declaration order.
    /// </summary>
    public enum EnumDuplineSignalType : uint
    {
        Normal = 0,
        OffToOn = 1,
        OnToOff = 3,
        LongPress = 2
    }

    public class VirtualSignals
    {
        /// <summary>
        /// Key into the global function dictionary; the function with this id must exist there or
        /// lookups by it will throw.
        /// </summary>
        public uint FxId;
        public uint SubOutput;
        public bool Inverted;
        /// <summary>
        /// Edge latch: set false after a trigger is taken so a held signal is not counted again
        /// until it drops.
        /// </summary>
        public bool AcceptNewInput;
    }
}
