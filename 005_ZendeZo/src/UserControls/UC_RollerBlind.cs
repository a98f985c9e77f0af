/*
 * Shows one roller-blind or window function for editing and writes every change straight into its
 * Fx_Rollerblind object. FxToShow loads the FunctionData for a module location from FunctionConfig
 * and fills the signal lists, times, levels and flags from it. Focusing a list box sets Action
 * from that list's Tag. The add, edit and remove commands switch on Action to change the matching
 * list or single signal, then LockThisFx reports to FunctionConfig whether the function still
 * holds data. The UpdateInProgress flag keeps the control fill-in from being stored back as edits,
 * while signal-changed and language-changed events refresh the data and the captions.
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
    /// Editing panel for roller blinds and windows (both held as Fx_Rollerblind). The first page
    /// holds the up/down inputs, motor outputs, clock signals and run times; the second the wind,
    /// rain and lux sensors with their limits. Windows have no tilt setting. Edits go straight
    /// into the object held by FunctionConfig.
    /// </summary>
    public partial class UC_RollerBlind : UserControl
    {
        /// <summary>
        /// Raised through helprequired with a help topic key: "Fx_Window" for windows, otherwise
        /// cThisFormName.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        /// <summary>
        /// Help topic key for roller blinds; windows pass "Fx_Window" instead.
        /// </summary>
        private const string cThisFormName = "Fx_RollerBlind";

        /// <summary>
        /// The Fx_Rollerblind inside Fx.FunctionObject, or null when that object is of another
        /// type; every editing handler then returns early.
        /// </summary>
        private Fx_Rollerblind FxToEdit;

        /// <summary>
        /// The user settings are read from StartForm's static field once, when the control is
        /// constructed.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// True when Return in a list should open the edit dialog rather than the add dialog; set
        /// on selection in a multi-signal list or when Tab selects a list's first item.
        /// </summary>
        private bool editKeyToshow;

        /// <summary>
        /// Starts as an empty FunctionData and is replaced by UpdateFormOnEntry, so
        /// GetFunctionData's result becomes the object that edits go into.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// -1 until a function is shown; LockThisFx reports the hold state under this id.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// True while code fills the controls, so TextChanged and ValueChanged handlers skip
        /// storing those values and raising change events.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// The list that last took focus; Common_ListBoxLeave resets it to UnSelected, and add,
        /// edit and remove do nothing in that state.
        /// </summary>
        private State Action;

        private string s_RollerBlind = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_Yes = "";
        private string s_No = "";
        private string s_Seconds = "";
        private string s_Minutes = "";
        private string s_MainInput = "";
        private string s_MainStatus = "";

        /// <summary>
        /// Caption array handed to the add and edit dialogs; SetDialogCaptions fills indices 0 to
        /// 3, 6 and 7, and the rest stay null.
        /// </summary>
        private string[] Cap = new string[15];

        /// <summary>
        /// One value per list box plus UnSelected; RollUp, RollDown and RealTime hold lists of
        /// signals, and the others hold one signal each.
        /// </summary>
        private enum State
        {
            UnSelected,
            RollUp,
            RollDown,
            RealTime,
            MotorUp,
            MotorDown,
            AneoMeter,
            RainSensor,
            LuxSensor,
        }

        /// <summary>
        /// Tagging each list with its State lets the shared list handlers find out which list
        /// raised them.
        /// </summary>
        public UC_RollerBlind()
        {
            InitializeComponent();
            this.list_RollUp.Tag = State.RollUp;
            this.list_RollDown.Tag = State.RollDown;
            this.list_RealTime.Tag = State.RealTime;
            this.list_MotorUp.Tag = State.MotorUp;
            this.list_MotorDown.Tag = State.MotorDown;
            this.list_AneoMeter.Tag = State.AneoMeter;
            this.list_RainSensor.Tag = State.RainSensor;
            this.list_LuxSensor.Tag = State.LuxSensor;

            // Captions are read before any function is shown because the dialog texts and the
            // title prefix come from the fields set here.
            ReadCaptions();

            // These three handlers are attached to shared singletons, so they stay subscribed for
            // as long as those instances hold this control.
            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        /// <summary>
        /// Only a ButtonLiveDataStateChanged message whose Tag is a bool changes anything; that
        /// bool enables or disables the LiveData details button, and all other messages are
        /// ignored.
        /// </summary>
        private void OnCustomMessageDispatched(object sender, global::Common.CustomDispatchedMessage e)
        {
            if (e.Action == global::Common.CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged && e.Tag is bool)
                this.UC_RollerBlindButtonDetails.Enabled = (bool)e.Tag;
        }

        /// <summary>
        /// The dispatcher singleton is fetched again on each access rather than stored.
        /// </summary>
        private global::Common.CustomDispatcher CDispatcher { get { return global::Common.CustomDispatcher.GetInstance(); } }

        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        /// <summary>
        /// Only the Signal_Changed reason triggers a refresh, which reloads every list and value
        /// from FxToEdit.
        /// </summary>
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            if (Info.IrqReason == SignalConfig.EventReason.Signal_Changed)
                UpdateFormData();
        }

        /// <summary>
        /// Sets ThisFunctionId and the group title, then loads the data. For example, a location
        /// with building B, floor 1 and room Hall gives the title "Roller blind - B 1 Hall". If the
        /// stored function has no name, the location's function name is used.
        /// </summary>
        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            this.UpdateInProgress = true;
            this.ThisFunctionId = mplc.FunctionId;
            string s_FxName = mplc.FunctionName;
            this.Group_Info.Text = s_RollerBlind + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
            this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
            if (string.IsNullOrEmpty(this.Fx.FunctionName))
                this.Fx.FunctionName = s_FxName;
            this.FxToEdit = this.Fx.FunctionObject as Fx_Rollerblind;
            UpdateFormData();
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Copies every signal list, time, level and flag from FxToEdit into the controls, with
        /// UpdateInProgress set so the change handlers ignore these writes.
        /// </summary>
        private void UpdateFormData()
        {
            if (this.FxToEdit == null)
                return;

            this.UpdateInProgress = true;
            this.Txt_Name.Text = this.Fx.FunctionName;
            // Tilt is not sent for windows, so it is not offered for them.
            this.chk_TiltBlinds.Visible = this.Fx.FxType != FunctionTypes.Fx_Window;

            // Each list box is filled from its own collection or single signal; the list boxes are
            // passed by ref to the utility.
            this.utils.Fill_Listbox_with_signals(ref this.list_RollUp, this.FxToEdit.RollUpInputs);
            this.utils.Fill_Listbox_with_signals(ref this.list_RollDown, this.FxToEdit.RollDownInputs);
            this.utils.Fill_Listbox_with_signals(ref this.list_RealTime, this.FxToEdit.RealTimeSignals);
            this.utils.Fill_Listbox_with_signals(ref this.list_MotorUp, this.FxToEdit.MotorUpOutput);
            this.utils.Fill_Listbox_with_signals(ref this.list_MotorDown, this.FxToEdit.MotorDownOutput);
            this.utils.Fill_Listbox_with_signals(ref this.list_AneoMeter, this.FxToEdit.AneoMeter);
            this.utils.Fill_Listbox_with_signals(ref this.list_RainSensor, this.FxToEdit.RainSensor);
            this.utils.Fill_Listbox_with_signals(ref this.list_LuxSensor, this.FxToEdit.LuxSensor);

            this.utils.SetValue(this.FxToEdit.RollTime, ref this.num_RollTime);
            this.utils.SetValue(this.FxToEdit.ReverseTime, ref this.num_ReverseTime);
            this.chk_TiltBlinds.Checked = this.FxToEdit.TiltBlinds;
            this.utils.SetValue(this.FxToEdit.AneometerMinRange, ref this.num_WindMin);
            this.utils.SetValue(this.FxToEdit.AneometerMaxRange, ref this.num_WindMax);
            this.utils.SetValue(this.FxToEdit.WindLowLevel, ref this.num_WindLowLevel);
            this.utils.SetValue(this.FxToEdit.WindLowTime, ref this.num_WindLowTime);
            this.utils.SetValue(this.FxToEdit.WindHighLevel, ref this.num_WindHighLevel);
            this.utils.SetValue(this.FxToEdit.WindHighTime, ref this.num_WindHighTime);
            this.chk_WindUpLimit.Checked = this.FxToEdit.AneometerEnableUpLimit;
            this.chk_WindDownLimit.Checked = this.FxToEdit.AneometerEnableDownLimit;
            this.utils.SetValue(this.FxToEdit.LuxMinRange, ref this.num_LuxMin);
            this.utils.SetValue(this.FxToEdit.LuxMaxRange, ref this.num_LuxMax);
            this.utils.SetValue(this.FxToEdit.LuxOnLevel, ref this.num_LuxOn);
            this.utils.SetValue(this.FxToEdit.LuxOffLevel, ref this.num_LuxOff);
            this.utils.SetValue(this.FxToEdit.LuxTimer, ref this.num_LuxTimer);
            this.utils.SetValue(this.FxToEdit.LuxScalefactor, ref this.num_LuxScale);
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Asks the edited object whether it holds any configuration and records the answer in
        /// FunctionConfig; called after an add, an edit, or a remove that succeeded.
        /// </summary>
        private void LockThisFx()
        {
            bool holds = this.FxToEdit.HoldsConfig(this.FxToEdit);
            this.myFunctions.SetFxHoldData(this.ThisFunctionId, holds);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(this.Fx.FxType == FunctionTypes.Fx_Window ? "Fx_Window" : cThisFormName);
        }

        #region list, name and value events
        /// <summary>
        /// Return acts on whichever list Action names: edit when editKeyToshow is set, otherwise
        /// add.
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
        /// Tab into a non-empty list selects its first item and arms Return for editing.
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
        /// Only these three states hold lists of signals, so only they offer the Edit command.
        /// </summary>
        private static bool IsListState(State s)
        {
            return s == State.RollUp || s == State.RollDown || s == State.RealTime;
        }

        /// <summary>
        /// Shared by click, enter and hover on every list: it highlights and focuses the list and
        /// sets Action from its Tag. Edit is shown only for a list state with a selection, while
        /// Remove is shown for any selection.
        /// </summary>
        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = Color.PowderBlue;
            thisListBox.Focus();
            this.Action = (State)thisListBox.Tag;
            this.editKeyToshow = m_Edit.Visible = (IsListState(this.Action) && thisListBox.SelectedIndex >= 0);
            m_Remove.Visible = thisListBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// Clearing Action and the selection means a later add or remove needs a list to be focused
        /// again.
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
        /// Renames go straight into Fx.FunctionName, and FunctionConfig is told the FunctionId;
        /// this is skipped while the form is being filled.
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
        /// Drops '&lt;' and '&gt;' typed into the name; text pasted in does not pass through this
        /// handler.
        /// </summary>
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
                e.Handled = true;
        }

        private void num_Enter(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            nud.BackColor = Color.PowderBlue;
            // Selects the first eight characters of the text so that typing replaces the shown
            // value.
            nud.Select(0, 8);
        }

        private void num_Leave(object sender, EventArgs e)
        {
            ((NumericUpDown)sender).BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Every time, level and flag is written back together whenever one of them changes. The
        /// reverse time is shown in seconds with one decimal and stored in tenths.
        /// </summary>
        private void num_ValueChanged(object sender, EventArgs e)
        {
            // Nothing is stored while the form is being filled or when no roller blind is loaded.
            if (this.UpdateInProgress || this.FxToEdit == null)
                return;
            this.FxToEdit.RollTime = (int)this.num_RollTime.Value;
            // For example, 1.5 shown is stored as 15; Math.Round on a decimal rounds midpoints to
            // the even value.
            this.FxToEdit.ReverseTime = (int)Math.Round(this.num_ReverseTime.Value * 10);
            this.FxToEdit.TiltBlinds = this.chk_TiltBlinds.Checked;
            this.FxToEdit.AneometerMinRange = (int)this.num_WindMin.Value;
            this.FxToEdit.AneometerMaxRange = (int)this.num_WindMax.Value;
            this.FxToEdit.WindLowLevel = (int)this.num_WindLowLevel.Value;
            this.FxToEdit.WindLowTime = (int)this.num_WindLowTime.Value;
            this.FxToEdit.WindHighLevel = (int)this.num_WindHighLevel.Value;
            this.FxToEdit.WindHighTime = (int)this.num_WindHighTime.Value;
            this.FxToEdit.AneometerEnableUpLimit = this.chk_WindUpLimit.Checked;
            this.FxToEdit.AneometerEnableDownLimit = this.chk_WindDownLimit.Checked;
            this.FxToEdit.LuxMinRange = (int)this.num_LuxMin.Value;
            this.FxToEdit.LuxMaxRange = (int)this.num_LuxMax.Value;
            this.FxToEdit.LuxOnLevel = (int)this.num_LuxOn.Value;
            this.FxToEdit.LuxOffLevel = (int)this.num_LuxOff.Value;
            this.FxToEdit.LuxTimer = (int)this.num_LuxTimer.Value;
            this.FxToEdit.LuxScalefactor = (int)this.num_LuxScale.Value;
            // One data-changed event is raised per edit, after all fields have been written.
            this.myFunctions.RaiseEventFxDataChanged(this.Fx.FunctionId);
        }
        #endregion

        #region add, edit, remove
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Sets the dialog title and list caption together with the shared texts read by
        /// ReadCaptions.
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
        /// Collects every signal this function already uses, plus one entry with Signal_Origin 1
        /// and this FunctionId, as the set AddListItem checks new signals against.
        /// </summary>
        private List<Fx_Signal> UsedSignals()
        {
            List<Fx_Signal> all = new List<Fx_Signal>();
            all.AddRange(this.FxToEdit.RollUpInputs);
            all.AddRange(this.FxToEdit.RollDownInputs);
            all.AddRange(this.FxToEdit.RealTimeSignals);
            all.Add(this.FxToEdit.MotorUpOutput);
            all.Add(this.FxToEdit.MotorDownOutput);
            all.Add(this.FxToEdit.AneoMeter);
            all.Add(this.FxToEdit.RainSensor);
            all.Add(this.FxToEdit.LuxSensor);
            Fx_Signal self = new Fx_Signal();
            self.Signal_Origin = 1;
            self.Fx_ID = this.Fx.FunctionId;
            all.Add(self);
            return all;
        }

        /// <summary>
        /// Clears both static check lists on StartForm, fills each with the same signals and shows
        /// the wait cursor.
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
        /// For a slot that holds one signal. The current signal is passed by ref; its updated value
        /// is returned when AddListItem returns true, otherwise a new Fx_Signal is returned, and
        /// the caller stores either one in the slot.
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
        /// For a slot that holds a list: the object's own list is passed, so any items AddListItem
        /// changes in place land in FxToEdit.
        /// </summary>
        private void AddToList(ref ListBox list, List<Fx_Signal> current, FindDupSignal kind, string caption)
        {
            SetDialogCaptions(this.m_AddSignal.Text, caption);
            SeedSignalsToCheck(current);
            List<Fx_Signal> signals = current;
            this.utils.AddListItem(ref list, ref signals, UsedSignals(), Cap, kind, this.Fx.FunctionId);
        }

        /// <summary>
        /// Adds to the list or slot Action names, using the duplicate-check kind for that slot.
        /// With no list selected it returns before LockThisFx and the refresh.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            if (this.FxToEdit == null)
                return;
            switch (this.Action)
            {
                case State.RollUp:
                    AddToList(ref this.list_RollUp, this.FxToEdit.RollUpInputs, FindDupSignal.DigIn_Fx, L_RollUp.Text);
                    break;
                case State.RollDown:
                    AddToList(ref this.list_RollDown, this.FxToEdit.RollDownInputs, FindDupSignal.DigIn_Fx, L_RollDown.Text);
                    break;
                case State.RealTime:
                    AddToList(ref this.list_RealTime, this.FxToEdit.RealTimeSignals, FindDupSignal.FxRealTime, L_RealTime.Text);
                    break;
                case State.MotorUp:
                    // Single slots store what AddSingle returns, whether or not the dialog added a
                    // signal.
                    this.FxToEdit.MotorUpOutput = AddSingle(ref this.list_MotorUp, this.FxToEdit.MotorUpOutput, FindDupSignal.MotorUp, L_MotorUp.Text);
                    break;
                case State.MotorDown:
                    this.FxToEdit.MotorDownOutput = AddSingle(ref this.list_MotorDown, this.FxToEdit.MotorDownOutput, FindDupSignal.MotorDown, L_MotorDown.Text);
                    break;
                case State.AneoMeter:
                    this.FxToEdit.AneoMeter = AddSingle(ref this.list_AneoMeter, this.FxToEdit.AneoMeter, FindDupSignal.Wind, L_AneoMeter.Text);
                    break;
                case State.RainSensor:
                    // A rain sensor is a plain digital contact.
                    this.FxToEdit.RainSensor = AddSingle(ref this.list_RainSensor, this.FxToEdit.RainSensor, FindDupSignal.Dig_In, L_RainSensor.Text);
                    break;
                case State.LuxSensor:
                    this.FxToEdit.LuxSensor = AddSingle(ref this.list_LuxSensor, this.FxToEdit.LuxSensor, FindDupSignal.LuxInput, L_LuxSensor.Text);
                    break;
                default:
                    return;
            }
            // The hold state is reported first, then UpdateFormData redraws every list from the
            // object.
            LockThisFx();
            UpdateFormData();
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Edits only the three multi-signal lists; the other states return without locking. The
        /// static check lists are cleared here instead of being seeded.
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
                case State.RollUp:
                    SetDialogCaptions(this.m_Edit.Text, L_RollUp.Text);
                    signals = this.FxToEdit.RollUpInputs;
                    // EditSignal gets the list by ref, and whatever it leaves in signals is
                    // written back to the object.
                    this.utils.EditSignal(ref this.list_RollUp, ref signals, Cap, FindDupSignal.DigIn_Fx, this.Fx.FunctionId);
                    this.FxToEdit.RollUpInputs = signals;
                    break;
                case State.RollDown:
                    SetDialogCaptions(this.m_Edit.Text, L_RollDown.Text);
                    signals = this.FxToEdit.RollDownInputs;
                    this.utils.EditSignal(ref this.list_RollDown, ref signals, Cap, FindDupSignal.DigIn_Fx, this.Fx.FunctionId);
                    this.FxToEdit.RollDownInputs = signals;
                    break;
                case State.RealTime:
                    SetDialogCaptions(this.m_Edit.Text, L_RealTime.Text);
                    signals = this.FxToEdit.RealTimeSignals;
                    this.utils.EditSignal(ref this.list_RealTime, ref signals, Cap, FindDupSignal.FxRealTime, this.Fx.FunctionId);
                    this.FxToEdit.RealTimeSignals = signals;
                    break;
                default:
                    return;
            }
            LockThisFx();
        }

        /// <summary>
        /// Removes the selected signal from the list Action names. For a single slot that succeeds,
        /// the slot is replaced by a new Fx_Signal.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            if (this.FxToEdit == null)
                return;
            int myFxId = this.Fx.FunctionId;
            bool removed = false;
            switch (this.Action)
            {
                case State.RollUp:
                    removed = this.utils.RemoveListItem(ref this.list_RollUp, this.FxToEdit.RollUpInputs, s_Remove, myFxId);
                    break;
                case State.RollDown:
                    removed = this.utils.RemoveListItem(ref this.list_RollDown, this.FxToEdit.RollDownInputs, s_Remove, myFxId);
                    break;
                case State.RealTime:
                    removed = this.utils.RemoveListItem(ref this.list_RealTime, this.FxToEdit.RealTimeSignals, s_Remove, myFxId);
                    break;
                case State.MotorUp:
                    // The assignment inside the condition both records the result and decides
                    // whether to clear the slot.
                    if (removed = this.utils.RemoveListItem(ref this.list_MotorUp, this.FxToEdit.MotorUpOutput, s_Remove, myFxId))
                        this.FxToEdit.MotorUpOutput = new Fx_Signal();
                    break;
                case State.MotorDown:
                    if (removed = this.utils.RemoveListItem(ref this.list_MotorDown, this.FxToEdit.MotorDownOutput, s_Remove, myFxId))
                        this.FxToEdit.MotorDownOutput = new Fx_Signal();
                    break;
                case State.AneoMeter:
                    if (removed = this.utils.RemoveListItem(ref this.list_AneoMeter, this.FxToEdit.AneoMeter, s_Remove, myFxId))
                        this.FxToEdit.AneoMeter = new Fx_Signal();
                    break;
                case State.RainSensor:
                    if (removed = this.utils.RemoveListItem(ref this.list_RainSensor, this.FxToEdit.RainSensor, s_Remove, myFxId))
                        this.FxToEdit.RainSensor = new Fx_Signal();
                    break;
                case State.LuxSensor:
                    if (removed = this.utils.RemoveListItem(ref this.list_LuxSensor, this.FxToEdit.LuxSensor, s_Remove, myFxId))
                        this.FxToEdit.LuxSensor = new Fx_Signal();
                    break;
            }
            // The hold state is reported only when something was actually removed.
            if (removed)
                LockThisFx();
        }
        #endregion

        #region HTML
        /// <summary>
        /// Returns an empty string unless the object is an Fx_Rollerblind. Wind and lux limits are
        /// listed only with their sensor, as that is when they are saved.
        /// </summary>
        public String GetHtmlConfig(FunctionData ObjData)
        {
            string theHtml = "";
            bool hasData = false;
            Fx_Rollerblind thisFx = ObjData.FunctionObject as Fx_Rollerblind;
            if (thisFx == null)
                return theHtml;

            // hasData is passed on through every call but is not returned by this method.
            theHtml += this.utils.GetHtmlSignalList(thisFx.RollUpInputs, L_RollUp.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignalList(thisFx.RollDownInputs, L_RollDown.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.MotorUpOutput, L_MotorUp.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignal(thisFx.MotorDownOutput, L_MotorDown.Text, ref hasData);
            theHtml += this.utils.GetHtmlSignalList(thisFx.RealTimeSignals, L_RealTime.Text, ref hasData);
            theHtml += this.utils.GetHtmlTime(thisFx.RollTime, L_RollTime.Text, s_Seconds);
            // ReverseTime is stored in tenths: 15 gives "1.5  sec.", and the decimal separator
            // follows the current culture.
            theHtml += this.utils.GetHtmlData((thisFx.ReverseTime / 10.0).ToString("0.0") + "  " + s_Seconds, "", L_ReverseTime.Text);
            if (ObjData.FxType != FunctionTypes.Fx_Window)
                theHtml += this.utils.GetHtmlData(thisFx.TiltBlinds ? s_Yes : s_No, "", chk_TiltBlinds.Text);
            // A sensor counts as set only when it is not null and its Fx_ID is zero or more; the
            // rain sensor below is listed without this test.
            if (thisFx.AneoMeter != null && thisFx.AneoMeter.Fx_ID >= 0)
            {
                theHtml += this.utils.GetHtmlSignal(thisFx.AneoMeter, L_AneoMeter.Text, ref hasData);
                theHtml += this.utils.GetHtmlData(thisFx.AneometerMinRange + " - " + thisFx.AneometerMaxRange, "", L_WindRange.Text);
                theHtml += this.utils.GetHtmlData(thisFx.WindLowLevel + "  /  " + thisFx.WindLowTime + "  " + s_Minutes, "", L_WindLow.Text);
                theHtml += this.utils.GetHtmlData(thisFx.WindHighLevel + "  /  " + thisFx.WindHighTime + "  " + s_Minutes, "", L_WindHigh.Text);
                theHtml += this.utils.GetHtmlData(thisFx.AneometerEnableUpLimit ? s_Yes : s_No, "", chk_WindUpLimit.Text);
                theHtml += this.utils.GetHtmlData(thisFx.AneometerEnableDownLimit ? s_Yes : s_No, "", chk_WindDownLimit.Text);
            }
            theHtml += this.utils.GetHtmlSignal(thisFx.RainSensor, L_RainSensor.Text, ref hasData);
            if (thisFx.LuxSensor != null && thisFx.LuxSensor.Fx_ID >= 0)
            {
                theHtml += this.utils.GetHtmlSignal(thisFx.LuxSensor, L_LuxSensor.Text, ref hasData);
                theHtml += this.utils.GetHtmlData(thisFx.LuxMinRange + " - " + thisFx.LuxMaxRange, "", L_LuxRange.Text);
                theHtml += this.utils.GetHtmlData(thisFx.LuxOnLevel + "  /  " + thisFx.LuxOffLevel, "", L_LuxLevels.Text);
                theHtml += this.utils.GetHtmlTime(thisFx.LuxTimer, L_LuxTimer.Text, s_Seconds);
                theHtml += this.utils.GetHtmlValue(thisFx.LuxScalefactor, L_LuxScale.Text);
            }
            return theHtml;
        }

        /// <summary>
        /// The blind's status is its virtual output 0; its inputs are 0 for up and 1 for down.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            string html = "";
            string sFxNo = fxNo.ToString();
            // These three texts are looked up on each call rather than taken from the cached
            // caption fields.
            string sRead = this.LanguageHolder.GetText("s_Read", "Read");
            string sWrite = this.LanguageHolder.GetText("s_Write", "Write");
            string sDigital = this.LanguageHolder.GetText("s_Digital", "Digital");

            html += this.utils.GetHtmlData("", sRead + " " + this.s_MainStatus, sDigital, sFxNo + ",0,0");
            html += this.utils.GetHtmlData("", sWrite + " " + this.L_RollUp.Text, sDigital, sFxNo + ",0,0");
            html += this.utils.GetHtmlData("", sWrite + " " + this.L_RollDown.Text, sDigital, sFxNo + ",1,0");
            return html;
        }
        #endregion

        /// <summary>
        /// Reloads every caption and cached text; each call passes a key and an English text.
        /// Called at construction and on each language change.
        /// </summary>
        private void ReadCaptions()
        {
            this.L_FunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
            this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
            this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The chained assignment sets the menu text and keeps the same string for the remove
            // dialog.
            this.m_Remove.Text = this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
            this.s_Yes = this.LanguageHolder.GetText("s_Yes", "Yes");
            this.s_No = this.LanguageHolder.GetText("s_No", "No");
            this.s_Seconds = this.LanguageHolder.GetText("s_Seconds", "sec.");
            this.s_Minutes = this.LanguageHolder.GetText("s_Minutes", "min.");
            this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
            this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");

            // After a language change, the group title holds only the function type until the next
            // FxToShow adds the location again.
            this.Group_Info.Text = this.s_RollerBlind = this.LanguageHolder.GetText("s_RollerBlindFunction", "Roller blind");
            this.L_InfoRollerBlind.Text = this.LanguageHolder.GetText("L_InfoFxRollerBlind", "Up/down control of blinds and windows with wind, rain and light sensors.");
            this.tabPage_InOut.Text = this.LanguageHolder.GetText("Group_InOut", "Basic I/O signals");
            this.tabPage_Sensors.Text = this.LanguageHolder.GetText("Group_Sensors", "Sensors");
            this.L_RollUp.Text = this.LanguageHolder.GetText("L_RollUp", "Roll up with");
            this.L_RollDown.Text = this.LanguageHolder.GetText("L_RollDown", "Roll down with");
            this.L_MotorUp.Text = this.LanguageHolder.GetText("L_MotorUp", "Motor up output");
            this.L_MotorDown.Text = this.LanguageHolder.GetText("L_MotorDown", "Motor down output");
            this.L_RealTime.Text = this.LanguageHolder.GetText("G_RealTimeSignals", "Realtime signals");
            this.L_RollTime.Text = this.LanguageHolder.GetText("L_RollTime", "Run time (sec.)");
            this.L_ReverseTime.Text = this.LanguageHolder.GetText("L_ReverseTime", "Reverse time (sec.)");
            this.chk_TiltBlinds.Text = this.LanguageHolder.GetText("chk_TiltBlinds", "Tilt blinds");
            this.L_AneoMeter.Text = this.LanguageHolder.GetText("L_AneoMeter", "Wind sensor");
            this.L_WindRange.Text = this.LanguageHolder.GetText("L_WindRange", "Sensor range (m/s)");
            this.L_WindLow.Text = this.LanguageHolder.GetText("L_WindLow", "Low wind level / time (min.)");
            this.L_WindHigh.Text = this.LanguageHolder.GetText("L_WindHigh", "High wind level / time (min.)");
            this.chk_WindUpLimit.Text = this.LanguageHolder.GetText("chk_WindUpLimit", "Roll up on wind");
            this.chk_WindDownLimit.Text = this.LanguageHolder.GetText("chk_WindDownLimit", "Roll down on wind");
            this.L_RainSensor.Text = this.LanguageHolder.GetText("L_RainSensor", "Rain sensor");
            this.L_LuxSensor.Text = this.LanguageHolder.GetText("L_LuxSensor", "Light sensor");
            this.L_LuxRange.Text = this.LanguageHolder.GetText("L_LuxRange", "Sensor range (lux)");
            this.L_LuxLevels.Text = this.LanguageHolder.GetText("L_LuxLevels", "On / off level (lux)");
            this.L_LuxTimer.Text = this.LanguageHolder.GetText("L_LuxTimer", "Light delay (sec.)");
            this.L_LuxScale.Text = this.LanguageHolder.GetText("L_LuxScale", "Scale factor");
            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_RollerBlindButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
        }

        /// <summary>
        /// Builds a LiveData filter from the item text of all eight lists plus the function name,
        /// and opens a new LiveData_v2 window without waiting for it; each click opens another
        /// window.
        /// </summary>
        private void UC_RollerBlindClickEventDetails(object sender, EventArgs e)
        {
            ListBox[] lBoxes = new ListBox[] { this.list_RollUp, this.list_RollDown, this.list_RealTime, this.list_MotorUp,
                                               this.list_MotorDown, this.list_AneoMeter, this.list_RainSensor, this.list_LuxSensor };
            IList<string> capList = global::Common.Utils.GetTextFromList(lBoxes);
            capList.Add(this.Txt_Name.Text);
            StartForm.SetMyComandLiveDataFilter();
            ZendeZo.Communication.LiveData_v2 liveData = new ZendeZo.Communication.LiveData_v2(StartForm.LiveData_Captions, capList);
            liveData.Show();
        }

        #region Public_access
        /// <summary>
        /// Public entry point for showing a function: it loads the data for the given location into
        /// the form.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion
    }
}
