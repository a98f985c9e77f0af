/*
 * Holds one SMS command and converts it to and from configuration text: its signal, event number,
 * phone index and text, plus, for incoming commands, a function type with a value range and a
 * message. ParseConfig fills a command from tokenized lines, reading incoming lines as a single
 * key/value pair and outgoing lines as a run of pairs. GetSccConfig and GetDupConfig write a
 * command out and change it while doing so. Some function types force the event to 3, and
 * Fx_AnaLink and Fx_TempReg types have their range replaced from the shared function and module
 * configuration before it is written.
 */
using System;
using System.IO;
using ConfigDataLoader.ErrorHandler;
using ProductDataLoader;
using LanguageDataLoader;

namespace ConfigLoader
{
    public class SmsCommand
    {
        //Constant config descriptions
        private const string CrLf = "\r\n";
        private const string eq = "=";
        /// <summary>
        /// Keys for outgoing commands.
        /// </summary>
        private const string sSource = "Source";
        private const string sEvent = "Event";
        private const string sToNumber = "ToNumber";
        private const string sText = "Text";
        /// <summary>
        /// Keys for incoming commands.
        /// </summary>
        private const string sTarget = "Target";
        private const string sAction = "Action";
        private const string sFromNumber = "FromNumber";
        private const string sCommand = "Command";

        /// <summary>
        /// Extra keys read only by the incoming parser; writers add them whenever FunctionType is
        /// non-empty, which in the SCC format means only for incoming commands.
        /// </summary>
        private const string sFxType = "Fx_Type";
        private const string sRangeMax = "RangeMax";
        private const string sRangeMin = "RangeMin";
        private const string sLanguageMessage = "lMessage";

        

        //Signal
        public Fx_Signal Signal
        {
            get { return m_Signal; }
            set { m_Signal = value; }
        }
        protected Fx_Signal m_Signal;

        public Int32 Event
        {
            get { return m_Event; }
            set { m_Event = value; }
        }
        protected Int32 m_Event;
        
        //Text
        public Int32 NumberImdex
        {
            get { return m_NumberIndex; }
            set { m_NumberIndex = value; }
        }
        protected Int32 m_NumberIndex;

        public String Text
        {
            get{return m_Text;}
            set{m_Text = value;}
        }
        protected String m_Text;

        //Functions Type
        public String FunctionType
        {
            get { return m_FxType; }
            set { m_FxType = value; }
        }
        protected String m_FxType;

        public int RangeMin
        {
            get { return m_rangeMin; }
            set { m_rangeMin = value; }
        }
        protected int m_rangeMin;
        public int RangeMax
        {
            get { return m_rangeMax; }
            set { m_rangeMax = value; }
        }
        protected int m_rangeMax;
        public String lMessage
        {
            get { return m_languageMessage; }
            set { m_languageMessage = value; }
        }
        protected String m_languageMessage;

        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();

        /// <summary>
        /// Starts with -1 for the event, the phone index and both range ends, and with empty
        /// strings for the texts. FunctionType must not be null when a writer runs, since they call
        /// StartsWith on it; the empty string set here satisfies that.
        /// </summary>
        public SmsCommand()
        {
            m_Signal = new Fx_Signal();
            m_Event = -1;
            m_Text = "";
            m_NumberIndex = -1;
            m_FxType = "";
            m_rangeMin = -1;
            m_rangeMax = -1;
            m_languageMessage = "";
            
        }

