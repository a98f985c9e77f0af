namespace ConfigLoader
{
    using System;
    using System.Collections.Generic;
    using LanguageDataLoader;
    using ProductDataLoader;
    using System.Threading;
    using ConfigDataLoader.ErrorHandler;
    using System.Collections.Concurrent;



    /// <summary>
    /// This class holds all Io signals used by the system
    /// </summary>
   public class SignalConfig 
    {
        #region Tags
        //Tag for reading signal configuration block
        private const string cSignalsStart = "[SIGNALS]";

        //Tag for end tag in signal configuration block
        private const string cSignalsEnd = "[END SIGNALS]";

        //Tag for DuplineSignal counter
        private const string ps_SignalIndex = "SignalCount";

        //Tag for DuplineSignal Id
        private const string ps_SignalId = "sID";

        //Tag for signal Origin
        //0 = Auto config
        //1 = User Manual config
        private const string ps_SignalOrg = "sOrg";

        //Tag for DuplineSignal Group
        private const string ps_Group = "Group";

        //Tag for bus k-no
        private const string ps_kanal = "Ch";

        //Tag for module Id
        private const string ps_ModuleID = "Mid";

        //Tag for bus Io - In  = 1 / Out = 0
        private const string ps_IoDirection = "sDir";

        //Tag for DuplineSignal Io name
        private const string ps_SignalName = "Alias";

        //Tag for DigitalIn time  (Momentary long press action)
        private const string ps_ActivationTime = "LpT";

        //Tag for DuplineSignal ready for use
        private const string ps_SignalReady2Use = "RdyUse";

        //Tag for users ico icon
        private const string ps_UserIcon = "Icon";

        //Tag for flag - signal used by a function
        private const string ps_SignalUsedByFx = "Ufx";

        //Tag for flag - bus Output controlled by a function id
        private const string ps_OutPutIsControlled = "Octrl";

        //Tag for ModuleIo number
        private const string ps_ModuleIOno = "Mio";

        private const string ps_True = "True";

        #endregion

        #region private

        //Class is singleton
        private static SignalConfig mySignals;
        //Help object used for async process
        private static object syncLock = new object();

        #endregion

        #region public
        /// <summary>
        /// Get instance and cerate if not allready done
        /// </summary>
        /// <returns></returns>
        public static SignalConfig GetInstance()
        {
            // The lock is only taken while the instance is still missing; the second test inside
            // the lock keeps two threads from both creating it.
            if (mySignals == null)
            {
                lock (syncLock)
                {
                    if (mySignals == null)
                    {
                        mySignals = new SignalConfig();
                    }
                }
            }
            return mySignals;
        }



        //This is the system Dupline signals Counter
        protected int m_SignalCount;
        public int SignalCount
        {
            get { return m_SignalCount; }
            set { m_SignalCount = value; }
        }

        /// <summary>
        /// This class holds info about all bus connected signals
        /// SignalId -> signal config
        /// </summary>
        protected System.Collections.Generic.Dictionary<int, DuplineSignal> m_SignalConfig;
        public System.Collections.Generic.Dictionary<int, DuplineSignal> SignalConfiguration
        {
            get { return m_SignalConfig; }
            set { m_SignalConfig = value; }
        }

        #endregion

        #region Event handling

       public class ChangeInfo : System.EventArgs
        {
            public readonly EventReason IrqReason;
            public readonly int SignalId;

            public ChangeInfo(EventReason IrqReason, int ChangedSignalId)
            {
                this.IrqReason = IrqReason;
                this.SignalId  = ChangedSignalId;
            }
        }

        //Reasons for triggering event
        public enum EventReason
        {
            Signal_Added           = 0,
            Signal_Changed         = 1,
            Signal_Removed         = 2,
            Signal_UsedByFunction  = 3,
            Signal_NotUsed         = 4
        }

        public delegate void changeHandler(object a, ChangeInfo ReasonSignalId);

        private changeHandler _changeHandler; 

        #endregion 


        DuplineSignal Ds = new DuplineSignal();
        private bool StartTagFound;

        public SignalConfig()
        {
            // A new instance starts with an empty dictionary, counter zero and the start tag not
            // found.
            ResetConfig();
        }

       public void ResetConfig()
        {
            SignalCount =0;
            // Resetting replaces the dictionary, so references handed out earlier keep the old
            // contents.
            m_SignalConfig = new Dictionary<int, DuplineSignal>();
            StartTagFound = false;
        }

        public event changeHandler SignalChanged
        {
            add
            {
                // In a thread - safe manner, add handler _changeHandler
                changeHandler tmp = _changeHandler;
                changeHandler newEvent;
                // Retries until no other thread changed the handler list between read and
                // exchange, so concurrent subscribes are not lost.
                do
                {
                    newEvent = tmp;
                    tmp = Interlocked.CompareExchange(ref _changeHandler, newEvent + value, newEvent);
                } while (tmp != newEvent);

            }
            remove
            {
                // In a thread - safe manner, remove handler from _changeHandler
                changeHandler tmp = _changeHandler;
                changeHandler newEvent;
                do
                {
                    newEvent = tmp;
                    tmp = Interlocked.CompareExchange(ref _changeHandler, newEvent - value, newEvent);
                } while (tmp != newEvent);
            }
        }

        public void OnDuplineConfigChange(object a, ChangeInfo Modules)
        {
            // Let "Owner" report change event
            if (_changeHandler != null)
                _changeHandler(a, Modules);
        }


        public void RaiseEvent( EventReason IrqNo, int SignalNo)
        {
            ChangeInfo Modules = new ChangeInfo(IrqNo, SignalNo);
            OnDuplineConfigChange(this, Modules);
        }


        /// <summary>
        /// Iterates the dupline configuration dictionary and
        /// will fill in all data from the config - loaded module list
        /// This function must be called after both Io and Touch config
        /// has been loaded
        /// </summary>
        public void SetUsedChannelsLoadedConfig()
        {
            ModuleConfig Mcfg     = ModuleConfig.GetInstance();
            ModuleLoader modLoad  = ModuleLoader.GetInstance();
            BusIoHandler BusTool  = BusIoHandler.GetInstance();

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;
                ModuleLocation Mp = Mcfg.Get_ModulePlace(Ds.FxDup.ModulId);
                if (Mp != null)
                {
                    ModuleSignals Ms = modLoad.getModuleIo(Mp.TypeNumber, Ds.ModuleData.IOnumber);
                    if (Ms != null)
                    {
                        Ds.FxDup.BusNumber = Mp.DuplineBusNo;
                        Ds.FxDup.Direction = Ms.IoDirection;
                        // Eight channels per group, so group 2 channel 3 becomes bus channel 19.
                        int ChNo = (Ds.FxDup.ChannelGroup * 8) + Ds.FxDup.Channel;

                        //Mark the bus k-numbers as used / not used 
                        BusTool.setChannelIOUsed(Mp.DuplineBusNo, ChNo, Ms.IoDirection, true);

                        // update the IO data from module loaded config
                        Ds.ModuleData = Ms;
                    }
                }
            }
        }


        /// <summary>
        /// Add DuplineSignal to configuration table
        /// This is a dictionary of all Dupline connected in / outputs
        /// on all attached Duline modules in the system
        /// </summary>
        /// <param name="NewToAdd"></param>
        public void Add_DuplineSignal(DuplineSignal NewToAdd)
        {
            if (NewToAdd != null)
            {
                // SignalCount is the key of the next new signal; if that key is already taken the
                // signal is silently not added and the counter does not move.
                if (!m_SignalConfig.ContainsKey(SignalCount))
                {
                    m_SignalConfig.Add(SignalCount, NewToAdd);

                    // Mark bus channel as used
                    BusIoHandler DkTool = BusIoHandler.GetInstance();
                    // The bus channel is marked before the event so listeners already see the
                    // channel as in use.
                    DkTool.setChannelIOUsed(NewToAdd.FxDup, NewToAdd.ModuleData.IoDirection, true);

                    RaiseEvent(EventReason.Signal_Added, SignalCount);
                    //Increment array counter 
                    SignalCount++;

                }
            }
        }//Add_DuplineSignal


        /// <summary>
        /// Renames an already loaded signal in the Dupline list
        /// Signals sharing the old bus channel are moved to the new channel as well
        /// </summary>
        /// <param name="NewS"></param>
        /// <param name="OldS"></param>
        public void Rename_DuplineSignal(DuplineSignal NewS, DuplineSignal OldS )
        {
    
            int SigID      = NewS.FxDup.Fx_ID;
            // Every signal with the same function id gets the new channel, name and long press
            // time.
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
               DuplineSignal Ds = KVP.Value;
               if (Ds.FxDup.Fx_ID == SigID)
               {
                   BusIoHandler Bt = BusIoHandler.GetInstance();
                   //Mark as not used
                   Bt.setChannelIOUsed(Ds.FxDup, Ds.ModuleData.IoDirection, false);

                   Ds.FxDup.Channel         = NewS.FxDup.Channel;  
                   Ds.FxDup.ChannelGroup    = NewS.FxDup.ChannelGroup;  
                   Ds.FxDup.SignalName      = NewS.FxDup.SignalName;
                   Ds.FxDup.LongPressTime   = NewS.FxDup.LongPressTime;

                   //Mark as used
                   Bt.setChannelIOUsed(Ds.FxDup, Ds.ModuleData.IoDirection, true);

                   RaiseEvent(EventReason.Signal_Changed, Ds.FxDup.Fx_ID);
                }

               else
               {
                   //For front panels with duoble attached signals siganl name might the same
                   if (Ds.FxDup.BusNumber  == OldS.FxDup.BusNumber &&
                       Ds.FxDup.Channel    == OldS.FxDup.Channel &&
                       Ds.FxDup.ChannelGroup == OldS.FxDup.ChannelGroup &&
                       Ds.FxDup.Direction  == OldS.FxDup.Direction && 
                       Ds.FxDup.LongPressTime == OldS.FxDup.LongPressTime)
                   {
                     BusIoHandler Bt = BusIoHandler.GetInstance();
                     //Mark as not used
                     Bt.setChannelIOUsed(Ds.FxDup, Ds.ModuleData.IoDirection, false);

                       Ds.FxDup.Channel         = NewS.FxDup.Channel;  
                       Ds.FxDup.ChannelGroup    = NewS.FxDup.ChannelGroup;

                       //Mark as used
                       Bt.setChannelIOUsed(Ds.FxDup, Ds.ModuleData.IoDirection, true);

                       RaiseEvent(EventReason.Signal_Changed, Ds.FxDup.Fx_ID);
                   }

              } 
            }

        }//Rename_DuplineSignal

        /// <summary>
        /// Remove a signal from the Dupline configuration list
        /// test if signal is not used by a function
        /// </summary>
        /// <param name="SignalId"></param>
        /// <returns></returns>
        public bool Remove_DuplineSignal(int SignalId)
        {
            bool retval = false;
            //See if signal is in config table
            if (m_SignalConfig.ContainsKey(SignalId))
            {
                //Only remove if not used by a function
                if (m_SignalConfig[SignalId].ModuleData.IoDirection == 0 ?
                    m_SignalConfig[SignalId].OutputControlled < 0 :
                    m_SignalConfig[SignalId].SignalUsedByFx < 0)
                {
                    int Direction = m_SignalConfig[SignalId].ModuleData.IoDirection;
                    Fx_Signal Fx  = m_SignalConfig[SignalId].FxDup;
                    //Mark bus channel as not used
                    BusIoHandler DkTool = BusIoHandler.GetInstance();
                    // The channel is released before the entry is removed, while its direction and
                    // bus data can still be read.
                    DkTool.setChannelIOUsed(Fx, Direction, false);

                    m_SignalConfig.Remove(SignalId);
                    retval = true;

                    RaiseEvent(EventReason.Signal_Removed, SignalId);
                }
            }
            return retval;
        }//Remove_DuplineSignal


        /// <summary>
        /// Returns a proposed signal name for sending to DK configuration software
        /// </summary>
        /// <param name="CurrentModule"></param>
        /// <param name="CurrentÍo"></param>
        /// <param name="PrimarySignal"></param>
        /// <returns></returns>
        public string ProposeSignalName(ModuleLocation CurrentModule, ModuleSignals CurrentÍo, bool PrimarySignal)
        {
            LanguageLoader Lc        =  LanguageLoader.GetInstance();
            ModuleLoader   Ml        =  ModuleLoader.GetInstance();

            string RetVal = "";
            string MrName = "";
            string Loc    = "";
            string Suffix = "";
            string RtName = "";
            string Sep    = " ";
            string SigNameorder;
            string[] arr;
            int    ModuleId = CurrentModule.ModuleId;
            string IdToSTr  = ModuleId.ToString();
            int IoNumber    = CurrentÍo.IOnumber;

            
            //Get a module basic info for testing Io index number difference
            ModuleBasic Mbc = Ml.getModuleInfo(CurrentModule.TypeNumber);
            string Ioindex = "";
            // Mbc and its Io list are used without a null test.
            foreach (ModuleSignals mg in Mbc.ModuleIOs)
            {
                //Find same signal as the current one
                if (mg.IOnumber == CurrentÍo.IOnumber)
                {
                    if (mg.IoIndex != "")
                    {
                        // The Io index is added after the channel name with a space so signals of
                        // the same kind on one module get different names.
                        Ioindex = " " + mg.IoIndex;
                    }
                    break;
                }   
            }

            //Module type name
            string ModuleName = Lc.GetText(CurrentModule.TypeNumber, CurrentModule.TypeNumber);

            //Channel / Signal nick name
            string Channel = Lc.GetText(CurrentÍo.SignalNickName, CurrentÍo.SignalNickName) + Ioindex;

            //Signal id for w from module tag - X and preceeding sign
            RtName = ModuleName + " " + CurrentModule.ModuleTag + " ";

            //Sentence Order
            // R = Room name, L = Location name, X = Module tag, N = Channel name
            // This is the default one
    

            SigNameorder = "R,L,X,N";

            // The fixed order gives room, location, module name and tag, then channel name.
            arr = SigNameorder.Split(',');
            RetVal = "";

            if (PrimarySignal)
            {
                // A building location without cabinet or sub cabinet uses room and location; a
                // primary signal also puts the floor in front of the room.
                if (CurrentModule.Building != null && CurrentModule.Cabinet == null && CurrentModule.SubCabinet == null)
                {
                    if (CurrentModule.Floor != null)
                    {
                        MrName = CurrentModule.Floor + " " + CurrentModule.Room;
                        Loc    = CurrentModule.Location;
                    }
                    else
                    {
                        MrName = CurrentModule.Room;
                        Loc = CurrentModule.Location;
                    }
                }
                else
                {
                    // When both cabinet and sub cabinet are set neither branch matches and the
                    // room part stays empty.
                    if (CurrentModule.Cabinet != null && CurrentModule.SubCabinet == null)
                    {
                        MrName = CurrentModule.Cabinet;
                    }
                    if (CurrentModule.Cabinet == null && CurrentModule.SubCabinet != null)
                    {
                        MrName = CurrentModule.SubCabinet;
                    }
                }
            }
            else
            {
                // Secondary signals are marked with (L) at the end of the name.
                Suffix = " (L)";
                if (CurrentModule.Building != null && CurrentModule.Cabinet == null && CurrentModule.SubCabinet == null)
                {
                    MrName = CurrentModule.Room;
                    Loc    = CurrentModule.Location;
                }
                else
                {
                    if (CurrentModule.Cabinet != null && CurrentModule.SubCabinet == null)
                    {
                        MrName = CurrentModule.Cabinet;
                    }
                    if (CurrentModule.Cabinet == null && CurrentModule.SubCabinet != null)
                    {
                        MrName = CurrentModule.SubCabinet;
                    }
                }
            }

            switch (arr[0])
            {
                case "R":
                    RetVal += MrName + Sep;
                    break;
                case "X":
                    // The module part already ends with a space, so no separator is added.
                    RetVal += RtName;
                    break;
                case "N":
                    RetVal += Channel + Sep;
                    break;
                case "L":
                    RetVal += Loc + Sep;
                    break;
                default:
                    RetVal += "";
                    break;
            }

            switch (arr[1])
            {
                case "R":
                    RetVal += MrName + Sep;
                    break;
                case "X":
                    RetVal += RtName ;
                    break;
                case "N":
                    RetVal += Channel + Sep;
                    break;
                case "L":
                    RetVal += Loc + Sep;
                    break;
                default:
                    RetVal += "";
                    break;
            }

            switch (arr[2])
            {
                case "R":
                    RetVal += MrName + Sep;
                    break;
                case "X":
                    RetVal += RtName;
                    break;
                case "N":
                    RetVal += Channel + Sep;
                    break;
                case "L":
                    RetVal += Loc + Sep;
                    break;
                default:
                    RetVal += "";
                    break;
            }

            switch (arr[3])
            {
                case "R":
                    // The last part gets the suffix instead of a separator.
                    RetVal += MrName + Suffix;
                    break;
                case "X":
                    RetVal += RtName + Suffix;
                    break;
                case "N":
                    RetVal += Channel + Suffix;
                    break;
                case "L":
                    RetVal += Loc + Suffix;
                    break;
                default:
                    RetVal += "";
                    break;
            }

            // One pass removes double spaces left by empty parts; runs of three or more spaces may
            // leave a double space.
            RetVal = RetVal.Replace("  ", " ");
            return RetVal.Trim();

        }//ProposeSignalName


        /// <summary>
        /// Marks the signal as used by function in the sentence
        /// Input signal types can be used by multiple users
        /// Output signals can only be used by one function
        ///
        /// Else matched on bus .group.channel
        /// </summary>
        /// <param name="SignalToFind"></param>
        /// <param name="SignalInUse"></param>
        /// <param name="UsedByFunctionId"></param>
        public void Set_DuplineSignalUsed(Fx_Signal SignalToFind, bool SignalInUse, int UsedByFunctionId)
        {
            int SignalId = SignalToFind.Fx_ID;

            // A negative id marks a signal that is not on the bus, so nothing is changed.
            if (SignalId < 0)
            {
                return;
            }

            Fx_Signal Original = null;

            if (m_SignalConfig.ContainsKey(SignalId))
            {
                Original = m_SignalConfig[SignalId].FxDup;
            }
          
            //If original signal cannot be found on bus we have a problem ????
            if (Original == null)
            {
                return;
            }

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                //Find same signal on bus = this means it is the really same signal
                //Not a virtual copy (a copy could be on the same k-no but
                //be used for Long key press function etc........
                if (SignalToFind.Signal_Origin == 0 && 
                    Ds.FxDup.BusNumber  == Original.BusNumber &&
                    Ds.FxDup.Channel    == Original.Channel &&
                    Ds.FxDup.ChannelGroup == Original.ChannelGroup && 
                    Ds.FxDup.Direction  == Original.Direction &&
                    Ds.FxDup.LongPressTime == Original.LongPressTime)
                {
                    if (SignalInUse)
                    {
                        //Io is an output - So it is controlled by one function
                        if (Ds.ModuleData.IoDirection == 0)
                        {
                            //Store the controlling function id
                            Ds.OutputControlled = UsedByFunctionId;
                            RaiseEvent(EventReason.Signal_UsedByFunction, Ds.FxDup.Fx_ID);
                        }
                        else
                        {
                            //Mark it as used
                            Ds.SignalUsedByFx += 1;
                            RaiseEvent(EventReason.Signal_UsedByFunction, Ds.FxDup.Fx_ID);
                        }
                    }
                    else
                    {
                        //Just test if an in or output
                        if (Ds.ModuleData.IoDirection == 0)
                        {
                            // Minus one marks an output as free, which the output searches in
                            // IsKindOfSignal test for.
                            Ds.OutputControlled = -1;
                            RaiseEvent(EventReason.Signal_NotUsed, Ds.FxDup.Fx_ID);
                        }
                        else
                        {
                            // The input count is lowered only while it is zero or above, so it
                            // never goes below minus one; the not used event is raised only when
                            // it reaches minus one.
                            if (Ds.SignalUsedByFx >=0)
                            {
                                Ds.SignalUsedByFx -=1;
                                if (Ds.SignalUsedByFx < 0)
                                {
                                    RaiseEvent(EventReason.Signal_NotUsed, Ds.FxDup.Fx_ID);  
                                }                               
                            }
                        } 
                    }//Else not in use
                }//Same signal seeked
            }//For each signal in configuration
        }//Set_DuplineSignalUsed





        /// <summary>
        /// Test if any of the signals connected to this module Id is used..
        /// </summary>
        /// <param name="ModuleId"></param>
        /// <returns></returns>
        public bool CheckModuleIdUsed(int ModuleId)
        {
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;
                if (Ds.FxDup.ModulId == ModuleId)
                {
                    // A count of zero or above counts as used here, as in Remove_DuplineSignal.
                    if (Ds.SignalUsedByFx >= 0 || Ds.SignalReadyForUse)
                    {
                        return true;
                    }
                }
            }
            return false;
        }//CheckModuleIdUsed


        /// <summary>
        /// Used to backup 
        /// When a signal type is changed the signal values might
        /// not be right. The calling routine must store the values
        /// if the signals are in use by a function
        /// </summary>
        /// <param name="totest"></param>
        public void CheckModuleIdUsed(ref DuplineSignal totest)
        {
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                 DuplineSignal Ds = KVP.Value;

                    // Only the first signal on the same bus, channel, group and direction is
                    // copied from; long press time is not compared.
                    if (Ds.FxDup.BusNumber   == totest.FxDup.BusNumber &&
                        Ds.FxDup.Channel     == totest.FxDup.Channel &&
                        Ds.FxDup.ChannelGroup == totest.FxDup.ChannelGroup && 
                        Ds.FxDup.Direction   == totest.FxDup.Direction)
                        {
                            totest.SignalUsedByFx = Ds.SignalUsedByFx;
                            totest.OutputControlled = Ds.OutputControlled;
                            totest.SignalReadyForUse = Ds.SignalReadyForUse;
                            // If no signal matches, totest is left as it was.
                            return;
                        }
            }
        }//CheckModuleIdUsed


