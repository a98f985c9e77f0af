/*
 * Turns one section of the configuration text into a temperature-display or Elko-display function
 * object and registers it in the global function lists. Both parsers share the static cursor
 * m_LineIndex over m_ConfLines. On entry the cursor sits on the section's start line. They walk
 * forward key by key until the section's end marker and leave the cursor on that marker for the
 * caller. Each key either carries a value or opens a sub-block closed by its own end marker; block
 * lines name physical Dupline channels (first character parses to 0) or virtual signals (first
 * character parses to 1). Channels are not created here: they are looked up in the global input
 * and output channel dictionaries, which must already be filled, and some output channels are
 * changed in place. Any exception stops parsing, and the method returns false without registering
 * the function.
 */
using System;

namespace SmartHouseController
{
  partial class HandleParseConfigFile
  {
    /// <summary>
    /// Parses one temperature-display section. It returns true when the whole section was read and
    /// the function was registered. It returns false when any exception occurs, for example a
    /// missing end marker that runs the index past m_ConfLines, text that is not a number, or a
    /// channel address absent from a global dictionary.
    /// </summary>
    static bool Parse_TempDisplayFunction()
    {
      bool m_Return_OK = true;
      try
      {
        // Parse_Dupline_Input reports a software-input flag through this variable, but the value
        // is never read here.
        bool SoftWareInputWentwrongDummy = false;
        bool Invert = false;
        // Holds -1 while no watch id is pending. Otherwise it holds the XAddress of the first
        // virtual signal from a HeatEsWatch or CoolEsWatch block, and later HeatOutput or
        // CoolOutput blocks copy it onto their output channels. A watch block must therefore come
        // before an output block in the file for those outputs to be marked.
        int RealTimeServiceFxId = -1;
        // FxId stays 0 if the section has no FunctionId line, and the function is then registered
        // under 0.
        uint XAddress, YAddress, FxId;
        XAddress = YAddress = FxId = 0;
        //DuplineComplexFunctions

        DuplineComplexFunctions.TemperatureDisplay p_FxNewFunction = new DuplineComplexFunctions.TemperatureDisplay
          (ref GlobalApplicationConfigClass.main_BusHandlerReference);
        // These initial objects at address 0,0,0 only give the variables a value for the ref calls
        // below. Every use replaces them with the channel object taken from a global dictionary.
        DuplineChannels.DupChannelAddress l_Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
        DuplineChannels.DuplineInputChannel l_InputTemp = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, l_Address);
        DuplineChannels.DuplineOutputChannel l_Output = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, l_Address);

        // Steps past the start line so that the first key of the section is read.
        m_LineIndex++;
        string l_StrTemp = m_ConfLines[m_LineIndex];

