/*
 * Turns sections of the loaded configuration lines into configured function objects. Each parser
 * starts on a section's header line and walks the shared m_ConfLines with the shared m_LineIndex
 * until that section's exact end marker. Along the way it feeds each recognised setting or
 * sub-list into a freshly built function object. Sub-lists are read in nested loops that stop on
 * their own end markers, and the outer loop's last step moves past whatever line it handled, so a
 * successful parser returns with m_LineIndex on its end marker. Channel entries are resolved to
 * objects already held in the global input and output dictionaries, while other entries go through
 * Parse_Any_Virt_Signal. Only at the end is the object registered under its parsed id; an
 * exception anywhere makes the parser return false without registering it.
 */
using System;
using System.Linq;
using System.Threading;

namespace SmartHouseController
{
    partial class HandleParseConfigFile
    {
        //-------------------------- KNOWN FUNCTIONS ----------------------------------

        private static bool Parse_SmokeFunction()
        {
            // Stays true unless something inside the try block throws; no other path reports
            // failure to the caller.
            bool success = true;
            
            // The try covers everything, including registration at the end, so a failure part-way
            // leaves this function unregistered. Flags already written to shared global output
            // channels stay set.
            try
            {
                // Scratch values reused for every entry line; each Parse_Dupline_Input or
                // Parse_Any_Virt_Signal call overwrites them through out parameters before they
                // are read.
                bool RuleInverted = false;
                bool ActiveHighEnabled = false;
                uint FxFunctionId = 0;
                // Collects every setting parsed below and is handed to the global function lists
                // only after SmokeFunctionEnd has been reached.
                DuplineComplexFunctions.SmokeAlarmFunction SmokeAlarmFunk = new DuplineComplexFunctions.SmokeAlarmFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                // These placeholder channels on address 0,0,0 are replaced by dictionary lookups
                // before any entry uses them, so no function ever receives them.
                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                DuplineChannels.DuplineOutputChannel TempOutCh = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                // Type and id of a non-channel entry as returned by Parse_Any_Virt_Signal.
                uint FxType = 0, FxId = 0;
                
                //---- Start reading from the  first line
                m_LineIndex++;
                // On entry m_LineIndex points at the section header, so the increment above skips
                // the header and this reads the first setting line.
                string Line = m_ConfLines[m_LineIndex];

                // The end marker must equal the whole line exactly, while settings below are
                // matched only by prefix. A marker line with extra characters is not recognised
                // and reading carries on into the following lines.
                while (Line != SmokeFunctionEnd)
                {
                    // The prefix tests run in order and the first match wins. A line matching none
                    // of them is not an error; it is simply stepped over by the advance at the
                    // bottom of the loop.
                    if (Line.StartsWith(FunctionId))
                    {
                        // Kept in a local as well because it is the registration key at the end;
                        // without a FunctionId line the function is registered under 0, and with
                        // several such lines the last one wins.
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        SmokeAlarmFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if(Line.StartsWith(ArmTime))
                        {
                            // The ArmTime value is stored through SetResetTime.
                            SmokeAlarmFunk.SetResetTime(Parse_Any_Number_To_Uint32(Line));
                        }
                        else
                        if (Line.StartsWith(OnTime))
                        {
                            SmokeAlarmFunk.SetSirenOnTime(Parse_Any_Number_To_Uint32(Line));
                        }
                        else
                            if (Line.StartsWith(OffTime))
                            {
                                SmokeAlarmFunk.SetSirenOffTime(Parse_Any_Number_To_Uint32(Line));
                            }
                            else
                                if (Line.StartsWith(AlarmStart))
                                {
                                    // Pre-increment moves to the first entry after the sub-list
                                    // header, so the header itself is never parsed as an entry.
                                    Line = m_ConfLines[++m_LineIndex];

                                    // Runs until the exact AlarmStartEnd line; every line in
                                    // between is treated as an entry.
                                    while (Line != AlarmStartEnd)
                                    {
                                        // Entries are classified by their first character alone:
                                        // one that parses to 0 is read as a Dupline channel
                                        // address, anything else as a signal. An empty line throws
                                        // on Line[0] and fails the whole section.
                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                        {
                                            // The parsed address must already be a key in the
                                            // global input dictionary; this code only looks
                                            // channels up and never adds them.
                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                            TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                            // The entry's ActiveHighEnabled and RuleInverted
                                            // settings travel with the channel into the reset
                                            // list.
                                            SmokeAlarmFunk.AddResetInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                        }
                                        else
                                        {
                                            // For non-channel entries only type, id and inversion
                                            // are kept, and they are added as reset sources.
                                            Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                            SmokeAlarmFunk.AddResetFxInput(FxType, FxId, RuleInverted);
                                        }

                                        // When this lands on AlarmStartEnd the inner loop stops,
                                        // and the outer advance at the bottom then steps past the
                                        // marker.
                                        Line = m_ConfLines[++m_LineIndex];
                                    }

                                }
                                else
                                    if (Line.StartsWith(AlarmIn))
                                    {

                                        // Same entry format and classification as the reset list,
                                        // but these entries become alarm inputs.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != AlarmInEnd)
                                        {
                                            if (Parse_Char_To_Number(Line[0]) == 0)
                                            {
                                                // ActiveHighEnabled and RuleInverted are reset by
                                                // this call for every entry, so no setting leaks
                                                // from the previous line.
                                                Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                                TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                SmokeAlarmFunk.AddAlarmInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                            }
                                            else
                                            {
                                                Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                                // Non-channel alarm entries go through
                                                // AddFxAndOtherInput rather than a channel method.
                                                SmokeAlarmFunk.AddFxAndOtherInput(FxType, FxId, RuleInverted);
                                            }

                                            // Stops on the exact AlarmInEnd line.
                                            Line = m_ConfLines[++m_LineIndex];
                                        }
                                    }
                                    else
                                        if (Line.StartsWith(Siren))
                                        {
                                            // The siren list mixes a SirenTime line with channel
                                            // output entries; any other line is skipped.
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != SirenEnd)
                                            {
                                                // SirenTime is tested before the first-character
                                                // check, so a timing line is never mistaken for a
                                                // channel entry.
                                                if (Line.StartsWith(SirenTime))
                                                {
                                                    SmokeAlarmFunk.SetSirenTime(Parse_Any_Number_To_Uint32(Line));
                                                }
                                                else
                                                    if (Parse_Char_To_Number(Line[0]) == 0)
                                                    {
                                                        // Output entries share the input line format;
                                                        // ActiveHighEnabled is parsed but unused for
                                                        // outputs, and RuleInverted only drives the flag
                                                        // below.
                                                        Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                        //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                        if (RuleInverted)
                                                        {
                                                            // Writes straight into the shared global output
                                                            // channel, so the inversion affects every function
                                                            // using that address and is never cleared here, even
                                                            // if the parse later fails.
                                                            GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                        }

                                                        // Fetches the same shared object whose flag was just
                                                        // set, so the siren list receives the
                                                        // already-inverted channel.
                                                        TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                        SmokeAlarmFunk.AddSirenOutput(ref TempOutCh);
                                                    }

                                                // Advances within the siren list until the exact
                                                // SirenEnd line.
                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }
                                        else
                                            if (Line.StartsWith(Status))
                                            {
                                                // The status list accepts channel entries only;
                                                // lines whose first character does not parse to 0
                                                // are stepped over.
                                                Line = m_ConfLines[++m_LineIndex];

                                                while (Line != StatusEnd)
                                                {
                                                    if (Parse_Char_To_Number(Line[0]) == 0)
                                                    {
                                                        Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                        //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                        if (RuleInverted)
                                                        {
                                                            GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                        }

                                                        TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                        // Every channel entry in the list is passed to
                                                        // SetStatusOutput in order.
                                                        SmokeAlarmFunk.SetStatusOutput(ref TempOutCh);
                                                    }

                                                    Line = m_ConfLines[++m_LineIndex];
                                                }
                                            }

                    // Steps off the line just handled: a single-value setting, a skipped line, or
                    // the end marker an inner loop stopped on. When this lands on SmokeFunctionEnd
                    // the loop exits and m_LineIndex stays on that marker for the caller.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Reached only when every line of the section parsed without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, SmokeAlarmFunk);
            }
            catch
            {
                // Every exception type is swallowed; the caller sees only false, and m_LineIndex
                // is left wherever the failure happened.
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_WaterFunction()
        {
            // Same failure scheme as the smoke parser: true unless something inside the try
            // throws.
            bool success = true;
            
            try
            {
                bool RuleInverted = false;
                bool ActiveHighEnabled = false;
                uint FxFunctionId = 0;
                // Built up line by line below and registered only after WaterFunctionEnd is
                // reached.
                DuplineComplexFunctions.WaterAlarmFunction WaterAlarmFunk = new DuplineComplexFunctions.WaterAlarmFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);
                // Placeholder address and channels, replaced by dictionary lookups before any
                // entry uses them.
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                DuplineChannels.DuplineOutputChannel TempOutCh = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                uint FxType = 0, FxId = 0;
                
                //---- Start reading from the  first line
                m_LineIndex++;
                // Reads the first line after the header that m_LineIndex pointed to on entry.
                string Line = m_ConfLines[m_LineIndex];

                // Dispatch and sub-list layout follow the smoke parser; the end marker and the
                // handling of the alarm input list differ.
                while (Line != WaterFunctionEnd)
                {
                    // Without a FunctionId line the function is registered under 0.
                    if (Line.StartsWith(FunctionId))
                    {
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        WaterAlarmFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(ArmTime))
                        {
                            // ArmTime is stored as the reset time here as well.
                            WaterAlarmFunk.SetResetTime(Parse_Any_Number_To_Uint32(Line));
                        }
                        else
                            if (Line.StartsWith(OnTime))
                            {
                                WaterAlarmFunk.SetSirenOnTime(Parse_Any_Number_To_Uint32(Line));
                            }
                            else
                                if (Line.StartsWith(OffTime))
                                {
                                    WaterAlarmFunk.SetSirenOffTime(Parse_Any_Number_To_Uint32(Line));
                                }
                                else
                                    if (Line.StartsWith(AlarmStart))
                                    {

                                        // Moves onto the first reset entry; entries run until the
                                        // exact AlarmStartEnd line.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != AlarmStartEnd)
                                        {
                                            // A first character parsing to 0 marks a channel
                                            // address; anything else is a signal entry. An empty
                                            // line throws here.
                                            if (Parse_Char_To_Number(Line[0]) == 0)
                                            {
                                                Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                                // The channel must already exist in the global input
                                                // dictionary; it is looked up, not created.
                                                TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                WaterAlarmFunk.AddResetInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                            }
                                            else
                                            {
                                                Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                                // Non-channel reset entries become reset sources
                                                // through AddResetFxInput.
                                                WaterAlarmFunk.AddResetFxInput(FxType, FxId, RuleInverted);
                                            }

                                            Line = m_ConfLines[++m_LineIndex];
                                        }
                                    }
                                    else
                                        if (Line.StartsWith(AlarmIn))
                                        {

                                            // Alarm inputs run until the exact AlarmInEnd line.
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != AlarmInEnd)
                                            {
                                                // Only channel entries are used here. A line whose
                                                // first character does not parse to 0 is stepped
                                                // over, whereas the smoke parser adds such lines
                                                // through AddFxAndOtherInput.
                                                if (Parse_Char_To_Number(Line[0]) == 0)
                                                {
                                                    Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                                    TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                    WaterAlarmFunk.AddAlarmInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                                }

                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }
                                        else
                                            if (Line.StartsWith(Siren))
                                            {
                                                // Siren list: a SirenTime line plus channel output
                                                // entries.
                                                Line = m_ConfLines[++m_LineIndex];

                                                while (Line != SirenEnd)
                                                {
                                                    // Tested before the first-character check so the
                                                    // timing line is not classified as a channel.
                                                    if (Line.StartsWith(SirenTime))
                                                    {
                                                        WaterAlarmFunk.SetSirenTime(Parse_Any_Number_To_Uint32(Line));
                                                    }
                                                    else
                                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                                        {
                                                            // RuleInverted is the only parsed flag that matters
                                                            // for an output entry.
                                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                            //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                            if (RuleInverted)
                                                            {
                                                                // Sets inversion on the shared global output channel
                                                                // for every user of that address; it stays set if a
                                                                // later line fails.
                                                                GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                            }

                                                            // The lookup returns the same object just flagged,
                                                            // so the siren list gets the inverted channel.
                                                            TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                            WaterAlarmFunk.AddSirenOutput(ref TempOutCh);
                                                        }

                                                    Line = m_ConfLines[++m_LineIndex];
                                                }
                                            }
                                            else
                                                if (Line.StartsWith(Status))
                                                {
                                                    // Status list: channel entries only, until the exact
                                                    // StatusEnd line.
                                                    Line = m_ConfLines[++m_LineIndex];

                                                    while (Line != StatusEnd)
                                                    {
                                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                                        {
                                                            // Same output handling as the siren list: parse,
                                                            // optionally flag inversion, then look up the shared
                                                            // channel.
                                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                            //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                            if (RuleInverted)
                                                            {
                                                                GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                            }

                                                            TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                            // Each channel entry in the list is passed to
                                                            // SetStatusOutput in turn.
                                                            WaterAlarmFunk.SetStatusOutput(ref TempOutCh);
                                                        }

                                                        Line = m_ConfLines[++m_LineIndex];
                                                    }
                                                }

                    // Steps off the handled line; the loop ends with m_LineIndex resting on
                    // WaterFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registration happens only after the whole section parsed without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, WaterAlarmFunk);
            }
            catch
            {
                // Any exception ends the parse with false and leaves m_LineIndex at the failing
                // line.
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_CalenderFunction()
        {
            // True unless an exception occurs while reading the section.
            bool success = true;

            try
            {
                // Filled by ParseAnyKindOfDate for each date line; as out parameters they are
                // rewritten every time, so nothing carries over between lines.
                byte OnMonth = 0, OnDay = 0, OffMonth = 0, OffDay = 0;
                uint FxFunctionId = 0;
                // Collects the FunctionId and the dates list, then is registered at the end.
                DuplineBasicFunctions.Calendar Calendar = new DuplineBasicFunctions.Calendar(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;

                // First line after the section header that m_LineIndex pointed to on entry.
                string Line = m_ConfLines[m_LineIndex];
                // Only FunctionId and the dates list are recognised; every other line is stepped
                // over by the advance at the bottom.
                while (Line != CalenderFunctionEnd)
                {

                    if (Line.StartsWith(FunctionId))
                    {
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        Calendar.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(Dates))
                        {
                            // Every line up to the exact DatesEnd line is one date entry; there is
                            // no first-character check, so each line goes to ParseAnyKindOfDate.
                            Line = m_ConfLines[++m_LineIndex];

                            while (Line != DatesEnd)
                            {
                                // One line yields both an on date and an off date.
                                ParseAnyKindOfDate(Line, out OnMonth, out OnDay, out OffMonth, out OffDay);
                                // For each line the off date is added before the on date.
                                Calendar.AddOffDate(OffMonth, OffDay);
                                Calendar.AddOnDate(OnMonth, OnDay);
                                Line = m_ConfLines[++m_LineIndex];
                            }
                        }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // CalenderFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registered under the parsed id, or 0 if no FunctionId line appeared.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, Calendar);
            }
            catch
            {
                // Any exception, including one from a malformed date line, makes the section fail
                // as a whole.
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_WatchFunction()
        {
            bool success = true;

            try
            {
                // Day selection and clock time, rewritten by ParseAnyKindOfTime for every time
                // entry.
                byte OnOffDays = 0;
                uint FxFunctionId = 0;
                // Type and id of a signal from the Calendar list.
                uint SeqFxType = 0, SeqFxId = 0;
                ushort Hours = 0, Min = 0;
                bool RuleInverted = false;
                // Collects normal and calendar on and off times plus the calendar reference before
                // registration.
                DuplineBasicFunctions.Watch Watch = new DuplineBasicFunctions.Watch(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;

                // First line after the section header.
                string Line = m_ConfLines[m_LineIndex];
                // The first matching prefix wins: Calendar is tested before CalendarOn and
                // CalendarOff, so those two branches are reached only by lines that do not start
                // with the Calendar marker's text.
                while (Line != WatchFunctionEnd)
                {
                    if (Line.StartsWith(FunctionId))
                    {
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        // The same id is the registration key at the end.
                        Watch.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(NormalOn))
                        {

                            // Every line up to the exact NormalOnEnd line is one time entry added
                            // as a normal on time.
                            Line = m_ConfLines[++m_LineIndex];

                            while (Line != NormalOnEnd)
                            {
                                // No first-character check: each line is parsed as a time entry.
                                ParseAnyKindOfTime(Line, out OnOffDays, out Hours, out Min);
                                Watch.AddNormalOnTime(OnOffDays, Hours, Min);
                                Line = m_ConfLines[++m_LineIndex];
                            }

                        }
                        else
                            if (Line.StartsWith(NormalOff))
                            {

                                // Normal off times use the same line format as the on times and
                                // run until NormalOffEnd.
                                Line = m_ConfLines[++m_LineIndex];

                                while (Line != NormalOffEnd)
                                {
                                    ParseAnyKindOfTime(Line, out OnOffDays, out Hours, out Min);
                                    Watch.AddNormalOffTime(OnOffDays, Hours, Min);
                                    Line = m_ConfLines[++m_LineIndex];
                                }
                            }
                            else
                                if (Line.StartsWith(Calendar))
                                {
                                    // Calendar reference list, read until the exact CalendarEnd
                                    // line.
                                    Line = m_ConfLines[++m_LineIndex];
                                    while (Line != CalendarEnd)
                                    {

                                        // Only entries whose first character parses to 1 are read;
                                        // lines whose first character parses to any other value
                                        // are skipped.
                                        if (Parse_Char_To_Number(Line[0]) == 1)
                                        {
                                            // RuleInverted is parsed but not passed on; only type
                                            // and id reach SetCalendarId.
                                            Parse_Any_Virt_Signal(Line, out SeqFxType, out SeqFxId, out RuleInverted);
                                            // With several qualifying lines, SetCalendarId is
                                            // called once for each in list order.
                                            Watch.SetCalendarId(SeqFxType, SeqFxId);
                                        }

                                        Line = m_ConfLines[++m_LineIndex];
                                    }
                                }
                                else
                                    if (Line.StartsWith(CalendarOn))
                                    {

                                        // Calendar on times, one per line until the exact
                                        // CalendarOnEnd line.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != CalendarOnEnd)
                                        {
                                            // Same time format as the normal lists.
                                            ParseAnyKindOfTime(Line, out OnOffDays, out Hours, out Min);
                                            Watch.AddCalendarOnTime(OnOffDays, Hours, Min);
                                            Line = m_ConfLines[++m_LineIndex];
                                        }

                                    }
                                    else
                                        if (Line.StartsWith(CalendarOff))
                                        {

                                            // Calendar off times, one per line until the exact
                                            // CalendarOffEnd line.
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != CalendarOffEnd)
                                            {
                                                ParseAnyKindOfTime(Line, out OnOffDays, out Hours, out Min);
                                                Watch.AddCalendarOffTime(OnOffDays, Hours, Min);
                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // WatchFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registered only after the whole section parsed without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, Watch);
            }
            catch
            {
                // A malformed time line or a missing end marker both end here with false.
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_TimerFunction()
        {
            bool success = true;

            try
            {
                // Scratch flags filled per entry by Parse_Dupline_Input or Parse_Any_Virt_Signal.
                bool ActiveHighEnabled = false;
                bool RuleInverted = false;
                uint FxFunctionId = 0;
                uint Fx_type = 0, Fx_id = 0;
                // Placeholder address and channels; lookups replace them before any use.
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);

                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                DuplineChannels.DuplineOutputChannel TempOutCh = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);

                // Timer function; its id is also written into each output channel in the output
                // list.
                DuplineBasicFunctions.TimerFx TimerFunk = new DuplineBasicFunctions.TimerFx(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;
                // First line after the section header.
                string Line = m_ConfLines[m_LineIndex];

                // Dispatch follows the other parsers, except that the output list markers are
                // written as literal text.
                while (Line != TimerFunctionEnd)
                {
                    if (Line.StartsWith(FunctionId))
                    {
                        // FxFunctionId must be read before the [OUTPUT] list, because each output
                        // channel copies it. Outputs listed before the FunctionId line are tagged
                        // with 0.
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        TimerFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(OnDelay))
                        {
                            // OnDelay is taken as a single number from the line.
                            TimerFunk.SetOnDelay(Parse_Any_Number_To_Uint32(Line));
                        }
                        else
                            if (Line.StartsWith(OffDelay))
                            {
                                // OffDelay is read the same way.
                                TimerFunk.SetOffDelay(Parse_Any_Number_To_Uint32(Line));
                            }
                            else
                                if (Line.StartsWith(StartIn))
                                {
                                    // Start inputs: channel entries go to AddStartInChannel, other
                                    // entries to AddFxAndOtherStartInInput, until the exact
                                    // StartInEnd line.
                                    Line = m_ConfLines[++m_LineIndex];

                                    while (Line != StartInEnd)
                                    {
                                        // An empty line throws on Line[0] and fails the whole
                                        // section.
                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                        {
                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                            // The address must already be present in the global
                                            // input dictionary.
                                            TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                            TimerFunk.AddStartInChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                        }
                                        else
                                        {
                                            Parse_Any_Virt_Signal(Line, out Fx_type, out Fx_id, out RuleInverted);
                                            TimerFunk.AddFxAndOtherStartInInput(Fx_type, Fx_id, RuleInverted);
                                        }

                                        Line = m_ConfLines[++m_LineIndex];
                                    }

                                }
                                else
                                    if (Line.StartsWith(StopIn))
                                    {
                                        // Stop inputs use the same split between channel and
                                        // signal entries, until the exact StopInEnd line.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != StopInEnd)
                                        {
                                            if (Parse_Char_To_Number(Line[0]) == 0)
                                            {
                                                Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                                // Looked up in the shared input dictionary, not
                                                // created.
                                                TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                TimerFunk.AddStopInChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                            }
                                            else
                                            {
                                                Parse_Any_Virt_Signal(Line, out Fx_type, out Fx_id, out RuleInverted);
                                                TimerFunk.AddFxAndOtherStopInInput(Fx_type, Fx_id, RuleInverted);
                                            }

                                            Line = m_ConfLines[++m_LineIndex];
                                        }

                                    }
                                    else
                                        if (Line.StartsWith("[OUTPUT]"))
                                        {

                                            // The header is matched by prefix, but the loop below
                                            // only stops on a line that is exactly [END OUTPUT].
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != "[END OUTPUT]")
                                            {
                                                // Only channel entries are accepted as timer
                                                // outputs; other lines are skipped.
                                                if (Parse_Char_To_Number(Line[0]) == 0)
                                                {
                                                    Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                    //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                    if (RuleInverted)
                                                    {
                                                        // Inversion is set on the shared global channel and
                                                        // stays set for every user of that address.
                                                        GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                    }

                                                    // The dictionary holds shared channel objects, so
                                                    // the timer flags set below are seen by anything
                                                    // else using this address.
                                                    TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];

                                                    // ------ Flagga denna Output-kanal som Timer styrd
                                                    TempOutCh.TimerEnabledOnThisChannel = true;
                                                    // ------ Ge denna kanalen vilket timer-blocks id som styr
                                                    TempOutCh.TimerUsedByFxId = FxFunctionId;

                                                    // The channel is tagged with the timer id before it
                                                    // is added, so the function receives it already
                                                    // flagged.
                                                    TimerFunk.AddTimerOutputChannel(ref TempOutCh);
                                                }

                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // TimerFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registration comes last, so a failed section leaves only the flags already
                // written to output channels.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, TimerFunk);
            }
            catch
            {
                // Swallows every exception and reports only false.
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------    MultiGateFunction
        private static bool Parse_MultiGateFunction()
        {
            // True unless an exception occurs while reading the section.
            bool success = true;

            try
            {
                // Scratch flags rewritten per entry.
                bool RuleInverted = false, ActiveHighEnabled = false;
                uint FxFunctionId = 0;
                uint Fx_type = 0, Fx_id = 0;
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                DuplineChannels.DuplineOutputChannel TempOutCh = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                // Gate function that receives the type, inputs and outputs parsed below.
                DuplineBasicFunctions.Multigate MultiGateFunk = new DuplineBasicFunctions.Multigate(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;
                // First line after the section header.
                string Line = m_ConfLines[m_LineIndex];

                // Reads until the exact MultiGateFunctionEnd line.
                while (Line != MultiGateFunctionEnd)
                {
                    if (Line.StartsWith(FunctionId))
                    {
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        // Same id is used as the registration key at the end.
                        MultiGateFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(GateType))
                        {
                            // Every line up to the exact GateTypeEnd line carries a gate type;
                            // with several lines SetGateType is called for each in turn.
                            Line = m_ConfLines[++m_LineIndex];

                            while (Line != GateTypeEnd)
                            {
                                // Only the first character is parsed, so the rest of the line is
                                // ignored; an empty line throws here.
                                MultiGateFunk.SetGateType((uint)(Parse_Char_To_Number(Line[0])));
                                Line = m_ConfLines[++m_LineIndex];
                            }
                        }
                        else
                            if (Line.StartsWith(GateInput))
                            {
                                // Gate inputs: channel entries and signal entries, until the exact
                                // GateInputEnd line.
                                Line = m_ConfLines[++m_LineIndex];

                                while (Line != GateInputEnd)
                                {
                                    if (Parse_Char_To_Number(Line[0]) == 0)
                                    {
                                        Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                        // The address must already exist in the global input
                                        // dictionary.
                                        TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                        MultiGateFunk.AddGateInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                    }
                                    else
                                    {
                                        // Signal entries keep type, id and inversion only.
                                        Parse_Any_Virt_Signal(Line, out Fx_type, out Fx_id, out RuleInverted);
                                        MultiGateFunk.AddFxAndOtherGateInput(Fx_type, Fx_id, RuleInverted);
                                    }

                                    Line = m_ConfLines[++m_LineIndex];
                                }

                            }
                            else
                                if (Line.StartsWith(GateOutput))
                                {

                                    // Gate outputs: channel entries only, until the exact
                                    // GateOutputEnd line.
                                    Line = m_ConfLines[++m_LineIndex];

                                    while (Line != GateOutputEnd)
                                    {
                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                        {
                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                            //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                            if (RuleInverted)
                                            {
                                                // Sets inversion on the shared global channel for
                                                // every user of that address.
                                                GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                            }

                                            TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                            // The channel passed is the shared object just
                                            // flagged.
                                            MultiGateFunk.AddGateOutputChannel(ref TempOutCh);
                                        }

                                        Line = m_ConfLines[++m_LineIndex];
                                    }
                                }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // MultiGateFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registered only after a complete, exception-free parse.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, MultiGateFunk);
            }
            catch
            {
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_SequenceFunction()
        {
            // True unless something inside the try throws.
            bool success = true;

            try
            {
                // Scratch flags rewritten per entry.
                bool RuleInverted = false, ActiveHighEnabled = false;
                uint FxFunctionId = 0;
                // Signal type and id from input and output entries.
                uint FxType = 0, FxId = 0;
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                // No output channel placeholder is needed here, because output entries are read as
                // a signal line followed by two numbers.
                DuplineComplexFunctions.SequenceControlFunction SequenceFunk = new DuplineComplexFunctions.SequenceControlFunction(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;
                // First line after the section header.
                string Line = m_ConfLines[m_LineIndex];

                while (Line != SequenceFunctionEnd)
                {
                    if (Line.StartsWith(FunctionId))
                    {
                        // Same id is used as the registration key at the end.
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        SequenceFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(AutoRecycle))
                        {
                            // Only the value 1 switches auto recycle on; 0 and any other number
                            // turn it off.
                            if (Parse_Any_Number_To_Uint32(Line) == 1)
                            {
                                SequenceFunk.SetAutoRecycle(true);
                            }
                            else
                            {
                                SequenceFunk.SetAutoRecycle(false);
                            }
                        }
                        else
                            if (Line.StartsWith("RETRIGGERED"))
                            {
                                // Matched by literal text rather than a named constant; as with
                                // AutoRecycle, only 1 means true.
                                if (Parse_Any_Number_To_Uint32(Line) == 1)
                                {
                                    SequenceFunk.SetRetriggeredSequence(true);
                                }
                                else
                                {
                                    SequenceFunk.SetRetriggeredSequence(false);
                                }
                            }
                            else
                                if (Line.StartsWith(Inputs))
                                {
                                    // Start inputs: channel entries and signal entries, until the
                                    // exact InputsEnd line.
                                    Line = m_ConfLines[++m_LineIndex];

                                    while (Line != InputsEnd)
                                    {
                                        if (Parse_Char_To_Number(Line[0]) == 0)
                                        {
                                            Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                            // The address must already exist in the global input
                                            // dictionary.
                                            TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                            SequenceFunk.AddInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                        }
                                        else
                                        {
                                            Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                            // Non-channel inputs keep type, id and inversion.
                                            SequenceFunk.AddFxAndOtherInput(FxType, FxId, RuleInverted);
                                        }

                                        Line = m_ConfLines[++m_LineIndex];
                                    }

                                }
                                else
                                    if (Line.StartsWith(StopInput))
                                    {

                                        // Stop inputs, split the same way, until the exact
                                        // StopInputEnd line.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != StopInputEnd)
                                        {
                                            if (Parse_Char_To_Number(Line[0]) == 0)
                                            {
                                                Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                                // Looked up in the shared input dictionary, not
                                                // created.
                                                TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                SequenceFunk.AddStopInputChannel(ref TempInCh, ActiveHighEnabled, RuleInverted);
                                            }
                                            else
                                            {
                                                Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                                SequenceFunk.AddFxAndOtherStopInput(FxType, FxId, RuleInverted);
                                            }

                                            Line = m_ConfLines[++m_LineIndex];
                                        }

                                    }
                                    else
                                        if (Line.StartsWith("[OUTPUT]"))
                                        {

                                            // Each output step spans three consecutive lines: a
                                            // signal line, a command line and a time line.
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != "[END OUTPUT]")
                                            {
                                                // Only FxType from the signal line is kept; FxId and
                                                // RuleInverted are parsed but not passed on.
                                                Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                                SequenceFunk.AddSequenceFunction(FxType);

                                                // Second line of the step, the command. A comma is
                                                // appended so Parse_Number_Until_Comma always finds
                                                // a terminator; a line holding 5 is parsed as "5,".
                                                Line = m_ConfLines[++m_LineIndex];
                                                Line = Line + ',';
                                                SequenceFunk.AddFunctionCommand(Parse_Number_Until_Comma(ref Line));

                                                // Third line of the step, the time, read with the
                                                // same appended-comma trick.
                                                Line = m_ConfLines[++m_LineIndex];
                                                Line = Line + ',';
                                                SequenceFunk.AddSequenceTime(Parse_Number_Until_Comma(ref Line));

                                                // Moves to the next step's signal line or to [END
                                                // OUTPUT]. If a step has fewer than three lines, the
                                                // end marker is used up as a command or time and
                                                // reading carries on past the list until another
                                                // exact [END OUTPUT] line or an index error.
                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // SequenceFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registered only after a complete, exception-free parse.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, SequenceFunk);
            }
            catch
            {
                success = false;
            }

            return success;
        }

        //----------------------------------------------------------------------
        private static bool Parse_ThermostatFunction()
        {
            // True unless an exception occurs while reading the section.
            bool success = true;

            try
            {
                bool RuleInverted = false, ActiveHighEnabled = false;
                // -1 means no reference yet; the first qualifying entry in the ThermostatWatches
                // list sets it.
                int ThermostatReferenceChannel = -1;
                uint FxFunctionId = 0;
                uint FxType = 0, FxId = 0;
                DuplineChannels.DupChannelAddress TempDupAdr = new DuplineChannels.DupChannelAddress(0, 0, 0);
                DuplineChannels.DuplineInputChannel TempInCh = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                DuplineChannels.DuplineOutputChannel TempOutCh = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, TempDupAdr);
                // Thermostat function that receives the input, blocking entries, watches and both
                // output lists.
                DuplineBasicFunctions.ThermostatFx ThermostatFunk = new DuplineBasicFunctions.ThermostatFx(ref GlobalApplicationConfigClass.main_BusHandlerReference);

                //---- Start reading from the  first line
                m_LineIndex++;
                // First line after the section header.
                string Line = m_ConfLines[m_LineIndex];

                while (Line != ThermostatFunctionEnd)
                {
                    if (Line.StartsWith(FunctionId))
                    {
                        FxFunctionId = Parse_Any_Number_To_Uint32(Line);
                        // Same id is used as the registration key at the end.
                        ThermostatFunk.SetFunctionId(FxFunctionId);
                    }
                    else
                        if (Line.StartsWith(ThermostatInput))
                        {

                            // Thermostat input list: channel entries only, until the exact
                            // ThermostatInputEnd line.
                            Line = m_ConfLines[++m_LineIndex];

                            while (Line != ThermostatInputEnd)
                            {
                                if (Parse_Char_To_Number(Line[0]) == 0)
                                {
                                    Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                    TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                    // Only the channel and RuleInverted reach the function;
                                    // ActiveHighEnabled is parsed and dropped. Each channel entry
                                    // in the list is passed in turn.
                                    ThermostatFunk.SetThermostatInput(ref TempInCh, RuleInverted);
                                }

                                Line = m_ConfLines[++m_LineIndex];
                            }

                        }
                        else
                            if (Line.StartsWith(BlockedBy))
                            {

                                // Blocking list: channel and signal entries, until the exact
                                // BlockedByEnd line.
                                Line = m_ConfLines[++m_LineIndex];

                                while (Line != BlockedByEnd)
                                {
                                    if (Parse_Char_To_Number(Line[0]) == 0)
                                    {
                                        Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);
                                        TempInCh = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[TempDupAdr.GetAddressAsNumber()];
                                        // As with the thermostat input, only RuleInverted
                                        // accompanies the channel.
                                        ThermostatFunk.AddBlockedByInputChannel(ref TempInCh, RuleInverted);
                                    }
                                    else
                                    {
                                        Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                        // Signal entries keep type, id and inversion.
                                        ThermostatFunk.AddBlockedByFxInput(FxType, FxId, RuleInverted);
                                    }

                                    Line = m_ConfLines[++m_LineIndex];
                                }
                            }
                            else
                                if (Line.StartsWith(ThermostatWatches))
                                {

                                    // Watch list: only entries whose first character parses to 1
                                    // are read.
                                    Line = m_ConfLines[++m_LineIndex];

                                    while (Line != ThermostatWatchesEnd)
                                    {
                                        if (Parse_Char_To_Number(Line[0]) == 1)
                                        {
                                            // The first such entry's FxType becomes the reference
                                            // used to tag outputs; later entries still add watch
                                            // inputs but leave it unchanged. With entries of types
                                            // 7 then 9, the reference stays 7.
                                            Parse_Any_Virt_Signal(Line, out FxType, out FxId, out RuleInverted);
                                            //----REFERENCE CHANNEL HERE
                                            if(ThermostatReferenceChannel == -1)
                                                ThermostatReferenceChannel = (int)FxType;

                                            // Every qualifying entry is added, including the one
                                            // that set the reference.
                                            ThermostatFunk.AddEnegySaveWatchInput(FxType, FxId, RuleInverted);
                                        }

                                        Line = m_ConfLines[++m_LineIndex];
                                    }

                                }
                                else
                                    if (Line.StartsWith(ThermostatOutputs))
                                    {

                                        // Heat outputs: channel entries only, until the exact
                                        // ThermostatOutputsEnd line.
                                        Line = m_ConfLines[++m_LineIndex];

                                        while (Line != ThermostatOutputsEnd)
                                        {
                                            if (Parse_Char_To_Number(Line[0]) == 0)
                                            {
                                                Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                if (RuleInverted)
                                                {
                                                    // Sets inversion on the shared global channel for
                                                    // every user of that address.
                                                    GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                }
                                                
                                                TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                // Tagging depends on section order: outputs listed
                                                // before ThermostatWatches still see -1 and are
                                                // added untagged.
                                                if (ThermostatReferenceChannel != -1)
                                                {
                                                    TempOutCh.RealTimeEnabledOnThisChannel = true;
                                                    // The stored reference is the watch entry's FxType,
                                                    // not its FxId.
                                                    TempOutCh.RealTimeUsedByFxId = (uint)ThermostatReferenceChannel;
                                                }

                                                // The channel passed is the shared object just
                                                // flagged.
                                                ThermostatFunk.AddHeatOutputChannel(ref TempOutCh);
                                            }

                                            Line = m_ConfLines[++m_LineIndex];
                                        }

                                    }
                                    else
                                        if (Line.StartsWith(EsHeatOut))
                                        {
                                            // Energy-save outputs get the same inversion and
                                            // reference tagging, until the exact EsHeatOutEnd
                                            // line.
                                            Line = m_ConfLines[++m_LineIndex];

                                            while (Line != EsHeatOutEnd)
                                            {
                                                if (Parse_Char_To_Number(Line[0]) == 0)
                                                {
                                                    Parse_Dupline_Input(Line, out TempDupAdr, out ActiveHighEnabled, out RuleInverted);

                                                    //---- If the "rule" for this channel is inverted then "InvertEnable" all output
                                                    if (RuleInverted)
                                                    {
                                                        GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()].InvertEnable = true;
                                                    }

                                                    TempOutCh = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[TempDupAdr.GetAddressAsNumber()];
                                                    if (ThermostatReferenceChannel != -1)
                                                    {
                                                        TempOutCh.RealTimeEnabledOnThisChannel = true;
                                                        TempOutCh.RealTimeUsedByFxId = (uint)ThermostatReferenceChannel;
                                                    }

                                                    // Each channel entry in this list goes to
                                                    // SetEnergySaveOutputChannel in turn.
                                                    ThermostatFunk.SetEnergySaveOutputChannel(ref TempOutCh);
                                                }

                                                Line = m_ConfLines[++m_LineIndex];
                                            }
                                        }

                    // Steps past the handled line; the loop ends with m_LineIndex on
                    // ThermostatFunctionEnd.
                    Line = m_ConfLines[++m_LineIndex];
                }

                // Registered only after the whole section parsed without an exception.
                GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxFunctionId, ThermostatFunk);
            }
            catch
            {
                // Any failure returns false, but inversion and real-time flags already set on
                // shared output channels remain.
                success = false;
            }

            return success;
        }
        //-------------------------- END KNOWN FUNCTIONS ----------------------------------
    }
}
