/*
 * Parses three kinds of function block from the shared configuration lines (an AnalinkPID, an
 * AnalinkTemperature and a RollerBlind), builds the matching object and registers it with
 * GlobalApplicationConfigClass. Each parser starts on the block's opening line at m_LineIndex,
 * steps forward one line at a time through m_ConfLines, and hands each header line to a branch
 * that consumes that section's lines. Physical channels are not created here: every Dupline
 * channel line is resolved to an existing object in the global input or output channel dictionary,
 * so flags set on those objects are shared with everything else that uses the same channel. Each
 * parser returns true once its end marker is reached and the object is registered, and false if
 * any step throws. In both cases m_LineIndex is left where the parser stopped, so the caller
 * continues from there.
 */
using System;
using DuplineComplexFunctions;
using DuplineChannels;
using DuplineBasicFunctions;

namespace SmartHouseController
{
    partial class HandleParseConfigFile
    {
        #region AnalinkPID

        /// <summary>
        /// Builds one AnalinkPID from the lines after the opening marker up to
        /// AnalinkPidFunctionEnd, then adds it to the global function list and the analink list
        /// under the parsed function id. Heat and cool setpoints, a cycle value, the analink input
        /// channel, external disable inputs, ES watch functions and heat and cool output channels
        /// are passed to the object as their sections are found. Any exception (bad number, empty
        /// line, unknown channel address, running out of lines) makes it return false, and the
        /// partly built object is never registered.
        /// </summary>
        private static bool Parse_AnalinkPidFunction()
        {
            bool retVal = true;
            try
            {
                bool inverted = false;
                bool analinkInvertThis = false;
                // Holds -1 until an ES watch section names a virtual function, then holds that
                // function's id. Output channels parsed while it is set are marked as real-time
                // channels driven by that function.
                Int32 indexOfFxIdWatchingThisFx = -1;
                uint TestAnalinkInt = 0;
                uint idInt = 0;
                uint TestSecondReturnValue = 0;
                AnalinkPID newAnalinkPID = new AnalinkPID(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress TestChannelAddress = new DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel newDupInChannel = new DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);
                DuplineChannels.DuplineOutputChannel newDupOutChannel = new DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);

                // Steps past the opening marker line so the loop starts on the first line inside
                // the block.
                m_LineIndex++;
                string input = m_ConfLines[m_LineIndex];
                
                // Every section branch ends with input on that section's own end line. The shared
                // advance at the bottom of the loop then moves to the next header, and any line
                // that matches no header is skipped without being checked.
                while (input != AnalinkPidFunctionEnd)
                {
                    if (input.StartsWith(FunctionId))
                    {
                        // If the block has several FunctionId lines the last one wins, and without
                        // one the function is registered under id 0.
                        idInt = Parse_Any_Number_To_Uint32(input);
                        newAnalinkPID.SetFunctionId(idInt);
                    }
                    #region HEAT SETPOINT
                    else if (input.StartsWith(HeatSetpoint))
                    {
                        // Single-value sections read exactly one value line and then step over one
                        // more line without checking it. For a header at line i, the value is
                        // taken from i+1, m_LineIndex moves to i+2, and the loop-bottom advance
                        // continues at i+3.
                        input = m_ConfLines[++m_LineIndex];
                        // Convert.ToUInt16 throws on non-numeric text or a value above 65535,
                        // which the outer catch turns into a false return.
                        newAnalinkPID.SetStartHeatSetpoint(Convert.ToUInt16(input));
                        m_LineIndex++;
                    }
                    #endregion
                    #region HEAT ES SETPOINT
                    else if (input.StartsWith(HeatEsSetpoint))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        newAnalinkPID.SetStartHeatEsSetpoint(Convert.ToUInt16(input));
                        m_LineIndex++;
                    }
                    #endregion
                    #region COOL SETPOINT
                    else if (input.StartsWith(CoolSetpoint))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        newAnalinkPID.SetStartCoolSetpoint(Convert.ToUInt16(input));
                        m_LineIndex++;
                    }
                    #endregion
                    #region COOL ES SETPOINT
                    else if (input.StartsWith(CoolEsSetpoint))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        newAnalinkPID.SetStartCoolEsSetpoint(Convert.ToUInt16(input));
                        m_LineIndex++;
                    }
                    #endregion
                    #region HEATCYCLE
                    else if (input.StartsWith(HeatOnCycle))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        // The value under the HeatOnCycle header goes to SetDispLostCycle and is
                        // parsed as a UInt32, not a UInt16 like the setpoints.
                        newAnalinkPID.SetDispLostCycle(Convert.ToUInt32(input));
                        m_LineIndex++;
                    }
                    #endregion
                    #region DATALINK INPUT
                    else if (input.StartsWith(DataLinkChannel))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != DataLinkChannelEnd)
                        {
                            // Only lines whose first character parses to 0 are handled as Dupline
                            // channel lines. Other lines in this section are ignored, and an empty
                            // line throws on input[0].
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                // The address must already be a key in the global input
                                // dictionary. A missing key throws KeyNotFoundException and the
                                // whole parse returns false.
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newAnalinkPID.SetAnalinkChannelIn(ref newDupInChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region ANTIFREEZE TEMP
                    else if (input.StartsWith(AntiFreezeTemp))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != AntiFreezeTempEnd)
                        {
                            // A comma is appended so that Parse_Number_Until_Comma finds a
                            // terminator even when the line holds a single number.
                            input += ",";
                            // The parsed value is narrowed to a byte before being stored as the
                            // anti-freeze temperature. Each line in the section makes its own
                            // call.
                            newAnalinkPID.SetAnitFreezeTemp((byte)Parse_Number_Until_Comma(ref input));

                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region HEAT STOP
                    else if (input.StartsWith(ExtDisableHeat))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != ExtDisableHeatEnd)
                        {
                            // Lines starting with 0 name a physical Dupline input, and lines
                            // starting with 1 name another function's virtual signal. Any other
                            // line is skipped.
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newAnalinkPID.SetExtenalDisableHeatChannel(ref newDupInChannel, analinkInvertThis);
                            }
                            else if (Parse_Char_To_Number(input[0]) == 1)
                            {
                                // Only the function id and the invert flag are used here. The
                                // second value from Parse_Any_Virt_Signal is read but not passed
                                // on.
                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                newAnalinkPID.SetExtenalDisableHeatFx(TestAnalinkInt, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region HEAT ES ONOFF
                    else if (input.StartsWith(HeatEsWatch))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != HeatEsWatchEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 1)
                            {

                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                // Only the first watch function is remembered for output tagging,
                                // while every watch line is still passed to the PID. For example,
                                // watch lines naming functions 12 and then 15 call
                                // SetHeatEsTimeWatchId twice, but heat outputs are tagged with 12.
                                if (indexOfFxIdWatchingThisFx == -1)
                                {
                                    indexOfFxIdWatchingThisFx = (int)TestAnalinkInt;
                                }
                                newAnalinkPID.SetHeatEsTimeWatchId(TestAnalinkInt, analinkInvertThis);
                            }

                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region HEAT OUTPUT
                    else if (input.StartsWith(HeatOutput))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != HeatOutputEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                // InvertEnable is only ever set to true here, and it is set on the
                                // shared global output channel object, so every other function
                                // driving the same channel also sees it inverted.
                                if (analinkInvertThis == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                newDupOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // Output channels are tagged only if a watch section came earlier
                                // in the block. HeatEsWatch must appear before HeatOutput for the
                                // heat outputs to carry the watch id.
                                if (indexOfFxIdWatchingThisFx != -1)
                                {
                                    newDupOutChannel.RealTimeEnabledOnThisChannel = true;
                                    newDupOutChannel.RealTimeUsedByFxId = (uint)indexOfFxIdWatchingThisFx;
                                }
                                // The channel passed here is the same object held in the global
                                // output dictionary, so the real-time flags just set travel with
                                // it.
                                newAnalinkPID.AddHeatOutputChannel(ref newDupOutChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                        indexOfFxIdWatchingThisFx = -1;  // Reset index because indexofwatchingfx is configured on this function iself
                    }
                    #endregion
                    #region COOL STOP
                    else if (input.StartsWith(ExtDisableCool))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != ExtDisableCoolEnd)
                        {
                            // The COOL STOP lines follow the same 0/1 first-character rule as HEAT
                            // STOP, calling the cool-side disable setters.
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newAnalinkPID.SetExtenalDisableCoolChannel(ref newDupInChannel, analinkInvertThis);
                            }
                            else if (Parse_Char_To_Number(input[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                newAnalinkPID.SetExtenalDisableCoolFx(TestAnalinkInt, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region COOL ES ONOFF
                    else if (input.StartsWith(CoolEsWatch))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != CoolEsWatchEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 1)
                            {
                                
                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                // The cool watch id is captured only while nothing is pending. It
                                // is taken only if HeatOutput has already cleared the heat watch
                                // id or no heat watch came first, so the order HeatEsWatch,
                                // HeatOutput, CoolEsWatch, CoolOutput gives each side its own id.
                                if (indexOfFxIdWatchingThisFx == -1)
                                {
                                    indexOfFxIdWatchingThisFx = (int)TestAnalinkInt;
                                }
                                newAnalinkPID.SetCoolEsTimeWatchId(TestAnalinkInt,analinkInvertThis);
                            }

                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region COOL OUTPUT
                    else if (input.StartsWith(CoolOutput))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != CoolOutputEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                if (analinkInvertThis == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                newDupOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // The cool outputs are tagged with whatever watch id is pending at
                                // this point, which is the heat watch id if HeatOutput has not yet
                                // run. Unlike the heat section, this one does not reset the id
                                // afterwards.
                                if (indexOfFxIdWatchingThisFx != -1)
                                {
                                    newDupOutChannel.RealTimeEnabledOnThisChannel = true;
                                    newDupOutChannel.RealTimeUsedByFxId = (uint)indexOfFxIdWatchingThisFx;
                                }
                                newAnalinkPID.AddCoolOutputChannel(ref newDupOutChannel);
                            }

                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    
                    
                    // Moves past the line the branch stopped on: a section end line, a FunctionId
                    // line, or an unrecognised line.
                    input = m_ConfLines[++m_LineIndex];
                };

                // This point is reached only after the end marker was read. The registration calls
                // sit inside the try, so an exception from them also makes the method return
                // false.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(idInt, newAnalinkPID);
                GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(idInt);
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }
        #endregion


        /// <summary>
        /// Builds one AnalinkTemperature from the lines up to TempAnalinkFunctionEnd. It reads day
        /// and night limit pairs, an info scale, the analink input channel, stop-by inputs,
        /// limit-select inputs and output channels. The result is registered in both the global
        /// function list and the analink list, and any exception returns false without registering
        /// the object.
        /// </summary>
        private static bool Parse_TempAnalinkFunction()
        {
            bool retVal = true;
            try
            {
                uint idInt = 0;
                AnalinkTemperature newAnalinkTemp = new AnalinkTemperature(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress TestChannelAddress = new DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel newDupInChannel = new DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);
                DuplineChannels.DuplineOutputChannel newDupOutChannel = new DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);
                bool inverted = false;
                bool analinkInvertThis = false;
                uint TestAnalinkInt = 0;
                uint TestSecondReturnValue = 0;

                m_LineIndex++;
                string input = m_ConfLines[m_LineIndex];

                // Same dispatch scheme as the PID parser: each section branch leaves input on its
                // end line, and the advance at the bottom moves to the next header.
                while (input != TempAnalinkFunctionEnd)
                {
                    if (input.StartsWith(FunctionId))
                    {
                        idInt = Parse_Any_Number_To_Uint32(input);
                        newAnalinkTemp.SetFunctionId(idInt);
                    }
                    #region LIMIT 1
                    else if (input.StartsWith(Limit1))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != Limit1End)
                        {
                            // Each Limit1 line is expected as high, low and invert flag separated
                            // by commas. The code relies on each Parse_Number_Until_Comma call
                            // removing its number from input through the ref argument.
                            newAnalinkTemp.SetDayHighLimitValue(Parse_Number_Until_Comma(ref input));
                            newAnalinkTemp.SetDayLowLimitValue(Parse_Number_Until_Comma(ref input));
                            // After both numbers are removed, exactly "1" turns limit inversion
                            // on. Anything else, including "0" or leftover text, turns it off, and
                            // each Limit1 line overwrites the previous setting.
                            if (input == "1")
                            {
                                newAnalinkTemp.SetInvertLimits(true);
                            }
                            else
                            {
                                newAnalinkTemp.SetInvertLimits(false);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region INFOSCALE
                    else if (input.StartsWith(InfoScale))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != InfoScaleEnd)
                        {
                            // The value is parsed as a UInt16 and widened to uint, so values above
                            // 65535 throw and the parse fails.
                            uint infoScaleInt = Convert.ToUInt16(input);
                            newAnalinkTemp.SetInfoScale(infoScaleInt);
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region LIMIT 2
                    else if (input.StartsWith(Limit2))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != Limit2End)
                        {
                            // Limit2 lines carry only the night high and low values. There is no
                            // invert flag, so any text left after the two numbers is ignored.
                            newAnalinkTemp.SetNightHighLimitValue(Parse_Number_Until_Comma(ref input));
                            newAnalinkTemp.SetNightLowLimitValue(Parse_Number_Until_Comma(ref input));
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region TEMPANALINK INPUT
                    else if (input.StartsWith(TempAnaInput))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != TempAnaInputEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // The shared input channel is marked as used by this function with
                                // the id parsed so far. The FunctionId line must therefore come
                                // before this section, or the channel records id 0.
                                newDupInChannel.AnalinkUsedByFunction = true;
                                newDupInChannel.AnalinkUsedByFxId = idInt;
                                newAnalinkTemp.SetAnalinkInChannel(ref newDupInChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region STOPBY
                    else if (input.StartsWith(StopByChannel))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != StopByChannelEnd)
                        {
                            // A first character of 0 means a physical Dupline input. Every other
                            // line, not only those starting with 1, is parsed as a virtual signal.
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newAnalinkTemp.AddStopByChannel(ref newDupInChannel, analinkInvertThis);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                // Unlike the PID's disable inputs, both values from the virtual
                                // signal (function id and second value) are passed on together
                                // with the invert flag.
                                newAnalinkTemp.AddFxAndOtherStopByInput(TestAnalinkInt, TestSecondReturnValue, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region SEL LIM2
                    else if (input.StartsWith(SelectLim2In))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != SelectLim2InEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // The limit-select inputs follow the same 0 / non-0 split as the
                                // stop-by inputs and are added to the limit-select list.
                                newAnalinkTemp.AddLimitSelectChannel(ref newDupInChannel, analinkInvertThis);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(input, out TestAnalinkInt, out TestSecondReturnValue, out analinkInvertThis);
                                newAnalinkTemp.AddLimitSelectFxInput(TestAnalinkInt, TestSecondReturnValue, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region OUTPUT
                    else if (input.StartsWith("[OUTPUT]"))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != "[END OUTPUT]")
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                // As in the PID outputs, an inverted output only sets InvertEnable
                                // to true on the shared global channel and never clears it.
                                if (analinkInvertThis == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                newDupOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // Temperature outputs get no real-time tagging; only the invert
                                // flag is applied before the channel is added.
                                newAnalinkTemp.AddTempOutput(ref newDupOutChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    // Moves past a section end line, the FunctionId line or an unrecognised line.
                    input = m_ConfLines[++m_LineIndex];

                };
                // The object is registered only after the end marker is read; every temperature
                // function goes into both lists.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(idInt, newAnalinkTemp);
                GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(idInt);
            }
            catch
            {
                retVal = false;
            }
            return retVal;

        }


        /// <summary>
        /// Builds one RollerBlind from the lines up to RollerBlindFunctionEnd. It reads up and down
        /// inputs, clock functions, motor outputs, tilt setting, roll and reverse times, and
        /// optional wind and lux sections. The blind is always added to the global function list,
        /// but it goes into the analink list only when a wind or lux section was present. Any
        /// exception returns false without registering it.
        /// </summary>
        private static bool Parse_RollerBlindFunction()
        {
            bool retVal = true;
            try
            {
                uint inputFxId = 0;
                uint inputFxArgId = 0;
                uint idInt = 0;
                RollerBlind newRollBlind = new RollerBlind(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress TestChannelAddress = new DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel newDupInChannel = new DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);
                DuplineChannels.DuplineOutputChannel newDupOutChannel = new DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TestChannelAddress);
                bool inverted = false;
                bool analinkInvertThis = false;
                // These flags record whether an anemometer or lux section appeared, which decides
                // the analink-list registration after the loop.
                bool isWindWatcher = false;
                bool isLuxWatcher = false;
                // Holds -1 until a clock section names a virtual function. The first clock
                // function id then tags the motor output channels parsed after it.
                int indexOfRtClockFx = -1;

                m_LineIndex++;
                string input = m_ConfLines[m_LineIndex];

                while (input != RollerBlindFunctionEnd)
                {
                    if (input.StartsWith(FunctionId))
                    {
                        idInt = Parse_Any_Number_To_Uint32(input);
                        newRollBlind.SetFunctionId(idInt);
                    }
                    #region Add Roll Up Input
                    else if (input.StartsWith(RollUp))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != RollUpEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // Roll-up inputs pass on both the channel-level inverted flag and
                                // the analink invert flag from Parse_Dupline_Input, unlike the
                                // analink parsers, which pass at most the analink flag.
                                newRollBlind.AddRollUpInput(ref newDupInChannel, inverted, analinkInvertThis);
                            }
                            else
                            {
                                // Any line not starting with 0 is parsed as a virtual signal, and
                                // its function id, argument id and invert flag are all stored.
                                Parse_Any_Virt_Signal(input, out inputFxId, out inputFxArgId, out analinkInvertThis);
                                newRollBlind.AddFxAndOtherInput_Up(inputFxId, inputFxArgId, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region Add Roll Down Input
                    else if (input.StartsWith(RollDown))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != RollDownEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // Roll-down inputs mirror roll-up: physical channels carry both
                                // invert flags, and any other line is treated as a virtual signal.
                                newRollBlind.AddRollDownInput(ref newDupInChannel, inverted, analinkInvertThis);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(input, out inputFxId, out inputFxArgId, out analinkInvertThis);
                                newRollBlind.AddFxAndOtherInput_Down(inputFxId, inputFxArgId, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region Add Roll Clock
                    else if (input.StartsWith(RollClock))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != RollClockEnd)
                        {
                            // Only lines whose first character parses to 1 (virtual signals) count
                            // as clock inputs, and physical channel lines here are ignored.
                            if (Parse_Char_To_Number(input[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(input, out inputFxId, out inputFxArgId, out analinkInvertThis);
                                // The first clock function wins for tagging. For example, clock
                                // lines naming 7 and then 9 add both as clock inputs, but motor
                                // outputs are tagged with 7.
                                if (indexOfRtClockFx == -1)
                                {
                                    indexOfRtClockFx = (int)inputFxId;
                                }
                                newRollBlind.AddRollClockInput(inputFxId, inputFxArgId, analinkInvertThis);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region Add Motor Up Output
                    else if (input.StartsWith(MotorUp))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != MotorUpEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                if (analinkInvertThis == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                newDupOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                // Both motor up and motor down outputs are tagged with the same
                                // clock id, and the id is never reset. The clock section must come
                                // before the motor sections in the block for the tag to apply.
                                if (indexOfRtClockFx != -1)
                                {
                                    newDupOutChannel.RealTimeEnabledOnThisChannel = true;
                                    newDupOutChannel.RealTimeUsedByFxId = (uint)indexOfRtClockFx;
                                }
                                
                                newRollBlind.AddMotorUpOutputChannel(ref newDupOutChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region Add Motor Down Output
                    else if (input.StartsWith(MotorDown))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != MotorDownEnd)
                        {
                            if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                if (analinkInvertThis == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()].InvertEnable = true;
                                }
                                newDupOutChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                if (indexOfRtClockFx != -1)
                                {
                                    newDupOutChannel.RealTimeEnabledOnThisChannel = true;
                                    newDupOutChannel.RealTimeUsedByFxId = (uint)indexOfRtClockFx;
                                }
                                newRollBlind.AddMotorDownOutputChannel(ref newDupOutChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    #region Set Tilt Blind
                    else if (input.StartsWith(TilBlind))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != TilBlindEnd)
                        {
                            // The value is parsed as base 10, and only exactly 1 enables tilt
                            // while any other number disables it. Non-numeric text throws, and
                            // with several lines the last one wins.
                            if (Convert.ToUInt32(input,10) == 1)
                            {
                                newRollBlind.SetTiltBlind(true);
                            }
                            else
                            {
                                newRollBlind.SetTiltBlind(false);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                            
                    }
                    #endregion
                    #region Set Roll Time
                    else if (input.StartsWith(RollTime))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != RollTimeEnd)
                        {
                            // Roll time is parsed as a base-10 UInt32, and each line overwrites
                            // the previous value.
                            newRollBlind.SetRollTime(Convert.ToUInt32(input, 10));
                            input = m_ConfLines[++m_LineIndex];
                        }

                    }
                    #endregion
                    #region Set Reverse Time
                    else if (input.StartsWith(ReverseTime))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != ReverseTimeEnd)
                        {
                            // Reverse time works the same way as roll time: base-10 UInt32, last
                            // line wins.
                            newRollBlind.SetReverseTime(Convert.ToUInt32(input, 10));
                            input = m_ConfLines[++m_LineIndex];
                        }

                    }
                    #endregion
                    #region Add Aneometer
                    else if (input.StartsWith(AneoMeter))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != AneoMeterEnd)
                        {
                            // Keyword lines are checked before the first-character test, so lines
                            // carrying thresholds and wait times are not mistaken for channel
                            // lines. Only a line that matches none of the keywords and starts with
                            // 0 is resolved as the wind gauge input.
                            if (input.StartsWith(WindLow))
                            {
                                // The wind thresholds are narrowed to byte and the wait times to
                                // UInt16 after being parsed as UInt32.
                                newRollBlind.SetWindLow((byte)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (input.StartsWith(WlTime))
                            {
                                newRollBlind.SetWindLowWaitTime((UInt16)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (input.StartsWith(WindHi))
                            {
                                newRollBlind.SetWindHigh((byte)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (input.StartsWith(WhTime))
                            {
                                newRollBlind.SetWindHighWaitTime((UInt16)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newRollBlind.SetWindGaugeInput(ref newDupInChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                        // The wind flag is set whenever the section exists, even if it held no
                        // lines. That alone is enough to put the blind in the analink list.
                        isWindWatcher = true;
                    }
                    #endregion
                    #region Add Lux Meter Input
                    else if (input.StartsWith(LuxMeterInput))
                    {
                        input = m_ConfLines[++m_LineIndex];
                        while (input != LuxMeterInputEnd)
                        {
                            // Lux lines follow the anemometer pattern: keyword lines carry the on
                            // and off levels (narrowed to byte) and the anti-cloud timer. A line
                            // starting with 0 is resolved as the lux input channel.
                            if (input.StartsWith(LuxOnLevel))
                            {
                                newRollBlind.SetLuxOnLevel((byte)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (input.StartsWith(LuxOffLevel))
                            {
                                newRollBlind.SetLuxOffLevel((byte)Parse_Any_Number_To_Uint32(input));
                            }
                            else if (input.StartsWith(LuxTimer))
                            {
                                // The anti-cloud timer keeps the full UInt32 value, unlike the
                                // byte-sized lux levels.
                                newRollBlind.SetAntiCloudTimer(Parse_Any_Number_To_Uint32(input));
                            }
                            else if (Parse_Char_To_Number(input[0]) == 0)
                            {
                                Parse_Dupline_Input(input, out TestChannelAddress, out inverted, out analinkInvertThis);
                                newDupInChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TestChannelAddress.GetAddressAsNumber()];
                                newRollBlind.SetLuxInput(ref newDupInChannel);
                            }
                            input = m_ConfLines[++m_LineIndex];
                        }
                        // As with the wind section, the lux section's presence alone marks the
                        // blind for the analink list.
                        isLuxWatcher = true;
                    }
                    #endregion
                    input = m_ConfLines[++m_LineIndex];
                };

                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(idInt, newRollBlind);
                // Only blinds with a wind or lux section go into the analink list, while the
                // global function list always receives the blind.
                if (isLuxWatcher || isWindWatcher)
                {
                    GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(idInt);
                }
            }
            catch
            {
                retVal = false;
            }
            return retVal;

        }

    }
}
