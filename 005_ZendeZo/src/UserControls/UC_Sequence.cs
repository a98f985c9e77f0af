/*
 * Edits one sequence function: its start and stop signal lists, an ordered list of sequence
 * outputs (each an action plus a pause in seconds), an auto-cycle flag and a retrigger flag. A
 * caller first passes a location to FxToShow, which loads the FunctionData and keeps its
 * Fx_Sequence in FxToEdit; most handlers then change FxToEdit directly, call LockThisFx and raise
 * change events on FunctionConfig, so FxToShow must run before the user acts. The Action field,
 * set when a list is clicked, entered or hovered and reset when it is left, decides which list
 * Add, Edit and Remove work on. UpdateInProgress keeps the change handlers from writing back while
 * the controls are being filled. The Cap array carries dialog captions in slots 0–8 and 38–39 and
 * the action labels in slots 19–35.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ConfigLoader;
using Common;
using ZendeZo.Communication;

namespace ZendeZo.UserControls
{
    public partial class UC_Sequence : UserControl
    {
        /// <summary>
        /// Program settings held by StartForm; used here only to subscribe to language changes.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Helper that runs the add, edit and remove dialogs for the lists and builds the HTML
        /// rows.
        /// </summary>
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// Replaced when a function is loaded; FunctionId and FunctionName are read and written
        /// through it.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// Key sent with helprequired when the help button is pressed.
        /// </summary>
        private const string cThisFormName = "Fx_Sequence";
        /// <summary>
        /// The Fx_Sequence inside Fx.FunctionObject; edits go straight into this object, so there
        /// is no separate save step.
        /// </summary>
        private Fx_Sequence FxToEdit;
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        /// <summary>
        /// Stays -1 until UpdateFormData(mplc) loads a function.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// While true, the TextChanged and CheckedChanged handlers do nothing, so filling controls
        /// from data doesn't write the same values back or raise change events.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// Row of the sequence-output list last clicked, entered or hovered; kept apart from
        /// SelectedIndex because leaving the list resets that to -1.
        /// </summary>
        private int OutSelIndex = -1;
        /// <summary>
        /// Decides whether Return in a list or the name box opens Edit (true) or Add (false).
        /// </summary>
        private bool editKeyToshow = false;
        private State Action;
        /// <summary>
        /// Each list stores one of these values in its Tag, so the shared list handlers can tell
        /// which list fired.
        /// </summary>
        private enum State
        {
            UnSelected, StartSignals, SequenceOutput, StopSignals
        }

        /// <summary>
        /// Captions filled by ReadCaptions in the current language.
        /// </summary>
        private string s_SequenceControl = "";
        private string s_Add = "";
        private string s_Edit = "";
        private string s_Remove = "";
        private string s_RemoveSignal = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Signal = "";
        private string s_Function = "";
        private string s_Delay = "";
        private string s_Minutes = "";
        private string s_Hours = "";
        private string s_Sequence = "";
        private string s_Seconds = "";
        private string s_SelectFunction = "";
        private string s_Action = "";
        private string s_TotalTime = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_ClickToAdd = "";
        private string s_MainStatus = "";
        /// <summary>
        /// 40 slots, filled per dialog: 0 title, 1 list caption, 2–8 texts for the dialog, 19–35
        /// action labels from ReadCaptions, 38–39 extra captions for the sequence-add dialog.
        /// </summary>
        private string[] Cap = new string[40];

        public UC_Sequence()
        {
            InitializeComponent();
            // Tags must be set before any list event fires, since CommonList_Click_Enter_Hover
            // casts Tag to State.
            list_StartSignals.Tag = State.StartSignals;
            list_SequenceOutPuts.Tag = State.SequenceOutput;
            list_StopSignals.Tag = State.StopSignals;
            // Runs after InitializeComponent because it writes text into the controls.
            ReadCaptions();
            // These singletons keep a reference to this control through the handlers subscribed
            // here.
            mySignals.SignalChanged += HandleChangedSignal;
            myInf.UserSetNewLanguage += HandleChangedLanguage;
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            // Messages with any other action are ignored.
            if (e.Action == CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged)
            {
                // The ButtonLiveDataStateChanged message is expected to carry a bool in Tag, which enables or
                // disables the live-data button.
                UC_SequenceButtonDetails.Enabled = (bool)e.Tag;
            }
        }

        CustomDispatcher CDispatcher
        {
            // Fetches the singleton on every access rather than storing it.
            get { return CustomDispatcher.GetInstance(); }
        }

        #region Handle events

        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            // Already formatted rows in the outputs list keep their old labels until
            // UpdateFormData rebuilds them, and the group header loses its location suffix until
            // the next FxToShow.
            ReadCaptions(); // change captions to new language
        }


        #endregion

        #region Internal methods

        void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Only the Signal_Changed reason reloads the controls; every other reason is ignored.
            switch (Info.IrqReason)
            {
                case SignalConfig.EventReason.Signal_Changed:
                    {
                        // The parameterless overload returns at once when no function has been
                        // loaded yet.
                        UpdateFormData();
                        break;
                    }
            }
        }

        //****************************************
        // Here to update GUI
        private void UpdateFormData(ModuleLocation mplc)
        {
            // The inner UpdateFormData also sets and clears this flag, so it is already false when
            // this method clears it again.
            UpdateInProgress = true; // dont process event form events
            // Kept so LockThisFx can report the hold state for this function.
            ThisFunctionId = mplc.FunctionId;
            // Saved so a stored function with no name yet gets the module's name.
            string d = mplc.FunctionName;
            // First set Header info fom Library
            G_Sequence.Text = s_SequenceControl + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
            // Fetches the stored data for this id as a sequence function; Fx then replaces the
            // empty FunctionData made at construction.
            Fx = myFunctions.GetFunctionData(ThisFunctionId, FunctionTypes.Fx_Sequence);
            if(string.IsNullOrEmpty(Fx.FunctionName))
            {
                Fx.FunctionName = d;

            }
            // A FunctionObject of another type throws InvalidCastException here; a null one leaves
            // FxToEdit null, and the next call then changes nothing.
            FxToEdit = (Fx_Sequence)Fx.FunctionObject;
            UpdateFormData();
            UpdateInProgress = false; // accept now event from events           
        }

        /// <summary>
        /// Rebuilds every control from FxToEdit: name, auto-cycle, output rows with their total,
        /// both signal lists and the retrigger box.
        /// </summary>
        private void UpdateFormData()
        {
            if (FxToEdit != null)
            {
                UpdateInProgress = true; // dont allow event to act on update

                // Would raise TextChanged; the flag set just above stops that handler from writing
                // back or raising a change event.
                Txt_Name.Text = Fx.FunctionName;
                list_StartSignals.Items.Clear();
                list_StopSignals.Items.Clear();
                list_SequenceOutPuts.Items.Clear();
                chk_AutoCycle.Checked = FxToEdit.Autocycle;
                // Cleared first so the label stays empty when there are no outputs.
                L_Total.Text = "";
                if (FxToEdit.SequenceOutPuts != null)
                {
                    if (FxToEdit.SequenceOutPuts.Count > 0)
                    {
                        // Sum of all pauses in seconds, shown below the list.
                        var TotalSeconds = 0;
                        string temp = "";
                        foreach (Sequence OneSequence in FxToEdit.SequenceOutPuts)
                        {
                            temp = FormatSequence(OneSequence);
                            // FormatSequence returns an empty string rather than null when an
                            // entry has no signal, so such an entry still adds a blank row and its
                            // pause.
                            if (temp != null)
                            {
                                list_SequenceOutPuts.Items.Add(temp);
                                TotalSeconds += OneSequence.Pause;
                            }
                        }
                        // Only minutes and seconds here: 3725 s gives 62 min 5 s, while
                        // UpdateTotal, run after later edits, shows the same total as 1 h 2 min 5
                        // s.
                        int TheMinutes = TotalSeconds / 60;                        
                        int TheSeconds = TotalSeconds - (TheMinutes*60);
                        L_Total.Text = s_TotalTime + ": " +TheMinutes + " " + s_Minutes + " " + TheSeconds + " " + s_Seconds;
                    }
                }

                // Passed by ref, so the helper may replace the ListBox reference it is given.
                utils.Fill_Listbox_with_signals(ref list_StartSignals, FxToEdit.StartSignals);
                utils.Fill_Listbox_with_signals(ref list_StopSignals, FxToEdit.StopSignals);
                // Retriggered is stored as an int; any nonzero value shows as checked.
                checkBoxRetriggedStart.Checked = FxToEdit.Retriggered != 0;
                UpdateInProgress = false;   // accept now event from events
            }
        }

        /// <summary>
        /// Sums Pause over all outputs and splits it into hours, minutes and seconds; 3725 s gives
        /// 1 h, (3725-3600)/60 = 2 min, 125-120 = 5 s. Expects SequenceOutPuts to be non-null.
        /// </summary>
        private void UpdateTotal()
        {
            int TotalSeconds = 0;
            foreach (Sequence OneSequence in FxToEdit.SequenceOutPuts)
            {
                TotalSeconds += OneSequence.Pause;
            }
            int TheHours = TotalSeconds / 3600;
            int TheMinutes = ( TotalSeconds - (TheHours * 3600) )/ 60;
            int TheSeconds = TotalSeconds - (TheHours * 3600) - (TheMinutes * 60);
            // The hours part is shown only when at least one whole hour has been reached.
            if (TheHours > 0)
            {
                L_Total.Text = s_TotalTime + ": " + TheHours + " " + s_Hours + " " + TheMinutes + " " + s_Minutes + " " + TheSeconds + " " + s_Seconds;
            }
            else
            {
                L_Total.Text = s_TotalTime + ": " + TheMinutes + " " + s_Minutes + " " + TheSeconds + " " + s_Seconds;
            }

        }

        /// <summary>
        /// Asks the sequence object whether it holds configuration and passes that flag to
        /// FunctionConfig under ThisFunctionId; called after each change to the signal lists or
        /// outputs.
        /// </summary>
        private void LockThisFx()
        {
            // Notify
            bool LockIt = FxToEdit.HoldsConfig(FxToEdit);
            myFunctions.SetFxHoldData(ThisFunctionId,LockIt);
        }

        #endregion

        private void button_help_Click(object sender, EventArgs e)
        {
            // Raised only when a listener is attached.
            if (helprequired != null)
            {
                helprequired(cThisFormName);
            }
        }

        // User code
        private void btn_Up_Click(object sender, EventArgs e)
        {
            // Uses OutSelIndex because clicking this button makes the list lose focus, and
            // Common_ListBoxLeave sets its SelectedIndex to -1 first.
            int theTotalOutputs = FxToEdit.SequenceOutPuts.Count;
            int theSelectedRowNo = OutSelIndex; ;
            Sequence Temp = new Sequence();
            // Row 0 cannot move up and -1 means nothing selected; with 3 outputs and row 2
            // selected, rows 1 and 2 are swapped.
            if (theSelectedRowNo > 0 && theSelectedRowNo < theTotalOutputs)
            {
                Temp = FxToEdit.SequenceOutPuts[theSelectedRowNo - 1];
                FxToEdit.SequenceOutPuts[theSelectedRowNo - 1] = FxToEdit.SequenceOutPuts[theSelectedRowNo];
                FxToEdit.SequenceOutPuts[theSelectedRowNo] = Temp;
                // The displayed row moves the same way so list rows keep matching indexes in
                // SequenceOutPuts, which Remove depends on.
                object Temp2 = list_SequenceOutPuts.Items[theSelectedRowNo];
                list_SequenceOutPuts.Items.RemoveAt(theSelectedRowNo);
                list_SequenceOutPuts.Items.Insert(theSelectedRowNo - 1, Temp2);
                // Selecting the row again lets repeated clicks keep moving the same entry.
                list_SequenceOutPuts.SelectedIndex = theSelectedRowNo - 1;
                OutSelIndex = theSelectedRowNo - 1;
                // Notify
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        // User code
        private void btn_Down_Click(object sender, EventArgs e)
        {
            int theTotalOutputs = FxToEdit.SequenceOutPuts.Count;
            int theSelectedRowNo = OutSelIndex;
            Sequence Temp = new Sequence();
            // The last row cannot move down; with 3 outputs, row 1 swaps with row 2 and row 2 is
            // rejected.
            if (theSelectedRowNo >= 0 && theSelectedRowNo < theTotalOutputs - 1)
            {
                Temp = FxToEdit.SequenceOutPuts[theSelectedRowNo + 1];
                FxToEdit.SequenceOutPuts[theSelectedRowNo + 1] = FxToEdit.SequenceOutPuts[theSelectedRowNo];
                FxToEdit.SequenceOutPuts[theSelectedRowNo] = Temp;
                // Row text is moved, not rebuilt, so the list matches the swapped data without
                // formatting again.
                object Temp2 = list_SequenceOutPuts.Items[theSelectedRowNo];
                list_SequenceOutPuts.Items.RemoveAt(theSelectedRowNo);
                list_SequenceOutPuts.Items.Insert(theSelectedRowNo + 1, Temp2);
                list_SequenceOutPuts.SelectedIndex = theSelectedRowNo + 1;
                OutSelIndex = theSelectedRowNo + 1;
                // Notify
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        /// <summary>
        /// Shared by the name box, the auto-cycle box and all three lists; Return opens Edit or Add
        /// on whichever list Action names, and with Action UnSelected neither switch matches, so
        /// only the change event and UpdateTotal run.
        /// </summary>
        private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                {
                    m_Edit_ClickMethod();
                }
                else
                {
                    m_Add_ClickMethod();
                }
            }
        }

        /// <summary>
        /// Wired to Click, Enter and MouseHover of all three lists; it marks the list active,
        /// records which one in Action and relabels the shared context menu for signals or
        /// functions.
        /// </summary>
        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox lbx = (ListBox)sender;
            lbx.BackColor = Color.PowderBlue;
            // Focusing on hover means just moving the mouse over a list takes focus from the
            // control that had it.
            lbx.Focus();
            Action = (State)lbx.Tag;
            // The all-on/all-off items and their separator are hidden each time a list becomes
            // active.
            m_AddAllon.Visible = false;
            m_AddAlloff.Visible = false;
            toolStripSeparator1.Visible = false;
            switch (Action)
            {
                case State.StartSignals:
                case State.StopSignals:
                    m_edit.Text = s_Edit + " " + s_Signal;
                    m_Add.Text = s_Add + " " + s_Signal;
                    m_Remove.Text = s_Remove + " " + s_Signal;
                    if (Action == State.StartSignals)
                    {
                        // For signal lists Edit is offered only when the list has entries and a
                        // row is selected.
                        editKeyToshow = m_edit.Visible = (FxToEdit.StartSignals.Count > 0) && !(lbx.SelectedIndex < 0);                        
                    }
                    if (Action == State.StopSignals)
                    {

                        editKeyToshow = m_edit.Visible = (FxToEdit.StopSignals.Count > 0) && !(lbx.SelectedIndex < 0);                        
                    }
                    break;
                case State.SequenceOutput:
                    m_edit.Text = s_Edit + " " + s_Function;
                    m_Add.Text = s_Add + " " + s_Function;
                    m_Remove.Text = s_Remove + " " + s_Function;
                    // Saved before the selection can be reset by Leave; Up, Down and sequence
                    // editing use it.
                    OutSelIndex = lbx.SelectedIndex;
                    // For outputs Edit is offered whenever any output exists, selected or not.
                    editKeyToshow = m_edit.Visible = (FxToEdit.SequenceOutPuts.Count > 0);
                    break;
            }
            // Remove and the move buttons follow the selection, for the signal lists as well as
            // the outputs.
            if (lbx.SelectedIndex < 0)
            {
                m_Remove.Visible = btn_Up.Enabled = btn_Down.Enabled = false;
            }
            else
            {
                m_Remove.Visible = btn_Up.Enabled = btn_Down.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to Click, Enter and MouseHover, so hovering over the name box also focuses it.
        /// </summary>
        private void Txt_Name_Enter(object sender, EventArgs e)
        {
            Txt_Name.BackColor = Color.PowderBlue;
            Txt_Name.Focus();
        }

        private void Txt_Name_Leave(object sender, EventArgs e)
        {
            Txt_Name.BackColor = SystemColors.Window;

        }

        private void Common_ListBoxLeave(object sender, EventArgs e)
        {
            ListBox lbx = (ListBox)sender;
            lbx.BackColor = SystemColors.Window;
            // Clearing Action and the selection means Add, Edit or Remove reached after leaving a
            // list act on no list unless Action is set again.
            Action = State.UnSelected;
            lbx.SelectedIndex = -1;
        }

        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Written on every keystroke, with a change event raised each time.
                Fx.FunctionName = Txt_Name.Text;
                // Notify
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Stops '<' and '>' from being typed into the function name.
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
            {
                e.Handled = true;
            }
        }

        private void chk_AutoCycle_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Takes effect on the sequence object at once and raises the name-changed event.
                FxToEdit.Autocycle = chk_AutoCycle.Checked;
                // Notify
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }
        /// <summary>
        /// Opens the add dialog for the list named by Action; for signal lists the helper returns
        /// true when the list changed.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            // Cap 0–8 are set here for the signal dialogs; the outputs case overwrites 0–3 below.
            Cap[0] = m_Add.Text;
            Cap[2] = s_NoSignals;
            Cap[3] = s_Polarity;
            Cap[4] = s_Minutes;
            Cap[5] = s_Seconds;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            Cap[8] = "";
            List<Fx_Signal> NonAssigned = new List<Fx_Signal>();
            // Inserting at 0 puts the stop signals before the start signals in the list given to
            // the helper.
            NonAssigned.InsertRange(0, FxToEdit.StartSignals);
            NonAssigned.InsertRange(0, FxToEdit.StopSignals);
            // get all signals avabible
            int ThisFxno = Fx.FunctionId;
            Fx_Signal Currentfx_signal = new Fx_Signal();
            // An extra Fx_Signal with origin 1 and this function's id is added to the list given
            // to the helper for the signal dialogs.
            Currentfx_signal.Signal_Origin = 1;
            Currentfx_signal.Fx_ID = ThisFxno;
            NonAssigned.Add(Currentfx_signal);           
            switch (Action)
            {
                case State.StartSignals:
                    Cap[1] = L_StartSignals.Text;
                    var TempStarSignal = FxToEdit.StartSignals;
                    // Static lists on StartForm are cleared and seeded with the current start
                    // signals before the dialog runs.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (var item in TempStarSignal)
                    {
                        StartForm.SignalTocheck.Add(item);
                        StartForm.SignalTocheckCancelAdded.Add(item);
                    }
                    // On true the list returned by ref replaces the stored start signals;
                    // LockThisFx runs whichever way the dialog ends.
                    if (utils.AddListItem(ref list_StartSignals, ref TempStarSignal, NonAssigned, Cap,
                        FindDupSignal.All_in, ThisFxno))
                    {
                        FxToEdit.StartSignals = TempStarSignal;
                        LockThisFx();
                    }
                    else
                    {
                        LockThisFx();
                    }
                    break;
                case State.StopSignals:
                    Cap[1] = L_StopSignals.Text;
                    var TempStopSignal = FxToEdit.StopSignals;

                    // Same steps as for start signals, using the stop list and its caption.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (var item in TempStopSignal)
                    {
                        StartForm.SignalTocheck.Add(item);
                        StartForm.SignalTocheckCancelAdded.Add(item);
                    }
                    if (utils.AddListItem(ref list_StopSignals, ref TempStopSignal, NonAssigned, Cap,
                        FindDupSignal.All_in, ThisFxno))
                    {
                        FxToEdit.StopSignals = TempStopSignal;
                        LockThisFx();
                    }
                    else
                    {
                        LockThisFx();
                    }
                    break;
                case State.SequenceOutput :
                    // Caption slots 38 and 39 are only filled for this dialog; slots 4–8 keep the
                    // signal-dialog values set above.
                    Cap[0] = s_Add + " " + s_Sequence;
                    Cap[1] = G_SeqFunctions.Text;
                    Cap[2] = s_Action;
                    Cap[3] = s_Delay;
                    Cap[39] = LanguageDataLoader.LanguageLoader.GetInstance().GetText("s_Add", "Add");
                    Cap[38] = LanguageDataLoader.LanguageLoader.GetInstance().GetText("seqAdded", "Sequence added");
                    // Rebuilt without the placeholder signal that the signal dialogs receive.
                    NonAssigned = new List<Fx_Signal>();
                    NonAssigned.InsertRange(0, FxToEdit.StartSignals);
                    NonAssigned.InsertRange(0, FxToEdit.StopSignals);
                   List<Sequence> TempSequence = null;
                   List<Sequence> ListOfExisteningSequences = FxToEdit.SequenceOutPuts;
                   List<Sequence> ListOfReturnedSequences = FxToEdit.SequenceOutPuts;
                   ListOfReturnedSequences = utils.AddSequenceList(ref ListOfExisteningSequences, NonAssigned, Cap,
                       FindDupSignal.AllOut, list_SequenceOutPuts);
                   // Every returned sequence is appended to the stored outputs and LockThisFx runs
                   // once per added sequence.
                   if (ListOfReturnedSequences.Count > 0)
                    {
                        foreach (Sequence R_Fits in ListOfReturnedSequences)
                        {
                            FxToEdit.SequenceOutPuts.Add(R_Fits);
                            // adding new output
                            LockThisFx();
                        }                        
                    }
                    break;
            }
            // Notify
            myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            // Recomputed after every add, including adds to the signal lists.
            UpdateTotal();
        }
        /// <summary>
        /// Opens a modal pu_SequenceEntry in mode 1 with an empty Sequence; each SelectFunction
        /// event it raises while open goes to sv_SelectFunction, so entries are added during the
        /// dialog, not after it.
        /// </summary>
        private void m_AddAllon_Click(object sender, EventArgs e)
        {
            // add all signals ON
            Cap[0] = m_AddAllon.Text;
            // Slot 1 carries the click-to-add hint instead of a list caption.
            Cap[1] = s_ClickToAdd ;
            Cap[2] = s_Action;
            Cap[3] = s_Delay;
            Cap[4] = s_Minutes;
            Cap[5] = s_Seconds;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            Cap[8] = "";
            List<Fx_Signal> NoneAssigned = new List<Fx_Signal>();
            NoneAssigned.InsertRange(0, FxToEdit.StartSignals);
            NoneAssigned.InsertRange(0, FxToEdit.StopSignals);
            // The last argument is 1 here and 2 in the Switch All Off handler; otherwise the two
            // handlers are the same.
            pu_SequenceEntry Pop_SequenceEntry = new pu_SequenceEntry(Cap, NoneAssigned, new Sequence(), 1);
            Pop_SequenceEntry.SelectFunction += new pu_SequenceEntry.SequenceToAdd(sv_SelectFunction);
            Pop_SequenceEntry.ShowDialog();
            // Notify
            myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
        }
        private void m_AddAlloff_Click(object sender, EventArgs e)
        {
            // add all signals OFF
            Cap[0] = m_AddAlloff.Text;
            Cap[1] = s_ClickToAdd;
            Cap[2] = s_Action;
            Cap[3] = s_Delay;
            Cap[4] = s_Minutes;
            Cap[5] = s_Seconds;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            Cap[8] = "";
            List<Fx_Signal> NoneAssigned = new List<Fx_Signal>();
            NoneAssigned.InsertRange(0, FxToEdit.StartSignals);
            NoneAssigned.InsertRange(0, FxToEdit.StopSignals);
            // Mode 2; entries chosen in the dialog also arrive through sv_SelectFunction.
            pu_SequenceEntry Pop_SequenceEntry = new pu_SequenceEntry(Cap, NoneAssigned, new Sequence(), 2);
            Pop_SequenceEntry.SelectFunction += new pu_SequenceEntry.SequenceToAdd(sv_SelectFunction);
            Pop_SequenceEntry.ShowDialog();
            // Notify
            myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
        }
        /// <summary>
        /// Adds one sequence picked in the dialog; entries without a signal are dropped.
        /// </summary>
        private void sv_SelectFunction(object a, pu_SequenceEntry.NewSequence SeqToAdd)
        {
            Sequence NewSequence2Add = SeqToAdd.SequenceToAdd;
            // Without this check the next lines would dereference a null signal.
            if (NewSequence2Add.Signal != null)
            {
                // mark function as used
                NewSequence2Add.Signal.SetSignalUsed(NewSequence2Add.Signal, true, NewSequence2Add.Signal.Fx_ID);
                // Data and list rows are appended together so their indexes stay aligned.
                FxToEdit.SequenceOutPuts.Add(NewSequence2Add);
                string temp = FormatSequence(NewSequence2Add);
                list_SequenceOutPuts.Items.Add(temp);
                UpdateTotal();
                LockThisFx();
            }
        }
        private void m_edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }
        /// <summary>
        /// Edits the selected item of the list named by Action through the helper, then marks the
        /// hold state and raises the name-changed event.
        /// </summary>
        private void m_Edit_ClickMethod()
        {     
            
            // Cleared here but not reseeded, unlike in the add path.
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            Cap[0] = m_edit.Text;
            Cap[2] = s_NoSignals;
            Cap[3] = s_Polarity;
            Cap[4] = s_Minutes;
            Cap[5] = s_Seconds;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            Cap[8] = "";
            int ThisFxno = Fx.FunctionId;
            switch (Action)
            {
                case State.StartSignals:
                    Cap[1] = L_StartSignals.Text;                   
                    List<Fx_Signal> TempStarSignal = FxToEdit.StartSignals;
                    utils.EditSignal(ref list_StartSignals, ref TempStarSignal, Cap, FindDupSignal.All_in, ThisFxno);
                    // The helper may return a new list by ref; it replaces the stored start
                    // signals.
                    FxToEdit.StartSignals = TempStarSignal;
                    break;
                case State.StopSignals:
                    Cap[1] = L_StopSignals.Text;
                    List<Fx_Signal> TempStopSignal = FxToEdit.StopSignals;
                    utils.EditSignal(ref list_StopSignals, ref TempStopSignal, Cap, FindDupSignal.All_in, ThisFxno);
                    FxToEdit.StopSignals = TempStopSignal;
                    break;
                case State.SequenceOutput:
                    Cap[1] = s_SelectFunction ;
                    Cap[2] = s_Action;
                    Cap[3] = s_Delay;                    
                     // Passed by ref as null; the outputs editor gets no signal list from here.
                     List<Fx_Signal> NonAssigned = null;
                    List<Sequence> TempSequence = FxToEdit.SequenceOutPuts;
                    utils.EditSequenceSignal(ref TempSequence, ref NonAssigned, Cap,
                        FindDupSignal.AllOut, ThisFxno);
                    int TheLoop = 0;
                    // Rows are rebuilt from the edited list; entries without a signal get no row,
                    // so list and data indexes match only while every entry has a signal.
                    list_SequenceOutPuts.Items.Clear();
                    foreach (var item in TempSequence)
                    {
                       if (item.Signal != null)
                        {
                            string temp = FormatSequence(item);
                            list_SequenceOutPuts.Items.Insert(TheLoop, temp);
                            TheLoop++;
                        }
                    }
                    UpdateTotal();
                    break;
            }
             // Runs after every edit path, even when Action matched no case.
             LockThisFx();
            // Notify
            myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
        }
        private void m_Remove_Click(object sender, EventArgs e)
        {
            // Remove raises no change event, unlike Add and Edit.
            int ThisFxno = Fx.FunctionId;
            switch (Action)
            {
                case State.StartSignals:
                    // The helper takes s_RemoveSignal as its confirmation text and returns true
                    // only when an entry was removed.
                    if (utils.RemoveListItem(ref list_StartSignals, FxToEdit.StartSignals, s_RemoveSignal, ThisFxno))
                    {
                        LockThisFx();
                    }                   
                    break;
                case State.StopSignals:
                    if (utils.RemoveListItem(ref list_StopSignals, FxToEdit.StopSignals, s_RemoveSignal, ThisFxno))
                    {
                        LockThisFx();
                    }  
                    break;
                case State.SequenceOutput:
                    // Uses the live selection rather than OutSelIndex; a row must still be
                    // selected when the menu item or Delete key fires.
                    int ThIndex = list_SequenceOutPuts.SelectedIndex;
                    if (ThIndex >= 0)
                    {
                        // Asks for confirmation with the row text and the menu caption; nothing
                        // changes if it returns false.
                        if (utils.RemoveSignal(list_SequenceOutPuts.Text, m_Remove.Text))
                        {
                            // mark sifnal as not used
                            Fx_Signal ToClear = FxToEdit.SequenceOutPuts[ThIndex].Signal;
                            // The signal is marked unused before its entry is removed from the
                            // data.
                            ToClear.SetSignalUsed(ToClear, false, Fx.FunctionId);
                            // Data and row are removed at the same index, which relies on list
                            // rows matching SequenceOutPuts one to one.
                            FxToEdit.SequenceOutPuts.RemoveAt(ThIndex);
                            list_SequenceOutPuts.Items.RemoveAt(ThIndex);
                            UpdateTotal();
                            LockThisFx();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds one fixed-width row for the outputs list, which uses the monospaced Lucida
        /// Console font: name cut or padded to 35 characters, three spaces, action padded to 16,
        /// pause padded to 15, then a dot. A signal named "Hall" with action "On" and pause 65
        /// gives "Hall" plus 31 spaces, three spaces, "On" plus 14 spaces, "01:05" plus 10 spaces
        /// and ".". Returns an empty string when the entry has no signal.
        /// </summary>
        private string FormatSequence(Sequence Sq)
        {
            var result = "";
            var NewResult = "";
            string action = "";
            string delay = "";
            const int SignalLength = 35;
            string SignalName = "";
            string tempSignal = "";
            if (Sq.Signal != null)
            {
                NewResult = Sq.Signal.GetName(Sq.Signal);

                // Names of 35 characters or more are cut to exactly 35 so the columns line up.
                if (NewResult.Length >= SignalLength)
                {
                    tempSignal = NewResult.Substring(0, SignalLength);
                }
                else
                {
                    tempSignal = NewResult.PadRight(SignalLength);
                }

                if (NewResult != null)
                {
                    action = GetSequenceAction(Sq);
                    SignalName = action.PadRight(16);
                    delay = GetSequenceDelay(Sq).PadRight(15);
                    result = result + tempSignal + "   " + SignalName + delay + ".";

                }
            }
            return result;
        }

        /// <summary>
        /// Formats Pause in seconds as minutes:seconds with two digits each, e.g. 65 gives "01:05";
        /// minutes are not folded into hours, so 3725 gives "62:05" and 6000 gives "100:00".
        /// </summary>
        private string GetSequenceDelay(Sequence Sq)
        {
            var TheMinutes = Sq.Pause / 60;
            var TheSeconds = Sq.Pause - (TheMinutes*60);
            string Result = TheMinutes.ToString("00") + ":" + TheSeconds.ToString("00");
            return Result;
        }

        /// <summary>
        /// Maps the target function type and action number to a label in Cap 19–35, so ReadCaptions
        /// must have run first.
        /// </summary>
        private string GetSequenceAction(Sequence Sq)
        {
            switch (Sq.SignalArt)
            {
                case "Fx_Dimmer":
                    // Dimmer: 0 is Off, 1–4 are the 20–80 % scenes, and any other number is the
                    // 100 % scene.
                    switch (Sq.Action)
                    {
                        case 0:
                            return Cap[20];
                        case 1:
                            return Cap[21];
                        case 2:
                            return Cap[22];
                        case 3:
                            return Cap[23];
                        case 4:
                            return Cap[24];
                        default:
                            return Cap[25];
                    }
                case "Fx_Alarm":
                    // Alarm: 0 to 2 pick their own labels; any other number falls to the last one.
                    switch (Sq.Action)
                    {
                        case 0:
                            return Cap[26];
                        case 1:
                            return Cap[27];
                        case 2:
                            return Cap[28];
                        default:
                            return Cap[29];
                    }
                case "Fx_Window":
                case "Fx_Rollerblind":
                    // Window and roller blind share two labels: 0 gives one, every other number
                    // the other.
                    if (Sq.Action == 0)
                    {
                        return Cap[30];
                    }
                    else
                    {
                        return Cap[31];
                    }

                case "Fx_TempReg":
                    // Temperature control: 0 to 2 pick their own labels and any other number gives
                    // the last.
                    switch (Sq.Action)
                    {
                        case 0:
                            return Cap[32];
                        case 1:
                            return Cap[33];
                        case 2:
                            return Cap[34];
                        default:
                            return Cap[35];
                    }
                default:
                    // Any other type: 0 shows Cap[20], the same label as dimmer action 0, and any
                    // other number shows Cap[19].
                    if (Sq.Action == 0)
                    {
                        return Cap[20];
                    }
                    else
                    {
                        return Cap[19];
                    }


            }
        }

        /// <summary>
        /// Builds an HTML fragment describing a stored sequence function: start and stop signal
        /// rows, then one row per output with name, action and pause. Returns an empty string when
        /// the object is not an Fx_Sequence. Labels come from the controls, so they follow the
        /// current language.
        /// </summary>
        public string GetHtmlConfig(FunctionData ObjData)
        {
            string Res = "";
            // Shared by ref across the start and stop calls, so the helper can carry state from
            // one list to the next.
            bool IsFirst = true;
            if (ObjData.FunctionObject is Fx_Sequence)
            {
                var Seq = (Fx_Sequence) ObjData.FunctionObject;
                Res += utils.GetHtmlSignalList(Seq.StartSignals, L_StartSignals.Text, ref IsFirst);
                Res += utils.GetHtmlSignalList(Seq.StopSignals, L_StopSignals.Text, ref IsFirst);
                if (Seq.SequenceOutPuts.Count > 0)
                {
                    // Reset so only the first output row gets the list heading; later rows get an
                    // empty label.
                    IsFirst = true;
                    foreach (var item in Seq.SequenceOutPuts)
                    {
                        if (IsFirst)
                        {
                            // Each output must have a signal here, since its name is read without
                            // a null check.
                            Res += utils.GetHtmlData(L_Sequences.Text, item.Signal.GetName(item.Signal),GetSequenceAction(item), GetSequenceDelay(item));
                            IsFirst = false;
                        }
                        else
                        {
                            Res += utils.GetHtmlData("", item.Signal.GetName(item.Signal), GetSequenceAction(item), GetSequenceDelay(item));
                        }
                    }
                }
            }
            return Res;
        }

        /// <summary>
        /// Returns three digital rows for this function: read status, write start, write stop.
        /// Their addresses are "fxNo,sub,0" with status and start both on sub 0 and stop on sub 1,
        /// so fxNo 12 gives "12,0,0", "12,0,0" and "12,1,0".
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            string Res = "";
            // Thei function Dispatcher page 1
            string theFxId = fxNo.ToString();
            string s_Read = LanguageHolder.GetText("s_Read", "Read");
            string s_Write = LanguageHolder.GetText("s_Write", "Write");
            string s_Dig = LanguageHolder.GetText("s_Digital", "Digital");
            var theObject = (Fx_Sequence)ObjData.FunctionObject;
            Res += utils.GetHtmlData("", s_Read + " " + s_MainStatus, s_Dig, theFxId + ",0" + ",0");
            Res += utils.GetHtmlData("", s_Write + " " + L_StartSignals.Text, s_Dig, theFxId + ",0" + ",0");
            Res += utils.GetHtmlData("", s_Write + " " + L_StopSignals.Text,s_Dig, theFxId + ",1" + ",0");
         
            return Res;
        }

        /// <summary>
        /// Loads every caption through the language loader by key, using the given default text
        /// when the key is missing; called at construction and on each language change.
        /// </summary>
        private void ReadCaptions()
        {
            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName", "Function Name");
            // Only the base header is set here; UpdateFormData(mplc) appends the building, floor
            // and room.
            G_Sequence.Text = s_SequenceControl = LanguageHolder.GetText("s_SequenceControl", "Sequence Control");
            L_InfoSequence.Text = LanguageHolder.GetText("L_InfoSequence", "Sequence to control a group of functions.");
            G_ControlInputs.Text = LanguageHolder.GetText("G_ControlInputs", "Control inputs");
            L_StartSignals.Text = LanguageHolder.GetText("L_SequenceStart", "Start sequence with");
            L_StopSignals.Text = LanguageHolder.GetText("L_SequenceStop", "Stop sequence with");
            chk_AutoCycle.Text = LanguageHolder.GetText("L_SequenceCycle", "Auto cycle sequence");            
            L_Sequences.Text = LanguageHolder.GetText("L_Sequences", "Function - Action - Pause");
            G_SeqFunctions.Text = LanguageHolder.GetText("G_SeqFunctions", "Sequenced functions");
            // The menu texts set here are replaced with signal or function wording once a list
            // becomes active.
            m_Add.Text = s_Add = LanguageHolder.GetText("s_Add", "Add");
            m_edit.Text = s_Edit = LanguageHolder.GetText("s_Edit", "Edit");
            m_Remove.Text = s_Remove = LanguageHolder.GetText("s_Remove", "Remove");
            m_AddAllon.Text = LanguageHolder.GetText("s_AddAllFxOn", "Switch All On");
            m_AddAlloff.Text = LanguageHolder.GetText("s_AddAllFxOff", "Switch All Off");
            s_ClickToAdd = LanguageHolder.GetText("s_ClickToAdd", "Click on functions to Add");
            s_RemoveSignal = LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            s_Polarity = LanguageHolder.GetText("s_Polarity", "Inverted signal");
            s_NoSignals = LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");
            s_Signal = LanguageHolder.GetText("s_Signal", "Signal");
            s_Function = LanguageHolder.GetText("s_Function", "Function");
            s_Delay = LanguageHolder.GetText("s_Delay", "Delay to next");
            s_Hours = LanguageHolder.GetText("s_Hours", "Hours");
            s_Minutes = LanguageHolder.GetText("s_Minutes", "Minutes");
            s_Seconds = LanguageHolder.GetText("s_Seconds", "Seconds");
            s_Sequence = LanguageHolder.GetText("s_Sequence", "Sequence");
            s_Action = LanguageHolder.GetText("s_Action", "Action");
            s_SelectFunction = LanguageHolder.GetText("s_SelectFunction", "Select function");
            s_TotalTime = LanguageHolder.GetText("s_TotalTime", "Total Time");
            // Slots 19–35 are the action labels read by GetSequenceAction, in the order its switch
            // uses them.
            Cap[19] = LanguageHolder.GetText("s_On", "On");
            Cap[20] = LanguageHolder.GetText("s_Off", "Off");
            Cap[21] = LanguageHolder.GetText("s_Scene20", "Scene 20%");
            Cap[22] = LanguageHolder.GetText("s_Scene40", "Scene 40%");
            Cap[23] = LanguageHolder.GetText("s_Scene60", "Scene 60%");
            Cap[24] = LanguageHolder.GetText("s_Scene80", "Scene 80%");
            Cap[25] = LanguageHolder.GetText("s_Scene100", "Scene 100%");
            Cap[26] = LanguageHolder.GetText("s_AlarmOff", "Alarm Off");
            Cap[27] = LanguageHolder.GetText("s_AlarmOn", "Alarm On");
            Cap[28] = LanguageHolder.GetText("s_AlarmZoneOff", "Alarm Zone Off");
            Cap[29] = LanguageHolder.GetText("s_AlarmZoneOn", "Alarm Zone On");
            Cap[30] = LanguageHolder.GetText("s_UpOpen", "Up / Open");
            Cap[31] = LanguageHolder.GetText("s_DownClose", "Down / Close");
            Cap[32] = LanguageHolder.GetText("s_TregOff", "Turn Off");
            Cap[33] = LanguageHolder.GetText("s_TregOn", "Turn On");
            Cap[34] = LanguageHolder.GetText("s_TregNight", "Night Setback");
            Cap[35] = LanguageHolder.GetText("s_TregNormal", "Normal");
            s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");
            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(UC_SequenceButtonDetails, LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
            checkBoxRetriggedStart.Text = LanguageHolder.GetText("l_sequenceRetriggered", "Retriggered start sequence");
        }

        /// <summary>
        /// Collects the start and stop list texts, each output's signal name without its first five
        /// characters and the function name, then opens a non-modal live-data window filtered on
        /// them. The button starts disabled and is enabled or disabled only by the dispatcher
        /// message handled above.
        /// </summary>
        private void UC_SequenceClickEventDetails(object sender, EventArgs e)
        {
            var theFunctionName = Utils.GetTextFromList(new ListBox[] { list_StartSignals, list_StopSignals });
            for (int i = 0; i < FxToEdit.SequenceOutPuts.Count; i++)
            {
                var Xx = FxToEdit.SequenceOutPuts[i].Signal.SignalName;
                // Signal names must be at least five characters long, or Remove throws
                // ArgumentOutOfRangeException.
                Xx = Xx.Remove(0, 5);
                theFunctionName.Add(Xx);
            }
            theFunctionName.Add(Txt_Name.Text);
            
            // The function name is always appended just above, so this test always passes.
            if (theFunctionName.Count > 0)
            {
                StartForm.SetMyComandLiveDataFilter();
                var LDetail = new LiveData_v2(StartForm.LiveData_Captions, theFunctionName);
                LDetail.Show();
            }
        }

        private void list_StartSignals_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp for Tab arrives in the list that has just received focus; selecting the first
            // row lets Return open Edit on it straight away.
            if (e.KeyCode == Keys.Tab)
            {
                if (list_StartSignals.Items.Count > 0)
                {
                    list_StartSignals.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void list_StopSignals_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_StopSignals.Items.Count > 0)
                {
                    list_StopSignals.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void list_SequenceOutPuts_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_SequenceOutPuts.Items.Count > 0)
                {
                    list_SequenceOutPuts.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void checkBoxRetriggedStart_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Stored as 1 or 0, and it raises the data-changed event rather than the
                // name-changed event used by the other edits.
                FxToEdit.Retriggered = checkBoxRetriggedStart.Checked ? 1 : 0;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }

        /// <summary>
        /// Public entry point; loads the function at this location and fills all controls.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormData(mplc);
        }
    }
}
