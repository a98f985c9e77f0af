/*
 * Keeps a shared list of configured functions, each a FunctionData with a type, an id, a name and
 * a per-type settings object, and loads, edits, queries and exports it. Loading goes line by line:
 * ParseConfig takes pre-split key/value tokens, waits for the start tag, builds an entry from
 * FxType, FxId, FxName and FxUsage, hands the following lines to that type's Load and adds the
 * entry at FxEnd. CreateNewConfig, RemoveFxId, Set_FxUsed and SetFxHoldData notify FunctionChanged
 * subscribers. GetSccConfig writes the list with the same tags and keys, GetDupConfig writes
 * tagged sections per type, and the lookups scan the list by id or FxType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigDataLoader;
using LanguageDataLoader;
namespace ConfigLoader
{
    /// <summary>
    /// Besides the singleton from GetInstance, the public constructor can create more instances;
    /// each has its own parse state and event subscribers, but all of them read and write the same
    /// static function list.
    /// </summary>
    public class FunctionConfig
    {
        #region variables
        #region XMLTags
        /// <summary>
        /// Prepended to function names wherever they are shown as signal names, so a function named
        /// "Hall" appears as "(Fx) Hall".
        /// </summary>
        const string csFunctionPrefix = "(Fx) ";

        const string tab = "\t";
        const string CrLf = "\r\n";
        const string slash = "\\";
        const string eq = "=";

        // KEYs for function list
        const string cFxId = "FxId";
        /// <summary>
        /// Keys of the header lines that ParseConfig reads and GetSccConfig writes as key=value
        /// pairs; GetDupConfig uses only the FxId key.
        /// </summary>
        const string cFxType = "FxType";
        const string cFxName = "FxName";
        const string cFxUsage = "FxUsage";
        const string cFxEnd = "FxEnd";

        // Misc const
        const string MainTag_FunctionStart = "[FX CONFIG]";
        /// <summary>
        /// Single-token lines that open and close the function block; ParseConfig accepts keys only
        /// after the opening tag and goes back to waiting at the closing one.
        /// </summary>
        const string MainTag_FunctionEnd = "[END FX CONFIG]";
        #endregion

        #region functionLIst
        /// <summary>
        /// The singleton created lazily by GetInstance; it stays null until the first call.
        /// </summary>
        private static FunctionConfig FunctionList = null;

        /// <summary>
        /// Static, so every FunctionConfig instance shares it, while ResetConfig, run by each
        /// constructor, replaces it with an empty list; creating any instance therefore discards
        /// the functions loaded so far.
        /// </summary>
        protected static List<FunctionData> m_ListOfFunctions;

        /// <summary>
        /// Instance wrapper over the static list; assigning it swaps the list for all instances at
        /// once.
        /// </summary>
        public List<FunctionData> ListOfFuntions
        {
            get { return m_ListOfFunctions; }
            set { m_ListOfFunctions = value; }
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test keeps two threads that both passed the outer test from each creating an
        /// instance. syncLock is a static field, so its initializer has run before it is first used
        /// here.
        /// </summary>
        public static FunctionConfig GetInstance()
        {
            if (FunctionList == null)
            {
                lock (syncLock)
                {
                    if (FunctionList == null)
                    {
                        FunctionList = new FunctionConfig();
                    }
                }
            }
            return FunctionList;
        }
        #endregion
        #region event
        /// <summary>
        /// Suffixes for sub-signal names, indexed by FxSubSignal in GetFxnameById and passed to
        /// Fx_Alarm.GetFxVirtualSignals; the five slots start as null, and concatenating a null
        /// adds nothing to a name.
        /// </summary>
        private string[] m_SubSignalNames = new string[5];
        /// <summary>
        /// Handler signature for FunctionChanged; the FxInfo argument carries the reason and the
        /// function id.
        /// </summary>
        public delegate void changeHandler(object sender, FxInfo FunctionData);
        public event changeHandler FunctionChanged;

        /// <summary>
        /// Event payload: IrqReason says what happened and Sid is the function id given to
        /// RaiseEvent; both are readonly after construction.
        /// </summary>
        public class FxInfo : EventArgs
        {
            public readonly FxChange IrqReason;
            public readonly int Sid;
            public FxInfo(FxChange IrqReason, int Sid)
            {
                this.IrqReason = IrqReason;
                this.Sid = Sid;
            }
        }
        #endregion
        #region parsing
        /// <summary>
        /// True between the [FX CONFIG] line and the [END FX CONFIG] line; outside that range
        /// ParseConfig rejects every line except the opening tag.
        /// </summary>
        private bool StartTagFound;
        /// <summary>
        /// Completeness sum of the header keys seen for the current entry: a recognized FxType sets
        /// it, FxId, FxName and FxUsage add to it, and once it matches all four together the
        /// settings object is created.
        /// </summary>
        private int m_ParseCheck;

        /// <summary>
        /// Entry being built by ParseConfig; replaced at each recognized FxType line and added to
        /// the list at FxEnd.
        /// </summary>
        private FunctionData FunctionToAdd;
        /// <summary>
        /// Type whose Load receives the following lines of the current entry; Smoke and Water map
        /// to Fx_Alarm and the analog variants to Fx_AnaLink. It keeps its value across entries
        /// until the next header is complete.
        /// </summary>
        private FunctionTypes ParseFx;
        /// <summary>
        /// Text appended at FxId and FxUsage lines and logged when parsing a line throws; nothing
        /// here clears it between entries or between loads.
        /// </summary>
        private string ParseError = "";
        #endregion
        #endregion
        #region constructor
        /// <summary>
        /// Each construction calls ResetConfig, which also empties the shared static list.
        /// </summary>
        public FunctionConfig()
        {
            ResetConfig();
        }

        /// <summary>
        /// Empties the shared function list and returns to waiting for the start tag;
        /// FunctionToAdd, ParseFx, m_ParseCheck and ParseError keep their values, and no
        /// FunctionChanged event is raised.
        /// </summary>
        public void ResetConfig()
        {
            m_ListOfFunctions = new List<FunctionData>();
            StartTagFound = false;
        }
        #endregion
        #region properties
        /// <summary>
        /// Exposes or replaces the sub-signal suffix array; a caller-supplied array needs an
        /// element at every FxSubSignal value used as an index, or GetFxnameById throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string[] SetSubSignalNames
        {
            get { return m_SubSignalNames; }
            set { m_SubSignalNames = value; }
        }
        #endregion
        #region events
        /// <summary>
        /// Handlers run synchronously on the caller's thread before this returns, so the raising
        /// method continues only after every subscriber has finished; with no subscribers nothing
        /// happens.
        /// </summary>
        public void OnModuleChange(Object a, FxInfo IrqReason)
        {
            if (null != FunctionChanged)
            {
                FunctionChanged(a, IrqReason);
            }
        }

        /// <summary>
        /// Wraps the reason and the id in an FxInfo and raises FunctionChanged with this instance
        /// as sender.
        /// </summary>
        public void RaiseEvent(FxChange IrqNo, int SignalNo)
        {
            FxInfo Iq = new FxInfo(IrqNo, SignalNo);
            this.OnModuleChange(this, Iq);
        }

        /// <summary>
        /// Nothing in this class raises NameChanged or DataChanged except these two methods.
        /// </summary>
        public void RaiseEventFxNameChanged(int FxId)
        {
            RaiseEvent(FxChange.Function_NameChanged, FxId);
        }

        public void RaiseEventFxDataChanged(int FxId)
        {
            RaiseEvent(FxChange.Function_DataChanged, FxId);
        }

        /// <summary>
        /// Reasons carried by FxInfo: Added comes from CreateNewConfig, Changed from Set_FxUsed and
        /// SetFxHoldData, Removed from RemoveFxId. Add_DLS_LSY, ParseConfig and ResetConfig change
        /// the list without raising any event.
        /// </summary>
        public enum FxChange
        {
            Function_Added,
            Function_Changed,
            Function_Removed,
            Function_DataChanged,
            Function_NameChanged
        }

        /// <summary>
        /// Filter for GetLogFunctions: All keeps every entry, Digital drops counters and analog
        /// values, and Values drops digital entries.
        /// </summary>
        public enum LogSignalType
        {
            All,
            Digital,
            Values
        }
        #endregion
        #region functions

        /// <summary>
        /// Applies a controller-side change to one limit of an analog-link function: paramValue is
        /// converted by the function's Scalefactor and range, then stored times ten in the chosen
        /// limit. Returns true only when an Fx_AnaLink with FxId is found and paramNo is 0 to 3
        /// with paramIndex 0.
        /// </summary>
        public bool HandleControllerChangesInConfig(int FxId, int paramNo, int paramIndex, int paramValue)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxId)
                {
                    // Matched by runtime class name; Lux, Wind and Humid entries hold Fx_AnaLink
                    // objects too, so they qualify. An id match of another class keeps the search
                    // going.
                    Type t = fd.FunctionObject.GetType();
                    if (t.Name == "Fx_AnaLink")
                    {
                        Fx_AnaLink Data = (Fx_AnaLink)fd.FunctionObject;
                        double ConvertedValue = 0;

                        switch (Data.Scalefactor)
                        {
                            case 0:
                                // Linear map of 0..255 onto MinRange..MaxRange: with MinRange 0,
                                // MaxRange 100 and paramValue 128, 128*100/255 is about 50.2, or
                                // 50 if the range fields are integers.
                                ConvertedValue = (paramValue * (Data.MaxRange - Data.MinRange) / 255) + Data.MinRange;
                                break;
                            case 2:
                                // Logarithmic scale over two decades upward from MinRange:
                                // MinRange 10 and paramValue 255 give 10^2 * 10 = 1000. A MinRange
                                // of 1 or less uses three decades per 128 steps upward from 0.1
                                // instead, so paramValue 128 gives 10^3 * 0.1 = 100.
                                if (Data.MinRange > 1)
                                {
                                    double calc = 2 * paramValue / 255.0;
                                    ConvertedValue = Math.Pow(10, calc) * Data.MinRange;
                                }
                                else
                                {
                                    double calc = 3 * paramValue / 128.0;
                                    ConvertedValue = Math.Pow(10, calc) * 0.1;
                                }

                                break;
                            case 3:
                                // Three decades over the full 0..255 range: MinRange 1 and
                                // paramValue 85 give 10^1 * 1 = 10.
                                double calc1 = 3 * paramValue / 255.0;
                                ConvertedValue = Math.Pow(10, calc1) * Data.MinRange;
                                break;
                            // Any other Scalefactor leaves ConvertedValue at 0, so the chosen
                            // limit is written as 0.
                            default:
                                break;
                        }

                        // paramNo picks the Primary low and high limits (0 and 1) or the Secondary
                        // ones (2 and 3); any other pair returns false and writes nothing,
                        // although the value was already converted.
                        if (paramNo == 0 && paramIndex == 0)
                        {
                            // The cast binds before the multiplication, so the fraction is dropped
                            // first: 50.2 becomes 50 and then 500.
                            Data.Primary.LowLimit = (int)ConvertedValue * 10;
                            return true;
                        }
                        else if (paramNo == 1 && paramIndex == 0)
                        {
                            Data.Primary.HighLimit = (int)ConvertedValue * 10;
                            return true;
                        }
                        else if (paramNo == 2 && paramIndex == 0)
                        {
                            Data.Secondary.LowLimit = (int)ConvertedValue * 10;
                            return true;
                        }
                        else if (paramNo == 3 && paramIndex == 0)
                        {
                            Data.Secondary.HighLimit = (int)ConvertedValue * 10;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The first entry with the id wins; an unknown id yields an empty string, not null.
        /// </summary>
        public string GetFxnameById(int FxIdNo)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxIdNo)
                {
                    return csFunctionPrefix + fd.FunctionName;
                }
            }
            return "";
        }

        /// <summary>
        /// Builds a display name for a signal that refers to a function; only signals whose origin
        /// is Function match, and any other signal gets the empty string.
        /// </summary>
        public string GetFxnameById(Fx_Signal FxS)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxS.Fx_ID && FxS.Signal_Origin == (int)SignalOrigins.Function)
                {
                    // For sub-signals Output1 through Output4 the suffix stored at that index of
                    // m_SubSignalNames is appended; other sub-signals get the plain prefixed name.
                    if (FxS.FxSubSignal >= (int)SubSignals.Output1 && FxS.FxSubSignal <= (int)SubSignals.Output4)
                    {
                        return csFunctionPrefix + fd.FunctionName + m_SubSignalNames[FxS.FxSubSignal];
                    }
                    else
                    {
                        return csFunctionPrefix + fd.FunctionName;
                    }
                }
            }
            return "";
        } 

        /// <summary>
        /// Collects the unprefixed names of the functions whose settings reference the given
        /// signal, asking each class's HasSignal. Entries whose HoldsData is false are skipped, as
        /// are classes without a case here, such as Fx_Calendar, Fx_Energy and the Fx_Signal of
        /// synch entries.
        /// </summary>
        public List<string> GetFxNameUsing(ConfigLoader.Fx_Signal Fxs)
        {
            List<string> RetVal = new List<string>();
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.HoldsData)
                {
                    // Dispatch is on the runtime class name, so Smoke and Water fall under
                    // Fx_Alarm, Window under Fx_Rollerblind, TempReg under Fx_TempControl and the
                    // analog variants under Fx_AnaLink.
                    Type t = fd.FunctionObject.GetType();
                    switch (t.Name)
                    {
                        case "Fx_CarHeating":
                            Fx_CarHeating FxCar = (Fx_CarHeating)fd.FunctionObject;
                            if (!FxCar.HasSignal(Fxs))
                            {
                                // A continue inside the switch moves the foreach on to the next
                                // entry, skipping the Add below.
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Alarm":
                            Fx_Alarm FxAl = (Fx_Alarm)fd.FunctionObject;
                            if (!FxAl.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_AnaLink":
                            Fx_AnaLink FxAn = (Fx_AnaLink)fd.FunctionObject;
                            if (!FxAn.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_ConstLight":
                            Fx_ConstLight FxCl = (Fx_ConstLight)fd.FunctionObject;
                            if (!FxCl.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Dimmer":
                            Fx_Dimmer FxDi = (Fx_Dimmer)fd.FunctionObject;
                            if (!FxDi.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Light":
                            Fx_Light FxLi = (Fx_Light)fd.FunctionObject;
                            if (!FxLi.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Toggle":
                            Fx_Toggle FxTo = (Fx_Toggle)fd.FunctionObject;
                            if (!FxTo.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Monostable":
                            Fx_Monostable FxMo = (Fx_Monostable)fd.FunctionObject;
                            if (!FxMo.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_MultiGate":
                            Fx_MultiGate FxMu = (Fx_MultiGate)fd.FunctionObject;
                            if (!FxMu.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Rollerblind":
                            Fx_Rollerblind FxRd = (Fx_Rollerblind)fd.FunctionObject;
                            if (!FxRd.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Sequence":
                            Fx_Sequence FxSe = (Fx_Sequence)fd.FunctionObject;
                            if (!FxSe.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_TempControl":
                            Fx_TempControl FxTc = (Fx_TempControl)fd.FunctionObject;
                            if (!FxTc.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_ThermoStat":
                            Fx_ThermoStat FxTs = (Fx_ThermoStat)fd.FunctionObject;
                            if (!FxTs.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Timer":
                            Fx_Timer FxTi = (Fx_Timer)fd.FunctionObject;
                            if (!FxTi.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        case "Fx_Watch":
                            Fx_Watch FxWa = (Fx_Watch)fd.FunctionObject;
                            if (!FxWa.HasSignal(Fxs))
                            {
                                continue;
                            }
                            RetVal.Add(fd.FunctionName);
                            break;
                        default:
                            break;
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Maps function ids to names for selection lists, without synch entries. The ContainsKey
        /// test keeps the first name when two entries share an id, since Dictionary.Add would throw
        /// on the repeated key.
        /// </summary>
        public Dictionary<int,string> GetFuncNamesDic()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();

            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FxType != FunctionTypes.Fx_LightSynch 
                    && fd.FxType != FunctionTypes.Fx_DataLinkSynch
                    && (!dic.ContainsKey(fd.FunctionId)))
                {
                    dic.Add(fd.FunctionId, fd.FunctionName);
                }

            }
            return dic;
            
        }

        /// <summary>
        /// Returns the holiday intervals of the Fx_Calendar with FxId, each formatted by
        /// CalendarDates.FormatDateInterval. Null means either that no such calendar exists or that
        /// it has no holidays. An id match of another class keeps the search going.
        /// </summary>
        public string[] GetCalendarSettings(int FxId)
        {
            // One formatter instance is reused for all intervals.
            CalendarDates CalendarDate = new CalendarDates();
            foreach (FunctionData fd in ListOfFuntions)
            {
                if(fd.FunctionId == FxId)
                {
                    Type t = fd.FunctionObject.GetType();
                    if(t.Name == "Fx_Calendar")
                    {
                        Fx_Calendar Data = (Fx_Calendar)fd.FunctionObject;
                        // An empty holiday list gives null rather than an empty array.
                        if (Data.HolidayIntervals.Count > 0)
                        {
                            string[] holidays = new string[Data.HolidayIntervals.Count];
                            for (int i = 0; i < Data.HolidayIntervals.Count; i++)
                            {
                                holidays[i] = CalendarDate.FormatDateInterval(Data.HolidayIntervals[i]);
                            }
                            return holidays;
                        }
                        else
                        {
                            return null;
                        }                        
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the formatted on/off times of the Fx_Watch with FxId: SetNo 0 is Normal_On, 1
        /// Normal_Off, 2 Calendar_On and 3 Calendar_Off. Any other SetNo, an empty list or a
        /// missing watch gives null.
        /// </summary>
        public string[] GetRealTimeSetting(int FxId, int SetNo)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if(FxId == fd.FunctionId)
                {
                    Type t = fd.FunctionObject.GetType();
                    if(t.Name == "Fx_Watch")
                    {
                        Fx_Watch FxWa = (Fx_Watch)fd.FunctionObject;

                        switch(SetNo)
                        {
                            case 0:
                                if(FxWa.Normal_On.Count > 0)
                                {
                                    string[] normalOnTimes = new string[FxWa.Normal_On.Count];
                                    for(int i = 0; i < FxWa.Normal_On.Count; i++)
                                    {
                                        OnOfTime onOfTime = FxWa.Normal_On[i];
                                        normalOnTimes[i] = onOfTime.FormatOnOffTime(onOfTime);
                                    }
                                    return normalOnTimes;
                                }
                                // An empty list leaves only the switch; the loop goes on and
                                // returns the list of a later watch with the same id if there is
                                // one, else null.
                                break;
                            case 1:
                                if(FxWa.Normal_Off.Count > 0)
                                {
                                    string[] normalOffTimes = new string[FxWa.Normal_Off.Count];
                                    for(int i = 0; i < FxWa.Normal_Off.Count; i++)
                                    {
                                        OnOfTime onOfTime = FxWa.Normal_Off[i];
                                        normalOffTimes[i] = onOfTime.FormatOnOffTime(onOfTime);
                                    }
                                    return normalOffTimes;
                                }
                                break;
                            case 2:
                                if(FxWa.Calendar_On.Count > 0)
                                {
                                    string[] calOnTimes = new string[FxWa.Calendar_On.Count];
                                    for(int i = 0; i < FxWa.Calendar_On.Count; i++)
                                    {
                                        OnOfTime onOfTime = FxWa.Calendar_On[i];
                                        calOnTimes[i] = onOfTime.FormatOnOffTime(onOfTime);
                                    }
                                    return calOnTimes;
                                }
                                break;
                            case 3:
                                if(FxWa.Calendar_Off.Count > 0)
                                {
                                    string[] calOffTimes = new string[FxWa.Calendar_Off.Count];
                                    for(int i = 0; i < FxWa.Calendar_Off.Count; i++)
                                    {
                                        OnOfTime onOfTime = FxWa.Calendar_Off[i];
                                        calOffTimes[i] = onOfTime.FormatOnOffTime(onOfTime);
                                    }
                                    return calOffTimes;
                                }
                                break;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the Fx_ID of the signal an analog-type function reads: the sensor of an
        /// Fx_AnaLink, or the temperature source of an Fx_TempControl or Fx_CarHeating. -1 means no
        /// such function with this id.
        /// </summary>
        public int GetAnaLinkSignalId(int FxId)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if(FxId == fd.FunctionId)
                {
                    Type t = fd.FunctionObject.GetType();

                    // Dispatch by class name, so TempReg entries are found through Fx_TempControl
                    // and the analog variants through Fx_AnaLink.
                    switch(t.Name)
                    {
                        case "Fx_AnaLink":
                            Fx_AnaLink Fal = (Fx_AnaLink)fd.FunctionObject;
                            return Fal.Sensor.Fx_ID;

                        case "Fx_TempControl":
                            Fx_TempControl FTc = (Fx_TempControl)fd.FunctionObject;
                            return FTc.TemperaturSource.Fx_ID;

                        case "Fx_CarHeating":
                            Fx_CarHeating FcH = (Fx_CarHeating)fd.FunctionObject;
                            return FcH.TemperaturSource.Fx_ID;

                        default:
                            break;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the runtime class of the first entry with the id, for example Fx_Rollerblind for
        /// a Window entry, or null when the id is absent.
        /// </summary>
        public Type GetFunctionType(int FxIdNo)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxIdNo)
                {
                    return fd.FunctionObject.GetType();
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one LogInformation per loggable function, with its prefixed name, origin Function
        /// and sub-signal 0, and a DataLogType chosen from FxType. Synch entries are never offered;
        /// whether any other entry is kept depends on SignalType.
        /// </summary>
        public List<LogInformation> GetLogFunctions(LogSignalType SignalType)
        {
            List<LogInformation> liReturnList = new List<LogInformation>();
            bool addExtAnalog;
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                if (fd.FxType != FunctionTypes.Fx_DataLinkSynch && fd.FxType != FunctionTypes.Fx_LightSynch)
                {
                    LogInformation info = new LogInformation();
                    Fx_Signal fxSignal = new Fx_Signal();
                    info.ToLog.Fx_ID = fd.FunctionId;
                    info.ToLog.SignalName = csFunctionPrefix + fd.FunctionName;
                    info.ToLog.Signal_Origin = 1; // Function
                    info.ToLog.FxSubSignal = 0;
                    // Fx_Energy logs as Counter, and the analog variants plus TempReg log as
                    // AnaLog; both are dropped when Digital is requested. Everything else logs as
                    // Digital and is dropped when Values is requested. With All, each non-synch
                    // entry is returned.
                    switch (fd.FxType)
                    {
                        case FunctionTypes.Fx_Energy:
                            info.SignalType = DataLogType.Counter;
                            addExtAnalog = (SignalType != LogSignalType.Digital);
                            break; 
                        case FunctionTypes.Fx_AnaLink:
                        case FunctionTypes.Fx_AnaLink_Lux:
                        case FunctionTypes.Fx_AnaLink_Wind:
                        case FunctionTypes.Fx_AnaLink_Humid:
                        case FunctionTypes.Fx_TempReg:
                            info.SignalType = DataLogType.AnaLog;
                            addExtAnalog = (SignalType != LogSignalType.Digital);
                            break;
                        default:
                            info.SignalType = DataLogType.Digital;
                            addExtAnalog = (SignalType != LogSignalType.Values);
                            break;
                    };

                    if (addExtAnalog) liReturnList.Add(info);
                }
            }
            return liReturnList;
        }

        /// <summary>
        /// Returns signal descriptors for the functions that fit a picker category. ByFxType is a
        /// category rather than an exact type: All and Fx_Alarm share one list, the analog
        /// categories collect several types, and only Watch, Calendar and Timer filter by exact
        /// type. Categories without a case return an empty list.
        /// </summary>
        public List<Fx_Signal> GetFunctionsByType(FunctionTypes ByFxType)
        {
            List<Fx_Signal> RetVal = new List<Fx_Signal>();
            switch(ByFxType)
            {
                // All and Fx_Alarm produce the same list.
                case FunctionTypes.All:
                case FunctionTypes.Fx_Alarm:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        // Synch and car heating entries are left out of this category.
                        if (fd.FxType != FunctionTypes.Fx_DataLinkSynch && fd.FxType != FunctionTypes.Fx_LightSynch && fd.FxType != FunctionTypes.Fx_CarHeating)
                        {
                            // Alarm, Smoke and Water entries are expanded into their virtual
                            // signals by Fx_Alarm.GetFxVirtualSignals; every other entry becomes
                            // one signal with sub-signal 0.
                            if (fd.FxType != FunctionTypes.Fx_Alarm && fd.FxType != FunctionTypes.Fx_Smoke && fd.FxType != FunctionTypes.Fx_Water)
                            {
                                Fx_Signal Fs = new Fx_Signal();
                                Fs.Fx_ID = fd.FunctionId;
                                Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                                Fs.Signal_Origin = 1; // Function
                                Fs.FxSubSignal = 0;  
                                RetVal.Add(Fs);
                            }
                            else
                            {
                                // add complete SmokeAlarm..
                                Fx_Alarm FxS = (Fx_Alarm)fd.FunctionObject;
                                // InsertRange at 0 puts alarm signals before all plain ones, and a
                                // later alarm's signals land in front of an earlier alarm's, so
                                // alarms appear in reverse list order.
                                RetVal.InsertRange(0,FxS.GetFxVirtualSignals(fd,csFunctionPrefix, m_SubSignalNames));
                            }
                            
                        }
                    }

                    break;
                // Same filter as the category above, but without alarm expansion: each alarm
                // becomes one plain signal.
                case FunctionTypes.Fx_ToSMS:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType != FunctionTypes.Fx_DataLinkSynch && fd.FxType != FunctionTypes.Fx_LightSynch && fd.FxType != FunctionTypes.Fx_CarHeating)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            Fs.FxSubSignal = 0;  
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                // Same as Fx_ToSMS but keeps car heating functions. The touch editor's on/off
                // pickers (signal button, on/off label, signal image) list these too.
                case FunctionTypes.Fx_ToSMSCar:
                case FunctionTypes.StatusFunction:
                case FunctionTypes.StatusOutput:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType != FunctionTypes.Fx_DataLinkSynch && fd.FxType != FunctionTypes.Fx_LightSynch)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            Fs.FxSubSignal = 0;
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                // Analog sources, car heating included. FxSubSignal is not set in these branches,
                // so it keeps whatever a new Fx_Signal starts with.
                case FunctionTypes.Fx_AllAnalogs:
                case FunctionTypes.Input:
                case FunctionTypes.AnaLinkOut:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType == FunctionTypes.Fx_AnaLink
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Lux
                            || fd.FxType == FunctionTypes.Fx_TempReg
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Humid
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Wind
                            || fd.FxType == FunctionTypes.Fx_CarHeating)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                // Same analog set as the category above, without Fx_CarHeating.
                case FunctionTypes.Fx_AllAnalogsNoCar:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType == FunctionTypes.Fx_AnaLink
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Lux
                            || fd.FxType == FunctionTypes.Fx_TempReg
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Humid
                            || fd.FxType == FunctionTypes.Fx_AnaLink_Wind)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                // Switchable loads that can be recorded: roller blinds, lights, toggles,
                // monostables and dimmers.
                case FunctionTypes.Fx_ToRecord:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType == FunctionTypes.Fx_Rollerblind ||
                            fd.FxType == FunctionTypes.Fx_Light ||
                            fd.FxType == FunctionTypes.Fx_Toggle ||
                            fd.FxType == FunctionTypes.Fx_Monostable ||
                            fd.FxType == FunctionTypes.Fx_Dimmer)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                // Light, Toggle and Dimmer only; Monostable is excluded here, unlike in
                // Fx_ToRecord.
                case FunctionTypes.Fx_LightToFlash:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        if (fd.FxType == FunctionTypes.Fx_Light ||
                            fd.FxType == FunctionTypes.Fx_Toggle ||
                            fd.FxType == FunctionTypes.Fx_Dimmer)
                        {
                            Fx_Signal Fs = new Fx_Signal();
                            Fs.Fx_ID = fd.FunctionId;
                            Fs.SignalName = csFunctionPrefix + fd.FunctionName;
                            Fs.Signal_Origin = 1; // Function
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                case FunctionTypes.Fx_Watch:
                case FunctionTypes.Fx_Calendar:
                case FunctionTypes.Fx_Timer:
                    foreach (FunctionData fd in m_ListOfFunctions)
                    {
                        // Exact match on the requested type.
                        if (fd.FxType == ByFxType)
                        {
                            Fx_Signal Fs = new Fx_Signal() {
                                    Fx_ID = fd.FunctionId,
                                    SignalName = csFunctionPrefix + fd.FunctionName,
                                    Signal_Origin = 1, // Function
                                    FxSubSignal = 0
                            };
                            RetVal.Add(Fs);
                        }
                    }
                    break;
                default:
                    break;
            }
            return RetVal;
        }

        /// <summary>
        /// Finds the first entry of ByType whose settings object, read as an Fx_Signal, sits on
        /// BusNo, and returns a new signal carrying the id, the bus and the Function origin; null
        /// when none matches. The FunctionObject of ByType entries must cast to Fx_Signal, as the
        /// synch entries built by Add_DLS_LSY do, or the cast throws.
        /// </summary>
        public Fx_Signal GetFunctionsByType(FunctionTypes ByType, int BusNo)
        {
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                if (fd.FxType == ByType)
                {
                    Fx_Signal Fxs = new Fx_Signal();
                    Fxs = (Fx_Signal)fd.FunctionObject;
                    if (Fxs.BusNumber == BusNo)
                    {
                        Fx_Signal Fs = new Fx_Signal();
                        Fs.Fx_ID = fd.FunctionId;
                        Fs.BusNumber = BusNo;
                        Fs.Signal_Origin = 1; // Function
                        return Fs;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Lists functions that a sequence can drive: alarm, light, toggle, dimmer, temperature
        /// control, window, roller blind and constant light. SignalArt holds the FxType enum name,
        /// for example "Fx_Dimmer".
        /// </summary>
        public List<SequenceSignal> GetFunctionsForSequence()
        {
            List<SequenceSignal> RetVal = new List<SequenceSignal>();
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                if (fd.FxType == FunctionTypes.Fx_Alarm ||
                    fd.FxType == FunctionTypes.Fx_Light ||
                    fd.FxType == FunctionTypes.Fx_Toggle ||
                    fd.FxType == FunctionTypes.Fx_Dimmer ||
                    fd.FxType == FunctionTypes.Fx_TempReg ||
                    fd.FxType == FunctionTypes.Fx_Window ||
                    fd.FxType == FunctionTypes.Fx_Rollerblind ||
                    fd.FxType == FunctionTypes.Fx_ConstLight)
                {
                    SequenceSignal Ss = new SequenceSignal();
                    Ss.SignalArt = fd.FxType.ToString();
                    Ss.SeqFunctionId = fd.FunctionId;
                    Ss.SignalName = csFunctionPrefix + fd.FunctionName;
                    Ss.SignalOrigin = 1; // Function
                    RetVal.Add(Ss);
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Like GetFunctionsForSequence, but limited to light-type loads and including
        /// Fx_Monostable.
        /// </summary>
        public List<SequenceSignal> GetAllSequentialLight()
        {
            List<SequenceSignal> RetVal = new List<SequenceSignal>();
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                if (fd.FxType == FunctionTypes.Fx_Light || fd.FxType == FunctionTypes.Fx_Toggle || fd.FxType == FunctionTypes.Fx_Monostable || fd.FxType == FunctionTypes.Fx_Dimmer)
                {
                    SequenceSignal Ss = new SequenceSignal();
                    Ss.SignalArt = fd.FxType.ToString();
                    Ss.SeqFunctionId = fd.FunctionId;
                    Ss.SignalName = csFunctionPrefix + fd.FunctionName;
                    Ss.SignalOrigin = 1; // Function
                    RetVal.Add(Ss);
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Looks up by id and exact type. A miss returns a fresh empty FunctionData rather than
        /// null, so callers must test its fields to detect the miss, and changes to that object do
        /// not reach the list.
        /// </summary>
        public FunctionData GetFunctionData(int FxIdNo, FunctionTypes FindType)
        {
            FunctionData NotFound = new FunctionData();
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxIdNo && fd.FxType == FindType)
                {
                    return fd;
                }
            }
            return NotFound;
        }

        /// <summary>
        /// Same as above but matching the id only; the first entry with that id wins.
        /// </summary>
        public FunctionData GetFunctionData(int FxIdNo)
        {
            FunctionData NotFound = new FunctionData();
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxIdNo)
                {
                    return fd;
                }
            }
            return NotFound;
        }

        /// <summary>
        /// Adds or replaces a synch entry whose settings object is an external, non-inverted
        /// Fx_Signal on BusNo. ChAddr packs the channel in bits 0 to 2 and the channel group in
        /// bits 3 to 6: 0x13 gives channel 3 and group 2. No FunctionChanged event is raised.
        /// </summary>
        public void Add_DLS_LSY(FunctionTypes NewType, int PresetId, int BusNo, int ChAddr, string NewName )
        {
            FunctionData NewFx = new FunctionData();
            Fx_Signal fsig = new Fx_Signal();
            fsig.BusNumber = BusNo;
            // The low three bits give channels 0 to 7.
            fsig.Channel = (ChAddr & 0x7);
            // Bits 3 to 6 shifted down by dividing by 8 give groups 0 to 15; higher bits are
            // dropped, so 0x93 also gives group 2.
            fsig.ChannelGroup = (ChAddr & 0x78) / 8;
            fsig.Signal_Origin = (int)SignalOrigins.External;
            fsig.Inverted = (int)InvertMode.NotInverted;
            NewFx.FunctionObject = fsig;
            NewFx.FxType = NewType;
            NewFx.FunctionId = PresetId;
            NewFx.FunctionName = NewName;
            // Contains and Remove use FunctionData's own equality; when an equal entry exists it
            // is removed and the new one appended, so the replacement moves to the end of the
            // list.
            if (!m_ListOfFunctions.Contains(NewFx))
            {
                m_ListOfFunctions.Add(NewFx);
            }
            else
            {
                m_ListOfFunctions.Remove(NewFx);
                m_ListOfFunctions.Add(NewFx);
            }
        }

        /// <summary>
        /// Creates an entry with default settings for NewType, appends it and raises
        /// Function_Added. A negative NewId is rejected with false. An id already in use is not
        /// rejected, so the list can then hold two entries with one id, and lookups by id find the
        /// earlier one.
        /// </summary>
        public bool CreateNewConfig(FunctionTypes NewType, int NewId, string NewName)
        {
            FunctionData NewFx = new FunctionData();
            if (NewId >= 0)
            {
                switch(NewType)
                {
                    case FunctionTypes.Fx_Watch:
                        NewFx.FunctionObject = new Fx_Watch();
                        break;
                    case FunctionTypes.Fx_Calendar:
                        NewFx.FunctionObject = new Fx_Calendar();
                        break;
                    case FunctionTypes.Fx_Timer:
                        NewFx.FunctionObject = new Fx_Timer();
                        break;
                    case FunctionTypes.Fx_Light:
                        NewFx.FunctionObject = new Fx_Light();
                        break;
                    case FunctionTypes.Fx_Toggle:
                        NewFx.FunctionObject = new Fx_Toggle();
                        break;
                    case FunctionTypes.Fx_Monostable:
                        NewFx.FunctionObject = new Fx_Monostable();
                        break;
                    case FunctionTypes.Fx_Dimmer:
                        NewFx.FunctionObject = new Fx_Dimmer();
                        break;
                    case FunctionTypes.Fx_Sequence:
                        NewFx.FunctionObject = new Fx_Sequence();
                        break;
                    case FunctionTypes.Fx_ConstLight:
                        NewFx.FunctionObject = new Fx_ConstLight();
                        break;
                    case FunctionTypes.Fx_Alarm:
                        NewFx.FunctionObject = new Fx_Alarm();
                        break;
                    // Smoke and Water reuse the alarm settings class and differ only by FxType.
                    case FunctionTypes.Fx_Smoke:
                        NewFx.FunctionObject = new Fx_Alarm();
                        break;
                    case FunctionTypes.Fx_Water:
                        NewFx.FunctionObject = new Fx_Alarm();
                        break;
                    case FunctionTypes.Fx_ThermoStat:
                        NewFx.FunctionObject = new Fx_ThermoStat();
                        break;
                    case FunctionTypes.Fx_AnaLink:
                        NewFx.FunctionObject = new Fx_AnaLink();
                        break;
                    // Lux, Wind and Humid share the Fx_AnaLink settings class.
                    case FunctionTypes.Fx_AnaLink_Lux:
                        NewFx.FunctionObject = new Fx_AnaLink();
                        break;
                    case FunctionTypes.Fx_AnaLink_Wind:
                        NewFx.FunctionObject = new Fx_AnaLink();
                        break;
                    case FunctionTypes.Fx_AnaLink_Humid:
                        NewFx.FunctionObject = new Fx_AnaLink();
                        break;
                    case FunctionTypes.Fx_Energy:
                        NewFx.FunctionObject = new Fx_Energy();
                        break;
                    case FunctionTypes.Fx_CarHeating:
                        NewFx.FunctionObject = new Fx_CarHeating();
                        break;
                    // Fx_TempReg is backed by Fx_TempControl and Fx_Window by Fx_Rollerblind; the
                    // class-name switches elsewhere in this class depend on these pairings.
                    case FunctionTypes.Fx_TempReg:
                        NewFx.FunctionObject = new Fx_TempControl();
                        break;
                    case FunctionTypes.Fx_MultiGate:
                        NewFx.FunctionObject = new Fx_MultiGate();
                        break;
                    case FunctionTypes.Fx_Rollerblind:
                        NewFx.FunctionObject = new Fx_Rollerblind();
                        break;
                    case FunctionTypes.Fx_Window:
                        NewFx.FunctionObject = new Fx_Rollerblind();
                        break;
                    // Synch entries hold a bare Fx_Signal, the same as those built by Add_DLS_LSY.
                    case FunctionTypes.Fx_DataLinkSynch:
                    case FunctionTypes.Fx_LightSynch:
                        NewFx.FunctionObject = new Fx_Signal();
                        break;
                }
                // A type with no case above is still added, with whatever FunctionObject a new
                // FunctionData starts with.
                NewFx.FxType = NewType;
                NewFx.FunctionId = NewId;
                NewFx.FunctionName = NewName;
                m_ListOfFunctions.Add(NewFx);
                // The event fires after the entry is in the list, so handlers can look it up by
                // id.
                RaiseEvent(FxChange.Function_Added, NewFx.FunctionId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the first entry with the id. The Removed event fires before the removal, so
        /// handlers still find the entry in the list. Removing inside the foreach works only
        /// because the method returns at once, before the enumerator advances.
        /// </summary>
        public bool RemoveFxId(int FxIdNo)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxIdNo)
                {
                    int indexFd = ListOfFuntions.IndexOf(fd);
                    RaiseEvent(FxChange.Function_Removed, fd.FunctionId);
                    ListOfFuntions.Remove(fd);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Encodes two flags in one number: 1 when the entry holds data, plus 2 when FunctionUsed
        /// is 0 or more. HoldsData true with FunctionUsed -1 gives 1, both set gives 3, and an
        /// unknown id gives 0.
        /// </summary>
        public int GetFxUsed(int ById)
        {
            int Func = 0;
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == ById)
                {
                    if (fd.HoldsData)
                    {
                        Func++;
                    }
                    if (fd.FunctionUsed >= 0)
                    {
                        Func += 2;
                    }
                    return Func;
                }
            }
            return Func;
        }

        /// <summary>
        /// Adjusts the use count of every entry with FxId and raises Function_Changed for each of
        /// them, even when the count did not change.
        /// </summary>
        public void Set_FxUsed(int FxId, bool Used)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if(fd.FunctionId == FxId)
                {
                    if(Used)
                    {
                        fd.FunctionUsed++;
                    }
                    else
                    {
                        // Decrementing is allowed from 0, so the count bottoms out at -1: 1 goes
                        // to 0, 0 goes to -1, and -1 stays.
                        if(fd.FunctionUsed >= 0)
                        {
                            fd.FunctionUsed--;
                        }
                    }
                    RaiseEvent(FxChange.Function_Changed, fd.FunctionId);
                }
            }
        }

        /// <summary>
        /// Sets HoldsData on every entry with FxId and raises Function_Changed for each of them.
        /// </summary>
        public void SetFxHoldData(int FxId, bool Used)
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                if (fd.FunctionId == FxId)
                {
                    fd.HoldsData = Used;
                    RaiseEvent(FxChange.Function_Changed, fd.FunctionId);
                }
            }
        }

        /// <summary>
        /// Recomputes HoldsData for each entry from its settings through the class's HoldsConfig.
        /// Types without a case, such as Fx_Energy, Fx_ThermoStat and the synch entries, keep their
        /// current value.
        /// </summary>
        public void IsFunctionHoldingData()
        {
            foreach (FunctionData fd in ListOfFuntions)
            {
                switch(fd.FxType)
                {
                    case FunctionTypes.Fx_Watch:
                        // The new instance serves only as the receiver; HoldsConfig examines the
                        // stored settings passed as its argument.
                        Fx_Watch FxWa = new Fx_Watch();
                        fd.HoldsData = FxWa.HoldsConfig((Fx_Watch)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Calendar:
                        Fx_Calendar FxWc = new Fx_Calendar();
                        fd.HoldsData = FxWc.HoldsConfig((Fx_Calendar)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Timer:
                        Fx_Timer FxTi = new Fx_Timer();
                        fd.HoldsData = FxTi.HoldsConfig((Fx_Timer)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Light:
                        Fx_Light FxLi = new Fx_Light();
                        fd.HoldsData = FxLi.HoldsConfig((Fx_Light)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Toggle:
                        Fx_Toggle FxTo = new Fx_Toggle();
                        fd.HoldsData = FxTo.HoldsConfig((Fx_Toggle)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Monostable:
                        Fx_Monostable FxMo = new Fx_Monostable();
                        fd.HoldsData = FxMo.HoldsConfig((Fx_Monostable)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Dimmer:
                        Fx_Dimmer FxDi = new Fx_Dimmer();
                        fd.HoldsData = FxDi.HoldsConfig((Fx_Dimmer)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Sequence:
                        Fx_Sequence FxSe = new Fx_Sequence();
                        fd.HoldsData = FxSe.HoldsConfig((Fx_Sequence)fd.FunctionObject);
                        break;
                    // All three alarm kinds share the Fx_Alarm check.
                    case FunctionTypes.Fx_Alarm:
                    case FunctionTypes.Fx_Smoke:
                    case FunctionTypes.Fx_Water:
                        Fx_Alarm FxAl = new Fx_Alarm();
                        fd.HoldsData = FxAl.HoldsConfig((Fx_Alarm)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_MultiGate:
                        Fx_MultiGate FxMu = new Fx_MultiGate();
                        fd.HoldsData = FxMu.HoldsConfig((Fx_MultiGate)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_AnaLink:
                    case FunctionTypes.Fx_AnaLink_Lux:
                    case FunctionTypes.Fx_AnaLink_Wind:
                    case FunctionTypes.Fx_AnaLink_Humid:
                        Fx_AnaLink FxAn = new Fx_AnaLink();
                        fd.HoldsData = FxAn.HoldsConfig((Fx_AnaLink)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_TempReg:
                        Fx_TempControl FxTc = new Fx_TempControl();
                        fd.HoldsData = FxTc.HoldsConfig((Fx_TempControl)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Rollerblind:
                        Fx_Rollerblind FxRo = new Fx_Rollerblind();
                        fd.HoldsData = FxRo.HoldsConfig((Fx_Rollerblind)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_Window:
                        Fx_Rollerblind FxRd = new Fx_Rollerblind();
                        fd.HoldsData = FxRd.HoldsConfig((Fx_Rollerblind)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_CarHeating:
                        Fx_CarHeating FxCa = new Fx_CarHeating();
                        fd.HoldsData = FxCa.HoldsConfig((Fx_CarHeating)fd.FunctionObject);
                        break;
                    case FunctionTypes.Fx_ConstLight:
                        Fx_ConstLight FxCl = new Fx_ConstLight();
                        fd.HoldsData = FxCl.HoldsConfig((Fx_ConstLight)fd.FunctionObject);
                        break;
                }
            }
        }

        /// <summary>
        /// Serializes the list in the form ParseConfig reads: the start tag, then for each entry
        /// its FxType, FxId, FxName and FxUsage lines, the class's Save output and FxEnd, then the
        /// end tag. Synch entries are not written here.
        /// </summary>
        public string GetSccConfig()
        {
            string Transfer = "";
            Transfer += MainTag_FunctionStart + CrLf + CrLf;
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                if(fd.FxType != FunctionTypes.Fx_LightSynch && fd.FxType != FunctionTypes.Fx_DataLinkSynch)
                {
                    // The enum name is written, which ParseConfig matches against Enum.GetNames.
                    Transfer += cFxType + eq + fd.FxType + CrLf;
                    Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                    // The replacement changes the stored FunctionName, not only the output, so the
                    // name in memory changes too: "A&B" becomes "A-B".
                    if (!string.IsNullOrEmpty(fd.FunctionName))
                    {
                        // this character crashes setup..
                        fd.FunctionName = fd.FunctionName.Replace("&", "-"); 
                        fd.FunctionName = fd.FunctionName.Replace("$", "-");
                    }
                    Transfer += cFxName + eq + fd.FunctionName + CrLf;
                    // The use count is written, though ParseConfig only counts the FxUsage key
                    // toward completeness and does not store its value.
                    Transfer += cFxUsage + eq + fd.FunctionUsed.ToString() + CrLf;

                    // The bool passed to Fx_Alarm.Save is true only for Fx_Alarm itself. Water and
                    // Smoke use false.
                    switch (fd.FxType)
                    {
                        case FunctionTypes.Fx_Alarm:
                            Fx_Alarm faw = new Fx_Alarm();
                            Transfer += faw.Save((Fx_Alarm)fd.FunctionObject,true);
                            break;
                        case FunctionTypes.Fx_Water:
                            Fx_Alarm fwe = new Fx_Alarm();
                            Transfer += fwe.Save((Fx_Alarm)fd.FunctionObject, false);
                            break;
                        case FunctionTypes.Fx_Smoke:
                            Fx_Alarm fsk = new Fx_Alarm();
                            Transfer += fsk.Save((Fx_Alarm)fd.FunctionObject, false);
                            break;
                        case FunctionTypes.Fx_AnaLink:
                            Fx_AnaLink fal = new Fx_AnaLink();
                            Transfer += fal.Save((Fx_AnaLink)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_AnaLink_Lux:
                            Fx_AnaLink fxl = new Fx_AnaLink();
                            Transfer += fxl.Save((Fx_AnaLink)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_AnaLink_Wind:
                            Fx_AnaLink fxa = new Fx_AnaLink();
                            Transfer += fxa.Save((Fx_AnaLink)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_CarHeating:
                            Fx_CarHeating fxm = new Fx_CarHeating();
                            Transfer += fxm.Save((Fx_CarHeating)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_AnaLink_Humid:
                            Fx_AnaLink fxh = new Fx_AnaLink();
                            Transfer += fxh.Save((Fx_AnaLink)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Calendar:
                            Fx_Calendar fca = new Fx_Calendar();
                            Transfer += fca.Save((Fx_Calendar)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_ConstLight:
                            Fx_ConstLight fcl = new Fx_ConstLight();
                            Transfer += fcl.Save((Fx_ConstLight)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Dimmer:
                            Fx_Dimmer fdi = new Fx_Dimmer();
                            Transfer += fdi.Save((Fx_Dimmer)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Light:
                            Fx_Light fli = new Fx_Light();
                            Transfer += fli.Save((Fx_Light)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Toggle:
                            Fx_Toggle fto = new Fx_Toggle();
                            Transfer += fto.Save((Fx_Toggle)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Monostable:
                            Fx_Monostable fmo = new Fx_Monostable();
                            Transfer += fmo.Save((Fx_Monostable)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_MultiGate:
                            Fx_MultiGate fmu = new Fx_MultiGate();
                            Transfer += fmu.Save((Fx_MultiGate)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Rollerblind:
                            Fx_Rollerblind fro = new Fx_Rollerblind();
                            Transfer += fro.Save((Fx_Rollerblind)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Energy:
                            Fx_Energy fen = new Fx_Energy();
                            Transfer += fen.Save((Fx_Energy)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Window:
                            Fx_Rollerblind frd = new Fx_Rollerblind();
                            Transfer += frd.Save((Fx_Rollerblind)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Sequence:
                            Fx_Sequence fse = new Fx_Sequence();
                            Transfer += fse.Save((Fx_Sequence)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_TempReg:
                            Fx_TempControl ftc = new Fx_TempControl();
                            Transfer += ftc.Save((Fx_TempControl)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_ThermoStat:
                            Fx_ThermoStat fts = new Fx_ThermoStat();
                            Transfer += fts.Save((Fx_ThermoStat)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Timer:
                            Fx_Timer fti = new Fx_Timer();
                            Transfer += fti.Save((Fx_Timer)fd.FunctionObject);
                            break;
                        case FunctionTypes.Fx_Watch:
                            Fx_Watch fwa = new Fx_Watch();
                            Transfer += fwa.Save((Fx_Watch)fd.FunctionObject);
                            break;
                    }
                    // FxEnd is what makes ParseConfig add the entry, so it has to follow the
                    // class's settings.
                    Transfer += cFxEnd + CrLf + CrLf;
                   
                }
            }
            Transfer += MainTag_FunctionEnd + CrLf + CrLf;
            return Transfer;
        }

        /// <summary>
        /// Serializes the whole list, synch entries included, as bracketed sections named after the
        /// type, each with an FxId line and the class's Transfer output, between the start tag and
        /// the end tag.
        /// </summary>
        public string GetDupConfig()
        {
            string Transfer = "";
            Transfer += MainTag_FunctionStart + CrLf + CrLf;
            foreach (FunctionData fd in m_ListOfFunctions)
            {
                switch (fd.FxType)
                {
                    case FunctionTypes.Fx_Alarm:
                        Transfer += "[FX ALARM]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Alarm faw = new Fx_Alarm();
                        Transfer += faw.Transfer((Fx_Alarm)fd.FunctionObject,true);
                        Transfer += "[END FX ALARM]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Smoke:
                        Transfer += "[FX SMOKE]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Alarm fsk = new Fx_Alarm();
                        Transfer += fsk.Transfer((Fx_Alarm)fd.FunctionObject, false);
                        Transfer += "[END FX SMOKE]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Water:
                        Transfer += "[FX WATER]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Alarm fwe = new Fx_Alarm();
                        Transfer += fwe.Transfer((Fx_Alarm)fd.FunctionObject, false);
                        Transfer += "[END FX WATER]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_AnaLink:
                        Transfer += "[FX ANALINK]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_AnaLink fal = new Fx_AnaLink();
                        Transfer += fal.Transfer((Fx_AnaLink)fd.FunctionObject);
                        // The analog and PID sections end with one line break instead of two; the
                        // extra line break after the switch still follows every entry.
                        Transfer += "[END FX ANALINK]" + CrLf;
                        break;
                    case FunctionTypes.Fx_AnaLink_Lux:
                        Transfer += "[FX ANALINK]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_AnaLink fxl = new Fx_AnaLink();
                        Transfer += fxl.Transfer((Fx_AnaLink)fd.FunctionObject);
                        Transfer += "[END FX ANALINK]" + CrLf;
                        break;
                    case FunctionTypes.Fx_AnaLink_Wind:
                        Transfer += "[FX ANALINK]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_AnaLink fxa = new Fx_AnaLink();
                        Transfer += fxa.Transfer((Fx_AnaLink)fd.FunctionObject);
                        Transfer += "[END FX ANALINK]" + CrLf;
                        break;
                    case FunctionTypes.Fx_AnaLink_Humid:
                        Transfer += "[FX ANALINK]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_AnaLink fxh = new Fx_AnaLink();
                        Transfer += fxh.Transfer((Fx_AnaLink)fd.FunctionObject);
                        Transfer += "[END FX ANALINK]" + CrLf;
                        break;
                    case FunctionTypes.Fx_Calendar:
                        Transfer += "[FX CALENDER]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Calendar fca = new Fx_Calendar();
                        Transfer += fca.Transfer((Fx_Calendar)fd.FunctionObject);
                        Transfer += "[END FX CALENDER]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_ConstLight:
                        Transfer += "[FX CONSTLIGHT]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_ConstLight fcl = new Fx_ConstLight();
                        Transfer += fcl.Transfer((Fx_ConstLight)fd.FunctionObject);
                        Transfer += "[END FX CONSTLIGHT]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Dimmer:
                        Transfer += "[FX DIMMER]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Dimmer fdi = new Fx_Dimmer();
                        Transfer += fdi.Transfer((Fx_Dimmer)fd.FunctionObject);
                        Transfer += "[END FX DIMMER]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Light:
                        Transfer += "[FX LIGHT]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Light fli = new Fx_Light();
                        Transfer += fli.Transfer((Fx_Light)fd.FunctionObject);
                        Transfer += "[END FX LIGHT]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Toggle:
                        Transfer += "[FX TOGGLE]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Toggle fto = new Fx_Toggle();
                        Transfer += fto.Transfer((Fx_Toggle)fd.FunctionObject);
                        Transfer += "[END FX TOGGLE]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Monostable:
                        Transfer += "[FX MONOSTABLE]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Monostable fmo = new Fx_Monostable();
                        Transfer += fmo.Transfer((Fx_Monostable)fd.FunctionObject);
                        Transfer += "[END FX MONOSTABLE]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_CarHeating:
                        Transfer += "[FX CARHEATING]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_CarHeating fxm = new Fx_CarHeating();
                        Transfer += fxm.Transfer((Fx_CarHeating)fd.FunctionObject);
                        Transfer += "[END FX CARHEATING]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_MultiGate:
                        Transfer += "[FX MULTIGATE]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_MultiGate fmu = new Fx_MultiGate();
                        Transfer += fmu.Transfer((Fx_MultiGate)fd.FunctionObject);
                        Transfer += "[END FX MULTIGATE]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Rollerblind:
                        Transfer += "[FX ROLLERBLIND]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Rollerblind fro = new Fx_Rollerblind();
                        // One settings class serves Rollerblind and Window; the bool passed to
                        // Transfer is false for a roller blind and true for a window.
                        Transfer += fro.Transfer((Fx_Rollerblind)fd.FunctionObject, false);
                        Transfer += "[END FX ROLLERBLIND]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Window:
                        Transfer += "[FX WINDOW]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Rollerblind frd = new Fx_Rollerblind();
                        Transfer += frd.Transfer((Fx_Rollerblind)fd.FunctionObject,true);
                        Transfer += "[END FX WINDOW]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Sequence:
                        Transfer += "[FX SEQUENCE]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        // Unlike the other cases, the stored object itself is the receiver of
                        // Transfer.
                        Fx_Sequence fse = (Fx_Sequence)fd.FunctionObject;
                        Transfer += fse.Transfer((Fx_Sequence)fse);
                        Transfer += "[END FX SEQUENCE]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_TempReg:
                        Fx_TempControl ftc = (Fx_TempControl)fd.FunctionObject;
                        // SensorType picks the section tag: 0, 1 and 2 give PIDBOW, PIDBEW and PID
                        // sections with settings, and any other value writes an empty PID section
                        // holding only the id.
                        if (ftc.SensorType == 0)
                        {
                            Transfer += "[FX PIDBOW]" + CrLf;
                            Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                            Transfer += ftc.Transfer(ftc);
                            Transfer += "[END FX PIDBOW]" + CrLf;
                        }
                        else if (ftc.SensorType == 1)
                        {
                            Transfer += "[FX PIDBEW]" + CrLf;
                            Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                            Transfer += ftc.Transfer(ftc);
                            Transfer += "[END FX PIDBEW]" + CrLf;
                        }
                        else if (ftc.SensorType == 2)
                        {
                            Transfer += "[FX PID]" + CrLf;
                            Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                            Transfer += ftc.Transfer(ftc);
                            Transfer += "[END FX PID]" + CrLf;

                        }
                        else
                        {
                            Transfer += "[FX PID]" + CrLf;
                            Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                            Transfer += "[END FX PID]" + CrLf;
                        }
                        break;
                    case FunctionTypes.Fx_ThermoStat:
                        Transfer += "[FX THERMOSTAT]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_ThermoStat fts = new Fx_ThermoStat();
                        Transfer += fts.Transfer((Fx_ThermoStat)fd.FunctionObject);
                        Transfer += "[END FX THERMOSTAT]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Timer:
                        Transfer += "[FX TIMER]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Timer fti = new Fx_Timer();
                        Transfer += fti.Transfer((Fx_Timer)fd.FunctionObject);
                        Transfer += "[END FX TIMER]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_Watch:
                        Transfer += "[FX WATCH]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Fx_Watch fwa = new Fx_Watch();
                        Transfer += fwa.Transfer((Fx_Watch)fd.FunctionObject);
                        Transfer += "[END FX WATCH]" + CrLf + CrLf;
                        break;
                    // Synch entries are written as their output signal, taken from
                    // Fx_Signal.getTransferString and indented by a tab.
                    case FunctionTypes.Fx_LightSynch:
                        Transfer += "[FX LIGHTSYNC]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Transfer += tab + "[OUTPUT]" + CrLf;
                        Fx_Signal fxls = (Fx_Signal)fd.FunctionObject;
                        Transfer += tab + fxls.getTransferString(fxls);
                        Transfer += tab + "[END OUTPUT]" + CrLf;
                        Transfer += "[END FX LIGHTSYNC]" + CrLf + CrLf;
                        break;
                    case FunctionTypes.Fx_DataLinkSynch:
                        Transfer += "[FX DATALINKSYNC]" + CrLf;
                        Transfer += cFxId + eq + fd.FunctionId.ToString() + CrLf;
                        Transfer += tab + "[OUTPUT]" + CrLf;
                        Fx_Signal fxds = (Fx_Signal)fd.FunctionObject;
                        Transfer += tab + fxds.getTransferString(fxds);
                        Transfer += tab + "[END OUTPUT]" + CrLf;
                        Transfer += "[END FX DATALINKSYNC]" + CrLf + CrLf;
                        break;
                }
                // Added after every entry, so a type without a case, such as Fx_Energy, leaves
                // just a blank line.
                Transfer += CrLf;
            }
            Transfer += "[END FX CONFIG]" + CrLf;
            return Transfer;
        }

        /// <summary>
        /// Consumes one configuration line per call, already split into key and value tokens, and
        /// returns whether the line was accepted. Inside the block, the end tag resets the parser,
        /// FxEnd adds the built entry, header keys build it, and every other line with two or more
        /// tokens goes to the current type's Load.
        /// </summary>
        public bool ParseConfig(string[] ToParse)
        {
            bool RetVal;
            // Before the start tag, only a line holding exactly [FX CONFIG] is accepted.
            if(!StartTagFound)
            {
                if(ToParse.Length == 1 && ToParse[0] == MainTag_FunctionStart)
                {
                    StartTagFound = true;
                    return true;
                }
                return false;
            }
            else
            {
                // Lone tokens: only the end tag and FxEnd are handled; any other lone token falls
                // through and returns true because the block is open.
                if (ToParse.Length == 1)
                {
                    if (ToParse[0] == MainTag_FunctionEnd)
                    {
                        StartTagFound = false;
                        // False here marks the end of the block for the caller, not an error; the
                        // next call waits for a new start tag.
                        return false;
                    }
                    else if (ToParse[0] == cFxEnd && (FunctionToAdd.FxType != FunctionTypes.Fx_DataLinkSynch && FunctionToAdd.FxType != FunctionTypes.Fx_LightSynch))
                    {
                        // Duplicates are judged by FunctionData's equality; a duplicate is logged,
                        // false is returned and the entry is not added. Synch entries never reach
                        // this branch, so ParseConfig leaves them out of the list.
                        if (!ListOfFuntions.Contains(FunctionToAdd))
                        {
                            // Names are sanitized the same way as in GetSccConfig before the entry
                            // joins the list.
                            if (!String.IsNullOrEmpty(FunctionToAdd.FunctionName))
                            {
                                // this character crashes setup..
                                FunctionToAdd.FunctionName = FunctionToAdd.FunctionName.Replace("&", "-");
                                FunctionToAdd.FunctionName = FunctionToAdd.FunctionName.Replace("$", "-");
                            }
                            ListOfFuntions.Add(FunctionToAdd);
                            return true;
                        }
                        else
                        {
                            ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Function Parser", "Function already created", FunctionToAdd.FunctionName);
                            return false;
                        }
                    }
                }
                if (ToParse.Length >= 2 && StartTagFound)
                {
                    try
                    {
                        // con is the value token; any further tokens are seen only by the type's
                        // Load.
                        string con = ToParse[1];
                        switch (ToParse[0])
                        {
                            case cFxType:
                                #region cFxType FunctionTypes
                                Type e = typeof(FunctionTypes);
                                bool validFxType = false;
                                string[] FxNames = Enum.GetNames(e);
                                // The value must equal an enum name exactly, case included; a
                                // match starts a new entry.
                                for (int i = 0; i < FxNames.Length; i++)
                                {
                                    if (FxNames[i] == con)
                                    {
                                        FunctionToAdd = new FunctionData();
                                        // The names FxAnaLink_Wind and FxAnaLink_Humid are mapped
                                        // to Fx_AnaLink_Wind and Fx_AnaLink_Humid; every other
                                        // name parses to its own member.
                                        if (FxNames[i] == "FxAnaLink_Wind")
                                        {
                                            FunctionToAdd.FxType = FunctionTypes.Fx_AnaLink_Wind;
                                        }
                                        else if (FxNames[i] == "FxAnaLink_Humid")
                                        {
                                            FunctionToAdd.FxType = FunctionTypes.Fx_AnaLink_Humid;
                                        }
                                        else
                                        {
                                            FunctionToAdd.FxType = (FunctionTypes)Enum.Parse(e, FxNames[i]);
                                        }
                                        // Assignment, not addition: a new FxType restarts the sum
                                        // for the new entry.
                                        m_ParseCheck = (int)Check.Fx_Type;
                                        validFxType = true;
                                        break;
                                    }
                                }
                                // An unknown type is only logged; FunctionToAdd and the
                                // completeness sum stay as the previous entry left them, and the
                                // method still returns true.
                                if (!validFxType)
                                {
                                    ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Function Parser", "FxType Unknown", ToParse[0]);
                                }
                                #endregion
                                break;
                            case cFxId:
                                // ParseError grows with each FxId and FxUsage line for as long as
                                // this instance lives.
                                ParseError += cFxId + ToParse[0];
                                // A non-numeric or out-of-range id throws; the catch below logs
                                // ParseError and false is returned.
                                FunctionToAdd.FunctionId = Convert.ToInt32(con);
                                m_ParseCheck += (int)Check.Fx_Id;
                                break;
                            case cFxName:
                                // The name is taken as given; & and $ are replaced only when the
                                // entry is added at FxEnd.
                                FunctionToAdd.FunctionName = con;
                                m_ParseCheck += (int)Check.Fx_Name;
                                break;
                            case cFxUsage:
                                ParseError += cFxUsage + ToParse[0];
                                // Only the presence of FxUsage is recorded; its value is not
                                // stored on the entry.
                                m_ParseCheck += (int)Check.Fx_UsedRefs;
                                break;
                        }

                        // The header is complete when the sum equals the four Check values
                        // together, which FxType followed by FxId, FxName and FxUsage once each
                        // reaches, the last three in any order.
                        if (m_ParseCheck == (int)Check.Fx_Id + (int)Check.Fx_Name + (int)Check.Fx_Type + (int)Check.Fx_UsedRefs)
                        {
                            // The sum is replaced by ParseComplete and the settings object for the
                            // type is created; later lines of the entry fill it through Load.
                            m_ParseCheck = (int)ParseChecks.ParseComplete;
                            switch (FunctionToAdd.FxType)
                            {
                                case FunctionTypes.Fx_Alarm:
                                case FunctionTypes.Fx_Water:
                                case FunctionTypes.Fx_Smoke:
                                    // ParseFx collapses Smoke and Water to Fx_Alarm and the analog
                                    // variants to Fx_AnaLink, while FunctionToAdd keeps the exact
                                    // FxType.
                                    ParseFx = FunctionTypes.Fx_Alarm;
                                    FunctionToAdd.FunctionObject = new Fx_Alarm();
                                    break;
                                case FunctionTypes.Fx_AnaLink:
                                case FunctionTypes.Fx_AnaLink_Lux:
                                case FunctionTypes.Fx_AnaLink_Wind:
                                case FunctionTypes.Fx_AnaLink_Humid:
                                    ParseFx = FunctionTypes.Fx_AnaLink;
                                    FunctionToAdd.FunctionObject = new Fx_AnaLink();
                                    break;
                                case FunctionTypes.Fx_Calendar:
                                    ParseFx = FunctionTypes.Fx_Calendar;
                                    FunctionToAdd.FunctionObject = new Fx_Calendar();
                                    break;
                                case FunctionTypes.Fx_ConstLight:
                                    ParseFx = FunctionTypes.Fx_ConstLight;
                                    FunctionToAdd.FunctionObject = new Fx_ConstLight();
                                    break;
                                case FunctionTypes.Fx_Dimmer:
                                    ParseFx = FunctionTypes.Fx_Dimmer;
                                    FunctionToAdd.FunctionObject = new Fx_Dimmer();
                                    break;
                                case FunctionTypes.Fx_Light:
                                    ParseFx = FunctionTypes.Fx_Light;
                                    FunctionToAdd.FunctionObject = new Fx_Light();
                                    break;
                                case FunctionTypes.Fx_Toggle:
                                    ParseFx = FunctionTypes.Fx_Toggle;
                                    FunctionToAdd.FunctionObject = new Fx_Toggle();
                                    break;
                                case FunctionTypes.Fx_CarHeating:
                                    ParseFx = FunctionTypes.Fx_CarHeating;
                                    FunctionToAdd.FunctionObject = new Fx_CarHeating();
                                    break;
                                case FunctionTypes.Fx_Monostable:
                                    ParseFx = FunctionTypes.Fx_Monostable;
                                    FunctionToAdd.FunctionObject = new Fx_Monostable();
                                    break;
                                case FunctionTypes.Fx_MultiGate:
                                    ParseFx = FunctionTypes.Fx_MultiGate;
                                    FunctionToAdd.FunctionObject = new Fx_MultiGate();
                                    break;
                                case FunctionTypes.Fx_Energy:
                                    ParseFx = FunctionTypes.Fx_Energy;
                                    FunctionToAdd.FunctionObject = new Fx_Energy();
                                    break;
                                case FunctionTypes.Fx_Rollerblind:
                                    ParseFx = FunctionTypes.Fx_Rollerblind;
                                    FunctionToAdd.FunctionObject = new Fx_Rollerblind();
                                    break;
                                case FunctionTypes.Fx_Window:
                                    ParseFx = FunctionTypes.Fx_Window;
                                    // Window keeps its own ParseFx but is loaded into a roller
                                    // blind settings object.
                                    FunctionToAdd.FunctionObject = new Fx_Rollerblind();
                                    break;
                                case FunctionTypes.Fx_Sequence:
                                    ParseFx = FunctionTypes.Fx_Sequence;
                                    FunctionToAdd.FunctionObject = new Fx_Sequence();
                                    break;
                                case FunctionTypes.Fx_TempReg:
                                    ParseFx = FunctionTypes.Fx_TempReg;
                                    FunctionToAdd.FunctionObject = new Fx_TempControl();
                                    break;
                                case FunctionTypes.Fx_ThermoStat:
                                    ParseFx = FunctionTypes.Fx_ThermoStat;
                                    FunctionToAdd.FunctionObject = new Fx_ThermoStat();
                                    break;
                                case FunctionTypes.Fx_Timer:
                                    ParseFx = FunctionTypes.Fx_Timer;
                                    FunctionToAdd.FunctionObject = new Fx_Timer();
                                    break;
                                case FunctionTypes.Fx_Watch:
                                    ParseFx = FunctionTypes.Fx_Watch;
                                    FunctionToAdd.FunctionObject = new Fx_Watch();
                                    break;
                                case FunctionTypes.Fx_LightSynch:
                                    ParseFx = FunctionTypes.Fx_LightSynch;
                                    FunctionToAdd.FunctionObject = new Fx_Signal();
                                    break;
                                case FunctionTypes.Fx_DataLinkSynch:
                                    ParseFx = FunctionTypes.Fx_DataLinkSynch;
                                    FunctionToAdd.FunctionObject = new Fx_Signal();
                                    break;
                            }
                        }
                        // ParseFx keeps its value between calls; every line with two or more
                        // tokens, header keys included, is handed to the Load of the type set by
                        // the most recently completed header.
                        switch (ParseFx)
                        {
                            case FunctionTypes.Fx_Alarm:
                            case FunctionTypes.Fx_Smoke:
                            case FunctionTypes.Fx_Water:
                                Fx_Alarm Faw = new Fx_Alarm();
                                Faw.Load(ToParse, (Fx_Alarm)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_AnaLink:
                            case FunctionTypes.Fx_AnaLink_Lux:
                            case FunctionTypes.Fx_AnaLink_Wind:
                            case FunctionTypes.Fx_AnaLink_Humid:
                                Fx_AnaLink Fal = new Fx_AnaLink();
                                Fal.Load(ToParse, (Fx_AnaLink)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Calendar:
                                Fx_Calendar Fac = new Fx_Calendar();
                                Fac.Load(ToParse, (Fx_Calendar)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_ConstLight:
                                Fx_ConstLight Fcl = new Fx_ConstLight();
                                Fcl.Load(ToParse, (Fx_ConstLight)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Dimmer:
                                Fx_Dimmer Fdi = new Fx_Dimmer();
                                Fdi.Load(ToParse, (Fx_Dimmer)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Light:
                                Fx_Light Fli = new Fx_Light();
                                Fli.Load(ToParse, (Fx_Light)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Toggle:
                                Fx_Toggle Fto = new Fx_Toggle();
                                Fto.Load(ToParse, (Fx_Toggle)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Monostable:
                                Fx_Monostable Fmo = new Fx_Monostable();
                                Fmo.Load(ToParse, (Fx_Monostable)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_MultiGate:
                                Fx_MultiGate Fmu = new Fx_MultiGate();
                                Fmu.Load(ToParse, (Fx_MultiGate)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Energy:
                                Fx_Energy Fen = new Fx_Energy();
                                Fen.Load(ToParse, (Fx_Energy)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Rollerblind:
                                Fx_Rollerblind Fro = new Fx_Rollerblind();
                                Fro.Load(ToParse, (Fx_Rollerblind)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Window:
                                Fx_Rollerblind Frd = new Fx_Rollerblind();
                                Frd.Load(ToParse, (Fx_Rollerblind)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Sequence:
                                Fx_Sequence Fse = new Fx_Sequence();
                                Fse.Load(ToParse, (Fx_Sequence)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_TempReg:
                                Fx_TempControl Ftc = new Fx_TempControl();
                                Ftc.Load(ToParse, (Fx_TempControl)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_CarHeating:
                                Fx_CarHeating Fcc = new Fx_CarHeating();
                                Fcc.Load(ToParse, (Fx_CarHeating)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_ThermoStat:
                                Fx_ThermoStat Fts = new Fx_ThermoStat();
                                Fts.Load(ToParse, (Fx_ThermoStat)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Timer:
                                Fx_Timer Fti = new Fx_Timer();
                                Fti.Load(ToParse, (Fx_Timer)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_Watch:
                                Fx_Watch Fwa = new Fx_Watch();
                                Fwa.Load(ToParse, (Fx_Watch)FunctionToAdd.FunctionObject);
                                break;
                            case FunctionTypes.Fx_LightSynch:
                                // Synch settings are read only from a line keyed LightSynch with
                                // exactly one value; a successful Fx_Signal.ParseConfig replaces
                                // the placeholder signal.
                                if (ToParse.Length == 2 && ToParse[0] == "LightSynch")
                                {
                                    Fx_Signal fls = new Fx_Signal();
                                    if (fls.ParseConfig(ToParse[1], ref fls))
                                    {
                                        FunctionToAdd.FunctionObject = fls;
                                    }
                                }
                                break;
                            case FunctionTypes.Fx_DataLinkSynch:
                                // Same as the light synch case, keyed DataLinkSynch.
                                if (ToParse.Length == 2 && ToParse[0] == "DataLinkSynch")
                                {
                                    Fx_Signal fds = new Fx_Signal();
                                    if (fds.ParseConfig(ToParse[1], ref fds))
                                    {
                                        FunctionToAdd.FunctionObject = fds;
                                    }
                                }
                                break;
                        }
                        RetVal = true;
                    }
                    catch
                    {
                        // Any exception from the conversions, the casts or a class's Load is
                        // logged with the key and the accumulated ParseError, and the line is
                        // reported as failed; parse state stays as it was when the exception was
                        // thrown.
                        ConfigDataLoader.ErrorHandler.ConfigLog.LogThis("Function Parser", ToParse[0], ParseError);
                        RetVal = false;
                    }
                }
                else
                {
                    // Reached for lone tokens other than the end tag and FxEnd, and for a synch
                    // entry's FxEnd; it returns true while the block is open.
                    RetVal = StartTagFound;
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Applies a comma-separated change "FxId,paramNo,paramIndex,paramValue" through
        /// HandleControllerChangesInConfig. "12,1,0,128" sets the primary high limit of the
        /// Fx_AnaLink with id 12; with Scalefactor 0 and a 0..100 range that limit becomes 500.
        /// Input with other than four parts is ignored, conversion errors are swallowed, and the
        /// bool result is discarded.
        /// </summary>
        public void ParseConfigChanges(string ChangeData)
        {
            string[] strs = ChangeData.Split(new char[] { ',' });
            if (strs.Length == 4)
            {
                try
                {
                    int iSid = Convert.ToInt32(strs[0]);
                    int paramNo = Convert.ToInt32(strs[1]);
                    int paramIndex = Convert.ToInt32(strs[2]);
                    int paramValue = Convert.ToInt32(strs[3]);
                    HandleControllerChangesInConfig(iSid, paramNo, paramIndex, paramValue);
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// Lock object for GetInstance; static, so every caller locks the same object.
        /// </summary>
        private static object syncLock = new object();
    }
}