        // The comparison is exact, so the end marker must match the whole line. If it never
        // appears, indexing runs past the end of m_ConfLines and the catch returns false.
        while (l_StrTemp != (TempDisplayFunctionEnd))
        {
          //FxId
          if (l_StrTemp.StartsWith(HandleParseConfigFile.FunctionId))
          {
            // The id is read from the key line itself. The other single values sit on the
            // following line.
            FxId = Parse_Any_Number_To_Uint32(l_StrTemp);
            p_FxNewFunction.SetFunctionId(FxId);
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatSetpoint))
          {
            // Single-value layout: the key line, then the value line, then one more line that the
            // increment below skips without checking it. The increment at the bottom of the loop
            // then reads the line after that. Convert.ToUInt16 throws on text that is not a whole
            // number in 0..65535, which ends parsing with false.
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartHeatSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsSetpoint))
          {
            // Keys are matched with StartsWith and the first matching branch wins. If one key text
            // is a prefix of another, the longer key must be tested first.
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartHeatEsSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartCoolSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartCoolEsSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatOnCycle))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            // The HeatOnCycle value goes to SetDispLostCycle as a 32-bit unsigned number, using
            // the same value-line-plus-skipped-line layout.
            p_FxNewFunction.SetDispLostCycle(Convert.ToUInt32(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.DataLinkSync))
          {

            // Block layout: the lines after the key are read until the block's end marker. The
            // inner loop stops with m_LineIndex on that marker, and the bottom of the outer loop
            // moves past it.
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.DataLinkSyncEnd))
            {
              //virtual
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                // Only virtual entries are used here. XAddress becomes the sync function id, and
                // YAddress and Invert are discarded. Lines with any other first character are
                // skipped.
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                p_FxNewFunction.SetDataLinkSyncFxId(XAddress);
              }

              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.OperationMode))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.OperationModeEnd)
            {
              // The first character of each line is converted and passed as the mode, one call per
              // line. The rest of the line is ignored.
              p_FxNewFunction.SetDisplayOperationMode((byte)Parse_Char_To_Number(l_StrTemp[0]));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.DataLinkChannel))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.DataLinkChannelEnd))
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // The same address number is looked up in both the input and the output
                // dictionary, so the channel must be registered in each. A missing key throws
                // KeyNotFoundException and the method returns false.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetDataLinkChannelIn(ref l_InputTemp);
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetDataLinkOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.AntiFreezeTemp))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.AntiFreezeTempEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              // The parsed number is cast to a byte before it is passed on.
              p_FxNewFunction.SetAnitFreezeTemp((byte)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.OutdoorSensor))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.OutdoorSensorEnd))
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // Only entries whose first character parses to 0 are used; virtual entries in this
                // block are skipped.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetOutdoorSensorChannel(ref l_InputTemp);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.ExtDisableHeat))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.ExtDisableHeatEnd))
            {
              /*Physical channel*/
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // In this block, every line whose first character is not 0 goes to the
                // virtual-signal branch, not only lines starting with 1.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                // Here the invert flag travels with the channel into the function. In the output
                // blocks it is written onto the shared channel object instead.
                p_FxNewFunction.AddExtenalDisableHeatChannel(ref l_InputTemp, Invert);
              }
              /*Red Zone register*/
              else
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Both halves of the virtual address and the invert flag are kept.
                p_FxNewFunction.AddHeatDisableFxInput(XAddress, YAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.HeatTempRangeEnd))
            {
              // Each line holds min,max. With the appended comma, the two calls read the numbers
              // in turn, so 180,260 becomes 180,260, and sets minimum 180 and maximum 260. Several
              // lines give several call pairs, in file order.
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinHeatSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxHeatSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.HeatEsTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinHeatEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxHeatEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsWatch))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.HeatEsWatchEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Only the first watch id since the last reset is kept. Later ids in this block or
                // in the cool watch block still go to the function but do not replace the pending
                // one.
                if (RealTimeServiceFxId == -1)
                {
                  RealTimeServiceFxId = (int)XAddress;
                }
                // Every virtual watch entry is passed on with its invert flag, whether or not it
                // became the pending id.
                p_FxNewFunction.SetHeatEsTimeWatchId(XAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatOutput))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.HeatOutputEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                // Invert is set on the entry in the global output dictionary. The change is seen
                // by every function that uses that channel, and it stays even if parsing fails
                // later in this section.
                if (Invert)
                {
                  GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()].InvertEnable = true;
                }
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                // When a watch block set an id earlier in this section, the output is flagged for
                // real-time use and tagged with that id. These flags are also written on the
                // shared dictionary object.
                if (RealTimeServiceFxId != -1)
                {
                  l_Output.RealTimeEnabledOnThisChannel = true;
                  l_Output.RealTimeUsedByFxId = (uint)RealTimeServiceFxId;
                }
                p_FxNewFunction.AddHeatOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
            // Clears the pending id after the heat outputs, so a later block sees -1 unless
            // another watch block sets a new id.
            RealTimeServiceFxId = -1;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.ExtDisableCool))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.ExtDisableCoolEnd))
            {
              /*Physical channel*/
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // Same split as in the heat disable block: 0 means a physical channel, anything
                // else a virtual signal.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.AddExtenalDisableCoolChannel(ref l_InputTemp, Invert);
              }
              /*Red Zone register*/
              else
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                p_FxNewFunction.AddCoolDisableFxInput(XAddress, YAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.CoolTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              // Same min,max line format as the heat ranges, with the appended comma giving the
              // second number its terminator.
              p_FxNewFunction.SetMinCoolSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxCoolSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.CoolEsTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinCoolEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxCoolEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsWatch))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.CoolEsWatchEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Same rule as in the heat watch block: an id is taken only while none is pending.
                // If a HeatEsWatch id is still pending here, this block's id is passed to the
                // function but not stored for the outputs.
                if (RealTimeServiceFxId == -1)
                {
                  RealTimeServiceFxId = (int)XAddress;
                }
                p_FxNewFunction.SetCoolEsTimeWatchId(XAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolOutput))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.CoolOutputEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                if (Invert)
                {
                  GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()].InvertEnable = true;
                }
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                // Cool outputs take whatever id is pending at this point. Nothing clears it after
                // this block, so it stays pending for any later output block in the same section.
                if (RealTimeServiceFxId != -1)
                {
                  l_Output.RealTimeEnabledOnThisChannel = true;
                  l_Output.RealTimeUsedByFxId = (uint)RealTimeServiceFxId;
                }
                p_FxNewFunction.AddCoolOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }


          // Advances past the line just handled. That line may be the FunctionId line, the skipped
          // line after a single value, a block's end marker, or an unrecognised line, which is
          // thereby ignored.
          l_StrTemp = m_ConfLines[++m_LineIndex];
        }
        // Registration happens only after the end marker is reached. On an exception the partly
        // built object is dropped, but changes already made to dictionary channels remain.
        GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxId, p_FxNewFunction);
        // The same FxId is also added to the Analink list. Both calls use whatever id the section
        // set, or 0.
        GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(FxId);
      }
      catch
      {
        // Exceptions from indexing, number conversion, dictionary lookup or the function's setters
        // all land here. m_LineIndex is left wherever the failure happened.
        m_Return_OK = false;
      }
      return m_Return_OK;
    }

    /// <summary>
    /// Parses an Elko display section with the same keys, layouts and channel rules as
    /// Parse_TempDisplayFunction, adds floor temperature limits, and returns false on any
    /// exception.
    /// </summary>
    static bool Parse_ElkoDisplayFunction()
    {
      bool m_Return_OK = true;
      try
      {
        bool SoftWareInputWentwrongDummy = false;
        bool Invert = false;
        // Declared inside this call, so a pending watch id never carries over from another
        // section.
        int RealTimeServiceFxId = -1;
        uint XAddress, YAddress, FxId;
        XAddress = YAddress = FxId = 0;
        //DuplineComplexFunctions

        DuplineComplexFunctions.ElkoDisplay p_FxNewFunction = new DuplineComplexFunctions.ElkoDisplay
          (ref GlobalApplicationConfigClass.main_BusHandlerReference);
        DuplineChannels.DupChannelAddress l_Address = new DuplineChannels.DupChannelAddress(0, 0, 0);
        DuplineChannels.DuplineInputChannel l_InputTemp = new DuplineChannels.DuplineInputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, l_Address);
        DuplineChannels.DuplineOutputChannel l_Output = new DuplineChannels.DuplineOutputChannel(ref GlobalApplicationConfigClass.main_BusHandlerReference, l_Address);

        m_LineIndex++;
        // The cursor contract is the same as in the temperature parser: enter on the start line,
        // leave on the end marker.
        string l_StrTemp = m_ConfLines[m_LineIndex];

        // Only ElkoDisplayFunctionEnd ends this loop. A missing marker runs indexing off
        // m_ConfLines and returns false.
        while (l_StrTemp != (ElkoDisplayFunctionEnd))
        {
          //FxId
          if (l_StrTemp.StartsWith(HandleParseConfigFile.FunctionId))
          {
            // As in the temperature parser, the id comes from the key line itself and is kept for
            // registration at the end.
            FxId = Parse_Any_Number_To_Uint32(l_StrTemp);
            p_FxNewFunction.SetFunctionId(FxId);
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            // Value on the next line, then one line skipped unchecked; non-numeric or out-of-range
            // text throws.
            p_FxNewFunction.SetStartHeatSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartHeatEsSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartCoolSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsSetpoint))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            p_FxNewFunction.SetStartCoolEsSetpoint(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatOnCycle))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            // Passed to SetDispLostCycle as a 32-bit unsigned number, as in the temperature
            // parser.
            p_FxNewFunction.SetDispLostCycle(Convert.ToUInt32(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.MinFloorTemp))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            // The floor limits use the single-value layout: the value on the next line, one line
            // skipped after it. Text that is not a number in 0..65535 throws and the method
            // returns false.
            p_FxNewFunction.SetMinFloorTemp(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.MaxFloorTemp))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            // The maximum is set independently of the minimum; nothing here checks that it is
            // larger.
            p_FxNewFunction.SetMaxFloorTemp(Convert.ToUInt16(l_StrTemp));
            m_LineIndex++;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.DataLinkSync))
          {

            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.DataLinkSyncEnd))
            {
              //virtual
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Only entries whose first character parses to 1 set the sync id; the other lines
                // are skipped.
                p_FxNewFunction.SetDataLinkSyncFxId(XAddress);
              }

              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.OperationMode))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.OperationModeEnd)
            {
              // One mode call per block line, taken from the first character only.
              p_FxNewFunction.SetDisplayOperationMode((byte)Parse_Char_To_Number(l_StrTemp[0]));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.DataLinkChannel))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.DataLinkChannelEnd))
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // The address must exist in both the input and the output dictionary, or the
                // lookup throws.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetDataLinkChannelIn(ref l_InputTemp);
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetDataLinkOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.AntiFreezeTemp))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.AntiFreezeTempEnd))
            {
              // The comma gives Parse_Number_Until_Comma a terminator for the single number on the
              // line, which is then cast to a byte.
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetAnitFreezeTemp((byte)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.OutdoorSensor))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.OutdoorSensorEnd))
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.SetOutdoorSensorChannel(ref l_InputTemp);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.ExtDisableHeat))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.ExtDisableHeatEnd))
            {
              /*Physical channel*/
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                // A physical channel keeps its invert flag inside the function; any first
                // character other than 0 goes to the virtual branch below.
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                p_FxNewFunction.AddExtenalDisableHeatChannel(ref l_InputTemp, Invert);
              }
              /*Red Zone register*/
              else
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                p_FxNewFunction.AddHeatDisableFxInput(XAddress, YAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.HeatTempRangeEnd))
            {
              // Each line is min,max; for example 180,260 sets minimum 180 and maximum 260.
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinHeatSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxHeatSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.HeatEsTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinHeatEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxHeatEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatEsWatch))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.HeatEsWatchEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Keeps the first watch id since the last reset for the heat outputs that follow.
                if (RealTimeServiceFxId == -1)
                {
                  RealTimeServiceFxId = (int)XAddress;
                }
                p_FxNewFunction.SetHeatEsTimeWatchId(XAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.HeatOutput))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.HeatOutputEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                if (Invert)
                {
                  // Written onto the shared dictionary channel, so the inversion outlives this
                  // call and applies wherever that channel is used.
                  GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()].InvertEnable = true;
                }
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                if (RealTimeServiceFxId != -1)
                {
                  l_Output.RealTimeEnabledOnThisChannel = true;
                  // Tags the output with the pending watch id, which must have been set by a watch
                  // block earlier in this section.
                  l_Output.RealTimeUsedByFxId = (uint)RealTimeServiceFxId;
                }
                p_FxNewFunction.AddHeatOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
            // Reset after the heat outputs so that a later watch block can set a fresh id.
            RealTimeServiceFxId = -1;
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.ExtDisableCool))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != (HandleParseConfigFile.ExtDisableCoolEnd))
            {
              /*Physical channel*/
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                l_InputTemp = GlobalApplicationConfigClass.m_Global_ChannelInputDictionary[l_Address.GetAddressAsNumber()];
                // Physical cool-disable channel with its invert flag; other first characters take
                // the virtual branch.
                p_FxNewFunction.AddExtenalDisableCoolChannel(ref l_InputTemp, Invert);
              }
              /*Red Zone register*/
              else
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                p_FxNewFunction.AddCoolDisableFxInput(XAddress, YAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.CoolTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              // The two calls read min and then max from the same comma-terminated line.
              p_FxNewFunction.SetMinCoolSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxCoolSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsTempRange))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];

            while (l_StrTemp != (HandleParseConfigFile.CoolEsTempRangeEnd))
            {
              l_StrTemp = l_StrTemp + ",";
              p_FxNewFunction.SetMinCoolEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              p_FxNewFunction.SetMaxCoolEsSetpoint((UInt16)Parse_Number_Until_Comma(ref l_StrTemp));
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolEsWatch))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.CoolEsWatchEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 1)
              {
                Parse_Any_Virt_Signal(l_StrTemp, out XAddress, out YAddress, out Invert);
                // Taken only while no id is pending; a heat watch id not yet cleared takes
                // precedence.
                if (RealTimeServiceFxId == -1)
                {
                  RealTimeServiceFxId = (int)XAddress;
                }
                p_FxNewFunction.SetCoolEsTimeWatchId(XAddress, Invert);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          else if (l_StrTemp.StartsWith(HandleParseConfigFile.CoolOutput))
          {
            l_StrTemp = m_ConfLines[++m_LineIndex];
            while (l_StrTemp != HandleParseConfigFile.CoolOutputEnd)
            {
              if ((Parse_Char_To_Number(l_StrTemp[0])) == 0)
              {
                Parse_Dupline_Input(l_StrTemp, out l_Address, out SoftWareInputWentwrongDummy, out Invert);
                if (Invert)
                {
                  GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()].InvertEnable = true;
                }
                // Uses the shared dictionary object, so the real-time flags set below land on that
                // channel for every function using it.
                l_Output = GlobalApplicationConfigClass.m_Global_ChannelOutputDictionary[l_Address.GetAddressAsNumber()];
                if (RealTimeServiceFxId != -1)
                {
                  l_Output.RealTimeEnabledOnThisChannel = true;
                  l_Output.RealTimeUsedByFxId = (uint)RealTimeServiceFxId;
                }
                p_FxNewFunction.AddCoolOutputChannel(ref l_Output);
              }
              l_StrTemp = m_ConfLines[++m_LineIndex];
            }
          }
          // Moves past the handled line or a block's end marker; unknown lines are skipped this
          // way.
          l_StrTemp = m_ConfLines[++m_LineIndex];
        }
        // Registered only after ElkoDisplayFunctionEnd is reached, under FxId, or 0 if no
        // FunctionId line was present.
        GlobalApplicationConfigClass.AddFunctionToGlobalFunctionLists(FxId, p_FxNewFunction);
        GlobalApplicationConfigClass.AddAnalinkFunctionToAnalinkList(FxId);
      }
      catch
      {
        // The partly built display is discarded, though channel changes already made stay in the
        // dictionaries.
        m_Return_OK = false;
      }
      return m_Return_OK;
    }
  }
}
