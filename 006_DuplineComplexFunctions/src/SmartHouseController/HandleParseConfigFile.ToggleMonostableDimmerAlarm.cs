/*
 * Turns the function blocks of a line-based configuration file into toggle, monostable, dimmer and
 * alarm function objects and registers each one in the global function lists under its FXID. Each
 * parser starts from the shared cursor m_LineIndex, which points at the block's opening line, and
 * walks m_ConfLines until that block's end marker, leaving the cursor on the end-marker line when
 * it returns. Inside a block, each line is matched by prefix against settings or nested
 * subsections. Each subsection is read in its own inner loop until its own end marker. Subsection
 * entries are either Dupline addresses, resolved through the global input or output channel
 * dictionaries, or virtual signals given as a signal number with a function id. Any exception
 * makes the parser return false without registering the function, but flags already written into
 * shared output channel objects stay set.
 */
namespace SmartHouseController
{
    using System;


    partial class HandleParseConfigFile
    {
        /// <summary>
        /// Reads a toggle block. Settings and subsections may appear in any order, and each entry
        /// is handed to the toggle object as soon as it is read. The object is registered only
        /// after the block's end marker has been reached.
        /// </summary>
        static bool Parse_ToggleFunction()
        {
            bool isOk = true;

            // The try wraps the whole block, so a bad number, an empty line or reading past the
            // last line ends the parse early. m_LineIndex is then left on the line where the
            // failure happened, not on the end marker.
            try
            {
                bool valueBool = false;
                bool valueBoolInv = false;
                int functionToBeWached = -1;

                uint inVirtSignal = 0;
                uint inVirtSignalFxId = 0;
                uint functionId = 0;
                // The function object exists before any line is read, so the FXID line may come
                // anywhere in the block. If no FXID line is present, functionId stays 0 and the
                // block is registered under id 0.
                DuplineComplexFunctions.ToggleFunction funcToggle =
                    new DuplineComplexFunctions.ToggleFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                DuplineChannels.DupChannelAddress addr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                // addr and both channel variables start with address (0,0,0) only so they are
                // assigned before being passed by ref. Every use below first replaces them with
                // the parsed address or an entry from the global dictionaries.
                DuplineChannels.DuplineInputChannel inChannel =
                    new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);
                DuplineChannels.DuplineOutputChannel outChannel =
                    new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);

                string[] splitedStr;
                // Steps past the block's opening line. Since m_LineIndex is shared by all parsers,
                // its final value tells the caller where the block ended.
                m_LineIndex++;
                string tmpStr = m_ConfLines[m_LineIndex];

