/*
 * Turns sections of the parsed configuration text into function objects for the bus: a roller
 * blind/window, two output-sync functions, a record/playback function and a GSM/SMS function. Each
 * parser starts with m_LineIndex on its section's opening line and walks m_ConfLines forward
 * through the shared index until it reaches that section's end marker. Sub-blocks are handled by
 * nested loops that leave the index on their own end marker. Channels are never created here:
 * addresses read from the text are looked up in the global input and output channel dictionaries.
 * The finished object is registered by function id only after the whole section has parsed; any
 * exception instead makes the method return false.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace SmartHouseController
{
    partial class HandleParseConfigFile
    {

        /// <summary>
        /// Builds a RollerBlindWindow from one section and registers it; returns false if any step
        /// throws, and in that case nothing is registered. On success m_LineIndex is left on
        /// RollerBlindWindowFunctionEnd.
        /// </summary>
        private static bool Parse_RollerBlindWindowFunction()
        {
            bool success = true;
            try
            {
                // FxGroup and Seed receive the outputs of Parse_Any_Virt_Signal and are reused for
                // every virtual-signal line in the section.
                UInt32 FxGroup = 0;
                UInt32 Seed = 0;
                UInt32 TempFxId = 0;
                DuplineComplexFunctions.RollerBlindWindow RollerBlind = new DuplineComplexFunctions.RollerBlindWindow(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                // These initial address and channel objects only satisfy definite assignment;
                // every channel passed to the function object is first replaced by a dictionary
                // entry.
                DuplineChannels.DupChannelAddress Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel InputChan = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                DuplineChannels.DuplineOutputChannel OutputChan = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                bool PartGroup = false;
                bool BooleanInverter = false;
                bool AnyAnalinkActiveFlag = false;
                bool AnyTempLuxFunction = false;
                // -1 means no clock signal has been read yet; the first RollClock signal's group
                // replaces it and is then stamped onto motor outputs parsed later.
                int RealTimeFxId = -1;

                // Moves off the section's opening line before the first comparison, so the opening
                // line itself is never matched against the keys.
                m_LineIndex++;
                string SectionLine = m_ConfLines[m_LineIndex];
                // Reading past the last line throws, so a section without its end marker fails
                // with false instead of looping forever.
                while (SectionLine != RollerBlindWindowFunctionEnd)
                {
                    // With no FunctionId line, TempFxId stays 0 and the function is registered
                    // under id 0 while SetFunctionId is never called.
                    if (SectionLine.StartsWith(FunctionId))
                    {
                        TempFxId = Parse_Any_Number_To_Uint32(SectionLine);
                        RollerBlind.SetFunctionId(TempFxId);
                    }
                    else if (SectionLine.StartsWith(RollUp))
                    {
                        // Each sub-block loop starts on the line after its header and stops on its
                        // end marker; the outer advance then steps past that marker.
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RollUpEnd)
                        {
                            // Only lines whose first character maps to 0 are read as bus input
                            // addresses; other lines in this block are skipped. An empty line
                            // makes SectionLine[0] throw and fails the section.
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                // The input is taken from the global dictionary by its numeric
                                // address, so all functions that name the same address share one
                                // channel object.
                                InputChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                RollerBlind.AddRollUpInput(ref InputChan, PartGroup, BooleanInverter);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(RollDown))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RollDownEnd)
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InputChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                RollerBlind.AddRollDownInput(ref InputChan, PartGroup, BooleanInverter);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(RollClock))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RollClockEnd)
                        {
                            // Clock entries are virtual signals, chosen by a first character that
                            // maps to 1; no bus channel is looked up for them.
                            if (Parse_Char_To_Number(SectionLine[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(SectionLine, out FxGroup, out Seed, out BooleanInverter);
                                // Only the first clock signal counts: with groups 7 then 9 in this
                                // block, RealTimeFxId becomes 7 and both signals are still added
                                // to the blind.
                                if (RealTimeFxId == -1)
                                {
                                    RealTimeFxId = (int)FxGroup;
                                }
                                RollerBlind.AddRollClockInput(FxGroup, Seed, BooleanInverter);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(MotorUp))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != MotorUpEnd)
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                // Inversion is set on the shared dictionary entry, not only for
                                // this function; it is only ever switched on here, never back off.
                                if (BooleanInverter == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()].InvertEnable = true;
                                }
                                OutputChan = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()];
                                // Marks the output as used by the clock function only if a
                                // RollClock block came earlier in the section; motor blocks placed
                                // before RollClock leave the output unmarked.
                                if (RealTimeFxId != -1)
                                {
                                    OutputChan.RealTimeEnabledOnThisChannel = true;
                                    OutputChan.RealTimeUsedByFxId = (UInt32)RealTimeFxId;
                                }
                                RollerBlind.AddMotorUpOutputChannel(ref OutputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(MotorDown))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != MotorDownEnd)
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                if (BooleanInverter == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()].InvertEnable = true;
                                }
                                OutputChan = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()];
                                if (RealTimeFxId != -1)
                                {
                                    OutputChan.RealTimeEnabledOnThisChannel = true;
                                    OutputChan.RealTimeUsedByFxId = (UInt32)RealTimeFxId;
                                }
                                RollerBlind.AddMotorDownOutputChannel(ref OutputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(RollTime))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RollTimeEnd)
                        {
                            // Every line in the block is parsed as a base-10 unsigned number and
                            // passed to SetRollTime; text that is not a number throws and fails
                            // the section.
                            RollerBlind.SetRollTime(System.Convert.ToUInt32(SectionLine, 10));
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(ReverseTime))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != ReverseTimeEnd)
                        {
                            // Same per-line decimal parsing as RollTime, passed to SetReverseTime.
                            RollerBlind.SetReverseTime(System.Convert.ToUInt32(SectionLine, 10));
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(AneoMeter))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != AneoMeterEnd)
                        {
                            // The keyed threshold and time lines are tested before the address
                            // test, so those lines are never read as channel addresses.
                            if (SectionLine.StartsWith(WindLow))
                            {
                                // The cast keeps only the low byte: a value of 300 is passed as
                                // 44.
                                RollerBlind.SetWindLow((byte)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (SectionLine.StartsWith(WlTime))
                            {
                                // The cast keeps the low 16 bits: 70000 becomes 70000 - 65536 =
                                // 4464.
                                RollerBlind.SetWindLowWaitTime((ushort)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (SectionLine.StartsWith(WindHi))
                            {
                                RollerBlind.SetWindHigh((byte)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (SectionLine.StartsWith(WhTime))
                            {
                                RollerBlind.SetWindHighWaitTime((ushort)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InputChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                // The wind gauge is a single input; each address line in this
                                // block calls the setter again with the newly looked-up channel.
                                RollerBlind.SetWindGaugeInput(ref InputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                        // Set once the block has been read, even if it held no lines, so the
                        // function is also added to the Analink list at the end.
                        AnyAnalinkActiveFlag = true;
                    }
                    else if (SectionLine.StartsWith(TempIn))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != TempInEnd)
                        {
                            if (SectionLine.StartsWith(LuxOnLevel))
                            {
                                // The LuxOnLevel and LuxOffLevel keys feed the temperature on and
                                // off levels, each truncated to one byte like the wind values.
                                RollerBlind.SetTempOnLevel((byte)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (SectionLine.StartsWith(LuxOffLevel))
                            {
                                RollerBlind.SetTempOffLevel((byte)Parse_Any_Number_To_Uint32(SectionLine));
                            }
                            else if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InputChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                RollerBlind.SetTempInput(ref InputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                        // Like the anemometer flag, this marks the function for the Analink list
                        // whenever a TempIn block is present.
                        AnyTempLuxFunction = true;
                    }
                    else if (SectionLine.StartsWith(RainSensorIn))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RainSensorInEnd)
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InputChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                RollerBlind.SetRainSensorInput(ref InputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }

                    // Advances past the line just handled: a single key line, or the end marker
                    // that a sub-block loop stopped on. Lines that match no key are skipped by
                    // this same step.
                    SectionLine = m_ConfLines[++m_LineIndex];
                }
                // Registration happens only after the end marker is reached, so a failure anywhere
                // in the section leaves the function unregistered.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TempFxId, RollerBlind);
                // Only blinds that have an anemometer or a temperature block get the extra Analink
                // registration, under the same TempFxId.
                if (AnyTempLuxFunction || AnyAnalinkActiveFlag)
                {
                    GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(TempFxId);
                }
            }
            catch
            {
                // Any exception from parsing, from a dictionary lookup or from reading past the
                // end ends up here; the caller only sees false.
                success = false;
            }
            return (success);
        }



        /// <summary>
        /// Builds a DataLinkSyncFx from one section: an optional function id and the output
        /// channels listed between "[OUTPUT]" and "[END OUTPUT]".
        /// </summary>
        private static bool Parse_DataLinkSyncFunction()
        {
            bool success = true;
            try
            {
                UInt32 TempFxId = 0;
                DuplineBasicFunctions.DataLinkSyncFx DatalinkFx = new DuplineBasicFunctions.DataLinkSyncFx(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineOutputChannel OutputChan = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                bool PartGroup = false;
                bool BooleanInverter = false;

                m_LineIndex++;
                string SectionLine = m_ConfLines[m_LineIndex];
                // Same walk as the roller blind parser: lines that are neither FunctionId nor
                // "[OUTPUT]" are skipped by the advance at the bottom of the loop.
                while (SectionLine != DataLinkSyncFunctionEnd)
                {
                    if (SectionLine.StartsWith(FunctionId))
                    {
                        TempFxId = Parse_Any_Number_To_Uint32(SectionLine);
                        DatalinkFx.SetFunctionId(TempFxId);
                    }
                    else if (SectionLine.StartsWith("[OUTPUT]"))
                    {
                        // The output block markers are literal strings here rather than named
                        // constants, so they must match the text exactly.
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != "[END OUTPUT]")
                        {
                            // Only lines whose first character maps to 0 are read as addresses;
                            // the part-group flag from Parse_Dupline_Input is read but not used by
                            // this function.
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                // As in the motor blocks, the inversion flag is written onto the
                                // shared output entry in the global dictionary.
                                if (BooleanInverter == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()].InvertEnable = true;
                                }
                                OutputChan = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()];
                                // SetDataLinkOutChannel is called once per address line, each time
                                // with the channel looked up for that line.
                                DatalinkFx.SetDataLinkOutChannel(ref OutputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    SectionLine = m_ConfLines[++m_LineIndex];
                }
                // Registered under TempFxId, which stays 0 when the section has no FunctionId
                // line.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TempFxId, DatalinkFx);



            }
            catch
            {
                success = false;
            }
            return (success);
        }



        /// <summary>
        /// Builds a LightSyncFx; it parses the same layout as the data-link section, with the
        /// output channels passed to SetLightOutChannel.
        /// </summary>
        private static bool Parse_LightSyncFunction()
        {
            bool success = true;
            try
            {
                UInt32 TempFxId = 0;
                DuplineBasicFunctions.LightSyncFx LightSyncFunc = new DuplineBasicFunctions.LightSyncFx(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineOutputChannel OutputChan = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                bool PartGroup = false;
                bool BooleanInverter = false;

                m_LineIndex++;
                string SectionLine = m_ConfLines[m_LineIndex];
                // Ends on LightSyncFunctionEnd; an "[OUTPUT]" sub-block must be closed by "[END
                // OUTPUT]" before this marker is tested again.
                while (SectionLine != LightSyncFunctionEnd)
                {
                    if (SectionLine.StartsWith(FunctionId))
                    {
                        TempFxId = Parse_Any_Number_To_Uint32(SectionLine);
                        LightSyncFunc.SetFunctionId(TempFxId);
                    }
                    else if (SectionLine.StartsWith("[OUTPUT]"))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != "[END OUTPUT]")
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                if (BooleanInverter == true)
                                {
                                    // Inversion goes onto the shared output entry before it is
                                    // fetched and handed to the light function.
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()].InvertEnable = true;
                                }
                                OutputChan = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[Address.GetAddressAsNumber()];
                                LightSyncFunc.SetLightOutChannel(ref OutputChan);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    SectionLine = m_ConfLines[++m_LineIndex];
                }
                // As with the other parsers, registration runs only if the whole section parsed
                // without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TempFxId, LightSyncFunc);
            }
            catch
            {
                success = false;
            }
            return (success);
        }



        /// <summary>
        /// Builds a RecordPlaybackFunction from its section and then loads records kept in the file
        /// at m_RecordLogFilePath, if that file exists, before registering the function.
        /// </summary>
        private static bool Parse_RecordPlaybackFunction()
        {
            bool success = true;
            try
            {
                UInt32 FxGroup = 0;
                UInt32 Seed = 0;
                // Default id 0xFFFFFFFF - 1 = 4294967294, set on the object at once so that it has
                // an id even when the section has no FunctionId line.
                UInt32 TempFxId = 0xFFFFFFFF-1;
                DuplineComplexFunctions.RecordPlaybackFunction RecPlay = new DuplineComplexFunctions.RecordPlaybackFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                RecPlay.SetFunctionId(TempFxId);
                DuplineChannels.DupChannelAddress Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel InpChan = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                bool PartGroup = false;
                bool BooleanInverter = false;

                m_LineIndex++;
                string SectionLine = m_ConfLines[m_LineIndex];
                while (SectionLine != RecordPlaybackFunctionEnd)
                {
                    if (SectionLine.StartsWith(FunctionId))
                    {
                        TempFxId = Parse_Any_Number_To_Uint32(SectionLine);
                        RecPlay.SetFunctionId(TempFxId);
                    }
                    else if (SectionLine.StartsWith(RecordStart))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        // Inside the RecordStart block, a first character mapping to 0 means a bus
                        // input; any other line is parsed as a virtual signal.
                        while (SectionLine != RecordStartEnd)
                        {
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InpChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];
                                RecPlay.AddInputChannel(ref InpChan, PartGroup, BooleanInverter);
                            }
                            else
                            {
                                // Here the virtual signal's group, seed and inversion flag are all
                                // passed on, unlike the RecordSignal block below.
                                Parse_Any_Virt_Signal(SectionLine, out FxGroup, out Seed, out BooleanInverter);
                                RecPlay.AddFxAndOtherInput(FxGroup, Seed, BooleanInverter);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(RecordSignal))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != RecordSignalEnd)
                        {
                            // Only lines whose first character maps to 1 count; of each parsed
                            // signal only the group goes to AddRecordFunction, and seed and
                            // inversion are dropped.
                            if (Parse_Char_To_Number(SectionLine[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(SectionLine, out FxGroup, out Seed, out BooleanInverter);
                                RecPlay.AddRecordFunction(FxGroup);
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    SectionLine = m_ConfLines[++m_LineIndex];
                }


                // A missing file is not an error: the function is then registered with no stored
                // records.
                if (File.Exists(m_RecordLogFilePath))
                {
                    // The using block disposes the reader even when a parse inside it throws.
                    using (StreamReader readBuffer = File.OpenText(m_RecordLogFilePath))
                    {
                        string ConvLine = "";
                        UInt16 StoredMonth = 0;
                        UInt16 StoredDayTheMonth = 0;
                        UInt16 StoredTime = 0;
                        UInt32 StoredFxGroup = 0;
                        UInt32 StoredSeed = 0;
                        // Each file line becomes one stored record; reading stops at end of file.
                        while ((ConvLine = readBuffer.ReadLine()) != null)
                        {
                            
                            // Parse_Number_Until_Comma gets the line by ref, so five calls in a
                            // row take month, day, time, group and seed in that order. The first
                            // three are cast to 16 bits.
                            StoredMonth = (UInt16)Parse_Number_Until_Comma(ref ConvLine);
                            StoredDayTheMonth = (UInt16)Parse_Number_Until_Comma(ref ConvLine);
                            StoredTime = (UInt16)Parse_Number_Until_Comma(ref ConvLine);
                            StoredFxGroup = Parse_Number_Until_Comma(ref ConvLine);
                            StoredSeed = Parse_Number_Until_Comma(ref ConvLine);
                            RecPlay.AddStoredRecord(StoredMonth, StoredDayTheMonth, StoredTime, StoredFxGroup, StoredSeed);
                            
                        }
                    }
                }
                // Comes after the file is read, so a malformed record line throws, yields false
                // and leaves the function unregistered.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TempFxId, RecPlay);



            }
            catch
            {
                success = false;
            }
            return (success);
        }
       



        /// <summary>
        /// Builds a GsmSmsFunction from one section: on/off options, texts, phone numbers by group,
        /// incoming SMS entries and outgoing SMS entries, each entry spread over a fixed run of
        /// lines.
        /// </summary>
        private static bool Parse_GsmSmsFunction()
        {
            bool success = true;
            try
            {
                UInt32 FxGroup = 0;
                UInt32 Seed = 0;
                // Default id 0xFFFFFFFF = 4294967295, applied at once so that it holds when the
                // section has no FunctionId line.
                UInt32 TempFxId = 0xFFFFFFFF;
                DuplineComplexFunctions.GsmSmsFunction GsmFx = new DuplineComplexFunctions.GsmSmsFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                GsmFx.SetFunctionId(TempFxId);
                DuplineChannels.DupChannelAddress Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel InpChan = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, Address);
                bool PartGroup = false;
                bool BooleanInverter = false;

                m_LineIndex++;
                string SectionLine = m_ConfLines[m_LineIndex];
                while (SectionLine != GsmSmsFunctionEnd)
                {
                    if (SectionLine.StartsWith(FunctionId))
                    {
                        TempFxId = Parse_Any_Number_To_Uint32(SectionLine);
                        GsmFx.SetFunctionId(TempFxId);
                    }
                    else if (SectionLine.StartsWith(EraseSimCard))
                    {
                        // FxGroup is used here as scratch for the option's number: only 1 turns
                        // the option on, and 0 or any other value turns it off. The same rule
                        // holds for VoiceCall and CheckPassword.
                        FxGroup = Parse_Any_Number_To_Uint32(SectionLine);
                        if (FxGroup == 1)
                        {
                            GsmFx.SetEraseSim(true);
                        }
                        else
                        {
                            GsmFx.SetEraseSim(false);
                        }
                    }
                    else if (SectionLine.StartsWith(VoiceCall))
                    {
                        FxGroup = Parse_Any_Number_To_Uint32(SectionLine);
                        if (FxGroup == 1)
                        {
                            GsmFx.SetVoiceCall(true);
                        }
                        else
                        {
                            GsmFx.SetVoiceCall(false);
                        }
                    }
                    else if (SectionLine.StartsWith(CheckPassword))
                    {
                        FxGroup = Parse_Any_Number_To_Uint32(SectionLine);
                        if (FxGroup == 1)
                        {
                            GsmFx.SetCheckPass(true);
                        }
                        else
                        {
                            GsmFx.SetCheckPass(false);
                        }
                    }
                    else if (SectionLine.StartsWith(UnknownCmdText))
                    {

                        // Only the text between the first and second '=' is kept: "key=a=b" gives
                        // "a". A line without '=' leaves the current text unchanged.
                        string[] TextArray = SectionLine.Split('=');

                        if (TextArray.Length > 1)
                        {

                            GsmFx.SetUnknownCmdText(TextArray[1]);
                        }
                    }
                    else if (SectionLine.StartsWith(LeadTextSmsOut))
                    {
                        // Unlike the Split above, this keeps everything after the first '=',
                        // including further '=' characters. If there is no '=', IndexOf gives -1,
                        // the copy starts at 0 and the whole line is used.
                        int StartInd = SectionLine.IndexOf("=");
                        StartInd++;
                        string LeadText = "";
                        for (int Ind = StartInd; Ind < SectionLine.Length; Ind++)
                        {
                            LeadText += SectionLine[Ind];
                        }
                        GsmFx.SetSmsLeadText(LeadText);
                    }
                    else if (SectionLine.StartsWith(Password))
                    {
                        // Same copy-after-first-'=' rule as the lead text, applied to the
                        // password.
                        int StartInd = SectionLine.IndexOf("=");
                        StartInd++;
                        string SmspWord = "";
                        for (int Ind = StartInd; Ind < SectionLine.Length; Ind++)
                        {
                            SmspWord += SectionLine[Ind];
                        }
                        GsmFx.SetPassWord(SmspWord);
                    }
                    else if (SectionLine.StartsWith(PhoneNumber))
                    {
                        // Phone numbers are grouped: a bare number line sets the group for the '+'
                        // lines after it, and the group starts at 0 for numbers listed before any
                        // group line.
                        FxGroup = 0;
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != PhoneNumberEnd)
                        {
                            // A line starting with '+' is stored as a number under the current
                            // group, e.g. lines "2" then "+..." store that number in group 2.
                            if (SectionLine[0] == '+')
                            {
                                GsmFx.AddPhoneNumber(FxGroup, SectionLine);
                            }
                            else
                            {
                                // A non-'+' line that is not a decimal number is ignored by this
                                // inner catch, so the group stays as it was and the section does
                                // not fail.
                                try
                                {
                                    FxGroup = System.Convert.ToUInt32(SectionLine, 10);
                                }
                                catch
                                {

                                }
                            }
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    else if (SectionLine.StartsWith(SmsIn))
                    {
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != SmsInEnd)
                        {
                            // Each entry is read as a fixed run of lines: signal, id, parameter,
                            // message, then an optional SmsFxType run of four lines.
                            UInt32 SmsFunctionId = 0;
                            UInt32 SmsInId = 0;
                            int ParamValue = 0;
                            // The parsed group from the signal line becomes the entry's function
                            // id; the seed and inversion flag are not passed on.
                            Parse_Any_Virt_Signal(SectionLine, out SmsFunctionId, out Seed, out BooleanInverter);


                            SectionLine = m_ConfLines[++m_LineIndex];
                            // Prefixing '=' puts the bare number into the same "=value" form that
                            // Parse_Any_Number_To_Uint32 receives from key lines.
                            SectionLine = SectionLine.Insert(0, "=");
                            SmsInId = Parse_Any_Number_To_Uint32(SectionLine);



                            SectionLine = m_ConfLines[++m_LineIndex];
                            // A leading '-' is stripped and the parsed value negated: "-5" becomes
                            // "=5", then 5, then -5.
                            if (SectionLine[0] == '-')
                            {
                                SectionLine = SectionLine.Remove(0, 1);
                                SectionLine = SectionLine.Insert(0, "=");
                                ParamValue = (int)Parse_Any_Number_To_Uint32(SectionLine);
                                ParamValue *= -1;
                            }
                            else
                            {
                                SectionLine = SectionLine.Insert(0, "=");
                                ParamValue = (int)Parse_Any_Number_To_Uint32(SectionLine);
                            }


                            // The message line is stored exactly as written, with no key or '='
                            // expected.
                            SectionLine = m_ConfLines[++m_LineIndex];
                            string SmsMessage = SectionLine;
                            // This line is either the optional SmsFxType line or already the next
                            // entry's first line or SmsInEnd.
                            SectionLine = m_ConfLines[++m_LineIndex];

                            if (SectionLine.StartsWith(SmsFxType))
                            {
                                string FxTypeStr = "";
                                int PeriodWaitTimeInSec = 0;
                                int DayCntUntilDel = 0;
                                string Available = "";
                                // Each of the four lines must hold a '='; the type and
                                // availability are the text after the first '=' and before any
                                // second one, and the wait time and day count go through
                                // Convert.ToInt32 and throw if not numeric.
                                string[] CurrLine = SectionLine.Split('=');
                                FxTypeStr = CurrLine[1];

                                SectionLine = m_ConfLines[++m_LineIndex];
                                CurrLine = SectionLine.Split('=');
                                PeriodWaitTimeInSec = System.Convert.ToInt32(CurrLine[1]);

                                SectionLine = m_ConfLines[++m_LineIndex];
                                CurrLine = SectionLine.Split('=');
                                DayCntUntilDel = System.Convert.ToInt32(CurrLine[1]);

                                SectionLine = m_ConfLines[++m_LineIndex];
                                CurrLine = SectionLine.Split('=');
                                Available = CurrLine[1];

                                GsmFx.AddSmsIn(SmsFunctionId, SmsInId, ParamValue, SmsMessage, FxTypeStr, PeriodWaitTimeInSec, DayCntUntilDel, Available);
                                // Moves past the Available line, so the inner loop tests the line
                                // after this entry.
                                SectionLine = m_ConfLines[++m_LineIndex];
                            }
                            else
                            {
                                // Without SmsFxType the entry gets empty texts and zero counts,
                                // and SectionLine already holds the next line, so the loop does
                                // not advance here.
                                GsmFx.AddSmsIn(SmsFunctionId, SmsInId, ParamValue, SmsMessage, "", 0, 0, "");
                            }
                        }
                    }
                    else if (SectionLine.StartsWith(SmsOut))
                    {
                        // Each outgoing entry spans four lines: source signal, id, parameter with
                        // optional '-' sign, and message text.
                        UInt32 SmsOutId = 0;
                        int SmsOutParamVal = 0;
                        SectionLine = m_ConfLines[++m_LineIndex];
                        while (SectionLine != SmsOutEnd)
                        {
                            // A first character mapping to 0 makes the source a bus input channel;
                            // otherwise the source is a virtual signal identified by its group.
                            if (Parse_Char_To_Number(SectionLine[0]) == 0)
                            {
                                Parse_Dupline_Input(SectionLine, out Address, out PartGroup, out BooleanInverter);
                                InpChan = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[Address.GetAddressAsNumber()];


                                SectionLine = m_ConfLines[++m_LineIndex];
                                SectionLine = SectionLine.Insert(0, "=");
                                SmsOutId = Parse_Any_Number_To_Uint32(SectionLine);


                                SectionLine = m_ConfLines[++m_LineIndex];
                                if (SectionLine[0] == '-')
                                {
                                    SectionLine = SectionLine.Remove(0, 1);
                                    SectionLine = SectionLine.Insert(0, "=");
                                    SmsOutParamVal = (int)Parse_Any_Number_To_Uint32(SectionLine);
                                    SmsOutParamVal *= -1;
                                }
                                else
                                {
                                    SectionLine = SectionLine.Insert(0, "=");
                                    SmsOutParamVal = (int)Parse_Any_Number_To_Uint32(SectionLine);
                                }

                                // The fourth line of the entry is passed as the message text
                                // unchanged.
                                SectionLine = m_ConfLines[++m_LineIndex];
                                GsmFx.AddDupSmsOut(ref InpChan, SmsOutId, SmsOutParamVal, SectionLine);
                            }
                            else
                            {
                                // Only the group of the virtual signal is used for AddFxSmsOut;
                                // its seed and inversion flag are dropped.
                                Parse_Any_Virt_Signal(SectionLine, out FxGroup, out Seed, out BooleanInverter);


                                SectionLine = m_ConfLines[++m_LineIndex];
                                SectionLine = SectionLine.Insert(0, "=");
                                SmsOutId = Parse_Any_Number_To_Uint32(SectionLine);


                                SectionLine = m_ConfLines[++m_LineIndex];
                                if (SectionLine[0] == '-')
                                {
                                    SectionLine = SectionLine.Remove(0, 1);
                                    SectionLine = SectionLine.Insert(0, "=");
                                    SmsOutParamVal = (int)Parse_Any_Number_To_Uint32(SectionLine);
                                    SmsOutParamVal *= -1;
                                }
                                else
                                {
                                    SectionLine = SectionLine.Insert(0, "=");
                                    SmsOutParamVal = (int)Parse_Any_Number_To_Uint32(SectionLine);
                                }


                                SectionLine = m_ConfLines[++m_LineIndex];
                                GsmFx.AddFxSmsOut(FxGroup, SmsOutId, SmsOutParamVal, SectionLine);
                            }
                            // Steps from the entry's message line to the next entry or to
                            // SmsOutEnd.
                            SectionLine = m_ConfLines[++m_LineIndex];
                        }
                    }
                    // Steps past a single key line or past the end marker a sub-block loop stopped
                    // on.
                    SectionLine = m_ConfLines[++m_LineIndex];
                }
                // Registered with TempFxId, which keeps 0xFFFFFFFF when the section has no
                // FunctionId line.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(TempFxId, GsmFx);



            }
            catch
            {
                success = false;
            }
            return (success);
        }

    }
}
