/*
 * Describes one node of a building, cabinet, module and function tree that is read from and
 * written to a single configuration line of key=value fields. Load takes those fields already
 * split into alternating key and value strings and builds a new ModuleLocation; the object it is
 * called on is not changed. It returns null after logging the first unusable value. TypeOfNode is
 * set from the recognised keys and then settled from FunctionId and TypeNumber. Save turns an
 * instance back into a backslash-separated line ending in CRLF. Load's ref arguments tell the
 * caller whether a cabinet or a building was seen.
 */
namespace ConfigLoader
{
    using System;

    using ConfigDataLoader.ErrorHandler;

    public class ModuleLocation
    {
        #region Constants

        /// <summary>
        /// Field names are matched case-sensitively in Load's switch, so "cabinet" would not be
        /// recognised.
        /// </summary>
        private const string cs_Cabinet = "Cabinet";
        private const string cs_SubCabinet = "Subcabinet";

        private const string cs_Building = "Building";
        private const string cs_ModuleId = "ModuleId";
        private const string cs_FunctionId = "FUid";

        private const string mc_Floor = "Floor";
        private const string mc_Room = "Room";
        private const string mc_Location = "Location";
        private const string mc_BusNumber = "BusNo";
        private const string mc_PreferedBus = "pbus";
        private const string mc_TypeNo = "TypeNo";
        private const string mc_InUse = "InUse";
        private const string mc_ModuleTag = "Tag";
        private const string mc_True = "True";

        private const string mc_FuncType = "Ftype";
        private const string mc_FuncName = "Fname";

        /// <summary>
        /// Source label attached to every log entry this class writes.
        /// </summary>
        private const string cError = "ModuleLocation";

        #endregion //Constants

        /// <summary>
        /// Load fills this with strings such as "NodeCabinet", "NodeHouse", "NodeFloor", "Module",
        /// "CabinetModule" or "NodeFunction". It stays null when no recognised key set it.
        /// </summary>
        public String TypeOfNode
        {
            get
            {
                return this.m_TypeOfNode;
            }

            set
            {
                this.m_TypeOfNode = value;
            }
        }

        public String TypeNumber
        {
            get
            {
                return this.m_TypeNumber;
            }

            set
            {
                this.m_TypeNumber = value;
            }
        }

        public int ModuleId
        {
            get
            {
                return this.m_ModuleId;
            }

            set
            {
                this.m_ModuleId = value;
            }
        }

        public int FunctionId
        {
            get
            {
                return this.m_FunctionId;
            }

            set
            {
                this.m_FunctionId = value;
            }
        }

        public int DuplineBusNo
        {
            get
            {
                return this.m_DuplineBusNo;
            }

            set
            {
                this.m_DuplineBusNo = value;
            }
        }

        /// <summary>
        /// -1 means no preferred bus. Save writes the pbus field only when the value is zero or
        /// more.
        /// </summary>
        public int PrefferedBusNumber
        {
            get
            {
                return m_PrefferedBusNumber;
            }

            set
            {
                m_PrefferedBusNumber = value;
            }
        }

        public bool ModuleInUse
        {
            get
            {
                return this.m_ModuleInUse;
            }

            set
            {
                this.m_ModuleInUse = value;
            }
        }

        public FunctionTypes Function
        {
            get
            {
                return this.m_Function;
            }

            set
            {
                this.m_Function = value;
            }
        }

        public String FunctionName
        {
            get
            {
                return this.m_FunctionName;
            }

            set
            {
                this.m_FunctionName = value;
            }
        }

        public String Building
        {
            get
            {
                return this.m_Building;
            }

            set
            {
                this.m_Building = value;
            }
        }

        public String Floor
        {
            get
            {
                return this.m_Floor;
            }

            set
            {
                this.m_Floor = value;
            }
        }

        public String Room
        {
            get
            {
                return this.m_Room;
            }

            set
            {
                this.m_Room = value;
            }
        }

        public String Location
        {
            get
            {
                return this.m_Location;
            }

            set
            {
                this.m_Location = value;
            }
        }

        public String Cabinet
        {
            get
            {
                return this.m_Cabinet;
            }

            set
            {
                this.m_Cabinet = value;
            }
        }

        public String ModuleTag
        {
            get
            {
                return this.m_ModuleTag;
            }

            set
            {
                this.m_ModuleTag = value;
            }
        }

        public String ModuleSubTag
        {
            get
            {
                return this.m_ModuleSubtag;
            }

            set
            {
                this.m_ModuleSubtag = value;
            }
        }

        public String SubCabinet
        {
            get
            {
                return this.m_SubCabinet;
            }

            set
            {
                this.m_SubCabinet = value;
            }
        }

