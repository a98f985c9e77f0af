/*
 * Two plain value structs: range, scaling and unit of a function, or a sensor type, each with a
 * ValidData flag.
 */
namespace ChangeToolSccFile
{

    public struct FunctionInformation
    {
        public bool ValidData;
        public int Range_Max;
        public int Range_Min;
        public int Scaling;
        public string Unit;
    }

    public struct FunctionInformationSensorType
    {
        public bool ValidData;
        public int SensorType;
    }
}
