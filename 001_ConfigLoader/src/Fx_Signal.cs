using ConfigDataLoader;
using ErrorHandler = ConfigDataLoader.ErrorHandler;
using System;

namespace ConfigLoader
{
    /// <summary>
    /// simple class for holding and parsing data on FX signals. Will ultimatly be used for
    /// telling a device (fmtrs etx.) what Fx and signal to use for loging.
    /// </summary>
    [Serializable]
    public class Fx_Signal : IComparable
    {
        private const string CrLf = "\r\n";
        protected int m_Signal_Origin;
        protected int m_Fx_ID;
        protected int m_Inverted;
        protected int m_Direction;
        protected int m_BusNumber;
        protected int m_ChannelGroup;
        protected int m_Channel;
        protected int m_LongPressTime;
        protected int m_FxSubSignal;
        protected string m_Signal_Name;
        protected int m_Signal_ModuleId;
        protected int m_SignalDesarmTime;  // 0-255
        protected int m_PirPulseCount; // 1-4  (Only on 4Button PIR keypads)
        private bool m_UseExtensions;


        /// <summary>
        /// Parses config file string representation into this class. Since it is a type
        /// signal class, should be able to easly use it for other things.
        /// </summary>
        /// <param name="SignalString"></param>
        /// <returns></returns>
        public bool ParseConfig(string SignalString, ref Fx_Signal Result)
        {
            Fx_Signal NewSignal = new Fx_Signal();

            // A blank or whitespace-only line gives a default signal with return false, and
            // nothing is logged for it. A null string throws here, outside the try block.
            if (SignalString.Trim() == "")
            {
                Result = NewSignal;
                return false;
            }
            try
            {
                // The number of comma-separated fields picks the layout: 3 is origin, id,
                // inverted; 4 adds the sub signal; 8 adds bus, group, channel, long press and
                // module id; 10 adds desarm time and pulse count and turns on extensions.
                string[] StringData = SignalString.Split(',');

                // Any other field count is rejected. For example "1,5,0,2,9" has five fields and
                // is logged as an invalid combination.
                switch (StringData.Length)
                {
                    case 3:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            NewSignal.UseExtensions = false;
                            break;
                        }

                    case 4:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            NewSignal.FxSubSignal = Convert.ToInt32(StringData[3]);
                            NewSignal.UseExtensions = false;
                            break;
                        }

                    case 8:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            NewSignal.BusNumber = Convert.ToInt32(StringData[3]);
                            NewSignal.ChannelGroup = Convert.ToInt32(StringData[4]);
                            NewSignal.Channel = Convert.ToInt32(StringData[5]);
                            NewSignal.LongPressTime = Convert.ToInt32(StringData[6]);
                            NewSignal.ModulId = Convert.ToInt32(StringData[7]);
                            NewSignal.UseExtensions = false;
                            break;
                        }

                    case 10:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            NewSignal.BusNumber = Convert.ToInt32(StringData[3]);
                            NewSignal.ChannelGroup = Convert.ToInt32(StringData[4]);
                            NewSignal.Channel = Convert.ToInt32(StringData[5]);
                            NewSignal.LongPressTime = Convert.ToInt32(StringData[6]);
                            NewSignal.ModulId = Convert.ToInt32(StringData[7]);
                            NewSignal.SignalDesarmTime = Convert.ToInt32(StringData[8]);
                            NewSignal.PirPulseCount = Convert.ToInt32(StringData[9]);
                            NewSignal.UseExtensions = true;
                            break;
                        }