        /// <summary>
        /// ModuleId and FunctionId use -1 as "absent". Save uses those values to decide whether to
        /// write the module and function blocks.
        /// </summary>
        protected String m_TypeOfNode;
        protected String m_TypeNumber;
        protected int m_ModuleId;
        protected int m_DuplineBusNo;
        private int m_PrefferedBusNumber;
        protected bool m_ModuleInUse;
        protected FunctionTypes m_Function;
        protected int m_FunctionId;
        protected String m_FunctionName;

        protected String m_Building;
        protected String m_Floor;
        protected String m_Room;
        protected String m_Location;
        protected String m_Cabinet;
        protected String m_SubCabinet;
        protected String m_ModuleTag;
        protected String m_ModuleSubtag;

        #region Constructor
        /// <summary>
        /// Sets the sentinel values that Load and Save test: -1 for both ids and the preferred bus,
        /// 0 for the bus number, UnAssigned for the function, and null for the texts.
        /// </summary>
        public ModuleLocation()
        {
            this.m_TypeOfNode = null;
            this.m_TypeNumber = null;
            this.m_ModuleId = -1;
            this.m_DuplineBusNo = 0;
            PrefferedBusNumber = -1;
            this.m_ModuleInUse = false;
            this.m_Function = FunctionTypes.UnAssigned;
            this.m_FunctionId = -1;
            this.m_FunctionName = null;
            this.m_Building = null;
            this.m_Floor = null;
            this.m_Room = null;
            this.m_Location = null;
            this.m_Cabinet = null;
            this.m_ModuleTag = null;
            this.m_SubCabinet = null;
        }//ModuleLocation
        #endregion //Constructor

        String CrLf = "\r\n";
        String slash = "\\";
        String eq = "=";

        /// <summary>
        /// Checks tmp rather than this. The comparison ignores case through ToUpper, so
        /// "btm-t10-230" matches. A null TypeNumber returns false.
        /// </summary>
        public bool IsTouchScreen(ModuleLocation tmp)
        {
            if (tmp.TypeNumber != null)
            {
                String compstr = tmp.TypeNumber.ToUpper();

                return (compstr.StartsWith("TOUCH") || compstr.StartsWith("BTM-T10") || compstr.StartsWith("X-TOUCH"));
            }
            return false;
        }