        //SCC File Format
        public String GetSccConfig(SmsCommand ToSave, bool OutGoing)
        {
            // Writes ToSave, not this object, as key=value lines, and writes nothing when the
            // signal is null or its Fx_ID is negative. Outgoing commands give four lines; incoming
            // ones give four lines with different keys, plus the type, range and message when
            // FunctionType is set.
            String Result = "";
            if (ToSave.Signal != null)
            {
                if (ToSave.Signal.Fx_ID >= 0)
                {
                    // OutGoing true gives the Source, Event, ToNumber and Text lines.
                    if (OutGoing == true)
                    {
                        Result += sSource + eq + ToSave.Signal.getCfgString(ToSave.Signal) + CrLf;
                        Result += sEvent + eq + ToSave.Event.ToString() + CrLf;
                        Result += sToNumber + eq + ToSave.NumberImdex.ToString() + CrLf;
                        Result += sText + eq + ToSave.Text + CrLf;
                    }
                    else
                    {
                        // For incoming commands the stored Event is changed before writing: an
                        // Fx_Alarm type with event 2 becomes 3, and any Fx_Smoke or Fx_Water type
                        // becomes 3 whatever its value was. The change stays on the object.
                        if (ToSave.FunctionType.StartsWith("Fx_Alarm"))
                        {
                            if (ToSave.Event == 2)
                            {
                                ToSave.Event = 3;
                            }
                        }
                        if (ToSave.FunctionType.StartsWith("Fx_Smoke")
                            || ToSave.FunctionType.StartsWith("Fx_Water"))
                        {
                            ToSave.Event = 3;
                        }
                        Result +=sTarget +eq+ ToSave.Signal.getCfgString(ToSave.Signal) + CrLf;
                        Result +=sAction +eq+ ToSave.Event.ToString() + CrLf;
                        Result +=sFromNumber +eq+ ToSave.NumberImdex.ToString() + CrLf;
                        Result +=sCommand +eq+ ToSave.Text + CrLf;
                        if (!string.IsNullOrEmpty(ToSave.FunctionType))
                        {
                            // The range written is taken from the configured Fx_AnaLink function
                            // whose FunctionId equals the signal's Fx_ID, not from the parsed
                            // values. With several matches the last one wins, and with none the
                            // stored range stays.
                            if (ToSave.FunctionType.StartsWith("Fx_AnaLink"))
                            {
                                //get the last Min/Max Values
                                FunctionConfig FuncConfig = FunctionConfig.GetInstance();
                                for (int i = 0; i < FuncConfig.ListOfFuntions.Count; i++)
                                {
                                    if (FuncConfig.ListOfFuntions[i].FunctionId == ToSave.Signal.Fx_ID)
                                    {
                                        Fx_AnaLink fuObj = FuncConfig.ListOfFuntions[i].FunctionObject as Fx_AnaLink;
                                        ToSave.RangeMax = fuObj.MaxRange;
                                        ToSave.RangeMin = fuObj.MinRange;
                                    }
                                }
                            }
                            // For Fx_TempReg, the range is fixed by the matching function's
                            // sensor. Sensor type 2 looks up the module type of its
                            // TemperaturSource, giving 0 to 50 for BFW-HUM, -30 to 60 for
                            // BEL-TEMANA or BSI-TEMANA and 10 to 35 otherwise; any other sensor
                            // type gives 0 to 50.
                            if (ToSave.FunctionType.StartsWith("Fx_TempReg"))
                            {
                                //get the last Min/Max Values
                                FunctionConfig FuncConfig = FunctionConfig.GetInstance();
                                for (int i = 0; i < FuncConfig.ListOfFuntions.Count; i++)
                                {
                                    if (FuncConfig.ListOfFuntions[i].FunctionId == ToSave.Signal.Fx_ID)
                                    {
                                        Fx_TempControl fxOut = FuncConfig.ListOfFuntions[i].FunctionObject as Fx_TempControl;
                                        if (fxOut.SensorType == 2)
                                        {
                                            String Modul = ModuleConfig.GetInstance().Get_ModuleTypeNo(fxOut.TemperaturSource.ModulId);
                                            switch (Modul)
                                            {
                                                case "BFW-HUM":
                                                    ToSave.RangeMax = 50;
                                                    ToSave.RangeMin = 0;
                                                    break;
                                                case "BEL-TEMANA":
                                                case "BSI-TEMANA":
                                                    ToSave.RangeMax = 60;
                                                    ToSave.RangeMin = -30;
                                                    break;
                                                default:
                                                    ToSave.RangeMax = 35;
                                                    ToSave.RangeMin = 10;
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            ToSave.RangeMax = 50;
                                            ToSave.RangeMin = 0;
                                        }
                                    }
                                }
                            }
                            // Range values are appended as numbers, for example RangeMax=60 and
                            // RangeMin=-30.
                            Result += sFxType + eq + ToSave.FunctionType + CrLf;
                            Result +=sRangeMax+eq + ToSave.RangeMax + CrLf;
                            Result +=sRangeMin+eq + ToSave.RangeMin + CrLf;
                            Result += sLanguageMessage + eq + ToSave.lMessage + CrLf;
                        }
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Builds the DUP form of a command. It applies the same event adjustments as the SCC
        /// writer, to incoming and outgoing commands alike since no direction is passed. It then
        /// writes tab-indented lines for the signal's transfer string, event, phone index and text
        /// without keys, and adds keyed type, range and message lines when FunctionType is set.
        /// </summary>
        public String GetDupConfig(SmsCommand ToSave)
        {
            String Result = "";
            if (ToSave.FunctionType.StartsWith("Fx_Smoke")
                || ToSave.FunctionType.StartsWith("Fx_Water"))
            {
                ToSave.Event = 3;
            }
            if (ToSave.FunctionType.StartsWith("Fx_Alarm"))
            {
                if (ToSave.Event == 2)
                {
                    ToSave.Event = 3;
                }
            }
            // The transfer string is added as the signal returns it, with only a leading tab; the
            // following lines each end in CrLf.
            Result += "\t" + ToSave.Signal.getTransferString(ToSave.Signal);
            Result += "\t" + ToSave.Event.ToString() + CrLf;
            Result += "\t" + ToSave.NumberImdex.ToString() + CrLf;
            Result += "\t" + ToSave.Text + CrLf;
            if (!string.IsNullOrEmpty(ToSave.FunctionType))
            {
                // The range refresh works as in GetSccConfig: Fx_AnaLink copies the configured
                // function's range, and Fx_TempReg picks a fixed range by sensor and module type.
                if (ToSave.FunctionType.StartsWith("Fx_AnaLink"))
                {
                    //get the last Min/Max Values
                    FunctionConfig FuncConfig = FunctionConfig.GetInstance();
                    for (int i = 0; i < FuncConfig.ListOfFuntions.Count; i++)
                    {
                        if (FuncConfig.ListOfFuntions[i].FunctionId == ToSave.Signal.Fx_ID)
                        {
                            Fx_AnaLink fuObj = FuncConfig.ListOfFuntions[i].FunctionObject as Fx_AnaLink;
                            ToSave.RangeMax = fuObj.MaxRange;
                            ToSave.RangeMin = fuObj.MinRange;
                        }
                    }
                }
                if (ToSave.FunctionType.StartsWith("Fx_TempReg"))
                {
                    //get the last Min/Max Values
                    FunctionConfig FuncConfig = FunctionConfig.GetInstance();
                    for (int i = 0; i < FuncConfig.ListOfFuntions.Count; i++)
                    {
                        if (FuncConfig.ListOfFuntions[i].FunctionId == ToSave.Signal.Fx_ID)
                        {
                            Fx_TempControl fxOut = FuncConfig.ListOfFuntions[i].FunctionObject as Fx_TempControl;
                            if (fxOut.SensorType == 2)
                            {
                                String Modul = ModuleConfig.GetInstance().Get_ModuleTypeNo(fxOut.TemperaturSource.ModulId);
                                switch (Modul)
                                {
                                    case "BFW-HUM":
                                        ToSave.RangeMax = 50;
                                        ToSave.RangeMin = 0;
                                        break;
                                    case "BEL-TEMANA":
                                    case "BSI-TEMANA":
                                        ToSave.RangeMax = 60;
                                        ToSave.RangeMin = -30;
                                        break;
                                    default:
                                        ToSave.RangeMax = 35;
                                        ToSave.RangeMin = 10;
                                        break;
                                }
                            }
                            else
                            {
                                ToSave.RangeMax = 50;
                                ToSave.RangeMin = 0;
                            }
                        }
                    }
                }
                Result += "\t" + sFxType + eq + ToSave.FunctionType + CrLf;
                Result += "\t" + sRangeMax + eq + ToSave.RangeMax + CrLf;
                Result += "\t" + sRangeMin + eq + ToSave.RangeMin + CrLf;
                Result += "\t" + sLanguageMessage + eq + ToSave.lMessage + CrLf;
            }
            return Result;
        }

        //local Program usage
        private Fx_Signal FxsParse = new Fx_Signal();
        /// <summary>
        /// Fills ToLoad from one tokenized line and returns it; the result is ToLoad itself, so the
        /// caller's reference is unchanged. Unknown keys are ignored.
        /// </summary>
        public SmsCommand ParseConfig(String[] ToParse, SmsCommand ToLoad, bool Incomming)
        {
            SmsCommand Temp =  ToLoad;
            if (Incomming)
            {
                // Incoming lines are read only when they hold exactly one key and one value.
                if (ToParse.Length == 2)
                {
                    String ToGet = ToParse[1];
                    switch (ToParse[0])
                    {
                        case sTarget:
                            // A signal that fails to parse is logged under the Source key and
                            // leaves the previous Signal in place.
                            if (FxsParse.ParseConfig(ToParse[1], ref FxsParse))
                            {
                                Temp.Signal = FxsParse;
                            }
                            else
                            {
                                ConfigLog.LogThis("SMS In Command", sSource, ToParse[1]);
                            }
                            break;
                        case sAction:
                            // A non-numeric action or phone index is logged, and the old value
                            // stays, which is -1 for a new command.
                            try
                            {
                                Temp.Event = Convert.ToInt32(ToGet);
                            }
                            catch
                            {
                                ConfigLog.LogThis("SMS-In", sAction, ToGet);
                            }
                            break;
                        case sFromNumber:
                            try
                            {
                                Temp.NumberImdex = Convert.ToInt32(ToGet);
                            }
                            catch
                            {
                                ConfigLog.LogThis("SMS-In", sFromNumber, ToGet);
                            }
                            break;
                        case sCommand:
                            Temp.Text = ToGet;
                            break;
                        case sFxType:
                            Temp.FunctionType = ToGet;
                            break;
                        // RangeMax and RangeMin have no try block, so a non-numeric value throws
                        // out of this method and through GsmConfig.ParseConfig.
                        case sRangeMax:
                            Temp.RangeMax = Convert.ToInt32(ToGet);
                            break;
                        case sRangeMin:
                            Temp.RangeMin = Convert.ToInt32(ToGet);
                            break;
                        case sLanguageMessage:
                            Temp.lMessage = ToGet;
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Outgoing lines are walked as key/value pairs at even and odd positions, and a
                // trailing unpaired token is skipped. Example: Source,s,Event,5 sets the signal
                // from s at i = 0, then the event to 5 at i = 2.
                for (int i = 0; i < ToParse.Length - 1; i += 2)
                {
                    switch (ToParse[i])
                    {
                        case sSource:
                            // The signal text is always read from position 1, the value beside the
                            // first key.
                            if (FxsParse.ParseConfig(ToParse[1], ref FxsParse))
                            {
                                Temp.Signal = FxsParse;
                            }
                            else
                            {
                                ConfigLog.LogThis("SMS Out Command", sSource, ToParse[1]);
                            }
                            break;
                        case sEvent:
                            try
                            {
                                // Failed numeric conversions are logged with the key and value and
                                // leave the field as it was.
                                Temp.Event = Convert.ToInt32(ToParse[i + 1]);
                            }
                            catch
                            {
                                ConfigLog.LogThis("SMS-Out", sEvent, ToParse[i + 1]);
                            }
                            break;
                        case sToNumber:
                            try
                            {
                                Temp.NumberImdex = Convert.ToInt32(ToParse[i + 1]);
                            }
                            catch
                            {
                                ConfigLog.LogThis("SMS-Out", sToNumber, ToParse[i + 1]);
                            }
                            break;
                        case sText:
                            Temp.Text = ToParse[i + 1];
                            break;
                        default:
                            break;
                    }
                }
            }
            return Temp;
        }
    }
}
