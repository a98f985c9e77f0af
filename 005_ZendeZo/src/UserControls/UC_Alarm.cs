/*
 * Edits one alarm function record (Fx_Alarm) in place and renders it as HTML. FxToShow loads the
 * record by function id, and UpdateFormData copies its signals, times and filters into the list
 * boxes and numeric fields while UpdateInProgress keeps the change handlers from writing back.
 * Focusing a list sets Action from that list's Tag. The add, edit and remove handlers switch on
 * Action, call the shared utility dialogs, store the result in the record and then call
 * LockThisFx. Numeric edits write all seven values back at once and raise a data-changed event.
 * Events from the language, signal and dispatcher singletons refresh the captions, the lists or
 * the details button.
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
    /// Editing panel for the alarm functions. The intruder alarm (Fx_Alarm) shows every part of
    /// the Fx_Alarm record; smoke and water alarms use the same record but have no zone, flash or
    /// filter settings, so those parts are hidden for them. Edits go straight into the Fx_Alarm
    /// held by FunctionConfig.
    /// </summary>
    public partial class UC_Alarm : UserControl
    {
        /// <summary>
        /// Carries a help topic name to the subscriber. It is raised only by button_help_Click.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        /// <summary>
        /// Help topic used for the intruder alarm and whenever no record is loaded.
        /// </summary>
        private const string cThisFormName = "Fx_Alarm";

        /// <summary>
        /// The Fx_Alarm taken from Fx.FunctionObject. It is null when that object is not an
        /// Fx_Alarm, and the public and event entry points that touch it return early in that case.
        /// </summary>
        private Fx_Alarm FxToEdit;

        /// <summary>
        /// Shared instances. The constructor subscribes to events of myInf, mySignals and the
        /// dispatcher, so their changes reach this control.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// Decides whether Return in a list opens Edit (true) or Add (false). It is set by the
        /// focus/hover handler and by Tab into a non-empty list.
        /// </summary>
        private bool editKeyToshow;

        /// <summary>
        /// Starts as an empty FunctionData, so IsIntruder and FunctionId can be read before the
        /// first load. UpdateFormOnEntry replaces it.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// -1 until FxToShow loads a function. It is passed to GetFunctionData and SetFxHoldData.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// While set, the name and value handlers neither store nor raise events, so filling the
        /// form does not count as a user edit.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// The list that currently has focus. The add, edit and remove switches use it to pick the
        /// record slot, and leaving a list resets it to UnSelected so those switches fall through.
        /// </summary>
        private State Action;

        /// <summary>
        /// Caption texts that ReadCaptions fills. s_Alarm is the start of the group title, and
        /// s_Remove is passed to the remove dialog.
        /// </summary>
        private string s_Alarm = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_Seconds = "";
        private string s_MilliSeconds = "";
        private string s_Desarm = "";
        private string s_PirPulses = "";
        private string s_MainInput = "";
        private string s_MainStatus = "";

        /// <summary>
        /// Caption array for the signal dialogs; indexes 0 to 3, 6 and 7 are filled before each
        /// call.
        /// </summary>
        private string[] Cap = new string[15];

        /// <summary>
        /// One value per list box. The constructor stores it in each list's Tag. UnSelected means
        /// no list is active.
        /// </summary>
        private enum State
        {
            UnSelected,
            AlarmInputs,
            AlarmStart,
            ZoneInputs,
            ZoneStart,
            SirenOutput,
            StatusOutput,
            BuzzerOutput,
            FlashOutputs,
        }

        /// <summary>
        /// Tags are set before any handler can run, because the shared list handlers cast Tag back
        /// to State.
        /// </summary>
        public UC_Alarm()
        {
            InitializeComponent();
            this.list_AlarmInputs.Tag = State.AlarmInputs;
            this.list_AlarmStart.Tag = State.AlarmStart;
            this.list_ZoneInputs.Tag = State.ZoneInputs;
            this.list_ZoneStart.Tag = State.ZoneStart;
            this.list_Siren.Tag = State.SirenOutput;
            this.list_Status.Tag = State.StatusOutput;
            this.list_Buzzer.Tag = State.BuzzerOutput;
            this.list_FlashOutputs.Tag = State.FlashOutputs;

            // Captions must exist before the first load, since the group title and the dialog
            // captions read the s_ strings.
            ReadCaptions();

            // A signal change refills the lists, and a language change rereads the captions.
            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        private void OnCustomMessageDispatched(object sender, global::Common.CustomDispatchedMessage e)
        {
            // The details button starts disabled; the live data state message enables it.
            if (e.Action == global::Common.CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged && e.Tag is bool)
                this.UC_AlarmButtonDetails.Enabled = (bool)e.Tag;
        }

        /// <summary>
        /// Fetches the dispatcher instance on every access instead of caching it.
        /// </summary>
        private global::Common.CustomDispatcher CDispatcher { get { return global::Common.CustomDispatcher.GetInstance(); } }

        /// <summary>
        /// ReadCaptions resets Group_Info to the bare function caption, so the building/floor/room
        /// suffix is gone until the next FxToShow.
        /// </summary>
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        /// <summary>
        /// Only signal changes (renames among them) refill the lists, since they show names.
        /// </summary>
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Other change reasons are ignored. UpdateFormData itself returns at once while no
            // Fx_Alarm is loaded.
            if (Info.IrqReason == SignalConfig.EventReason.Signal_Changed)
                UpdateFormData();
        }

        /// <summary>
        /// Only the intruder alarm has zones, flash outputs and input filters.
        /// </summary>
        private bool IsIntruder
        {
            get { return this.Fx.FxType == FunctionTypes.Fx_Alarm; }
        }

        /// <summary>
        /// Alarm inputs are offered by kind: panel inputs for the intruder alarm, smoke or water
        /// detectors for the other two.
        /// </summary>
        private FindDupSignal AlarmInputKind
        {
            get
            {
                // Any type other than smoke or water, Fx_Alarm included, falls to panel alarm
                // inputs.
                switch (this.Fx.FxType)
                {
                    case FunctionTypes.Fx_Smoke:
                        return FindDupSignal.SmokeAlarmInputs;
                    case FunctionTypes.Fx_Water:
                        return FindDupSignal.WaterAlarmInputs;
                    default:
                        return FindDupSignal.AlarmInputs;
                }
            }
        }

        /// <summary>
        /// Loads the function for a location. It fetches the FunctionData by id and type, casts its
        /// object to Fx_Alarm and fills the form. When the cast fails, FxToEdit is null and
        /// UpdateFormData changes no control.
        /// </summary>
        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            this.UpdateInProgress = true;
            this.ThisFunctionId = mplc.FunctionId;
            string s_FxName = mplc.FunctionName;
            // For example, building "B1", floor "F2" and room "R3" give "Alarm function - B1 F2
            // R3" with the default caption.
            this.Group_Info.Text = s_Alarm + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
            this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
            // A function without a stored name takes the name carried by the location.
            if (string.IsNullOrEmpty(this.Fx.FunctionName))
                this.Fx.FunctionName = s_FxName;
            this.FxToEdit = this.Fx.FunctionObject as Fx_Alarm;
            UpdateFormData();
            // UpdateFormData already clears the flag at its end. This line also covers the path
            // where it returns early.
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Copies the record into the controls. It is also called after each add and on signal
        /// changes, so it sets UpdateInProgress itself.
        /// </summary>
        private void UpdateFormData()
        {
            if (this.FxToEdit == null)
                return;

            this.UpdateInProgress = true;
            bool intruder = IsIntruder;
            this.Txt_Name.Text = this.Fx.FunctionName;

            // For smoke and water alarms the zone group, flash outputs, flash interval and input
            // filter are hidden. Their values are still loaded into the hidden controls.
            this.G_Zone.Visible = intruder;
            this.L_FlashOutputs.Visible = this.list_FlashOutputs.Visible = intruder;
            this.L_FlashInterval.Visible = this.num_FlashInterval.Visible = intruder;
            this.L_FilterInput.Visible = this.num_FilterInput.Visible = intruder;

            // Only the two input lists get the intruder flag. The single-signal slots and the
            // flash outputs use the plain overload.
            this.utils.Fill_Listbox_with_signals(ref this.list_AlarmInputs, this.FxToEdit.AlarmInputs, intruder);
            this.utils.Fill_Listbox_with_signals(ref this.list_AlarmStart, this.FxToEdit.AlarmStartInput);
            this.utils.Fill_Listbox_with_signals(ref this.list_ZoneInputs, this.FxToEdit.ZoneAlarmInputs, intruder);
            this.utils.Fill_Listbox_with_signals(ref this.list_ZoneStart, this.FxToEdit.ZoneStartInput);
            this.utils.Fill_Listbox_with_signals(ref this.list_Siren, this.FxToEdit.SirenOutput);
            this.utils.Fill_Listbox_with_signals(ref this.list_Status, this.FxToEdit.StatusOut);
            this.utils.Fill_Listbox_with_signals(ref this.list_Buzzer, this.FxToEdit.BuzzerOutput);
            this.utils.Fill_Listbox_with_signals(ref this.list_FlashOutputs, this.FxToEdit.AlarmFlashOutputs);

            // Without UpdateInProgress, the first SetValue would fire num_ValueChanged. That
            // handler copies all seven controls, six still holding old values, back over the
            // record.
            this.utils.SetValue(this.FxToEdit.ArmouringTime, ref this.num_ArmTime);
            this.utils.SetValue(this.FxToEdit.SirenTime, ref this.num_SirenTime);
            this.utils.SetValue(this.FxToEdit.SirenOnTime, ref this.num_SirenOnTime);
            this.utils.SetValue(this.FxToEdit.SirenOffTime, ref this.num_SirenOffTime);
            this.utils.SetValue(this.FxToEdit.StressFlashInterval, ref this.num_FlashInterval);
            this.utils.SetValue(this.FxToEdit.IntruderAlarmInputFilter, ref this.num_FilterInput);
            this.utils.SetValue(this.FxToEdit.IntruderZoneAlarmInputFilter, ref this.num_FilterZone);
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Asks the record whether it holds any configuration and stores that as the hold flag for
        /// this function id. Every successful add, edit or remove ends here.
        /// </summary>
        private void LockThisFx()
        {
            bool holds = this.FxToEdit.HoldsConfig(this.FxToEdit);
            this.myFunctions.SetFxHoldData(this.ThisFunctionId, holds);
        }

        /// <summary>
        /// Smoke and water alarms have help topics of their own, named after their type.
        /// </summary>
        private void button_help_Click(object sender, EventArgs e)
        {
            // For example, an Fx_Smoke record asks for the topic "Fx_Smoke". The intruder alarm,
            // or no record at all, asks for "Fx_Alarm".
            if (helprequired != null)
                helprequired(IsIntruder || this.FxToEdit == null ? cThisFormName : this.Fx.FxType.ToString());
        }

        #region list and name events
        /// <summary>
        /// Both methods act on the current Action, which the focus handler set when this list was
        /// entered.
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
        /// Tab into a non-empty list selects its first item, so a following Return edits.
        /// </summary>
        private void List_KeyUp(object sender, KeyEventArgs e)
        {
            // Shared by all list boxes, so the sender is always cast to ListBox.
            ListBox listBox = (ListBox)sender;
            if (e.KeyCode == Keys.Tab && listBox.Items.Count > 0)
            {
                listBox.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }

        /// <summary>
        /// Edit is offered only for the multi-signal lists, and only with an item selected.
        /// </summary>
        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            // Shared by the click, enter and hover events of every list. Even a hover moves focus
            // to the list and makes it the target of the menu commands.
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = Color.PowderBlue;
            thisListBox.Focus();
            this.Action = (State)thisListBox.Tag;
            // Single-signal slots never show Edit. For them Return falls to Add, which replaces
            // the slot.
            this.editKeyToshow = m_Edit.Visible = (IsListState(this.Action) && thisListBox.SelectedIndex >= 0);
            // Remove is offered for any list, single or multi, once an item is selected.
            m_Remove.Visible = thisListBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// Clearing Action and the selection means a command issued after leaving finds no active
        /// list and does nothing.
        /// </summary>
        private void Common_ListBoxLeave(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = SystemColors.Window;
            this.Action = State.UnSelected;
            thisListBox.SelectedIndex = -1;
        }

        /// <summary>
        /// The three lists that hold any number of signals. The other five hold one signal each.
        /// </summary>
        private static bool IsListState(State s)
        {
            return s == State.AlarmInputs || s == State.ZoneInputs || s == State.FlashOutputs;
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
        /// Edits made while the form is being filled are not stored. Real typing renames the
        /// function and raises the name-changed event for its id.
        /// </summary>
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                this.Fx.FunctionName = Txt_Name.Text;
                this.myFunctions.RaiseEventFxNameChanged(this.Fx.FunctionId);
            }
        }

        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The two characters are swallowed as typed, so they never reach Txt_Name from the
            // keyboard.
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
                e.Handled = true;
        }

        private void num_Enter(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            nud.BackColor = Color.PowderBlue;
            // Selects up to the first eight characters of the shown text, so typing replaces the
            // value instead of inserting into it.
            nud.Select(0, 8);
        }

        private void num_Leave(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Every time and filter value is written back together whenever one of them changes.
        /// </summary>
        private void num_ValueChanged(object sender, EventArgs e)
        {
            // Skips the writes while the form is being filled or no Fx_Alarm is loaded.
            if (this.UpdateInProgress || this.FxToEdit == null)
                return;
            // The decimal values are cast to int, which truncates toward zero. For example, 2.7
            // becomes 2.
            this.FxToEdit.ArmouringTime = (int)this.num_ArmTime.Value;
            this.FxToEdit.SirenTime = (int)this.num_SirenTime.Value;
            this.FxToEdit.SirenOnTime = (int)this.num_SirenOnTime.Value;
            this.FxToEdit.SirenOffTime = (int)this.num_SirenOffTime.Value;
            this.FxToEdit.StressFlashInterval = (int)this.num_FlashInterval.Value;
            this.FxToEdit.IntruderAlarmInputFilter = (int)this.num_FilterInput.Value;
            this.FxToEdit.IntruderZoneAlarmInputFilter = (int)this.num_FilterZone.Value;
            // One data-changed event is raised after all seven fields are stored, whichever
            // control changed.
            this.myFunctions.RaiseEventFxDataChanged(this.Fx.FunctionId);
        }
        #endregion

        #region add, edit, remove
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Fills only indexes 0 to 3, 6 and 7. The other entries keep whatever they held before,
        /// which is null until first set.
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
        /// Every signal already used by this alarm plus an entry for the alarm itself, so none of
        /// them is offered again.
        /// </summary>
        private List<Fx_Signal> UsedSignals()
        {
            // Built fresh for each dialog so it reflects the latest edits. Empty single slots are
            // added as they stand.
            List<Fx_Signal> all = new List<Fx_Signal>();
            all.AddRange(this.FxToEdit.AlarmInputs);
            all.AddRange(this.FxToEdit.ZoneAlarmInputs);
            all.AddRange(this.FxToEdit.AlarmFlashOutputs);
            all.Add(this.FxToEdit.AlarmStartInput);
            all.Add(this.FxToEdit.ZoneStartInput);
            all.Add(this.FxToEdit.SirenOutput);
            all.Add(this.FxToEdit.StatusOut);
            all.Add(this.FxToEdit.BuzzerOutput);
            // Entry with Signal_Origin 1 and this function's id, which stands for the alarm
            // itself.
            Fx_Signal self = new Fx_Signal();
            self.Signal_Origin = 1;
            self.Fx_ID = this.Fx.FunctionId;
            all.Add(self);
            return all;
        }

        /// <summary>
        /// Resets the two shared StartForm lists and fills both with the same signals. It also
        /// switches to the wait cursor, and nothing in this method restores it.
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
        /// Picks one signal for a single slot. A false result leaves the slot empty.
        /// </summary>
        private Fx_Signal AddSingle(ref ListBox list, Fx_Signal current, FindDupSignal kind, string caption)
        {
            // Seeds the check lists with the current slot signal only. The used-signal list handed
            // to the dialog still covers every slot.
            SetDialogCaptions(this.m_AddSignal.Text, caption);
            SeedSignalsToCheck(new Fx_Signal[] { current });
            Fx_Signal sig = current;
            // sig starts as the current slot and may be replaced through ref. The caller stores
            // whatever this method returns into the slot.
            if (this.utils.AddListItem(ref list, ref sig, UsedSignals(), Cap, kind, this.Fx.FunctionId))
                return sig;
            return new Fx_Signal();
        }

        /// <summary>
        /// Adds to a list slot. The intruder lists append and keep each signal's disarm time and
        /// pulse count; the others are replaced by the dialog's selection.
        /// </summary>
        private void AddToList(ref ListBox list, List<Fx_Signal> current, FindDupSignal kind, string caption, bool intruderList)
        {
            SetDialogCaptions(this.m_AddSignal.Text, caption);
            SeedSignalsToCheck(current);
            // signals is the record's own list object, so any in-place change the utility makes
            // lands in the record.
            List<Fx_Signal> signals = current;
            if (intruderList)
                this.utils.AddListItem(ref list, ref signals, UsedSignals(), Cap, kind, this.Fx.FunctionId, true);
            else
                this.utils.AddListItem(ref list, ref signals, UsedSignals(), Cap, kind, this.Fx.FunctionId);
        }

        private void m_Add_ClickMethod()
        {
            if (this.FxToEdit == null)
                return;
            bool intruder = IsIntruder;
            switch (this.Action)
            {
                case State.AlarmInputs:
                    // Alarm inputs follow the alarm type and use intruder mode only for Fx_Alarm.
                    // Zone inputs are shown only for the intruder alarm, so they always use
                    // intruder mode.
                    AddToList(ref this.list_AlarmInputs, this.FxToEdit.AlarmInputs, AlarmInputKind, L_AlarmInputs.Text, intruder);
                    break;
                case State.ZoneInputs:
                    AddToList(ref this.list_ZoneInputs, this.FxToEdit.ZoneAlarmInputs, FindDupSignal.AlarmInputs, L_ZoneInputs.Text, true);
                    break;
                case State.FlashOutputs:
                    // Flash outputs are plain digital outputs with no per-signal extras.
                    AddToList(ref this.list_FlashOutputs, this.FxToEdit.AlarmFlashOutputs, FindDupSignal.Dig_Out, L_FlashOutputs.Text, false);
                    break;
                case State.AlarmStart:
                    // The two arm slots accept function digital inputs. The siren, status and
                    // buzzer slots accept digital outputs.
                    this.FxToEdit.AlarmStartInput = AddSingle(ref this.list_AlarmStart, this.FxToEdit.AlarmStartInput, FindDupSignal.DigIn_Fx, L_AlarmStart.Text);
                    break;
                case State.ZoneStart:
                    this.FxToEdit.ZoneStartInput = AddSingle(ref this.list_ZoneStart, this.FxToEdit.ZoneStartInput, FindDupSignal.DigIn_Fx, L_ZoneStart.Text);
                    break;
                case State.SirenOutput:
                    this.FxToEdit.SirenOutput = AddSingle(ref this.list_Siren, this.FxToEdit.SirenOutput, FindDupSignal.Dig_Out, L_Siren.Text);
                    break;
                case State.StatusOutput:
                    this.FxToEdit.StatusOut = AddSingle(ref this.list_Status, this.FxToEdit.StatusOut, FindDupSignal.Dig_Out, L_Status.Text);
                    break;
                case State.BuzzerOutput:
                    this.FxToEdit.BuzzerOutput = AddSingle(ref this.list_Buzzer, this.FxToEdit.BuzzerOutput, FindDupSignal.Dig_Out, L_Buzzer.Text);
                    break;
                // With no active list, nothing is stored and neither the hold flag nor the form is
                // refreshed.
                default:
                    return;
            }
            LockThisFx();
            // Refills every list from the record, so the single-slot lists show the value just
            // stored.
            UpdateFormData();
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Edits the selected signal of a multi-signal list. The check lists are cleared but not
        /// seeded, unlike in Add.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            if (this.FxToEdit == null)
                return;
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            int myFxId = this.Fx.FunctionId;
            List<Fx_Signal> signals;
            switch (this.Action)
            {
                case State.AlarmInputs:
                    SetDialogCaptions(this.m_Edit.Text, L_AlarmInputs.Text);
                    signals = this.FxToEdit.AlarmInputs;
                    // For the intruder alarm the edit keeps the per-signal extras, matching how
                    // its inputs were added.
                    if (IsIntruder)
                        this.utils.EditSignal(ref this.list_AlarmInputs, ref signals, Cap, AlarmInputKind, myFxId, true);
                    else
                        this.utils.EditSignal(ref this.list_AlarmInputs, ref signals, Cap, AlarmInputKind, myFxId);
                    // The possibly replaced list is stored back into the record. The form is not
                    // refilled here; only LockThisFx follows.
                    this.FxToEdit.AlarmInputs = signals;
                    break;
                case State.ZoneInputs:
                    SetDialogCaptions(this.m_Edit.Text, L_ZoneInputs.Text);
                    signals = this.FxToEdit.ZoneAlarmInputs;
                    this.utils.EditSignal(ref this.list_ZoneInputs, ref signals, Cap, FindDupSignal.AlarmInputs, myFxId, true);
                    this.FxToEdit.ZoneAlarmInputs = signals;
                    break;
                case State.FlashOutputs:
                    SetDialogCaptions(this.m_Edit.Text, L_FlashOutputs.Text);
                    signals = this.FxToEdit.AlarmFlashOutputs;
                    this.utils.EditSignal(ref this.list_FlashOutputs, ref signals, Cap, FindDupSignal.Dig_Out, myFxId);
                    this.FxToEdit.AlarmFlashOutputs = signals;
                    break;
                // Single-signal slots and UnSelected leave the method without touching the hold
                // flag.
                default:
                    return;
            }
            LockThisFx();
        }

        /// <summary>
        /// Removes the selected signal from the active list. A multi-signal list is changed by the
        /// utility through the record's own list object. A single slot is reset to an empty
        /// Fx_Signal only when the utility reports success.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            if (this.FxToEdit == null)
                return;
            int myFxId = this.Fx.FunctionId;
            bool removed = false;
            switch (this.Action)
            {
                case State.AlarmInputs:
                    removed = this.utils.RemoveListItem(ref this.list_AlarmInputs, this.FxToEdit.AlarmInputs, s_Remove, myFxId);
                    break;
                case State.ZoneInputs:
                    removed = this.utils.RemoveListItem(ref this.list_ZoneInputs, this.FxToEdit.ZoneAlarmInputs, s_Remove, myFxId);
                    break;
                case State.FlashOutputs:
                    removed = this.utils.RemoveListItem(ref this.list_FlashOutputs, this.FxToEdit.AlarmFlashOutputs, s_Remove, myFxId);
                    break;
                case State.AlarmStart:
                    // Assignment inside the condition: removed records the result, and the slot is
                    // cleared only when it is true.
                    if (removed = this.utils.RemoveListItem(ref this.list_AlarmStart, this.FxToEdit.AlarmStartInput, s_Remove, myFxId))
                        this.FxToEdit.AlarmStartInput = new Fx_Signal();
                    break;
                case State.ZoneStart:
                    if (removed = this.utils.RemoveListItem(ref this.list_ZoneStart, this.FxToEdit.ZoneStartInput, s_Remove, myFxId))
                        this.FxToEdit.ZoneStartInput = new Fx_Signal();
                    break;
                case State.SirenOutput:
                    if (removed = this.utils.RemoveListItem(ref this.list_Siren, this.FxToEdit.SirenOutput, s_Remove, myFxId))
                        this.FxToEdit.SirenOutput = new Fx_Signal();
                    break;
                case State.StatusOutput:
                    if (removed = this.utils.RemoveListItem(ref this.list_Status, this.FxToEdit.StatusOut, s_Remove, myFxId))
                        this.FxToEdit.StatusOut = new Fx_Signal();
                    break;
                case State.BuzzerOutput:
                    if (removed = this.utils.RemoveListItem(ref this.list_Buzzer, this.FxToEdit.BuzzerOutput, s_Remove, myFxId))
                        this.FxToEdit.BuzzerOutput = new Fx_Signal();
                    break;
            }
            // The hold flag is refreshed only after an actual removal. Since there is no default
            // case, UnSelected leaves removed false.
            if (removed)
                LockThisFx();
        }
        #endregion

        #region HTML
        /// <summary>
        /// Returns an empty string unless the object is an Fx_Alarm. Zone, flash and filter rows
        /// are written only for the intruder alarm, matching what is saved for it.
        /// </summary>
        public String GetHtmlConfig(FunctionData ObjData)
        {
            string theHtml = "";
            bool hasData = false;
            Fx_Alarm thisFx = ObjData.FunctionObject as Fx_Alarm;
            if (thisFx == null)
                return theHtml;
            // The intruder test reads the passed record's type, not the loaded one, so any alarm
            // can be rendered. Only this control's label texts are shared with the form.
            bool intruder = ObjData.FxType == FunctionTypes.Fx_Alarm;

            // Rows are emitted in a fixed order: times, inputs and their filter, arm input, zone
            // block, then the outputs.
            theHtml += this.utils.GetHtmlTime(thisFx.ArmouringTime, L_ArmTime.Text, s_Seconds);
            theHtml += this.utils.GetHtmlTime(thisFx.SirenTime, L_SirenTime.Text, s_Seconds);
            theHtml += this.utils.GetHtmlTime(thisFx.SirenOnTime, L_SirenOnTime.Text, s_Seconds);
            theHtml += this.utils.GetHtmlTime(thisFx.SirenOffTime, L_SirenOffTime.Text, s_Seconds);
            if (intruder)
            {
                theHtml += this.utils.GetHtmlValue(thisFx.IntruderAlarmInputFilter, L_FilterInput.Text);
                // Intruder inputs are listed with two extra columns, disarm time and PIR pulses.
                // Smoke and water inputs use the plain list.
                theHtml += this.utils.GetHtmlSignalList(thisFx.AlarmInputs, L_AlarmInputs.Text, s_Desarm, s_PirPulses, ref hasData);
            }
            else
            {
                theHtml += this.utils.GetHtmlSignalList(thisFx.AlarmInputs, L_AlarmInputs.Text, ref hasData);
            }
            theHtml += this.utils.GetHtmlSignal(thisFx.AlarmStartInput, L_AlarmStart.Text, ref hasData);
            if (intruder)
            {
                theHtml += this.utils.GetHtmlValue(thisFx.IntruderZoneAlarmInputFilter, L_FilterZone.Text);
                theHtml += this.utils.GetHtmlSignalList(thisFx.ZoneAlarmInputs, L_ZoneInputs.Text, s_Desarm, s_PirPulses, ref hasData);
                theHtml += this.utils.GetHtmlSignal(thisFx.ZoneStartInput, L_ZoneStart.Text, ref hasData);
                // The flash interval is labelled in milliseconds. The other times use seconds.
                theHtml += this.utils.GetHtmlTime(thisFx.StressFlashInterval, L_FlashInterval.Text, s_MilliSeconds);
                theHtml += this.utils.GetHtmlSignalList(thisFx.AlarmFlashOutputs, L_FlashOutputs.Text, ref hasData);
            }
            theHtml += this.utils.GetHtmlSignal(thisFx.SirenOutput, L_Siren.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.StatusOut, L_Status.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.BuzzerOutput, L_Buzzer.Text, ref hasData);
            return theHtml;
        }

        /// <summary>
        /// The alarm's own signals as Fx_Alarm.GetFxVirtualSignals numbers them: 0 status,
        /// 1 siren, 2 armed, 3 zone armed, 4 buzzer. Smoke and water alarms have only 0 and 1.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            // Each row's last field is "fxNo,index,0". For example, fxNo 5 gives "5,0,0" for
            // status and "5,1,0" for siren, and the intruder alarm adds "5,2,0" to "5,4,0".
            string html = "";
            string sFxNo = fxNo.ToString();
            string sRead = this.LanguageHolder.GetText("s_Read", "Read");
            string sWrite = this.LanguageHolder.GetText("s_Write", "Write");
            string sDigital = this.LanguageHolder.GetText("s_Digital", "Digital");

            html += this.utils.GetHtmlData("", sRead + " " + this.s_MainStatus, sDigital, sFxNo + ",0,0");
            html += this.utils.GetHtmlData("", sRead + " " + this.LanguageHolder.GetText("s_subSiren", "Siren"), sDigital, sFxNo + ",1,0");
            if (ObjData.FxType == FunctionTypes.Fx_Alarm)
            {
                html += this.utils.GetHtmlData("", sRead + " " + this.LanguageHolder.GetText("s_subArmed", "Main Armed"), sDigital, sFxNo + ",2,0");
                html += this.utils.GetHtmlData("", sRead + " " + this.LanguageHolder.GetText("s_subZoneArmed", "Zone Armed"), sDigital, sFxNo + ",3,0");
                html += this.utils.GetHtmlData("", sRead + " " + this.LanguageHolder.GetText("t_Buzzer", "Buzzer"), sDigital, sFxNo + ",4,0");
            }
            // The write row reuses index 0 of the status read and differs from it only by the
            // read/write caption.
            html += this.utils.GetHtmlData("", sWrite + " " + this.s_MainInput, sDigital, sFxNo + ",0,0");
            return html;
        }
        #endregion

        /// <summary>
        /// Sets every caption and the s_ strings that dialogs and HTML use. It runs in the
        /// constructor and again on each language change.
        /// </summary>
        private void ReadCaptions()
        {
            this.L_FunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
            this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
            this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The remove caption is stored both on the menu item and in s_Remove for the
            // confirmation dialog.
            this.m_Remove.Text = this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
            this.s_Seconds = this.LanguageHolder.GetText("s_Seconds", "sec.");
            this.s_MilliSeconds = this.LanguageHolder.GetText("s_MilliSeconds", "ms");
            this.s_Desarm = this.LanguageHolder.GetText("s_Desarm", "Disarm time");
            this.s_PirPulses = this.LanguageHolder.GetText("s_PirPulses", "PIR pulses");
            this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
            this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");

            // Setting Group_Info here drops any location suffix that UpdateFormOnEntry added.
            this.Group_Info.Text = this.s_Alarm = this.LanguageHolder.GetText("s_AlarmFunction", "Alarm function");
            this.L_InfoAlarm.Text = this.LanguageHolder.GetText("L_InfoFxAlarm", "Intruder, smoke or water alarm with siren, status and buzzer outputs.");
            this.tabPage_Inputs.Text = this.LanguageHolder.GetText("Group_AlarmInputs", "Alarm inputs");
            this.tabPage_Outputs.Text = this.LanguageHolder.GetText("Group_AlarmOutputs", "Outputs and times");
            this.L_AlarmInputs.Text = this.LanguageHolder.GetText("L_AlarmInputs", "Alarm inputs");
            this.L_AlarmStart.Text = this.LanguageHolder.GetText("L_AlarmStart", "Arm alarm with");
            this.G_Zone.Text = this.LanguageHolder.GetText("G_Zone", "Zone alarm");
            this.L_ZoneInputs.Text = this.LanguageHolder.GetText("L_ZoneInputs", "Zone inputs");
            this.L_ZoneStart.Text = this.LanguageHolder.GetText("L_ZoneStart", "Arm zone with");
            this.L_FilterInput.Text = this.LanguageHolder.GetText("L_FilterInput", "Input filter (changes)");
            this.L_FilterZone.Text = this.LanguageHolder.GetText("L_FilterZone", "Zone filter (changes)");
            this.L_Siren.Text = this.LanguageHolder.GetText("L_Siren", "Siren output");
            this.L_Status.Text = this.LanguageHolder.GetText("L_AlarmStatus", "Alarm status output");
            this.L_Buzzer.Text = this.LanguageHolder.GetText("L_Buzzer", "Buzzer output");
            this.L_FlashOutputs.Text = this.LanguageHolder.GetText("L_FlashOutputs", "Flashing outputs");
            this.L_FlashInterval.Text = this.LanguageHolder.GetText("L_FlashInterval", "Flash interval (ms)");
            this.G_Times.Text = this.LanguageHolder.GetText("G_AlarmTimes", "Times (sec.)");
            this.L_ArmTime.Text = this.LanguageHolder.GetText("L_ArmTime", "Arming time");
            this.L_SirenTime.Text = this.LanguageHolder.GetText("L_SirenTime", "Siren time");
            this.L_SirenOnTime.Text = this.LanguageHolder.GetText("L_SirenOnTime", "Siren on time");
            this.L_SirenOffTime.Text = this.LanguageHolder.GetText("L_SirenOffTime", "Siren off time");
            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_AlarmButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
        }

        /// <summary>
        /// The live view is filtered on the texts of every list plus the function name.
        /// </summary>
        private void UC_AlarmClickEventDetails(object sender, EventArgs e)
        {
            // Collects the item texts of all eight lists, hidden ones included, and appends the
            // function name as one more filter term.
            ListBox[] lBoxes = new ListBox[] { this.list_AlarmInputs, this.list_AlarmStart, this.list_ZoneInputs, this.list_ZoneStart,
                                               this.list_Siren, this.list_Status, this.list_Buzzer, this.list_FlashOutputs };
            IList<string> capList = global::Common.Utils.GetTextFromList(lBoxes);
            capList.Add(this.Txt_Name.Text);
            // The command filter is set before the window is created. Each click opens a new live
            // data window.
            StartForm.SetMyComandLiveDataFilter();
            ZendeZo.Communication.LiveData_v2 liveData = new ZendeZo.Communication.LiveData_v2(StartForm.LiveData_Captions, capList);
            liveData.Show();
        }

        #region Public_access
        /// <summary>
        /// Public entry that loads and shows the function at the given location. The two public
        /// HTML methods do not depend on it.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion
    }
}
