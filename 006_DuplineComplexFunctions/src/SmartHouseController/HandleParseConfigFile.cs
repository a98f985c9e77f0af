/*
 * Reads sections of a line-based configuration held in m_ConfLines into global application state
 * and into function objects. Each method starts with m_LineIndex on a section's start tag. It
 * steps forward one line at a time until the section's end tag, and on success leaves m_LineIndex
 * on that end tag. In most sections lines are "tag=value" pairs matched by prefix, and lines that
 * match no tag are skipped. The light and car heating sections each build a function object, link
 * it to Dupline channels taken from the global input and output dictionaries, and register it
 * under its function id. Any exception, including reading past the last line when an end tag is
 * absent, is caught and reported as a false return.
 */
using System.Collections.Generic;
using System;
using System.IO;

using DuplineChannels;


namespace SmartHouseController
{
    partial class HandleParseConfigFile
    {
        /// <summary>
        /// Writes each recognised global setting straight into GlobalApplicationConfigClass. A
        /// value that fails to convert ends the section with false, and values stored from earlier
        /// lines stay in place.
        /// </summary>
        private static bool Parse_GlobalConfigArea()
        {
            bool returnValue = true;
            try
            {
                // Reset first so that a section without a ConfigDescription line leaves this
                // default rather than a description from an earlier load.
                GlobalApplicationConfigClass.main_CurrentConfigDescription = "SmartHouse: No Config";
                string[] tempStrArr;
                // m_LineIndex enters on the start tag, so one step puts it on the first content
                // line.
                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                // Whole lines are compared, so the end tag must match exactly, with no extra
                // spaces.
                while (tempStr != GlobalConfigAreaEnd)
                {
                    // Tags are matched with StartsWith, so a line is handled by the first tag in
                    // the chain that it begins with.
                    if (tempStr.StartsWith(PrivateLabelVersion))
                    {
                        // Index [1] is the text between the first and second '='. A line with no
                        // '=' throws, which fails the whole section.
                        tempStrArr = tempStr.Split('=');
                        // Convert.ToByte throws for text that is not a decimal number from 0 to
                        // 255, and the catch below turns that into a failed section.
                        GlobalApplicationConfigClass.main_PrivateLabelVersion = Convert.ToByte(tempStrArr[1], 10);
                        // Values 0 to 9 are kept, and anything larger is stored as 0: for example
                        // 12 becomes 0.
                        if (GlobalApplicationConfigClass.main_PrivateLabelVersion > 9)
                        {
                            GlobalApplicationConfigClass.main_PrivateLabelVersion = 0;
                        }
                    }
                    else if (tempStr.StartsWith(NumberOfBusses))
                    {
                        tempStrArr = tempStr.Split('=');
                        GlobalApplicationConfigClass.NumberOfBusses = Convert.ToByte(tempStrArr[1], 10);
                        // The file value counts from zero and is stored plus one, so 0 becomes 1
                        // and 3 becomes 4. Anything above 3, such as 5, is replaced by 1.
                        if ((GlobalApplicationConfigClass.NumberOfBusses >= 0) && (GlobalApplicationConfigClass.NumberOfBusses <= 3))
                        {
                            GlobalApplicationConfigClass.NumberOfBusses++;
                        }
                        else
                        {
                            GlobalApplicationConfigClass.NumberOfBusses = 1;
                        }
                    }
                    else if (tempStr.StartsWith(NumberOfChannels))
                    {
                        tempStrArr = tempStr.Split('=');
                        GlobalApplicationConfigClass.NumberOfChannels = Convert.ToByte(tempStrArr[1], 10);
                        // The channel count must be a multiple of eight no larger than 128. 64 is
                        // kept, while 100 (remainder 4) and 136 both become 128. Zero passes both
                        // tests and is kept.
                        if (((GlobalApplicationConfigClass.NumberOfChannels % 8) != 0) || (GlobalApplicationConfigClass.NumberOfChannels > 128))
                        {
                            GlobalApplicationConfigClass.NumberOfChannels = 128;
                        }
                        // Called after the clamp, so the scan setting is derived from the final
                        // count. It runs again each time the tag appears.
                        GlobalApplicationConfigClass.SetNumberOfDupScansForOneSecond(GlobalApplicationConfigClass.NumberOfChannels);
                    }
                    else if (tempStr.StartsWith(DaylightSave))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Only the exact text "1" enables it; "0", "true" or an empty value
                        // disable it.
                        if (tempStrArr[1] == "1")
                        {
                            GlobalApplicationConfigClass.main_DayLightSaveEnabled = true;
                        }
                        else
                        {
                            GlobalApplicationConfigClass.main_DayLightSaveEnabled = false;
                        }
                    }
                    else if (tempStr.StartsWith(ConfigDescription))
                    {
                        tempStrArr = tempStr.Split('=');
                        // The stored description is the fixed prefix plus the value, so "Kitchen"
                        // gives "SmartHouse: Kitchen". Any text after a second '=' is lost.
                        GlobalApplicationConfigClass.main_CurrentConfigDescription = "SmartHouse: ";
                        GlobalApplicationConfigClass.main_CurrentConfigDescription += tempStrArr[1];
                        // The description is also written to a file on flash storage, replacing
                        // that file's previous content. If opening or writing the file throws, the
                        // section fails, although the description is already stored.
                        System.IO.StreamWriter writer = new System.IO.StreamWriter("\\NandFlash\\SmartHouse\\ConfigProjectName.nam");
                        writer.WriteLine(GlobalApplicationConfigClass.main_CurrentConfigDescription);
                        writer.Flush();
                        writer.Close();
                    }
                    else if (tempStr.StartsWith(ConfigToolVersion))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Stored as text with no checks.
                        GlobalApplicationConfigClass.main_ConfigToolVersion = tempStrArr[1];
                    }
                    else { }
                    // The pre-increment moves to the next line before reading it. If the end tag
                    // never appears, indexing past the last line throws and the method returns
                    // false.
                    tempStr = m_ConfLines[++m_LineIndex];
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// The end tag is a literal here, not a constant. Each BusNInfo line resets both filter
        /// lists for that bus; the disable list gets an entry for each of its 128 channels, which a
        /// Modbus one-shot write sets. Only the first comma separated value after '=' is read, and it sets
        /// whether the filter is active.
        /// </summary>
        private static bool Parse_DuplineChannelFilter()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                // Same start-tag step as the other sections: the tag line itself is never
                // examined.
                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                while (tempStr != "[END FILTER_INFO]")
                {
                    if (tempStr.StartsWith(Bus0Info))
                    {
                        // The existing list for this bus is emptied and dropped, and a new empty
                        // one replaces it. No entries are added to this list here.
                        if (GlobalApplicationConfigClass.m_DuplineFilter_Bus0 != null)
                        {
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus0.Clear();
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus0 = null;
                        }
                        GlobalApplicationConfigClass.m_DuplineFilter_Bus0 = new List<bool>();
                        // The list constructor copies the array, so every one of the entries
                        // starts as false.
                        GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus0 = new List<bool>(new bool[128]);
                        tempStrArr = tempStr.Split('=');
                        // Splitting the value on ',' yields at least one element, so a value with
                        // no comma still works. A line without '=' throws instead and fails the
                        // section.
                        tempStrArr = tempStrArr[1].Split(',');
                        // Only the exact text "0" turns the filter off; any other first value,
                        // including an empty one, turns it on.
                        if (tempStrArr[0] == "0")
                            GlobalApplicationConfigClass.m_Bus0FilterActive = false;
                        else
                            GlobalApplicationConfigClass.m_Bus0FilterActive = true;
                    }
                    else if (tempStr.StartsWith(Bus1Info))
                    {
                        // Each bus repeats the same steps. A bus with no line in the section keeps
                        // its previous lists and active flag.
                        if (GlobalApplicationConfigClass.m_DuplineFilter_Bus1 != null)
                        {
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus1.Clear();
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus1 = null;
                        }
                        GlobalApplicationConfigClass.m_DuplineFilter_Bus1 = new List<bool>();
                        GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus1 = new List<bool>(new bool[128]);
                        tempStrArr = tempStr.Split('=');
                        tempStrArr = tempStrArr[1].Split(',');
                        if (tempStrArr[0] == "0")
                            GlobalApplicationConfigClass.m_Bus1FilterActive = false;
                        else
                            GlobalApplicationConfigClass.m_Bus1FilterActive = true;
                    }
                    else if (tempStr.StartsWith(Bus2Info))
                    {
                        if (GlobalApplicationConfigClass.m_DuplineFilter_Bus2 != null)
                        {
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus2.Clear();
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus2 = null;
                        }
                        GlobalApplicationConfigClass.m_DuplineFilter_Bus2 = new List<bool>();
                        GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus2 = new List<bool>(new bool[128]);
                        tempStrArr = tempStr.Split('=');
                        tempStrArr = tempStrArr[1].Split(',');
                        if (tempStrArr[0] == "0")
                            GlobalApplicationConfigClass.m_Bus2FilterActive = false;
                        else
                            GlobalApplicationConfigClass.m_Bus2FilterActive = true;
                    }
                    else if (tempStr.StartsWith(Bus3Info))
                    {
                        if (GlobalApplicationConfigClass.m_DuplineFilter_Bus3 != null)
                        {
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus3.Clear();
                            GlobalApplicationConfigClass.m_DuplineFilter_Bus3 = null;
                        }
                        GlobalApplicationConfigClass.m_DuplineFilter_Bus3 = new List<bool>();
                        GlobalApplicationConfigClass.m_DuplineDisableFilter_Bus3 = new List<bool>(new bool[128]);
                        tempStrArr = tempStr.Split('=');
                        tempStrArr = tempStrArr[1].Split(',');
                        if (tempStrArr[0] == "0")
                            GlobalApplicationConfigClass.m_Bus3FilterActive = false;
                        else
                            GlobalApplicationConfigClass.m_Bus3FilterActive = true;
                    }
                    else { }
                    // Reaching the end of the array before "[END FILTER_INFO]" throws and returns
                    // false, and buses already handled stay reset.
                    tempStr = m_ConfLines[++m_LineIndex];
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Stores the value of the FTP key tag found before FtpServerInfo_End. A later tag line
        /// overwrites an earlier one, and a section without one leaves the previous value.
        /// </summary>
        private static bool ParseFTPKey()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                while (tempStr != FtpServerInfo_End)
                {
                    if (tempStr.StartsWith(FtpServerkeyTag))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Only the text between the first and second '=' is kept, so a key
                        // containing '=' is cut off at that character.
                        GlobalApplicationConfigClass.ftpServerKeyValue = tempStrArr[1];
                    }
                    else { }
                    tempStr = m_ConfLines[++m_LineIndex];
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        private static bool Parse_ModbusConfigArea()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                while (tempStr != ModbusConfigTagEnd)
                {
                    if (tempStr.StartsWith(ModbusRS232Enabled))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Only the exact text "1" selects RS232, and the other Modbus on/off flags
                        // below follow the same rule.
                        if (tempStrArr[1] == "1")
                        {
                            GlobalApplicationConfigClass.main_ModbusUsingRS232 = true;
                        }
                        else
                        {
                            GlobalApplicationConfigClass.main_ModbusUsingRS232 = false;
                        }
                    }
                    else if (tempStr.StartsWith(ModbusTcpEnabled))
                    {
                        tempStrArr = tempStr.Split('=');
                        if (tempStrArr[1] == "1")
                        {
                            GlobalApplicationConfigClass.main_ModbusUsingEthernet = true;
                        }
                        else
                        {
                            GlobalApplicationConfigClass.main_ModbusUsingEthernet = false;
                        }
                    }
                    else if (tempStr.StartsWith(ModbusIpPortNr))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Convert.ToInt32 accepts any 32-bit integer here with no range check;
                        // non-numeric text fails the section.
                        GlobalApplicationConfigClass.main_ModbusPortNumber = Convert.ToInt32(tempStrArr[1], 10);
                    }
                    else if (tempStr.StartsWith(ModbusId))
                    {
                        tempStrArr = tempStr.Split('=');
                        // The ID line needs four comma-separated values, one per bus in order 0 to
                        // 3. With fewer values, the missing index throws after the earlier buses
                        // are already stored.
                        string[] tempStrArr2 = tempStrArr[1].Split(',');
                        GlobalApplicationConfigClass.main_ModbusIdBus0 = Convert.ToUInt32(tempStrArr2[0], 10);
                        // IDs from 1 to 240 are kept and anything else becomes 0, so "5,0,241,17"
                        // gives 5, 0, 0 and 17. Convert.ToUInt32 throws on a negative value, which
                        // fails the section.
                        if ((GlobalApplicationConfigClass.main_ModbusIdBus0 < 1) || (GlobalApplicationConfigClass.main_ModbusIdBus0 > 240))
                        {
                            GlobalApplicationConfigClass.main_ModbusIdBus0 = 0;
                        }
                        GlobalApplicationConfigClass.main_ModbusIdBus1 = Convert.ToUInt32(tempStrArr2[1], 10);
                        if ((GlobalApplicationConfigClass.main_ModbusIdBus1 < 1) || (GlobalApplicationConfigClass.main_ModbusIdBus1 > 240))
                        {
                            GlobalApplicationConfigClass.main_ModbusIdBus1 = 0;
                        }
                        GlobalApplicationConfigClass.main_ModbusIdBus2 = Convert.ToUInt32(tempStrArr2[2], 10);
                        if ((GlobalApplicationConfigClass.main_ModbusIdBus2 < 1) || (GlobalApplicationConfigClass.main_ModbusIdBus2 > 240))
                        {
                            GlobalApplicationConfigClass.main_ModbusIdBus2 = 0;
                        }
                        GlobalApplicationConfigClass.main_ModbusIdBus3 = Convert.ToUInt32(tempStrArr2[3], 10);
                        if ((GlobalApplicationConfigClass.main_ModbusIdBus3 < 1) || (GlobalApplicationConfigClass.main_ModbusIdBus3 > 240))
                        {
                            GlobalApplicationConfigClass.main_ModbusIdBus3 = 0;
                        }
                    }
                    else if (tempStr.StartsWith(ModbusBaudRate))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Only these six exact strings are accepted. Any other rate, such as
                        // "4800", leaves the previously stored baud rate unchanged without failing
                        // the section.
                        if ((tempStrArr[1] == "9600") ||
                            (tempStrArr[1] == "19200") ||
                            (tempStrArr[1] == "38400") ||
                            (tempStrArr[1] == "57600") ||
                            (tempStrArr[1] == "115200") ||
                            (tempStrArr[1] == "230400"))
                        {
                            GlobalApplicationConfigClass.main_ModbusBaudRate = Convert.ToUInt32(tempStrArr[1], 10);
                        }
                    }
                    else if (tempStr.StartsWith(ModbusComTimeOut))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Stored with no range check.
                        GlobalApplicationConfigClass.main_ModbusComTimeOutTime = Convert.ToUInt32(tempStrArr[1], 10);
                    }
                    else if (tempStr.StartsWith(ModbusClearOnComLost))
                    {
                        tempStrArr = tempStr.Split('=');
                        if (tempStrArr[1] == "1")
                        {
                            GlobalApplicationConfigClass.main_ModbusClearOnComTimeOut = true;
                        }
                        else
                        {
                            GlobalApplicationConfigClass.main_ModbusClearOnComTimeOut = false;
                        }
                    }
                    else if (tempStr.StartsWith(UpdateInternetDate))
                    {
                        tempStrArr = tempStr.Split('=');
                        // The test is case-sensitive: only "TRUE" enables the update, while "true"
                        // or "1" disable it.
                        if (tempStrArr[1] == "TRUE")
                        {
                            // The prescaler value and the flag are always set together: 8634 with
                            // true here, 0 with false below.
                            Program.prescalerTime = 8634;
                            Program.updateInternetDataTime = true;
                        }
                        else
                        {
                            Program.prescalerTime = 0;
                            Program.updateInternetDataTime = false;
                        }
                    }
                    else if (tempStr.StartsWith(DateTimeFuse))
                    {
                        tempStrArr = tempStr.Split('=');
                        // Stored on Program with no range check.
                        Program.dateTimeFuse = Convert.ToInt32(tempStrArr[1], 10);
                    }
                    tempStr = m_ConfLines[++m_LineIndex];
                }
            }
            catch 
            {
                returnValue = false;
                // On failure this method, like Parse_TouchScreenArea, also sets
                // main_CurrentConfHashCode to 1234 besides returning false. The other parsers here
                // only return false.
                GlobalApplicationConfigClass.main_CurrentConfHashCode = 1234;
            }
            return returnValue;
        }
        /// <summary>
        /// Reads every line up to TouchScreenAreaEnd as one connection, with no tag matching.
        /// Fields are comma-separated: the second is a decimal integer and the fourth sets a
        /// boolean flag.
        /// </summary>
        private static bool Parse_TouchScreenArea()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                // The pre-increment steps past the start tag and reads the first content line in
                // one expression.
                string tempStr = m_ConfLines[++m_LineIndex];
                while (tempStr != TouchScreenAreaEnd)
                {
                    tempStrArr = tempStr.Split(',');
                    // A line with fewer than four fields throws here and fails the section, but
                    // connections added from earlier lines stay in the list.
                    if(tempStrArr[3] == "1")
                    {
                        // Entries are only appended; nothing here clears the list first. Arguments
                        // are the second field, then the first and third, then the flag, so
                        // "A,502,B,1" gives (502, "A", "B", true).
                        GlobalApplicationConfigClass.m_TouchScreenConnectionsList.Add(new TouschScreenConnectionHandling.TouchScreenConnection(Convert.ToInt32(tempStrArr[1],10), tempStrArr[0], tempStrArr[2],true));
                    }
                    else
                    {
                        // Only the exact text "1" in the fourth field sets the flag; any other
                        // value gives false.
                        GlobalApplicationConfigClass.m_TouchScreenConnectionsList.Add(new TouschScreenConnectionHandling.TouchScreenConnection(Convert.ToInt32(tempStrArr[1], 10), tempStrArr[0], tempStrArr[2],false));
                    }
                    tempStr = m_ConfLines[++m_LineIndex];
                }
            }
            catch
            {
                returnValue = false;
                GlobalApplicationConfigClass.main_CurrentConfHashCode = 1234;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds one LightFunction from the lines up to LightFunctionEnd, filling it from nested
        /// blocks: inputs, disable inputs, lux meter, PIR, watched functions and outputs. It then
        /// registers the function under its id. If any step throws, the function is not registered,
        /// but flags already set on shared output channels stay set.
        /// </summary>
        private static bool Parse_LightFunction()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                bool inputEnableLevel = false;
                bool inputIsLux = false;
                bool luxMeterUsed = false;
                // Holds the first watched function id, or -1 while no watch block has been read.
                int watchFunctionNr = -1;
                uint inputValueOrOtherFxId = 0;

                uint secondParameterInput = 0;
                uint newFunctionId = 0;

                // These objects exist so they can be passed by ref. Each is replaced by an out
                // value or a dictionary lookup before it is handed to the function.
                DuplineComplexFunctions.LightFunction newLightFunction = new DuplineComplexFunctions.LightFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DupChannelAddress tempAddress = new DupChannelAddress(0, 0, 0);
                DuplineInputChannel tempInputChannel = new DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, tempAddress);
                DuplineOutputChannel tempOutputChannel = new DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, tempAddress);

                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                while (tempStr != LightFunctionEnd)
                {
                    // The FunctionId and EnergySave tests are plain ifs rather than part of the
                    // else-if chain. A line matching them is still tested against EnergySaveDelay
                    // and the block tags below.
                    if (tempStr.StartsWith(FunctionId))
                    {
                        tempStrArr = tempStr.Split('=');
                        // The id stays 0 if no FunctionId line appears, and the function is then
                        // registered under 0.
                        newFunctionId = Convert.ToUInt32(tempStrArr[1], 10);
                        newLightFunction.SetFunctionId(newFunctionId);
                    }
                    if (tempStr.StartsWith(EnergySave))
                    {
                        tempStrArr = tempStr.Split('=');
                        if (tempStrArr[1].Equals("1"))
                        {
                            newLightFunction.SetEnergySave(true);
                        }
                        else
                        {
                            newLightFunction.SetEnergySave(false);
                        }
                    }
                    if(tempStr.StartsWith(EnergySaveDelay))
                    {
                        tempStrArr = tempStr.Split('=');
                        // The text is parsed as a signed int and cast to uint, so a negative value
                        // is not rejected at this point.
                        uint energySaveDelay = (uint)Convert.ToInt32(tempStrArr[1], 10);
                        newLightFunction.SetEnergySaveDelay(energySaveDelay);
                    }
                    else if (tempStr.StartsWith(Inputs))
                    {
                        // Each nested block reads its own lines and stops on its end tag. The
                        // outer loop's advance at the bottom then steps past that end tag.
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != InputsEnd)
                        {
                            // A leading '0' marks a Dupline channel line; any other first
                            // character sends the line to Parse_Any_Virt_Signal as a function or
                            // virtual signal. An empty line throws here.
                            if (tempStr[0] == '0') //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                // The channel must already exist in the global input dictionary
                                // under its address number. A missing key throws, and the whole
                                // function is dropped.
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                newLightFunction.AddInputChannel(ref tempInputChannel, inputEnableLevel, inputIsLux);
                            }
                            else //Another FX or virtual signal
                            {
                                Parse_Any_Virt_Signal(tempStr, out secondParameterInput, out inputValueOrOtherFxId, out inputIsLux);
                                newLightFunction.AddFxAndOtherInput(secondParameterInput, inputValueOrOtherFxId, inputIsLux);
                            }

                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(DisableAutomatic))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != DisableAutomaticEnd)
                        {
                            // This block uses Parse_Char_To_Number on the first character, and a
                            // result of 0 selects the Dupline path.
                            if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                newLightFunction.AddDisableAutoInputChannel(ref tempInputChannel, inputEnableLevel, inputIsLux);
                            }
                            else //Another FX or virtual signal
                            {
                                Parse_Any_Virt_Signal(tempStr, out secondParameterInput, out inputValueOrOtherFxId, out inputIsLux);
                                newLightFunction.AddFxDisableInput(secondParameterInput, inputValueOrOtherFxId, inputIsLux);
                            }

                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(LuxMeterInput))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != LuxMeterInputEnd)
                        {
                            if (tempStr.StartsWith(LuxOnLevel))
                            {
                                // The level is cast to byte, so only values 0 to 255 arrive
                                // unchanged.
                                newLightFunction.SetLuxOnLevel((byte)Parse_Any_Number_To_Uint32(tempStr));
                            }
                            else if (tempStr.StartsWith(LuxOffLevel))
                            {
                                newLightFunction.SetLuxOffLevel((byte)Parse_Any_Number_To_Uint32(tempStr));
                            }
                            else if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                newLightFunction.AddLuxChannel(ref tempInputChannel);
                            }
                            else //Error do nothing
                            {

                            }

                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                        // Set once the block has been read, even if it held no lux channel. The
                        // flag later adds the function to the Analink list.
                        luxMeterUsed = true;
                    }
                    else if (tempStr.StartsWith(PirInputs))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != PirInputsEnd)
                        {
                            if (tempStr.StartsWith(TimeToOff))
                            {
                                newLightFunction.SetPirOffTime(Parse_Any_Number_To_Uint32(tempStr));
                            }
                            else if (tempStr.StartsWith(OnByPir))
                            {
                                // Only the value 1 turns the light on by PIR; any other number
                                // leaves this off.
                                if (Parse_Any_Number_To_Uint32(tempStr) == 1)
                                {
                                    newLightFunction.SetTurnOnByPir(true);
                                }
                                else
                                {
                                    newLightFunction.SetTurnOnByPir(false);
                                }
                            }
                            else if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                newLightFunction.AddPirChannel(ref tempInputChannel, inputIsLux);
                            }
                            else //Error do nothing
                            {

                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }

                    }
                    else if (tempStr.StartsWith(WatchFunctionsIn))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != WatchFunctionsInEnd)
                        {
                            // Only lines whose first character converts to 1 are taken as watched
                            // functions; all others are skipped.
                            if (Parse_Char_To_Number(tempStr[0]) == 1) //FX
                            {
                                Parse_Any_Virt_Signal(tempStr, out secondParameterInput, out inputValueOrOtherFxId, out inputIsLux);
                                // Only the first watched id is kept for outputs. Later ones are
                                // still added to the function but do not change which id owns
                                // real-time use of the outputs.
                                if (watchFunctionNr == -1)
                                {
                                    watchFunctionNr = (int)secondParameterInput;
                                }
                                newLightFunction.AddWatchFunction(secondParameterInput, inputValueOrOtherFxId, inputIsLux);
                            }
                            else //Error do nothing
                            {

                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith("[OUTPUT]"))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != "[END OUTPUT]")
                        {
                            if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                // The fourth out value of Parse_Dupline_Input, which is the lux
                                // flag for inputs, marks an output line as inverted here.
                                if(inputIsLux)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[tempAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                tempOutputChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[tempAddress.GetAddressAsNumber()];
                                // Outputs get the real-time flag and owner id only if a watch
                                // block came earlier in the section. An output block placed before
                                // it leaves its channels unmarked.
                                if(watchFunctionNr != -1)
                                {
                                    tempOutputChannel.RealTimeEnabledOnThisChannel = true;
                                    tempOutputChannel.RealTimeUsedByFxId = (uint)watchFunctionNr;
                                }
                                newLightFunction.AddOutputChannel(ref tempOutputChannel);
                            }
                            else //Error do nothing
                            {

                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else { }
                    tempStr = m_ConfLines[++m_LineIndex];
                }
                // Runs after the loop so it sees every output channel added.
                newLightFunction.CheckForOutputOFFAtStartup();
                // Reached only when the whole section parsed without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(newFunctionId, newLightFunction);
                if(luxMeterUsed)
                {
                    // Uses the same function id as the registration above.
                    GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(newFunctionId);
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Builds one CarHeating function from the lines up to CarHeatingFunctionEnd: start and
        /// stop inputs, an analog temperature channel, numeric parameters, outputs and RTC data. It
        /// then registers the function under its id. Any exception outside the RTC block drops the
        /// function and returns false.
        /// </summary>
        private static bool Parse_CarHeatingFunction()
        {
            bool returnValue = true;
            try
            {
                string[] tempStrArr;
                bool inputEnableLevel = false;
                bool inputIsLux = false;
                int watchFunctionNr = -1;
                uint inputValueOrOtherFxId = 0;

                uint secondParameterInput = 0;
                // The id stays 0 if no FunctionId line appears, and that value is used wherever
                // the id is read below.
                UInt32 newFunctionId = 0;

                DuplineComplexFunctions.CarHeating carHeating = new DuplineComplexFunctions.CarHeating(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DupChannelAddress tempAddress = new DupChannelAddress(0, 0, 0);
                DuplineInputChannel tempInputChannel = new DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, tempAddress);
                DuplineOutputChannel tempOutputChannel = new DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, tempAddress);

                m_LineIndex++;
                string tempStr = m_ConfLines[m_LineIndex];
                while (tempStr != CarHeatingFunctionEnd)
                {
                    if (tempStr.StartsWith(FunctionId))
                    {
                        tempStrArr = tempStr.Split('=');
                        newFunctionId = Convert.ToUInt32(tempStrArr[1], 10);
                        carHeating.SetFunctionId(newFunctionId);
                    }
                    else if (tempStr.StartsWith(ManualStart))
                    {
                        // As in the light function, each block loops to its own end tag and the
                        // outer advance steps past it.
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != ManualStartEnd)
                        {
                            // A leading '0' marks a Dupline channel line, and any other first
                            // character is treated as a function or virtual signal.
                            if (tempStr[0] == '0') //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                // The channel must exist in the global input dictionary; a missing
                                // key throws and fails the whole function.
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                carHeating.AddInputStartChannel(ref tempInputChannel, inputEnableLevel, inputIsLux);
                            }
                            else //Another FX or virtual signal
                            {
                                Parse_Any_Virt_Signal(tempStr, out secondParameterInput, out inputValueOrOtherFxId, out inputIsLux);
                                carHeating.AddFxAndOtherStartInput(secondParameterInput, inputValueOrOtherFxId, inputIsLux);
                            }

                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(ManualStop))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != ManualStopEnd)
                        {
                            // Here Parse_Char_To_Number on the first character decides, and a
                            // result of 0 selects the Dupline path.
                            if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                carHeating.AddInputStopChannel(ref tempInputChannel, inputEnableLevel, inputIsLux);
                            }
                            else //Another FX or virtual signal
                            {
                                Parse_Any_Virt_Signal(tempStr, out secondParameterInput, out inputValueOrOtherFxId, out inputIsLux);
                                carHeating.AddFxAndOtherStopInput(secondParameterInput, inputValueOrOtherFxId, inputIsLux);
                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(TempAnaInput))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != TempAnaInputEnd)
                        {
                            if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                tempInputChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[tempAddress.GetAddressAsNumber()];
                                // The channel is marked with the id read so far. The FunctionId
                                // line must therefore come before this block, or 0 is recorded.
                                tempInputChannel.AnalinkUsedByFunction = true;
                                tempInputChannel.AnalinkUsedByFxId = newFunctionId;
                                // Each Dupline line in the block is passed to SetAnalinkInChannel
                                // in turn; lines of other kinds are skipped.
                                carHeating.SetAnalinkInChannel(ref tempInputChannel);
                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(FXParam))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != FXParamEnd)
                        {
                            if (tempStr.StartsWith(Anticipation1))
                            {
                                // Anticipation values go through the unsigned parser, while set
                                // points and timeouts go through the signed one. All are cast to
                                // Int16, so only values from -32768 to 32767 arrive unchanged.
                                carHeating.SetAnticipation1((Int16)Parse_Any_Number_To_Uint32(tempStr));
                            }
                            else if (tempStr.StartsWith(Anticipation2))
                            {
                                carHeating.SetAnticipation2((Int16)Parse_Any_Number_To_Uint32(tempStr));
                            }
                            else if (tempStr.StartsWith(SetPoint1))
                            {
                                carHeating.SetSetPoint1((Int16)Parse_Any_Number_To_Int32(tempStr));
                            }
                            else if (tempStr.StartsWith(SetPoint2))
                            {
                                carHeating.SetSetPoint2((Int16)Parse_Any_Number_To_Int32(tempStr));
                            }
                            else if (tempStr.StartsWith(AttivationTimeout))
                            {
                                carHeating.SetTimeoutAttivation((Int16)Parse_Any_Number_To_Int32(tempStr));
                            }
                            else if (tempStr.StartsWith(StopTimeout))
                            {
                                carHeating.SetTimeoutStop((Int16)Parse_Any_Number_To_Int32(tempStr));
                            }
                            else { } //Unknown fx parameter, do nothing

                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith("[OUTPUT]"))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        while (tempStr != "[END OUTPUT]")
                        {
                            if (Parse_Char_To_Number(tempStr[0]) == 0) //Dupline channel
                            {
                                Parse_Dupline_Input(tempStr, out tempAddress, out inputEnableLevel, out inputIsLux);
                                // As in the light function, the fourth out value of
                                // Parse_Dupline_Input marks this output as inverted.
                                if (inputIsLux)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[tempAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                tempOutputChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[tempAddress.GetAddressAsNumber()];
                                if (watchFunctionNr != -1)
                                {
                                    tempOutputChannel.RealTimeEnabledOnThisChannel = true;
                                    tempOutputChannel.RealTimeUsedByFxId = (uint)watchFunctionNr;
                                }
                                carHeating.AddOutputChannel(ref tempOutputChannel);
                            }
                            else //Error do nothing
                            {

                            }
                            tempStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (tempStr.StartsWith(RtcData))
                    {
                        tempStr = m_ConfLines[++m_LineIndex];
                        // Errors inside the RTC block are swallowed and do not fail the function.
                        // Parsing then resumes in the outer loop at the line after the current
                        // one, where lines that match no tag are skipped.
                        try
                        {
                            while (tempStr != RtcDataEnd)
                            {
                                // A line containing '|' holds several entries, and every piece
                                // except the last is passed on. For example, "RTCREAL=a|b|" yields
                                // "RTCREAL=a" and "RTCREAL=b", and the empty piece after the
                                // trailing '|' is dropped.
                                if (tempStr.Split('|').Length > 1)
                                {
                                    tempStrArr = tempStr.Split('|');
                                    for (int i = 0; i < (tempStrArr.Length - 1); i++)
                                    {
                                        if (tempStrArr[i].StartsWith("RTCREAL="))
                                        {
                                            carHeating.AddRTCData(tempStrArr[i]);
                                        }
                                        else
                                        {
                                            // Pieces lacking the "RTCREAL=" prefix get it added,
                                            // so "b" becomes "RTCREAL=b".
                                            carHeating.AddRTCData("RTCREAL=" + tempStrArr[i]);
                                        }

                                    }
                                    tempStr = m_ConfLines[++m_LineIndex];
                                }
                                else
                                {
                                    // A line without '|' is passed as it stands, with no prefix
                                    // added.
                                    carHeating.AddRTCData(tempStr);
                                    tempStr = m_ConfLines[++m_LineIndex];
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else { } //Unknown tag, do nothing

                    // Shared advance for every line of the section, including the end tags left by
                    // the nested blocks.
                    tempStr = m_ConfLines[++m_LineIndex];
                }
                // Reached only if nothing outside the RTC block threw.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(newFunctionId, carHeating);
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

    }
}