                    // Result is still set on failure, so callers get a default signal instead of
                    // an unassigned one.
                    default:
                        {
                            ErrorHandler.ConfigLog.LogThis("FxSignal", "Invalid Parameter combination", SignalString);
                            Result = NewSignal;
                            return false;
                        }
                    }

                // These steps run only after every field has parsed. If Convert throws, the catch
                // skips them, so a bad line never reaches the function list.
                MainConfig MainC = MainConfig.GetConfiguration();

                // gets the signals io_direction
                SignalConfig SC = SignalConfig.GetInstance();
                // The direction is filled in from the signal table and is not taken from the text.
                // Equals ignores Direction, but CompareTo uses it for bus signals.
                SC.Update_IoDirection(ref NewSignal);

                //if the signal is a function is should be added to the list of functions the device is using. (Set_FxUsed)
                if (NewSignal.Signal_Origin == 1)
                {
                    MainC.FxUsingFunctionSignals.Add(NewSignal);
                }
                Result = NewSignal;
            }
            catch
            {
                ErrorHandler.ConfigLog.LogThis("FxSignal", "Invalid data", SignalString);
                Result = NewSignal;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Parses a transfer string representation into a new Fx signal. Returns null if
        /// the string can not be parsed.
        /// </summary>
        /// <param name="SignalString"></param>
        /// <returns></returns>
        public Fx_Signal ParseXferString(string SignalString)
        {
            Fx_Signal NewSignal = new Fx_Signal();

            if (SignalString == null)
            {
                ErrorHandler.ConfigLog.LogThis("FxSignal", "Invalid data", SignalString);
                return null;
            }

            try
            {
                // The transfer layout differs from the config layout. The 6-field form has no Fx
                // id, so Fx_ID keeps its default of -1.
                string[] StringData = SignalString.Split(',');

                switch (StringData.Length)
                {
                    case 3:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            break;
                        }

                    case 4:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Fx_ID = Convert.ToInt32(StringData[1]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[2]);
                            NewSignal.FxSubSignal = Convert.ToInt32(StringData[3]);
                            break;
                        }

                    case 6:
                        {
                            NewSignal.Signal_Origin = Convert.ToInt32(StringData[0]);
                            NewSignal.Inverted = Convert.ToInt32(StringData[1]);
                            NewSignal.BusNumber = Convert.ToInt32(StringData[2]);
                            NewSignal.ChannelGroup = Convert.ToInt32(StringData[3]);
                            NewSignal.Channel = Convert.ToInt32(StringData[4]);
                            NewSignal.LongPressTime = Convert.ToInt32(StringData[5]);

                            break;
                        }
                    // An unknown field count returns null without logging. Only exceptions and
                    // null input are logged.
                    default:
                        {
                            NewSignal = null;
                            break;
                        }
                }

                return NewSignal;
            }
            catch
            {
                ErrorHandler.ConfigLog.LogThis("FxSignal", "Invalid data", SignalString);
                return null;
            }
        }
        /// <summary>
        /// Creates a transfer version of this Fx signal. This includes Origin and id
        /// if ther is a bus_i signal it wil also add that.
        /// </summary>
        /// <param name="Fs"></param>
        /// <returns></returns>
        public string getTransferString(Fx_Signal Fs)
        {
            // This local constant hides the class field of the same name and has the same value.
            const string CrLf = "\r\n";
            if (Fs != null)
            {
                switch (Fs.Signal_Origin)
                {
                    case (int)MainConfig.SigOrigin.DUPLINE:
                        {
                            SignalConfig sc = SignalConfig.GetInstance();
                            // The bus, group and channel are refreshed from the signal table
                            // before writing, so the output can differ from the values that were
                            // parsed. Fs may be replaced by the returned object.
                            Fs = sc.RefreshBusGroupChannel(Fs);

                            // With extensions, the desarm and pulse count values follow on their
                            // own tab-indented lines, and each line ends in CRLF.
                            if(Fs.UseExtensions)
                            {
                                return Fs.Signal_Origin + "," + Fs.Inverted + "," + Fs.BusNumber + "," + Fs.ChannelGroup + "," + Fs.Channel + "," + Fs.LongPressTime +
                                    CrLf + "\tdesarm=" + Fs.SignalDesarmTime + CrLf + "\tpulscnt=" + Fs.PirPulseCount + CrLf;
                            }
                            else
                            {
                                // The bus form leaves out the Fx id and the module id, which is
                                // the 6-field layout that ParseXferString reads back.
                                return Fs.Signal_Origin + "," + Fs.Inverted + "," + Fs.BusNumber + "," + Fs.ChannelGroup + "," + Fs.Channel + "," + Fs.LongPressTime + CrLf;
                            }
                        }
                    // The function form has four fields, including the sub signal. ParseXferString
                    // reads it back with its 4-field case.
                    case (int)MainConfig.SigOrigin.FX2104:
                        {
                            // builds [1,x,x,x] out string for dupline
                            return Fs.Signal_Origin + "," + Fs.Fx_ID + "," +
                                   Fs.Inverted + "," + Fs.m_FxSubSignal + CrLf;
                        }
                    // Any other origin writes only the origin and the id. For an unset signal this
                    // gives "origin,-1".
                    default:
                        {
                            // do a -1 type string. the maximum value for the out x values are 254. therfor we use -1
                            // to indicate to the client that a specific Fx_Signal does not exist
                            return Fs.Signal_Origin + "," + Fs.Fx_ID + CrLf;
                        }

                }
            }
            // A null signal gives an empty string and not null, unlike getCfgString.
            return "";
        }

        /// <summary>
        /// Creates a transfer version of this Fx signal. This includes Origin and id
        /// if ther is a bus_i signal it wil also add that.
        /// </summary>
        /// <param name="Fs"></param>
        /// <returns></returns>
        public string getTouchTargetSignal(Fx_Signal Fs)
        {
            const string CrLf = "\r\n";
            if (Fs != null)
            {
                switch (Fs.Signal_Origin)
                {
                    case (int)MainConfig.SigOrigin.DUPLINE:
                        {
                            SignalConfig sc = SignalConfig.GetInstance();
                            Fs = sc.RefreshBusGroupChannel(Fs);

                            // builds [0,0,x,x,x,x,x,x] out string for dupline
                            return Fs.Signal_Origin + "," + Fs.Inverted + "," + Fs.BusNumber + "," + Fs.ChannelGroup + "," + Fs.Channel + "," + Fs.LongPressTime;
                        }
                    case (int)MainConfig.SigOrigin.FX2104:
                        {
                            // builds [1,x,x,x] out string for dupline
                            return Fs.Signal_Origin + "," + Fs.Fx_ID + ","+
                                   Fs.Inverted;
                        }
                    default:
                        {
                            // do a -1 type string. the maximum value for the out x values are 254. therfor we use -1
                            // to indicate to the client that a specific Fx_Signal does not exist
                            return Fs.Signal_Origin + "," + Fs.Fx_ID;
                        }

                }
            }
            return "";
        }

        /// <summary>
        /// overrided this function. Checks the Fx ID, channel, origin, bus number, channel group and sub signal.
        /// if they are identical, they are considered equal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is Fx_Signal)
            {
                Fx_Signal Fxs = (Fx_Signal)obj;
                // Direction, Inverted, LongPressTime and the extension fields are ignored. Two
                // signals that differ only in inversion compare equal.
                if (this.m_Fx_ID == Fxs.m_Fx_ID && 
                    this.m_Channel == Fxs.m_Channel && 
                    this.m_Signal_Origin == Fxs.m_Signal_Origin           &&
                    this.m_BusNumber        == Fxs.m_BusNumber            && 
                    this.m_ChannelGroup     == Fxs.m_ChannelGroup         && 
                    this.m_FxSubSignal      == Fxs.m_FxSubSignal)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// This method forces this class to override GetHashCode. Even though we do not use it, we
        /// are required to have it since we have overrrided the Equals function.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Override to be able to sort function signals. When the function signals is sorted, any duplicate 
        /// function signals can then be removed from the list. See Touch_Config.cs
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj is Fx_Signal)
            {
                Fx_Signal Fxs = (Fx_Signal)obj;
                // Which fields are compared depends only on this signal's origin. A bus signal
                // also compares bus, channel and direction, while other origins compare only
                // origin, id, group and sub signal.
                if (this.m_Signal_Origin == (int)MainConfig.SigOrigin.DUPLINE)
                {
                    if ( this.m_Signal_Origin == Fxs.m_Signal_Origin && 
                         this.m_Fx_ID         == Fxs.m_Fx_ID         && 
                         this.m_BusNumber     == Fxs.m_BusNumber     && 
                         this.m_Channel       == Fxs.m_Channel       &&
                         this.m_ChannelGroup  == Fxs.m_ChannelGroup  && 
                         this.m_Direction     == Fxs.m_Direction     && 
                         this.m_FxSubSignal   == Fxs.m_FxSubSignal)
                    {
                        return 0;
                    }
                    else
                    {
                        return CompareSeq(new int[] { this.m_Signal_Origin, this.m_Fx_ID, this.m_BusNumber, this.m_Channel, this.m_ChannelGroup, this.m_Direction, this.m_FxSubSignal },
                                          new int[] { Fxs.m_Signal_Origin, Fxs.m_Fx_ID, Fxs.m_BusNumber, Fxs.m_Channel, Fxs.m_ChannelGroup, Fxs.m_Direction, Fxs.m_FxSubSignal });
                    }
                }
                else
                {
                    if (this.m_Signal_Origin == Fxs.m_Signal_Origin && this.m_Fx_ID == Fxs.m_Fx_ID && 
                                                                                        this.m_ChannelGroup == Fxs.m_ChannelGroup && this.m_FxSubSignal == Fxs.m_FxSubSignal)
                    {
                        return 0;
                    }
                    else
                    {
                        return CompareSeq(new int[] { this.m_Signal_Origin, this.m_Fx_ID, this.m_ChannelGroup, this.m_FxSubSignal },
                                          new int[] { Fxs.m_Signal_Origin, Fxs.m_Fx_ID, Fxs.m_ChannelGroup, Fxs.m_FxSubSignal });
                    }
                }
            }
            else
            {
                return -1;
            }
        }

        private static int CompareSeq(int[] a, int[] b)
        {
            for (int i = 0; i < a.Length; i++)
            {
                int c = a[i].CompareTo(b[i]);
                if (c != 0)
                {
                    return c;
                }
            }
            return 0;
        }

        /// <summary>
        /// Makes a copy of this signal.
        /// </summary>
        /// <returns></returns>
        public Fx_Signal Clone()
        {
            return (Fx_Signal)this.MemberwiseClone();
        }

        /// <summary>
        /// Makes a shallow copy of this signal.
        /// </summary>
        /// <returns></returns>
        public Fx_Signal ShallowClone()
        {
            return (Fx_Signal)this.MemberwiseClone();
        }

        /// <summary>
        /// A null argument throws here.
        /// </summary>
        public static Fx_Signal Clone(Fx_Signal signal)
        {
            return signal.Clone();
        }

        /// <summary>
        /// Use class specefic parameters
        /// </summary>
        public bool UseExtensions
        {
            get
            {
                return m_UseExtensions;
            }
            set
            {
                m_UseExtensions = value;
            }
        }
        
        /// <summary>
        /// Where did this signal come from. ie. which of the 3 types.
        /// </summary>
        public int Signal_Origin
        {
            get 
            {
                return m_Signal_Origin;
            }
            set 
            {
                m_Signal_Origin = value;
            }
        }
        /// <summary>
        /// Fauoresioon ID
        /// </summary>
        public int Fx_ID
        {
            set 
            {
                m_Fx_ID = value;
            }
            get 
            {
                return m_Fx_ID;
            }
        }
        /// <summary>
        /// Inverted
        /// </summary>
        public int Inverted
        {
            get
            {
                return m_Inverted;
            }
            set
            {
                m_Inverted = value;
            }
        }


        /// <summary>
        /// Bus number ... only if we are using signals from the dupline
        /// </summary>
        public int BusNumber
        {
            get 
            {
                return m_BusNumber;
            }
            set 
            {
                m_BusNumber = value;
            }
        }

        /// <summary>
        /// Chanel groupnumber ... only if we are using signals from the dupline
        /// </summary>
        public int ChannelGroup
        {
            get 
            {
                return m_ChannelGroup;
            }
            set 
            {
                m_ChannelGroup = value;
            }
        }

        /// <summary>
        /// Chanel  number ... only if we are using signals from the dupline
        /// </summary>
        public int Channel
        {
            get 
            {
                return m_Channel;
            }
            set 
            {
                m_Channel = value;
            }
        }

        /// <summary>
        /// This this signal triggered as a long keypress? if so the value will >= 1
        /// </summary>
        public int LongPressTime
        {
            set 
            {
                m_LongPressTime = value;
            }
            get 
            {
                return m_LongPressTime;
            }
        }

        /// <summary>
        /// Fauoresioon sub signal
        /// </summary>
        public int FxSubSignal
        {
            set
            {
                m_FxSubSignal = value;
            }
            get
            {
                return m_FxSubSignal;
            }
        }


        /// <summary>
        /// The name of the Fx signal. See Fx_Signal.GetName(Fx_Signal Fxs) for more info.
        /// </summary>
        public string SignalName
        {
            set
            {
                m_Signal_Name = value;
            }
            get
            {
                return m_Signal_Name;
            }
        }

        /// <summary>
        /// The Module ID number. This number is used by the Lantavex m_Config in the FT_EventList.GetEvents(string ModuleString)
        /// command.
        /// </summary>
        public int ModulId
        {
            get
            {
                return m_Signal_ModuleId;
            }
            set
            {
                m_Signal_ModuleId = value;
            }
        }

        public int SignalDesarmTime
        {
            get { return m_SignalDesarmTime; }
            set { m_SignalDesarmTime = value; }
        }
        public int PirPulseCount
        {
            get { return m_PirPulseCount; }
            set { m_PirPulseCount = value; }
        }

        /// <summary>
        /// The io_direction for the signal. The direction must be the same as the Fx signal. If the signal
        /// is going to be signal used, the direction wil then be contro_out
        /// </summary>
        public int Direction
        {
            get
            {
                return m_Direction;
            }
            set
            {
                m_Direction = value;
            }
        }

        /// <summary>
        /// Constructor for Fx_Signal
        /// </summary>
        public Fx_Signal()
        {
            m_Signal_Origin = 0;
            // -1 marks an id, group, channel, direction or module id that is not set. The lookup
            // and name methods skip ids below 0.
            m_Fx_ID = -1;
            m_Inverted = 0;
            m_BusNumber = 0;
            m_ChannelGroup = -1;
            m_Channel = -1;
            m_Direction = -1;
            m_LongPressTime = 0;
            m_FxSubSignal = 0;
            m_Signal_ModuleId = -1;
            m_Signal_Name = "";
            m_PirPulseCount       = 0;
            m_SignalDesarmTime    = 0;
        }

        /// <summary>
        /// Makes a copy of a given signal
        /// </summary>
        public Fx_Signal GetCopy(Fx_Signal toCopy)
        {
            Fx_Signal ret_signal = new Fx_Signal();

            ret_signal.BusNumber = toCopy.BusNumber;
            ret_signal.ChannelGroup = toCopy.ChannelGroup;
            ret_signal.Fx_ID = toCopy.Fx_ID;
            ret_signal.Direction = toCopy.Direction;
            ret_signal.Inverted = toCopy.Inverted;
            ret_signal.Channel = toCopy.Channel;
            ret_signal.LongPressTime = toCopy.LongPressTime;
            ret_signal.ModulId = toCopy.ModulId;
            ret_signal.SignalName = toCopy.SignalName;
            ret_signal.FxSubSignal = toCopy.FxSubSignal;
            ret_signal.Signal_Origin = toCopy.Signal_Origin;
            ret_signal.PirPulseCount      = toCopy.PirPulseCount;
            ret_signal.SignalDesarmTime   = toCopy.SignalDesarmTime;
            ret_signal.UseExtensions      = toCopy.UseExtensions;
            return ret_signal;
        }
        /// <summary>
        /// Replaces the current Fx_Signal object with an duplin or vagabonf device. This function is not supposed to be used
        /// to create new signal or vagabond objects. The function is supsend to loot for configured signal and vagabonds
        /// and replace the parsed Fx_Signal objetc with the real signal or vagabond if found.
        /// 
        /// For function signals, the devives device name will be added.
        /// </summary>
        public Fx_Signal UpdateSignal(Fx_Signal Fxs)
        {
            // For a bus signal with id 0 or more, the configured table object itself is returned,
            // not a copy, so changes to the result change the table entry. If no entry is found,
            // the input comes back unchanged.
            if (Fxs != null)
            {
                if (Fxs.Fx_ID >= 0)
                {
                    if (Fxs.Signal_Origin == (int)MainConfig.SigOrigin.DUPLINE)
                    {
                        SignalConfig sc = SignalConfig.GetInstance();
                        DuplineSignal ds = sc.Get_DuplineSignal(Fxs.Fx_ID);
                        if (ds != null && ds.FxDup != null)
                        {
                            return ds.FxDup;
                        }
                        else
                        {
                            return Fxs;
                        }
                    }

                    // A function signal is changed in place, and its name is overwritten.
                    if (Fxs.Signal_Origin == (int)MainConfig.SigOrigin.FX2104)
                    {
                        MainConfig mc = MainConfig.GetConfiguration();
                        Fxs.SignalName = mc.Functions.GetFxnameById(Fxs);
                    }
                }
            }

            return Fxs;
        }
        
        /// <param name="Fxs"></param>
        /// <returns></returns>
        public string GetName(Fx_Signal Fxs)
        {
            // The name is rebuilt from the signal table on every call and stored in Fxs as a side
            // effect. For example, a function with desarm 5, pulse count 2, inverted, named "Door"
            // gives "t5  p2  (I) Door".
            const string InvertedMark = "(I) ";
            string timeMark = "";
            string pirPulseCount = "";
            

            if (Fxs != null)
            {
                switch (Fxs.Signal_Origin)
                {
                    case (int)MainConfig.SigOrigin.DUPLINE:
                        {
                            SignalConfig sc = SignalConfig.GetInstance();
                            Fxs.SignalName = sc.Get_DuplineSignalName(Fxs.Fx_ID);
                        
                            break;
                        }
                    case (int)MainConfig.SigOrigin.FX2104:
                        {
                            MainConfig mc = MainConfig.GetConfiguration();
                            Fxs.SignalName = mc.Functions.GetFxnameById(Fxs);
                            break;
                        }
                    default:
                        {
                            break;
                       }
                }

                // The time mark appears whenever extensions are on, even when it is 0. The pulse
                // mark appears only for values above 0.
                if (Fxs.UseExtensions)
                {
                    timeMark         = "t" + Fxs.SignalDesarmTime.ToString() + "  ";

                    if (Fxs.PirPulseCount > 0)
                    {
                        pirPulseCount = "p" + Fxs.PirPulseCount.ToString() + "  ";
                    }
                }

                if (Fxs.SignalName == null)
                {
                    Fxs.SignalName = "";
                }

                // Only the value 1 counts as inverted. Other non-zero values show no mark.
                if (Fxs.Inverted == 1)
                {
                    return timeMark + pirPulseCount + InvertedMark + Fxs.SignalName;
                }
                else
                {
                    return timeMark + pirPulseCount + Fxs.SignalName;
                }

            }
            return null;
        }

        /// <summary>
        /// This method is supposed to be call when a signal is being used in a function. That is usually used as control signal
        /// for a macro. The method is not supposed to be called for function signales used for function/LED feedback. This is
        /// because this method sets the function as being used, and all functions that are not used will not be transfered to
        /// a device.
        /// </summary>
        public void SetSignalUsed(Fx_Signal Fxs, bool InUse, int UsedByFxId)
        {
            if (Fxs != null)
            {
                // Signals with an id below 0 and origins other than bus and function are ignored
                // without notice.
                if (Fxs.Fx_ID >= 0)
                {
                    switch (Fxs.m_Signal_Origin)
                    {
                        case (int)MainConfig.SigOrigin.DUPLINE:
                            {
                                SignalConfig sc = SignalConfig.GetInstance();
                                sc.Set_DuplineSignalUsed(Fxs, InUse, UsedByFxId);
                                break;
                            }
                        case (int)MainConfig.SigOrigin.FX2104:
                            {
                                MainConfig mc = MainConfig.GetConfiguration();
                                mc.Functions.Set_FxUsed(Fxs.Fx_ID, InUse);
                                break;
                            }
                    }
                }
            }
        }



        /// <summary>
        /// Returns the dupline devie channel formatted as
        /// X: AB
        /// where X is the bus number, and AB is the channel ID
        /// </summary>
        /// <param name="fxs"></param>
        /// <returns></returns>
        public  string ToBusChannel(Fx_Signal fxs)
        {
            // A null fxs throws. Signals that are not bus signals return an empty string.
            string SensorId = "";

            if (fxs.Signal_Origin == (int)MainConfig.SigOrigin.DUPLINE)
            {
                SignalConfig sc = SignalConfig.GetInstance();
                DuplineSignal ds = sc.Get_DuplineSignal(fxs.Fx_ID);
                if (ds != null && ds.FxDup != null && ds.FxDup.ChannelGroup >= 0)
                {
                    SensorId = SensorId + ds.FxDup.BusNumber.ToString() + ": ";
                    // Group 0 becomes 'A', and the channel is shown starting from 1. For example,
                    // bus 2, group 1, channel 3 gives "2: B4".
                    SensorId = SensorId + (char)(ds.FxDup.ChannelGroup + 65);
                    SensorId = SensorId + (ds.FxDup.Channel + 1).ToString();
                }
                else
                {
                    // "----" is shown when the table has no entry or the group is not set (below
                    // 0).
                    return ("----");
                }
            }
            else
            {
                SensorId = "";
            }

            return SensorId;
        }

        public string getCfgString(Fx_Signal Fs)
        {
            // This string is the 8- or 10-field layout that ParseConfig reads, so the field order
            // here and in ParseConfig must stay the same.
            if (Fs == null)
            {
                return null;
            }
            switch (Fs.Signal_Origin)
            {
                case (int)MainConfig.SigOrigin.DUPLINE:
                    {
                        SignalConfig sc = SignalConfig.GetInstance();
                        Fs = sc.RefreshBusGroupChannel(Fs);

                        // Extensions add desarm and pulse count as fields 9 and 10, which
                        // ParseConfig reads back as the 10-field form that turns extensions on.
                        if(Fs.UseExtensions)
                        {
                            return Fs.Signal_Origin + "," + Fs.Fx_ID + "," + Fs.Inverted + "," + Fs.BusNumber + "," + Fs.ChannelGroup + "," + Fs.Channel + "," + 
                                                Fs.LongPressTime  + "," + Fs.ModulId +  "," + Fs.SignalDesarmTime + "," + Fs.PirPulseCount;
                        }
                        else
                        {
                             // builds [0,0,x,x,x,x,x,x] out string for dupline
                           return Fs.Signal_Origin + "," + Fs.Fx_ID + "," +
                                  Fs.Inverted + "," + Fs.BusNumber + "," + Fs.ChannelGroup + "," + Fs.Channel + "," + Fs.LongPressTime  + "," + Fs.ModulId;
                        }
                        
                    }
                // This four-field form is read back by ParseConfig's 4-field case, sub signal
                // included.
                case (int)MainConfig.SigOrigin.FX2104:
                    {
                        // builds [1,x,x,x] out string for dupline
                        return Fs.Signal_Origin + "," + Fs.Fx_ID + "," +
                               Fs.Inverted + "," + Fs.m_FxSubSignal;
                    }
                // Other origins write two fields, and ParseConfig rejects a two-field line.
                default:
                    {
                        // do a -1 type string. the maximum value for the out x values are 254. therfor we use -1
                        // to indicate to the client that a specific Fx_Signal does not exist
                        return Fs.Signal_Origin + "," + Fs.Fx_ID;
                    }

            }
        }


    }
}
