/*
 * Shows the project's placement data as an editable tree: ShowCurrentModules walks
 * ModuleConfig.UsedModules, creates each entry's place nodes through GetPlaceNode and GetChild,
 * and hangs a module or function node under them according to m_ShowFunctions. Each node keeps a
 * kind letter plus a name or id in Name and a ModuleLocation in Tag, which AsPlace reads back for
 * the menu, button and selection handlers. Those handlers edit ModuleConfig, FunctionConfig or
 * SignalConfig, rebuild the whole tree and reselect by Name key. Expanded state outlives rebuilds
 * in the static _treeExpandState, keyed by FullPath; a language change rereads captions and
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using ProductDataLoader;
using ZendeZo.Module_Configurator;

namespace ZendeZo
{
    /// <summary>
    /// The Edit Modules and Edit Functions screen: a tree of buildings, floors, rooms, locations and
    /// cabinets holding the placed modules (module mode) or the functions (function mode). All data
    /// lives in ModuleConfig; the tree is rebuilt from it.
    /// </summary>
    public partial class UserControl_ModulePlace : UserControl
    {
        #region Event and Delegate
        /// <summary>
        /// Raised by button_help_Click with cFunctionFormName in function mode and cThisFormName in
        /// module mode, so the receiver can show help for the screen that is open.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired = null;

        /// <summary>
        /// Carries the placement entry of the selected function; Fid.Function and Fid.FunctionId say
        /// which editor StartForm opens.
        /// </summary>
        public class ModuleInfo : EventArgs
        {
            public readonly ModuleLocation Fid;
            public ModuleInfo(ModuleLocation Fid)
            {
                this.Fid = Fid;
            }
        }
        /// <summary>
        /// Raised from RaiseSelectFunction only for nodes whose Name starts with 'X'; the
        /// argument's Fid is the node's Tag, which is the UsedModules entry itself, not a copy.
        /// </summary>
        public delegate void FxEditRequest(object sender, ModuleInfo myEventInfo);
        public event FxEditRequest SelectFunction = null;

        /// <summary>
        /// Expanded state of the place tree nodes by full path, kept while the program runs and
        /// cleared when another project is opened.
        /// </summary>
        public static Dictionary<string, bool> _treeExpandState = new Dictionary<string, bool>();
        /// <summary>
        /// Expanded state of the signal tree nodes (UserControl_SignalList) by full path.
        /// </summary>
        public static Dictionary<string, bool> _signalTableState = new Dictionary<string, bool>();
        #endregion

        #region private vars
        /// <summary>
        /// Help keys handed to helprequired; which one is sent depends only on m_ShowFunctions at
        /// the time of the click.
        /// </summary>
        private const string cThisFormName = "Mf_Modules";
        private const string cFunctionFormName = "Mf_Function";

        /// <summary>
        /// Read from StartForm's static field when this control is constructed; if it is still null
        /// then, the constructor skips the language subscription and captions stay as first read.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        /// <summary>
        /// Configuration objects obtained once through GetInstance; every add, rename and remove on
        /// this screen goes into them, and the tree is rebuilt from myModules afterwards.
        /// </summary>
        ModuleConfig myModules = ModuleConfig.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        FunctionConfig myFunctionConfig = FunctionConfig.GetInstance();
        GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
        Main_TouchConfig myMainTouchConfig = Main_TouchConfig.GetInstance();

        /// <summary>
        /// Function types a user can place; each opens its own editor from StartForm.
        /// </summary>
        private static readonly FunctionTypes[] UserFunctionTypes = {
            FunctionTypes.Fx_Light, FunctionTypes.Fx_Toggle, FunctionTypes.Fx_Monostable, FunctionTypes.Fx_Dimmer,
            FunctionTypes.Fx_ConstLight, FunctionTypes.Fx_Sequence, FunctionTypes.Fx_Rollerblind, FunctionTypes.Fx_Window,
            FunctionTypes.Fx_Alarm, FunctionTypes.Fx_Smoke, FunctionTypes.Fx_Water, FunctionTypes.Fx_MultiGate,
            FunctionTypes.Fx_ThermoStat, FunctionTypes.Fx_TempReg, FunctionTypes.Fx_AnaLink, FunctionTypes.Fx_AnaLink_Lux,
            FunctionTypes.Fx_AnaLink_Wind, FunctionTypes.Fx_AnaLink_Humid, FunctionTypes.Fx_Energy, FunctionTypes.Fx_CarHeating,
            FunctionTypes.Fx_Watch, FunctionTypes.Fx_Calendar, FunctionTypes.Fx_Timer };

        /// <summary>
        /// Current mode; ShowCurrentModules compares its argument against this flag to decide
        /// whether the bus and type combos must be refilled first.
        /// </summary>
        private bool m_ShowFunctions = false;
        /// <summary>
        /// Nodes highlighted by the last search, kept so ClearFoundObjects can reset their colour;
        /// ShowCurrentModules only empties the list because the nodes themselves are discarded.
        /// </summary>
        private List<TreeNode> m_FoundNodes = new List<TreeNode>();

        /// <summary>
        /// Translated captions filled by ReadCaptions; they stay empty strings until the
        /// constructor calls it after InitializeComponent.
        /// </summary>
        private string s_Modules = "";
        private string s_Functions = "";
        private string s_BusLoad = "";
        private string s_InternalBus = "";
        private string s_BusModule = "";
        private string s_NewName = "";
        private string s_PlaceExists = "";
        private string s_RoomExists = "";
        private string s_NotEmpty = "";
        private string s_ModuleUsed = "";
        private string s_RemoveModule = "";
        private string s_RemoveFunction = "";
        private string s_SelectPlace = "";
        private string s_RefExists = "";
        #endregion

        /// <summary>
        /// What a tree node stands for. The node's Tag is a ModuleLocation (the ModuleConfig entry of
        /// a module or function, the path of a place), as the signal grids read it through
        /// StartForm.tree; the first letter of the node's Name gives the kind.
        /// </summary>
        private class PlaceNode
        {
            public Locations Kind;
            public ModuleLocation Loc;
            public PlaceNode(Locations Kind, ModuleLocation Loc)
            {
                this.Kind = Kind;
                this.Loc = Loc;
            }
        }

        /// <summary>
        /// Turns a tree node back into its kind and entry. Example: Name "R" + "Kitchen" gives
        /// Room, "M" + "12" gives Modul and "X" + "4" gives Function; any other first letter, an
        /// empty Name or a Tag that is not a ModuleLocation gives null, which callers treat like no
        /// selection.
        /// </summary>
        private static PlaceNode AsPlace(TreeNode node)
        {
            // The empty-Name test has to come before Name[0], which would throw on an empty
            // string.
            if (node == null || !(node.Tag is ModuleLocation) || node.Name == "") return null;
            Locations kind;
            switch (node.Name[0])
            {
                case 'B': kind = Locations.Building; break;
                case 'F': kind = Locations.Floor; break;
                case 'R': kind = Locations.Room; break;
                case 'L': kind = Locations.Lokation; break;
                case 'C': kind = Locations.Cabinet; break;
                case 'S': kind = Locations.SubCabinet; break;
                case 'M': kind = Locations.Modul; break;
                case 'X': kind = Locations.Function; break;
                default: return null;
            }
            return new PlaceNode(kind, (ModuleLocation)node.Tag);
        }

        /// <summary>
        /// One entry of the type combo: a module type number or a function type.
        /// </summary>
        private class TypeItem
        {
            /// <summary>
            /// TypeNumber is set only for module-mode items and FxType only for function-mode
            /// items, so button_Add_Click reads the field that matches m_ShowFunctions.
            /// </summary>
            public string TypeNumber;
            public FunctionTypes FxType;
            public string Text;
            /// <summary>
            /// The combo box displays an item through ToString, so this returns the translated
            /// function name or the type number with its description.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public UserControl_ModulePlace()
        {
            // Must run first: ReadCaptions writes the texts of menu items, buttons and the tooltip
            // created here.
            InitializeComponent();
            if (myInf != null)
                myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(myInf_UserSetNewLanguage);
            // Lets names edited inside a function editor reach this tree without a full rebuild.
            myFunctionConfig.FunctionChanged += new FunctionConfig.changeHandler(myFunctionConfig_FunctionChanged);
            ReadCaptions();
        }

        #region Public methods

        /// <summary>
        /// Refills the bus and type lists and rebuilds the tree, in function mode when ShowFunctions
        /// is set.
        /// </summary>
        public void Init_ModulePlace(bool ShowFunctions)
        {
            // Search highlights are reset before the mode changes, since the nodes they point at
            // are about to be replaced.
            ClearFoundObjects();
            m_ShowFunctions = ShowFunctions;
            // Both combos are filled with the new mode already set, so the refill test at the
            // start of ShowCurrentModules finds nothing to do unless the type list came out empty.
            FillBusCombo();
            FillTypeCombo();
            ShowCurrentModules(ShowFunctions);
        }

        /// <summary>
        /// Rebuilds the tree from ModuleConfig: places with their modules, or with their functions
        /// when ShowFunctions is set.
        /// </summary>
        public void ShowCurrentModules(bool ShowFunctions)
        {
            // Refills when the mode differs from the last one or the type list is empty, for
            // example when the product database had no modules at the last fill.
            if (ShowFunctions != m_ShowFunctions || cbo_Type.Items.Count == 0)
            {
                m_ShowFunctions = ShowFunctions;
                FillBusCombo();
                FillTypeCombo();
            }
            m_FoundNodes.Clear();
            cbo_Bus.Visible = !m_ShowFunctions;
            L_Header.Text = m_ShowFunctions ? s_Functions : s_Modules;
            // The tree's add-item menu entry reuses the Add button caption, which ReadCaptions has
            // translated.
            m_AddItem.Text = button_Add.Text;

            // BeginUpdate and EndUpdate keep the tree from repainting for every node while it is
            // cleared and refilled.
            treeView_Places.BeginUpdate();
            treeView_Places.Nodes.Clear();
            if (myModules.UsedModules != null)
            {
                foreach (ModuleLocation ml in myModules.UsedModules)
                {
                    // An entry counts as a module when ModuleId is 0 or more and as a function
                    // when FunctionId is 0 or more; an entry with both is handled as a module.
                    bool isModule = ml.ModuleId >= 0;
                    bool isFunction = ml.FunctionId >= 0;
                    // Example in function mode: ModuleId 3 and FunctionId -1 is skipped. In module
                    // mode: ModuleId -1 and FunctionId 5 is skipped. A place entry with both ids
                    // negative passes both tests and only creates its place nodes, so empty places
                    // show in either mode.
                    if (isModule && m_ShowFunctions) continue;
                    if (isFunction && !isModule && !m_ShowFunctions) continue;

                    // Creates any missing ancestors; a null result means the entry has no
                    // building, cabinet or other place, and its node goes to the root.
                    TreeNode place = GetPlaceNode(ml);
                    TreeNodeCollection parent = place == null ? treeView_Places.Nodes : place.Nodes;
                    if (isModule)
                    {
                        TreeNode n = new TreeNode(ModuleText(ml));
                        // The Name key "M" plus the module id is what SelectNode searches for and
                        // what AsPlace reads the kind from.
                        n.Name = "M" + ml.ModuleId.ToString();
                        n.Tag = ml;
                        parent.Add(n);
                    }
                    else if (isFunction)
                    {
                        TreeNode n = new TreeNode(FunctionText(ml));
                        n.Name = "X" + ml.FunctionId.ToString();
                        n.Tag = ml;
                        parent.Add(n);
                    }
                }
            }
            // Runs after all nodes exist, because it only touches nodes that have children.
            RestoreExpandState(treeView_Places.Nodes);
            treeView_Places.EndUpdate();
            // The bus load shown always reflects the entries just drawn.
            UpdateBusConsumesData();
        }

        /// <summary>
        /// Sums the product database consumption of the placed modules per Dupline bus and shows
        /// it. Touch panels are on the network, not on a bus, and are left out.
        /// </summary>
        public void UpdateBusConsumesData()
        {
            // Adds up Consumption for each placed module whose type is found in the product
            // database, grouped by DuplineBusNo, and writes the totals into L_BusConsumption and
            // its tooltip.
            ModuleLoader products = ModuleLoader.GetInstance();
            // A negative NoBusModules counts as 0. The list gets one slot per bus: slot 0 is the
            // internal bus and slots 1 to n the bus modules, so NoBusModules 2 gives three slots.
            int buses = Math.Max(0, myGlobalConfig.NoBusModules);
            List<double> load = new List<double>();
            for (int i = 0; i <= buses; i++) load.Add(0);

            if (myModules.UsedModules != null && products.getNumberOfModules() > 0)
            {
                foreach (ModuleLocation ml in myModules.UsedModules)
                {
                    // Function and place entries, which have a negative ModuleId, and modules
                    // without a type number add nothing.
                    if (ml.ModuleId < 0 || ml.TypeNumber == null) continue;
                    ModuleBasic info = products.getModuleInfo(ml.TypeNumber);
                    if (info == null || info.ModuleHandler == "Touch") continue;
                    while (load.Count <= ml.DuplineBusNo) load.Add(0);
                    // Negative bus numbers are not counted; the while loop cannot grow the list
                    // for them because it already holds at least one slot.
                    if (ml.DuplineBusNo >= 0) load[ml.DuplineBusNo] += info.Consumption;
                }
            }

            string text = s_BusLoad;
            for (int i = 0; i < load.Count; i++)
            {
                // Invariant culture keeps the decimal point independent of the user's locale.
                // Example: loads 12.5 and 40 give "Bus load: Internal Bus: 12.5 mA, Bus Module 1:
                // 40 mA".
                text += (i == 0 ? " " : ", ") + BusName(i) + ": " + load[i].ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + " mA";
            }
            L_BusConsumption.Text = text;
            toolTip1.SetToolTip(L_BusConsumption, text);
        }

        public void ClearTextBoxSearch()
        {
            textBox_Search.Text = "";
        }

        /// <summary>
        /// Removes the marking of the nodes found by the last search.
        /// </summary>
        public void ClearFoundObjects()
        {
            // Color.Empty returns each found node to the tree's default background.
            foreach (TreeNode n in m_FoundNodes)
            {
                n.BackColor = Color.Empty;
            }
            m_FoundNodes.Clear();
        }
        #endregion

        #region Tree building
        /// <summary>
        /// Finds or creates the place nodes for the entry's building, floor, room and location, or
        /// its cabinet and subcabinet. Returns the deepest one, or null when the entry has no place.
        /// </summary>
        private TreeNode GetPlaceNode(ModuleLocation ml)
        {
            TreeNode node = null;
            ModuleLocation path = new ModuleLocation();
            // A cabinet or subcabinet wins over building, floor, room and location: such entries
            // appear only under the cabinet branch, whatever building fields they hold.
            if (ml.Cabinet != null || ml.SubCabinet != null)
            {
                if (ml.Cabinet != null)
                {
                    path.Cabinet = ml.Cabinet;
                    // Passing null as the parent makes GetChild look among the root nodes.
                    node = GetChild(node, "C", ml.Cabinet, Locations.Cabinet, path);
                }
                if (ml.SubCabinet != null)
                {
                    // A fresh copy per level is needed because GetChild stores the path object as
                    // a new node's Tag; changing the same object would give the cabinet node the
                    // subcabinet too.
                    path = CopyPath(path);
                    path.SubCabinet = ml.SubCabinet;
                    node = GetChild(node, "S", ml.SubCabinet, Locations.SubCabinet, path);
                }
                return node;
            }
            // Missing levels are skipped, not filled. Example: Building "A", Floor null, Room
            // "Kitchen" gives B A with R Kitchen directly below it.
            if (ml.Building != null)
            {
                path.Building = ml.Building;
                node = GetChild(node, "B", ml.Building, Locations.Building, path);
            }
            if (ml.Floor != null)
            {
                // Each level's node gets its own ModuleLocation holding only the fields down to
                // that level, which is what AddPlace and IsBelow later read from the selected
                // node's Tag.
                path = CopyPath(path);
                path.Floor = ml.Floor;
                node = GetChild(node, "F", ml.Floor, Locations.Floor, path);
            }
            if (ml.Room != null)
            {
                path = CopyPath(path);
                path.Room = ml.Room;
                node = GetChild(node, "R", ml.Room, Locations.Room, path);
            }
            if (ml.Location != null)
            {
                path = CopyPath(path);
                path.Location = ml.Location;
                node = GetChild(node, "L", ml.Location, Locations.Lokation, path);
            }
            return node;
        }

        /// <summary>
        /// Reuses the child whose Name equals prefix plus name, so entries sharing a place share
        /// one node and the first path stored as its Tag stays. Only the direct children of the
        /// given parent are searched.
        /// </summary>
        private TreeNode GetChild(TreeNode parent, string prefix, string name, Locations kind, ModuleLocation path)
        {
            TreeNodeCollection nodes = parent == null ? treeView_Places.Nodes : parent.Nodes;
            string key = prefix + name;
            foreach (TreeNode n in nodes)
            {
                if (n.Name == key) return n;
            }
            // The prefix goes into Name only; the visible text is the bare place name.
            TreeNode child = new TreeNode(name);
            child.Name = key;
            child.Tag = path;
            // Place nodes are drawn bold; module and function nodes keep the tree's default font.
            child.NodeFont = new Font(treeView_Places.Font, FontStyle.Bold);
            nodes.Add(child);
            return child;
        }

        /// <summary>
        /// Copies only the six place fields; ids, type number, tag, function and bus are left at
        /// the defaults of a new ModuleLocation, so the copy can start a new entry at that place.
        /// </summary>
        private static ModuleLocation CopyPath(ModuleLocation from)
        {
            ModuleLocation to = new ModuleLocation();
            to.Building = from.Building;
            to.Floor = from.Floor;
            to.Room = from.Room;
            to.Location = from.Location;
            to.Cabinet = from.Cabinet;
            to.SubCabinet = from.SubCabinet;
            return to;
        }

        /// <summary>
        /// Example: tag "K1", type "T100" on bus 0 gives "K1 T100 [Internal Bus]". A module whose
        /// product handler is "Touch" shows its function name in brackets instead of a bus.
        /// </summary>
        private string ModuleText(ModuleLocation ml)
        {
            string text = ml.TypeNumber;
            if (!string.IsNullOrEmpty(ml.ModuleTag)) text = ml.ModuleTag + " " + text;
            // The lookup runs only when the product database holds modules; with none loaded every
            // module is labelled with its bus.
            ModuleBasic info = ModuleLoader.GetInstance().getNumberOfModules() > 0 ? ModuleLoader.GetInstance().getModuleInfo(ml.TypeNumber) : null;
            if (info != null && info.ModuleHandler == "Touch")
            {
                if (!string.IsNullOrEmpty(ml.FunctionName)) text += " (" + ml.FunctionName + ")";
                return text;
            }
            return text + " [" + BusName(ml.DuplineBusNo) + "]";
        }

        private string FunctionText(ModuleLocation ml)
        {
            // The function type's enum name is the language key and also the fallback text, so
            // untranslated types show that name.
            return ml.FunctionName + " [" + LanguageHolder.GetText(ml.Function.ToString(), ml.Function.ToString()) + "]";
        }

        /// <summary>
        /// Bus numbers 0 and below all read as the internal bus; 2 gives "Bus Module 2".
        /// </summary>
        private string BusName(int bus)
        {
            if (bus <= 0) return s_InternalBus;
            return s_BusModule + " " + bus.ToString();
        }

        /// <summary>
        /// Nodes without a saved state are expanded, so new places open by default. The key is
        /// FullPath, built from node texts, so a renamed place starts with no saved state.
        /// </summary>
        private void RestoreExpandState(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Nodes.Count == 0) continue;
                bool expanded;
                if (!_treeExpandState.TryGetValue(n.FullPath, out expanded)) expanded = true;
                if (expanded) n.Expand();
                else n.Collapse();
                RestoreExpandState(n.Nodes);
            }
        }

        private void FillBusCombo()
        {
            // The previous selection is kept when it still fits. Example: index 3 selected and
            // NoBusModules lowered to 1 leaves three items, so index 0 is chosen.
            int keep = cbo_Bus.SelectedIndex;
            cbo_Bus.Items.Clear();
            // Items are added in bus order 0..n, so an item's index equals its bus number, which
            // button_Add_Click relies on.
            for (int i = 0; i <= Math.Max(0, myGlobalConfig.NoBusModules); i++)
            {
                cbo_Bus.Items.Add(BusName(i));
            }
            cbo_Bus.SelectedIndex = (keep >= 0 && keep < cbo_Bus.Items.Count) ? keep : 0;
        }

        /// <summary>
        /// Module mode lists every type of the product database sorted by type number; function
        /// mode lists the function types.
        /// </summary>
        private void FillTypeCombo()
        {
            cbo_Type.Items.Clear();
            if (m_ShowFunctions)
            {
                foreach (FunctionTypes ft in UserFunctionTypes)
                {
                    TypeItem ti = new TypeItem();
                    ti.FxType = ft;
                    ti.Text = LanguageHolder.GetText(ft.ToString(), ft.ToString());
                    cbo_Type.Items.Add(ti);
                }
            }
            else
            {
                ModuleLoader products = ModuleLoader.GetInstance();
                if (products.getNumberOfModules() > 0)
                {
                    List<string> types = products.GetModulesByProductGroup(0);
                    // Ordinal ignore-case order makes the list independent of the user's culture.
                    types.Sort(StringComparer.OrdinalIgnoreCase);
                    foreach (string typeNo in types)
                    {
                        ModuleBasic info = products.getModuleInfo(typeNo);
                        TypeItem ti = new TypeItem();
                        ti.TypeNumber = typeNo;
                        ti.Text = typeNo;
                        if (info != null && !string.IsNullOrEmpty(info.Description)) ti.Text += " - " + info.Description;
                        cbo_Type.Items.Add(ti);
                    }
                }
            }
            // The first item is preselected so Add works without first opening the combo.
            if (cbo_Type.Items.Count > 0) cbo_Type.SelectedIndex = 0;
        }

        private PlaceNode SelectedPlaceNode()
        {
            if (treeView_Places.SelectedNode == null) return null;
            return AsPlace(treeView_Places.SelectedNode);
        }

        /// <summary>
        /// Find searches the whole tree by Name. Place keys are kind letter plus name only, so with
        /// a room "Kitchen" in two buildings the first "R" + "Kitchen" in tree order is selected.
        /// </summary>
        private void SelectNode(string key)
        {
            TreeNode[] found = treeView_Places.Nodes.Find(key, true);
            if (found.Length > 0)
            {
                treeView_Places.SelectedNode = found[0];
                found[0].EnsureVisible();
            }
        }
        #endregion

        #region Places
        /// <summary>
        /// Asks for a place name with PopUp_EnterModuleSignal; null on cancel.
        /// </summary>
        private string AskName(Locations kind, string title, string oldName, ModuleLocation location)
        {
            // Rooms get the room-exists message, every other kind the general one; the popup
            // receives the full caption set together with the place it is asked for.
            string exists = kind == Locations.Room ? s_RoomExists : s_PlaceExists;
            string[] captions = { title, s_NewName, exists, s_RoomExists };
            PopUp_EnterModuleSignal pu = new PopUp_EnterModuleSignal(kind, captions, oldName, location);
            pu.ShowDialog(this);
            // An empty name is treated like a cancel, so callers only test for null.
            if (pu.Cancled || pu.PlaceName == "") return null;
            return pu.PlaceName;
        }

        /// <summary>
        /// Adds a place entry below the selected node (or at the top for buildings and cabinets).
        /// </summary>
        private void AddPlace(Locations kind, string title)
        {
            // Buildings and cabinets always start from an empty location; floors, rooms and
            // locations copy the place fields of the selected node. Example: room Kitchen selected
            // in building A floor 1, adding location Sink gives Building A, Floor 1, Room Kitchen,
            // Location Sink.
            PlaceNode sel = SelectedPlaceNode();
            ModuleLocation loc = (sel != null && kind != Locations.Building && kind != Locations.Cabinet) ? CopyPath(sel.Loc) : new ModuleLocation();
            string name = AskName(kind, title, "", loc);
            if (name == null) return;
            switch (kind)
            {
                case Locations.Building: loc.Building = name; loc.TypeOfNode = "NodeHouse"; break;
                // Adding any floor switches the project to multi-floor.
                case Locations.Floor: loc.Floor = name; loc.TypeOfNode = "NodeFloor"; myModules.IsMultiFloors = true; break;
                case Locations.Room: loc.Room = name; loc.TypeOfNode = "NodeRoom"; break;
                case Locations.Lokation: loc.Location = name; loc.TypeOfNode = "NodeLocation"; break;
                case Locations.Cabinet: loc.Cabinet = name; loc.TypeOfNode = "NodeCabinet"; break;
            }
            myModules.Add_Place_ToConfig(loc);
            // The key is rebuilt from the kind letter and new name so the node can be found again
            // after the rebuild.
            string key = (kind == Locations.Building ? "B" : kind == Locations.Floor ? "F" : kind == Locations.Room ? "R" : kind == Locations.Lokation ? "L" : "C") + name;
            ShowCurrentModules(m_ShowFunctions);
            SelectNode(key);
        }

        /// <summary>
        /// Each menu handler passes its own translated caption as the dialog title.
        /// </summary>
        private void m_AddBuilding_Click(object sender, EventArgs e)
        {
            AddPlace(Locations.Building, m_AddBuilding.Text);
        }

        private void m_AddFloor_Click(object sender, EventArgs e)
        {
            AddPlace(Locations.Floor, m_AddFloor.Text);
        }

        private void m_AddRoom_Click(object sender, EventArgs e)
        {
            AddPlace(Locations.Room, m_AddRoom.Text);
        }

        private void m_AddLocation_Click(object sender, EventArgs e)
        {
            AddPlace(Locations.Lokation, m_AddLocation.Text);
        }

        private void m_AddCabinet_Click(object sender, EventArgs e)
        {
            AddPlace(Locations.Cabinet, m_AddCabinet.Text);
        }

        /// <summary>
        /// True when a module or function is placed at or below the given place.
        /// </summary>
        private bool PlaceHoldsItems(TreeNode node)
        {
            // Looks first at the nodes drawn below this place, then at all entries in the data, so
            // a place whose only items belong to the other mode still counts as occupied.
            foreach (TreeNode n in node.Nodes)
            {
                PlaceNode pn = AsPlace(n);
                if (pn != null && (pn.Kind == Locations.Modul || pn.Kind == Locations.Function)) return true;
                if (PlaceHoldsItems(n)) return true;
            }
            PlaceNode me = AsPlace(node);
            // Modules and functions of the other mode are not in the tree, so ask the data as well.
            foreach (ModuleLocation ml in myModules.UsedModules)
            {
                // Place entries have both ids negative and are ignored, so empty sub-places do not
                // keep a place from being removed.
                if ((ml.ModuleId >= 0 || ml.FunctionId >= 0) && IsBelow(ml, me)) return true;
            }
            return false;
        }

        /// <summary>
        /// String equality here compares values, and two nulls are equal. Example: a room node with
        /// Building A, Floor null, Room Kitchen matches an entry at Building A, Floor null, Room
        /// Kitchen, Location Sink. Module and function kinds fall through to false.
        /// </summary>
        private static bool IsBelow(ModuleLocation ml, PlaceNode place)
        {
            ModuleLocation p = place.Loc;
            switch (place.Kind)
            {
                // Cabinet and subcabinet tests compare only their own name, since GetPlaceNode
                // draws them without a building.
                case Locations.Cabinet: return ml.Cabinet == p.Cabinet;
                case Locations.SubCabinet: return ml.SubCabinet == p.SubCabinet;
                case Locations.Building: return ml.Building == p.Building && ml.Cabinet == null && ml.SubCabinet == null;
                case Locations.Floor: return ml.Building == p.Building && ml.Floor == p.Floor;
                case Locations.Room: return ml.Building == p.Building && ml.Floor == p.Floor && ml.Room == p.Room;
                case Locations.Lokation: return ml.Building == p.Building && ml.Floor == p.Floor && ml.Room == p.Room && ml.Location == p.Location;
            }
            return false;
        }
        #endregion

        #region Modules and functions
        /// <summary>
        /// Places the type chosen in the combo in the selected place: a module on the chosen bus,
        /// or (function mode) a new named function.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            PlaceNode sel = SelectedPlaceNode();
            TypeItem ti = cbo_Type.SelectedItem as TypeItem;
            // Nothing happens when the type combo is empty.
            if (ti == null) return;
            // Without a selection, or with a module or function at the root that has no parent
            // place, the user is told to pick a place first.
            if (sel == null || sel.Kind == Locations.Modul || sel.Kind == Locations.Function)
            {
                // A module or function node stands for its own place.
                if (sel != null && treeView_Places.SelectedNode.Parent != null)
                    sel = AsPlace(treeView_Places.SelectedNode.Parent);
                else
                {
                    MessageBox.Show(s_SelectPlace, button_Add.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // A copy, so the new entry shares no object with the selected node's Tag.
            ModuleLocation loc = CopyPath(sel.Loc);
            if (m_ShowFunctions)
            {
                // The suggested function name is the type's display text.
                string name = AskName(Locations.Function, ti.Text, ti.Text, loc);
                if (name == null) return;
                loc.Function = ti.FxType;
                loc.FunctionName = name;
                loc.TypeOfNode = "NodeFunction";
                // The placement entry is created first because its returned id is the one under
                // which the function's configuration is made and its node is selected.
                int fxId = myModules.Add_FxType(loc);
                myFunctionConfig.CreateNewConfig(ti.FxType, fxId, name);
                ShowCurrentModules(true);
                SelectNode("X" + fxId.ToString());
            }
            else
            {
                // Entries inside a cabinet or subcabinet are marked as cabinet modules, all others
                // as plain modules.
                loc.TypeOfNode = (loc.Cabinet != null || loc.SubCabinet != null) ? "CabinetModule" : "Module";
                // The combo index is the bus number; with nothing selected the module goes on the
                // internal bus 0.
                loc.DuplineBusNo = cbo_Bus.SelectedIndex < 0 ? 0 : cbo_Bus.SelectedIndex;
                int moduleId = myModules.Add_Module(loc, ti.TypeNumber);
                ShowCurrentModules(false);
                SelectNode("M" + moduleId.ToString());
            }
        }

        private void m_Rename_Click(object sender, EventArgs e)
        {
            PlaceNode sel = SelectedPlaceNode();
            if (sel == null) return;
            // For module and function nodes the Tag is the UsedModules entry itself, so setting
            // its fields changes the configuration directly; for place nodes it is only a built
            // path and Rename_Place has to update the entries.
            ModuleLocation ml = sel.Loc;
            switch (sel.Kind)
            {
                case Locations.Modul:
                    {
                        // Modules are named by their reference tag.
                        string tag = AskName(Locations.Nothing, m_Rename.Text, ml.ModuleTag == null ? "" : ml.ModuleTag, ml);
                        // An unchanged tag or a cancel leaves everything as it is; a tag that
                        // Check_RefNumber rejects is refused with a message.
                        if (tag == null || tag == ml.ModuleTag) return;
                        if (!myModules.Check_RefNumber(tag))
                        {
                            MessageBox.Show(s_RefExists, m_Rename.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        ml.ModuleTag = tag;
                        // Listeners on ModuleConfig learn the module's place entry changed.
                        myModules.RaiseEvent(ModuleConfig.EventReason.Place_Changed, ml.ModuleId);
                        ShowCurrentModules(m_ShowFunctions);
                        SelectNode("M" + ml.ModuleId.ToString());
                    }
                    break;
                case Locations.Function:
                    {
                        string name = AskName(Locations.Function, m_Rename.Text, ml.FunctionName, ml);
                        if (name == null || name == ml.FunctionName) return;
                        // The name is written both to the placement entry and to the function's
                        // data before listeners are told.
                        ml.FunctionName = name;
                        FunctionData fd = myFunctionConfig.GetFunctionData(ml.FunctionId);
                        if (fd != null) fd.FunctionName = name;
                        myFunctionConfig.RaiseEventFxNameChanged(ml.FunctionId);
                        ShowCurrentModules(m_ShowFunctions);
                        SelectNode("X" + ml.FunctionId.ToString());
                    }
                    break;
                default:
                    {
                        string oldName = treeView_Places.SelectedNode.Text;
                        string name = AskName(sel.Kind, m_Rename.Text, oldName, ml);
                        if (name == null || name == oldName) return;
                        // The new key keeps the old node's kind letter, so after the rebuild the
                        // renamed place can be selected again.
                        string key = treeView_Places.SelectedNode.Name.Substring(0, 1) + name;
                        myModules.Rename_Place(ml, name, sel.Kind);
                        ShowCurrentModules(m_ShowFunctions);
                        SelectNode(key);
                    }
                    break;
            }
        }

        /// <summary>
        /// A function renamed in its editor is renamed in its place entry and node, as Rename does.
        /// </summary>
        private void myFunctionConfig_FunctionChanged(object sender, FunctionConfig.FxInfo e)
        {
            // Only name changes matter here; other function changes do not alter the tree.
            if (e.IrqReason != FunctionConfig.FxChange.Function_NameChanged) return;
            ModuleLocation ml = myModules.Get_FunctionPlace(e.Sid);
            if (ml == null) return;
            ml.FunctionName = myFunctionConfig.GetFunctionData(e.Sid).FunctionName;
            // The node text is updated in place without a rebuild, so selection and expanded state
            // stay as they are.
            foreach (TreeNode n in treeView_Places.Nodes.Find("X" + e.Sid.ToString(), true)) n.Text = FunctionText(ml);
        }

        private void m_Remove_Click(object sender, EventArgs e)
        {
            PlaceNode sel = SelectedPlaceNode();
            if (sel == null) return;
            switch (sel.Kind)
            {
                case Locations.Modul:
                    RemoveModule(sel.Loc);
                    break;
                case Locations.Function:
                    // Function removal asks for confirmation with the function's name and then
                    // drops both its configuration and its placement entry.
                    if (MessageBox.Show(s_RemoveFunction + " " + sel.Loc.FunctionName + "?", m_Remove.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    myFunctionConfig.RemoveFxId(sel.Loc.FunctionId);
                    myModules.Remove_FxType(sel.Loc.FunctionId);
                    break;
                default:
                    if (PlaceHoldsItems(treeView_Places.SelectedNode))
                    {
                        MessageBox.Show(s_NotEmpty, m_Remove.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Remove_Place takes one matching entry per call.
                    while (myModules.Remove_Place(sel.Loc, sel.Kind) >= 0) { }
                    break;
            }
            // Runs for every kind, including a module that was kept, so the tree matches the data
            // after any attempt.
            ShowCurrentModules(m_ShowFunctions);
        }

        /// <summary>
        /// Removes a module with its named signals. Signals used by a function keep the module.
        /// </summary>
        private void RemoveModule(ModuleLocation ml)
        {
            // Confirmation is asked only when the module has named signals; a module without them
            // is removed without asking.
            if (mySignals.CheckModuleIdUsed(ml.ModuleId))
            {
                if (MessageBox.Show(s_RemoveModule, m_Remove.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            }
            bool keep = false;
            foreach (DuplineSignal ds in mySignals.Get_ModuleSignals(ml.ModuleId))
            {
                // A signal whose removal is refused marks the module as kept; Remove_Module runs
                // only when no refusal was seen.
                if (!mySignals.Remove_DuplineSignal(ds.FxDup.Fx_ID)) keep = true;
            }
            if (keep)
            {
                MessageBox.Show(s_ModuleUsed, m_Remove.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            myModules.Remove_Module(ml.ModuleId, true);
        }

        /// <summary>
        /// Copies another touch panel's screens into the selected touch panel.
        /// </summary>
        private void m_CopyTouch_Click(object sender, EventArgs e)
        {
            PlaceNode sel = SelectedPlaceNode();
            // Only module nodes whose module id maps to a touch panel name can be a copy target.
            if (sel == null || sel.Kind != Locations.Modul) return;
            string panel = myMainTouchConfig.GetTouchPanelName(sel.Loc.ModuleId);
            if (panel == "") return;
            CopyTouchEntry copy = new CopyTouchEntry(myGlobalConfig.TouchNameOnProject, panel);
            copy.StartPosition = FormStartPosition.CenterParent;
            copy.ShowDialog(this);
        }
        #endregion

        #region Control events
        private void contextMenuStrip_Places_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu acts on the node under the pointer (Mono opens it before NodeMouseClick selects it).
            TreeNode at = treeView_Places.GetNodeAt(treeView_Places.PointToClient(Control.MousePosition));
            if (at != null) treeView_Places.SelectedNode = at;
            PlaceNode sel = SelectedPlaceNode();
            Locations kind = sel == null ? Locations.Nothing : sel.Kind;
            // Example for a floor node: Add building, Add cabinet, Add room, the add-item entry,
            // Rename and Remove show; Add floor and Add location stay hidden.
            m_AddBuilding.Visible = m_AddCabinet.Visible = true;
            m_AddFloor.Visible = kind == Locations.Building;
            m_AddRoom.Visible = kind == Locations.Building || kind == Locations.Floor;
            m_AddLocation.Visible = kind == Locations.Room;
            m_AddItem.Visible = kind != Locations.Nothing && kind != Locations.Modul && kind != Locations.Function;
            m_Rename.Visible = m_Remove.Visible = kind != Locations.Nothing;
            // kind is Modul only when sel is not null, so sel.Loc is safe here; copying needs more
            // than one touch panel in the project and a panel name for this module.
            bool touch = kind == Locations.Modul && sel.Loc.IsTouchScreen(sel.Loc) && myGlobalConfig.TouchNameOnProject.Count > 1
                         && myMainTouchConfig.GetTouchPanelName(sel.Loc.ModuleId) != "";
            m_CopyTouch.Visible = toolStripSeparator2.Visible = touch;
        }

        private void treeView_Places_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click moves the selection to the clicked node so the context menu acts
                // on it.
                treeView_Places.SelectedNode = e.Node;
            }
            else if (e.Node == treeView_Places.SelectedNode)
            {
                // A click on the already selected function opens its editor again.
                RaiseSelectFunction(e.Node);
            }
        }

        private void treeView_Places_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The function editors' signal lists open on the floor and room picked here.
            PlaceNode pn = AsPlace(e.Node);
            // Nodes that AsPlace cannot read leave the previously picked floor and room unchanged;
            // a building node sets both to null.
            if (pn != null)
            {
                StartForm.selectedFloor = pn.Loc.Floor;
                StartForm.selectedRoom = pn.Loc.Room;
            }
            RaiseSelectFunction(e.Node);
        }

        private void RaiseSelectFunction(TreeNode node)
        {
            PlaceNode pn = AsPlace(node);
            if (pn != null && pn.Kind == Locations.Function && SelectFunction != null)
            {
                SelectFunction(this, new ModuleInfo(pn.Loc));
            }
        }

        private void treeView_Places_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            // Records the state the node has after the change, under its current text path, for
            // RestoreExpandState to apply after the next rebuild.
            _treeExpandState[e.Node.FullPath] = e.Node.IsExpanded;
        }

        /// <summary>
        /// Return marks every node whose text contains the search text and selects the first.
        /// </summary>
        private void textBox_Search_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys are left for the text box; Return with only spaces clears old highlights
            // and stops without marking the key handled.
            if (e.KeyCode != Keys.Return) return;
            ClearFoundObjects();
            // Search text and node texts are both upper-cased, so the match ignores case.
            string find = textBox_Search.Text.Trim().ToUpper();
            if (find == "") return;
            FindNodes(treeView_Places.Nodes, find);
            if (m_FoundNodes.Count > 0)
            {
                treeView_Places.SelectedNode = m_FoundNodes[0];
                m_FoundNodes[0].EnsureVisible();
            }
            e.Handled = true;
        }

        private void FindNodes(TreeNodeCollection nodes, string find)
        {
            foreach (TreeNode n in nodes)
            {
                // Every matching node is highlighted and its parent expanded so it can be seen;
                // the search goes on into its children, and the first match in tree order is the
                // one selected.
                if (n.Text.ToUpper().Contains(find))
                {
                    n.BackColor = Color.Yellow;
                    m_FoundNodes.Add(n);
                    if (n.Parent != null) n.Parent.Expand();
                }
                FindNodes(n.Nodes, find);
            }
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(m_ShowFunctions ? cFunctionFormName : cThisFormName);
        }

        /// <summary>
        /// Captions are reread before the type list and tree are rebuilt, so the new translations
        /// are used for function type names, bus names and the header.
        /// </summary>
        void myInf_UserSetNewLanguage(object sender, ProgramUserSettings.LanguageChanged e)
        {
            ReadCaptions();
            FillTypeCombo();
            ShowCurrentModules(m_ShowFunctions);
        }
        #endregion

        private void ReadCaptions()
        {
            // Each text is looked up by key with the English text as fallback when the language
            // file lacks it.
            s_Modules = LanguageHolder.GetText("btn_EditModuleSetup", "Modules");
            s_Functions = LanguageHolder.GetText("btn_Edit_Functions", "Functions");
            s_BusLoad = LanguageHolder.GetText("s_BusConsumption", "Bus load:");
            s_InternalBus = LanguageHolder.GetText("s_InternalBus", "Internal Bus");
            s_BusModule = LanguageHolder.GetText("s_BusModule", "Bus Module");
            s_NewName = LanguageHolder.GetText("s_EnterName", "Enter name");
            s_PlaceExists = LanguageHolder.GetText("s_PlaceExists", "The name is already used");
            s_RoomExists = LanguageHolder.GetText("s_RoomExists", "The room already exists");
            s_NotEmpty = LanguageHolder.GetText("s_PlaceNotEmpty", "Remove the modules and functions of this place first");
            s_ModuleUsed = LanguageHolder.GetText("s_ModuleUsed", "The module has signals used by functions and is kept");
            s_RemoveModule = LanguageHolder.GetText("s_RemoveModuleSignals", "The module has named signals. Remove the module and its signals?");
            s_RemoveFunction = LanguageHolder.GetText("s_RemoveFunction", "Remove function");
            s_SelectPlace = LanguageHolder.GetText("s_SelectPlace", "Select a room, location or cabinet first");
            s_RefExists = LanguageHolder.GetText("s_RefExists", "The reference is already used");

            m_AddBuilding.Text = LanguageHolder.GetText("m_AddBuilding", "Add building");
            m_AddFloor.Text = LanguageHolder.GetText("m_AddFloor", "Add floor");
            m_AddRoom.Text = LanguageHolder.GetText("m_AddRoom", "Add room");
            m_AddLocation.Text = LanguageHolder.GetText("m_AddLocation", "Add location");
            m_AddCabinet.Text = LanguageHolder.GetText("m_AddCabinet", "Add cabinet");
            m_Rename.Text = LanguageHolder.GetText("m_Rename", "Rename");
            m_Remove.Text = LanguageHolder.GetText("m_Remove", "Remove");
            m_CopyTouch.Text = LanguageHolder.GetText("lbl_SelectCopytouch", "Copy touch screen setup");
            button_Add.Text = LanguageHolder.GetText("s_Add", "Add");
            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(textBox_Search, LanguageHolder.GetText("s_Search", "Search"));
            // The header follows the current mode; during construction m_ShowFunctions is still
            // false, so it starts as the modules caption.
            L_Header.Text = m_ShowFunctions ? s_Functions : s_Modules;
        }
    }
}
