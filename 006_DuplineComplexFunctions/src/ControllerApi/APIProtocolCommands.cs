/*
 * Int-backed API command codes in three spaced groups: 1–4 for connection and config files, 20–24
 * for function values, 50–51 for strings.
 */
namespace ControllerApi
{
    public enum APIProtocolCommands:int
    {
        CloseConnection = 1, 
        GetCtrlSystemTime = 2,
        UploadConfigFile = 3,
        DownloadConfigFiles = 4,
        GetParamValue = 20,
        SetParamValue = 21,
        GetFunctionVirtualOutput = 22,
        SetFunctionInput = 23,
        GetFunctionValues = 24,
        SetParamString = 50,
        GetParamString = 51,

    }
}