/// <summary>
/// Returns true if a signal with this id is in the list
/// </summary>
/// <param name="SignalId"></param>
/// <returns></returns>
        public bool DuplineSignalExists(int SignalId)
        {
            bool retVal = m_SignalConfig.ContainsKey(SignalId);
            return retVal;
        }//DuplineSignalExists

        #region DuplineSignal get methods
/// <summary>
/// Get signal name for a signal
/// </summary>
/// <param name="SignalId"></param>
/// <returns></returns>
        public string Get_DuplineSignalName(int SignalId)
        {
            string retval = null;
            if (m_SignalConfig.ContainsKey(SignalId))
            {
                retval = m_SignalConfig[SignalId].FxDup.SignalName;
            }
            return retval;
        }//Get_DuplineSignalName


        /// <summary>
        /// Get Dupline signal object
        /// </summary>
        /// <param name="SignalId"></param>
        /// <returns></returns>
        public DuplineSignal Get_DuplineSignal(int SignalId)
        {
            DuplineSignal retval = null;
            if (m_SignalConfig.ContainsKey(SignalId))
            {
                retval = m_SignalConfig[SignalId];
            }
            return retval;
        }//Get_DuplineSignal
/// <summary>
/// The caller routine save and load Fx objects from Fx.Config file
/// The stored FxId might not be correct or even matching.
/// We therefor update the bus links in the Fx signal
/// </summary>
/// <param name="SignalId"></param>
/// <returns></returns>
        public Fx_Signal RefreshBusGroupChannel(Fx_Signal SignalId)
        {
            // The same object that was passed in is changed and returned.
            Fx_Signal retval = SignalId;

            if (m_SignalConfig.ContainsKey(SignalId.Fx_ID))
            {
                retval.BusNumber = m_SignalConfig[SignalId.Fx_ID].FxDup.BusNumber ;
                retval.Channel = m_SignalConfig[SignalId.Fx_ID].FxDup.Channel;
                retval.ChannelGroup = m_SignalConfig[SignalId.Fx_ID].FxDup.ChannelGroup;
            }

            return retval;
        }//RefreshBusGroupChannel


        /// <summary>
        /// Get Io type from module
        /// </summary>
        /// <param name="ModuleId"></param>
        /// <returns></returns>
        public string Get_IoType(int ModuleId)
        {
            string retval = "Unknown";
            // The argument is looked up as a signal id, not as a module id.
            if (m_SignalConfig.ContainsKey(ModuleId))
            {
                retval = m_SignalConfig[ModuleId].ModuleData.IOType;
            }
            return retval;
        }//Get_IoType

        /// <summary>
        /// Get Io Art type from the connected module
        /// </summary>
        /// <param name="Signal"></param>
        /// <returns></returns>
        public string Get_IoArt(Fx_Signal Signal)
        {
            string retval = "Unknown";
            if (m_SignalConfig.ContainsKey(Signal.Fx_ID))
            {
                retval = m_SignalConfig[Signal.Fx_ID].ModuleData.SignalArt;
            }
            return retval;
        }//Get_IoArt

        /// <summary>
        /// Update in / output direction info from corresponding dupline signal extracted 
        /// Used by alarm / watchdog editor to detect if an Fx signal
        /// can be used for alarm or only watchdog
        /// </summary>
        /// <param name="Signal"></param>
        public void Update_IoDirection(ref Fx_Signal  Signal)
        {
            if (m_SignalConfig.ContainsKey(Signal.Fx_ID))
            {
                DuplineSignal dg = m_SignalConfig [Signal.Fx_ID];
                Signal.Direction = dg.FxDup.Direction;
            }
        }//Update_IoDirection


        /// <summary>
        /// Gets the scaling parameters if signal is connected to an analink module
        /// </summary>
        /// <param name="SignalId"></param>
        /// <param name="RangeMin"></param>
        /// <param name="RangeMax"></param>
        /// <param name="ScaleFactor"></param>
        /// <param name="Unit"></param>
        /// <returns></returns>
        public bool Get_SignalParams(int SignalId, ref int RangeMin, ref int RangeMax, ref int ScaleFactor, ref string Unit)
        {
            if (m_SignalConfig.ContainsKey(SignalId))
            {
                RangeMax    = m_SignalConfig[SignalId].ModuleData.RangeMax;
                RangeMin    = m_SignalConfig[SignalId].ModuleData.RangeMin;
                ScaleFactor = m_SignalConfig[SignalId].ModuleData.Scalefactor;
                Unit        = m_SignalConfig[SignalId].ModuleData.MeasuringUnit;
                return true;
            }
            return false;
        }//Get_SignalParams

        /// <summary>
        /// Pass back the signal name to fx.config if the parser are fooled by type only
        /// </summary>
        /// <param name="bus"></param>
        /// <param name="group"></param>
        /// <param name="channel"></param>
        public string Search_DuplineSignalName(int bus, int group, int channel)
        {
            string ret = null;
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;


                // Direction is not compared, so the first match in dictionary order is returned
                // when an input and an output share the channel.
                if (Ds.FxDup.BusNumber  == bus &&
                    Ds.FxDup.ChannelGroup == group &&
                    Ds.FxDup.Channel    == channel)
                {
                    ret = Ds.FxDup.SignalName;
                    break;
                }
            }

            return ret;

        }//Search_DuplineSignalName


        public string Search_DuplineSignalNameIO(int bus, int group, int channel, int direction)
        {
            string ret = null;
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;


                if (Ds.FxDup.BusNumber == bus &&
                    Ds.FxDup.ChannelGroup == group &&
                    Ds.FxDup.Channel == channel && 
                    Ds.FxDup.Direction == direction)
                {
                    ret = Ds.FxDup.SignalName;
                    break;
                }
            }

            return ret;

        }//Search_DuplineSignalNameIO

        /// <summary>
        /// Search Dupline signals clones of ToTest signal with different signal id
        /// </summary>
        /// <param name="ToTest"></param>
        /// <returns></returns>
        public List<Fx_Signal> Search_SignalClones(Fx_Signal ToTest)
        {
          List<Fx_Signal> Dfxs = new List<Fx_Signal>();
          foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                if (Ds.FxDup.BusNumber     == ToTest.BusNumber &&
                    Ds.FxDup.ChannelGroup == ToTest.ChannelGroup && 
                    Ds.FxDup.Channel       == ToTest.Channel       && 
                    Ds.FxDup.Direction     == ToTest.Direction     && 
                    Ds.FxDup.LongPressTime == ToTest.LongPressTime &&
                    Ds.FxDup.Fx_ID        != ToTest.Fx_ID)
                {
                  Dfxs.Add(Ds.FxDup);
                }
            }

            return Dfxs;
        }//Search_SignalClones


        /// <summary>
        /// Test if a module is configured
        /// with a dimmer control module
        /// <BusNumber>
        ///  <BusModuleIO>4.9.6 Outputs:AO(!) [31] 0-10 V</BusModuleIO>
        ///  <BusModuleIO>4.9.7 Outputs:AO(!) [32] Enable (+24 V)</BusModuleIO>
        ///  <BusModuleIO>4.9.8 Inputs:D(4) On feedback</BusModuleIO>
        /// </BusNumber>
        /// </summary>
        /// <param name="ModuleId"></param>
        /// <param name="ModuleIO"></param>
        public bool Search_DimmerControls(int ModuleId, int ModuleIO, ref Fx_Signal DimControl1, ref Fx_Signal DimControl2, ref Fx_Signal DimStatusOutput)
        {
            bool retval = false;
            //Find out if the found signal is connected to a multi io module
            //i e does it have settings - next to next signals
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                //If same module and ModueIo number
                if (Ds.FxDup.ModulId == ModuleId && Ds.ModuleData.IOnumber == ModuleIO)
                {
                    //Later if we get multi io object info in module config - move to that config
                    DimControl1     = GetControlsignal(ModuleId, ModuleIO + 1);
                    DimControl2     = GetControlsignal(ModuleId, ModuleIO + 2);
                    DimStatusOutput = GetControlsignal(ModuleId, ModuleIO + 3);

                    retval = DimControl1 != null && DimControl1.Fx_ID >= 0 &&
                             DimControl2 != null && DimControl2.Fx_ID >= 0 &&
                             DimStatusOutput != null && DimStatusOutput.Fx_ID >=0 ;
                    break;
                }
            }
            return retval;
        }//Search_DimmerControls



        public bool Search_ConstDimmerControls(int ModuleId, int ModuleIO, ref Fx_Signal ConstLuxOut, ref Fx_Signal DimmerStatusOutput)
        {
            bool retval = false;
            //Find out if the found signal is connected to a multi io module
            //i e does it have settings - next to next signals
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;
                // This object is replaced by the lookup below before it is tested.
                Fx_Signal Auto = new Fx_Signal();
                //If same module and ModuleIo number
                if (Ds.FxDup.ModulId == ModuleId && Ds.ModuleData.IOnumber == ModuleIO)
                {
                    //Later if we get multi io object info in module config - move to that config
                    ConstLuxOut = GetControlsignal(ModuleId, ModuleIO + 1);
                    DimmerStatusOutput = GetControlsignal(ModuleId, ModuleIO + 2);
                    // The third signal is looked up at module Io 7 regardless of the given Io
                    // number.
                    Auto = GetControlsignal(ModuleId,7);
                    retval = ConstLuxOut        != null && ConstLuxOut.Fx_ID >= 0 &&
                             DimmerStatusOutput != null && DimmerStatusOutput.Fx_ID >= 0 &&
                             Auto != null && Auto.Fx_ID >= 0;
                    break;
                }
            }
            return retval;
        }//Search_ConstDimmerControls


        /// <summary>
        /// Returns the first signal of the module with this Io number, or null when there is none.
        /// </summary>
        private Fx_Signal GetControlsignal(int ModuleId, int ModuleIo)
        {
            Fx_Signal retval = null;

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                //If same module and ModueIo number
                if (Ds.FxDup.ModulId == ModuleId && Ds.ModuleData.IOnumber == ModuleIo)
                {
                    retval = Ds.FxDup;
                    break;
                }
            }

            return retval;
        }//GetControlsignal


        /// <summary>
        /// Return a the signals that can be logged in graph of signal logger
        /// </summary>
        /// <param name="SignalType"></param>
        /// <returns></returns>
        public List<LogInformation> GetLogSignals(FunctionConfig.LogSignalType SignalType)
        {

            List<LogInformation> Dfxs = new List<LogInformation>();
     
                foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
                {
                    DuplineSignal Ds = KVP.Value;
                    LogInformation ToLog = new LogInformation();
                    if (Ds.ModuleData  != null)
                    {
                        switch (SignalType)
                        {
                            // All and Digital both return only digital signals; every other log
                            // type returns an empty list.
                            case FunctionConfig.LogSignalType.All:
                            case FunctionConfig.LogSignalType.Digital:
                                if (IsKindOfSignal(Ds, FindDupSignal.All_Dig_IO))
                                {
                                    ToLog.ToLog = Ds.FxDup;
                                    ToLog.SignalType = DataLogType.Digital;
                                    Dfxs.Add(ToLog);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
       
            return Dfxs;
        }//GetLogSignals



        /// <summary>
        /// Return a list of signals of the given kind on the module id given
        /// as input with an Io number above the given one
        /// </summary>
        /// <param name="ToFind"></param>
        /// <returns></returns>
        public List<Fx_Signal> Search_DimmerControls(FindDupSignal ToFind, int ModuleId, int IoNumber)
        {

            List<Fx_Signal> Dfxs = new List<Fx_Signal>();

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                if (Ds.ModuleData != null && Ds.FxDup.ModulId == ModuleId)
                {
                    if (Ds.ModuleData.IOnumber > IoNumber && IsKindOfSignal(Ds, ToFind))
                    {
                        Dfxs.Add(Ds.FxDup);
                    }
                }
            }

            return Dfxs;
        }//Search_DimmerControls


        public List<Fx_Signal> Search_DuplineSignals(FindDupSignal ToFind)
        {

            List<Fx_Signal> Dfxs = new List<Fx_Signal>();

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;
                if (Ds.ModuleData != null)
                {
                    Fx_Signal Sg = Ds.FxDup;
                    if (IsKindOfSignal(Ds, ToFind))
                    {
                        // This changes the stored signal object itself, setting its origin to 0
                        // and its direction from the module data.
                        Sg.Signal_Origin = 0;
                        Sg.Direction = Ds.ModuleData.IoDirection;
                        // Signals with the same bus channel, direction, long press time and name
                        // are returned once.
                        if (NotInList(Dfxs, Sg))
                        {
                            Dfxs.Add(Sg);
                        }
                    }
                }
            }
            return Dfxs;
        }//Search_DuplineSignals


        /// <summary>
        /// Return the list of all signals of the same type - input / output 
        /// on the same bus
        /// </summary>
        /// <param name="ToFind"></param>
        /// <returns></returns>
        public List<Fx_Signal> Search_DuplineSignals(DuplineSignal ToFind)
        {

            List<Fx_Signal> Dfxs = new List<Fx_Signal>();

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                    // Signals with an empty name are left out of the list.
                    if (Ds.ModuleData.SignalArt == ToFind.ModuleData.SignalArt &&
                        Ds.ModuleData.IoDirection == ToFind.ModuleData.IoDirection &&
                        Ds.FxDup.BusNumber == ToFind.FxDup.BusNumber &&
                        Ds.FxDup.SignalName != "" && 
                        NotInList(Dfxs, Ds.FxDup))
                    {
                        Dfxs.Add(Ds.FxDup);
                    }
            }
            return Dfxs;
        }//Search_DuplineSignals

        #region internals

        /// <summary>
        /// Helper function
        /// Check if signal allready added 
        /// </summary>
        /// <param name="LFX"></param>
        /// <param name="Fx"></param>
        /// <returns></returns>
        private bool NotInList(List<Fx_Signal> LFX, Fx_Signal Fx)
        {
            foreach (Fx_Signal Ds in LFX)
            {
                if (Ds.BusNumber  == Fx.BusNumber &&
                    Ds.Channel    == Fx.Channel &&
                    Ds.ChannelGroup == Fx.ChannelGroup && 
                    Ds.Direction  == Fx.Direction &&
                    Ds.LongPressTime == Fx.LongPressTime &&
                    Ds.SignalName == Fx.SignalName)
                
                {
                    return false;
                }
            }
            return true;
        }//NotInList


        /// <summary>
        /// Helper fucntion
        /// </summary>
        /// <param name="Ds"></param>
        /// <param name="ToFind"></param>
        /// <returns></returns>
        private bool IsKindOfSignal(DuplineSignal Ds, FindDupSignal ToFind)
        {
            switch (ToFind)
            {
                case FindDupSignal.All_Dig_IO:
                case FindDupSignal.AllSignalByFiltered:     // analogue link outputs
                    if (Ds.ModuleData.IOType == "Digital")
                        return true;
                    break;
                case FindDupSignal.All_in:
                // The multigate, thermostat stop and analogue link inputs.
                case FindDupSignal.InputUnique:
                case FindDupSignal.SetpointOffset:
                case FindDupSignal.NoDuplicate:
                    if (Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.Find_for_Sms:            // a digital input sends an outgoing sms
                    if (Ds.ModuleData.IOType == "Digital" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.AllOut:
                case FindDupSignal.OutputsUnique:           // multigate outputs
                case FindDupSignal.Fnksjon_Output:          // thermostat outputs
                    if (Ds.ModuleData.IoDirection == 0)
                        return true;
                    break;
                case FindDupSignal.AlarmInputs:
                    if (Ds.ModuleData.IOType == "Digital" && Ds.ModuleData.IoDirection == 1 &&
                        (Ds.ModuleData.SignalArt == "SW" || Ds.ModuleData.SignalArt == "PIR"))
                        return true;
                    break;
                case FindDupSignal.Dig_In:
                // The toggle, timer and car heating editors pick their switch inputs as these.
                case FindDupSignal.Toggle_Input:
                case FindDupSignal.StartInputs:
                case FindDupSignal.Digital_Input:
                case FindDupSignal.DigIn_Fx:
                case FindDupSignal.DigIn_Fx_inv:
                    if (Ds.ModuleData.IOType == "Digital" && Ds.ModuleData.IoDirection == 1
                        && Ds.ModuleData.SignalArt == "SW")
                        return true;
                    break;
                case FindDupSignal.Dig_Out:
                case FindDupSignal.Dig_Out_UnUsed_inv:
                // The output searches only return outputs that no function controls yet, marked by
                // minus one.
                case FindDupSignal.Dig_Out_Unused:
                case FindDupSignal.Toggle_Output:
                case FindDupSignal.TimerOutputs:
                case FindDupSignal.Digital_Output:
                    if (Ds.ModuleData.IOType == "Digital" && Ds.ModuleData.IoDirection == 0 &&
                        Ds.OutputControlled == -1 && Ds.ModuleData.SignalArt == "SW")
                        return true;
                    break;
                case FindDupSignal.AnaLink:
                    if (Ds.ModuleData.IOType == "AnaLink" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.LuxInput:
                case FindDupSignal.LuxSensorNoHtml:
                    if (Ds.ModuleData.SignalArt == "LUX" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.LumenIn:
                    if (Ds.ModuleData.SignalArt == "LUMENIN" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.LumenOut:
                    if (Ds.ModuleData.SignalArt == "LUMENOUT" && Ds.ModuleData.IoDirection == 0)
                        return true;
                    break;
                case FindDupSignal.CLdimmer:
                    if (Ds.ModuleData.SignalArt == "CL" && Ds.ModuleData.IoDirection == 0)
                        return true;
                    break;
                case FindDupSignal.CLstatus:
                    if (Ds.ModuleData.SignalArt == "CLstatus" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.PirInput:
                    if (Ds.ModuleData.SignalArt == "PIR" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.AllTemperatures:
                case FindDupSignal.AnaLinkTemp:
                case FindDupSignal.Outdoor_Temp:
                case FindDupSignal.TempSensorNoHtml:
                    if (Ds.ModuleData.IOType == "AnaLink" && Ds.ModuleData.IoDirection == 1 &&
                       (Ds.ModuleData.SignalArt == "TEMP" || Ds.ModuleData.SignalArt == "XTEMP"))
                        return true;
                    break;
                case FindDupSignal.AnaLinkExtTemp:
                    if (Ds.ModuleData.IOType == "AnaLink" && Ds.ModuleData.SignalArt == "XTEMP" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.DataLinkTemp:
                    // This case uses the input count instead of the output marker and does not
                    // test direction.
                    if (Ds.ModuleData.IOType == "DataLink" && Ds.ModuleData.SignalArt == "TEMP" && Ds.SignalUsedByFx == -1)
                        return true;
                    break;
                case FindDupSignal.Humidity:
                case FindDupSignal.HumiditySensorNoHtml:
                    if (Ds.ModuleData.IOType == "AnaLink" && Ds.ModuleData.SignalArt == "HUMID" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.Rain:
                    // No signal is ever returned for this kind.
                    return false;
                case FindDupSignal.Dimmer:
                    if (Ds.ModuleData.SignalArt == "DIMMER" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                case FindDupSignal.DimmerCtrl1:
                    if (Ds.ModuleData.SignalArt == "DIMCTRL1" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                case FindDupSignal.DimmerCtrl2:
                    if (Ds.ModuleData.SignalArt == "DIMCTRL2" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                case FindDupSignal.DimmerOutStatus:
                    if (Ds.ModuleData.SignalArt == "DIMOUT" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.MotorUp:
                    if (Ds.ModuleData.IOType == "MotorUp" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                case FindDupSignal.MotorDown:
                    if (Ds.ModuleData.IOType == "MotorDown" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                case FindDupSignal.WaterAlarmInputs:
                    if (Ds.ModuleData.SignalArt == "WATER" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.SmokeAlarmInputs:
                    if (Ds.ModuleData.SignalArt == "SMOKE" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;
                case FindDupSignal.Wind:
                case FindDupSignal.WindSensorNoHtml:
                    if (Ds.ModuleData.SignalArt == "WIND" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;


                case FindDupSignal.DigNightSetb:
                case FindDupSignal.ThermostatNightSetback:
                    if (Ds.ModuleData.SignalArt == "NightSetBack" && Ds.ModuleData.IoDirection == 0 && Ds.OutputControlled == -1)
                        return true;
                    break;
                    
               case FindDupSignal.DigThermostat:
               case FindDupSignal.ThermostatInput:
                    if (Ds.ModuleData.SignalArt == "Thermostat" && Ds.ModuleData.IoDirection == 1)
                        return true;
                    break;

                default:
                    return false;
            }
            return false;
        }//IsKindOfSignal

        #endregion

        public DuplineSignal Search_DuplineSignal(int ModuleId, int IoNumner, int SeekLong)
        {
           DuplineSignal retval = null;

            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Ds = KVP.Value;

                if (Ds.ModuleData != null)
                {
                    if ( Ds.FxDup.ModulId   == ModuleId      &&
                         Ds.ModuleData.IOnumber == IoNumner  &&
                         Ds.FxDup.LongPressTime >= SeekLong)
                    {
                        retval = Ds;
                        break;
                    }
                }
            }//For each module in configuration table


            return retval;
        }//Search_DuplineSignal


        /// <summary>
        /// Get a list of all signals belonging to this module
        /// </summary>
        /// <param name="ModuleId"></param>
        /// <returns></returns>
        public List<DuplineSignal> Get_ModuleSignals(int ModuleId)
        {
            List<DuplineSignal> Ds = new List<DuplineSignal>();
            // Signals are returned in dictionary order.
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                DuplineSignal Dg = KVP.Value;
                if (Dg.FxDup.ModulId == ModuleId)
                {
                    Ds.Add(Dg);

                }
            }
            return Ds;
        }


        /// <summary>
        ///  Scales and returns the measuring range and the string with the type.
        /// </summary>
        /// <param name="SignalId"></param>
        /// <param name="AnaLinkValue"></param>
        /// <param name="MeasuringRange"></param>
        /// <param name="svar"></param>
        public bool get_ScaledAnalinkValus(int SignalId, int AnaLinkValue, ref string MeasuringRange, ref string svar)
        {
            if (m_SignalConfig.ContainsKey(SignalId))
            {
                if (m_SignalConfig[SignalId].ModuleData.IOType == "AnaLink" ||
                    m_SignalConfig[SignalId].ModuleData.IOType == "DataLink")
                {
                    //Measurement range
                    int RangeMax      = m_SignalConfig[SignalId].ModuleData.RangeMax;
                    int RangeMin      = m_SignalConfig[SignalId].ModuleData.RangeMin;
                    int ScaleType     = m_SignalConfig[SignalId].ModuleData.Scalefactor;
                    string Unit       = m_SignalConfig[SignalId].ModuleData.MeasuringUnit;
                    
                    // Built before any check on the raw value, so the caller gets the range text
                    // even when the method returns false.
                    MeasuringRange    = RangeMin + " - " + RangeMax + "  [" + Unit + "]";
                    // Span of the measuring range used by the linear scaling below, for example 60
                    // - (-30) = 90.
                    double Max        = RangeMax - RangeMin;
                
            
                   
                    //Some analink sensors are not standardized
                    if (RangeMax == 100000 && RangeMin == 1 && AnaLinkValue == 0)
                    {
                        AnaLinkValue = 1;
                    }

                    //Internal ultra sonic wind sensor
                    if (Unit.Equals("m/s") && AnaLinkValue == 0)
                    {
                        AnaLinkValue = 1;
                    }

                    if (RangeMin == 5 && RangeMax == 5000 && AnaLinkValue == 0)
                    {
                        AnaLinkValue = 1;
                    }

                    if (RangeMin == 3000 && RangeMax == 300000 && AnaLinkValue == 0)
                    {
                        AnaLinkValue = 1;
                    }


                    double Temp;
                    double ms2;
                    double dms2;
                    double lux;
                    double dlux;


                    // A raw value of zero or below returns false with MeasuringRange already
                    // filled in but svar left unchanged.
                    if (AnaLinkValue >= 1)
                    {
                        // After this step zero is the bottom of the range, which the formulas
                        // below rely on.
                        AnaLinkValue--; //Decrement to start from scratch => 0
                        //When comparing with % form consoles 255 seems to be 100% value
                        string LuxText = "";

                        // Only scale types 0, 2 and 3 produce text; any other scale type falls
                        // through and the method returns false.
                        switch (ScaleType)
                        {
                            case 0:
                                if (RangeMax == 60 && RangeMin == -30) // old temp table stuff
                                { 
                                    // Index is the raw value minus one, so a raw value of 1 gives
                                    // entry 0 and 255 gives entry 254; the table holds 256
                                    // entries, so a raw 256 would read past its end and be caught
                                    // only by the caller.
                                    svar = LuxText + m_TemperatureTable[AnaLinkValue] + Unit;
                                }
                                else
                                {
                                    // Linear scaling over 255 steps of the decremented value: for
                                    // a range of 0 to 100 a raw value of 128 becomes 127 * 100 /
                                    // 255 + 0, shown as 49.8.
                                    Temp  = (double)  AnaLinkValue * Max / 255 + RangeMin;
                                    svar = LuxText + Temp.ToString("0.0") + Unit;
                                }
                                
                                return true;
                            case 2:
                                if (RangeMin > 1)
                                {
                                    //Used for Lux and ppm scaling
                                    ms2 = 2 * (AnaLinkValue) / 255d;                 //Scaling
                                    lux = Math.Pow(10, ms2) * RangeMin;  	//Calculations
                                    svar = LuxText + lux.ToString("0") + " " + Unit;
                                    return true;
                                }

                                else
                                {
                                    //Used for DKc
                                    ms2 = (double)((3 * (AnaLinkValue + 1)) / 128d);      //Scaling
                                    dlux = Math.Pow(10, ms2) * 0.1;  	//Calculations
                                    svar = LuxText + dlux.ToString("0") + " " + Unit;
                                    return true;
                                }
                            case 3:
                                //Used for m3/h and l/min
                                dms2 = 3 * (AnaLinkValue) / 255d; //Scaling
                                dlux = Math.Pow(10, dms2) * RangeMin;  		//Calculations
                                svar = LuxText + dlux.ToString("0") + " " + Unit;
                                return true;
                            default:
                                break;
                        }
                    }
                }
            }
            return false;
        }//get_ScaledAnalinkValus


        #region Saving to configuration

        /// <summary>
        /// Dupline configuration in Configuration file (Touch.cfg)
        /// </summary>
        /// <returns> configuration string for saving</returns>
        public string GetSccConfig()
        {
            string newLine = "\r\n";
            string DataStream = "";
            string AddToconf;
            string basicSep = "\\";
            string strongSep = "=";

            // The block starts with the tag and the counter so ParseConfig sees the tag first and
            // then the counter before any sID line.
            DataStream += cSignalsStart + newLine; 
            //Add signal counter 
            DataStream += ps_SignalIndex + strongSep + SignalCount.ToString() + newLine;


            if (m_SignalConfig.Count > 0)
            {
                foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
                {
                    DuplineSignal Ds = KVP.Value;
                    // Signals without module data are left out of the file entirely.
                    if (Ds.ModuleData != null)
                    {
                        // sID is written first on each line because ParseConfig creates a new
                        // signal object when it meets that key.
                        AddToconf =
                        ps_SignalId + strongSep + Ds.FxDup.Fx_ID.ToString() +
                        basicSep +
                        ps_SignalOrg + strongSep + Ds.FxDup.Signal_Origin.ToString() +
                        basicSep +
                        ps_Group + strongSep + Ds.FxDup.ChannelGroup.ToString() +
                        basicSep +
                        ps_kanal + strongSep + Ds.FxDup.Channel.ToString() +
                        basicSep +
                        ps_IoDirection + strongSep + Ds.ModuleData.IoDirection.ToString() +
                        basicSep +
                        ps_ModuleID + strongSep + Ds.FxDup.ModulId.ToString() +
                        basicSep +
                        ps_ModuleIOno + strongSep + Ds.ModuleData.IOnumber.ToString() +
                        basicSep +
                        ps_SignalReady2Use + strongSep + Ds.SignalReadyForUse.ToString() +
                        basicSep +
                        ps_SignalUsedByFx + strongSep + Ds.SignalUsedByFx.ToString() +
                        basicSep +
                        ps_OutPutIsControlled + strongSep + Ds.OutputControlled +
                        basicSep +
                        ps_SignalName + strongSep + Ds.FxDup.SignalName;
                        
                    // The icon is only written when it is set, keeping the line shorter for the
                    // usual case.
                    if (Ds.UserIcon != "" && Ds.UserIcon != null)
                    {
                        AddToconf += basicSep + ps_UserIcon + strongSep + Ds.UserIcon;
                    }

                    // Long press time is only written when above zero, so a signal without it
                    // loads with the object's default value.
                    if (Ds.FxDup.LongPressTime > 0)
                    {
                        AddToconf += basicSep + ps_ActivationTime + strongSep + Ds.FxDup.LongPressTime.ToString();
                    }

                    // One line per signal, ended by CR LF, between the start tag and the end tag.
                    DataStream = DataStream + AddToconf + newLine;
                    }
                }//For each
            }

            DataStream = DataStream + cSignalsEnd + newLine;

            return DataStream;
        }//GetSccConfig


        /// <summary>
        /// Build DK configuration string for building sys file
        /// </summary>
        /// <returns></returns>
        public string GetDupConfig()
        {
            string BuildString = "";


            return BuildString;
        }//GetDupConfig
        #endregion

        #region Config file param parsing

        /// <summary>
        /// New dupline input configuration method. Simplified and more robust metnod of getting data from config 
        /// </summary>
        /// <param name="ToParse"></param>
        /// <returns></returns>
        public bool ParseConfig(string[] ToParse)
        {
            try
            {
                // Test if first string is a start tag of configuration info
                // read block
                if (StartTagFound == false)
                {
                    // Lines before the start tag are refused with false, so the caller can offer
                    // them to other parsers.
                    if (ToParse.Length == 1 && ToParse[0] == cSignalsStart)
                    {
                        StartTagFound = true;
                        return true;
                    }
                    return false;
                }

                //Test for closing tag
                if (ToParse.Length == 1 && ToParse[0] == cSignalsEnd)
                {
                    StartTagFound = false;
                    // False here marks the end of this block, not an error; the start tag must be
                    // found again before more signals are read.
                    return false;// Return false => all config info is parsed
                }

                //See here of enough info in string array to be a key/value
                if (ToParse.Length >= 2 && StartTagFound == true)
                {
                    // Tokens are read as key/value pairs; with an odd count the last key has no
                    // value and is skipped.
                    for (int i = 0; i < ToParse.Length - 1; i = i + 2)
                    {
                        switch (ToParse[i])
                        {
                            case ps_SignalIndex: //Get number of stored signals
                                // A new signal object is started here as well, so a count line
                                // never leaves values in the signal that was stored before.
                                Ds = new DuplineSignal();
                                try
                                {
                                    SignalCount = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_SignalIndex, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_SignalId: //get signal ID
                                // Each sID key starts a fresh signal, so sID must come before the
                                // other keys on a line or their values land on the previous signal
                                // object, which is already in the dictionary.
                                Ds = new DuplineSignal();
                                try
                                {
                                    Ds.FxDup.Fx_ID = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_SignalId, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_SignalOrg: //get signal Origin
                                try
                                {
                                    Ds.FxDup.Signal_Origin = Convert.ToInt32(ToParse[i + 1]);

                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_SignalOrg, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_IoDirection: //get signal Io direction
                                try
                                {
                                    Ds.FxDup.Direction = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_IoDirection, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_Group: //Channel group
                                try
                                {
                                    Ds.FxDup.ChannelGroup = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_Group, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_kanal: //Get bus channel
                                try
                                {
                                    Ds.FxDup.Channel = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_kanal, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_ModuleID: //Get module id
                                try
                                {
                                    Ds.FxDup.ModulId = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_ModuleID, ToParse[i + 1]);
                                    return false;
                                }
                                break;

                            case ps_SignalName:
                                if (ToParse[i + 1].Trim() != "")
                                {
                                    Ds.FxDup.SignalName = ToParse[i + 1];
                                }
                                else
                                {
                                    // An empty or blank name rejects the whole line and stops
                                    // parsing with false, even though a placeholder name is set
                                    // first.
                                    Ds.FxDup.SignalName = "???";
                                    ConfigLog.LogThis("SignalConfig", ps_SignalName, "Not Set");
                                    return false;
                                }
                                break;
                            case ps_ActivationTime: //Get optional DigitalIn time  (Momentary long press action)
                                try
                                {
                                    Ds.FxDup.LongPressTime = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_ActivationTime, ToParse[i + 1]);
                                    return false;
                                }
                                break;

                            case ps_SignalReady2Use: //Get Ready for use flag
                                // Only the exact text True sets the flag; any other value leaves
                                // it as the new object's default.
                                if (ToParse[i + 1] == ps_True)
                                {
                                    Ds.SignalReadyForUse = true;
                                }
                                break;

                            case ps_OutPutIsControlled: //Outputs can only be controlled by one function
                                try
                                {
                                    Ds.OutputControlled = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_OutPutIsControlled, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_SignalUsedByFx: //Inputs can be used by multiple functions
                                try
                                {
                                    Ds.SignalUsedByFx = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_SignalUsedByFx, ToParse[i + 1]);
                                    return false;
                                }
                                break;
                            case ps_UserIcon:
                                Ds.UserIcon = ToParse[i + 1].Trim();
                                break;

                        

                            case ps_ModuleIOno:
                                try
                                {
                                    Ds.ModuleData.IOnumber = Convert.ToInt32(ToParse[i + 1]);
                                }
                                catch
                                {
                                    ConfigLog.LogThis("SignalConfig", ps_ModuleIOno, ToParse[i + 1]);
                                    return false;
                                }
                                break;



                            default:
                                break;
                        }//Switch

                    }//For

                    // The signal is stored under its own id as read from the file, not under
                    // SignalCount; Dictionary.Add throws on a duplicate id, which the outer catch
                    // logs and turns into false.
                    if (Ds.FxDup.Fx_ID >= 0)
                    {
                        //Make sure the signal origin is user chosen - since no all config data is extraceted yet
                        Ds.FxDup.Signal_Origin = 0;
                        //Config data calculated
                        m_SignalConfig.Add(Ds.FxDup.Fx_ID, Ds);
                    }
                    //Let the configuration return true for all cases
                    return true;
                }
                else
                {
                    // With fewer than two tokens inside the block the line is accepted and
                    // ignored.
                    return StartTagFound;
                }
            }
            catch (Exception ex)
            {
                ConfigLog.LogThis("SignalConfig", "ParseConfig", ex.Message);
                return false;
            }
        }//ParseConfig
        #endregion

        /// <summary>
        /// Update edit forms if changes happen, used for online format changes
        /// Do not support virtual signals.
        /// </summary>
        public void UpdateChange()
        {
            foreach (KeyValuePair<int, DuplineSignal> KVP in m_SignalConfig)
            {
                // Raises one changed event for each stored signal, in dictionary order.
                RaiseEvent(EventReason.Signal_Changed, KVP.Value.FxDup.Fx_ID);
            }
        }//UpdateChange

        /// <summary>
        /// Internal data array with temperature conversion
        /// </summary>
        private string[] m_TemperatureTable = {
                                                "-30,0", "-30,0", "-29,6", "-29,5", "-28,9", "-28,5", "-28,2", "-27,5", "-27,1", "-26,8",
                                                "-26,4", "-26,1", "-25,7", "-25,4", "-25,0", "-24,7", "-24,3", "-23,9", "-23,6", "-23,2",
                                                "-22,9", "-22,5", "-22,2", "-21,8", "-21,5", "-21,1", "-20,8", "-20,4", "-20,1", "-19,7",
                                                "-19,4", "-19,0", "-18,7", "-18,3", "-17,9", "-17,6", "-17,2", "-16,9", "-16,5", "-16,2",
                                                "-15,8", "-15,5", "-15,1", "-14,8", "-14,4", "-14,1", "-13,7", "-13,4", "-13,0", "-12,7",
                                                "-12,3", "-11,9", "-11,6", "-11,2", "-10,9", "-10,5", "-10,2", "-9,8",  "-9,5",  "-9,1",
                                                "-8,8",  "-8,4",  "-8,1",  "-7,7",  "-7,4",  "-7,0",  "-6,7",  "-6,3",  "-5,9",  "-5,6",
                                                "-5,2",  "-4,9",  "-4,5",  "-4,2",  "-3,8",  "-3,5",  "-3,1",  "-2,8",  "-2,4",  "-2,1",
                                                "-1,7",  "-1,4",  "-1,0",  "-0,7",  "-0,3",  "0,0",   "0,3",   "0,7",   "1,0",   "1,4",
                                                "1,7",   "2,1",   "2,4",   "2,8",   "3,1",   "3,5",   "3,8",   "4,2",   "4,5",   "4,9",
                                                "5,2",   "5,6",   "6,0",   "6,3",   "6,7",   "7,0",   "7,4",   "7,7",   "8,1",   "8,4",
                                                "8,8",   "9,1",   "9,5",   "9,8",   "10,2",  "10,5",  "10,9",  "11,3",  "11,6",  "12,0",
                                                "12,3",  "12,7",  "13,0",  "13,4",  "13,7",  "14,1",  "14,4",  "14,8",  "15,1",  "15,5",
                                                "15,8",  "16,2",  "16,5",  "16,9",  "17,3",  "17,6",  "18,0",  "18,3",  "18,7",  "19,0",
                                                "19,4",  "19,7",  "20,1",  "20,4",  "20,8",  "21,1",  "21,5",  "21,8",  "22,2",  "22,5",
                                                "22,9",  "23,3",  "23,6",  "24,0",  "24,3",  "24,7",  "24,7",  "25,4",  "25,7",  "26,1",
                                                "26,4",  "26,8",  "27,1",  "27,5",  "27,8",  "28,2",  "28,2",  "28,5",  "29,3",  "29,6",
                                                "30,0",  "30,3",  "30,3",  "30,7",  "31,0",  "31,4",  "32,1",  "32,4",  "32,8",  "33,1",
                                                "33,5",  "33,8",  "33,1",  "34,2",  "34,5",  "35,3",  "35,6",  "36,0",  "36,3",  "36,7",
                                                "37,4",  "37,4",  "37,7",  "38,1",  "38,4",  "38,8",  "38,8",  "39,1",  "39,8",  "40,2",
                                                "40,6",  "40,9",  "40,9",  "41,3",  "42,0",  "42,3",  "42,7",  "43,0",  "43,4",  "43,7",
                                                "44,1",  "44,4",  "44,4",  "45,1",  "45,5",  "45,8",  "46,2",  "46,6",  "46,9",  "47,3",
                                                "47,6",  "48,0",  "48,3",  "48,3",  "48,7",  "49,4",  "49,7",  "50,1",  "50,4",  "50,8",
                                                "51,1",  "51,5",  "51,8",  "52,2",  "52,6",  "52,9",  "53,3",  "53,6",  "53,6",  "54,3",
                                                "54,7",  "55,0",  "55,4",  "55,7",  "56,1",  "56,4",  "56,8",  "57,1",  "57,5",  "57,8",
                                                "58,2",  "58,6",  "58,9",  "59,3",  "59,6",  "60,0"};
        #endregion
   }//SignalConfig
}// Config namespace
