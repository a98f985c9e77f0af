/*
 * Edits one temperature-regulator function and renders its settings as HTML text. FxToShow loads
 * the function from FunctionConfig into Fx and FxToEdit. UpdateFormData then copies every field
 * into lists, combo boxes and numeric boxes while the UpdateInProgress guard is set. User edits
 * flow back through num_ValueChanged, Txt_Name_TextChanged and the add, edit and remove handlers,
 * which write into FxToEdit and notify FunctionConfig. The Action field, set when a signal list is
 * entered and cleared when it is left, picks which slot those commands act on. GetHtmlConfig and
 * GetSubSignals_Html build report text from any FunctionData passed in, leaving the edited object
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.UserControls
{
    /// <summary>
    /// Editing panel for one temperature regulator (Fx_TempControl). Temperatures are stored in
    /// tenths of a degree, so 215 shows as 21.5; the numeric boxes have one decimal place and
    /// write back value * 10. Edits go straight into the object held by FunctionConfig.
    /// </summary>
    public partial class UC_TempReg : UserControl
    {
        /// <summary>
        /// Signature of the help event; the argument is the name of the help topic to open.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        /// <summary>
        /// Raised by button_help_Click with cThisFormName; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public event HelpReguest helprequired;

        /// <summary>
        /// Help topic key passed to helprequired.
        /// </summary>
        private const string cThisFormName = "Fx_TempReg";

        /// <summary>
        /// The regulator being edited; it is null until FxToShow has loaded an Fx_TempControl, and
        /// every handler that writes settings returns early while it is null.
        /// </summary>
        private Fx_TempControl FxToEdit;

        /// <summary>
        /// Read from the StartForm static when the control is built, so that setting must already
        /// exist: the constructor subscribes to its language event and would throw on null.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Shared helper for filling lists, running the signal dialogs and producing HTML rows.
        /// </summary>
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// Chooses what Return does in a list: true runs Edit, false runs Add. It is set from the
        /// Edit menu visibility on list entry and forced true by Tab in List_KeyUp.
        /// </summary>
        private bool editKeyToshow;

        /// <summary>
        /// Placeholder until UpdateFormOnEntry replaces it with the stored function data; its
        /// FunctionObject is the source of FxToEdit.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// Stays -1 until a function is loaded; LockThisFx sends this id to FunctionConfig, while
        /// the change events use Fx.FunctionId.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// True while code, not the user, is setting control values, so change handlers skip
        /// writing back and raising change events.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// The signal list last entered, read from that list's Tag; UnSelected makes add, edit and
        /// remove do nothing.
        /// </summary>
        private State Action;

        /// <summary>
        /// Localized texts cached by ReadCaptions and reused for headings, dialogs and HTML.
        /// </summary>
        private string s_TempReg = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_Yes = "";
        private string s_No = "";
        private string s_MainStatus = "";

        /// <summary>
        /// Caption array handed to the signal dialogs; SetDialogCaptions fills slots 0 to 3, 6 and
        /// 7, and the other slots are not written here.
        /// </summary>
        private string[] Cap = new string[15];

        /// <summary>
        /// One value per signal list, stored in that list's Tag, plus UnSelected for no active
        /// list.
        /// </summary>
        private enum State
        {
            UnSelected,
            TempSource,
            DataLinkSync,
            OutDoorTemp,
            HeatOutputs,
            HeatStop,
            HeatEsTime,
            CoolOutputs,
            CoolStop,
            CoolEsTime,
        }

        /// <summary>
        /// Tags each list with its State before any event can fire, because
        /// CommonList_Click_Enter_Hover unboxes the Tag and a missing tag would throw.
        /// </summary>
        public UC_TempReg()
        {
            InitializeComponent();
            this.list_TempSource.Tag = State.TempSource;
            this.list_DataLinkSync.Tag = State.DataLinkSync;
            this.list_OutDoorTemp.Tag = State.OutDoorTemp;
            this.list_HeatOutputs.Tag = State.HeatOutputs;
            this.list_HeatStop.Tag = State.HeatStop;
            this.list_HeatEsTime.Tag = State.HeatEsTime;
            this.list_CoolOutputs.Tag = State.CoolOutputs;
            this.list_CoolStop.Tag = State.CoolStop;
            this.list_CoolEsTime.Tag = State.CoolEsTime;

            // Fills captions and the two combo boxes now, so they exist before the first function
            // is shown.
            ReadCaptions();

            // Subscribes to three shared singletons so the panel refreshes on signal changes,
            // language changes and live-data button state.
            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        /// <summary>
        /// Enables or disables the details button only for a live-data button message whose Tag is
        /// a bool; all other messages are ignored.
        /// </summary>
        private void OnCustomMessageDispatched(object sender, global::Common.CustomDispatchedMessage e)
        {
            if (e.Action == global::Common.CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged && e.Tag is bool)
                this.UC_TempRegButtonDetails.Enabled = (bool)e.Tag;
        }

        /// <summary>
        /// Fetches the dispatcher singleton on every access instead of caching it in a field.
        /// </summary>
        private global::Common.CustomDispatcher CDispatcher { get { return global::Common.CustomDispatcher.GetInstance(); } }

        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        /// <summary>
        /// Refreshes the lists so renamed or changed signals show their current text;
        /// UpdateFormData returns at once if nothing is loaded yet.
        /// </summary>
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            if (Info.IrqReason == SignalConfig.EventReason.Signal_Changed)
                UpdateFormData();
        }

        /// <summary>
        /// Loads the function at mplc: builds the group heading from the caption and the location,
        /// fetches the data, and casts its object. If the object is not an Fx_TempControl, FxToEdit
        /// becomes null and the form is left unchanged.
        /// </summary>
        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            this.UpdateInProgress = true;
            this.ThisFunctionId = mplc.FunctionId;
            string s_FxName = mplc.FunctionName;
            this.Group_Info.Text = s_TempReg + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
            this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
            // A function without a stored name takes the name from its location, so the name box
            // never starts blank when the location has one.
            if (string.IsNullOrEmpty(this.Fx.FunctionName))
                this.Fx.FunctionName = s_FxName;
            this.FxToEdit = this.Fx.FunctionObject as Fx_TempControl;
            UpdateFormData();
            // UpdateFormData clears the flag itself, but it returns before doing so when FxToEdit
            // is null, so it is cleared here as well.
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Shows a value in tenths (215) as 21.5; out-of-range values show the minimum in red.
        /// </summary>
        private void SetTenths(int value, ref NumericUpDown nud)
        {
            this.utils.SetValue(value, ref nud);
        }

        /// <summary>
        /// Converts a box value to tenths, e.g. 21.5 gives 215 and -3.0 gives -30. Math.Round on
        /// the decimal turns it back into a whole number.
        /// </summary>
        private static int GetTenths(NumericUpDown nud)
        {
            return (int)Math.Round(nud.Value * 10);
        }

        /// <summary>
        /// Falls back to the first item when the stored number has no matching item, e.g. 5 with
        /// three items gives 0, and so does -1.
        /// </summary>
        private static int SelectedIndexOf(ComboBox cbo, int value)
        {
            return (value >= 0 && value < cbo.Items.Count) ? value : 0;
        }

        /// <summary>
        /// Copies every setting of FxToEdit into the controls. The flag is held for the whole copy
        /// so that ValueChanged and TextChanged handlers do not write half-loaded values back.
        /// </summary>
        private void UpdateFormData()
        {
            if (this.FxToEdit == null)
                return;

            this.UpdateInProgress = true;
            this.Txt_Name.Text = this.Fx.FunctionName;

            // Each list is refilled from the signal or signal list currently held in its slot.
            this.utils.Fill_Listbox_with_signals(ref this.list_TempSource, this.FxToEdit.TemperaturSource);
            this.utils.Fill_Listbox_with_signals(ref this.list_DataLinkSync, this.FxToEdit.DataLinkSynk);
            this.utils.Fill_Listbox_with_signals(ref this.list_OutDoorTemp, this.FxToEdit.OutDoorTemp);
            this.utils.Fill_Listbox_with_signals(ref this.list_HeatOutputs, this.FxToEdit.HeatOutputs);
            this.utils.Fill_Listbox_with_signals(ref this.list_HeatStop, this.FxToEdit.HeatStop);
            this.utils.Fill_Listbox_with_signals(ref this.list_HeatEsTime, this.FxToEdit.HeatEStime);
            this.utils.Fill_Listbox_with_signals(ref this.list_CoolOutputs, this.FxToEdit.CoolOutputs);
            this.utils.Fill_Listbox_with_signals(ref this.list_CoolStop, this.FxToEdit.CoolStop);
            this.utils.Fill_Listbox_with_signals(ref this.list_CoolEsTime, this.FxToEdit.CoolEStime);

            // Combo indices are the stored numbers; see SelectedIndexOf for out-of-range values.
            this.cbo_SensorType.SelectedIndex = SelectedIndexOf(this.cbo_SensorType, this.FxToEdit.SensorType);
            this.cbo_OpMode.SelectedIndex = SelectedIndexOf(this.cbo_OpMode, this.FxToEdit.DisplayOpMode);
            // The web type and the heat cycle are whole numbers, so they bypass the tenths
            // conversion.
            this.utils.SetValue(this.FxToEdit.RegWebServerType, ref this.num_WebType);
            SetTenths(this.FxToEdit.MinFloorTemp, ref this.num_MinFloor);
            SetTenths(this.FxToEdit.MaxFloorTemp, ref this.num_MaxFloor);
            this.chk_AntiFreeze.Checked = this.FxToEdit.AntifreezeEnable;
            SetTenths(this.FxToEdit.AntiFrzTemp, ref this.num_AntiFreeze);
            this.chk_HeatCycle.Checked = this.FxToEdit.HeatCycleEnable;
            this.utils.SetValue(this.FxToEdit.HeatCycle, ref this.num_HeatCycle);

            SetTenths(this.FxToEdit.HeatSetTemp, ref this.num_HeatSetpoint);
            SetTenths(this.FxToEdit.HeatAdjustRange.MinTemp, ref this.num_HeatMin);
            SetTenths(this.FxToEdit.HeatAdjustRange.MaxTemp, ref this.num_HeatMax);
            SetTenths(this.FxToEdit.HeatSetTempES, ref this.num_HeatSetpointES);
            SetTenths(this.FxToEdit.HeatAdjustRangeES.MinTemp, ref this.num_HeatMinES);
            SetTenths(this.FxToEdit.HeatAdjustRangeES.MaxTemp, ref this.num_HeatMaxES);
            SetTenths(this.FxToEdit.CoolSetTemp, ref this.num_CoolSetpoint);
            SetTenths(this.FxToEdit.CoolAdjustRange.MinTemp, ref this.num_CoolMin);
            SetTenths(this.FxToEdit.CoolAdjustRange.MaxTemp, ref this.num_CoolMax);
            SetTenths(this.FxToEdit.CoolSetTempES, ref this.num_CoolSetpointES);
            SetTenths(this.FxToEdit.CoolAdjustRangeES.MinTemp, ref this.num_CoolMinES);
            SetTenths(this.FxToEdit.CoolAdjustRangeES.MaxTemp, ref this.num_CoolMaxES);
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Asks the regulator whether it holds configuration and passes the answer to
        /// FunctionConfig under ThisFunctionId; it runs after every successful add, edit or remove.
        /// </summary>
        private void LockThisFx()
        {
            bool holds = this.FxToEdit.HoldsConfig(this.FxToEdit);
            this.myFunctions.SetFxHoldData(this.ThisFunctionId, holds);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(cThisFormName);
        }

        #region list, name and value events
        /// <summary>
        /// Return runs the Edit or the Add command for the active list, depending on editKeyToshow.
        /// </summary>
        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.editKeyToshow)
                    this.m_Edit_ClickMethod();
                else
                    this.m_Add_ClickMethod();
            }
        }

        /// <summary>
        /// Tabbing into a non-empty list selects its first item and switches Return to Edit.
        /// </summary>
        private void List_KeyUp(object sender, KeyEventArgs e)
        {
            ListBox listBox = (ListBox)sender;
            if (e.KeyCode == Keys.Tab && listBox.Items.Count > 0)
            {
                listBox.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }

        /// <summary>
        /// Edit is offered only for the two output lists, and only with an item selected.
        /// </summary>
        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            // Focusing here keeps hover and click behaving like keyboard entry, so the list
            // becomes the active one.
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = Color.PowderBlue;
            thisListBox.Focus();
            // The Tag cast relies on the constructor having tagged every list wired to this
            // handler.
            this.Action = (State)thisListBox.Tag;
            this.editKeyToshow = m_Edit.Visible = ((this.Action == State.HeatOutputs || this.Action == State.CoolOutputs) && thisListBox.SelectedIndex >= 0);
            // Remove needs a selected item in any list, unlike Edit.
            m_Remove.Visible = thisListBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// Leaving a list makes it inactive: Action returns to UnSelected and the selection is
        /// cleared, so a later command cannot act on a stale list.
        /// </summary>
        private void Common_ListBoxLeave(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = SystemColors.Window;
            this.Action = State.UnSelected;
            thisListBox.SelectedIndex = -1;
        }

        private void Txt_Name_Enter(object sender, EventArgs e)
        {
            this.Txt_Name.BackColor = Color.PowderBlue;
            this.Txt_Name.Focus();
        }

        private void Txt_Name_Leave(object sender, EventArgs e)
        {
            this.Txt_Name.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Only user typing renames the function; text set by UpdateFormData is ignored through the
        /// flag.
        /// </summary>
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                this.Fx.FunctionName = Txt_Name.Text;
                this.myFunctions.RaiseEventFxNameChanged(this.Fx.FunctionId);
            }
        }

        /// <summary>
        /// Setting Handled discards the typed '&lt;' or '&gt;' before it reaches the box.
        /// </summary>
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
                e.Handled = true;
        }

        /// <summary>
        /// Highlights the box and selects its text so typing replaces the current value.
        /// </summary>
        private void num_Enter(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            nud.BackColor = Color.PowderBlue;
            nud.Select(0, 8);
        }

        private void num_Leave(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Every setting is written back together whenever one of them changes. A range is valid
        /// when its minimum is not above its maximum, as TmpRange.Parse decides on loading.
        /// </summary>
        private void num_ValueChanged(object sender, EventArgs e)
        {
            if (this.UpdateInProgress || this.FxToEdit == null)
                return;
            this.FxToEdit.SensorType = Math.Max(0, this.cbo_SensorType.SelectedIndex);
            this.FxToEdit.DisplayOpMode = Math.Max(0, this.cbo_OpMode.SelectedIndex);
            this.FxToEdit.RegWebServerType = (int)this.num_WebType.Value;
            this.FxToEdit.MinFloorTemp = GetTenths(this.num_MinFloor);
            this.FxToEdit.MaxFloorTemp = GetTenths(this.num_MaxFloor);
            this.FxToEdit.AntifreezeEnable = this.chk_AntiFreeze.Checked;
            this.FxToEdit.AntiFrzTemp = GetTenths(this.num_AntiFreeze);
            this.FxToEdit.HeatCycleEnable = this.chk_HeatCycle.Checked;
            this.FxToEdit.HeatCycle = (int)this.num_HeatCycle.Value;

            this.FxToEdit.HeatSetTemp = GetTenths(this.num_HeatSetpoint);
            this.FxToEdit.HeatSetTempES = GetTenths(this.num_HeatSetpointES);
            this.FxToEdit.CoolSetTemp = GetTenths(this.num_CoolSetpoint);
            this.FxToEdit.CoolSetTempES = GetTenths(this.num_CoolSetpointES);
            StoreRange(this.FxToEdit.HeatAdjustRange, this.num_HeatMin, this.num_HeatMax);
            StoreRange(this.FxToEdit.HeatAdjustRangeES, this.num_HeatMinES, this.num_HeatMaxES);
            StoreRange(this.FxToEdit.CoolAdjustRange, this.num_CoolMin, this.num_CoolMax);
            StoreRange(this.FxToEdit.CoolAdjustRangeES, this.num_CoolMinES, this.num_CoolMaxES);
            this.myFunctions.RaiseEventFxDataChanged(this.Fx.FunctionId);
        }

        /// <summary>
        /// Stores both ends in tenths and marks the range invalid when the minimum is above the
        /// maximum, e.g. 22.0 and 18.0 give 220 &gt; 180, so valid is false; the values are stored
        /// either way.
        /// </summary>
        private static void StoreRange(TmpRange range, NumericUpDown min, NumericUpDown max)
        {
            range.MinTemp = GetTenths(min);
            range.MaxTemp = GetTenths(max);
            range.valid = range.MinTemp <= range.MaxTemp;
        }
        #endregion

        #region add, edit, remove
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Fills the caption slots the signal dialogs read: title, list label, empty-list note,
        /// polarity text, Ok and Cancel.
        /// </summary>
        private void SetDialogCaptions(string menuText, string listText)
        {
            this.Cap[0] = menuText;
            this.Cap[1] = listText;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[3] = this.s_Polarity;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;
        }

        /// <summary>
        /// Collects every signal this regulator already uses, plus an entry with origin 1 and this
        /// function's id, and passes the set to AddListItem. The single slots are added even when
        /// empty.
        /// </summary>
        private List<Fx_Signal> UsedSignals()
        {
            List<Fx_Signal> all = new List<Fx_Signal>();
            all.AddRange(this.FxToEdit.HeatOutputs);
            all.AddRange(this.FxToEdit.CoolOutputs);
            all.Add(this.FxToEdit.TemperaturSource);
            all.Add(this.FxToEdit.DataLinkSynk);
            all.Add(this.FxToEdit.OutDoorTemp);
            all.Add(this.FxToEdit.HeatStop);
            all.Add(this.FxToEdit.HeatEStime);
            all.Add(this.FxToEdit.CoolStop);
            all.Add(this.FxToEdit.CoolEStime);
            Fx_Signal self = new Fx_Signal();
            self.Signal_Origin = 1;
            self.Fx_ID = this.Fx.FunctionId;
            all.Add(self);
            return all;
        }

        /// <summary>
        /// Resets the two shared StartForm check lists and fills both with the same signals before
        /// a dialog opens. It also shows the wait cursor, which this method does not restore.
        /// </summary>
        private static void SeedSignalsToCheck(IEnumerable<Fx_Signal> signals)
        {
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            Cursor.Current = Cursors.WaitCursor;
            foreach (Fx_Signal s in signals)
            {
                StartForm.SignalTocheck.Add(s);
                StartForm.SignalTocheckCancelAdded.Add(s);
            }
        }

        /// <summary>
        /// Runs the add dialog for a slot that holds one signal. If AddListItem reports true, the
        /// chosen signal is returned; otherwise a new empty Fx_Signal is returned, and the caller
        /// stores whichever comes back.
        /// </summary>
        private Fx_Signal AddSingle(ref ListBox list, Fx_Signal current, FindDupSignal kind, string caption)
        {
            SetDialogCaptions(this.m_AddSignal.Text, caption);
            SeedSignalsToCheck(new Fx_Signal[] { current });
            Fx_Signal sig = current;
            if (this.utils.AddListItem(ref list, ref sig, UsedSignals(), Cap, kind, this.Fx.FunctionId))
                return sig;
            return new Fx_Signal();
        }

        /// <summary>
        /// Runs the add dialog for an output list, passing the regulator's list itself; the result
        /// of AddListItem is not checked here.
        /// </summary>
        private void AddToList(ref ListBox list, List<Fx_Signal> current, FindDupSignal kind, string caption)
        {
            SetDialogCaptions(this.m_AddSignal.Text, caption);
            SeedSignalsToCheck(current);
            List<Fx_Signal> signals = current;
            this.utils.AddListItem(ref list, ref signals, UsedSignals(), Cap, kind, this.Fx.FunctionId);
        }

        /// <summary>
        /// Dispatches Add by the active list: single slots are assigned the result of AddSingle,
        /// while the output lists are passed to AddToList.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            if (this.FxToEdit == null)
                return;
            switch (this.Action)
            {
                case State.TempSource:
                    this.FxToEdit.TemperaturSource = AddSingle(ref this.list_TempSource, this.FxToEdit.TemperaturSource, FindDupSignal.AllTemperatures, L_TempSource.Text);
                    break;
                case State.DataLinkSync:
                    this.FxToEdit.DataLinkSynk = AddSingle(ref this.list_DataLinkSync, this.FxToEdit.DataLinkSynk, FindDupSignal.DataLinkTemp, L_DataLinkSync.Text);
                    break;
                case State.OutDoorTemp:
                    this.FxToEdit.OutDoorTemp = AddSingle(ref this.list_OutDoorTemp, this.FxToEdit.OutDoorTemp, FindDupSignal.AnaLinkExtTemp, L_OutDoorTemp.Text);
                    break;
                case State.HeatOutputs:
                    AddToList(ref this.list_HeatOutputs, this.FxToEdit.HeatOutputs, FindDupSignal.Dig_Out, L_HeatOutputs.Text);
                    break;
                case State.HeatStop:
                    this.FxToEdit.HeatStop = AddSingle(ref this.list_HeatStop, this.FxToEdit.HeatStop, FindDupSignal.DigIn_Fx, L_HeatStop.Text);
                    break;
                case State.HeatEsTime:
                    this.FxToEdit.HeatEStime = AddSingle(ref this.list_HeatEsTime, this.FxToEdit.HeatEStime, FindDupSignal.FxRealTime, L_HeatEsTime.Text);
                    break;
                case State.CoolOutputs:
                    AddToList(ref this.list_CoolOutputs, this.FxToEdit.CoolOutputs, FindDupSignal.Dig_Out, L_CoolOutputs.Text);
                    break;
                case State.CoolStop:
                    this.FxToEdit.CoolStop = AddSingle(ref this.list_CoolStop, this.FxToEdit.CoolStop, FindDupSignal.DigIn_Fx, L_CoolStop.Text);
                    break;
                case State.CoolEsTime:
                    this.FxToEdit.CoolEStime = AddSingle(ref this.list_CoolEsTime, this.FxToEdit.CoolEStime, FindDupSignal.FxRealTime, L_CoolEsTime.Text);
                    break;
                // With no active list, nothing changes and neither the lock nor the refresh runs.
                default:
                    return;
            }
            // After any handled case, the hold state is updated and the form is reloaded so the
            // lists show the new signals.
            LockThisFx();
            UpdateFormData();
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Edit applies only to the two output lists. The shared check lists are emptied first, and
        /// the list EditSignal hands back is stored on the regulator. The form is not reloaded
        /// afterwards.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            if (this.FxToEdit == null)
                return;
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            List<Fx_Signal> signals;
            switch (this.Action)
            {
                case State.HeatOutputs:
                    SetDialogCaptions(this.m_Edit.Text, L_HeatOutputs.Text);
                    signals = this.FxToEdit.HeatOutputs;
                    this.utils.EditSignal(ref this.list_HeatOutputs, ref signals, Cap, FindDupSignal.Dig_Out, this.Fx.FunctionId);
                    this.FxToEdit.HeatOutputs = signals;
                    break;
                case State.CoolOutputs:
                    SetDialogCaptions(this.m_Edit.Text, L_CoolOutputs.Text);
                    signals = this.FxToEdit.CoolOutputs;
                    this.utils.EditSignal(ref this.list_CoolOutputs, ref signals, Cap, FindDupSignal.Dig_Out, this.Fx.FunctionId);
                    this.FxToEdit.CoolOutputs = signals;
                    break;
                default:
                    return;
            }
            LockThisFx();
        }

        /// <summary>
        /// Removes the selected signal from the active list. For a single slot, a successful
        /// removal also replaces the slot with a new empty Fx_Signal. The assignment inside each if
        /// both records the result and gates that reset.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            if (this.FxToEdit == null)
                return;
            int myFxId = this.Fx.FunctionId;
            bool removed = false;
            switch (this.Action)
            {
                case State.HeatOutputs:
                    removed = this.utils.RemoveListItem(ref this.list_HeatOutputs, this.FxToEdit.HeatOutputs, s_Remove, myFxId);
                    break;
                case State.CoolOutputs:
                    removed = this.utils.RemoveListItem(ref this.list_CoolOutputs, this.FxToEdit.CoolOutputs, s_Remove, myFxId);
                    break;
                case State.TempSource:
                    if (removed = this.utils.RemoveListItem(ref this.list_TempSource, this.FxToEdit.TemperaturSource, s_Remove, myFxId))
                        this.FxToEdit.TemperaturSource = new Fx_Signal();
                    break;
                case State.DataLinkSync:
                    if (removed = this.utils.RemoveListItem(ref this.list_DataLinkSync, this.FxToEdit.DataLinkSynk, s_Remove, myFxId))
                        this.FxToEdit.DataLinkSynk = new Fx_Signal();
                    break;
                case State.OutDoorTemp:
                    if (removed = this.utils.RemoveListItem(ref this.list_OutDoorTemp, this.FxToEdit.OutDoorTemp, s_Remove, myFxId))
                        this.FxToEdit.OutDoorTemp = new Fx_Signal();
                    break;
                case State.HeatStop:
                    if (removed = this.utils.RemoveListItem(ref this.list_HeatStop, this.FxToEdit.HeatStop, s_Remove, myFxId))
                        this.FxToEdit.HeatStop = new Fx_Signal();
                    break;
                case State.HeatEsTime:
                    if (removed = this.utils.RemoveListItem(ref this.list_HeatEsTime, this.FxToEdit.HeatEStime, s_Remove, myFxId))
                        this.FxToEdit.HeatEStime = new Fx_Signal();
                    break;
                case State.CoolStop:
                    if (removed = this.utils.RemoveListItem(ref this.list_CoolStop, this.FxToEdit.CoolStop, s_Remove, myFxId))
                        this.FxToEdit.CoolStop = new Fx_Signal();
                    break;
                case State.CoolEsTime:
                    if (removed = this.utils.RemoveListItem(ref this.list_CoolEsTime, this.FxToEdit.CoolEStime, s_Remove, myFxId))
                        this.FxToEdit.CoolEStime = new Fx_Signal();
                    break;
            }
            // The hold state is updated only when a removal actually happened.
            if (removed)
                LockThisFx();
        }
        #endregion

        #region HTML
        /// <summary>
        /// Formats tenths as degrees with one decimal, e.g. 215 gives "21.5 °C" and -15 gives "-1.5
        /// °C"; the decimal separator follows the current culture.
        /// </summary>
        private static string Degrees(int tenths)
        {
            return (tenths / 10.0).ToString("0.0") + " °C";
        }

        /// <summary>
        /// Joins both ends of a range, e.g. 180 and 240 give "18.0 °C - 24.0 °C".
        /// </summary>
        private string RangeText(TmpRange range)
        {
            return Degrees(range.MinTemp) + " - " + Degrees(range.MaxTemp);
        }

        /// <summary>
        /// Returns an empty string unless the object is an Fx_TempControl. Economy settings are
        /// listed only with their time signal, as that is when they are saved.
        /// </summary>
        public String GetHtmlConfig(FunctionData ObjData)
        {
            // Each helper call appends one section; hasData is threaded by ref through the signal
            // rows.
            string theHtml = "";
            bool hasData = false;
            Fx_TempControl thisFx = ObjData.FunctionObject as Fx_TempControl;
            if (thisFx == null)
                return theHtml;

            theHtml += this.utils.GetHtmlSignal(thisFx.TemperaturSource, L_TempSource.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.DataLinkSynk, L_DataLinkSync.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.OutDoorTemp, L_OutDoorTemp.Text, ref hasData);
            // Combo values are shown with the item text of the current language, or as the plain
            // number when no item matches.
            theHtml += this.utils.GetHtmlData(ItemText(this.cbo_SensorType, thisFx.SensorType), "", L_SensorType.Text);
            theHtml += this.utils.GetHtmlData(ItemText(this.cbo_OpMode, thisFx.DisplayOpMode), "", L_OpMode.Text);
            theHtml += this.utils.GetHtmlData(Degrees(thisFx.MinFloorTemp) + " - " + Degrees(thisFx.MaxFloorTemp), "", L_MinFloor.Text + " / " + L_MaxFloor.Text);
            theHtml += this.utils.GetHtmlData((thisFx.AntifreezeEnable ? s_Yes : s_No) + "  " + Degrees(thisFx.AntiFrzTemp), "", chk_AntiFreeze.Text);
            theHtml += this.utils.GetHtmlData((thisFx.HeatCycleEnable ? s_Yes : s_No) + "  " + thisFx.HeatCycle.ToString(), "", chk_HeatCycle.Text);

            theHtml += this.utils.GetHtmlSignalList(thisFx.HeatOutputs, L_HeatOutputs.Text, ref hasData);
            theHtml += this.utils.GetHtmlData(Degrees(thisFx.HeatSetTemp), "", L_HeatSetpoint.Text);
            theHtml += this.utils.GetHtmlData(RangeText(thisFx.HeatAdjustRange), "", L_HeatRange.Text);
            theHtml += this.utils.GetHtmlSignal(thisFx.HeatStop, L_HeatStop.Text, ref hasData);
            // The economy time slot counts as set only when it is non-null with an Fx_ID of 0 or
            // more.
            if (thisFx.HeatEStime != null && thisFx.HeatEStime.Fx_ID >= 0)
            {
                theHtml += this.utils.GetHtmlSignal(thisFx.HeatEStime, L_HeatEsTime.Text, ref hasData);
                theHtml += this.utils.GetHtmlData(Degrees(thisFx.HeatSetTempES), "", L_HeatSetpointES.Text);
                theHtml += this.utils.GetHtmlData(RangeText(thisFx.HeatAdjustRangeES), "", L_HeatRangeES.Text);
            }

            theHtml += this.utils.GetHtmlSignalList(thisFx.CoolOutputs, L_CoolOutputs.Text, ref hasData);
            theHtml += this.utils.GetHtmlData(Degrees(thisFx.CoolSetTemp), "", L_CoolSetpoint.Text);
            theHtml += this.utils.GetHtmlData(RangeText(thisFx.CoolAdjustRange), "", L_CoolRange.Text);
            theHtml += this.utils.GetHtmlSignal(thisFx.CoolStop, L_CoolStop.Text, ref hasData);
            if (thisFx.CoolEStime != null && thisFx.CoolEStime.Fx_ID >= 0)
            {
                theHtml += this.utils.GetHtmlSignal(thisFx.CoolEStime, L_CoolEsTime.Text, ref hasData);
                theHtml += this.utils.GetHtmlData(Degrees(thisFx.CoolSetTempES), "", L_CoolSetpointES.Text);
                theHtml += this.utils.GetHtmlData(RangeText(thisFx.CoolAdjustRangeES), "", L_CoolRangeES.Text);
            }
            return theHtml;
        }

        /// <summary>
        /// Returns the item's text for a valid index, otherwise the number itself, e.g. 7 with
        /// three items gives "7".
        /// </summary>
        private static string ItemText(ComboBox cbo, int index)
        {
            return (index >= 0 && index < cbo.Items.Count) ? cbo.Items[index].ToString() : index.ToString();
        }

        /// <summary>
        /// The regulator's parameters as the controller numbers them: 0 heat setpoint, 1 heat
        /// economy setpoint, 2 cool setpoint, 3 cool economy setpoint, each at index 0.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            // Builds nine rows: a digital status row, then one read row and one write row per
            // setpoint.
            string html = "";
            string sFxNo = fxNo.ToString();
            string sRead = this.LanguageHolder.GetText("s_Read", "Read");
            string sWrite = this.LanguageHolder.GetText("s_Write", "Write");
            string sDigital = this.LanguageHolder.GetText("s_Digital", "Digital");
            string sAnalog = this.LanguageHolder.GetText("s_Analog", "Analog");

            // The status row's address is "fxNo,0,0", the same string as the heat setpoint rows,
            // but it is marked digital rather than analog.
            html += this.utils.GetHtmlData("", sRead + " " + this.s_MainStatus, sDigital, sFxNo + ",0,0");
            string[] setpoints = new string[] { L_HeatSetpoint.Text, L_HeatSetpointES.Text, L_CoolSetpoint.Text, L_CoolSetpointES.Text };
            // Addresses come from the loop index: with fxNo 7, the four setpoints read as "7,0,0",
            // "7,1,0", "7,2,0" and "7,3,0".
            for (int i = 0; i < setpoints.Length; i++)
                html += this.utils.GetHtmlData("", sRead + " " + setpoints[i], sAnalog, sFxNo + "," + i + ",0");
            for (int i = 0; i < setpoints.Length; i++)
                html += this.utils.GetHtmlData("", sWrite + " " + setpoints[i], sAnalog, sFxNo + "," + i + ",0");
            return html;
        }
        #endregion

        /// <summary>
        /// Reloads every caption from the language holder, with the English text as the fallback,
        /// and caches the strings that dialogs and HTML reuse. It runs from the constructor and
        /// again on each language change.
        /// </summary>
        private void ReadCaptions()
        {
            this.L_FunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
            this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
            this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The remove text serves both as the menu caption and as the prompt passed to
            // RemoveListItem.
            this.m_Remove.Text = this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
            this.s_Yes = this.LanguageHolder.GetText("s_Yes", "Yes");
            this.s_No = this.LanguageHolder.GetText("s_No", "No");
            this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");

            // The regulator caption is cached because UpdateFormOnEntry prefixes the location
            // heading with it.
            this.Group_Info.Text = this.s_TempReg = this.LanguageHolder.GetText("s_TempRegFunction", "Temperature regulator");
            this.L_InfoTempReg.Text = this.LanguageHolder.GetText("L_InfoFxTempReg", "Heating and cooling with setpoints, economy periods and stop inputs.");
            this.tabPage_Sensor.Text = this.LanguageHolder.GetText("Group_TempSensor", "Sensor");
            this.tabPage_Heat.Text = this.LanguageHolder.GetText("Group_Heat", "Heating");
            this.tabPage_Cool.Text = this.LanguageHolder.GetText("Group_Cool", "Cooling");
            this.L_TempSource.Text = this.LanguageHolder.GetText("L_TempSource", "Temperature sensor");
            this.L_DataLinkSync.Text = this.LanguageHolder.GetText("L_DataLinkSync", "Display synchronisation");
            this.L_OutDoorTemp.Text = this.LanguageHolder.GetText("L_OutDoorTemp", "Outdoor sensor");
            this.L_SensorType.Text = this.LanguageHolder.GetText("L_SensorType", "Sensor type");
            this.L_OpMode.Text = this.LanguageHolder.GetText("L_OpMode", "Display mode");
            this.L_WebType.Text = this.LanguageHolder.GetText("L_WebType", "Web server type");
            this.L_MinFloor.Text = this.LanguageHolder.GetText("L_MinFloor", "Min. floor temperature");
            this.L_MaxFloor.Text = this.LanguageHolder.GetText("L_MaxFloor", "Max. floor temperature");
            this.chk_AntiFreeze.Text = this.LanguageHolder.GetText("chk_AntiFreeze", "Antifreeze temperature");
            this.chk_HeatCycle.Text = this.LanguageHolder.GetText("chk_HeatCycle", "Heat cycle");

            this.L_HeatOutputs.Text = this.LanguageHolder.GetText("L_HeatOutputs", "Heat outputs");
            this.L_HeatSetpoint.Text = this.LanguageHolder.GetText("L_HeatSetpoint", "Heat setpoint");
            this.L_HeatRange.Text = this.LanguageHolder.GetText("L_HeatRange", "Heat adjust range");
            this.L_HeatStop.Text = this.LanguageHolder.GetText("L_HeatStop", "Stop heating with");
            this.L_HeatEsTime.Text = this.LanguageHolder.GetText("L_HeatEsTime", "Heat economy time");
            this.L_HeatSetpointES.Text = this.LanguageHolder.GetText("L_HeatSetpointES", "Heat economy setpoint");
            this.L_HeatRangeES.Text = this.LanguageHolder.GetText("L_HeatRangeES", "Heat economy range");
            this.L_CoolOutputs.Text = this.LanguageHolder.GetText("L_CoolOutputs", "Cool outputs");
            this.L_CoolSetpoint.Text = this.LanguageHolder.GetText("L_CoolSetpoint", "Cool setpoint");
            this.L_CoolRange.Text = this.LanguageHolder.GetText("L_CoolRange", "Cool adjust range");
            this.L_CoolStop.Text = this.LanguageHolder.GetText("L_CoolStop", "Stop cooling with");
            this.L_CoolEsTime.Text = this.LanguageHolder.GetText("L_CoolEsTime", "Cool economy time");
            this.L_CoolSetpointES.Text = this.LanguageHolder.GetText("L_CoolSetpointES", "Cool economy setpoint");
            this.L_CoolRangeES.Text = this.LanguageHolder.GetText("L_CoolRangeES", "Cool economy range");

            // The item order is the stored number: sensor type 0, 1, 2 and display mode 0, 1, 2.
            bool wasUpdating = this.UpdateInProgress;
            this.UpdateInProgress = true;
            // Refilling the combo boxes clears their selection, so each index is saved first and
            // restored afterwards. Math.Max covers the first fill, when the index is still -1.
            int sensor = this.cbo_SensorType.SelectedIndex;
            this.cbo_SensorType.Items.Clear();
            this.cbo_SensorType.Items.Add(this.LanguageHolder.GetText("s_SensorDataLink", "Dupline sensor"));
            this.cbo_SensorType.Items.Add(this.LanguageHolder.GetText("s_SensorDisplay", "Display with floor sensor"));
            this.cbo_SensorType.Items.Add(this.LanguageHolder.GetText("s_SensorAnaLink", "AnaLink (mA)"));
            this.cbo_SensorType.SelectedIndex = Math.Max(0, sensor);
            int mode = this.cbo_OpMode.SelectedIndex;
            this.cbo_OpMode.Items.Clear();
            this.cbo_OpMode.Items.Add(this.LanguageHolder.GetText("s_OpModeRoom", "Room temperature"));
            this.cbo_OpMode.Items.Add(this.LanguageHolder.GetText("s_OpModeFloor", "Floor temperature"));
            this.cbo_OpMode.Items.Add(this.LanguageHolder.GetText("s_OpModeRoomFloor", "Room with floor limits"));
            this.cbo_OpMode.SelectedIndex = Math.Max(0, mode);
            // The previous flag is restored rather than cleared, so an update already in progress
            // keeps its guard.
            this.UpdateInProgress = wasUpdating;

            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_TempRegButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
        }

        /// <summary>
        /// Opens the live-data window filtered to this function: it collects the text of all nine
        /// signal lists plus the function name as captions, sets the command filter, and shows the
        /// window without waiting for it to close.
        /// </summary>
        private void UC_TempRegClickEventDetails(object sender, EventArgs e)
        {
            ListBox[] lBoxes = new ListBox[] { this.list_TempSource, this.list_DataLinkSync, this.list_OutDoorTemp, this.list_HeatOutputs,
                                               this.list_HeatStop, this.list_HeatEsTime, this.list_CoolOutputs, this.list_CoolStop, this.list_CoolEsTime };
            IList<string> capList = global::Common.Utils.GetTextFromList(lBoxes);
            capList.Add(this.Txt_Name.Text);
            StartForm.SetMyComandLiveDataFilter();
            ZendeZo.Communication.LiveData_v2 liveData = new ZendeZo.Communication.LiveData_v2(StartForm.LiveData_Captions, capList);
            liveData.Show();
        }

        #region Public_access
        /// <summary>
        /// Public entry used to show a function in this panel; every load goes through
        /// UpdateFormOnEntry.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion
    }
}
