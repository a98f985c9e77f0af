namespace ZendeZo.UserControls.Base
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data;
    using System.Collections;

    using Common;

    using ConfigLoader;
    using LanguageDataLoader;
    partial class UC_FxSequenceAddDataGrid : UserControl
    {

        #region FxSignalUtility Column

        /// <summary>
        /// Indexes into dtgSignals.Columns by position, so the order must match the order the
        /// designer passes to Columns.AddRange: SIGNALNAME is 1, ID is 8, ACTIONASSTRING is 15,
        /// DELAYASSTRING is 16. If a column is added or moved in the designer, these values must
        /// move with it, or setLanguageCaptions labels the wrong headers.
        /// </summary>
        enum COLUMN
        {
            ISSELECTED = 0,
            SIGNALNAME,
            INVERTED,
            FLOOR,
            ROOM,
            ISFUNCTION,
            FUNCTIONUSAGE,
            FUNCTIONID,
            ID,
            CABINET,
            DELAY,
            ACTION,
            INDEX,
            SIGNALORIGIN,
            SIGNALART,
            ACTIONASSTRING,
            DELAYASSTRING
        }
        #endregion

        ZendeZo.Helpers.FxSignalsFinder _fxSignalUtils = ZendeZo.Helpers.FxSignalsFinder.GetInstance();
        /// <summary>
        /// The nested singleton is shared by every instance of this control, so filter choices
        /// stored by one instance are seen by the next.
        /// </summary>
        private UserFilterValue uv = UserFilterValue.GetInstance();
        private ModuleConfig _moduleConfig = ModuleConfig.GetInstance();
        private FunctionConfig _functionConfig = FunctionConfig.GetInstance();
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        /// <summary>
        /// Read once while the control is built; the constructor subscribes to its language event,
        /// so StartForm.myProgramUserSettings must be set before any instance is created.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private SignalConfig mySignals = SignalConfig.GetInstance();

        /// <summary>
        /// Fallbacks for ShowFxSignals when a module has no floor or room; as empty strings they
        /// leave those values empty, which sends the row through the tree lookup.
        /// </summary>
        private string _stdFloor = "";
        private string _stdCabinet = "";
        private string _stdRoom = "";
        /// <summary>
        /// Highest and lowest row keys handed out by ShowFxSequence; keys start at 0 there, so
        /// _minSequenceId keeps its initial 0, and _maxSequenceId reaches 4 after five rows.
        /// </summary>
        private int _maxSequenceId = -1;
        private int previusIndex = -1;
        /// <summary>
        /// ID of the row most recently read from the current grid row; each handler reloads it
        /// before use.
        /// </summary>
        private int _id = -1;
        /// <summary>
        /// Starts true, so CurrentCellChanged ignores cell changes until ShowExtesionData has run
        /// to its end and cleared it. CurrentCellChanged, the action combo handler and
        /// UpdateDelayDataTime all set it again.
        /// </summary>
        private bool _isLoadingFromDataSet = true;
        FunctionConfig myFunctionConfig = FunctionConfig.GetInstance();

        /// <summary>
        /// Mirrors the Apply to all checkbox; when true, action and delay edits on a light or
        /// toggle row are copied to every light and toggle row in the table.
        /// </summary>
        private bool ApplyParametersForAllfunctions;
        /// <summary>
        /// Maps a row's ID, which equals its Index here, to the SequenceSignal it was built from;
        /// ShowFxSequence fills it and CurrentCellChanged reads it.
        /// </summary>
        private Dictionary<int, SequenceSignal> _dicSequences;
        /// <summary>
        /// Keyed by floor name, each value holding the room names on that floor; the empty key
        /// gathers rooms when there is no floor level. The sorted keys give the floor combo its
        /// order.
        /// </summary>
        private SortedDictionary<string, List<string>> _dicFloors;
        /// <summary>
        /// Cabinet names as keys; the lists stay empty and only the keys feed cmbCabinet.
        /// </summary>
        private SortedDictionary<string, List<string>> _dicCabinet;
        /// <summary>
        /// Written per row by the row builders, so it holds the answer for the last row built.
        /// </summary>
        private bool SignalInUse;
        /// <summary>
        /// While true FilterDataGridView returns at once; LoadSettings sets it so that setting
        /// several filter controls ends in one filter pass rather than one per control.
        /// </summary>
        private bool _disableRefresh;
        /// <summary>
        /// Room combo index taken by FilterDataGridView, reapplied after a room list rebuild when
        /// saveOldSectedRoom is set.
        /// </summary>
        private int RoomSelectedIndexAfterFSSignal;
        /// <summary>
        /// Set by a radio button change and consumed by the next FilterDataGridView pass that
        /// rebuilds the room list.
        /// </summary>
        private bool saveOldSectedRoom;
        /// <summary>
        /// Captions passed to ShowFxSequence; SetCboActions reads entries 19 to 35, so the array
        /// needs at least 36 entries.
        /// </summary>
        private string[] cap;
        private IList<Fx_Signal> signal;
        private IList<SequenceSignal> sequenceSignal;
        private Common.CustomDispatcher _cDisp;
        /// <summary>
        /// The data set reached through the grid binding. It is the same object as the designer's
        /// dsFxSignalsToShow field while the binding source still leads to that set, which is why
        /// handlers use either name for the same rows.
        /// </summary>
        private dsFxSignalsToShow _dsSequences;
        private EditSignalsHelper _currentEditHelper;
        private int _minSequenceId;
        /// <summary>
        /// Set by CurrentCellChanged when a new row becomes current; with it set,
        /// comboBoxOptions_SelectedValueChanged stores the combo's choice into the row.
        /// </summary>
        private bool isChangedRowAction;
        /// <summary>
        /// Set by CurrentCellChanged; with it set, UpdateDelayDataTime copies the row's delay into
        /// the spinners instead of writing the spinners into the row, then clears it.
        /// </summary>
        private bool isChangedRowDelay;
        private bool _isOnLoadData;

        public UC_FxSequenceAddDataGrid()
        {
            // Several rows may be checked by default; dtgSignals_CellContentClick and the selected
            // counter restrict selection only when this is false.
            this.AllowMultipleSelection = true;

            // Must run before setLanguageCaptions, which writes into the controls it creates.
            InitializeComponent();

            _dicSequences = new Dictionary<int, SequenceSignal>();
            _dicFloors = new SortedDictionary<string, List<string>>();
            _dicCabinet = new SortedDictionary<string, List<string>>();
            ApplyParametersForAllfunctions = false;
            // Captions are read again on each language change for as long as the settings object
            // holds this subscription.
            myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);

            setLanguageCaptions();


            // The field is null in a new instance, so each control subscribes once;
            // OnCustomMessageDispatched takes no action on the messages.
            if (_cDisp == null)
            {
                _cDisp = Common.CustomDispatcher.GetInstance();
                _cDisp.CustomMessageBroadcasted += new EventHandler<Common.CustomDispatchedMessage>(OnCustomMessageDispatched);
            }
        }

        /// <summary>
        /// Runs at construction and on each language change, with a fallback text for every key;
        /// rbIsolate and grpFunctions use the same key and so show the same word.
        /// </summary>
        private void setLanguageCaptions()
        {
            lblFloors.Text = LanguageHolder.GetText("datagrid_Floors", "Floors");
            lblRooms.Text = LanguageHolder.GetText("datagrid_Rooms", "Rooms");
            lblNome.Text = LanguageHolder.GetText("datagrid_FindInName", "Find in name");
            grpFunctions.Text = LanguageHolder.GetText("mEdit_Functions", "Functions");
            rbInclude.Text = LanguageHolder.GetText("mEdit_Include", "Functions and Signals");
            rbExclude.Text = LanguageHolder.GetText("mEdit_Signals", "Signals");
            rbIsolate.Text = LanguageHolder.GetText("mEdit_Functions", "Functions");
            chkShowSelected.Text = LanguageHolder.GetText("mEdit_ShowSelected", "Show only selected Items");
            dtgSignals.Columns[(int)COLUMN.ISSELECTED].HeaderText = LanguageHolder.GetText("dataSelected", "Selected");
            dtgSignals.Columns[(int)COLUMN.FLOOR].HeaderText = LanguageHolder.GetText("dataFloor", "Floor");
            dtgSignals.Columns[(int)COLUMN.ROOM].HeaderText = LanguageHolder.GetText("dataRoom", "Room");
            dtgSignals.Columns[(int)COLUMN.INVERTED].HeaderText = LanguageHolder.GetText("dataInverted", "Inverted");
            dtgSignals.Columns[(int)COLUMN.SIGNALNAME].HeaderText = LanguageHolder.GetText("Label_name", "Name");
            dtgSignals.Columns[(int)COLUMN.CABINET].HeaderText = LanguageHolder.GetText("s_Cabinet", "Cabinet");
            dtgSignals.Columns[(int)COLUMN.ACTIONASSTRING].HeaderText = LanguageHolder.GetText("s_ActionForSequence", "Action");
            dtgSignals.Columns[(int)COLUMN.DELAYASSTRING].HeaderText = LanguageHolder.GetText("s_Delay", " Pause to Next");
            toolTip1.SetToolTip(this.btnCancelText, LanguageHolder.GetText("s_Cancel", "Cancel"));
            groupBox1.Text = LanguageHolder.GetText("g_b_Filters", "Filters");
            lblCabinet.Text = LanguageHolder.GetText("s_Cabinet", "Cabinet");
            lbl_Action.Text = LanguageHolder.GetText("s_Action", "Select action");
            lbl_min.Text = LanguageHolder.GetText("s_Minutes", "Minutes");
            lbl_sek.Text = LanguageHolder.GetText("s_Seconds", "Seconds");
            groupBoxTimer.Text = LanguageHolder.GetText("s_Delay", " Pause to Next");
            checkBoxApplyToAll.Text = LanguageHolder.GetText("ApplyToAllFunctions", "Apply to all Light and Toggle functions");
        }

        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            setLanguageCaptions();
        }

        private void OnCustomMessageDispatched(Object sender, CustomDispatchedMessage e)
        {
        }

        /// <summary>
        /// Copies the current filter state into the shared UserFilterValue. The combo indexes are
        /// not written here, so LoadSettings uses whatever values the singleton already holds.
        /// CheckBoxSoloSelezionati is stored false, and ComboRoomsUpdateSelectedIndex arms a
        /// one-shot restore of the stored room index in the next FilterDataGridView pass that
        /// rebuilds the room list.
        /// </summary>
        public void StoreSettings()
        {
            UserFilterValue uv = UserFilterValue.GetInstance();
            uv.TextBoxName = this.txtSearchInName.Text;
            uv.RadioBtnFunzioniEsclude = rbExclude.Checked;
            uv.RadioBtnFunzioniInclude = rbInclude.Checked;
            uv.RadioBtnFunzioniIsolate = rbIsolate.Checked;
            uv.CheckBoxSoloSelezionati = false;
            uv.ComboRoomsUpdateSelectedIndex = true;
        }

        /// <summary>
        /// Needs the combos filled by SetupComboBox first, which puts the "All" entry in each, so
        /// the fallback to index 0 has an item to select. Setting the controls raises their change
        /// handlers, which _disableRefresh silences; one FilterDataGridView(true) at the end then
        /// applies everything and rebuilds the room list.
        /// </summary>
        public void LoadSettings()
        {
            _disableRefresh = true;

            UserFilterValue uv = UserFilterValue.GetInstance();
            this.chkShowSelected.Checked = uv.CheckBoxSoloSelezionati;
            this.chkShowSelected.Checked = false; //Need to make sure it is unchecked after each reload
            this.txtSearchInName.Text = uv.TextBoxName;

            // A stored index beyond the current list, for example 5 when only "All" and two floors
            // exist, falls back to 0, the "All" entry.
            if (cmbFloors.Items.Count > uv.ComboFloorsSelectedIndex) cmbFloors.SelectedIndex = uv.ComboFloorsSelectedIndex; else cmbFloors.SelectedIndex = 0;
            if (cmbRooms.Items.Count > uv.ComboRoomsSelectedIndex) cmbRooms.SelectedIndex = uv.ComboRoomsSelectedIndex; else cmbRooms.SelectedIndex = 0;

            // With exactly one of the stored flags true, that button ends up checked; the
            // UserFilterValue defaults pick Include, replacing the designer's initial Isolate.
            rbExclude.Checked = uv.RadioBtnFunzioniEsclude;
            rbInclude.Checked = uv.RadioBtnFunzioniInclude;
            rbIsolate.Checked = uv.RadioBtnFunzioniIsolate;

            _disableRefresh = false;

            this.FilterDataGridView(true);

        }

        /// <summary>
        /// Selects the floor and room named by StartForm.selectedFloor and selectedRoom by
        /// comparing item text, the first match winning; a null name skips that combo and a name
        /// not in the list leaves the selection as it was. Floor goes first because the floor
        /// handler resets the room combo to "All" and, with several floors, rebuilds its list for
        /// that floor, the list the room lookup must then search.
        /// </summary>
        public void SelectedLoadSettings()
        {
                if (StartForm.selectedFloor != null)
                {
                    for (int i=0; i<cmbFloors.Items.Count;i++)
                    {
					    if (cmbFloors.Items[i].ToString().Equals(StartForm.selectedFloor))
                        {
                            if (cmbFloors.Items.Count > i)
                            {
							    cmbFloors.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
                if (StartForm.selectedRoom != null)
                {
                    for (int i=0; i<cmbRooms.Items.Count;i++)
                    {
					    if (cmbRooms.Items[i].ToString().Equals(StartForm.selectedRoom))
                        {
                            if (cmbRooms.Items.Count > i)
                            {
							    cmbRooms.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
        }


        /// <summary>
        /// Only names starting with "(Fx)" become rows, numbered in the order kept; that number is
        /// the row's ID and Index and its key in _dicSequences. For the names X, (Fx)A, (Fx)B, X is
        /// skipped and A and B get 0 and 1. Each row starts with no action and no delay, which
        /// CurrentCellChanged later loads into the bottom panel.
        /// </summary>
        public void ShowFxSequence(IList<SequenceSignal> signal, string[] cap)
        {
            sequenceSignal = signal;
            this.cap = cap;
            // While this is set, CurrentCellChanged and CellEnter ignore the events raised as rows
            // are added. It is cleared on every path, so it is also cleared when loading fails.
            _isOnLoadData = true;
                    try
                    {
                        _cDisp.DispatchCustomMessage(CustomDispatchedMessage.UpdateTreeInfoMessage());
                        TreeView tree = StartForm.tree;
                        // Read through the binding rather than the field, because a filter pass
                        // replaces the binding source's data with a DataView; see BoundSequences.
                        _dsSequences = BoundSequences();
                        string room = string.Empty;
                        string floor = string.Empty;
                        _dicSequences = new Dictionary<int, SequenceSignal>();
                        _dsSequences.BeginInit();
                        int key = 0;
                        int sequenceIndex = -1;
                        foreach (SequenceSignal sequenceToShow in signal)
                        {
                            if (sequenceToShow.SignalName.StartsWith("(Fx)"))
                            {
                                // SearchFloorAndRoomText puts the room into its fourth argument
                                // and the floor into its fifth, so after the call floor carries
                                // the room name and room the floor name. _dicFloors is keyed on
                                // room for that reason, and GetRowFromSequence takes the two in
                                // the same crossed order, so the Floor and Room columns come out
                                // right.
                                this.SearchFloorAndRoomText(tree, sequenceToShow.SignalName, sequenceToShow.SeqFunctionId, ref floor, ref room);
                                // Adds each room under its floor once; the same room seen again on
                                // the same floor is not added twice.
                                if (this._dicFloors.ContainsKey(room))
                                {
                                    if (!this._dicFloors[room].Contains(floor))
                                        this._dicFloors[room].Add(floor);
                                }
                                else
                                {
                                    this._dicFloors.Add(room, new List<string>());
                                    this._dicFloors[room].Add(floor);
                                }
                                // sequenceIndex equals key, so the two bounds bracket the keys
                                // handed out so far.
                                sequenceIndex = key;
                                if (sequenceIndex < _minSequenceId)
                                {
                                    _minSequenceId = sequenceIndex;
                                }
                                if (sequenceIndex > _maxSequenceId)
                                {
                                    _maxSequenceId = sequenceIndex;
                                }
                                _dsSequences.dtFxSignal.AdddtFxSignalRow(GetRowFromSequence(sequenceToShow, sequenceIndex, key, floor, room));
                                this._dicSequences.Add(key, sequenceToShow);
                                key++;
                            }
                        }

                        _dsSequences.EndInit();
                        // Rebuilds the filter combos from the dictionaries just filled.
                        this.SetupComboBox();
                    }
                    catch (Exception)
                    {
                        _isOnLoadData = false;
                        throw;
                    }
            _isOnLoadData = false;
        }

        /// <summary>
        /// Builds an unsaved row; the roomName parameter goes to Room and floorName to Floor.
        /// Action -1 means no action chosen yet, and Delay 0 with the text "0m 0s" follows the
        /// format UpdateDelayDataTime writes.
        /// </summary>
        private dsFxSignalsToShow.dtFxSignalRow GetRowFromSequence(SequenceSignal sequenceToShow, int index, int key, string roomName, string floorName)
        {
            dsFxSignalsToShow.dtFxSignalRow newRow = _dsSequences.dtFxSignal.NewdtFxSignalRow();
                newRow.SignalOrigin = sequenceToShow.SignalOrigin;
                newRow.SignalArt = sequenceToShow.SignalArt;
                newRow.FxId = sequenceToShow.SeqFunctionId;
                newRow.SignalName = sequenceToShow.SignalName;
                newRow.Action = -1;
                newRow.ActionAsString = "";
                newRow.DelayAsString = "0m 0s";
                newRow.Delay = 0;
                newRow.ID = index;
                newRow.Index = key;
                newRow.Room = roomName;
                newRow.Floor = floorName;
                newRow.IsFunction = true;
                newRow.IsSelected = false;
                    // CellFormatting turns this usage value into the colour of the name cell.
                    newRow.FunctionUsage = _functionConfig.GetFxUsed(sequenceToShow.SeqFunctionId);
            return newRow;
        }

        /// <summary>
        /// True only when a helper is present and reports IsIntruder; with no helper it is false.
        /// </summary>
        private bool IsIntruder
        {
            get
            {
                return _currentEditHelper != null && _currentEditHelper.IsIntruder;
            }
        }

        /// <summary>
        /// Fills the grid from a signal list, each row's ID being its position in that list:
        /// location from the module configuration, a tree lookup when the module gives neither
        /// floor nor room, a cabinet, and preselection from the helper. It then shows or hides the
        /// Inverted column and the floor filter and rebuilds the combos.
        /// </summary>
        public void ShowFxSignals(IList<Fx_Signal> signals, bool invertAllowed, EditSignalsHelper editHelper)
        {
            
            _currentEditHelper = editHelper;
            int key = 0;
            try 
            {
                _cDisp.DispatchCustomMessage(CustomDispatchedMessage.UpdateTreeInfoMessage());
                TreeView tree = StartForm.tree;
                _dsSequences = BoundSequences();
                dsFxSignalsToShow.dtFxSignalDataTable rows = this._dsSequences.dtFxSignal;

                if (editHelper != null)
                {
                    if (editHelper.CurrentSignals != null && editHelper.CurrentSignals.Count > 0)
                    {
                        // Each entry of the caller's list that IndexOf finds among the helper's
                        // current signals is replaced by the helper's object, so rows show the
                        // edited values; the caller's list itself is changed.
                        foreach (Fx_Signal edited in editHelper.CurrentSignals)
                        {
                            int index = signals.IndexOf(edited);
                            if (index >= 0)
                                signals[index] = edited;
                        }
                    }
                }
                string room = string.Empty;
                string floor = string.Empty;
                string cabinet = string.Empty;
                this._dsSequences.BeginInit();
                this._dsSequences.dtFxSignal.BeginLoadData();
                foreach (Fx_Signal signal in signals)
                {
                    room = string.Empty;
                    floor = string.Empty;
                    cabinet = string.Empty;
                    // The module's Floor goes into room and its Room into floor, the same crossed
                    // convention ShowFxSequence gets from SearchFloorAndRoomText, so _dicFloors
                    // stays keyed by floor name.
                    ModuleLocation modLocation = _moduleConfig.Get_ModulePlace(signal.ModulId);
                    room = modLocation.Floor;
                    floor = modLocation.Room;
                    // Cabinet falls back to SubCabinet when Cabinet is empty.
                    if (!string.IsNullOrEmpty(modLocation.Cabinet))
                    {
                        cabinet = modLocation.Cabinet;
                    }
                    else if (!string.IsNullOrEmpty(modLocation.SubCabinet))
                    {
                        cabinet = modLocation.SubCabinet;
                    }
                    if (string.IsNullOrEmpty(floor))
                        floor = _stdFloor;
                    if (string.IsNullOrEmpty(room))
                        room = _stdRoom;

                    // Registered before the tree fallback, so a signal with no location first adds
                    // an empty room under the empty floor key; addAgain later registers whatever
                    // names the tree supplies.
                    if (this._dicFloors.ContainsKey(room))
                    {
                        if (!this._dicFloors[room].Contains(floor))
                            this._dicFloors[room].Add(floor);
                    }
                    else
                    {
                        this._dicFloors.Add(room, new List<string>());
                        this._dicFloors[room].Add(floor);
                    }

                    // Preselected when the helper contains the signal; GetDataRowFromSignal may
                    // also select it from StartForm.SignalTocheck.
                    bool isSelected = editHelper != null && editHelper.ContainsSignal(signal);

                    bool addAgain = false;

                    if (string.IsNullOrEmpty(floor) && string.IsNullOrEmpty(room))
                    {
                        SearchFloorAndRoomText(tree, signal.SignalName, signal.Fx_ID, ref floor, ref room);
                        addAgain = true;
                    }

                    // A plain signal with no floor, room or cabinet from any source is grouped
                    // under StartForm.cabinetTxtLabel; function names are left without a cabinet.
                    if (string.IsNullOrEmpty(floor) && string.IsNullOrEmpty(room) && string.IsNullOrEmpty(cabinet) && !signal.SignalName.StartsWith("(Fx)"))
                    {
                        cabinet = StartForm.cabinetTxtLabel;
                    }
                    // An empty cabinet still becomes a key; SetupComboBox leaves it out of the
                    // combo.
                    if (cabinet != null)
                    {
                        if (!this._dicCabinet.ContainsKey(cabinet))
                        {
                            this._dicCabinet.Add(cabinet, new List<string>());
                        }
                    }
                    // GetDataRowFromSignal takes floor before room, so room, holding the floor
                    // name, fills the Floor column.
                    rows.AdddtFxSignalRow(this.GetDataRowFromSignal(signal, key, room, floor, cabinet, isSelected));

                    if (addAgain)
                    {
                        if(this._dicFloors.ContainsKey(room))
                        {
                            if (!this._dicFloors[room].Contains(floor))
                                this._dicFloors[room].Add(floor);
                        }
                        else
                        {
                            this._dicFloors.Add(room, new List<string>());
                            this._dicFloors[room].Add(floor);
                        }
                        addAgain = false;
                        modLocation.Room = null;
                        modLocation.Floor = null;
                    }
                    key++;
                }
                this._dsSequences.dtFxSignal.EndLoadData();
                this._dsSequences.EndInit();
                // The Inverted column is shown only when the caller allows inverting.
                this.dtgSignals.Columns["Inverted"].Visible = invertAllowed;
                // Exactly one floor key hides the floor column and filter. The empty key counts
                // too, so keys "" and "Ground" make two and keep both shown, although the combo
                // lists only "Ground" besides "All".
                if (this._dicFloors.Keys.Count == 1)
                {
                    this.dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = false;
                    this.pnlFilterLeftFloor.Visible = false;
                }
                else
                {
                    this.dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = true;
                    this.pnlFilterLeftFloor.Visible = true;
                }
                this.SetupComboBox();

                // Records whether the helper came with signals already chosen; LoadSettings reads
                // this before forcing the checkbox off.
                if (editHelper != null)
                {
                    if (editHelper.CurrentSignals != null && editHelper.CurrentSignals.Count > 0)
                        UserFilterValue.GetInstance().CheckBoxSoloSelezionati = true;
                    else
                        UserFilterValue.GetInstance().CheckBoxSoloSelezionati = false;
                }
                else
                {
                    UserFilterValue.GetInstance().CheckBoxSoloSelezionati = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The data set behind the grid, also when a filter pass has bound a view of its table.
        /// </summary>
        private dsFxSignalsToShow BoundSequences()
        {
            // Before the first filter pass the binding source holds the data set as the designer
            // set it; afterwards it holds the table's DefaultView, whose Table.DataSet leads back
            // to the same set.
            BindingSource binSrc = (BindingSource)dtgSignals.DataSource;
            DataView boundView = binSrc.DataSource as DataView;
            return (dsFxSignalsToShow)(boundView != null ? boundView.Table.DataSet : binSrc.DataSource);
        }

        /// <summary>
        /// Finds the node whose tag carries the function id and derives names from its depth; the
        /// fourth argument receives the room and the fifth the floor, whatever the caller names
        /// them. In a multi-floor tree Root &gt; Floor1 &gt; Kitchen &gt; node, the node is at
        /// level 3 and yields Kitchen and Floor1. At level 2 the parent text is the floor with
        /// several floors and the room otherwise; level 1 clears one argument; with no match or any
        /// other level both keep their incoming values.
        /// </summary>
        private void SearchFloorAndRoomText(TreeView tree, string FunctionName, int FxId, ref string NameRoom, ref string NameFloor)
        {
            TreeNode nodeFind = this.SearchNodes(tree.Nodes, FunctionName, FxId);
            if (nodeFind == null)
                return;
            switch (nodeFind.Level)
            {
                case 1: //is the first node, neither floor or room name need to be filled;
                    if (_moduleConfig.IsMultiFloors)
                        NameRoom = string.Empty;
                    else
                    {
                        NameFloor = string.Empty;
                    }  
                    break;
                case 2: //is a second node, only parent node is the "floors" or "room"
                    if (_moduleConfig.IsMultiFloors)
                    {
                        TreeNode parien = nodeFind.Parent as TreeNode;
                        NameRoom = string.Empty;
                        NameFloor = parien.Text;
                    }
                    else
                    {
                        TreeNode parien = nodeFind.Parent as TreeNode;
                        NameRoom = parien.Text;
                        NameFloor = string.Empty;
                    }
                    break;
                case 3:
                    if (_moduleConfig.IsMultiFloors)
                    {
                        TreeNode pari = nodeFind.Parent as TreeNode;
                        TreeNode parien = pari.Parent as TreeNode;
                        NameRoom = pari.Text;
                        NameFloor = parien.Text;
                    }
                    else
                    {
                        NameFloor = nodeFind.Parent.Text;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Depth-first search that checks a node before its children and its children before its
        /// next sibling, returning the first node whose Tag is a ModuleLocation with that
        /// FunctionId, or null when none matches.
        /// </summary>
        private TreeNode SearchNodes(TreeNodeCollection nodes, string FunctionName, int FunctionId)
        {
            TreeNode tn = null;
            foreach (TreeNode tnn in nodes)
            {
                ModuleLocation nodeS = tnn.Tag as ModuleLocation;
                if (nodeS != null && nodeS.FunctionId == FunctionId)
                {
                    tn = tnn;
                }
                else
                {
                    tn = this.SearchNodes(tnn.Nodes, FunctionName, FunctionId);
                }
                if (tn != null) break;
            }
            return tn;
        }

        /// <summary>
        /// Builds the same row as GetDataRowFromSignal, step for step; that method's selection,
        /// inversion and usage rules hold here too.
        /// </summary>
        private dsFxSignalsToShow.dtFxSignalRow GetDataRowFromsequenceSignal(Fx_Signal signal, int tempPk, string floor, string room, string cabinet, bool selected)
        {
            
            if (StartForm.SignalTocheck != null && StartForm.SignalTocheck.Count > 0)
            {
                foreach (Fx_Signal sign in StartForm.SignalTocheck)
                {
                    if (signal.Fx_ID == sign.Fx_ID && signal.SignalName.Equals(sign.SignalName))
                    {
                        selected = true;
                        signal.Inverted = sign.Inverted;
                    }
                }
            }
            // Force inverting of non-selected signals to false
            if (!selected)
            {
                signal.Inverted = 0;
            }

            {
                dsFxSignalsToShow.dtFxSignalRow newRow = null;
                                           
                newRow = _dsSequences.dtFxSignal.NewdtFxSignalRow();
                    newRow.ID = tempPk;
                    newRow.SignalName = signal.SignalName;
                    newRow.Floor = floor;
                    newRow.Room = room;
                    newRow.IsSelected = selected;
                    newRow.Inverted = signal.Inverted;
                    newRow.Cabinet = cabinet;
                    newRow.IsFunction = signal.SignalName.StartsWith("(Fx)");
                    newRow.PirPulse = signal.PirPulseCount;
                    newRow.DesarmTime = signal.SignalDesarmTime;

                    newRow.IsChangedPirPulse = false;
                    newRow.IsChangedDesarmTime = false;
                    newRow.IsChangedUseExtensionData = false;


                    newRow.UseExtensionData = signal.UseExtensions;


                DuplineSignal sCheck = mySignals.Get_DuplineSignal(signal.Fx_ID);
                SignalInUse = (sCheck != null) ? (sCheck.OutputControlled >= 0 || sCheck.SignalUsedByFx >= 0) : false;

                if (newRow.IsFunction)
                {
                        newRow.FunctionUsage = _functionConfig.GetFxUsed(signal.Fx_ID);
                }
                else
                {
                    if (SignalInUse)
                    {
                        newRow.FunctionUsage = 2;
                    }
                    else
                    {
                        newRow.FunctionUsage = 1;
                    }
                }
                return newRow;
            }
        }

        /// <summary>
        /// Builds an unsaved row for one signal. An entry in StartForm.SignalTocheck with the same
        /// Fx_ID and name forces the row selected and passes on its Inverted value; every
        /// unselected signal gets Inverted 0, written onto the signal object as well.
        /// </summary>
        private dsFxSignalsToShow.dtFxSignalRow GetDataRowFromSignal(Fx_Signal signal, int tempPk, string floor, string room, string cabinet, bool selected)
        {
            if (StartForm.SignalTocheck != null && StartForm.SignalTocheck.Count > 0)
            {
                foreach (Fx_Signal sign in StartForm.SignalTocheck)
                {
                    if (signal.Fx_ID == sign.Fx_ID && signal.SignalName.Equals(sign.SignalName))
                    {
                        selected = true;
                        signal.Inverted = sign.Inverted;
                    }
                }
            }
            // Force inverting of non-selected signals to false
            if (!selected)
            {
                signal.Inverted = 0;
            }

            {
                dsFxSignalsToShow.dtFxSignalRow newRow = null;

                newRow = _dsSequences.dtFxSignal.NewdtFxSignalRow();
                    newRow.ID = tempPk;
                    newRow.SignalName = signal.SignalName;
                    newRow.Floor = floor;
                    newRow.Room = room;
                    newRow.IsSelected = selected;
                    newRow.Inverted = signal.Inverted;
                    newRow.Cabinet = cabinet;
                    // The same "(Fx)" prefix test that ShowFxSequence uses to pick function rows.
                    newRow.IsFunction = signal.SignalName.StartsWith("(Fx)");
                    newRow.PirPulse = signal.PirPulseCount;
                    newRow.DesarmTime = signal.SignalDesarmTime;

                    // A fresh row starts with none of its values marked as changed.
                    newRow.IsChangedPirPulse = false;
                    newRow.IsChangedDesarmTime = false;
                    newRow.IsChangedUseExtensionData = false;


                    newRow.UseExtensionData = signal.UseExtensions;

                // A plain signal counts as in use when its Dupline signal controls an output or is
                // used by a function, each index being 0 or more; OutputControlled -1 with
                // SignalUsedByFx 3 is in use and gets usage 2. With no Dupline signal for the id,
                // or neither index set, usage is 1.
                DuplineSignal sCheck = mySignals.Get_DuplineSignal(signal.Fx_ID);
                SignalInUse = (sCheck != null) ? (sCheck.OutputControlled >= 0 || sCheck.SignalUsedByFx >= 0) : false;

                if (newRow.IsFunction)
                {
                    newRow.FunctionUsage = _functionConfig.GetFxUsed(signal.Fx_ID);
                }
                else
                {
                    if (SignalInUse)
                    {
                        newRow.FunctionUsage = 2;
                    }
                    else
                    {
                        newRow.FunctionUsage = 1;
                    }
                }
                return newRow;
            }
        }

        /// <summary>
        /// Reads the hidden IsFunction and FunctionUsage cells of the row being painted, so those
        /// columns must stay in the grid while invisible. The name cell's text colour follows the
        /// usage, function rows get a light yellow background and all others white; header cells,
        /// at index -1, are skipped.
        /// </summary>
        private void dtgSignals_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

            bool isFunction = (bool)dtgSignals["isFunctionDataGridViewCheckBoxColumn", e.RowIndex].Value;
            int SignalUsage = (int)dtgSignals["FunctionUsage", e.RowIndex].Value;

            if (this.dtgSignals.Columns[e.ColumnIndex].Name == "signalNameDataGridViewTextBoxColumn")
            {
                e.CellStyle.ForeColor = Common.Utils.GetForeTextColorByUsage(SignalUsage);
                // Column 1 is SIGNALNAME, so the name keeps its usage colour while the row is
                // selected.
                if (e.ColumnIndex == 1)
                {
                    e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
                }
            }

            if (isFunction)
            {
                e.CellStyle.BackColor = Color.LightYellow;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
        }
        
        /// <summary>
        /// Raised with true when the current row has an action chosen and with false when the
        /// action combo has no selection.
        /// </summary>
        public event EventHandler<UserSelectedEventArgs> UserSelectionChanged;

        protected void OnUserSelectionChanged(bool enable)
        {
            if (UserSelectionChanged != null)
            {
                UserSelectionChanged(this, new UserSelectedEventArgs(enable));
            }
        }

        /// <summary>
        /// In single-selection mode, with the only-selected filter off, checking the box in column
        /// 0 clears IsSelected on every other checked row, so one row stays selected. With rows of
        /// ID 0 and 3 checked and row 3 clicked, the filter "id = 0" finds row 0 in the table and
        /// unchecks it.
        /// </summary>
        private void dtgSignals_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            // Raises true only when the combo reports a selected value equal to the int -1.
            if (comboBoxOptions.SelectedValue != null)
            {
                if (comboBoxOptions.SelectedValue.Equals(-1))
                {
                    OnUserSelectionChanged(true);
                }
            }
            if (!this.AllowMultipleSelection)
            {

                if (!chkShowSelected.Checked)
                {
                    if (!this.AllowMultipleSelection)
                    {
                        if (e.ColumnIndex == 0) //is the IsSelected CheckBox???
                        {
                            bool bchecked = (bool)dtgSignals[0, e.RowIndex].Value;
                            if (bchecked)
                            {
                                bool isChecked = true;
                                foreach (DataGridViewRow dr in this.dtgSignals.Rows)
                                {
                                    isChecked = (bool)dr.Cells[(int)COLUMN.ISSELECTED].Value;
                                    if (dr.Index != e.RowIndex)
                                    {
                                        if (isChecked)
                                        {
                                            // Rows are found by ID in the table, because grid
                                            // positions differ from table order once a filter or
                                            // sort is active.
                                            string idName = "id = " + dr.Cells["ID"].Value.ToString();
                                            dsFxSignalsToShow.dtFxSignalRow record = (dsFxSignalsToShow.dtFxSignalRow)this._dsSequences.dtFxSignal.Select(idName)[0];
                                            record.IsSelected = false;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Action is stored as the index into the list filled here, so its meaning depends on
        /// SignalArt: for Fx_Window, Action 1 shows cap[31], and for the default kinds, lights
        /// included, index 0 is cap[20] and 1 is cap[19]. Clearing the items drops the current
        /// selection.
        /// </summary>
        private void SetCboActions(SequenceSignal Tmp)
        {
            comboBoxOptions.Items.Clear();
            switch (Tmp.SignalArt)
            {
                case "Fx_Dimmer":
                    {
                        comboBoxOptions.Items.Add(cap[20]);
                        comboBoxOptions.Items.Add(cap[21]);
                        comboBoxOptions.Items.Add(cap[22]);
                        comboBoxOptions.Items.Add(cap[23]);
                        comboBoxOptions.Items.Add(cap[24]);
                        comboBoxOptions.Items.Add(cap[25]);
                        break;
                    }
                case "Fx_Alarm":
                    {
                        comboBoxOptions.Items.Add(cap[26]);
                        comboBoxOptions.Items.Add(cap[27]);
                        comboBoxOptions.Items.Add(cap[28]);
                        comboBoxOptions.Items.Add(cap[29]);

                        break;
                    }
                case "Fx_Window":
                case "Fx_Rollerblind":
                    {
                        comboBoxOptions.Items.Add(cap[30]);
                        comboBoxOptions.Items.Add(cap[31]);
                        break;
                    }
                case "Fx_TempReg":
                    {
                        comboBoxOptions.Items.Add(cap[32]);
                        comboBoxOptions.Items.Add(cap[33]);
                        comboBoxOptions.Items.Add(cap[34]);
                        comboBoxOptions.Items.Add(cap[35]);
                        break;
                    }
                default:
                    {
                        comboBoxOptions.Items.Add(cap[20]);
                        comboBoxOptions.Items.Add(cap[19]);
                        break;
                    }
            }
        }

        /// <summary>
        /// Commits a cell edit as soon as the cell turns dirty, so a checkbox click reaches the
        /// data table at once instead of when the cell is left; AcceptChanges then marks all rows
        /// unchanged. The first visible row is saved and restored around the commit, except when
        /// the grid has no rows.
        /// </summary>
        private void dtgSignals_CurrentCellDirtyStateChanged(Object sender, EventArgs e)
        {
            int id = this.dtgSignals.FirstDisplayedScrollingRowIndex;
            this.dtgSignals.SuspendLayout();
            this.dtgSignals.Enabled = false;
            this.dtgSignals.CommitEdit(DataGridViewDataErrorContexts.Commit);
            this.dtgSignals.EndEdit();
            this._dsSequences.dtFxSignal.AcceptChanges();
            this.dtgSignals.ResumeLayout();
            if (this.dtgSignals.RowCount > 0)
                this.dtgSignals.FirstDisplayedScrollingRowIndex = id;
            this.dtgSignals.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the three filter combos with "All" at index 0, which FilterDataGridView treats
        /// as no criterion. Floors come from the sorted keys, rooms from each floor's sorted list
        /// in turn, so a room on two floors is listed twice: {"F1": [R2, R1], "F2": [R1]} gives
        /// All, R1, R2, R1. Empty names are skipped, but rooms under the empty floor key are
        /// listed, which is how rooms appear when there is no floor level.
        /// </summary>
        private void SetupComboBox()
        {
            cmbFloors.SuspendLayout();
            cmbRooms.SuspendLayout();
            cmbCabinet.SuspendLayout();

            cmbFloors.Items.Clear();
            cmbRooms.Items.Clear();
            cmbCabinet.Items.Clear();

            cmbFloors.Items.Add(LanguageHolder.GetText("s_All", "All"));
            cmbRooms.Items.Add(LanguageHolder.GetText("s_All", "All"));
            cmbCabinet.Items.Add(LanguageHolder.GetText("s_All", "All"));

            foreach (KeyValuePair<string, List<string>> kvp in this._dicFloors)
            {
                if (!kvp.Key.Equals(""))
                {
                    cmbFloors.Items.Add(kvp.Key);
                }

                // Sorts the stored list in place, so later room list rebuilds in
                // FilterDataGridView see it sorted too.
                this._dicFloors[kvp.Key].Sort();
                foreach (string str in this._dicFloors[kvp.Key])
                {
                    if (!str.Equals(""))
                    {
                        cmbRooms.Items.Add(str);
                    }
                }
            }

            foreach (KeyValuePair<string, List<string>> kvp in this._dicCabinet)
            {
                if (!kvp.Key.Equals(""))
                {
                    cmbCabinet.Items.Add(kvp.Key);
                }
            }

            cmbCabinet.ResumeLayout();
            cmbFloors.ResumeLayout();
            cmbRooms.ResumeLayout();
        }

        /// <summary>
        /// Wired to SelectedIndexChanged, so it also runs when code sets the index. The room goes
        /// back to "All" before filtering with a room list rebuild, so a room from another floor is
        /// not applied together with the new floor; the -1 checks put "All" back into any combo
        /// left with no selection.
        /// </summary>
        private void cmbFloors_SelectionChangeCommitted(object sender, EventArgs e)
        {
            RoomSelectedIndexAfterFSSignal = 0;
            cmbRooms.SelectedIndex = 0;
            this.FilterDataGridView(true);
            // Choosing a floor hides the cabinet filter.
            if (cmbFloors.SelectedIndex > 0)
            {
                pnlFilterLeftCabinet.Visible = false;
            }
            if (cmbRooms.SelectedIndex == -1)
            {
                cmbRooms.SelectedIndex = 0;
            }
            if (cmbFloors.SelectedIndex == -1)
            {
                cmbFloors.SelectedIndex = 0;
            }
            if (cmbCabinet.SelectedIndex == -1)
            {
                cmbCabinet.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Filters without rebuilding the room list, the list the user has just picked from.
        /// </summary>
        private void cmbRooms_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.FilterDataGridView(false);
            if (cmbRooms.SelectedIndex > 0)
            {
                pnlFilterLeftCabinet.Visible = false;
            }
            if (cmbRooms.SelectedIndex == -1)
            {
                cmbRooms.SelectedIndex = 0;
            }
            if (cmbFloors.SelectedIndex == -1)
            {
                cmbFloors.SelectedIndex = 0;
            }
            if (cmbCabinet.SelectedIndex == -1)
            {
                cmbCabinet.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Filters on every keystroke; the clear button shows while the text is not empty.
        /// </summary>
        private void txtSearchInName_TextChanged(object sender, EventArgs e)
        {
            this.FilterDataGridView(false);

            if (this.txtSearchInName.Text == "")
            {
                btnCancelText.Visible = false;
            }
            else
            {
                btnCancelText.Visible = true;
            }

        }

        /// <summary>
        /// Runs for each button whose state changes; arms the room restore, which takes effect in a
        /// later pass that rebuilds the room list.
        /// </summary>
        private void OnRadioButtonsCheckedChanged(object sender, EventArgs e)
        {
            saveOldSectedRoom = true;
            this.FilterDataGridView(false);
        }

        /// <summary>
        /// While checked, the location, function and name controls are disabled, though
        /// FilterDataGridView still puts their values into the query.
        /// </summary>
        private void chkShowSelected_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateSelectedCounterAndTooltip();
            this.SetEnableUserFilter(!chkShowSelected.Checked); //this will disable all unneeded filters as long as chkShowSelected is checked.
            // Skipped during LoadSettings, which filters once at its end.
            if (!_disableRefresh)
            {
                this.FilterDataGridView(false);
            }
        }

        private void SetEnableUserFilter(bool enabled)
        {
            pnlFilterLeft.Enabled = enabled;
            grpFunctions.Enabled = enabled;
            txtSearchInName.Enabled = enabled;
        }


        /// <summary>
        /// Counts selected rows across the whole table, not only the filtered view; nothing happens
        /// before a data set is bound. In single-selection mode the shown count is capped at 1
        /// while the tooltip still lists every selected row. Names are inserted at the front, so
        /// selected rows A then B give the heading, then B, then A.
        /// </summary>
        private void UpdateSelectedCounterAndTooltip()
        {
            if (this._dsSequences != null)
            {
                DataRow[] result = this._dsSequences.dtFxSignal.Select("IsSelected = 1");
                int lengthResult = result.Length;
               

                if (!this.AllowMultipleSelection)
                {
                    if (lengthResult > 1)
                    {
                        lengthResult = 1;
                    }
                }
                if (lengthResult > 0)
                {
                    chkShowSelected.Text = String.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), lengthResult);
                    StringBuilder sb = new StringBuilder();
                    foreach (DataRow row in result)
                    {
                        String newName = row["SignalName"] as string;
                        newName += Environment.NewLine;
                        sb.Insert(0, newName);
                    }
                    sb.Insert(0, LanguageHolder.GetText("mEdit_CurrentSelected", "Current selected: ") + Environment.NewLine);
                    toolTip1.SetToolTip(this.chkShowSelected, sb.ToString());
                }
                else
                {
                    // With no selection the count placeholder is filled with empty text.
                    chkShowSelected.Text = String.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), "");
                    toolTip1.SetToolTip(this.chkShowSelected, LanguageHolder.GetText("mEdit_NoItemSelected", "No items selected"));
                }
            }
        }

        /// <summary>
        /// Builds a SignalQueryFilter from the controls and applies it as RowFilter on the table's
        /// DefaultView, the same view object on every pass, which then becomes the binding source's
        /// data. With Include checked no function criterion is added, so both kinds show. Any
        /// exception ends the pass without notice.
        /// </summary>
        private void FilterDataGridView(bool UpdateRoomList)
        {
            if (_disableRefresh) return;
            // Reset so the remembered room is the one chosen in this pass, or 0 when none is.
            RoomSelectedIndexAfterFSSignal = 0;
            try
            {
                BindingSource binSrc = (BindingSource)dtgSignals.DataSource;
                SignalQueryFilter queryFilter = new SignalQueryFilter();

                if (this.chkShowSelected.Checked)
                {
                    queryFilter.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "true");
                }
                else
                {
                    queryFilter.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "false");
                }

                if (cmbFloors.SelectedItem != null)
                {
                    if (!String.IsNullOrEmpty(cmbFloors.SelectedItem.ToString()))
                    {
                        if (cmbFloors.SelectedIndex > 0)
                        {
                            queryFilter.AddCritria(SignalQueryFilter.Keys.Floor, cmbFloors.SelectedItem.ToString());
                        }
                    }
                }

                if (cmbRooms.SelectedItem != null)
                {
                    if (!String.IsNullOrEmpty(cmbRooms.SelectedItem.ToString()))
                    {
                        if (cmbRooms.SelectedIndex > 0)
                        {
                            queryFilter.AddCritria(SignalQueryFilter.Keys.Room, cmbRooms.SelectedItem.ToString());
                            RoomSelectedIndexAfterFSSignal = cmbRooms.SelectedIndex;
                        }
                    }
                }


                if (cmbCabinet.SelectedItem != null)
                {
                    if (!String.IsNullOrEmpty(cmbCabinet.SelectedItem.ToString()))
                    {
                        if (cmbCabinet.SelectedIndex > 0)
                        {
                            queryFilter.AddCritria(SignalQueryFilter.Keys.Cabinet, cmbCabinet.SelectedItem.ToString());
                        }
                    }
                }


                if (!String.IsNullOrEmpty(txtSearchInName.Text))
                {
                    queryFilter.AddCritria(SignalQueryFilter.Keys.Name, txtSearchInName.Text);
                }

                if (this.rbExclude.Checked)
                {
                    queryFilter.AddCritria(SignalQueryFilter.Keys.IsFunction, "false");
                }
                else if (this.rbIsolate.Checked)
                {
                    queryFilter.AddCritria(SignalQueryFilter.Keys.IsFunction, "true");
                }

                DataView dv = this._dsSequences.dtFxSignal.DefaultView;
                dv.RowFilter = queryFilter.GetDataViewFilter();
                // IsFunction ascending puts plain signals first and functions after them, each
                // group in Index order.
                dv.Sort = "IsFunction asc, Index";
                binSrc.DataSource = dv;


                if (UpdateRoomList)
                {
                    // With several floors the room list is rebuilt for the selected floor by
                    // matching item text to the _dicFloors keys; with "All" selected no key
                    // normally matches, leaving just "All". Setting cmbRooms.SelectedIndex below
                    // raises its handler, which runs a nested FilterDataGridView(false).
                    if (this._moduleConfig.IsMultiFloors)
                    {
                        if (cmbFloors.SelectedItem != null)
                        {
                            cmbRooms.Items.Clear();
                            cmbRooms.Items.Add(LanguageHolder.GetText("s_All", "All"));

                            foreach (KeyValuePair<string, List<string>> kvp in this._dicFloors)
                            {
                                if (kvp.Key.ToString() == cmbFloors.SelectedItem.ToString())
                                {
                                    foreach (string str in this._dicFloors[kvp.Key])
                                    {
                                        if (!str.Equals(""))
                                        {
                                            cmbRooms.Items.Add(str);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The one-shot restore armed by StoreSettings: the stored room index is
                    // applied when it fits the rebuilt list, then disarmed.
                    if ((cmbRooms.Items.Count > uv.ComboRoomsSelectedIndex) && uv.ComboRoomsUpdateSelectedIndex)
                    {
                        cmbRooms.SelectedIndex = uv.ComboRoomsSelectedIndex;
                        uv.ComboRoomsUpdateSelectedIndex = false;
                    }

                    // The restore armed by a radio button reselects the room index this pass
                    // started with, provided it still fits the list.
                    if ((cmbRooms.Items.Count > RoomSelectedIndexAfterFSSignal) && saveOldSectedRoom)
                    {
                        if (cmbRooms.Items.Count > RoomSelectedIndexAfterFSSignal)
                        {
                            cmbRooms.SelectedIndex = RoomSelectedIndexAfterFSSignal;
                        }
                        saveOldSectedRoom = false;
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Loads the new current row into the bottom panel: the action list for its SignalArt, its
        /// action, its delay and its name, and tells listeners whether an action is set. It looks
        /// the row up in _dicSequences, so it relies on rows built by ShowFxSequence. It sets
        /// _isLoadingFromDataSet itself and does not clear it, so it acts again only after
        /// ShowExtesionData has cleared the flag.
        /// </summary>
        private void dtgSignals_CurrentCellChanged(object sender, EventArgs e)
        {
            if (_isLoadingFromDataSet) return;
            if (_isOnLoadData) return;
            if (this.dtgSignals.CurrentRow == null) return;
            this._isLoadingFromDataSet = true;

            try
            {
                if (this.dtgSignals.CurrentRow == null)
                    return;

                this._id = (int)this.dtgSignals.CurrentRow.Cells["ID"].Value;

                SequenceSignal Tmp = this._dicSequences[this._id];

                string name = (string)this.dtgSignals.CurrentRow.Cells[1].Value;

                var buffan = this.dsFxSignalsToShow.dtFxSignal.FindByID(this._id);

                // Apply to all is offered only on light and toggle rows, the kinds it copies to.
                if (buffan.SignalArt.Equals("Fx_Light") || buffan.SignalArt.Equals("Fx_Toggle"))
                {
                    checkBoxApplyToAll.Enabled = true;
                }
                else
                {
                    checkBoxApplyToAll.Enabled = false;
                }

                SetCboActions(Tmp);

                // Both flags are set before the panel is filled: the delay flag makes
                // UpdateDelayDataTime read the row into the spinners, and the action flag makes
                // the combo handler store the index set just below.
                this.isChangedRowAction = true;
                this.isChangedRowDelay = true;



                // Splits Delay into minutes and seconds, 125 into 2 and 5. Setting each spinner
                // raises its ValueChanged, which enters UpdateDelayDataTime again; the flag is
                // cleared only after both are set, so these nested calls also read from the row
                // rather than write back a half-updated delay.
                UpdateDelayDataTime();

                // Action -1 leaves the combo with no selection, so listeners are told false.
                comboBoxOptions.SelectedIndex = buffan.Action;
                this.lblSignalNameForExtension.Text = Tmp.SignalName;
                int b = comboBoxOptions.SelectedIndex;
                if (!b.Equals(-1))
                {
                    OnUserSelectionChanged(true);
                }
                else
                {
                    OnUserSelectionChanged(false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Called from CellEnter outside loading; shows the bottom panel and records the current
        /// row's ID. It clears _isLoadingFromDataSet at its end, letting CurrentCellChanged act
        /// again; with no current row it returns early and the flag stays set.
        /// </summary>
        private void ShowExtesionData()
        {
            this._isLoadingFromDataSet = true;
            try
            {
                if (this.dtgSignals.CurrentRow == null)
                    return;

                this._id = (int)this.dtgSignals.CurrentRow.Cells["ID"].Value;
                this.Pan_ArmTime_Pulses.Visible = true;

                var buffan = this.dsFxSignalsToShow.dtFxSignal.FindByID(this._id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this._isLoadingFromDataSet = false;
        }


        /// <summary>
        /// Only entries 3, 4 and 5 are read, so the array needs at least six.
        /// </summary>
        public void SetCaptions(string[] captions)
        {
            this.dtgSignals.Columns["Inverted"].HeaderText = captions[3];
            this.lbl_min.Text = captions[4];
            this.lbl_sek.Text = captions[5];
        }

        /// <summary>
        /// Cells entered while ShowFxSequence adds rows are ignored.
        /// </summary>
        private void dtgSignals_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!_isOnLoadData)
            {
                this.ShowExtesionData();
            }
        }

        private void dtgSignals_CellLeave(object sender, DataGridViewCellEventArgs e)
        {


        }


        #region FilterStyle

        /// <summary>
        /// Clearing the text raises TextChanged, which refilters and also hides this button.
        /// </summary>
        private void btnCancelText_Click(object sender, EventArgs e)
        {
            this.txtSearchInName.Text = "";
            this.btnCancelText.Visible = false;
        }

        private void TxtMouseClickEvent(object sender, EventArgs e)
        {
            this.txtSearchInName.BackColor = Color.Bisque;
        }

        private void txtMouseLeaveEvent(object sender, EventArgs e)
        {
            this.txtSearchInName.BackColor = Color.White;
        }

        #endregion

        /// <summary>
        /// Resets room and floor to "All" before filtering, so the cabinet filter starts from all
        /// floors and rooms. A chosen cabinet hides the room filter, and the floor filter shows
        /// only when no cabinet is chosen and the floor combo has an entry besides "All"; the -1
        /// checks restore "All" in any combo left with no selection.
        /// </summary>
        private void cmbCabinet_SelectionChangeCommitted(object sender, EventArgs e)
        {
            RoomSelectedIndexAfterFSSignal = 0;
            cmbRooms.SelectedIndex = 0;
            cmbFloors.SelectedIndex = 0;
            this.FilterDataGridView(true);

            if (cmbCabinet.SelectedIndex > 0)
            {
                pnlFilterLeftRoom.Visible = false;
            }
            else
            {
                pnlFilterLeftRoom.Visible = true;
            }

            if (cmbCabinet.SelectedIndex < 1 && cmbFloors.Items.Count > 1)
            {
                pnlFilterLeftFloor.Visible = true;
            }
            else
            {
                pnlFilterLeftFloor.Visible = false;
            }
            if (cmbRooms.SelectedIndex == -1)
            {
                cmbRooms.SelectedIndex = 0;
            }
            if (cmbFloors.SelectedIndex == -1)
            {
                cmbFloors.SelectedIndex = 0;
            }
            if (cmbCabinet.SelectedIndex == -1)
            {
                cmbCabinet.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns the first row with the given Index; when none exists, taking element 0 of the
        /// empty result throws.
        /// </summary>
        private dsFxSignalsToShow.dtFxSignalRow GetRowBySequenceIndex(int sequenceIndex)
        {

            string Filter = string.Format("Index = {0}", sequenceIndex.ToString());
            DataRow[] foundRows;
            foundRows = _dsSequences.dtFxSignal.Select(Filter);
            dsFxSignalsToShow.dtFxSignalRow row = (dsFxSignalsToShow.dtFxSignalRow)foundRows[0];
            return row;
        }

        /// <summary>
        /// Writes the chosen action index and its text into the current row. With Apply to all on a
        /// light or toggle row, indexes 0 and 1 are copied to every light and toggle row in the
        /// table, filtered out or not: index 1 on an Fx_Light row gives Action 1 and its text to
        /// all Fx_Light and Fx_Toggle rows. With no selection SelectedItem is null, the ToString
        /// call throws before the row changes, and the empty catch ends the handler without raising
        /// UserSelectionChanged.
        /// </summary>
        private void comboBoxOptions_SelectedValueChanged(object sender, EventArgs e)
        {
            _isLoadingFromDataSet = true;
            try
            {
                if (this.dtgSignals.CurrentRow == null)
                    return;

                this._id = (int)this.dtgSignals.CurrentRow.Cells["ID"].Value;
                var buffan = this.dsFxSignalsToShow.dtFxSignal.FindByID(this._id);

                // Without the flag the row's stored action is put back into the combo instead of
                // being overwritten.
                if (!isChangedRowAction)
                {
                    comboBoxOptions.SelectedIndex = buffan.Action;
                    buffan.ActionAsString = comboBoxOptions.SelectedItem.ToString();
                    isChangedRowAction = false;
                }
                else
                {
                    buffan.ActionAsString = comboBoxOptions.SelectedItem.ToString();
                    buffan.Action = comboBoxOptions.SelectedIndex;

                    if (ApplyParametersForAllfunctions)
                    {
                        if (buffan.SignalArt.Equals("Fx_Light") || buffan.SignalArt.Equals("Fx_Toggle"))
                        {
                            foreach (dsFxSignalsToShow.dtFxSignalRow row in this.dsFxSignalsToShow.dtFxSignal)
                            {
                                if (row.SignalArt.Equals("Fx_Light") || row.SignalArt.Equals("Fx_Toggle"))
                                {
                                    // Only the first two entries are copied, the two in the list
                                    // SetCboActions builds for lights and toggles.
                                    if (comboBoxOptions.SelectedIndex <= 1)
                                    {
                                        row.Action = comboBoxOptions.SelectedIndex;
                                        row.ActionAsString = comboBoxOptions.SelectedItem.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                int change = comboBoxOptions.SelectedIndex;
                if (!change.Equals(-1))
                {
                    OnUserSelectionChanged(true);
                }
                else
                {
                    OnUserSelectionChanged(false);
                }
            }
            catch
            { }
        }

        private void num_Seconds_ValueChanged(object sender, EventArgs e)
        {
            UpdateDelayDataTime();
        }

        private void num_Minutes_ValueChanged(object sender, EventArgs e)
        {
            UpdateDelayDataTime();
        }

        /// <summary>
        /// Reads or writes the current row's delay depending on isChangedRowDelay. Both spinners
        /// top out at 59, so only delays up to 3599 seconds can be shown; a larger stored value
        /// makes the assignment throw, and the empty catch ends the call.
        /// </summary>
        private void UpdateDelayDataTime()
        {
            _isLoadingFromDataSet = true;
            try
            {
                if (this.dtgSignals.CurrentRow == null)
                    return;

                this._id = (int)this.dtgSignals.CurrentRow.Cells["ID"].Value;
                var buffan = this.dsFxSignalsToShow.dtFxSignal.FindByID(this._id);

                if (isChangedRowDelay)
                {
                    int minuten = buffan.Delay / 60;
                    int sekunden = buffan.Delay - (minuten * 60);
                    num_Seconds.Value = sekunden;
                    num_Minutes.Value = minuten;
                    isChangedRowDelay = false;
                }
                else
                {
                    // Writes the spinners into the row: 2 minutes and 5 seconds give Delay 125 and
                    // the text "2m 5s", and with Apply to all on a light or toggle row the same
                    // goes to every light and toggle row.
                    int sek = (int)num_Seconds.Value;
                    int min = (int)num_Minutes.Value;
                    buffan.Delay = (min * 60) + sek;
                    buffan.DelayAsString = min.ToString() + "m " + sek.ToString() + "s";

                    if (ApplyParametersForAllfunctions)
                    {
                        if (buffan.SignalArt.Equals("Fx_Light") || buffan.SignalArt.Equals("Fx_Toggle"))
                        {
                            foreach (dsFxSignalsToShow.dtFxSignalRow row in this.dsFxSignalsToShow.dtFxSignal)
                            {
                                if (row.SignalArt.Equals("Fx_Light") || row.SignalArt.Equals("Fx_Toggle"))
                                {
                                    row.Delay = (min * 60) + sek;
                                    row.DelayAsString = min.ToString() + "m " + sek.ToString() + "s";
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Copies the current row's action, pause, origin, function id and kind into a new
        /// Sequence; with no current row the exception is swallowed and the Sequence comes back as
        /// newly constructed.
        /// </summary>
        public Sequence getSelectedSequenceToAdd()
        {

            Sequence seq = new Sequence();

            try
            {
                this._id = (int)this.dtgSignals.CurrentRow.Cells["ID"].Value;
                var buffan = this.dsFxSignalsToShow.dtFxSignal.FindByID(this._id);
                seq.Action = buffan.Action;
                seq.Pause = buffan.Delay;
                seq.Signal = new Fx_Signal();
                seq.Signal.Signal_Origin = buffan.SignalOrigin;
                seq.Signal.Fx_ID = buffan.FxId;
                seq.SignalArt = buffan.SignalArt;
            }
            catch
            { }

            return seq;
        }
        public event EventHandler<SequenceAddEventArgs> SequenceAddChanged;

        /// <summary>
        /// Takes effect on later action and delay edits only; checking the box does not push the
        /// current values to other rows.
        /// </summary>
        private void checkBoxApplyToAll_CheckedChanged(object sender, EventArgs e)
        {
            ApplyParametersForAllfunctions = checkBoxApplyToAll.Checked;
        }

        /// <summary>
        /// Process-wide store of filter choices, created once by the static constructor and
        /// returned by GetInstance to every instance of the control; its defaults select Include
        /// and leave the combos at index 0.
        /// </summary>
        private class UserFilterValue
        {

            static private UserFilterValue _userValue;

            public int ComboFloorsSelectedIndex { get; set; }

            public int ComboRoomsSelectedIndex { get; set; }

            public int ComboCabinetSelectedIndex { get; set; }

            public string TextBoxName { get; set; }

            public bool RadioBtnFunzioniEsclude { get; set; }

            public bool RadioBtnFunzioniInclude { get; set; }

            public bool RadioBtnFunzioniIsolate { get; set; }

            public bool CheckBoxSoloSelezionati { get; set; }

            /// <summary>
            /// Armed by StoreSettings and disarmed by the FilterDataGridView pass that applies the
            /// stored room index.
            /// </summary>
            public bool ComboRoomsUpdateSelectedIndex { get; set; }


            private UserFilterValue()
            {
                this.TextBoxName = String.Empty;
                this.ComboRoomsSelectedIndex = 0;
                this.ComboFloorsSelectedIndex = 0;
                this.RadioBtnFunzioniIsolate = false;
                this.RadioBtnFunzioniInclude = true;
                this.RadioBtnFunzioniEsclude = false;
                // Starts true, but LoadSettings unchecks the checkbox whatever this holds.
                this.CheckBoxSoloSelezionati = true;
                this.ComboRoomsUpdateSelectedIndex = false;
            }

            static UserFilterValue()
            {
                if (_userValue == null)
                    _userValue = new UserFilterValue();
            }

            public static UserFilterValue GetInstance()
            {
                return _userValue;
            }

        }

    }
}
