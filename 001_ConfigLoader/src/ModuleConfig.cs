namespace ConfigLoader
{
    using System;
    #region Using
    using System.Collections.Generic;
    using ConfigDataLoader;
    /// <summary>
    /// This class holds the current configuration of Modules and functions, including the configuration of rooms..
    /// </summary>
    public class ModuleConfig
    {

        /// <summary>
        /// Holds the instance handed out by GetInstance; it is created lazily under syncLock.
        /// </summary>
        private static ModuleConfig myModules = null;
        private static object syncLock = new object();
        protected static bool m_FlereEtagesHus;
        protected static int m_LastModuleId;
        protected static int m_LastFunctionId;
        protected static int m_Valid_Config;
        /// <summary>
        /// All state lives in static fields, so every ModuleConfig instance, not only the one from
        /// GetInstance, reads and writes the same configuration.
        /// </summary>
        protected static List<ModuleLocation> _UsedModules;
        #endregion

        #region Variable For Properties and Event
        public int Valid_Config { get { return m_Valid_Config; } set { m_Valid_Config = value; } }
        public int LastModuleId { get { return m_LastModuleId; } set { m_LastModuleId = value; } }

        public int LastFunctionId { get { return m_LastFunctionId; } set { m_LastFunctionId = value; } }

        public bool IsMultiFloors { get { return m_FlereEtagesHus; } set { m_FlereEtagesHus = value; } }

        public List<ModuleLocation> UsedModules { get { return _UsedModules; } set { _UsedModules = value; } }

        #endregion

        /// <summary>
        /// Returns the shared configuration instance, creating it on first use.
        /// </summary>
        public static ModuleConfig GetInstance()
        {
            if (myModules == null)
            {
                lock (syncLock)
                {
                    // Checked again inside the lock so two threads that both saw null before
                    // locking create only one instance.
                    if (myModules == null)
                    {
                        myModules = new ModuleConfig();
                    }
                }
            }
            return myModules;
        }

        #region Event Definitions

        ///<summary>
        ///Creation of the changeHandler delegate to use as a method variable for the delegate
        ///</summary>
        public delegate void changeHandler(Object a, ChangeInfo PlaceModuleInfo);

        /// <summary>
        /// General eventclass used for all events, enables the user to extend the actions needed within an event without geting a new delegate type
        /// </summary>
        public class ChangeInfo : EventArgs
        {
            public readonly EventReason CourseOfEvent;
            public readonly int ModuleId;
            public ChangeInfo(EventReason what, int Sid)
            {
                CourseOfEvent = what;
                ModuleId = Sid;
            }

        }
        #endregion
        #region Event Reason Enumerator

        ///<summary>Enumerator that enables the developer to extend the number of cases within one specific event, - so that Module A can recive more info when something happen</summary>
        public enum EventReason
        {
            ///<summary> Event case when a new module is added to the Usedmodules list</summary>
            Module_Added = 100,
            ///<summary> Event case when a module is removed from the Usedmodules list</summary>
            Module_Removed = 102,
            ///<summary> Event case when a new place ( location in any way ) is added</summary>
            Place_Added = 103,
            ///<summary> Event Case when a new place ( building, room or cabinet ) is Changed</summary>
            Place_Changed = 104,
            ///<summary> Event case when a place ( location in any way ) is removed</summary>
            Place_Removed = 105,
            ///<summary> Event Case when a Module change duplines</summary>
            Module_ChangedBusNumber = 106,
            ///<summary> Event Case when a new function is added to the module list FuList</summary>
            Function_Added = 107,
            ///<summary> Event Case when a function is removed from the module list Fulist</summary>
            Function_Removed = 108,
            ///<summary> Event Case when a module with the function touchscreen is removed from Module list FuList</summary>
            TouchScreen_Removed = 109,
            ///<summary> Event case when a touch screen is added to the module list FuList</summary>
            TouchScreen_Added =110
        }
        public event changeHandler ModuleChanged;

        /// <summary>
        ///  Event dispatcher so the subscribing forms or module in the program can get informed of a change done in a module class.
        /// </summary>
        public void OnModuleChange(Object a, ChangeInfo IrqReason)
        {
            //--When our event happen it function as a dispatch between the different eventcases defined in the enum above.
            if (ModuleChanged != null)
                ModuleChanged(a, IrqReason);
        }
        /// <summary>
        /// SignalNo reaches subscribers as ChangeInfo.ModuleId, and for function events it carries
        /// the function id instead.
        /// </summary>
        public void RaiseEvent(EventReason IrqNo, int SignalNo)
        {
            ChangeInfo ArgsOfEvent = new ChangeInfo(IrqNo, SignalNo);
            OnModuleChange(this, ArgsOfEvent);
        }
        #endregion

        #region Constructor
        public ModuleConfig()
        {
            // Because the fields are static, constructing any new ModuleConfig wipes the
            // configuration shared by all existing instances.
            ResetConfig();
        }
        ///<summary>
        /// Resets the whole configuration, leaves the program as if it was just started.
        ///</summary>
        public void ResetConfig()
        {
            LastModuleId = 0;
            // Function ids start at 8 after a reset, so the first Add_FxType returns 8 while the
            // first Add_Module returns 0.
            LastFunctionId = 8;
            IsMultiFloors = false;
            UsedModules = new List<ModuleLocation>();
            m_Valid_Config = 0;
        }
        #endregion

        #region Places

        /// <summary>
        /// Tests the specified location containes the ToTest building, floor, ect. Parameter Toattess MUST be supplied with values, but Place can just containe less valid.
        /// </summary>
        /// <param name="ToTest">The struct containing a modules location.</param>
        /// <returns></returns>
        public bool Test_PlaceExists(ModuleLocation ToTest, Locations location, string LocationName, string TheNameToEdit)
        {
            string ItemToTest = "";
            string Compare = "";
            // The match is case-insensitive, and the entry whose name equals TheNameToEdit is
            // skipped so renaming a place to its own name is not reported as a clash.
            Compare = TheNameToEdit.ToUpper();
            // ToUpper runs before the null check below, so a null LocationName or TheNameToEdit
            // throws NullReferenceException instead of returning true.
            LocationName = LocationName.ToUpper();

            // An empty name reports true, meaning "exists", so callers treat it as unusable; true
            // otherwise means another entry already uses the name.
            if (LocationName != null && LocationName != "")
            {

                for (int i = 0; i < UsedModules.Count; i++)
                {
                    switch (location)
                    {
                        case Locations.Floor:
                            if (UsedModules[i].Floor != null)
                            {
                                ItemToTest = UsedModules[i].Floor.ToUpper();
                                if ((UsedModules[i].Building == ToTest.Building) && ItemToTest == LocationName && Compare != ItemToTest) return true;
                            }
                            break;
                        case Locations.Cabinet:
                        case Locations.SubCabinet:
                            // Cabinet and SubCabinet names share one namespace across the whole
                            // list: a name used for either kind on any entry counts as taken,
                            // whatever the building.
                            if (UsedModules[i].SubCabinet != null)
                            {
                                ItemToTest = UsedModules[i].SubCabinet.ToUpper();
                                if (ItemToTest == LocationName && Compare != ItemToTest) return true;
                            }
                            if (UsedModules[i].Cabinet != null)
                            {
                                ItemToTest = UsedModules[i].Cabinet.ToUpper();
                                if (ItemToTest == LocationName && Compare != ItemToTest) return true;
                            }
                            break;
                        case Locations.Room:
                            if (UsedModules[i].Room != null)
                            {
                                ItemToTest = UsedModules[i].Room.ToUpper();
                                // Rooms clash only within the same building and floor; the
                                // building and floor comparisons are case-sensitive while the room
                                // name comparison is not.
                                if (UsedModules[i].Building == ToTest.Building && UsedModules[i].Floor == ToTest.Floor && ItemToTest == LocationName && Compare != ItemToTest) return true;
                            }
                            break;
                        case Locations.Lokation:
                            if (UsedModules[i].Location != null)
                            {
                                ItemToTest = UsedModules[i].Location.ToUpper();
                                if (UsedModules[i].Building == ToTest.Building && UsedModules[i].Floor == ToTest.Floor && UsedModules[i].Room == ToTest.Room && ItemToTest == LocationName && Compare != ItemToTest) return true;
                            }
                            break;
                    }
                }
                return false;
            }
            return true;
        }

        ///<summary>
        /// Adds a new place to the place list. As Place or location consists of from one to three struct entries ( building, room and cabinet, all entries have to be entered correctly building,room or cabinet - regardless if these entries are empty!
        /// </summary>
        public void Add_Place_ToConfig(ModuleLocation NodeToAdd)
        {
            ModuleLocation AddThis = new ModuleLocation();
            // The caller's object itself is stored, not a copy, so later changes the caller makes
            // to NodeToAdd show in the list.
            AddThis = NodeToAdd;
            UsedModules.Add(AddThis);
            RaiseEvent(EventReason.Place_Added, 0);

        }


        public int Rename_Place(ModuleLocation NodeToRename, string NewName, Locations L)
        {
            int RetVal = 0;
            // Every entry matching the key is renamed and one Place_Changed event is raised per
            // entry, so renaming a building used by 5 entries returns 5 and fires 5 events.
            for (int i = 0; i < UsedModules.Count; i++)
            {
                switch (L)
                {
                    case Locations.Building:

                        // Building, Cabinet and SubCabinet renames match on that single field
                        // alone; the others must also match every parent level.
                        if (UsedModules[i].Building == NodeToRename.Building)
                        {
                            {
                                UsedModules[i].Building = NewName;
                                RaiseEvent(EventReason.Place_Changed, 0);
                                RetVal++;
                            }
                        }
                        break;

                    case Locations.Floor:

                        if (UsedModules[i].Building == NodeToRename.Building && UsedModules[i].Floor == NodeToRename.Floor)
                        {
                            UsedModules[i].Floor = NewName;
                            RaiseEvent(EventReason.Place_Changed, 0);
                            RetVal++;
                        }
                        break;

                    case Locations.Room:

                        if (UsedModules[i].Building == NodeToRename.Building && UsedModules[i].Floor == NodeToRename.Floor && UsedModules[i].Room == NodeToRename.Room)
                        {
                            UsedModules[i].Room = NewName;
                            RaiseEvent(EventReason.Place_Changed, 0);
                            RetVal++;
                        }
                        break;
                    case Locations.Lokation:

                        if (UsedModules[i].Building == NodeToRename.Building && UsedModules[i].Floor == NodeToRename.Floor && UsedModules[i].Room == NodeToRename.Room && UsedModules[i].Location == NodeToRename.Location)
                        {
                            UsedModules[i].Location = NewName;
                            RaiseEvent(EventReason.Place_Changed, 0);
                            RetVal++;
                        }
                        break;
                    case Locations.Cabinet:
                        if (UsedModules[i].Cabinet == NodeToRename.Cabinet)
                        {
                            UsedModules[i].Cabinet = NewName;
                            RaiseEvent(EventReason.Place_Changed, 0);
                            RetVal++;
                        }
                        break;
                    case Locations.SubCabinet:
                        if (UsedModules[i].SubCabinet == NodeToRename.SubCabinet)
                        {
                            UsedModules[i].SubCabinet = NewName;
                            RaiseEvent(EventReason.Place_Changed, 0);
                            RetVal++;
                        }
                        break;

                }
            }
            return RetVal;
        }

        ///<summary>Removes a specific location from the common place list.</summary>
        ///<param name="NodeToRemove">The struct containing a full or partial node location</param>
        public int Remove_Place(ModuleLocation NodeToRemove, Locations L)
        {
            int RetVal = -1;
            // The loop keeps overwriting RetVal, so only the last matching entry is removed, and
            // its index is returned, or -1 when nothing matched.
            for (int i = 0; i < UsedModules.Count; i++)
            {
                switch (L)
                {
                    case Locations.Building:
                        if (UsedModules[i].Building == NodeToRemove.Building)
                        { RetVal = i; }
                        break;


                    case Locations.Floor:
                        if (UsedModules[i].Building == NodeToRemove.Building && UsedModules[i].Floor == NodeToRemove.Floor) { RetVal = i; }
                        break;

                    case Locations.Room:
                        if (UsedModules[i].Building == NodeToRemove.Building && UsedModules[i].Floor == NodeToRemove.Floor && UsedModules[i].Room == NodeToRemove.Room) { RetVal = i; }
                        break;

                    case Locations.Lokation:
                        if (UsedModules[i].Building == NodeToRemove.Building && UsedModules[i].Floor == NodeToRemove.Floor && UsedModules[i].Room == NodeToRemove.Room && UsedModules[i].Location == NodeToRemove.Location) { RetVal = i; }
                        break;

                    case Locations.SubCabinet:
                        if (UsedModules[i].SubCabinet == NodeToRemove.SubCabinet) { RetVal = i; }
                        break;
                    case Locations.Cabinet:
                        if (UsedModules[i].Cabinet == NodeToRemove.Cabinet) { RetVal = i; }
                        break;
                }

            }
            if (RetVal >= 0)
            {
                ModuleLocation LocationToremove = UsedModules[RetVal];
                UsedModules.Remove(LocationToremove);
                // The event carries the removed entry's ModuleId, which for a pure place entry is
                // whatever id it was saved with.
                RaiseEvent(EventReason.Place_Removed, LocationToremove.ModuleId);
            }
            return RetVal;
        }
        #endregion
        #region Module


        /// <summary>
        ///  Adds a new module to the module list.
        /// </summary>
        /// <param name="NodeToAdd">The struct containing a node location.</param>
        /// <param name="Typeno">Typeno which the Module will have in the configuration.</param>
        /// <returns>ModuleId</returns>
        public int Add_Module(ModuleLocation NodeToAdd, string Typeno)
        {
            ModuleLocation AddThis = new ModuleLocation();
            // NodeToAdd itself is stored and has TypeNumber and ModuleId written into it, so the
            // caller's object is changed too.
            AddThis = NodeToAdd;
            AddThis.TypeNumber = Typeno;
            AddThis.ModuleId = LastModuleId;
            UsedModules.Add(AddThis);
            // Ids are handed out from the counter and never reused after removal; Module_Added
            // fires before the touchscreen name is set, so subscribers see FunctionName still
            // unset.
            LastModuleId++;
            RaiseEvent(EventReason.Module_Added, AddThis.ModuleId);

            if (AddThis.IsTouchScreen(AddThis))
            {
                // A touchscreen without a cabinet is named from type, room and location, e.g. type
                // "T1", room "Hall", location "North" gives "T1 Hall North".
                if (AddThis.Cabinet == null)
                {
                    AddThis.FunctionName = AddThis.TypeNumber + " " + AddThis.Room + " " + AddThis.Location;
                }
                else
                {
                    AddThis.FunctionName = AddThis.TypeNumber + " " + AddThis.Cabinet;
                }
                RaiseEvent(EventReason.TouchScreen_Added, AddThis.ModuleId);
            }
            return AddThis.ModuleId;
        }

        /// <summary>
        ///  Remove a specific module from the module list.
        /// </summary>
        /// <param name="ModuleId">Module Id of the list module which is to be removed.</param>
        /// <returns>True or false depending on the module is in use.</returns>
        /// 
        public bool Remove_Module(int ModuleId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    if (Module.ModuleInUse == false)
                    {
                        bool IamATouch = Module.IsTouchScreen(Module);
                        // Removing inside foreach is allowed here only because the method returns
                        // right after, before the enumerator moves on.
                        UsedModules.Remove(Module);
                        if (IamATouch) RaiseEvent(EventReason.TouchScreen_Removed, Module.ModuleId);
                        RaiseEvent(EventReason.Module_Removed, Module.ModuleId);
                        // Returns false both when the module was removed and when no module had
                        // that id; true only means it exists and is in use, so it was kept.
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        public bool Remove_Module(int ModuleId,bool forced)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    // With forced set, an in-use module is removed anyway and its in-use flag
                    // cleared first.
                    if (Module.ModuleInUse == false || forced == true)
                    {
                        Module.ModuleInUse = false;
                        bool IamATouch = Module.IsTouchScreen(Module);
                        UsedModules.Remove(Module);
                        if (IamATouch) RaiseEvent(EventReason.TouchScreen_Removed, Module.ModuleId);
                        RaiseEvent(EventReason.Module_Removed, Module.ModuleId);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        ///  Modify a modules dupline in configuration Module list.
        /// </summary>
        /// <param name="ModulId">Module Id of the list module which is to be modified.</param>
        /// <param name="NewBusNo">New Bus number to set.</param>
        /// <returns>True or false depending on the module is found.</returns>
        /// 
        public bool Modify_ModuleBusNo(int ModulId, int NewBusNo)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModulId)
                {
                    // Only the first entry with this ModuleId is changed; the event is raised only
                    // when one is found.
                    Module.DuplineBusNo = NewBusNo;
                    RaiseEvent(EventReason.Module_ChangedBusNumber, Module.ModuleId);
                    return true;
                }
            }
            return false;
        }
        public void SetModuleToUsed(int ModuleId)
        {
            // Marks every entry with this ModuleId, not only the first, unlike the lookups below.
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    Module.ModuleInUse = true;
                }
            }
        }

        /// <summary>
        ///  Test if the specific config module is in use.
        /// </summary>
        /// <param name="ModuleId">Module Id of the list module which is to be tested.</param>
        /// <returns>True or false depending on the module is in use.</returns>
        /// 
        public bool Test_IfModuleUsed(int ModuleId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    return Module.ModuleInUse;
                }
            }
            return false;
        }

        /// <summary>
        ///  Returns the ModuleLocation struct containing all information about the module location for the spesific config Module.
        /// </summary>
        /// <param name="ModuleId">Module Id of the list module which is to search for.</param>
        /// <returns>ModuleLocation().  Returns null if no module is found</returns>
        /// 
        public ModuleLocation Get_ModulePlace(int ModuleId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    return Module;
                }
            }
            return null;
        }
        public ModuleLocation Get_FunctionPlace(int FxId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.FunctionId == FxId)
                {
                    return Module;
                }
            }
            return null;
        }

        /// <summary>
        /// Obtain the Dupline to which a Module is located from the config.
        /// </summary>
        /// <param name="ModuleId">The Module to search for.</param>
        /// <returns>Dupline number, if module not found 0 is returned.</returns>
        public int Get_ModuleBusNo(int ModuleId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    return Module.DuplineBusNo;
                }
            }
            // A missing module gives 0, which cannot be told apart from a module actually on bus
            // 0.
            return 0;
        }

        /// <summary>
        /// Obtain Type Number of the module with the spesified ModuleId
        /// </summary>
        /// <param name="ModuleId">The Module to search for.</param>
        /// <returns>Typeno for the selected module, if module not found "". ( a zero sized string, no length )</returns>
        public string Get_ModuleTypeNo(int ModuleId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.ModuleId == ModuleId)
                {
                    return Module.TypeNumber;
                }
            }
            return "";
        }
        public bool TouchScreenExist()
        {
            foreach (ModuleLocation ModuleIndex in UsedModules)
            {
                if (ModuleIndex.IsTouchScreen(ModuleIndex)) return true;
            }
            return false;
        }
        public void RemoveAllTouchScreens()
        {
            int i = 0;
            // Repeats up to the starting count, removing one touchscreen per RemoveTouch call,
            // since removal during enumeration must end that enumeration; stops early once none is
            // left.
            int maxindex = UsedModules.Count;
            while (i < maxindex)
            {
                bool leave = RemoveTouch();
                if (leave) return;
                i++;
            }
        }
        /// <summary>
        /// Returns true when no touchscreen was found, which tells the caller to stop; no events
        /// are raised for these removals.
        /// </summary>
        private bool RemoveTouch()
        {
            foreach (ModuleLocation ModuleIndex in UsedModules)
            {
                if (ModuleIndex.IsTouchScreen(ModuleIndex))
                {
                    UsedModules.Remove(ModuleIndex);
                    return false;
                }
            }
            return true;
        }
        #endregion
        #region Configtargets
        /// <summary>
        /// Check vhethet the configtarget reference number is in use or unique.
        /// </summary>
        /// <param name="ToCheck">Reference number to check.</param>
        /// <returns>False if the reference number is already in use, otherwise true.</returns>
        /// 
        public bool Check_RefNumber(String ToCheck)
        {
            char[] MyChar = { ' ', '\\', '<', '>', ',', '.', '/' };
            // Only spaces and the listed punctuation at the ends are trimmed; inner characters
            // stay and are compared case-sensitively with ModuleTag.
            string TheInput = ToCheck.Trim(MyChar);
            // Inputs of one character or less after trimming always report true, as if unique.
            if (TheInput != "" && TheInput.Length > 1)
            {
                foreach (ModuleLocation Module in UsedModules)
                {
                    if (Module.ModuleTag == TheInput) return false;
                }
                return true;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Retrieves the rooms with near modules. Used to generate the default names if the building does not have any meta data (room names)
        /// </summary>
        /// <returns></returns>
        public string[] Get_RoomsWithModules()
        {
            string RoomNear = "";
            List<string> Roomlist = new List<string>();
            if (UsedModules != null && UsedModules.Count>0)
            {
                foreach (ModuleLocation location in UsedModules)
                {
                    RoomNear = null;

                    // An entry with both Cabinet and SubCabinet set yields no name at all and is
                    // skipped.
                    if (location.Cabinet == null && location.SubCabinet == null)
                    { RoomNear = location.Room; }
                    else
                    {
                        if (location.Cabinet != null && location.SubCabinet == null)
                        {
                            RoomNear = location.Cabinet;
                        }
                        if (location.Cabinet == null && location.SubCabinet != null)
                        {
                            RoomNear = location.SubCabinet;
                        }
                    }

                    // Duplicates are dropped, so each room or cabinet name appears once, in
                    // first-seen order.
                    if (!Roomlist.Contains(RoomNear) && RoomNear!=null)
                    {
                        Roomlist.Add(RoomNear);
                    }
                }
            }
            String[] RoomList = new string[Roomlist.Count];
            Roomlist.CopyTo(RoomList);
            return RoomList;

        }
        #region Functions

        /// <summary>
        /// Adds a new fuction to the function list.
        /// </summary>
        /// <param name="NodeToAdd">The struct containing a node location.</param>
        /// <returns>Function ID</returns>
        public int Add_FxType(ModuleLocation NodeToAdd)
        {
            ModuleLocation AddThis = new ModuleLocation();
            AddThis = NodeToAdd;
            AddThis.FunctionId = LastFunctionId;
            UsedModules.Add(AddThis);
            LastFunctionId++;
            RaiseEvent(EventReason.Function_Added, AddThis.FunctionId);
            return AddThis.FunctionId;

        }

        /// <summary>
        ///  Remove a specific fucntioen from the function list.
        /// </summary>
        /// <param name="FxId">Fx Id of the list function which is to be removed.</param>
        /// 
        public void Remove_FxType(int FxId)
        {
            foreach (ModuleLocation Module in UsedModules)
            {
                if (Module.FunctionId == FxId)
                {
                    UsedModules.Remove(Module);
                    RaiseEvent(EventReason.Function_Removed, FxId);
                    return;
                }
            }
        }
        #endregion
        #region Save Configuration to file
        const string set_Descr = "ProjectDescription";
        const string mc_True = "True";
        const string cs_LastFunctionId = "LastFxNo";
        string CrLf = "\r\n";
        string eq = "=";
        const string cs_FlereEtagesHus = "Multiplane";
        const string cs_LastModuleId = "LastModuleNo";
        const string cs_Cabinet = "Cabinet";
        const string cs_SubCabinet = "Subcabinet";
        const string cs_Building = "Building";
        const string cs_ModuleId = "ModuleId";
        const string cs_FunctionId = "FUid";
        const string cs_LOCATION = "[LOCATIONS]";
        const string cs_LOCATION_END = "[END LOCATIONS]";
        const string cs_MODULES = "[MODULES]";
        const string cs_MODULES_END = "[END MODULES]";
        const string cs_FUNCTIONS = "[FUNCTIONS]";
        const string cs_FUNCTIONS_END = "[END FUNCTIONS]";

        /// <summary>
        /// This string is used to format and save the configuration to file. The format is: LOCATIONS, MODULES and FUNCTIONS (groups) containing the location strings.
        /// The format has changed from configserver version 1.96, see Save for more detailed description.
        /// </summary>
        /// <returns>String to be saved to file</returns>
        public string GetSccConfig()
        {
            string RetVal = "";

            //------------------SCE-SCC Section--------------------//
            RetVal = RetVal + cs_LOCATION + CrLf;
            // The bool is written through its default string form, matching mc_True when
            // ParseConfig reads it back.
            RetVal = RetVal + cs_FlereEtagesHus + eq + IsMultiFloors + CrLf;
            foreach (ModuleLocation ModuleIndex in UsedModules)
            {
                // An entry counts as a place only when both ids are negative; an entry with both
                // ids non-negative is written in both the MODULES and FUNCTIONS sections.
                if (ModuleIndex.ModuleId < 0 && ModuleIndex.FunctionId < 0)
                {
                    RetVal = RetVal + ModuleIndex.Save(ModuleIndex);
                }
            }
            RetVal = RetVal + cs_LOCATION_END + CrLf + CrLf;

            RetVal = RetVal + cs_MODULES + CrLf;
            RetVal = String.Concat(new string[] { RetVal, cs_LastModuleId, eq, LastModuleId.ToString(), CrLf });
            foreach (ModuleLocation ModuleIndex in UsedModules)
            {
                if (ModuleIndex.ModuleId >= 0)
                {
                    RetVal = RetVal + ModuleIndex.Save(ModuleIndex);
                }
            }
            RetVal = RetVal + cs_MODULES_END + CrLf + CrLf;

            RetVal = RetVal + cs_FUNCTIONS + CrLf;
            RetVal = String.Concat(new string[] { RetVal, cs_LastFunctionId, eq, LastFunctionId.ToString(), CrLf });
            foreach (ModuleLocation ModuleIndex in UsedModules)
            {
                if (ModuleIndex.FunctionId >= 0)
                {
                    if (!string.IsNullOrEmpty(ModuleIndex.FunctionName))
                    {
                        // Any "&" or "$" in a function name becomes "-", and this changes the
                        // stored entry itself, not just the saved text.
                        ModuleIndex.FunctionName = ModuleIndex.FunctionName.Replace("&", "-");
                        ModuleIndex.FunctionName = ModuleIndex.FunctionName.Replace("$", "-");
                    }
                    RetVal = RetVal + ModuleIndex.Save(ModuleIndex);
                }
            }
            RetVal = RetVal + cs_FUNCTIONS_END + CrLf + CrLf;

            return RetVal;

        }
        public string GetDupConfig()
        {
            string RetVal = "";
            return RetVal;
        }
        #endregion

        #region Parsing config

        /// <summary>
        /// Parses the lines read from a file config configurations are all read and added to the different lists.
        /// </summary>
        /// <param name="ToParse">String array formatted according to configserver format</param>
        /// <returns>Retruns true if section block is found, otherwise it returns false</returns>
        int CheckCabinet = 0; 
        int CheckBuilding = 0;
        bool StartTagFound;

        /// <summary>
        /// Call once per line, split into fields; the first field is the key and the second its
        /// value.
        /// </summary>
        public bool ParseConfig(string[] ToParse)
        {
            // Lines before a section start tag are ignored; the start tag line itself returns
            // true.
            if (StartTagFound == false) //-----Check for start tag-----//
            {
                if (ToParse.Length == 1)
                {
                    if (ToParse[0] == ModuleConfig.cs_LOCATION || ToParse[0] == ModuleConfig.cs_MODULES || ToParse[0] == ModuleConfig.cs_FUNCTIONS)
                    {
                        StartTagFound = true;
                        return true;
                    }
                }
                return false;
            }

            

            if (StartTagFound == true)
            {
                // An end tag returns false and closes the section, so the next lines are skipped
                // until another start tag.
                if (ToParse.Length == 1)
                {
                    if (ToParse[0] == ModuleConfig.cs_LOCATION_END || ToParse[0] == ModuleConfig.cs_MODULES_END || ToParse[0] == ModuleConfig.cs_FUNCTIONS_END)
                    {
                        StartTagFound = false;
                        return false;
                    }
                }
            }
            switch (ToParse[0])																										//Find the operator
            {
                case ModuleConfig.cs_FlereEtagesHus:
                    // Only the exact, case-sensitive text "True" sets multiple floors; anything
                    // else clears it.
                    IsMultiFloors = ModuleConfig.mc_True == ToParse[1] ? true : false;
                    break;

                case ModuleConfig.cs_LastModuleId:
                    // A value that is not a number is logged and the counter keeps its previous
                    // value.
                    try     //trying to convert data to integer
                    {
                        LastModuleId = Convert.ToInt32(ToParse[1]);
                    }
                    catch
                    {
                        // The log always names the LOCATIONS section, even when this key came from
                        // another section.
                        ConfigDataLoader.ErrorHandler.ConfigLog.LogThis(cs_LOCATION, cs_LastModuleId, ToParse[1]);
                    }
                    break;

                case ModuleConfig.cs_LastFunctionId:
                    try   //trying to convert data to a integer
                    {
                        LastFunctionId = Convert.ToInt32(ToParse[1]);
                    }
                    catch
                    {
                        ConfigDataLoader.ErrorHandler.ConfigLog.LogThis(cs_LOCATION, cs_LastFunctionId, ToParse[1]);
                    }
                    break;
                case ModuleConfig.cs_Cabinet: //Location found From Config
                case ModuleConfig.cs_SubCabinet:
                case ModuleConfig.cs_Building:
                case ModuleConfig.cs_ModuleId:
                case ModuleConfig.cs_FunctionId:
                    //Parses the string to an object and adds to corresponding list
                ModuleLocation PlaceToAdd = new ModuleLocation();
                // Load updates the running cabinet and building counters through the ref arguments
                // across calls within one parse.
                PlaceToAdd = PlaceToAdd.Load(ToParse,ref CheckCabinet, ref CheckBuilding);
                if (PlaceToAdd != null)
                {
                    // Light-synch and data-link-synch entries are parsed but never kept, so they
                    // vanish after a load and the next save.
                    if (PlaceToAdd.Function != FunctionTypes.Fx_LightSynch && PlaceToAdd.Function != FunctionTypes.Fx_DataLinkSynch)
                    {
                        UsedModules.Add(PlaceToAdd);
                    
                         // Updated only when an entry is kept, so it holds the counter sum as of
                         // the last accepted entry.
                         Valid_Config = CheckCabinet + CheckBuilding;
                    }
                }
                    break;
            }      
                
            // Inside a section every line returns true.
            return StartTagFound;
        }


        #endregion
    }
}
