/*
 * Touch-screen command codes. Codes 20, 21, 23 and 24 share values and names with
 * APIProtocolCommands, but SetSysTime uses 150 instead of 3.
 */
using EthernetSupport;

namespace TouschScreenConnectionHandling
{
    public enum TsProtocolCommands
    {
        Close = 1,
        GetSysTime = 2,
        SetSysTime = 150,
 
        GetTsAliveData              = 10,
        GetConfigDir                  = 15,
        GetTpFile                       =16,
        GetParamValue               = 20,
        SetParamValue               = 21,
        GetFunctionState           = 22,
        SetFunctionInput          = 23,
        GetFunctionValues         = 24,
        /// <summary>
        /// The multiple-value commands are declared out of order: 101 comes before 100.
        /// </summary>
        SetMultipleFunctionValues  = 101,
        GetMultipleFunctionValues = 100,
    }
}
