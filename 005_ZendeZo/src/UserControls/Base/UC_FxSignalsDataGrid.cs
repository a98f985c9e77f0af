/*
 * Shows signals in a grid bound to a typed dataset, lets the user filter them by floor, room,
 * cabinet, name text, function-or-signal kind and selected-only, and hands back the checked
 * signals with any edited extension values. A caller first runs ShowFxSignals, which builds one
 * table row per signal, records floor, room and cabinet names, and fills the combo boxes through
 * SetupComboBox; LoadSettings or SelectedLoadSettings then set the filter controls. Every filter
 * control event ends in FilterDataGridView, which rewrites the row filter on the table's
 * DefaultView. Entering a cell fills the extension panel from the current row, the numeric boxes
 * write back into that row, and GetSelectedSignals copies the original signal objects from
 * _dicSignals and applies the values flagged as changed. Filter state lives in a static
 * UserFilterValue instance, so it is shared by every instance of this control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Common;
using ConfigLoader;
using ZendeZo.Helpers;
using LanguageDataLoader;
using System.Text;

namespace ZendeZo.UserControls.Base
{
  public partial class UC_FxSignalsDataGrid : UserControl
  {
    /// <summary>
    /// Used by ShowExtesionData to get the IO kind of the current signal; only the "PIR" kind shows
    /// the pulse controls.
    /// </summary>
    FxSignalsFinder _fxSignalUtils = FxSignalsFinder.GetInstance();
    /// <summary>
    /// Substituted in ShowFxSignals for a floor or room name that the module location leaves empty.
    /// </summary>
    string _stdFloor = "";
    string _stdCabinet = "";
    string _stdRoom = "";
    /// <summary>
    /// Shared filter state; FilterDataGridView reads the stored room index and the one-shot restore
    /// flag from it.
    /// </summary>
    UserFilterValue uv = UserFilterValue.GetInstance();
    /// <summary>
    /// Floor and room of the last signal located through the tree in ShowFxSignals, reused for
    /// siren, armed, zone armed and buzzer signals; both are reset at the start of each
    /// ShowFxSignals call.
    /// </summary>
    private string oldRoomName = "";
    private string oldfloorName = "";

    /// <summary>
    /// Holds filter choices in one static instance created by the static constructor; the private
    /// constructor keeps other code from making more, so values stored by one control are read by
    /// the next.
    /// </summary>
    private class UserFilterValue
    {
      private static UserFilterValue _userValue;
      public int ComboFloorsSelectedIndex { get; set; }
      public int ComboRoomsSelectedIndex { get; set; }
      public int ComboCabinetSelectedIndex { get; set; }
      public string TextBoxName { get; set; }
      public bool RadioBtnFunzioniEsclude { get; set; }
      public bool RadioBtnFunzioniInclude { get; set; }
      public bool RadioBtnFunzioniIsolate { get; set; }
      public bool CheckBoxSoloSelezionati { get; set; }
      /// <summary>
      /// One-shot flag set by StoreSettings; the next FilterDataGridView call that rebuilds the
      /// room list reapplies ComboRoomsSelectedIndex and then clears it.
      /// </summary>
      public bool ComboRoomsUpdateSelectedIndex { get; set; }
     
      /// <summary>
      /// Defaults match the designer: Include checked, the other radios off, and combo index 0,
      /// which is the "All" entry.
      /// </summary>
      private UserFilterValue()
      {
          TextBoxName = String.Empty;
          ComboRoomsSelectedIndex = 0;
          ComboFloorsSelectedIndex = 0;
          RadioBtnFunzioniIsolate = false;
          RadioBtnFunzioniInclude = true;
          RadioBtnFunzioniEsclude = false;
          CheckBoxSoloSelezionati = false;
          ComboRoomsUpdateSelectedIndex = false;
      }

      /// <summary>
      /// Runs once before the first use of the type, so the null check passes on that single run.
      /// </summary>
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

    ModuleConfig _moduleConfig = ModuleConfig.GetInstance();
    FunctionConfig _functionConfig = FunctionConfig.GetInstance();
    LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
    /// <summary>
    /// Read from StartForm when the control is constructed; the constructor subscribes to its
    /// language event.
    /// </summary>
    ProgramUserSettings myInf = StartForm.myProgramUserSettings;
    SignalConfig mySignals = SignalConfig.GetInstance();
    
    /// <summary>
    /// Maps each row ID to the signal object it came from; grid rows carry only this ID, so
    /// GetSelectedSignals and ShowExtesionData use it to get back to the signal.
    /// </summary>
    private Dictionary<int, Fx_Signal> _dicSignals;
    /// <summary>
    /// Floor name to the rooms seen on that floor, kept in key order so SetupComboBox lists floors
    /// sorted.
    /// </summary>
    private SortedDictionary<string, List<string>> _dicFloors;
    /// <summary>
    /// Only the keys are read, to fill the cabinet combo; the lists stay empty.
    /// </summary>
    private SortedDictionary<string, List<string>> _dicCabinet;
    /// <summary>
    /// Set for each row in GetDataRowFromSignal when the signal drives an output or feeds a
    /// function.
    /// </summary>
    private bool SignalInUse = false;
    /// <summary>
    /// True while LoadSettings sets several controls, so their event handlers do not refilter once
    /// per control.
    /// </summary>
    private bool _disableRefresh = false;
    /// <summary>
    /// Room combo index that was active when the room filter was last applied; reapplied after a
    /// room-list rebuild when saveOldSectedRoom is set.
    /// </summary>
    private int RoomSelectedIndexAfterFSSignal = 0;
    /// <summary>
    /// Set by a radio-button change; consumed by the next FilterDataGridView call that rebuilds the
    /// room list.
    /// </summary>
    private bool saveOldSectedRoom = false;
    CustomDispatcher _cDisp;

    /// <summary>
    /// When false, checking one row's Selected box unchecks the others, and the selected counter is
    /// capped at 1.
    /// </summary>
    public bool AllowMultipleSelection { get; set; }

    #region Costruttori


    /// <summary>
    /// InitializeComponent has to run before setLanguageCaptions, because the captions are written
    /// onto the designer's controls; _cDisp is still null at this point, so the dispatcher
    /// subscription always happens.
    /// </summary>
    public UC_FxSignalsDataGrid()
    {
      AllowMultipleSelection = true;
      InitializeComponent();
      _dicSignals = new Dictionary<int, Fx_Signal>();
      _dicFloors = new SortedDictionary<string, List<string>>();
      _dicCabinet = new SortedDictionary<string, List<string>>();
      myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);
      setLanguageCaptions();
      if (_cDisp == null)
      {
        _cDisp = CustomDispatcher.GetInstance();
        _cDisp.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
      }
    }
    #endregion
    #region Language

    /// <summary>
    /// Column indexes follow the order of the designer's AddRange: 0 Selected, 1 Name, 2 Inverted,
    /// 3 Floor, 4 Room, 9 Cabinet; reordering the columns would put these headers on the wrong
    /// columns.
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
        dtgSignals.Columns[0].HeaderText = LanguageHolder.GetText("dataSelected", "Selected");
        dtgSignals.Columns[3].HeaderText = LanguageHolder.GetText("dataFloor", "Floor");
        dtgSignals.Columns[4].HeaderText = LanguageHolder.GetText("dataRoom", "Room");
        dtgSignals.Columns[2].HeaderText = LanguageHolder.GetText("dataInverted", "Inverted");
        dtgSignals.Columns[1].HeaderText = LanguageHolder.GetText("Label_name", "Name");
        dtgSignals.Columns[9].HeaderText = LanguageHolder.GetText("s_Cabinet", "Cabinet");
        toolTip1.SetToolTip(this.btnCancelText, LanguageHolder.GetText("s_Cancel", "Cancel"));
        groupBox1.Text = LanguageHolder.GetText("g_b_Filters", "Filters");
        lblCabinet.Text = LanguageHolder.GetText("s_Cabinet", "Cabinet");
    }
    
    /// <summary>
    /// Subscribed in the constructor, so captions follow a language change made while the control
    /// is alive.
    /// </summary>
    private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
    {
      setLanguageCaptions();
    }

    #endregion
    #region Messages

    private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
    {
      
    }

    #endregion
    #region Utils

    /// <summary>
    /// Copies the name text and radio states into the shared instance and forces selected-only off;
    /// it does not store the combo indexes, and it arms the one-shot room restore used by
    /// FilterDataGridView.
    /// </summary>
    public void StoreSettings()
    {
      var setting = UserFilterValue.GetInstance();
      setting.TextBoxName = txtSearchInName.Text;
      setting.RadioBtnFunzioniEsclude = rbExclude.Checked;
      setting.RadioBtnFunzioniInclude = rbInclude.Checked;
      setting.RadioBtnFunzioniIsolate = rbIsolate.Checked;
      setting.CheckBoxSoloSelezionati = false;
      setting.ComboRoomsUpdateSelectedIndex = true;

    }

    /// <summary>
    /// The refresh guard is on while controls are set, so the combo and checkbox handlers still run
    /// their panel changes but their FilterDataGridView calls return at once; a single filter pass
    /// with a room-list rebuild follows at the end.
    /// </summary>
    public void LoadSettings()
    {
      _disableRefresh = true;
      UserFilterValue setting = UserFilterValue.GetInstance();
      chkShowSelected.Checked = setting.CheckBoxSoloSelezionati;
       txtSearchInName.Text = setting.TextBoxName;
      // A stored index past the end falls back to "All"; for example a stored floor index 3 with
      // three items ("All" and two floors) selects index 0.
      if (cmbFloors.Items.Count > setting.ComboFloorsSelectedIndex)
      {
        cmbFloors.SelectedIndex = setting.ComboFloorsSelectedIndex;
      }
      else
      {
        cmbFloors.SelectedIndex = 0;
      }
      if (cmbRooms.Items.Count > setting.ComboRoomsSelectedIndex)
      {
        cmbRooms.SelectedIndex = setting.ComboRoomsSelectedIndex;
      }
      else
        cmbRooms.SelectedIndex = 0;

      // Keeps a real selection so the later filter and room logic never sees index -1.
      if (cmbFloors.SelectedIndex == -1)
        cmbFloors.SelectedIndex = 0;
      if (cmbRooms.SelectedIndex == -1)
        cmbRooms.SelectedIndex = 0;
      rbExclude.Checked = setting.RadioBtnFunzioniEsclude;
      rbInclude.Checked = setting.RadioBtnFunzioniInclude;
      rbIsolate.Checked = setting.RadioBtnFunzioniIsolate;
      _disableRefresh = false;
      FilterDataGridView(true);
    }

    /// <summary>
    /// Selects the floor and room whose text equals StartForm's selected values; the loop does not
    /// stop at a match, so the last matching item wins, and each assignment fires the combo
    /// handler, which refilters.
    /// </summary>
    public void SelectedLoadSettings()
    {
      if (StartForm.selectedFloor != null)
      {
        for (int i = 0; i < cmbFloors.Items.Count; i++)
        {
          if (cmbFloors.Items[i].ToString().Equals(StartForm.selectedFloor) && cmbFloors.Items.Count > i)
          {
            cmbFloors.SelectedIndex = i;
          }
        }
       
      }
      if (StartForm.selectedRoom != null)
      {
        for (int i = 0; i < cmbRooms.Items.Count; i++)
        {
          if (cmbRooms.Items[i].ToString().Equals(StartForm.selectedRoom) && cmbRooms.Items.Count > i)
          {
            cmbRooms.SelectedIndex = i;
          }
        }

      }

      if (cmbFloors.SelectedIndex == -1)
        cmbFloors.SelectedIndex = 0;
      if (cmbRooms.SelectedIndex == -1)
        cmbRooms.SelectedIndex = 0;

      // A specific room hides the cabinet filter, matching what the room handler does.
      if (cmbRooms.SelectedIndex > 0)
        pnlFilterLeftCabinet.Visible = false;

    }
    
    /// <summary>
    /// Walks every table row, not only the filtered view, so selected rows hidden by the current
    /// filter are still returned.
    /// </summary>
    public IList<Fx_Signal> GetSelectedSignals()
    {
      List<Fx_Signal> result = new List<Fx_Signal>();

      Fx_Signal FxNew;
      foreach (dsFxSignalsToShow.dtFxSignalRow row in _dsSignals.dtFxSignal.Rows)
      {
        if (Convert.ToBoolean(row.IsSelected))
        {
          // Works on a copy of the stored signal; Inverted is always taken from the row, while
          // pulse count, desarm time and the extension flag are applied only when ShowExtesionData
          // or the numeric handlers marked them changed.
          FxNew = _dicSignals[row.ID].GetCopy(_dicSignals[row.ID]);
          FxNew.Inverted = row.Inverted;
          if (row.IsChangedPirPulse) FxNew.PirPulseCount = row.PirPulse;
          if (row.IsChangedDesarmTime) FxNew.SignalDesarmTime = row.DesarmTime;
          if (row.IsChangedUseExtensionData) FxNew.UseExtensions = true;
          result.Add(FxNew);

        }

      }

      return result;
    }

    #endregion

    /// <summary>
    /// False when no edit helper was passed to ShowFxSignals.
    /// </summary>
    private bool IsIntruder
    {
      get { return _currentEditHelper != null && _currentEditHelper.IsIntruder; }
    }

    /// <summary>
    /// Set in ShowFxSignals from the grid's binding source, so it is the same dataset object as the
    /// designer's dsFxSignalsToShow field.
    /// </summary>
    private dsFxSignalsToShow _dsSignals;
    private EditSignalsHelper _currentEditHelper;

    #region Metodi di setup iniziali

    /// <summary>
    /// Fills the table once per signal with row IDs 0, 1, 2 in list order, collecting floor, room
    /// and cabinet names on the way, then sets column and panel visibility, rebuilds the combos and
    /// stores whether selected-only should start on; any exception inside the body is caught and
    /// the method returns.
    /// </summary>
    public void ShowFxSignals(IList<Fx_Signal> signals,
                               bool invertAllowed,
                               EditSignalsHelper editHelper)
    {
      oldfloorName = "";
      oldRoomName = "";

      _currentEditHelper = editHelper;
      int tempPk = 0;

      try
      {
          // Broadcasts a tree-update message before StartForm.tree is read for the location
          // fallback below.
          _cDisp.DispatchCustomMessage(CustomDispatchedMessage.UpdateTreeInfoMessage());
          TreeView tree = StartForm.tree;

        // The cast holds only while the binding source still points at the dataset, that is before
        // FilterDataGridView first replaces it with a DataView.
        BindingSource bSource = ((BindingSource)(this.dtgSignals.DataSource));
        _dsSignals = (dsFxSignalsToShow)bSource.DataSource;
        dsFxSignalsToShow.dtFxSignalDataTable temp = _dsSignals.dtFxSignal;
        
        if (editHelper != null && editHelper.CurrentSignals != null
           && editHelper.CurrentSignals.Count > 0)
        {
          foreach (Fx_Signal CurrentSignal in editHelper.CurrentSignals)
          {
            // Replaces a matching entry in the caller's list with the helper's instance, so that
            // instance is what gets stored and shown.
            int index = signals.IndexOf(CurrentSignal);
            if (index >= 0)
              signals[index] = CurrentSignal;
          }
        }

        ModuleLocation tempLoc;
        string roomName = String.Empty;
        string floorName = String.Empty;
        string cabinetName = String.Empty;

        _dsSignals.BeginInit();

        // BeginLoadData suspends notifications, index upkeep and constraints during the bulk add;
        // EndLoadData below turns them back on.
        _dsSignals.dtFxSignal.BeginLoadData();
        foreach (Fx_Signal signal in signals)
        {
          // The key equals the row ID written into the table, which is how a grid row finds its
          // signal again.
          _dicSignals.Add(tempPk, signal);
          floorName = String.Empty;
          roomName = String.Empty;
          cabinetName = String.Empty;
          
          tempLoc = _moduleConfig.Get_ModulePlace(signal.ModulId);
          floorName = tempLoc.Floor;
          roomName = tempLoc.Room;
          // Cabinet wins over SubCabinet; with neither set the cabinet name stays empty.
          if (!String.IsNullOrEmpty(tempLoc.Cabinet))
          {
            cabinetName = tempLoc.Cabinet;
          }
          else if (!String.IsNullOrEmpty(tempLoc.SubCabinet))
          {
            cabinetName = tempLoc.SubCabinet;
          }

          if (String.IsNullOrEmpty(floorName))
            floorName = _stdFloor;
          if (String.IsNullOrEmpty(roomName))
            roomName = _stdRoom;
          // Every signal adds its floor key here, even an empty name, so _dicFloors is empty
          // afterwards only when the list held no signals.
          if (!_dicFloors.ContainsKey(floorName))
          {
            _dicFloors.Add(floorName, new List<string>());
          }
          if (!_dicFloors[floorName].Contains(roomName))
          {
            _dicFloors[floorName].Add(roomName);

          }
          // Initial selection from the helper; GetDataRowFromSignal can still force it on.
          bool isSelected = editHelper != null && editHelper.ContainsSignal(signal);
          bool catched = false;

          // With no floor and no room from the module config, the location comes from the tree;
          // names carrying a siren, armed, zone armed or buzzer suffix instead reuse the last
          // tree-found location, so the result depends on list order.
          if (String.IsNullOrEmpty(roomName) && String.IsNullOrEmpty(floorName))
          {
            SearchFloorAndRoomText(tree, signal.SignalName, signal.Fx_ID, out roomName, out floorName);
            if (signal.SignalName.Contains("." + LanguageHolder.GetText("s_subSiren", "Siren")) ||
                signal.SignalName.Contains("." + LanguageHolder.GetText("s_subArmed", "Armed")) ||
                signal.SignalName.Contains("." + LanguageHolder.GetText("s_subZoneArmed", "Zone Armed")) ||
                signal.SignalName.Contains("." + LanguageHolder.GetText("t_Buzzer", "Buzzer")))
            {
              roomName = oldRoomName;
              floorName = oldfloorName;
            }
            else
            {
              oldfloorName = floorName;
              oldRoomName = roomName;
            }
            catched = true;
          }
          // Signals (not "(Fx)" functions) with no location at all are grouped under StartForm's
          // cabinet label.
          if (String.IsNullOrEmpty(roomName) && String.IsNullOrEmpty(floorName) && String.IsNullOrEmpty(cabinetName)  && !signal.SignalName.StartsWith("(Fx)"))
          {
            cabinetName = StartForm.cabinetTxtLabel;
          }
          // An empty name can become a key here; SetupComboBox skips empty keys.
          if (cabinetName != null)
          {
            if (!_dicCabinet.ContainsKey(cabinetName))
            {
              _dicCabinet.Add(cabinetName, new List<string>());
            }
          }
          temp.AdddtFxSignalRow(GetDataRowFromSignal(signal, tempPk, floorName, roomName, cabinetName, isSelected));
          // Registers the floor and room found through the tree so they appear in the combos,
          // since the registration above ran while both were still empty.
          if (catched)
          {
            if (!_dicFloors.ContainsKey(floorName))
            {
              _dicFloors.Add(floorName, new List<string>());
            }
            if (!_dicFloors[floorName].Contains(roomName))
            {
              _dicFloors[floorName].Add(roomName);

            }
            catched = false;
            tempLoc.Room = null;
            tempLoc.Floor = null;
          }
          tempPk++;

        }

        _dsSignals.dtFxSignal.EndLoadData();

        _dsSignals.EndInit();
        // Inverted column shown only when the caller allows inversion.
        dtgSignals.Columns["Inverted"].Visible = invertAllowed;
      // Per the rule at the floor registration above, this branch hides the floor filter only for
      // an empty signal list.
      if (_dicFloors.Keys.Count == 0)
      {
          dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = false;
          pnlFilterLeftFloor.Visible = false;
      }
      else
      {
          dtgSignals.Columns["floorDataGridViewTextBoxColumn"].Visible = true;
          pnlFilterLeftFloor.Visible = true;
      }

        SetupComboBox();

        // Only stored here; a later LoadSettings applies it to the checkbox.
        if (editHelper != null && editHelper.CurrentSignals != null && editHelper.CurrentSignals.Count > 0)
        {
          var setting = UserFilterValue.GetInstance();
          setting.CheckBoxSoloSelezionati = true;
        }
        else
        {
          var setting = UserFilterValue.GetInstance();
          setting.CheckBoxSoloSelezionati = false;
        }
      }
      catch (Exception)
    {
      }
    }

      /// <summary>
      /// Returns empty strings when no node matches; otherwise the node depth is read according to
      /// IsMultiFloors: level 1 gives nothing, level 2 gives the parent as floor (multi-floor) or
      /// as room, level 3 gives parent as room and grandparent as floor (multi-floor) or puts the
      /// parent's text into the floor name.
      /// </summary>
      private void SearchFloorAndRoomText(TreeView tree, string FunctionName, int FxId, out string NameRoom, out string NameFloor)
      {
          NameRoom = "";
          NameFloor = "";

          TreeNode nodeSearch = SearchNodes(tree.Nodes, FunctionName, FxId);
          if (nodeSearch != null)
          {
              switch (nodeSearch.Level)
              {
                  case 1:

                      if (_moduleConfig.IsMultiFloors)
                          NameRoom = "";
                      else
                          NameFloor = "";
                      break;
                  case 2:

                      if (_moduleConfig.IsMultiFloors)
                      {
                          TreeNode floorNodeSearch = nodeSearch.Parent;
                          NameRoom = "";
                          NameFloor = floorNodeSearch.Text;

                      }
                      else
                      {
                          TreeNode floorNodeSearch = nodeSearch.Parent;
                          NameRoom = floorNodeSearch.Text;
                          NameFloor = "";
                      }
                      break;
                  case 3:

                      if (_moduleConfig.IsMultiFloors)
                      {
                          TreeNode roomNodeSearch = nodeSearch.Parent;
                          TreeNode floorNodeSearch = roomNodeSearch.Parent;
                          NameRoom = roomNodeSearch.Text;
                          NameFloor = floorNodeSearch.Text;
                      }
                      else
                      {
                          TreeNode roomNodeSearch = nodeSearch.Parent;
                          NameFloor = roomNodeSearch.Text;
                      }
                      break;
              }
          }
      }

      /// <summary>
      /// Depth-first search on FunctionId stored in each node's ModuleLocation tag; the first match
      /// in pre-order is returned, and a matching node's children are not searched.
      /// </summary>
      private TreeNode SearchNodes(TreeNodeCollection nodes, string FunctionName, int FunctionId)
      {
          TreeNode found = null;
          foreach (TreeNode node in nodes)
          {
              ModuleLocation tempLoc = node.Tag as ModuleLocation;
              if (tempLoc != null && tempLoc.FunctionId == FunctionId)
              {
                  found = node;
              }
              else
              {
                  found = SearchNodes(node.Nodes, FunctionName, FunctionId);
              }

              if (found != null)
                  break;
          }
          return found;
      }

    /// <summary>
    /// Builds, but does not add, a row; the caller adds it to the table.
    /// </summary>
    private dsFxSignalsToShow.dtFxSignalRow GetDataRowFromSignal(Fx_Signal signal, int tempPk, string floor, string room,string cabinet, bool selected)
    {

        // A signal listed in StartForm.SignalTocheck with the same Fx_ID and name is forced
        // selected and takes that entry's Inverted value.
        if (StartForm.SignalTocheck != null && StartForm.SignalTocheck.Count > 0)
        {
            foreach (Fx_Signal SignalToCeck in StartForm.SignalTocheck)
            {
                if (signal.Fx_ID == SignalToCeck.Fx_ID &&
                    signal.SignalName.Equals(SignalToCeck.SignalName))
                {
                    selected = true;
                    signal.Inverted = SignalToCeck.Inverted;
                }
            }
        }
        // Resets Inverted on the signal object itself, so unselected signals leave this method
        // with Inverted 0.
        if (!selected)
             signal.Inverted = 0;

      dsFxSignalsToShow.dtFxSignalRow newrow = null;
      newrow = _dsSignals.dtFxSignal.NewdtFxSignalRow();
      newrow.ID = tempPk;
      newrow.SignalName = signal.SignalName;
      newrow.Floor = floor;
      newrow.Room = room;
      newrow.IsSelected = selected;
      newrow.Inverted = signal.Inverted;
      newrow.Cabinet = cabinet;
      newrow.IsFunction = signal.SignalName.StartsWith("(Fx)");
      newrow.PirPulse = signal.PirPulseCount;
      newrow.DesarmTime = signal.SignalDesarmTime;
      newrow.IsChangedPirPulse = false;
      newrow.IsChangedDesarmTime = false;
      newrow.IsChangedUseExtensionData = false;
      newrow.UseExtensionData = signal.UseExtensions;

      // FunctionUsage drives the name colour in dtgSignals_CellFormatting: functions take their
      // value from the function config; a signal with OutputControlled or SignalUsedByFx at 0 or
      // above gets 2 (for example OutputControlled 5); a signal with both below 0, or with no
      // config entry, gets 1.
      DuplineSignal dupLineSignal = mySignals.Get_DuplineSignal(signal.Fx_ID);
          SignalInUse = dupLineSignal != null && (dupLineSignal.OutputControlled >= 0 || (dupLineSignal).SignalUsedByFx >= 0);
          if (newrow.IsFunction)
      {
         newrow.FunctionUsage = _functionConfig.GetFxUsed(signal.Fx_ID);
      }
      else if (SignalInUse)
      {
        newrow.FunctionUsage = 2;
      }
      else
    {
        newrow.FunctionUsage = 1;
    }
    
      return newrow;
    }

    /// <summary>
    /// Reads the hidden IsFunction and FunctionUsage columns of the row for every formatted cell;
    /// the casts need both values to be set, which GetDataRowFromSignal does for every row.
    /// </summary>
    private void dtgSignals_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
      if (e.ColumnIndex == -1  || e.RowIndex == -1) return;
      bool isFunction = (bool)(dtgSignals["isFunctionDataGridViewCheckBoxColumn", e.RowIndex].Value);
      int usage = (int)(dtgSignals["FunctionUsage", e.RowIndex].Value);

      if (dtgSignals.Columns[e.ColumnIndex].Name == "signalNameDataGridViewTextBoxColumn")
      {
        e.CellStyle.ForeColor = Utils.GetForeTextColorByUsage(usage);
        // Keeping the selection fore colour equal to the usage colour leaves the colour visible on
        // the highlighted row.
        if (e.ColumnIndex == 1)
          e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
      }

      // Function rows get a light yellow background on every cell, other rows white.
      if (isFunction)
        e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
      else
        e.CellStyle.BackColor = System.Drawing.Color.White;

    }

    /// <summary>
    /// Single-selection mode outside selected-only view: when a Selected box reads true, every
    /// other checked row is found in the table by its ID and unchecked.
    /// </summary>
    private void dtgSignals_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      if (!AllowMultipleSelection && !chkShowSelected.Checked)
      {
        if (!AllowMultipleSelection)
        {
          if (e.ColumnIndex == 0)
          {
            bool isCurrChange = (bool)dtgSignals[0, e.RowIndex].Value;
            if (isCurrChange)
            {
              bool check = true;
              foreach (DataGridViewRow r in dtgSignals.Rows)
              {
                check = (bool)r.Cells[0].Value;
                if (r.Index != e.RowIndex)
                  if (check)
                  {
                    dsFxSignalsToShow.dtFxSignalRow drow;
                    drow = (dsFxSignalsToShow.dtFxSignalRow)_dsSignals.dtFxSignal.Select("id = " + r.Cells["ID"].Value)[0];
                    drow.IsSelected = false;
                  }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Commits each edit as soon as the cell turns dirty, so a checkbox click reaches the table at
    /// once instead of on leaving the cell; AcceptChanges marks all rows unchanged, and the scroll
    /// position is saved and restored around the commit.
    /// </summary>
    private void dtgSignals_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
      int firstRowDislayed = dtgSignals.FirstDisplayedScrollingRowIndex;
      dtgSignals.SuspendLayout();
      dtgSignals.Enabled = false;
      dtgSignals.CommitEdit(DataGridViewDataErrorContexts.Commit);
      dtgSignals.EndEdit();
      _dsSignals.dtFxSignal.AcceptChanges();
      dtgSignals.ResumeLayout();
      if (dtgSignals.RowCount > 0)
        dtgSignals.FirstDisplayedScrollingRowIndex = firstRowDislayed;
      dtgSignals.Enabled = true;
    }

    /// <summary>
    /// Index 0 of each combo is the localized "All" entry, and every filter treats index 0 as no
    /// filter.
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

      // Room names are sorted within each floor (the lists in _dicFloors are sorted in place) and
      // appended floor after floor, so a room name used on two floors appears twice; empty names
      // are left out.
      foreach (KeyValuePair<string, List<string>> ListOfRooms in _dicFloors)
      {
        if (!ListOfRooms.Key.Equals("")) cmbFloors.Items.Add(ListOfRooms.Key);

        _dicFloors[ListOfRooms.Key].Sort();
        foreach (var room in _dicFloors[ListOfRooms.Key])
        {
          if (!(room.Equals("")))
            cmbRooms.Items.Add(room);
        }
      }

      foreach (KeyValuePair<string, List<string>> ListOfCabinet in _dicCabinet)
      {
        if (!ListOfCabinet.Key.Equals("")) cmbCabinet.Items.Add(ListOfCabinet.Key);
      }

      cmbCabinet.ResumeLayout();
      cmbFloors.ResumeLayout();
      cmbRooms.ResumeLayout();
    }

    #endregion

    #region Filter Events

    /// <summary>
    /// Wired to SelectedIndexChanged, so it also fires when code sets the index; resetting the room
    /// index to 0 fires the room handler first, then the floor filter runs with a room-list
    /// rebuild.
    /// </summary>
    private void cmbFloors_SelectionChangeCommitted(object sender, EventArgs e)
    {
      RoomSelectedIndexAfterFSSignal = 0;
      cmbRooms.SelectedIndex = 0;
      FilterDataGridView(true);
      if (cmbFloors.SelectedIndex > 0)
      {
          pnlFilterLeftCabinet.Visible = false;
      }
      else  pnlFilterLeftCabinet.Visible = true;
      if (cmbRooms.SelectedIndex == -1)
          cmbRooms.SelectedIndex = 0;
    }

    /// <summary>
    /// The last block decides: the cabinet filter shows only when both floor and room are "All".
    /// </summary>
    private void cmbRooms_SelectionChangeCommitted(object sender, EventArgs e)
    {
      FilterDataGridView(false);
        if (cmbFloors.SelectedIndex > 0)
        {
            pnlFilterLeftCabinet.Visible = false;
        }
        else 
        {
            pnlFilterLeftCabinet.Visible = true;
            if (cmbCabinet.SelectedIndex == -1)
                cmbCabinet.SelectedIndex = 0;
        }

        if (cmbRooms.SelectedIndex > 0 || cmbFloors.SelectedIndex > 0)
        {
            pnlFilterLeftCabinet.Visible = false;
        }
        else pnlFilterLeftCabinet.Visible = true;
    }

    /// <summary>
    /// Refilters on every keystroke; the clear button is visible only while there is text.
    /// </summary>
    private void txtSearchInName_TextChanged(object sender, EventArgs e)
    {
      FilterDataGridView(false);
      if (string.IsNullOrEmpty(txtSearchInName.Text))
        btnCancelText.Visible = false;
      else btnCancelText.Visible = true;
    }

    /// <summary>
    /// Fires for the radio being unchecked and for the one being checked, so one click filters
    /// twice; without a room-list rebuild here, the room flag waits for the next rebuild.
    /// </summary>
    private void OnRadioButtonsCheckedChanged(object sender, EventArgs e)
    {
      saveOldSectedRoom = true;
      FilterDataGridView(false);
    }

    /// <summary>
    /// During LoadSettings the guard skips the filter, which LoadSettings runs itself at the end.
    /// </summary>
    private void chkShowSelected_CheckedChanged(object sender, EventArgs e)
    {
      SetEnableUserFilter(!chkShowSelected.Checked);
      if (!_disableRefresh)
        FilterDataGridView(false);
    }

    private void SetEnableUserFilter(bool enabled)
    {
      pnlFilterLeft.Enabled = true;
      grpFunctions.Enabled = true;
      txtSearchInName.Enabled = true;
    }

    /// <summary>
    /// Counts rows whose IsSelected equals 1; each name is inserted at the front, so the tooltip
    /// lists them in reverse table order under the header, for example rows A then B give "Current
    /// selected:", B, A.
    /// </summary>
    private void UpdateSelectedCounterAndTooltip()
    {
        if (_dsSignals != null)
        {
            DataRow[] rows = _dsSignals.dtFxSignal.Select("IsSelected = 1");
            int count = rows.Length;

            if (!AllowMultipleSelection && count > 1)
                count = 1;

            if (count > 0)
            {
                chkShowSelected.Text = string.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), count);
                StringBuilder Selected = new StringBuilder();
                String Name;
                foreach (DataRow item in rows)
                {
                    Name = item["SignalName"] as string;
                    Name += Environment.NewLine;
                    Selected.Insert(0, Name);
                }
                Selected.Insert(0, LanguageHolder.GetText("mEdit_CurrentSelected", "Current selected: ") + Environment.NewLine);
                toolTip1.SetToolTip(this.chkShowSelected, Selected.ToString());
                
            }
            else
            {
                chkShowSelected.Text = string.Format(LanguageHolder.GetText("mEdit_selectedShows", "Shows only {0} selected items: "), "");
                toolTip1.SetToolTip(this.chkShowSelected, LanguageHolder.GetText("mEdit_NoItemSelected", "No items selected"));
            }
        }
    }

    /// <summary>
    /// Builds the criteria from every filter control, sets them as the row filter on the table's
    /// DefaultView, sorts signals (IsFunction false) before functions and then by name, and binds
    /// that view.
    /// </summary>
    private void FilterDataGridView(bool UpdateRoomList)
    {
      if (_disableRefresh)
        return;
      RoomSelectedIndexAfterFSSignal = 0;
      try
      {
        BindingSource bSource = ((BindingSource)this.dtgSignals.DataSource);
        SignalQueryFilter filter = new SignalQueryFilter();
        if (chkShowSelected.Checked)
          filter.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "true");
        else
          filter.AddCritria(SignalQueryFilter.Keys.SelectedOnly, "false");

        // The index > 0 test skips the "All" entry.
        if ((cmbFloors.SelectedItem != null && !String.IsNullOrEmpty(cmbFloors.SelectedItem.ToString()))
            && (cmbFloors.SelectedIndex > 0))
        {
          filter.AddCritria(SignalQueryFilter.Keys.Floor,
                            cmbFloors.SelectedItem.ToString());
        }
        if ((cmbRooms.SelectedItem != null && !String.IsNullOrEmpty(cmbRooms.SelectedItem.ToString()))
            && cmbRooms.SelectedIndex > 0)
        {
          filter.AddCritria(SignalQueryFilter.Keys.Room,
                            cmbRooms.SelectedItem.ToString());
          RoomSelectedIndexAfterFSSignal = cmbRooms.SelectedIndex;
        }
        if ((cmbCabinet.SelectedItem != null && !String.IsNullOrEmpty(cmbCabinet.SelectedItem.ToString()))
              && cmbCabinet.SelectedIndex > 0)
        {
            filter.AddCritria(SignalQueryFilter.Keys.Cabinet,
                              cmbCabinet.SelectedItem.ToString());
        }
        
        if (!String.IsNullOrEmpty(txtSearchInName.Text))
          filter.AddCritria(SignalQueryFilter.Keys.Name, txtSearchInName.Text);
        if (rbExclude.Checked)
          filter.AddCritria(SignalQueryFilter.Keys.IsFunction, "false");
        else if (rbIsolate.Checked)
          filter.AddCritria(SignalQueryFilter.Keys.IsFunction, "true");

        DataView dView = _dsSignals.dtFxSignal.DefaultView;
        dView.RowFilter = filter.GetDataViewFilter();
        dView.Sort = "IsFunction asc, SignalName";

        bSource.DataSource = dView;

        if (UpdateRoomList)
        {
          // With "All" as the floor, the selected text equals no floor key unless a floor has that
          // name, so the room list is left with just "All".
          if (_moduleConfig.IsMultiFloors && cmbFloors.SelectedItem != null)
          {
            cmbRooms.Items.Clear();
            cmbRooms.Items.Add(LanguageHolder.GetText("s_All", "All"));
            foreach (KeyValuePair<string, List<string>> ListOfRooms in _dicFloors)
            {
              if (ListOfRooms.Key.ToString() == cmbFloors.SelectedItem.ToString())
              {
                foreach (var room in _dicFloors[ListOfRooms.Key])
                {
                  if (!(room.Equals("")))
                    cmbRooms.Items.Add(room);
                }
              }
            }
          }
          // Restores the room index stored in the shared settings once, then clears the one-shot
          // flag.
          if (cmbRooms.Items.Count > uv.ComboRoomsSelectedIndex && uv.ComboRoomsUpdateSelectedIndex)
          {
            cmbRooms.SelectedIndex = uv.ComboRoomsSelectedIndex;
            if (uv.ComboRoomsSelectedIndex == -1)
              cmbRooms.SelectedIndex = 0;

            uv.ComboRoomsUpdateSelectedIndex = false;
          }
          if (cmbRooms.Items.Count > RoomSelectedIndexAfterFSSignal && saveOldSectedRoom)
          {
            cmbRooms.SelectedIndex = RoomSelectedIndexAfterFSSignal;
            if (RoomSelectedIndexAfterFSSignal == -1)
              cmbRooms.SelectedIndex = 0;
            saveOldSectedRoom = false;
          }
        }

      }
      catch (Exception)
      {
      }
    }

    #endregion

    private void dtgSignals_CurrentCellChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Runs on every cell entry; the loading flag stays true while the numeric boxes are set, so
    /// their handlers do not write back into the row.
    /// </summary>
    private void ShowExtesionData()
    {
      Fx_Signal fx = null;
      _isLoadingFromDataSet = true;
      try
      {
        if (dtgSignals.CurrentRow == null)
          return;
        _id = (int)dtgSignals.CurrentRow.Cells["ID"].Value;
        fx = _dicSignals[_id];
        Pan_ArmTime_Pulses.Visible = IsIntruder;
        dsFxSignalsToShow.dtFxSignalRow ExtensionRow = this.dsFxSignalsToShow.dtFxSignal.FindByID(_id);
        // In intruder mode, entering a row marks its extension data and change flags, so
        // GetSelectedSignals applies pulses, desarm time and UseExtensions to every selected row
        // entered this way.
        if (IsIntruder)
        {
          ExtensionRow.UseExtensionData = true;
          ExtensionRow.IsChangedUseExtensionData = true;
          lblSignalNameForExtension.Text = fx.SignalName;
          string IoArt = _fxSignalUtils.Get_IoArt(fx);
          if (IoArt == "PIR")
          {
            Lbl_PirPulses.Visible = num_PirPulses.Visible = true;
            // The pulse box allows 1 to 10; a stored count of 0 or below is replaced by the
            // minimum and written back to the row.
            if (ExtensionRow.PirPulse >= 1)
            {
              num_PirPulses.Value = Convert.ToDecimal(ExtensionRow.PirPulse);
              ExtensionRow.IsChangedPirPulse = true;
            }
            else
            {
              num_PirPulses.Value = num_PirPulses.Minimum;
              ExtensionRow.PirPulse = Convert.ToInt32(num_PirPulses.Value);
              ExtensionRow.IsChangedPirPulse = true;
            }
          }
          else
          {
            Lbl_PirPulses.Visible = num_PirPulses.Visible = false;
          }
          // Num_DesarmTime allows 0 to 300; a stored value outside that range makes this
          // assignment throw, and the catch rethrows it.
          Num_DesarmTime.Value = Convert.ToDecimal(ExtensionRow.DesarmTime);
          ExtensionRow.IsChangedDesarmTime = true;
        }

      }

      catch (Exception err)
      {
        throw err;
      }
      _isLoadingFromDataSet = false;
    }

    /// <summary>
    /// Needs an array of at least 11 entries, since index 10 is read.
    /// </summary>
    public void SetCaptions(string[] captions)
    {
      dtgSignals.Columns["Inverted"].HeaderText = captions[3];
      Lbl_DesarmTime.Text                       = captions[8];
      Lbl_PirPulses.Text                        = captions[9];
      lbl_sek.Text                              = captions[10];
    }


    private void dtgSignals_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
      ShowExtesionData();
    }

    private void dtgSignals_CellLeave(object sender, DataGridViewCellEventArgs e)
    {
    }

    /// <summary>
    /// Writes the edited desarm time into the row of the current grid row and marks its extension
    /// data changed.
    /// </summary>
    private void Num_DesarmTime_ValueChanged(object sender, EventArgs e)
    {
      if (_isLoadingFromDataSet)
        return;
      {
        dsFxSignalsToShow.dtFxSignalRow ExtensionRow = _dsSignals.dtFxSignal.FindByID(_id);
        ExtensionRow.DesarmTime = Convert.ToInt32(Num_DesarmTime.Value);
        ExtensionRow.IsChangedUseExtensionData = true;
      }
    }

    /// <summary>
    /// Writes the edited pulse count into the row of the current grid row and marks it changed.
    /// </summary>
    private void num_PirPulses_ValueChanged(object sender, EventArgs e)
    {
      if (_isLoadingFromDataSet)
        return;
      
      dsFxSignalsToShow.dtFxSignalRow ExtensionRow2 = _dsSignals.dtFxSignal.FindByID(_id);
      ExtensionRow2.PirPulse = Convert.ToInt32(num_PirPulses.Value);
      ExtensionRow2.IsChangedPirPulse = true;

    }
    /// <summary>
    /// Starts true, so a ValueChanged raised during designer setup, before any row is current,
    /// returns early.
    /// </summary>
    bool _isLoadingFromDataSet = true;
    /// <summary>
    /// Row ID of the current grid row, set by ShowExtesionData; -1 until a cell is first entered.
    /// </summary>
    int _id = -1;

    /// <summary>
    /// Clearing the text fires TextChanged, which refilters.
    /// </summary>
    private void btnCancelText_Click(object sender, EventArgs e)
    {
        txtSearchInName.Text = "";
        btnCancelText.Visible = false;
    }


    private void TxtMouseClickEvent(object sender, EventArgs e)
    {
        txtSearchInName.BackColor = System.Drawing.Color.Bisque;
    }

    private void txtMouseLeaveEvent(object sender, EventArgs e)
    {
        txtSearchInName.BackColor = System.Drawing.Color.White;
    }
    /// <summary>
    /// Resets room and floor to "All", each firing its handler, then refilters with a room-list
    /// rebuild; a specific cabinet hides the room filter, and the floor filter shows only for
    /// cabinet "All" with at least one real floor (count above 1 because index 0 is "All").
    /// </summary>
    private void cmbCabinet_SelectionChangeCommitted(object sender, EventArgs e)
    {
      RoomSelectedIndexAfterFSSignal = 0;
      cmbRooms.SelectedIndex = 0; 
      cmbFloors.SelectedIndex = 0;
      
      FilterDataGridView(true);
      
      if (cmbCabinet.SelectedIndex > 0)
      {
          pnlFilterLeftRoom.Visible = false;
      }
      else
      {
          pnlFilterLeftRoom.Visible = true;
      }

      if (cmbCabinet.SelectedIndex < 1 && cmbFloors.Items.Count > 1)
        pnlFilterLeftFloor.Visible = true;
      else
        pnlFilterLeftFloor.Visible = false;


      if (cmbRooms.SelectedIndex == -1)
          cmbRooms.SelectedIndex = 0;

      if (cmbFloors.SelectedIndex == -1)
          cmbFloors.SelectedIndex = 0;

    }
  }
}
