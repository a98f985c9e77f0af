/*
 * Wraps a native GPIO driver library through P/Invoke. Creating an instance initializes the
 * driver, static methods set up pins and set or read their levels, and CloseGPIODriver shuts the
 * driver down. Callers name a pin by port letter and pin within the port, and ResolvePinNumber
 * maps that pair to the driver's single pin number.
 */
using System;
using System.Runtime.InteropServices;

namespace GPIO_Support
{
    public class HandleGPIO
    {

        // define values
        const char IO_DEFAULT = '\0';
        /// <summary>
        /// The attribute values are single bits that can be combined with OR, while the pin types
        /// are separate codes from 1 to 4.
        /// </summary>
        const char IO_PULLUP = (char)0x1;
        const char IO_DEGLITCH = (char)0x2;
        const char IO_OPENDRAIN = (char)0x4;
        const char IO_TYPE_PERIPHERAL_A = (char)0x1;
        const char IO_TYPE_PERIPHERAL_B = (char)0x2;
        const char IO_TYPE_INPUT = (char)0x3;
        const char IO_TYPE_OUTPUT = (char)0x4;

        const UInt32 DEFAULT_LOW = (UInt32)0;
        const UInt32 DEFAULT_HIGH = (UInt32)1;
        const char PIN_TO_LOW = (char)0;
        const char PIN_TO_HIGH = (char)1;

        /// <summary>
        /// With the default ANSI marshaling, each char is passed to the native side as one byte and
        /// each string as an ANSI string.
        /// </summary>
        [DllImport("GPIOInterface.dll", EntryPoint = "GPIOInitialize")]
        public static extern bool GPIOInitialize();

        [DllImport("GPIOInterface.dll", EntryPoint = "GPIOClose")]
        public static extern void GPIOClose();
        
        [DllImport("GPIOInterface.dll", EntryPoint = "SetupPin")]
        public static extern bool SetupPin(string pName, UInt32 PinNumber, UInt32 OutDefault, char Attributes, char PinType);

        [DllImport("GPIOInterface.dll", EntryPoint = "SetValue")]
        public static extern bool SetValue(UInt32 PinNumber, char Value);

        [DllImport("GPIOInterface.dll", EntryPoint = "GetValue")]
        public static extern bool GetValue(UInt32 PinNumber, ref char pValue);

        //
        // Resolve Port / PortPart to PinNumber
        //
        private static UInt32 ResolvePinNumber(char Port, UInt32 PortPin)
        {
            UInt32 PinNumber;

            // Each port takes a block of 32 numbers. For example, port C pin 5 resolves to 64 + 5
            // = 69.
            if (Port == 'A')
            {
                PinNumber = PortPin;
            }
            else if (Port == 'B')
            {
                PinNumber = (32 + PortPin);
            }
            else if (Port == 'C')
            {
                PinNumber = (64 + PortPin);
            }
            else if (Port == 'D')
            {
                PinNumber = (96 + PortPin);
            }
            else if (Port == 'E')
            {
                PinNumber = (128 + PortPin);
            }
            else
            {
                // Any other letter resolves to 0, the same number as port A pin 0.
                PinNumber = 0;
            }

            return PinNumber;
        }

        //------------------------------------------------------

        public HandleGPIO()
        {
            if (GPIOInitialize())
            {
                ;
            }
            else
            {
                ;
            }
        }

        //---------------------------------------------------------

        public static void CloseGPIODriver()
        {
            GPIOClose();
        }

        //---------------------------------------------------------

        public static bool SetupPhysicalPin(string PinName, char Port, UInt32 PinNumber, UInt32 OutDefault, char IO_Attributes, char PinType)
        {
            // Returns the driver's own result for the resolved pin number.
            if (SetupPin(PinName, ResolvePinNumber(Port, PinNumber), OutDefault, IO_Attributes, PinType))
            {
                return true;
            }

            return false;
        }

        //---------------------------------------------------------

        public static bool SetGpioPinHigh(char Port, UInt32 PortPin)
        {
            return SetValue(ResolvePinNumber(Port, PortPin), PIN_TO_HIGH);
        }

        //---------------------------------------------------------

        public static bool SetGpioPinLow(char Port, UInt32 PortPin)
        {
            return SetValue(ResolvePinNumber(Port, PortPin), PIN_TO_LOW);
        }

        //---------------------------------------------------------

        public static UInt32 GetPinState(char Port, UInt32 PortPin)
        {
            // Preset to 2. A failed read, or a value other than 0 or 1, reports 2, while 0 and 1
            // are returned as the pin level.
            char pValue = (char)2;

            if (GetValue(ResolvePinNumber(Port, PortPin), ref pValue))
            {
                if (pValue == (char)0x00)
                {
                    return (UInt32)0x00;
                }
                else if (pValue == (char)0x01)
                {
                    return (UInt32)0x01;
                }
                else
                {
                    return (UInt32)0x02;
                }
            }
            else
            {
                return (UInt32)0x02;
            }
        }
    }
}
