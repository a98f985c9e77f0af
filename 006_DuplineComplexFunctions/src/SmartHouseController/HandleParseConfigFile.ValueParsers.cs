using System;
using System.Collections.Generic;

namespace SmartHouseController
{
    partial class HandleParseConfigFile
    {
        private static string m_RecordLogFilePath = @"\NandFlash\SmartHouse\LogFiles\RecordLog.txt";

        public static string m_ConfigFilePath = "";
        public static List<string> m_ConfLines = new List<string>();
        private static int m_LineIndex = 0;

        /// <summary>
        /// Reads lines after the current index until ConstantLightFunctionEnd, builds one
        /// constant-light function and registers it under its function id.
        /// </summary>
        private static bool Parse_ConstantLightFunction()
        {
            bool ret_val_b = true;
            try
            {
                // Instatiate temp variables outside of loops for speed in embedded system.
                UInt32 TempOutFxId = 0;
                UInt32 TempOutSubSignal = 0;
                UInt32 TFxId = 0;
                DuplineComplexFunctions.ConstantLightFunction Tempfunc = new DuplineComplexFunctions.ConstantLightFunction(
                    ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress TempDupAddress = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TempInChannel = new DuplineChannels.DuplineInputChannel(
                    ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAddress);
                DuplineChannels.DuplineOutputChannel TempOutChannel = new DuplineChannels.DuplineOutputChannel(
                    ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAddress);
                bool LongPressEnabled = false;
                bool Inverted = false;
                bool AnalinkFunction = false;
                int m_RealTimeFxId = -1;

                // Move one line down in the config file.
                m_LineIndex += 1;
                // Save local variable for speed in embedded system.
                string ConfLine = m_ConfLines[m_LineIndex];
                // Lines that match no block header are skipped, so unknown settings inside the
                // function are ignored.
                while (ConfLine != ConstantLightFunctionEnd)
                {
                    if (ConfLine.StartsWith(FunctionId)) // Found funcionID string.
                    {
                        TFxId = Parse_Any_Number_To_Uint32(ConfLine);
                        Tempfunc.SetFunctionId(TFxId);
                    }
                    else if (ConfLine.StartsWith(Inputs)) // Found Inputs routine.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != InputsEnd)
                        {
                            // Check if it is a Dupline input or an other function virtual input.
                            if (Parse_Char_To_Number(ConfLine[0]) == 0) // Dupline type of input.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                // The indexer throws if the address was not registered beforehand,
                                // which aborts the whole function parse.
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.AddInputChannel(ref TempInChannel, LongPressEnabled, Inverted);
                            }
                            else // Virtual type of input.
                            {
                                Parse_Any_Virt_Signal(ConfLine, out TempOutFxId, out TempOutSubSignal, out Inverted);
                                Tempfunc.AddFxAndOtherInput(TempOutFxId, TempOutSubSignal, Inverted);
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(DimOutStatus)) // Found Dim out Status routine.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != DimOutStatusEnd)
                        {
                            // Check if it is a Dupline input or an other function virtual input.
                            if (Parse_Char_To_Number(ConfLine[0]) == 0) // Dupline type of input.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.AddDimOutStatusChannel(ref TempInChannel, LongPressEnabled, Inverted);
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(DisableAutomatic)) // Found disable automatic routine.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != DisableAutomaticEnd)
                        {
                            // Check if it is a Dupline input or an other function virtual input.
                            if (Parse_Char_To_Number(ConfLine[0]) == 0) // Dupline type of input.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.AddDisableAutoInputChannel(ref TempInChannel, LongPressEnabled, Inverted);
                            }
                            else // Virtual type of input.
                            {
                                Parse_Any_Virt_Signal(ConfLine, out TempOutFxId, out TempOutSubSignal, out Inverted);
                                Tempfunc.AddFxDisableInput(TempOutFxId, TempOutSubSignal, Inverted);
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(LuxMeterInput)) // Found lux meter input routine.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != LuxMeterInputEnd)
                        {
                            if (ConfLine.StartsWith(LuxOnLevel))
                            {
                                // The lux level is cut to a byte, so a value of 300 becomes 44.
                                Tempfunc.SetLuxOnLevel((byte)Parse_Any_Number_To_Uint32(ConfLine));
                            }
                            else if (ConfLine.StartsWith(LuxOffLevel))
                            {
                                Tempfunc.SetLuxOffLevel((byte)Parse_Any_Number_To_Uint32(ConfLine));
                            }
                            else if (Parse_Char_To_Number(ConfLine[0]) == 0) // Dupline type of input.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.AddLuxChannel(ref TempInChannel);

                            }
                            else
                            {
                                //do nothing.
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                        // Set so that this function becomes an analink function and gets all the lux values.
                        AnalinkFunction = true;
                    }
                    else if (ConfLine.StartsWith(PirInputs)) // Found PirInputs routine in config file.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != PirInputsEnd)
                        {
                            if (ConfLine.StartsWith(PirDelay))
                            {
                                Tempfunc.SetPirOffTime(Parse_Any_Number_To_Uint32(ConfLine));
                            }
                            else if (ConfLine.StartsWith(OnByPir))
                            {
                                // Only the exact value 1 enables switching on by PIR; any other or
                                // unparsable value disables it.
                                if (Parse_Any_Number_To_Uint32(ConfLine) == 1)
                                {
                                    Tempfunc.SetTurnOnByPir(true);
                                }
                                else
                                {
                                    Tempfunc.SetTurnOnByPir(false);
                                }
                            }
                            else if (Parse_Char_To_Number(ConfLine[0]) == 0) // Dupline type of input.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.AddPirChannel(ref TempInChannel, Inverted);
                            }
                            else
                            {
                                //do nothing.
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(WatchFunctionsIn)) // Found a watch functions routine in config.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != WatchFunctionsInEnd)
                        {
                            // Only lines starting with '1' count as watched functions. The first
                            // watched function id is kept for the real-time flag on dim channels.
                            if (Parse_Char_To_Number(ConfLine[0]) == 1) // 1 indicates virtual input routine.
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Any_Virt_Signal(ConfLine, out TempOutFxId, out TempOutSubSignal, out Inverted);
                                // Only the first watched function is recorded. A later one does
                                // not replace it.
                                if (m_RealTimeFxId == -1)
                                {
                                    m_RealTimeFxId = (int)TempOutFxId;
                                }
                                Tempfunc.AddWatchFunction(TempOutFxId, TempOutSubSignal, Inverted);
                            }
                            else
                            {
                                //do nothing.
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(DimControl)) // Found Dim Up/Down routine funciton.
                    {
                        // Move one line down in the config file.
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != DimControlEnd)
                        {
                            if (Parse_Char_To_Number(ConfLine[0]) == 0)
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                // The output channel is shared through the global dictionary, so
                                // inversion set here applies to all users of that channel.
                                if (Inverted)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                TempOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAddress.GetAddressAsNumber()];
                                // Check so that this dim up/down channel not is used for dim level changing.
                                if (!(m_RealTimeFxId == -1))
                                {
                                    TempOutChannel.RealTimeEnabledOnThisChannel = true;
                                    // The cast is valid because m_RealTimeFxId is not -1 here. It
                                    // holds a uint that was cast to int.
                                    TempOutChannel.RealTimeUsedByFxId = (uint)m_RealTimeFxId;
                                }
                                Tempfunc.AddDimUpDownChannel(ref TempOutChannel);
                            }
                            else
                            {

                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(ConstLuxIn))
                    {
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != ConstLuxInEnd)
                        {
                            if (Parse_Char_To_Number(ConfLine[0]) == 0)
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.SetConstLuxInChannel(ref TempInChannel);
                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }
                    }
                    else if (ConfLine.StartsWith(ConstLuxOut))
                    {
                        ConfLine = m_ConfLines[m_LineIndex += 1];
                        while (ConfLine != ConstLuxOutEnd)
                        {
                            if (Parse_Char_To_Number(ConfLine[0]) == 0)
                            {
                                // Parse out the values for one input from the config file.
                                Parse_Dupline_Input(ConfLine, out TempDupAddress, out LongPressEnabled, out Inverted);
                                TempOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAddress.GetAddressAsNumber()];
                                Tempfunc.SetConstLuxOutChannel(ref TempOutChannel);
                            }
                            else
                            {

                            }
                            // Move one line down in the config file.
                            ConfLine = m_ConfLines[m_LineIndex += 1];
                        }

                    }
                    else
                    {
                        // Do nothing. Wait until correct string becomes found.
                    }
                    // Move one line down in the config file.
                    ConfLine = m_ConfLines[m_LineIndex += 1];
                }
                // Add this done function to the global list of functions.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TFxId, Tempfunc);
                // Check if this function need Analink,
                if (AnalinkFunction)
                {
                    GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(TFxId);
                }
            }
            catch
            {
                ret_val_b = false;
            }
            return ret_val_b;
        }
        private static bool Parse_DataLogSetup()
        {
            bool ret_val_b = true;

            return ret_val_b;
        }

        private static bool Parse_UnknownFunction()
        {
            bool ret_val_b = true;

            return ret_val_b;
        }

        /// <summary>
        /// Maps one uppercase hex digit to 0 through 15. Lowercase and any other character give 0,
        /// which is the same result as '0'.
        /// </summary>
        static private int Parse_Char_To_Number(char CharToParse)
        {
            int retvalue = 0;
            try
            {
                switch (CharToParse)
                {

                    case '0':
                        retvalue = 0;
                        break;
                    case '1':
                        retvalue = 1;
                        break;
                    case '2':
                        retvalue = 2;
                        break;
                    case '3':
                        retvalue = 3;
                        break;
                    case '4':
                        retvalue = 4;
                        break;
                    case '5':
                        retvalue = 5;
                        break;
                    case '6':
                        retvalue = 6;
                        break;
                    case '7':
                        retvalue = 7;
                        break;
                    case '8':
                        retvalue = 8;
                        break;
                    case '9':
                        retvalue = 9;
                        break;
                    case 'A':
                        retvalue = 10;
                        break;
                    case 'B':
                        retvalue = 11;
                        break;
                    case 'C':
                        retvalue = 12;
                        break;
                    case 'D':
                        retvalue = 13;
                        break;
                    case 'E':
                        retvalue = 14;
                        break;
                    case 'F':
                        retvalue = 15;
                        break;
                    default:
                        retvalue = 0;
                        break;
                }
            }
            catch
            {
                retvalue = 0;
            }
            return retvalue;
        }

        /// <summary>
        /// Returns the decimal number after the first '='. A missing '=', an extra '=', an empty
        /// value or a value out of range all give 0.
        /// </summary>
        static private UInt32 Parse_Any_Number_To_Uint32(string DigitLineToParse)
        {
            UInt32 returnvalue;
            char[] delimiter = { '=' };
            try
            {
                string[] words = DigitLineToParse.Split(delimiter);
                // With more than one '=', only the text between the first and second '=' is read.
                returnvalue = Convert.ToUInt32(words[1], 10);
            }
            catch
            {
                returnvalue = 0;
            }
            return returnvalue;
        }

        /// <summary>
        /// Same format as the unsigned version. Errors, including values outside the Int32 range,
        /// give 0.
        /// </summary>
        static private Int32 Parse_Any_Number_To_Int32(string DigitLineToParse)
        {
            Int32 returnvalue;
            char[] delimiter = { '=' };
            try
            {
                string[] words = DigitLineToParse.Split(delimiter);
                returnvalue = Convert.ToInt32(words[1], 10);
            }
            catch
            {
                returnvalue = 0;
            }
            return returnvalue;
        }

        /// <summary>
        /// Parses one bus input line "type,invert,bus,group,channel,longpress" split on commas; a
        /// first field other than "0" gives address 0,0,0 with both flags false.
        /// </summary>
        static private void Parse_Dupline_Input(string DigitLineToParse, out DuplineChannels.DupChannelAddress InputAddress, out bool LongPressEnabled, out bool InvertInput)
        {
            DuplineChannels.DupChannelAddress TempAddress;
            try
            {
                TempAddress = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TestInput =
                    new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempAddress);
                UInt16 TempLongPressTime;
                byte TempValue;
                bool ErrorOnChannel = false;
                char[] delimiter = { ','};
                string[] words = DigitLineToParse.Split(delimiter);
                if (words[0] == "0") // Signal input.
                {
                    // Invert this input or not.
                    if (words[1] == "1")
                    {
                        InvertInput = true;
                    }
                    else if (words[1] == "0")
                    {
                        InvertInput = false;
                    }
                    else
                    {
                        // Value have to be set due to incorrect setup in config file.
                        ErrorOnChannel = true;
                        InvertInput = false;
                    }

                    // Bus Number is parsed.
                    TempValue = Convert.ToByte(words[2], 10);
                    if (TempValue <= 3) // BusNumber should not higher than 3.
                    {
                        TempAddress.BusNumber = TempValue;
                    }
                    else
                    {
                        ErrorOnChannel = true;
                    }

                    // Parse out the Group number from string.
                    TempValue = Convert.ToByte(words[3], 10);
                    if (TempValue <= 15) // Group Number should not be higher than 15.
                    {
                        TempAddress.Group = TempValue;
                    }
                    else
                    {
                        ErrorOnChannel = true;
                    }

                    // Parse out the BusAddress number from the string.
                    TempValue = Convert.ToByte(words[4], 10);
                    if (TempValue <= 7) // Bus Address Number should not be higher than 7.
                    {
                        TempAddress.Channel = TempValue;
                    }
                    else
                    {
                        ErrorOnChannel = true;
                    }

                    // Calculate the address for the TempInput by combining the BusNumber, GroupNumber and BusAddress number into one value.
                    if (!ErrorOnChannel)
                    {
                        // The combined address number is only computed when all three parts are in
                        // range; otherwise the reset to 0,0,0 below applies.
                        TempAddress.SetAddressAsNumber();
                    }

                    // Get the longpress information and save it in the right list.
                    if (words[5] != "0") // 0 corresponds to false, and other values corresponds to enabled longpress.
                    {
                        LongPressEnabled = true;
                        TempLongPressTime = Convert.ToUInt16(words[5], 10);
                        // A time above 10 is flagged as an error. LongPressEnabled is then reset
                        // to false below, but the out value only, not the dictionary entry.
                        if (TempLongPressTime <= 10) // Longpress is max 10 seconds.
                        {
                            // Long press is stored on the shared input channel in the global
                            // dictionary, so every function using this address sees the same
                            // long-press setting.
                            GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAddress.GetAddressAsNumber()].LongPressEnabled = true;
                            // The count is in bus scans, seconds times scans per second. For
                            // example 3 seconds at 10 scans per second gives a count of 30.
                            GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempAddress.GetAddressAsNumber()].LongPressCount = (UInt16)(TempLongPressTime * GlobalApplicationConfigClass.GetNumberOfDupScansForOneSecond());
                        }
                        else
                        {
                            ErrorOnChannel = true;
                        }
                    }
                    else
                    {
                        LongPressEnabled = false;
                    }

                }
                else
                {
                    TempAddress.BusNumber = 0;
                    TempAddress.Group = 0;
                    TempAddress.Channel = 0;
                    InputAddress = TempAddress;
                    LongPressEnabled = false;
                    InvertInput = false;
                }

                // This reset overrides any partly parsed bus, group or channel, so a bad line
                // never yields a mixed address.
                if (ErrorOnChannel)
                {
                    TempAddress.BusNumber = 0;
                    TempAddress.Group = 0;
                    TempAddress.Channel = 0;
                    InputAddress = TempAddress;
                    LongPressEnabled = false;
                    InvertInput = false;
                }
                InputAddress = TempAddress;

            }
            catch
            {
                TempAddress = new DuplineChannels.DupChannelAddress(0, 0, 0);
                InputAddress = TempAddress;
                LongPressEnabled = false;
                InvertInput = false;
            }
        }

        /// <summary>
        /// Parses a virtual signal line "type,fxid,invert[,subsignal]". Any other field count or a
        /// non-numeric field gives fxid 0, subsignal 0, not inverted.
        /// </summary>
        static private void Parse_Any_Virt_Signal(string VirtLineToParse, out UInt32 FxId, out UInt32 SubSignal, out bool Inverted)
        {
            try
            {
                // Save local for speed in embedded system.
                string LocalString = VirtLineToParse;
                string[] TempSplitString;
                char[] delimiter = { ','};
                TempSplitString = LocalString.Split(delimiter);
                if (TempSplitString.Length == 4)
                {
                    // Function id is parsed.
                    FxId = Convert.ToUInt32(TempSplitString[1]);
                    // Invert this input or not.
                    if (Convert.ToUInt32(TempSplitString[2]) == 1)
                    {
                        Inverted = true;
                    }
                    else
                    {
                        Inverted = false;
                    }
                    // Get sub signal string and parse it to an uint.
                    SubSignal = Convert.ToUInt32(TempSplitString[3]);
                }
                else if (TempSplitString.Length == 3)
                {
                    // Function id is parsed.
                    FxId = Convert.ToUInt32(TempSplitString[1]);
                    // Invert this input or not.
                    if (Convert.ToUInt32(TempSplitString[2]) == 1)
                    {
                        Inverted = true;
                    }
                    else
                    {
                        Inverted = false;
                    }
                    // Set this to 0 becaue if splitstring.length == 3 then this signal is to a switch type of input, no sub signal.
                    SubSignal = 0;
                }
                else
                {
                    FxId = 0;
                    Inverted = false;
                    SubSignal = 0;
                }

            }
            catch
            {
                FxId = 0;
                Inverted = false;
                SubSignal = 0;
            }
        }



        /// <summary>
        /// Expects "hour,minute,dow". i stays 0 while digits are removed from the front, so each
        /// loop always reads the current first character.
        /// </summary>
        static void ParseAnyKindOfTime(string CurrStr, out byte TempDOW, out UInt16 TempHour, out UInt16 TempMin)
        {
            try
            {
                // The leading "=" lets Parse_Any_Number_To_Uint32 be reused on the collected
                // digits. For example "7,30,2" gives hour 7, minute 30, day of week 2.
                string tempstr = "=";
                int i = 0;
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                TempHour = (UInt16)Parse_Any_Number_To_Uint32(tempstr);

                tempstr = "=";
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                TempMin = (UInt16)Parse_Any_Number_To_Uint32(tempstr);
                tempstr = "=";
                // The rest after the second comma is read whole. Further commas in it make the
                // number invalid, so the day of week becomes 0.
                while (i != CurrStr.Length)
                {
                    tempstr += CurrStr[i];
                    i++;
                }
                TempDOW = (byte)Parse_Any_Number_To_Uint32(tempstr);
            }
            catch
            {
                TempDOW = 0;
                TempHour = 0;
                TempMin = 0;
            }
        }
        /// <summary>
        /// Expects "onMonth,onDay,offMonth,offDay". Fewer than three commas throws and all four
        /// outputs become 0; values above 255 wrap when cast to byte.
        /// </summary>
        static void ParseAnyKindOfDate(string CurrStr, out byte TempOnMonth, out byte TempOnDay, out byte TempOffMonth, out byte TempOffDay)
        {
            try
            {
                string tempstr = "=";
                int i = 0;
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                TempOnMonth = (byte)Parse_Any_Number_To_Uint32(tempstr);
                tempstr = "=";
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                TempOnDay = (byte)Parse_Any_Number_To_Uint32(tempstr);
                tempstr = "=";
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                TempOffMonth = (byte)Parse_Any_Number_To_Uint32(tempstr);
                tempstr = "=";
                while (i != CurrStr.Length)
                {
                    tempstr += CurrStr[i];
                    i++;
                }
                TempOffDay = (byte)Parse_Any_Number_To_Uint32(tempstr);
            }
            catch
            {
                TempOnMonth = 0;
                TempOnDay = 0;
                TempOffMonth = 0;
                TempOffDay = 0;
            }
        }

        /// <summary>
        /// Consumes digits and the comma from the caller's string through ref. For example "12,5"
        /// returns 12 and leaves "5". With no comma it returns 0, and the caller's string is left
        /// with its front characters removed.
        /// </summary>
        static private UInt32 Parse_Number_Until_Comma(ref string CurrStr)
        {
            try
            {
                string tempstr = "=";
                int i = 0;
                while (CurrStr[i] != ',')
                {
                    tempstr += CurrStr[i];
                    CurrStr = CurrStr.Remove(i, 1);
                }
                CurrStr = CurrStr.Remove(i, 1);				// Remove the ','
                return Parse_Any_Number_To_Uint32(tempstr);

            }
            catch
            {
                return 0;
            }
        }
    }
}