                // The comparison is exact and case-sensitive, so an end marker with trailing
                // spaces is not recognised. The loop then keeps advancing until indexing past the
                // end of m_ConfLines throws, and the method returns false.
                while (tmpStr != ToggleFunctionEnd)
                {
                    #region FXID=
                    if (tmpStr.StartsWith(FunctionId))
                    {
                        // Takes the text between the first and second '=' as a base-10 number, so
                        // "…=12" gives 12. A line without '=' makes splitedStr[1] throw, and
                        // non-digit text makes Convert.ToUInt32 throw; both end in the catch.
                        splitedStr = tmpStr.Split('=');
                        functionId = Convert.ToUInt32(splitedStr[1], 10);
                        // The same functionId is later used as the registration key. If a block
                        // holds a second FXID line, it overrides both the object's id and the key.
                        funcToggle.SetFunctionId(functionId);
                    }
                    #endregion

                    #region [ON/OFF]
                    else if (tmpStr.StartsWith(Inputs))
                    {
                        // Moves to the first entry of the subsection. After the inner loop, tmpStr
                        // holds the subsection end marker, and the outer loop's final advance
                        // steps over it.
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != InputsEnd)
                        {
                            // In this parser a Dupline address is recognised by a literal '0'
                            // first character, and every other line is read as a virtual signal.
                            // An empty line makes tmpStr[0] throw IndexOutOfRangeException, which
                            // aborts the whole block.
                            if (tmpStr[0] == '0')
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                // The channel object is taken from the global input dictionary,
                                // keyed by the address number from GetAddressAsNumber. The address
                                // therefore has to be registered there before this block is
                                // parsed.
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Both flags parsed from the address line are passed on unchanged:
                                // the state value and the inversion flag.
                                funcToggle.AddInputChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                // A virtual-signal entry carries only an inversion flag. Unlike a
                                // Dupline input line, it gives no separate state value.
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcToggle.AddFxAndOtherInput(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }

                    }
                    #endregion

                    #region [OUTPUT] section
                    else if (tmpStr.StartsWith("[OUTPUT]"))
                    {
                        // The output subsection is matched against the literal strings "[OUTPUT]"
                        // and "[END OUTPUT]" rather than named constants like the input
                        // subsection.
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != "[END OUTPUT]")
                        {
                            // Here the first character goes through Parse_Char_To_Number. Lines it
                            // does not map to 0 are skipped, so outputs can only be Dupline
                            // addresses.
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                // Inversion for an output is written onto the channel object held
                                // in the global output dictionary, before that object is fetched.
                                // It therefore affects every function driving this address, and it
                                // is not undone if the parse later fails.
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                
                                if (functionToBeWached != -1)
                                {
                                    outChannel.RealTimeEnabledOnThisChannel = true;
                                    outChannel.RealTimeUsedByFxId = (uint)functionToBeWached;

                                }
                                // The toggle object receives the dictionary's own channel object
                                // rather than a fresh one, so channel settings are shared across
                                // functions.
                                funcToggle.AddOutputChannel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    else
                    {
                    }
                    // Advances past the line just handled, or past a subsection end marker. Lines
                    // that match no known prefix are ignored without any error.
                    tmpStr = m_ConfLines[++m_LineIndex];
                }
                // Registration happens only here, after the end marker has been found. If the
                // block lacked an FXID line, the key is 0.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(functionId, funcToggle);
            }
            catch
            {
                // The bare catch turns every exception into a false result. The partly built
                // function is dropped, and m_LineIndex is not restored.
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Reads a monostable block. FXID, input and output lines are handled exactly as in the
        /// toggle parser, and two numeric settings are added: a retrigger value and a delay time.
        /// </summary>
        static bool Parse_MonostableFunction()
        {
            bool isOk = true;
            try
            {
                bool valueBool = false;
                bool valueBoolInv = false;
                int functionToBeWached = -1;

                uint inVirtSignal = 0;
                uint inVirtSignalFxId = 0;

                uint functionId = 0;

                DuplineComplexFunctions.MonostableFunction funcMono =
                    new DuplineComplexFunctions.MonostableFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress addr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel inChannel =
                    new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);
                DuplineChannels.DuplineOutputChannel outChannel =
                    new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);

                string[] splitedStr;

                m_LineIndex++;
                // Like the other parsers, reading starts one line after the opening line, and the
                // loop ends with m_LineIndex on MonostableFunctionEnd.
                string tmpStr = m_ConfLines[m_LineIndex];

                while (tmpStr != MonostableFunctionEnd)
                {
                    #region FXID=
                    if (tmpStr.StartsWith(FunctionId))
                    {
                        splitedStr = tmpStr.Split('=');
                        // The id is the base-10 text after the first '='. A missing '=' or a
                        // non-numeric value throws and makes the method return false.
                        functionId = Convert.ToUInt32(splitedStr[1], 10);
                        funcMono.SetFunctionId(functionId);
                    }
                    #endregion

                    #region [ON/OFF]
                    else if (tmpStr.StartsWith(Inputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != InputsEnd)
                        {
                            // A literal '0' first character marks a Dupline input; anything else
                            // is read as a virtual signal. An empty line throws here.
                            if (tmpStr[0] == '0')
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                // The input address must already be present in the global input
                                // dictionary, keyed by GetAddressAsNumber.
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                funcMono.AddInputChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcMono.AddFxAndOtherInput(inVirtSignal, inVirtSignalFxId, valueBoolInv);

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [OUTPUT] section
                    else if (tmpStr.StartsWith("[OUTPUT]"))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != "[END OUTPUT]")
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                // The inversion flag goes onto the shared output channel in the
                                // global dictionary, so it stays set even if this block fails
                                // later.
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];

                                if (functionToBeWached != -1)
                                {
                                    outChannel.RealTimeEnabledOnThisChannel = true;
                                    outChannel.RealTimeUsedByFxId = (uint)functionToBeWached;

                                }
                                // The monostable object receives the dictionary's channel object
                                // itself.
                                funcMono.AddOutputChannel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region RETRIGGERED=
                    else if (tmpStr.StartsWith("RETRIGGERED"))
                    {
                        // The whole line goes to Parse_Any_Number_To_Uint32, and the resulting
                        // number is passed to SetNewTriggerNewState as is.
                        funcMono.SetNewTriggerNewState(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region DELAY Time
                    else if (tmpStr.StartsWith(OutputDelay))
                    {
                        // The delay value is passed through unchanged; any range or unit handling
                        // is left to SetNewDelayTimeValue.
                        funcMono.SetNewDelayTimeValue(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    else
                    {
                    }
                    // Lines that match none of the prefixes above are skipped by this advance.
                    tmpStr = m_ConfLines[++m_LineIndex];
                }
                // The monostable object is registered under functionId, which is 0 if the block
                // had no FXID line.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(functionId, funcMono);
            }
            catch
            {
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Reads a dimmer block. Besides single-value settings, it handles many subsections whose
        /// entries are routed to different lists of the dimmer object according to the subsection
        /// they appear in. Subsections can come in any order, except that [WATCH] affects how later
        /// output subsections are set up.
        /// </summary>
        static bool Parse_DimmerFunction()
        {
            bool isOk = true;
            try
            {
                // used as local variables.
                bool valueBool = false;
                bool valueBoolInv = false;
                // Becomes true once a lux subsection has been read. It decides whether the
                // function is also added to the Analink list after registration.
                bool isLuxInUse = false;
                // Stays -1 until a [WATCH] subsection is read. It then holds the first watched
                // signal number, which is used to mark later DIMUPDOWN and DIMCTRL output channels
                // for real-time use.
                int functionToBeWached = -1;

                uint inVirtSignal = 0;
                uint inVirtSignalFxId = 0;

                uint functionId = 0;

                // create a local dimmer function.
                DuplineComplexFunctions.DimmerFunction funcDim =
                    new DuplineComplexFunctions.DimmerFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                // create local address and channels.
                DuplineChannels.DupChannelAddress addr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel inChannel =
                    new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);
                DuplineChannels.DuplineOutputChannel outChannel =
                    new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);

                // Skips the opening line; the loop ends with m_LineIndex on DimmerFunctionEnd.
                m_LineIndex++;
                string tmpStr = m_ConfLines[m_LineIndex];
                while (tmpStr != DimmerFunctionEnd)
                {
                    #region FXID=
                    if (tmpStr.StartsWith(FunctionId))
                    {
                        // Unlike the toggle and monostable parsers, the id here comes from
                        // Parse_Any_Number_To_Uint32 applied to the whole line.
                        functionId = Parse_Any_Number_To_Uint32(tmpStr);
                        funcDim.SetFunctionId(functionId);
                    }
                    #endregion

                    #region dim op mod
                    else if (tmpStr.StartsWith(DimOpMode))
                    {
                        // The operation mode and both auto-scene values are passed as parsed, with
                        // no check in this method.
                        funcDim.SetDimmerOperationMode(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region autoscene low
                    else if (tmpStr.StartsWith(AutoSceneLow))
                    {
                        funcDim.SetAutoSceneLow(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region autoscene high
                    else if (tmpStr.StartsWith(AutoSceneHigh))
                    {
                        funcDim.SetAutoSceneHigh(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region [ON/OFF]
                    else if (tmpStr.StartsWith(Inputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != InputsEnd)
                        {
                            // Parse_Char_To_Number on the first character decides the entry type:
                            // 0 means a Dupline input, and any other result is read as a virtual
                            // signal.
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                funcDim.AddInputChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcDim.AddFxAndOtherInput(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [SCNSELECT1]
                    else if (tmpStr.StartsWith(Scenario1Inputs))
                    {
                        // The four scenario-select subsections share this layout and differ only
                        // in their markers and the dimmer methods they call. An entry's scenario
                        // number comes solely from the subsection it sits in.
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != Scenario1InputsEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Dupline inputs in this subsection go to scenario 1 with their
                                // state and inversion flags.
                                funcDim.AddInputChannelScenario1(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                // Virtual-signal entries in this subsection go to the scenario 1
                                // list.
                                funcDim.AddFxScenario1Input(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [SCNSELECT2]
                    else if (tmpStr.StartsWith(Scenario2Inputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != Scenario2InputsEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Entries of the second scenario subsection go to the scenario 2
                                // lists.
                                funcDim.AddInputChannelScenario2(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcDim.AddFxScenario2Input(inVirtSignal, inVirtSignalFxId, valueBoolInv);

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [SCNSELECT3]
                    else if (tmpStr.StartsWith(Scenario3Inputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != Scenario3InputsEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Entries of the third scenario subsection go to the scenario 3
                                // lists.
                                funcDim.AddInputChannelScenario3(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcDim.AddFxScenario3Input(inVirtSignal, inVirtSignalFxId, valueBoolInv);

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [SCNSELECT4]
                    else if (tmpStr.StartsWith(Scenario4Inputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != Scenario4InputsEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Entries of the fourth scenario subsection go to the scenario 4
                                // lists.
                                funcDim.AddInputChannelScenario4(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcDim.AddFxScenario4Input(inVirtSignal, inVirtSignalFxId, valueBoolInv);

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [DISABLE AUTOMATIC]
                    else if (tmpStr.StartsWith(DisableAutomatic))
                    {
                        // Entries in the disable-automatic subsection are read with the same
                        // Dupline or virtual-signal choice as the on/off inputs.
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != DisableAutomaticEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                funcDim.AddDisableAutoInputChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcDim.AddDisableAutoInputFX(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [LUX IN]
                    else if (tmpStr.StartsWith(LuxMeterInput))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != LuxMeterInputEnd)
                        {
                            // The lux subsection mixes settings and channel lines. The ON and OFF
                            // level keys are tested before the address test, so a line starting
                            // with either key is never treated as a channel.
                            if (tmpStr.StartsWith(LuxOnLevel))
                            {
                                // The cast to byte keeps only the low 8 bits in the default
                                // unchecked context, so a configured 300 becomes 44.
                                funcDim.SetLuxOnLevel((byte)Parse_Any_Number_To_Uint32(tmpStr));
                            }
                            else if (tmpStr.StartsWith(LuxOffLevel))
                            {
                                funcDim.SetLuxOffLevel((byte)Parse_Any_Number_To_Uint32(tmpStr));
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Only the channel object is handed over. The state and inversion
                                // flags parsed from the line are not passed to the lux channel.
                                funcDim.AddLuxChannel(ref inChannel);
                            }
                            else
                            {
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                        // Set even if the subsection held no lines, so an empty lux subsection
                        // still causes the Analink registration below.
                        isLuxInUse = true;
                    }
                    #endregion

                    #region [PIR IN]
                    else if (tmpStr.StartsWith(PirInputs))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != PirInputsEnd)
                        {
                            // The PIR delay and turn-on keys are tested before the address test,
                            // so those setting lines are never taken for channels.
                            if (tmpStr.StartsWith(PirDelay))
                            {
                                funcDim.SetPirOffTime(Parse_Any_Number_To_Uint32(tmpStr));
                            }
                            else if (tmpStr.StartsWith(OnByPir))
                            {
                                // Only exactly 1 enables turning on by PIR. 0, 2 or any other
                                // value disables it.
                                if (Parse_Any_Number_To_Uint32(tmpStr) == 1)
                                {
                                    funcDim.SetTurnOnByPir(true);
                                }
                                else
                                {
                                    funcDim.SetTurnOnByPir(false);
                                }
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // A PIR channel receives only the inversion flag; the parsed state
                                // value is not passed.
                                funcDim.AddPirChannel(ref inChannel, valueBoolInv);
                            }
                            else
                            {
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [WATCH]
                    else if (tmpStr.StartsWith(WatchFunctionsIn))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != WatchFunctionsInEnd)
                        {
                            // Only lines whose first character Parse_Char_To_Number maps to 1 are
                            // used. Dupline addresses and other lines in this subsection are
                            // skipped.
                            if (Parse_Char_To_Number(tmpStr[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                // Only the first watched entry sets functionToBeWached. Entries
                                // with signals 5 and then 7 leave it at 5, and it holds the signal
                                // number, not the entry's function id.
                                if (functionToBeWached == -1)
                                {
                                    functionToBeWached = (int)inVirtSignal;
                                }
                                // Every watched entry is still added to the dimmer, not just the
                                // first one.
                                funcDim.AddWatchFunction(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            else
                            {
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [DIMUPDOWN]
                    else if (tmpStr.StartsWith(DimUpDown))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != DimUpDownEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    // Inverted up/down outputs are flagged on the shared channel
                                    // object in the global output dictionary.
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                
                                // The real-time marking depends on line order. It happens only if
                                // a [WATCH] subsection came earlier in this block, and outputs
                                // read before it keep whatever flags they already had.
                                if (functionToBeWached != -1)
                                {
                                    outChannel.RealTimeEnabledOnThisChannel = true;
                                    outChannel.RealTimeUsedByFxId = (uint)functionToBeWached;

                                }
                                funcDim.AddDimUpDownChannel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [DIMCTRL1]
                    else if (tmpStr.StartsWith(DimCtrl1))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != DimCtrl1End)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                
                                if (functionToBeWached != -1)
                                {
                                    outChannel.RealTimeEnabledOnThisChannel = true;
                                    outChannel.RealTimeUsedByFxId = (uint)functionToBeWached;

                                }

                                // The DIMCTRL1 outputs get the same inversion and real-time
                                // handling as the up/down outputs.
                                funcDim.AddDimCtrl1Channel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [DIMCTRL2]
                    else if (tmpStr.StartsWith(DimCtrl2))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != DimCtrl2End)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                
                                if (functionToBeWached != -1)
                                {
                                    outChannel.RealTimeEnabledOnThisChannel = true;
                                    outChannel.RealTimeUsedByFxId = (uint)functionToBeWached;

                                }
                                // DIMCTRL2 is handled like DIMCTRL1 but fills the second control
                                // list.
                                funcDim.AddDimCtrl2Channel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [DIMOUTSTATUS]
                    else if (tmpStr.StartsWith(DimOutStatus))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != DimOutStatusEnd)
                        {
                            // Status entries are input channels. Lines not mapped to 0 are
                            // skipped, with no virtual-signal alternative here.
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                funcDim.AddDimOutStatusChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [ONOFFOUTPUT]
                    else if (tmpStr.StartsWith(DimmerOnOffOut))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];

                        while (tmpStr != DimmerOnOffOutEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                // On/off outputs get the inversion flag but are never marked for
                                // real-time use, even after a [WATCH] subsection.
                                funcDim.AddDimOnOffOutputChannel(ref outChannel);
                            }
                            else
                            {

                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    else
                    {
                    }
                    // Advances past the handled line or subsection end marker; unknown lines are
                    // ignored.
                    tmpStr = m_ConfLines[++m_LineIndex];
                }
                // The dimmer is registered first. If that call throws, the Analink registration
                // below is skipped and the method returns false.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(functionId, funcDim);
                if (isLuxInUse)
                {
                    // Uses the same functionId as the main registration, so the two lists refer to
                    // the function by one id.
                    GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(functionId);
                }

            }
            catch
            {
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Reads an alarm block made of timing settings and subsections for start inputs, alarm and
        /// zone inputs, flashing lights, siren, status and buzzer outputs. Unlike the other
        /// parsers, its entries can carry extra lines and can be ignored by type.
        /// </summary>
        static bool Parse_AlarmFunction()
        {
            bool isOk = true;
            try
            {
                bool valueBool = false;
                bool valueBoolInv = false;


                uint functionId = 0;
                DuplineComplexFunctions.AlarmFunction funcAlarm =
                    new DuplineComplexFunctions.AlarmFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                DuplineChannels.DupChannelAddress addr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel inChannel =
                    new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);
                DuplineChannels.DuplineOutputChannel outChannel =
                    new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, addr);

                uint inVirtSignal = 0;
                uint inVirtSignalFxId = 0;
                // used as local variables.
                uint doErrorReport = 0;
                // doErrorReport and onCounter hold the two numbers read from the lines that follow
                // each ALARM IN or ZONE IN address.
                uint onCounter = 0;


                m_LineIndex++;
                // Reading starts after the opening line and stops with m_LineIndex on
                // AlarmFunctionEnd.
                string tmpStr = m_ConfLines[m_LineIndex];

                while (tmpStr != AlarmFunctionEnd)
                {
                    #region FXID=
                    if (tmpStr.StartsWith(FunctionId))
                    {
                        functionId = Parse_Any_Number_To_Uint32(tmpStr);
                        funcAlarm.SetFunctionId(functionId);
                    }
                    #endregion

                    #region [ARMTIME=]
                    else if (tmpStr.StartsWith(ArmTime))
                    {
                        // The arm time and filter delays are passed exactly as parsed. Unit and
                        // range handling are left to the setters.
                        funcAlarm.SetArmTime(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region [FILTERINPUT=]
                    else if (tmpStr.StartsWith(FilterInput))
                    {
                        funcAlarm.SetContactInputDelay(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region [FILTERZONEINPUT=]
                    else if (tmpStr.StartsWith(FilterZoneInput))
                    {
                        funcAlarm.SetContactInputDelayZone(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region [ONTIME=]
                    else if (tmpStr.StartsWith(OnTime))
                    {
                        // The siren on and off times here are separate settings from the siren
                        // time inside the [SIREN] subsection.
                        funcAlarm.SetSirenOnTime(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion

                    #region [OFFTIME=]
                    else if (tmpStr.StartsWith(OffTime))
                    {
                        funcAlarm.SetSirenOffTime(Parse_Any_Number_To_Uint32(tmpStr));
                    }
                    #endregion                     

                    #region [ALARM START]
                    else if (tmpStr.StartsWith(AlarmStart))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != AlarmStartEnd)
                        {
                            // In the alarm subsections, the first character mapped to 0 means a
                            // Dupline address and 1 means a virtual signal. Any other value makes
                            // the line be skipped rather than read as a signal.
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                funcAlarm.SetAlarmStartChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                // A virtual main-start entry passes its signal number, function id
                                // and inversion flag.
                                funcAlarm.SetFxMainStartInId(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [ALARM IN]
                    else if (tmpStr.StartsWith(AlarmIn))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != AlarmInEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];

                                // Each alarm input takes three consecutive lines: the address, an
                                // error-report number and an on-counter number. For an address at
                                // index n, the numbers are read from n+1 and n+2, and the loop's
                                // advance then lands on n+3.
                                tmpStr = m_ConfLines[++m_LineIndex];
                                doErrorReport = 0;
                                doErrorReport = Parse_Any_Number_To_Uint32(tmpStr);

                                tmpStr = m_ConfLines[++m_LineIndex];
                                onCounter = 0;
                                onCounter = Parse_Any_Number_To_Uint32(tmpStr);

                                // The two follow-up lines are consumed without being compared to
                                // AlarmInEnd, so an end marker in their place is read as a number
                                // and not as the end of the subsection.
                                funcAlarm.AddAlarmInputChannel(ref inChannel, valueBool, valueBoolInv, doErrorReport, onCounter);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [ZONE START]
                    else if (tmpStr.StartsWith(ZoneStart))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != ZoneStartEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];
                                // Zone start accepts both Dupline addresses and virtual signals,
                                // like alarm start, but calls the zone methods.
                                funcAlarm.AddZoneStartChannel(ref inChannel, valueBool, valueBoolInv);
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                funcAlarm.SetFxZoneStartInId(inVirtSignal, inVirtSignalFxId, valueBoolInv);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [ZONE IN]
                    else if (tmpStr.StartsWith(ZoneIn))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != ZoneInEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                inChannel = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[addr.GetAddressAsNumber()];

                                // Zone inputs use the same three-line layout as alarm inputs:
                                // address, error-report number, on-counter number.
                                tmpStr = m_ConfLines[++m_LineIndex];
                                doErrorReport = 0;
                                doErrorReport = Parse_Any_Number_To_Uint32(tmpStr);

                                tmpStr = m_ConfLines[++m_LineIndex];
                                onCounter = 0;
                                onCounter = Parse_Any_Number_To_Uint32(tmpStr);


                                // The two numbers read just above are passed together with the
                                // channel and its state and inversion flags.
                                funcAlarm.AddZoneInputChannel(ref inChannel, valueBool, valueBoolInv, doErrorReport, onCounter);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [FLASH OUT]
                    else if (tmpStr.StartsWith(FlashOut))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != FlashOutEnd)
                        {
                            // The flash interval key is tested first. After that, only
                            // virtual-signal lines count, and Dupline addresses in this subsection
                            // are ignored.
                            if (tmpStr.StartsWith(FlashInterval))
                            {
                                funcAlarm.SetLightFlashTime(Parse_Any_Number_To_Uint32(tmpStr));
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 1)
                            {
                                Parse_Any_Virt_Signal(tmpStr, out inVirtSignal, out inVirtSignalFxId, out valueBoolInv);
                                // Only the signal number is passed; the entry's function id and
                                // inversion flag are dropped.
                                funcAlarm.AddLightFlashChannel(inVirtSignal);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }

                    }
                    #endregion

                    #region [SIREN]
                    else if (tmpStr.StartsWith(Siren))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != SirenEnd)
                        {
                            // SirenTime is tested before the address check, so that setting line
                            // is never read as a channel.
                            if (tmpStr.StartsWith(SirenTime))
                            {
                                funcAlarm.SetSirenTime(Parse_Any_Number_To_Uint32(tmpStr));
                            }
                            else if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    // As elsewhere, inversion is written onto the shared output
                                    // channel object before it is fetched.
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                               
                                funcAlarm.AddSirenOutput(ref outChannel);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [STATUS]
                    else if (tmpStr.StartsWith(Status))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != StatusEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                // Each status line results in one SetStatusOutput call, made in
                                // file order.
                                funcAlarm.SetStatusOutput(ref outChannel);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion

                    #region [BUZZER OUT]
                    else if (tmpStr.StartsWith(BuzzerOut))
                    {
                        tmpStr = m_ConfLines[++m_LineIndex];
                        while (tmpStr != BuzzerOutEnd)
                        {
                            if (Parse_Char_To_Number(tmpStr[0]) == 0)
                            {
                                Parse_Dupline_Input(tmpStr, out addr, out valueBool, out valueBoolInv);
                                if (valueBoolInv == true)
                                {
                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()].InvertEnable = true;
                                }
                                outChannel = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[addr.GetAddressAsNumber()];
                                // Each buzzer line results in one SetBuzzerOutput call; the
                                // inversion flag has already been applied to the shared channel.
                                funcAlarm.SetBuzzerOutput(ref outChannel);
                            }
                            tmpStr = m_ConfLines[++m_LineIndex];
                        }
                    }
                    #endregion
                    // There is no final else branch here, but the effect is the same: lines
                    // matching no prefix simply fall through to this advance.
                    tmpStr = m_ConfLines[++m_LineIndex];
                }
                // The alarm function is registered only once its end marker has been reached,
                // under id 0 if no FXID line was found.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(functionId, funcAlarm);
            }
            catch
            {
                // Any exception inside the block turns into a false result, and the alarm object
                // is not registered.
                isOk = false;
            }
            return isOk;
        }
    }
}
