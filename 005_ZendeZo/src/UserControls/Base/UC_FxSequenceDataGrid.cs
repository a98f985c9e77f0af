/*
 * Shows a list of sequence steps, or of plain signals, in a grid bound to a typed dataset, with
 * filters for floor, room, cabinet, name and function kind. ShowFxSequence fills the table, builds
 * the floor and room lookups and keeps each step's Sequence in _dicSequences under the row ID.
 * When a row becomes current, the bottom panel loads that step's action and delay, and later edits
 * write back to the row. The move and delete buttons rewrite the Index column, and
 * GetSelectedSequence returns the steps ordered by Index. The filter handlers all go through
 * FilterDataGridView, which sets a RowFilter on the table's DefaultView and rebinds the
 * BindingSource. ShowFxSequence must run before any row handler, because the handlers read cap and
 * _dicSequences.
 */
using Common;
using ConfigLoader;
using LanguageDataLoader;
using ZendeZo.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZendeZo.UserControls.Base
{
	public partial class UC_FxSequenceDataGrid : UserControl {
		#region UserFilterValue class
		/// <summary>
		/// Holds the filter choices in one of two static slots, so they outlive a single control
		/// instance and are shared by every control that asks for the same slot. The constructor is
		/// private, so instances come only from GetInstance.
		/// </summary>
		private class UserFilterValue {
			#region static private properties
			/// <summary>
			/// Filled with exactly two entries by the static constructor, so GetInstance accepts
			/// only 0 or 1; any other id throws IndexOutOfRangeException.
			/// </summary>
			static UserFilterValue[] _userValue;
			public int ComboFloorsSelectedIndex {
				get;
				set;
			}

			public int ComboRoomsSelectedIndex {
				get;
				set;
			}

			public int ComboCabinetSelectedIndex {
				get;
				set;
			}

			public string TextBoxName {
				get;
				set;
			}

			public bool RadioBtnFunzioniEsclude {
				get;
				set;
			}

			public bool RadioBtnFunzioniInclude {
				get;
				set;
			}

			public bool RadioBtnFunzioniIsolate {
				get;
				set;
			}

			public bool CheckBoxSoloSelezionati {
				get;
				set;
			}

			/// <summary>
			/// A one-shot flag: FilterDataGridView restores ComboRoomsSelectedIndex once while it
			/// is set, then clears it.
			/// </summary>
			public bool ComboRoomsUpdateSelectedIndex {
				get;
				set;
			}
			#endregion

			#region static constructors
			/// <summary>
			/// An index of -1 means no selection. ComboCabinetSelectedIndex is not set here, so it
			/// keeps the int default of 0.
			/// </summary>
			private UserFilterValue() {
				TextBoxName = string.Empty;
				ComboRoomsSelectedIndex = -1;
				ComboFloorsSelectedIndex = -1;
				RadioBtnFunzioniIsolate = false;
				RadioBtnFunzioniInclude = true;
				RadioBtnFunzioniEsclude = false;
				CheckBoxSoloSelezionati = true;
				ComboRoomsUpdateSelectedIndex = false;
			}

			/// <summary>
			/// Runs once per AppDomain, before the first GetInstance, so _userValue is always null
			/// at this point and both slots are created.
			/// </summary>
			static UserFilterValue() {
				if (_userValue == null) {
					_userValue = new UserFilterValue[2];
					_userValue[0] = new UserFilterValue();
					_userValue[1] = new UserFilterValue();
				}
			}


			#endregion

			#region static public methods

			/// <summary>
			/// Returns the shared object itself, so writes through it are seen by every holder of
			/// the same slot.
			/// </summary>
			public static UserFilterValue GetInstance(int id) {
				return _userValue[id];
			}
			#endregion

		}
		#endregion

		#region local declarations
		private ZendeZo.Helpers.FxSignalsFinder _fxSignalUtils = FxSignalsFinder.GetInstance();
		/// <summary>
		/// Slot 1 is the same object that StoreSettings and LoadSettings fetch again locally.
		/// </summary>
		private UserFilterValue uv = UserFilterValue.GetInstance(1);
		/// <summary>
		/// Maps a row's ID, which is its position in the list passed to ShowFxSequence, to that
		/// Sequence. ID never changes after loading, so this lookup stays valid after rows are
		/// moved.
		/// </summary>
		private Dictionary<int, Sequence> _dicSequences;
		/// <summary>
		/// The outer keys fill the floor combo and the inner lists fill the room combo. Being
		/// sorted, the keys appear in alphabetical order.
		/// </summary>
		private SortedDictionary<string, List<string>> _dicFloors;
		private SortedDictionary<string, List<string>> _dicCabinet;
		/// <summary>
		/// Used by ShowFxSignals in place of a missing floor. _stdRoom plays the same part for
		/// rooms.
		/// </summary>
		private string _stdFloor = "";
		private string _stdCabinet = "";
		private string _stdRoom = "";
		private ModuleConfig _moduleConfig = ModuleConfig.GetInstance();
		private FunctionConfig _functionConfig = FunctionConfig.GetInstance();
		private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
		private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
		SignalConfig mySignals = SignalConfig.GetInstance();
		/// <summary>
		/// Set as a side effect each time a data row is built from a signal, and holds the result
		/// for the last row built.
		/// </summary>
		bool SignalInUse;
		/// <summary>
		/// While true, FilterDataGridView returns at once. LoadSettings sets it so each control it
		/// changes does not trigger its own refilter.
		/// </summary>
		bool _disableRefresh;

		/// <summary>
		/// When false, the selected-items counter shows at most 1.
		/// </summary>
		public bool AllowMultipleSelection { get; set; }

		/// <summary>
		/// The room index to re-select after the room list is rebuilt; it is applied only when
		/// saveOldSectedRoom is set.
		/// </summary>
		int RoomSelectedIndexAfterFSSignal;
		/// <summary>
		/// The highest step Index. A value of -1 means no sequence has been loaded, and both move
		/// buttons then do nothing. Deleting a row lowers it by one.
		/// </summary>
		int _maxSequenceId = -1;
		/// <summary>
		/// Set by the radio buttons so the next room-list rebuild restores the previously chosen
		/// room.
		/// </summary>
		bool saveOldSectedRoom;

		int previusIndex = -1;
		/// <summary>
		/// Caption array from the caller. Entries 19 to 35 are the action names listed per signal
		/// kind.
		/// </summary>
		private string[] cap;
		private IList<Sequence> sequence;

		#endregion

		private CustomDispatcher _cDisp;
		private dsFxSignalsToShow _dsSequences;
		private EditSignalsHelper _currentEditHelper;
		/// <summary>
		/// Lowest step Index. ShowFxSequence only lowers it and numbers from 0, so it stays 0.
		/// </summary>
		private int _minSequenceId = 0;
		/// <summary>
		/// Set when a new row becomes current, so the next combo change loads the row's action
		/// instead of writing the combo's value into the row.
		/// </summary>
		bool isChangedRowAction = false;
		/// <summary>
		/// Same as isChangedRowAction, for the minute and second fields in UpdateDelayDataTime.
		/// </summary>
		bool isChangedRowDelay = false;
		/// <summary>
		/// True while ShowFxSequence adds rows, so cell events raised by binding are ignored.
		/// </summary>
		bool _isOnLoadData = false;
		private int _id = -1;
		/// <summary>
		/// Starts true. CurrentCellChanged does nothing while it is set. Only a successful
		/// ShowExtesionData clears it, and the row handlers set it again.
		/// </summary>
		private bool _isLoadingFromDataSet = true;

		/// <summary>
		/// .ctor
		/// </summary>
		public UC_FxSequenceDataGrid() {
			// Set before InitializeComponent so it is in place before any handler wired by the
			// designer can run.
			AllowMultipleSelection = true;
			InitializeComponent();
			_dicSequences = new Dictionary<int, Sequence>();
			_dicFloors = new SortedDictionary<string, List<string>>();
			_dicCabinet = new SortedDictionary<string, List<string>>();

			// Captions are refreshed whenever the user changes language, and set once now for the
			// current language.
			myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);
			setLanguageCaptions();

			rbIsolate.Checked = true;

			// _cDisp has no initializer, so this always subscribes exactly once per instance.
			if (_cDisp == null) {
				_cDisp = CustomDispatcher.GetInstance();
				_cDisp.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
			}

		}

		#region private Methods

		/// <summary>
		/// The numeric column indexes follow the designer's AddRange order (0 selected, 1 name, 2
		/// inverted, 3 floor, 4 room, 9 cabinet, 13 ActionAsString, 14 DelayAsString). Reordering
		/// the columns there moves these captions onto the wrong columns.
		/// </summary>
		private void setLanguageCaptions() {
			lblFloors.Text = LanguageHolder.GetText("datagrid_Floors", "Floors");
			lblRooms.Text = LanguageHolder.GetText("datagrid_Rooms", "Rooms");
			lblNome.Text = LanguageHolder.GetText("datagrid_FindInName", "Find in name");
			grpFunctions.Text = LanguageHolder.GetText("mEdit_Functions", "Functions");
			rbInclude.Text = LanguageHolder.GetText("mEdit_Include", "Functions and Signals");
			rbExclude.Text = LanguageHolder.GetText("mEdit_Signals", "Signals");
			rbIsolate.Text = LanguageHolder.GetText("mEdit_Functions", "Functions");

			chkShowSelected.Text = LanguageHolder.GetText("mEdit_ShowSelected", "Show only selected Items");
			dtgSignals.Columns[0].HeaderText = LanguageHolder.GetText("dataSelected", "Selected");
			dtgSignals.Columns[3].HeaderText = LanguageHolder.GetText("dataFloor", "Floor");
			dtgSignals.Columns[4].HeaderText = LanguageHolder.GetText("dataRoom", "Room");
			dtgSignals.Columns[2].HeaderText = LanguageHolder.GetText("dataInverted", "Inverted");
			dtgSignals.Columns[1].HeaderText = LanguageHolder.GetText("Label_name", "Name");
			dtgSignals.Columns[9].HeaderText = LanguageHolder.GetText("s_Cabinet", "Cabinet");
			dtgSignals.Columns[13].HeaderText = LanguageHolder.GetText("s_ActionForSequence", "Action");
			dtgSignals.Columns[14].HeaderText = LanguageHolder.GetText("s_Delay", " Pause to Next");

			toolTip1.SetToolTip(btnCancelText, LanguageHolder.GetText("s_Cancel", "Cancel"));

			groupBox1.Text = LanguageHolder.GetText("g_b_Filters", "Filters");
			lblCabinet.Text = LanguageHolder.GetText("s_Cabinet", "Cabinet");
			lbl_Action.Text = LanguageHolder.GetText("s_Action", "Select action");
			lbl_min.Text = LanguageHolder.GetText("s_Minutes", "Minutes");
			lbl_sek.Text = LanguageHolder.GetText("s_Seconds", "s_Seconds");
			toolTip1.SetToolTip(btn_MoveUp, LanguageHolder.GetText("m_moveUP", "Move UP"));
			toolTip1.SetToolTip(btn_MoveDown, LanguageHolder.GetText("m_moveDOWN", "Move DOWN"));
			toolTip1.SetToolTip(butn_DeleteRow, LanguageHolder.GetText("butn_DeleteRow", "Delete Sequence"));

			GB_rowOptions.Text = LanguageHolder.GetText("seqOptions", "Sequence Options");
			groupBoxTimer.Text = LanguageHolder.GetText("s_Delay", " Pause to Next");
		}

		private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language) {
			setLanguageCaptions();
		}

		private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e) {
		  
		}

		#endregion

		#region public methods
		/// <summary>
		/// Saves the name text and the radio states into slot 1. The combo indexes are not captured
		/// here. The show-selected flag is stored as false, and ComboRoomsUpdateSelectedIndex is
		/// set so the next room-list rebuild restores the stored room index.
		/// </summary>
		public void StoreSettings() {
			UserFilterValue uv = UserFilterValue.GetInstance(1);
			uv.TextBoxName = txtSearchInName.Text;
			uv.RadioBtnFunzioniEsclude = rbExclude.Checked;
			uv.RadioBtnFunzioniInclude = rbInclude.Checked;
			uv.RadioBtnFunzioniIsolate = rbIsolate.Checked;
			uv.CheckBoxSoloSelezionati = false;
			uv.ComboRoomsUpdateSelectedIndex = true;
		}

		/// <summary>
		/// Each control set below fires its change handler. _disableRefresh turns those refilters
		/// into no-ops, and one refilter with a room-list rebuild runs at the end.
		/// </summary>
		public void LoadSettings() {
			_disableRefresh = true;
			UserFilterValue uv = UserFilterValue.GetInstance(1);
			chkShowSelected.Checked = uv.CheckBoxSoloSelezionati;
			chkShowSelected.Enabled = false;
			txtSearchInName.Text = uv.TextBoxName;
			// The stored index is applied whenever it is below the item count. The default of -1
			// always passes, and it clears the selection rather than choosing All.
			if (cmbFloors.Items.Count > uv.ComboFloorsSelectedIndex) {
				cmbFloors.SelectedIndex = uv.ComboFloorsSelectedIndex;
			}
			else {
				cmbFloors.SelectedIndex = 0;
			}
			if (cmbRooms.Items.Count > uv.ComboRoomsSelectedIndex) {
				cmbRooms.SelectedIndex = uv.ComboRoomsSelectedIndex;
			}
			else {
				cmbRooms.SelectedIndex = 0;
			}
			rbExclude.Checked = uv.RadioBtnFunzioniEsclude;
			rbInclude.Checked = uv.RadioBtnFunzioniInclude;
			rbIsolate.Checked = uv.RadioBtnFunzioniIsolate;


			_disableRefresh = false;

			FilterDataGridView(true);
		}

		/// <summary>
		/// Selects the first floor and then the first room whose text equals the one chosen in the
		/// start form. Each assignment raises SelectedIndexChanged and so refilters.
		/// </summary>
		public void SelectedLoadSettings() {
			if (StartForm.selectedFloor != null) {
				for (int i = 0; i < cmbFloors.Items.Count; i++) {
					if ((cmbFloors.Items[i].ToString()).Equals(StartForm.selectedFloor) && cmbFloors.Items.Count > i) {
						cmbFloors.SelectedIndex = i;
						break;
					}
				}
			}

			if (StartForm.selectedRoom != null) {
				for (int i = 0; i < cmbRooms.Items.Count; i++) {
					if ((cmbRooms.Items[i].ToString()).Equals(StartForm.selectedRoom) && cmbRooms.Items.Count > i) {
						cmbRooms.SelectedIndex = i;
						break;
					}
				}
			}
		}


		/// <summary>
		/// Walks every row of the table, not only the filtered view. For each selected row it
		/// copies the step's signal and overlays the inverted flag. Pulse count, disarm time and
		/// UseExtensions are overlaid only when the row's matching IsChanged flag is set.
		/// </summary>
		public IList<Fx_Signal> GetSelectedSignals() {
			List<Fx_Signal> listRes = new List<Fx_Signal>();
			foreach (dsFxSignalsToShow.dtFxSignalRow row in _dsSequences.dtFxSignal.Rows) {
				if (Convert.ToBoolean(row.IsSelected)) {
					Sequence tmp = _dicSequences[row.ID];
					Fx_Signal sig = tmp.Signal.GetCopy(_dicSequences[row.ID].Signal);
					sig.Inverted = row.Inverted;
					if (row.IsChangedPirPulse) {
						sig.PirPulseCount = (int)row.PirPulse;
					}
					if (row.IsChangedDesarmTime) {
						sig.SignalDesarmTime = row.DesarmTime;
					}
					if (row.IsChangedUseExtensionData) {
						sig.UseExtensions = true;
					}
					listRes.Add(sig);
				}
			}
			return listRes;
		}

		/// <summary>
		/// Keying a SortedList by the row Index returns the steps in their current order; for
		/// example, rows with Index 2, 0, 1 come back as 0, 1, 2. Two rows with the same Index
		/// would make Add throw ArgumentException.
		/// </summary>
		public IList<Sequence> GetSelectedSequence() {
			SortedList<int, Sequence> listRes = new SortedList<int, Sequence>();
			foreach (dsFxSignalsToShow.dtFxSignalRow row in _dsSequences.dtFxSignal.Rows) {
				if (Convert.ToBoolean(row.IsSelected)) {
					Sequence tmp = _dicSequences[row.ID];
					// Copies the edited action and delay from the row back into the shared
					// Sequence object, so callers see the edits.
					tmp.Action = row.Action;
					tmp.Pause = row.Delay;
					listRes.Add(row.Index, tmp);
				}
			}
			return listRes.Values;
		}
		#endregion

		/// <summary>
		/// False when no edit helper has been given to ShowFxSignals.
		/// </summary>
		bool IsIntruder {
			get {
				if (_currentEditHelper == null) {
					return false;
				}
				return _currentEditHelper.IsIntruder;
			}
		}

		#region public showSequence
		/// <summary>
		/// Loads sequence steps into the table. pk is used as both ID and Index, so right after
		/// loading every row has ID equal to Index. Exceptions inside the load are caught and
		/// discarded, and _isOnLoadData is reset afterwards either way.
		/// </summary>
		public void ShowFxSequence(IList<Sequence> sequence, string[] cap) {

			this.sequence = sequence;
			this.cap = cap;
			_isOnLoadData = true;
			try {
				// Asks listeners to refresh the tree before StartForm.tree is read for floor and
				// room names.
				_cDisp.DispatchCustomMessage(CustomDispatchedMessage.UpdateTreeInfoMessage());
				System.Windows.Forms.TreeView localTree = StartForm.tree;
				BindingSource _bs = (BindingSource)(this.dtgSignals.DataSource);
				_dsSequences = (dsFxSignalsToShow)_bs.DataSource;
				string roomName = string.Empty;
				string floorName = string.Empty;
				string tmpString = string.Empty;
				dsFxSignalsToShow.dtFxSignalDataTable dtSignals = _dsSequences.dtFxSignal;
				_dicSequences = new Dictionary<int, Sequence>();
				_dsSequences.BeginInit();
				int pk = 0;
				int indexPosition = -1;
				foreach (Sequence item in sequence) {
					SearchFloorAndRoomText(localTree, item.Signal.SignalName, item.Signal.Fx_ID, ref floorName, ref roomName);
					if (_dicFloors.ContainsKey(roomName)) {
						if (!_dicFloors[roomName].Contains(floorName)) {
							_dicFloors[roomName].Add(floorName);
						}
					}
					else {
						_dicFloors.Add(roomName, new List<string>());
						_dicFloors[roomName].Add(floorName);
					}
					indexPosition = pk;
					if (indexPosition < _minSequenceId) {
						_minSequenceId = indexPosition;
					}
					if (indexPosition > _maxSequenceId) {
						_maxSequenceId = indexPosition;
					}
					// Arguments are passed positionally into GetRowFromSequence's parameters in
					// declared order.
					_dsSequences.dtFxSignal.AdddtFxSignalRow(GetRowFromSequence(item, indexPosition, pk, floorName, roomName));


					_dicSequences.Add(pk, item);
					pk++;
				}
				_dsSequences.EndInit();
				
				// Rebuilds the filter combos from the lookups just filled.
				SetupComboBox();
			}
			catch (Exception e) {

			}

			_isOnLoadData = false;
		}

		/// <summary>
		/// Every step starts selected, so all of them are returned by GetSelectedSequence. Pause is
		/// split into minutes and seconds: 125 gives 2 and 5, shown as "2m 5s".
		/// </summary>
		private dsFxSignalsToShow.dtFxSignalRow GetRowFromSequence(Sequence sequenceToShow, int index, int key, string roomName, string floorName) {

			dsFxSignalsToShow.dtFxSignalRow dr = _dsSequences.dtFxSignal.NewdtFxSignalRow();
			dr.SignalName = sequenceToShow.Signal.SignalName;
			dr.Action = sequenceToShow.Action;
			dr.Delay = sequenceToShow.Pause;
			dr.ID = index;
			dr.Index = key;
			dr.Room = roomName;
			dr.Floor = floorName;
			dr.IsSelected = true;
			int delayMin = sequenceToShow.Pause / 60;
			int delaSec = sequenceToShow.Pause - delayMin * 60;
			dr.ActionAsString = GetStringForActionOnLoad(sequenceToShow.Action, sequenceToShow.SignalArt);
			dr.DelayAsString = delayMin.ToString() + "m " + delaSec + "s";
			dr.FunctionUsage = _functionConfig.GetFxUsed(sequenceToShow.Signal.Fx_ID);

			return dr;
		}

		/// <summary>
		/// Builds the same caption list per signal kind as SetCboActions, so the text stored here
		/// matches the combo item at the same index. For example, Fx_Alarm with action 2 gives
		/// cap[28]. An index past the list end gives an empty string.
		/// </summary>
		private string GetStringForActionOnLoad(Int32 index, string functionType) {
			string ret = "";
			List<string> options = new List<string>();
			switch (functionType) {
				case "Fx_Dimmer":
					options.Add(cap[20]);

					options.Add(cap[21]);
					options.Add(cap[22]);
					options.Add(cap[23]);
					options.Add(cap[24]);
					options.Add(cap[25]);
					break;

				case "Fx_Alarm":

					options.Add(cap[26]);

					options.Add(cap[27]);
					options.Add(cap[28]);
					options.Add(cap[29]);
					break;

				case "Fx_Window":
				case "Fx_Rollerblind":

					options.Add(cap[30]);

					options.Add(cap[31]);
					break;

				case "Fx_TempReg":

					options.Add(cap[32]);

					options.Add(cap[33]);
					options.Add(cap[34]);
					options.Add(cap[35]);
					break;

				default:
					options.Add(cap[20]);

					options.Add(cap[19]);
					break;
			}
			if (options.Count > index) {
				ret = options[index];
			}
			return ret;
		}

		#endregion

		#region public showFxSignals
		/// <summary>
		/// Alternative loader for plain signal lists. Locations come from the module config, and
		/// the tree is searched only when both floor and room are empty. Each row gets a running
		/// ID, and rows are marked selected when the edit helper contains the signal. _dicSequences
		/// is not filled here.
		/// </summary>
		public void ShowFxSignals(IList<Fx_Signal> signals, bool invertAllowed, EditSignalsHelper editHelper) {
			_currentEditHelper = editHelper;
			int newKey = 0;
			try {
				_cDisp.DispatchCustomMessage(CustomDispatchedMessage.UpdateTreeInfoMessage());
				System.Windows.Forms.TreeView localTree = StartForm.tree;
				BindingSource _bs = (BindingSource)(this.dtgSignals.DataSource);
				_dsSequences = (dsFxSignalsToShow)_bs.DataSource;
				dsFxSignalsToShow.dtFxSignalDataTable dtSignals = _dsSequences.dtFxSignal;
				if (editHelper != null) {
					if (editHelper.CurrentSignals != null) {
						if (editHelper.CurrentSignals.Count > 0) {
							// Replaces each entry of signals that IndexOf finds equal to one of
							// the helper's current signals with the helper's object.
							foreach (Fx_Signal item in editHelper.CurrentSignals) {
								int _fxId = signals.IndexOf(item);
								if (_fxId >= 0) {
									signals[_fxId] = item;
								}
							}
						}
					}
				}
				string roomName = string.Empty;
				string floorName = string.Empty;
				string cabinetName = string.Empty;
				_dsSequences.BeginInit();
				// Suspends notifications, index maintenance and constraints during the bulk add
				// until EndLoadData.
				_dsSequences.dtFxSignal.BeginLoadData();

				foreach (Fx_Signal signal in signals) {
					roomName = string.Empty;
					floorName = string.Empty;
					cabinetName = string.Empty;
					ModuleLocation loc = _moduleConfig.Get_ModulePlace(signal.ModulId);
					floorName = loc.Floor;
					roomName = loc.Room;
					// A location's Cabinet is preferred, and SubCabinet is used only when Cabinet
					// is empty.
					if (!string.IsNullOrEmpty(loc.Cabinet)) {//search for cabinet
						cabinetName = loc.Cabinet;
					}
					else if (!string.IsNullOrEmpty(loc.SubCabinet)) {
						cabinetName = loc.SubCabinet;
					}

					if (string.IsNullOrEmpty(floorName)) {
						floorName = _stdFloor;
					}
					if (string.IsNullOrEmpty(roomName)) {
						roomName = _stdRoom;
					}
					if (_dicFloors.ContainsKey(floorName)) {
						if (!_dicFloors[floorName].Contains(roomName)) {
							_dicFloors[floorName].Add(roomName);
						}
					}
					else {
						_dicFloors.Add(floorName, new List<string>());
						_dicFloors[floorName].Add(roomName);
					}
                    
					bool isIntruder = editHelper != null && editHelper.ContainsSignal(signal);
					bool NeedRestoreRoom = false;
					if (string.IsNullOrEmpty(roomName) && string.IsNullOrEmpty(floorName)) {
						SearchFloorAndRoomText(localTree, signal.SignalName, signal.Fx_ID, ref roomName, ref floorName);
						NeedRestoreRoom = true;
					}
					// A signal with no place at all, whose name lacks the "(Fx)" prefix, is
					// grouped under the start form's cabinet label.
					if (string.IsNullOrEmpty(roomName) && string.IsNullOrEmpty(floorName) && string.IsNullOrEmpty(cabinetName)) {
						if (!signal.SignalName.StartsWith("(Fx)")) {
							cabinetName = StartForm.cabinetTxtLabel;
						}
					}
					if (cabinetName != null) {
						if (!_dicCabinet.ContainsKey(cabinetName)) {
							_dicCabinet.Add(cabinetName, new List<string>());
						}
					}
					dtSignals.AdddtFxSignalRow(GetDataRowFromSignal(signal, newKey,
								 floorName, roomName, cabinetName, isIntruder));
					// The floor and room found in the tree are added to the lookups only after the
					// row is built, then cleared from the location object.
					if (NeedRestoreRoom) {
						if (_dicFloors.ContainsKey(floorName)) {
							if (!_dicFloors[floorName].Contains(roomName)) {
								_dicFloors[floorName].Add(roomName);
							}
						}
						else {
							_dicFloors.Add(floorName, new List<string>());
							_dicFloors[floorName].Add(roomName);
						}
						NeedRestoreRoom = false;
						loc.Room = null;
						loc.Floor = null;
					}
					newKey++;
				}
				_dsSequences.dtFxSignal.EndLoadData();
				_dsSequences.EndInit();
				dtgSignals.Columns["Inverted"].Visible = invertAllowed;

				// A single floor key makes the floor filter pointless, so both the column and its
				// panel are hidden.
				if (_dicFloors.Keys.Count == 1) {
					dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = false;
					pnlFilterLeftFloor.Visible = false;
				}
				else {
					dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = true;
					pnlFilterLeftFloor.Visible = true;
				}
				SetupComboBox();
				if (editHelper != null && editHelper.CurrentSignals != null && editHelper.CurrentSignals.Count > 0) {
					uv.CheckBoxSoloSelezionati = true;
				}
				else {
					uv.CheckBoxSoloSelezionati = false;
				}
			}
			catch (Exception ex) {
			}
		}



		/// <summary>
		/// Maps the depth of the tree node whose location has this function id onto floor and room
		/// names. In a multi-floor layout, level 2 takes the parent as the floor and level 3 takes
		/// the parent as the room and the grandparent as the floor. Otherwise, level 2 takes the
		/// parent as the room and level 3 takes the parent as the floor. When no node matches, both
		/// names are left untouched.
		/// </summary>
		private void SearchFloorAndRoomText(System.Windows.Forms.TreeView tree, string FunctionName, Int32 fxId, ref string NameRoom, ref string NameFloor) {

			TreeNode _tn = SearchNodes(tree.Nodes, FunctionName, fxId);

			if (_tn != null) {
				switch (_tn.Level) {
					case 1:
						if (_moduleConfig.IsMultiFloors) {
							NameRoom = string.Empty;
						}
						else {
							NameFloor = string.Empty;
						}


						break;
					case 2:
						if (_moduleConfig.IsMultiFloors) {
							TreeNode tn = _tn.Parent;
							NameRoom = string.Empty;
							NameFloor = tn.Text;
						}
						else {
							TreeNode tn = _tn.Parent;
							NameRoom = tn.Text;
							NameFloor = string.Empty;

						}
						break;
					case 3:
						if (_moduleConfig.IsMultiFloors) {
							TreeNode tn = _tn.Parent;
							TreeNode tn1 = tn.Parent;
							NameRoom = tn.Text;
							NameFloor = tn1.Text;
							break;
						}
						else {
							NameFloor = _tn.Parent.Text;
						}
						break;
				}
			}
		}


		/// <summary>
		/// Depth-first search in tree order that returns the first node whose Tag is a
		/// ModuleLocation with a matching FunctionId. A matching node's children are not searched,
		/// and null means no match.
		/// </summary>
		private TreeNode SearchNodes(TreeNodeCollection nodes, string FunctionName, int FunctionId) {
			TreeNode result = null;
			ModuleLocation loc;
			foreach (TreeNode node in nodes) {
				loc = node.Tag as ModuleLocation;
				if (loc != null) {
					if (loc.FunctionId == FunctionId) {
						result = node;
					}
					else {
						result = SearchNodes(node.Nodes, FunctionName, FunctionId);
					}
				}
				else {
					result = SearchNodes(node.Nodes, FunctionName, FunctionId);
				}
				if (result != null) {
					break;
				}
			}
			return result;
		}

		

		/// <summary>
		/// Any signal in StartForm.SignalTocheck with the same Fx_ID and name forces the row
		/// selected and takes that entry's Inverted value. Unselected signals get Inverted reset to
		/// 0 on the passed object itself.
		/// </summary>
		private dsFxSignalsToShow.dtFxSignalRow GetDataRowFromsequenceSignal(
			Fx_Signal signal, int tempPk, string floor, string room, string cabinet, bool selected) {
			if (StartForm.SignalTocheck != null)
				if (StartForm.SignalTocheck.Count > 0)
					foreach (Fx_Signal fx_signal in StartForm.SignalTocheck)
						if (signal.Fx_ID == fx_signal.Fx_ID && signal.SignalName.Equals(fx_signal.SignalName)) {
							selected = true;
							signal.Inverted = fx_signal.Inverted;
						}
			if (!selected) {
				signal.Inverted = 0;
			}

			dsFxSignalsToShow.dtFxSignalRow dataRow = null;
			dataRow = _dsSequences.dtFxSignal.NewdtFxSignalRow();
			dataRow.ID = tempPk;
			dataRow.SignalName = signal.SignalName;
			dataRow.Floor = floor;
			dataRow.Room = room;
			dataRow.IsSelected = selected;
			dataRow.Inverted = signal.Inverted;
			dataRow.Cabinet = cabinet;
			dataRow.IsFunction = signal.SignalName.StartsWith("(Fx)");
			dataRow.PirPulse = signal.PirPulseCount;
			dataRow.DesarmTime = signal.SignalDesarmTime;
			dataRow.IsChangedPirPulse = false;
			dataRow.IsChangedDesarmTime = false;
			dataRow.IsChangedUseExtensionData = false;
			dataRow.UseExtensionData = signal.UseExtensions;

			var v = mySignals.Get_DuplineSignal(signal.Fx_ID);
			// A signal counts as in use when its config entry has a non-negative OutputControlled
			// or SignalUsedByFx. Functions take their usage from the function config instead;
			// other signals get 2 when in use and 1 otherwise.
			SignalInUse = ((v == null) ? false : ((v.OutputControlled >= 0) || (v.SignalUsedByFx >= 0)));
			if (dataRow.IsFunction) {
				dataRow.FunctionUsage = _functionConfig.GetFxUsed(signal.Fx_ID);
			}
			else if (SignalInUse) {
				dataRow.FunctionUsage = 2;
			}
			else {
				dataRow.FunctionUsage = 1;
			}
			return dataRow;
		}

		/// <summary>
		/// Builds the same row, by the same rules, as GetDataRowFromsequenceSignal.
		/// </summary>
		private dsFxSignalsToShow.dtFxSignalRow GetDataRowFromSignal(Fx_Signal signal, int tempPk, string floor, string room, string cabinet, bool selected) {
			if (StartForm.SignalTocheck != null)
				if (StartForm.SignalTocheck.Count > 0)
					foreach (Fx_Signal fx_signal in StartForm.SignalTocheck)
						if (signal.Fx_ID == fx_signal.Fx_ID && signal.SignalName.Equals(fx_signal.SignalName)) {
							selected = true;
							signal.Inverted = fx_signal.Inverted;
						}

			if (!selected) {
				signal.Inverted = 0;
			}
			dsFxSignalsToShow.dtFxSignalRow dataRow = null;
			dataRow = _dsSequences.dtFxSignal.NewdtFxSignalRow();
			dataRow.ID = tempPk;
			dataRow.SignalName = signal.SignalName;
			dataRow.Floor = floor;
			dataRow.Room = room;
			dataRow.IsSelected = selected;
			dataRow.Inverted = signal.Inverted;
			dataRow.Cabinet = cabinet;
			dataRow.IsFunction = signal.SignalName.StartsWith("(Fx)");
			dataRow.PirPulse = signal.PirPulseCount;
			dataRow.DesarmTime = signal.SignalDesarmTime;
			dataRow.IsChangedPirPulse = false;
			dataRow.IsChangedDesarmTime = false;
			dataRow.IsChangedUseExtensionData = false;
			dataRow.UseExtensionData = signal.UseExtensions;

			var v = mySignals.Get_DuplineSignal(signal.Fx_ID);
			SignalInUse = ((v == null) ? false : ((v.OutputControlled >= 0) || (v.SignalUsedByFx >= 0)));
			if (dataRow.IsFunction) {
				dataRow.FunctionUsage = _functionConfig.GetFxUsed(signal.Fx_ID);
			}
			else if (SignalInUse) {
				dataRow.FunctionUsage = 2;
			}
			else {
				dataRow.FunctionUsage = 1;
			}
			return dataRow;
		}
		#endregion

		#region Events Handlers

		/// <summary>
		/// Header cells have index -1 and are skipped. The casts expect the IsFunction and
		/// FunctionUsage cells of every row to hold a bool and an int.
		/// </summary>
		private void dtgSignals_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.ColumnIndex == -1 || e.RowIndex == -1) {
				return;
			}
			bool isFunction = (bool)dtgSignals["isFunctionDataGridViewCheckBoxColumn", e.RowIndex].Value;
			int FunctionUsageIndex = (int)dtgSignals["FunctionUsage", e.RowIndex].Value;
			if (dtgSignals.Columns[e.ColumnIndex].Name == "signalNameDataGridViewTextBoxColumn") {
				e.CellStyle.ForeColor = Utils.GetForeTextColorByUsage(FunctionUsageIndex);
				// Keeps the usage color on the name cell when its row is selected, instead of the
				// default selection text color.
				if (e.ColumnIndex == 1) {
					e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
				}
			}
			if (isFunction) {
				e.CellStyle.BackColor = Color.LightYellow;
			}
			else {
				e.CellStyle.BackColor = Color.White;
			}
			dtgSignals.Columns[0].ReadOnly = true;

		}

		private void dtgSignals_CellContentClick(object sender, DataGridViewCellEventArgs e) {
		}

		/// <summary>
		/// The order in which items are added defines the action number stored in Sequence.Action
		/// and in the row. It must stay in step with GetStringForActionOnLoad.
		/// </summary>
		private void SetCboActions(Sequence Tmp) {
			comboBoxOptions.Items.Clear();
			switch (Tmp.SignalArt) {
				case "Fx_Dimmer":

					comboBoxOptions.Items.Add(cap[20]);

					comboBoxOptions.Items.Add(cap[21]);
					comboBoxOptions.Items.Add(cap[22]);
					comboBoxOptions.Items.Add(cap[23]);
					comboBoxOptions.Items.Add(cap[24]);
					comboBoxOptions.Items.Add(cap[25]);
					break;

				case "Fx_Alarm":

					comboBoxOptions.Items.Add(cap[26]);

					comboBoxOptions.Items.Add(cap[27]);
					comboBoxOptions.Items.Add(cap[28]);
					comboBoxOptions.Items.Add(cap[29]);
					break;

				case "Fx_Window":
				case "Fx_Rollerblind":

					comboBoxOptions.Items.Add(cap[30]);

					comboBoxOptions.Items.Add(cap[31]);
					break;

				case "Fx_TempReg":

					comboBoxOptions.Items.Add(cap[32]);

					comboBoxOptions.Items.Add(cap[33]);
					comboBoxOptions.Items.Add(cap[34]);
					comboBoxOptions.Items.Add(cap[35]);
					break;

				default:
					comboBoxOptions.Items.Add(cap[20]);

					comboBoxOptions.Items.Add(cap[19]);
					break;
			}
		}


		/// <summary>
		/// Commits a dirty cell at once (for example a checkbox toggle) instead of waiting for the
		/// cell to be left. AcceptChanges then marks every row unchanged. The first visible row is
		/// saved and restored because committing and rebinding can scroll the grid.
		/// </summary>
		private void dtgSignals_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
			int firstDisplayed = dtgSignals.FirstDisplayedScrollingRowIndex;
			dtgSignals.SuspendLayout();
			dtgSignals.Enabled = false;
			dtgSignals.CommitEdit(DataGridViewDataErrorContexts.Commit);
			dtgSignals.EndEdit();
			_dsSequences.dtFxSignal.AcceptChanges();
			dtgSignals.ResumeLayout();
			// Setting the scroll index with no rows would be out of range.
			if (dtgSignals.RowCount > 0) {
				dtgSignals.FirstDisplayedScrollingRowIndex = firstDisplayed;
			}
			dtgSignals.Enabled = true;
		}
		#endregion

		#region check_functions

		/// <summary>
		/// Item 0 of every combo is "All", which is why the filter treats index 0 as no criterion.
		/// Empty names are skipped. Rooms from all floors are listed, and each floor's list is
		/// sorted in place.
		/// </summary>
		private void SetupComboBox() {
			cmbFloors.SuspendLayout();
			cmbRooms.SuspendLayout();
			cmbCabinet.SuspendLayout();
			cmbFloors.Items.Clear();
			cmbRooms.Items.Clear();
			cmbCabinet.Items.Clear();
			cmbFloors.Items.Add(LanguageHolder.GetText("s_All", "All"));
			cmbRooms.Items.Add(LanguageHolder.GetText("s_All", "All"));
			cmbCabinet.Items.Add(LanguageHolder.GetText("s_All", "All"));
			foreach (KeyValuePair<string, List<string>> item in _dicFloors) {
				if (!item.Key.Equals("")) {
					cmbFloors.Items.Add(item.Key);
				}
				_dicFloors[item.Key].Sort();
				foreach (string room in _dicFloors[item.Key]) {
					if (!room.Equals("")) {
						cmbRooms.Items.Add(room);
					}
				}
			}
			foreach (KeyValuePair<string, List<string>> item in _dicCabinet) {
				if (!item.Key.Equals("")) {
					cmbCabinet.Items.Add(item.Key);
				}
			}
			cmbCabinet.ResumeLayout();
			cmbFloors.ResumeLayout();
			cmbRooms.ResumeLayout();
		}

		/// <summary>
		/// Resetting rooms to All raises its own SelectedIndexChanged, which refilters once. This
		/// handler then filters again and rebuilds the room list for the chosen floor. The trailing
		/// checks restore All in any combo the rebuild left without a selection.
		/// </summary>
		private void cmbFloors_SelectionChangeCommitted(object sender, EventArgs e) {
			RoomSelectedIndexAfterFSSignal = 0;
			cmbRooms.SelectedIndex = 0;
			FilterDataGridView(true);
			if (cmbFloors.SelectedIndex > 0) {
				pnlFilterLeftCabinet.Visible = false;
			}
			if (cmbRooms.SelectedIndex == -1) {
				cmbRooms.SelectedIndex = 0;
			}
			if (cmbFloors.SelectedIndex == -1) {
				cmbFloors.SelectedIndex = 0;
			}
			if (cmbCabinet.SelectedIndex == -1) {
				cmbCabinet.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Refilters without rebuilding the room list. Choosing a specific room hides the cabinet
		/// filter.
		/// </summary>
		private void cmbRooms_SelectionChangeCommitted(object sender, EventArgs e) {
			FilterDataGridView(false);
			if (cmbRooms.SelectedIndex > 0) {
				pnlFilterLeftCabinet.Visible = false;
			}
			if (cmbRooms.SelectedIndex == -1) {
				cmbRooms.SelectedIndex = 0;
			}
			if (cmbFloors.SelectedIndex == -1) {
				cmbFloors.SelectedIndex = 0;
			}
			if (cmbCabinet.SelectedIndex == -1) {
				cmbCabinet.SelectedIndex = 0;
			}
		}

		private void txtSearchInName_TextChanged(object sender, EventArgs e) {
			FilterDataGridView(false);
			if (txtSearchInName.Text == "") {
				btnCancelText.Visible = false;
			}
			else {
				btnCancelText.Visible = true;
			}
		}

		/// <summary>
		/// A change within the radio group fires this once for the button unchecked and once for
		/// the one checked, so the grid is filtered twice.
		/// </summary>
		private void OnRadioButtonsCheckedChanged(object sender, EventArgs e) {
			saveOldSectedRoom = true;
			FilterDataGridView(false);
		}

		private void chkShowSelected_CheckedChanged(object sender, EventArgs e) {
			if (!_disableRefresh) {
				FilterDataGridView(false);
			}
		}

		private void SetEnableUserFilter(bool enabled) {
			pnlFilterLeft.Enabled = enabled;
			grpFunctions.Enabled = enabled;
			txtSearchInName.Enabled = enabled;
		}

		/// <summary>
		/// Counts rows with IsSelected = 1 across the whole table. Because each name is inserted at
		/// the front, the tooltip lists names in reverse row order, under the header inserted last.
		/// </summary>
		private void UpdateSelectedCounterAndTooltip() {
			if (_dsSequences != null) {
				DataRow[] dr = _dsSequences.dtFxSignal.Select("IsSelected = 1");
				int selectedCount = dr.Length;
				if (!AllowMultipleSelection && selectedCount > 1) {
					selectedCount = 1;
				}
				if (selectedCount > 0) {
					chkShowSelected.Text = string.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), selectedCount);
					StringBuilder sbButton = new StringBuilder();
					string SignalName;
					foreach (DataRow row in dr) {
						SignalName = (row["SignalName"] as string);
						SignalName += Environment.NewLine;
						sbButton.Insert(0, SignalName);
					}
					sbButton.Insert(0, LanguageHolder.GetText("mEdit_CurrentSelected", "Current selected: ") + Environment.NewLine);
					toolTip1.SetToolTip(chkShowSelected, sbButton.ToString());
				}
				else {
					chkShowSelected.Text = string.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), "");
					toolTip1.SetToolTip(chkShowSelected, LanguageHolder.GetText("mEdit_NoItemSelected", "No items selected"));
				}
			}
		}

		/// <summary>
		/// Builds one filter from every active control. Combo index 0 (All) adds no criterion, and
		/// the Include radio adds no IsFunction criterion. The sort puts plain signals before
		/// functions and then orders by Index, so a move reorders the grid at once.
		/// </summary>
		private void FilterDataGridView(bool UpdateRoomList) {
			if (_disableRefresh)
				return;
			RoomSelectedIndexAfterFSSignal = 0;
			try {

				BindingSource _bs = (BindingSource)(this.dtgSignals.DataSource);
				SignalQueryFilter sqf = new SignalQueryFilter();

				if (chkShowSelected.Checked) {
					sqf.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "true");

				}
				else {
					sqf.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "false");
				}

				if (cmbFloors.SelectedItem != null && !string.IsNullOrEmpty(cmbFloors.SelectedItem.ToString()))
					if (cmbFloors.SelectedIndex > 0) {
						sqf.AddCritria(SignalQueryFilter.Keys.Floor, cmbFloors.SelectedItem.ToString());
					}
				if (cmbRooms.SelectedItem != null && !string.IsNullOrEmpty(cmbRooms.SelectedItem.ToString()))
					if (cmbRooms.SelectedIndex > 0) {
						sqf.AddCritria(SignalQueryFilter.Keys.Room, cmbRooms.SelectedItem.ToString());
						RoomSelectedIndexAfterFSSignal = cmbRooms.SelectedIndex;
					}
				if (cmbCabinet.SelectedItem != null && !string.IsNullOrEmpty(cmbCabinet.SelectedItem.ToString()))
					if (cmbCabinet.SelectedIndex > 0) {
						sqf.AddCritria(SignalQueryFilter.Keys.Cabinet, cmbCabinet.SelectedItem.ToString());
					}
				if (!string.IsNullOrEmpty(txtSearchInName.Text)) {
					sqf.AddCritria(SignalQueryFilter.Keys.Name, txtSearchInName.Text);
				}
				if (rbExclude.Checked) {
					sqf.AddCritria(SignalQueryFilter.Keys.IsFunction, "false");
				}
				else if (rbIsolate.Checked) {
					sqf.AddCritria(SignalQueryFilter.Keys.IsFunction, "true");
				}
				DataView _dw = _dsSequences.dtFxSignal.DefaultView;
				_dw.RowFilter = sqf.GetDataViewFilter();
				_dw.Sort = "IsFunction asc, Index";
				_bs.DataSource = _dw;
				// In a multi-floor layout, the room combo is refilled with only the rooms under
				// the key equal to the selected floor text. The restores below then set
				// SelectedIndex, which re-enters this method through the rooms handler without a
				// rebuild.
				if (UpdateRoomList) {
					if (_moduleConfig.IsMultiFloors) {
						if (cmbFloors.SelectedItem != null) {
							cmbRooms.Items.Clear();
							cmbRooms.Items.Add(LanguageHolder.GetText("s_All", "All"));
							foreach (KeyValuePair<string, List<string>> item in _dicFloors) {
								if (item.Key.ToString() == cmbFloors.SelectedItem.ToString()) {
									foreach (string room in _dicFloors[item.Key]) {
										if (!room.Equals("")) {
											cmbRooms.Items.Add(room);
										}
									}
								}
							}
						}
					}
					if (cmbRooms.Items.Count > uv.ComboRoomsSelectedIndex && uv.ComboRoomsUpdateSelectedIndex) {
						cmbRooms.SelectedIndex = uv.ComboRoomsSelectedIndex;
						uv.ComboRoomsUpdateSelectedIndex = false;
					}
					if (cmbRooms.Items.Count > RoomSelectedIndexAfterFSSignal && saveOldSectedRoom) {
						cmbRooms.SelectedIndex = RoomSelectedIndexAfterFSSignal;
						saveOldSectedRoom = false;
					}
				}
			}
			catch (Exception e) {

			}
		}

		/// <summary>
		/// Runs only after loading has finished, when a row is current. It fills the action combo
		/// for the step's kind and sets both load flags, so the value-change events raised by the
		/// next assignments copy the row's values into the controls instead of overwriting the row.
		/// </summary>
		private void dtgSignals_CurrentCellChanged(object sender, EventArgs e) {
			if (_isLoadingFromDataSet || _isOnLoadData || dtgSignals.CurrentRow == null) {
				return;
			}
			SetupMoveButtons();
			_isLoadingFromDataSet = true;
			try {
				if (dtgSignals.CurrentRow == null)
					return;
				_id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
				Sequence Tmp = _dicSequences[_id];
				string signalFunction = (string)dtgSignals.CurrentRow.Cells[1].Value;
				dsFxSignalsToShow.dtFxSignalRow dataRow = dsFxSignalsToShow.dtFxSignal.FindByID(_id);
				SetCboActions(Tmp);

				#region Delay
				int delay = Tmp.Pause;

				int delaySec = 0;
				int delayMin = 0;
				delayMin = delay / 60;

				isChangedRowAction = true;
				isChangedRowDelay = true;
				UpdateDelayDataTime();

				comboBoxOptions.SelectedIndex = Tmp.Action;

				lblSignalNameForExtension.Text = Tmp.Signal.SignalName;

				_fxSignalUtils.Get_IoArt(Tmp.Signal);
				#endregion
			}


			catch (Exception es) {
				throw es;
			}
			finally {
			}
		}

		/// <summary>
		/// Enables each button only when a neighbour exists in that direction. With steps 0 to 2,
		/// Index 2 disables Down and Index 0 disables Up.
		/// </summary>
		private void SetupMoveButtons() {
			int seqIndex = (int)dtgSignals.CurrentRow.Cells["Index"].Value;
			btn_MoveDown.Enabled = (seqIndex < _maxSequenceId);
			btn_MoveUp.Enabled = (seqIndex > _minSequenceId);
		}

		/// <summary>
		/// Shows the bottom panel for the current row. This is the only place that clears
		/// _isLoadingFromDataSet, and an early return or an exception leaves it set.
		/// </summary>
		private void ShowExtesionData() {
			_isLoadingFromDataSet = true;
			try {
				if (dtgSignals.CurrentRow == null)
					return;
				_id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
				Sequence Tmp = _dicSequences[_id];
				Pan_ArmTime_Pulses.Visible = true;

				dsFxSignalsToShow.dtFxSignalRow dataRow = dsFxSignalsToShow.dtFxSignal.FindByID(_id);
			}


			catch (Exception es) {
				throw es;
			}
			finally {
			}
			_isLoadingFromDataSet = false;
		}

		/// <summary>
		/// Uses entries 3 to 5 of its own array, separately from cap.
		/// </summary>
		public void SetCaptions(string[] captions) {

			dtgSignals.Columns["Inverted"].HeaderText = captions[3];
			lbl_min.Text = captions[4];
			lbl_sek.Text = captions[5];
		}

		private void dtgSignals_CellEnter(object sender, DataGridViewCellEventArgs e) {
			if (!_isOnLoadData) {
				ShowExtesionData();
			}
		}

		private void dtgSignals_CellLeave(object sender, DataGridViewCellEventArgs e) {
		}

		/// <summary>
		/// Clearing the text raises TextChanged, which refilters and hides this button again.
		/// </summary>
		private void btnCancelText_Click(object sender, EventArgs e) {
			txtSearchInName.Text = "";
			btnCancelText.Visible = false;
		}

		private void TxtMouseClickEvent(object sender, EventArgs e) {
			txtSearchInName.BackColor = Color.Bisque;
		}

		private void txtMouseLeaveEvent(object sender, EventArgs e) {
			txtSearchInName.BackColor = Color.White;
		}

		#endregion

		/// <summary>
		/// Resets floor and room to All before filtering, since the cabinet filter replaces them.
		/// The floor panel returns only when the cabinet is All and the floor combo has more than
		/// its All entry.
		/// </summary>
		private void cmbCabinet_SelectionChangeCommitted(object sender, EventArgs e) {
			RoomSelectedIndexAfterFSSignal = 0;
			cmbRooms.SelectedIndex = 0;
			cmbFloors.SelectedIndex = 0;
			FilterDataGridView(true);
			if (cmbCabinet.SelectedIndex > 0) {
				pnlFilterLeftRoom.Visible = false;
			}
			else {
				pnlFilterLeftRoom.Visible = true;
			}
			if (cmbCabinet.SelectedIndex < 1 && cmbFloors.Items.Count > 1) {
				pnlFilterLeftFloor.Visible = true;
			}
			else {
				pnlFilterLeftFloor.Visible = false;
			}
			if (cmbRooms.SelectedIndex == -1) {
				cmbRooms.SelectedIndex = 0;
			}
			if (cmbFloors.SelectedIndex == -1) {
				cmbFloors.SelectedIndex = 0;
			}
			if (cmbCabinet.SelectedIndex == -1) {
				cmbCabinet.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The -1 check skips grids loaded without a sequence. The button's enabled state keeps
		/// seqIndex - 1 at or above the minimum.
		/// </summary>
		private void btn_MoveUp_Click(object sender, EventArgs e) {
			if (_maxSequenceId == -1)
				return;
			int seqIndex = (int)dtgSignals.CurrentRow.Cells["Index"].Value;
			SwapSequenceItem(seqIndex, seqIndex - 1);
		}

		private void btn_MoveDown_Click(object sender, EventArgs e) {
			if (_maxSequenceId == -1)
				return;
			int seqIndex = (int)dtgSignals.CurrentRow.Cells["Index"].Value;
			SwapSequenceItem(seqIndex, seqIndex + 1);
		}

		/// <summary>
		/// Swaps the Index values of two rows; for example, rows at 1 and 2 trade to 2 and 1. ID is
		/// not touched, so _dicSequences lookups stay valid, and the Index sort moves the rows in
		/// the view.
		/// </summary>
		private void SwapSequenceItem(int currentIndexPosition, int newIndexPosition) {
			dsFxSignalsToShow.dtFxSignalRow FirstIndex = GetRowBySequenceIndex(currentIndexPosition);
			dsFxSignalsToShow.dtFxSignalRow secondIndex = GetRowBySequenceIndex(newIndexPosition);
			FirstIndex.Index = newIndexPosition;
			secondIndex.Index = currentIndexPosition;
			SetupMoveButtons();
		}
		/// <summary>
		/// Searches the whole table, not the filtered view. With no matching row, dr[0] throws
		/// IndexOutOfRangeException.
		/// </summary>
		private dsFxSignalsToShow.dtFxSignalRow GetRowBySequenceIndex(int sequenceIndex) {
			string filterString = string.Format("Index = {0}", sequenceIndex.ToString());
			DataRow[] dr = _dsSequences.dtFxSignal.Select(filterString);
			return (dsFxSignalsToShow.dtFxSignalRow)dr[0];
		}

		/// <summary>
		/// In load mode it shows the row's stored action. Otherwise it writes the chosen index and
		/// its text into the row only; GetSelectedSequence later copies the action into the
		/// Sequence. Exceptions here, such as from a null SelectedItem, are absorbed by the empty
		/// catch.
		/// </summary>
		private void comboBoxOptions_SelectedValueChanged(object sender, EventArgs e) {
			_isLoadingFromDataSet = true;
			try {
				if (dtgSignals.CurrentRow == null)
					return;
				_id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
				Sequence Tmp = _dicSequences[_id];

				dsFxSignalsToShow.dtFxSignalRow dataRow = dsFxSignalsToShow.dtFxSignal.FindByID(_id);

				if (isChangedRowAction) {
					comboBoxOptions.SelectedIndex = dataRow.Action;
					isChangedRowAction = false;
				}
				else {
					dataRow.Action = comboBoxOptions.SelectedIndex;
					dataRow.ActionAsString = comboBoxOptions.SelectedItem.ToString();
				}
			}
			catch {
			}
		}

		private void num_Seconds_ValueChanged(object sender, EventArgs e) {
			UpdateDelayDataTime();
		}

		private void num_Minutes_ValueChanged(object sender, EventArgs e) {
			UpdateDelayDataTime();
		}

		/// <summary>
		/// Load mode splits the row's Delay, so 125 becomes 2 minutes and 5 seconds. The flag is
		/// cleared only after both fields are set, so the ValueChanged events these assignments
		/// raise re-enter in load mode and never write a half-updated delay. Write mode stores, for
		/// example, 3 minutes 10 seconds as 190 and "3m 10s" in both the Sequence and the row.
		/// </summary>
		private void UpdateDelayDataTime() {
			_isLoadingFromDataSet = true;
			try {
				if (dtgSignals.CurrentRow == null)
					return;
				_id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
				Sequence Tmp = _dicSequences[_id];

				dsFxSignalsToShow.dtFxSignalRow dataRow = dsFxSignalsToShow.dtFxSignal.FindByID(_id);

				if (isChangedRowDelay) {
					#region Delay
					int delay = dataRow.Delay;
					int delaySec = delay - ((delay / 60) * 60);
					int delayMin = delay / 60;
					num_Seconds.Value = delaySec;
					num_Minutes.Value = delayMin;
					isChangedRowDelay = false;
					#endregion
				}
				else {
					#region Delay
					int delaySec = (int)num_Seconds.Value;
					int delayMin = (int)num_Minutes.Value;
					Tmp.Pause = (delayMin * 60) + delaySec;
					dataRow.Delay = (delayMin * 60) + delaySec;
					dataRow.DelayAsString = delayMin.ToString() + "m " + delaySec + "s";
					#endregion
				}
			}
			catch {
			}
		}

		/// <summary>
		/// Removes the current step and closes the gap in the Index values: deleting Index 1 from 0
		/// to 3 leaves 0 to 2. Its _dicSequences entry remains, but GetSelectedSequence reads only
		/// the table rows, so the step is no longer returned.
		/// </summary>
		private void butn_DeleteRow_Click(object sender, EventArgs e) {
			_isLoadingFromDataSet = true;
			try {
				if (dtgSignals.CurrentRow == null)
					return;
				_id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
				Sequence Tmp = _dicSequences[_id];
				dsFxSignalsToShow.dtFxSignalRow dataRow = dsFxSignalsToShow.dtFxSignal.FindByID(_id);

				int DeletedIndexValue = dataRow.Index;

				dataRow.Delete();
				// Accepting changes removes the deleted row from Rows, so the loop below never
				// reads fields of a deleted row, which would throw.
				_dsSequences.dtFxSignal.AcceptChanges();

				foreach (dsFxSignalsToShow.dtFxSignalRow dt in _dsSequences.dtFxSignal.Rows) {
					if (dt.Index > DeletedIndexValue) {
						dt.Index = dt.Index - 1;
					}
				}
				_maxSequenceId--;
			}
			catch {
			}

		}
	}
}