        /// <summary>
        /// Reads keys at even indexes and values at the following odd indexes. A trailing key
        /// without a value is skipped because the loop stops before the last index. Example:
        /// ["Cabinet","A&amp;B","Room","R1"] gives Cabinet "A-B", Room "R1", CabinetFound = 1 and
        /// TypeOfNode "NodeRoom". With no TypeNumber or FunctionId, the post-loop step leaves that
        /// value unchanged.
        /// </summary>
        public ModuleLocation Load(String[] ToParse, ref int CabinetFound, ref int BuildingFound)
        {
            ModuleLocation tmpMl = new ModuleLocation();
            // Each recognised key overwrites TypeOfNode, so with no later override the last such
            // key decides the node type.
            for (int i = 0; i < ToParse.Length - 1; i += 2)
            {
                String ToCheck = ToParse[i];
                switch (ToCheck)
                {
                    case cs_Cabinet:
                        // An empty value is logged and ends the whole parse with null. Ref flags
                        // already set by earlier fields stay set.
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.TypeOfNode = "NodeCabinet";
                            tmpMl.Cabinet = ToParse[i + 1];

                            // The flag is set to 1, not counted, and is never cleared here, so the
                            // caller must reset it between lines if needed.
                            CabinetFound = 1;
                            if (!string.IsNullOrEmpty(tmpMl.Cabinet))
                            {
                                // '&' and '$' are turned into '-', so "A&B$C" becomes "A-B-C".
                                // This happens for Cabinet, Subcabinet, Building, Floor, Room and
                                // Location, while Tag and Fname are stored as given.
                                tmpMl.Cabinet = tmpMl.Cabinet.Replace("&", "-");
                                tmpMl.Cabinet = tmpMl.Cabinet.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, cs_Cabinet, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case cs_SubCabinet:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.TypeOfNode = cs_SubCabinet;
                            tmpMl.SubCabinet = ToParse[i + 1];
                            if (!string.IsNullOrEmpty(tmpMl.SubCabinet))
                            {
                                tmpMl.SubCabinet = tmpMl.SubCabinet.Replace("&", "-");
                                tmpMl.SubCabinet = tmpMl.SubCabinet.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, cs_SubCabinet, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case cs_Building:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.Building = ToParse[i + 1];

                            tmpMl.TypeOfNode = "NodeHouse";

                            BuildingFound = 1;
                            if (!string.IsNullOrEmpty(tmpMl.Building))
                            {
                                tmpMl.Building = tmpMl.Building.Replace("&", "-");
                                tmpMl.Building = tmpMl.Building.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, cs_Building, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    // Convert.ToInt32 throws on non-numeric or out-of-range text, which is logged
                    // and returns null. A negative id parses, but Save then omits the module
                    // block.
                    case cs_ModuleId:
                        try
                        {
                            tmpMl.ModuleId = Convert.ToInt32(ToParse[i + 1]);
                            tmpMl.TypeOfNode = "Module";
                        }
                        catch
                        {
                            ConfigLog.LogThis(cError, cs_ModuleId, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    // A function id is set here, but the check after the loop also forces
                    // "NodeFunction" whenever FunctionId ends up zero or more.
                    case cs_FunctionId:
                        try
                        {
                            tmpMl.FunctionId = Convert.ToInt32(ToParse[i + 1]);
                            tmpMl.TypeOfNode = "NodeFunction";
                        }
                        catch
                        {
                            ConfigLog.LogThis(cError, cs_FunctionId, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_Floor:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.Floor = ToParse[i + 1];
                            tmpMl.TypeOfNode = "NodeFloor";
                            if (!string.IsNullOrEmpty(tmpMl.Floor))
                            {
                                tmpMl.Floor = tmpMl.Floor.Replace("&", "-");
                                tmpMl.Floor = tmpMl.Floor.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, mc_Floor, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_Room:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.Room = ToParse[i + 1];
                            tmpMl.TypeOfNode = "NodeRoom";
                            if (!string.IsNullOrEmpty(tmpMl.Room))
                            {
                                tmpMl.Room = tmpMl.Room.Replace("&", "-");
                                tmpMl.Room = tmpMl.Room.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, mc_Room, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_Location:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.Location = ToParse[i + 1];
                            tmpMl.TypeOfNode = "NodeLocation";
                            if (!string.IsNullOrEmpty(tmpMl.Location))
                            {
                                tmpMl.Location = tmpMl.Location.Replace("&", "-");
                                tmpMl.Location = tmpMl.Location.Replace("$", "-");
                            }
                        }
                        else
                        {
                            ConfigLog.LogThis(cError, mc_Location, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    // The bus number does not change TypeOfNode.
                    case mc_BusNumber:
                        try
                        {
                            tmpMl.DuplineBusNo = Convert.ToInt32(ToParse[i + 1]);
                        }
                        catch
                        {
                            ConfigLog.LogThis(cError, mc_BusNumber, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_PreferedBus:
                        try
                        {
                            tmpMl.PrefferedBusNumber = Convert.ToInt32(ToParse[i + 1]);
                        }
                        catch
                        {
                            ConfigLog.LogThis(cError, cs_ModuleId, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    // The stored type number is rewritten in two cases: one exact type string is
                    // mapped to a fixed replacement, and any value starting with "Touch"
                    // (case-sensitive) is replaced by a fixed touch-panel type. Both checks look
                    // at the raw value, so the second rewrite wins if both apply.
                    case mc_TypeNo:
                        if (ToParse[i + 1] != "")
                        {
                            tmpMl.TypeNumber = ToParse[i + 1];
                            if (ToParse[i + 1] == "BH2-D500W-230")
                            {
                                tmpMl.TypeNumber = "SH2D500W230";
                            }
                            
                            if ( ToParse[i+1] .StartsWith("Touch"))
                            {
                                tmpMl.TypeNumber = "BTM-T10-230";
                            }

                        }
                        else
                        {
                            ConfigLog.LogThis(cError, mc_TypeNo, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_InUse:
                        // Only the exact text "True" sets the flag, so "true" or "1" leave it
                        // false. This matches what Save writes for a bool.
                        tmpMl.ModuleInUse = (ToParse[i + 1] == mc_True);
                        break;

                    case mc_ModuleTag:
                        // The tag is taken verbatim, including an empty value, with no character
                        // replacement.
                        tmpMl.ModuleTag = ToParse[i + 1];
                        break;

                    // The value must equal an enum member name exactly. Two names are redirected
                    // to differently named members, and any other match goes through Enum.Parse. A
                    // name with no match is logged and makes Load return null.
                    case mc_FuncType:
                        String sfc = ToParse[i + 1];
                        Boolean foundFc = false;
                        Type enumFuncType = typeof(FunctionTypes);
                        String[] FTypes = Enum.GetNames(enumFuncType);
                        for (int a = 0; a < FTypes.Length; a++)
                        {
                            String name = FTypes[a];
                            if (name == sfc)
                            {
                                if (name == "FxAnaLink_Wind")
                                {
                                    tmpMl.Function = FunctionTypes.Fx_AnaLink_Wind;
                                }
                                else if (name == "FxAnaLink_Humid")
                                {
                                    tmpMl.Function = FunctionTypes.Fx_AnaLink_Humid;
                                }
                                else
                                {
                                    tmpMl.Function = (FunctionTypes)Enum.Parse(enumFuncType, name);
                                }
                                foundFc = true;
                                break;
                            }
                        }
                        if (foundFc == false)
                        {
                            ConfigLog.LogThis(cError, mc_FuncType, ToParse[i + 1]);
                            return null;
                        }
                        break;

                    case mc_FuncName:
                        tmpMl.FunctionName = ToParse[i + 1];
                        break;
                }
            }

            // Settles the node type after all fields are read. A function id of zero or more
            // always wins. Otherwise a type number makes it "Module" when there is no cabinet or
            // subcabinet, and "CabinetModule" when there is. Example: ModuleId=5, TypeNo=X,
            // Cabinet=C1 gives "CabinetModule".
            if (tmpMl.FunctionId >= 0)
            {
                tmpMl.TypeOfNode = "NodeFunction";
            }
            else
            {
                if (tmpMl.TypeNumber != null)
                {
                    if ((tmpMl.Cabinet == null) && (tmpMl.SubCabinet == null))
                    {
                        tmpMl.TypeOfNode = "Module";
                    }
                    if ((tmpMl.Cabinet != null) || (tmpMl.SubCabinet != null))
                    {
                        tmpMl.TypeOfNode = "CabinetModule";
                    }
                }
            }

            return tmpMl;
        }//Load

        #region Config for saving
        /// <summary>
        /// Writes fields in a fixed order: function block, module block, Cabinet, Subcabinet,
        /// Building, Floor, Room, Location, Tag, and later fields, ending with CRLF. Only fields
        /// that are set (non-null, or ids zero or more) are written, so a default instance produces
        /// just the line break.
        /// </summary>
        public String Save(ModuleLocation tmp)
        {
            String retString = "";
            // The function block is written only for a real function id. The function type is
            // written by its enum name, and a null name becomes an empty value.
            if (tmp.FunctionId >= 0)
            {
                retString = retString + cs_FunctionId + eq + tmp.FunctionId;
                retString = retString + slash + mc_FuncType + eq + tmp.Function;
                retString = retString + slash + mc_FuncName + eq + tmp.FunctionName;
                retString += slash;
            }

            // The module block always ends with a backslash, so the next field is joined without
            // another separator.
            if (tmp.ModuleId >= 0)
            {
                retString = retString + cs_ModuleId + eq + tmp.ModuleId;
                retString = retString + slash + mc_BusNumber + eq + tmp.DuplineBusNo;
                retString = retString + slash + mc_TypeNo + eq + tmp.TypeNumber;
                // A bool is written as "True" or "False", and Load reads it back by comparing with
                // "True".
                retString = retString + slash + mc_InUse + eq + tmp.ModuleInUse;
                retString += slash;
            }

            // Cabinet, Subcabinet and Building get a leading backslash only when an earlier field
            // on the line does not already end in one.
            if (tmp.Cabinet != null)
            {
                retString = retString + cs_Cabinet + eq + tmp.Cabinet;
            }

            if (tmp.SubCabinet != null)
            {
                if (retString.Length > 0 && !retString.EndsWith(slash)) retString += slash;
                retString = retString + cs_SubCabinet + eq + tmp.SubCabinet;
            }

            if (tmp.Building != null)
            {
                if (retString.Length > 0 && !retString.EndsWith(slash)) retString += slash;
                retString = retString + cs_Building + eq + tmp.Building;
            }

            // Fields from here on always get a leading backslash. An instance with only Floor =
            // "1" therefore produces a line that starts with a backslash.
            if (tmp.Floor != null)
            {
                retString = retString + slash + mc_Floor + eq + tmp.Floor;
            }

            if (tmp.Room != null)
            {
                retString = retString + slash + mc_Room + eq + tmp.Room;
            }

            if (tmp.Location != null)
            {
                retString = retString + slash + mc_Location + eq + tmp.Location;
            }

            if (tmp.ModuleTag != null)
            {
                retString = retString + slash + mc_ModuleTag + eq + tmp.ModuleTag;
            }

            if (tmp.SubCabinet != null)
            {
                retString = retString + slash + cs_SubCabinet + eq + tmp.SubCabinet;
            }

            // The -1 sentinel keeps pbus out of the line unless a preferred bus was set.
            if (tmp.PrefferedBusNumber >= 0)
            {
                retString = retString + slash + mc_PreferedBus + eq + tmp.PrefferedBusNumber;
            }

            retString = retString + CrLf;

            return retString;
        }
        #endregion //Config for saving
    }
} //namespace ConfigLoader
