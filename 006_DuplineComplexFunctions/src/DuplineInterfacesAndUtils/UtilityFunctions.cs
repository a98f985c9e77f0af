/*
 * Contracts shared by Dupline function objects. A flag-change event uses the delegate above. Each
 * function has scan-control calls, integer and string parameter access, numbered inputs, outputs
 * and values, master override, and name, config and status strings. Two uint enums encode channel
 * press state and unit output state, and a data-link interface exposes current Rx/Tx registers.
 */
using System;
using DuplineBusHandling;
using DuplineChannels;

namespace DuplineInterfacesAndUtils
{
    public delegate void FunctionFlagChangedHandler(FxFlagEventArgs Args);

    public interface IFunctionEventInterface
    {
        /// <summary>
        /// Listeners must match FunctionFlagChangedHandler, which receives FxFlagEventArgs.
        /// </summary>
        event FunctionFlagChangedHandler m_FxChangedEvent;
        void RaiseFxChangedEvent(UInt32 SubSignal, bool NewState);
        void SubscribeToFxFlagEvents();
        void UnsubscribeFromFxFlagEvents();
    }

    public interface IDataLinkProtocol
    {
        System.UInt16 GetDataLinkCurrentRxRegister();
        bool GetNewDataLinkRxDataValues();
        bool SetupNewTxRegisterValues();
        System.UInt16 GetDataLinkCurrentTxRegister();
    }

    public interface IDuplineFunction
    {
        void UpdateFunctionsEvent();
        void SubscribeToUpdateFxEvent();
        void UnsubscribeUpdateFxEvent();

        // Function Handling
        void FunctionMain();
        void RunFunctionIfNotRunThisScan();
        void ClearFunctionRunThisScan();
        
        // Api protocol functions
        int GetParameterValue(int ParamNr, int ParamIndex);
        /// <summary>
        /// Parameters are addressed by a signed ParamNr and ParamIndex pair, while inputs, virtual
        /// outputs and values below use unsigned numbers.
        /// </summary>
        bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue);
        bool SetFunctionInput(uint InputNr, bool NewState);
        bool GetFunctionVirtualOutput(uint VirtualOutputNumber);
        int GetFunctionValues(uint FunctionValue);

        //// Handle string parameters, such as password, name...
        bool SetParameterString(int ParamNr, int ParamIndex, string NewValue);
        /// <summary>
        /// String access uses the same ParamNr and ParamIndex addressing as the integer form.
        /// </summary>
        string GetParameterString(int ParamNr, int ParamIndex);


        // Handle Master State
        void EnableMasterOverride();
        void RunMasterOverrideFunction(uint MasterState);
        void DisableMasterOverride();

        string GetFunctionName();
        string GetFunctionConfig();
        string GetFunctionStatusString();
    }

    public enum SignalState : uint
    {
        CHANNEL_NOT_ACTIVE = 0,
        CHANNEL_SHORT_PRESS_ACTIVE = 1,
        /// <summary>
        /// Press states are 0 (none), 1 (short) and 2 (long), matching the ShortPress and LongPress
        /// delegates.
        /// </summary>
        CHANNEL_LONG_PRESS_ACTIVE = 2,
    }

    public enum UnitState : uint
    {
        STATE_OFF = 0,
        STATE_ON = 1,
        /// <summary>
        /// The third value, 2, lets a caller request neither on nor off.
        /// </summary>
        STATE_NO_CHANGE = 2
    }

    public interface IAnalinkInterface
    {
        String GetNewAnalinkChannelValueString();
    }
}
