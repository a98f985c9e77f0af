/*
 * Edits two signal lists held by the RecordPlayback singleton: the signals that start playback and
 * the signals to record. Clicking, entering or hovering over a list sets Action from that list's
 * Tag, and the Add, Edit and Remove handlers use Action to choose which list box and which backing
 * list to change. Leaving a list resets Action to UnSelected. Both list boxes are rebuilt from the
 * singleton when the info group becomes visible or the signal config reports a signal change.
 * Captions come from the language loader at construction and again on each language change. A
 * details button, which only a dispatched message enables, opens a LiveData_v2 window for the
 * listed entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Common;
using ConfigLoader;
using LanguageDataLoader;
using ZendeZo.Communication;
using ProductDataLoader;

namespace ZendeZo.UserControls
{
    public partial class Mf_RecordPlayBack : UserControl
    {
        // The unique index of Id this user control is handling
        private const int ci_ThisFxId = 9999999;
        /// <summary>
        /// Passed to helprequired subscribers as the help topic name.
        /// </summary>
        private const string cThisFormName = "Fx_Record";
        /// <summary>
        /// Decides whether Return in either list runs Edit (true) or Add (false). It is cleared on
        /// entering the start list, follows the selection on the record list, and is set on a Tab
        /// key-up over a non-empty list.
        /// </summary>
        private bool editKeyToshow = false;

        #region Initializing

        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();
        private RecordPlayback myRecordPlayBack = RecordPlayback.GetInstance();
        /// <summary>
        /// Which list the menu and Return key act on. Set from the sender's Tag in
        /// common_List_Click_Enter_Hover and reset to UnSelected in common_List_leave.
        /// </summary>
        private State Action;

        // Captions
        private string sHeadline = "";
        private string s_Add = "";
        private string s_Edit = "";
        private string s_Remove = "";
        private string s_StartPlay = "";
        private string s_Record = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        /// <summary>
        /// Caption slots for AddListItem and EditSignal. Only indices 0, 1, 2, 3, 6 and 7 are
        /// filled in this class; the rest stay null.
        /// </summary>
        private string[] Cap = new string[15];
        #endregion

        public Mf_RecordPlayBack()
        {
            InitializeComponent();
            // The Tags let the shared list handlers map any sender back to its State without
            // comparing controls.
            this.list_RecordStart.Tag = State.RecordStart;
            this.list_SignalToRecord.Tag = State.SignalToRecord;
            // Must follow InitializeComponent, because ReadCaptions writes to the labels, the
            // group box and the tooltip.
            this.ReadCaptions();
            //--- signal config changes
            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.mySignals_SignalChanged);
            //--- language settings
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.myInf_UserSetNewLanguage);
            // The details button starts disabled in the designer and only this message changes its
            // Enabled state.
            this.CDispatcher.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(this.OnCustomMessageDispatched);
        }

        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            if(e.Action == CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged)
            {
                // For this action Tag must hold a boolean; the unboxing cast throws otherwise.
                this.UC_RecordPlayBackButtonDetails.Enabled = ((bool)e.Tag);
            }
        }

        /// <summary>
        /// Looked up on every access rather than kept in a field.
        /// </summary>
        private CustomDispatcher CDispatcher
        {
            get
            {
                return CustomDispatcher.GetInstance();
            }
        }


        /// <summary>
        /// When the userchanges language notify all listeners
        /// </summary>
        /// <param name="a"></param>
        /// <param name="Language"></param>
        void myInf_UserSetNewLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            this.ReadCaptions();
        }

        private void mySignals_SignalChanged(object a, SignalConfig.ChangeInfo ReasonSignalId)
        {
            // Only these five reasons rebuild the lists; any other reason is ignored.
            switch (ReasonSignalId.IrqReason)
            {
                case ConfigLoader.SignalConfig.EventReason.Signal_Added:
                case ConfigLoader.SignalConfig.EventReason.Signal_Changed:
                case ConfigLoader.SignalConfig.EventReason.Signal_Removed:
                case ConfigLoader.SignalConfig.EventReason.Signal_UsedByFunction:
                case ConfigLoader.SignalConfig.EventReason.Signal_NotUsed:
                    this.UpdateFormdata();
                    break;
                default:
                    break;
            }
        }

        private void Group_Info_VisibleChanged(object sender, EventArgs e)
        {
            // Wired to G_Simulated.VisibleChanged, but it tests the control's own Visible, so the
            // refresh runs when the control as a whole is shown.
            if (this.Visible)
            {
                this.UpdateFormdata();
            }
        }
        //--- help function
        public delegate void HelpReguest(string HelpWhat);
        public event Mf_RecordPlayBack.HelpReguest helprequired;

        private void button_help_Click(object sender, EventArgs e)
        {
            // With no subscriber, clicking help does nothing.
            if (helprequired != null)
            {
                helprequired(cThisFormName);
            }
        }

        /// <summary>
        /// The headline is reapplied and both list boxes are refilled from the singleton's current
        /// lists, so the view follows changes made anywhere else.
        /// </summary>
        private void UpdateFormdata()
        {
            this.G_Simulated.Text = this.sHeadline;
            utils.Fill_Listbox_with_signals(ref this.list_RecordStart, this.myRecordPlayBack.RecordStart);
            utils.Fill_Listbox_with_signals(ref this.list_SignalToRecord, this.myRecordPlayBack.SignalToRecord);
        }

        private void list_Start_KeyDown(object sender, KeyEventArgs e)
        {
            // Return chooses Edit or Add from editKeyToshow. Both methods act on the list named by
            // Action, not on the sender.
            if (e.KeyCode == Keys.Return)
            {
                if(this.editKeyToshow)
                {
                    this.m_Edit_ClickMethod();
                }
                else
                {
                    this.m_Add_ClickMethod();
                }
            }
        }
        private void list_Record_KeyDown(object sender, KeyEventArgs e)
        {
            // Same logic as list_Start_KeyDown. Here Return can run Edit although the menu hides
            // Edit for this list.
            if (e.KeyCode == Keys.Return)
            {
                if (this.editKeyToshow)
                {
                    this.m_Edit_ClickMethod();
                }
                else
                {
                    this.m_Add_ClickMethod();
                }
            }
        }
        private void common_List_Click_Enter_Hover(object sender, EventArgs e)
        {
            // Hover also calls Focus. Moving the mouse over the other list therefore fires the
            // first list's Leave, which clears its selection and Action.
            ListBox TheList = (ListBox)sender;
            TheList.BackColor = Color.PowderBlue;
            TheList.Focus();
            this.Action = (State)TheList.Tag;
            switch (this.Action)
            {
                case State.RecordStart:
                    // Menu texts combine the generic verb with the list's caption, for example
                    // "Add" + " " + "Start playback signal". Add later reuses this text as the
                    // dialog title.
                    this.m_Add.Text = this.s_Add + " " + this.s_StartPlay;
                    this.m_edit.Text = this.s_Edit + " " + this.s_StartPlay;
                    this.m_edit.Visible = true;
                    this.m_Remove.Text = this.s_Remove + " " + this.s_StartPlay;
                    // Entering the start list makes Return add until Tab selects the first item.
                    this.editKeyToshow = false;
                    break;
                case State.SignalToRecord:
                    this.m_Add.Text = this.s_Add + " " + this.s_Record;
                    this.m_edit.Visible = false;
                    this.m_Remove.Text = this.s_Remove + " " + this.s_Record;
                    // The record list has no Edit menu entry, but Return still edits when an item
                    // is already selected.
                    this.editKeyToshow = (TheList.SelectedIndex>=0); 
                    break;
            }
            // Remove is offered only while an item is selected in the list that raised the event.
            this.m_Remove.Visible = TheList.SelectedIndex >= 0;
        }
        private void common_List_leave(object sender, EventArgs e)
        {
            ListBox TheList = (ListBox)sender;
            TheList.BackColor = SystemColors.Window;
            this.Action = State.UnSelected;
            // Clearing the selection on leave means Remove is hidden the next time either list is
            // entered.
            TheList.SelectedIndex = -1;
        }

        private void m_Add_Click(object sender, EventArgs e)
        {
            this.m_Add_ClickMethod(); 
        }
        /// <summary>
        /// Fills the dialog captions and builds FilterSignals. Then, according to Action, it calls
        /// AddListItem for one list and writes the result back only when that call returns true.
        /// With Action UnSelected nothing happens beyond the caption and filter setup.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            this.Cap[0] = this.m_Add.Text;
            this.Cap[3] = this.s_Polarity;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;
            List<Fx_Signal> FilterSignals = new List<Fx_Signal>();
            // Both inserts go to index 0. With RecordStart [a, b] and SignalToRecord [c], the
            // filter becomes [c, a, b], and ItsMe is appended to give [c, a, b, ItsMe].
            FilterSignals.InsertRange(0, this.myRecordPlayBack.RecordStart);
            FilterSignals.InsertRange(0, this.myRecordPlayBack.SignalToRecord);
            Fx_Signal ItsMe = new Fx_Signal();
            // A marker entry for this function itself, with origin 1 and this control's fixed
            // Fx_ID, added to the filter.
            ItsMe.Signal_Origin = byte.Parse("1");
            ItsMe.Fx_ID = Mf_RecordPlayBack.ci_ThisFxId;
            FilterSignals.Add(ItsMe);
            switch (this.Action)
            {
                case State.RecordStart:
                    this.Cap[1] = this.s_StartPlay;
                    List<ConfigLoader.Fx_Signal> RecordStartSignals = this.myRecordPlayBack.RecordStart;
                    // StartForm's static SignalTocheck and SignalTocheckCancelAdded are shared
                    // with other forms. They are emptied and then seeded with the list being
                    // edited before the dialog opens.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    // The wait cursor is set here and is not restored in this method.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    foreach (Fx_Signal Sig in RecordStartSignals)
                    {
                        StartForm.SignalTocheck.Add(Sig);
                        StartForm.SignalTocheckCancelAdded.Add(Sig);
                    }
                    // Only on a true result is the edited list stored back on the singleton and
                    // FxDataChanged raised with this function's id.
                    if (this.utils.AddListItem(ref this.list_RecordStart, ref RecordStartSignals, FilterSignals, this.Cap, ConfigLoader.FindDupSignal.FxToStartRecord,ci_ThisFxId))
                    {
                        this.myRecordPlayBack.RecordStart = RecordStartSignals;
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;
                case State.SignalToRecord:
                    this.Cap[1] = this.s_Record;
                    List<ConfigLoader.Fx_Signal> SignalToRecord = this.myRecordPlayBack.SignalToRecord;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal Sig in SignalToRecord)
                    {
                        StartForm.SignalTocheck.Add(Sig);
                        StartForm.SignalTocheckCancelAdded.Add(Sig);
                    }
                    if (this.utils.AddListItem(ref this.list_SignalToRecord, ref SignalToRecord, FilterSignals, this.Cap, ConfigLoader.FindDupSignal.FxToRecord, ci_ThisFxId))
                    {
                        this.myRecordPlayBack.SignalToRecord = SignalToRecord;
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;
            }
        }

        private void m_edit_Click(object sender, EventArgs e)
        {
            this.m_Edit_ClickMethod();
        }
        /// <summary>
        /// method for cleaner call
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            // Unlike Add, Edit empties the shared StartForm lists but does not seed them.
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            this.Cap[0] = this.m_edit.Text;
            this.Cap[3] = this.s_Polarity;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;
            // If Action is UnSelected, neither branch runs. In both branches the list is written
            // back whatever EditSignal did, and no FxDataChanged is raised here.
            if (this.Action == State.RecordStart)
            {
                this.Cap[1] = this.s_StartPlay;
                List<ConfigLoader.Fx_Signal> Rec_StartSignals = this.myRecordPlayBack.RecordStart;
                this.utils.EditSignal(ref this.list_RecordStart, ref Rec_StartSignals, this.Cap, ConfigLoader.FindDupSignal.FxToStartRecord, ci_ThisFxId);
                this.myRecordPlayBack.RecordStart = Rec_StartSignals;
            }
            if (this.Action == State.SignalToRecord)
            {
                this.Cap[1] = this.s_Record;
                List<ConfigLoader.Fx_Signal> SignalToRecord = this.myRecordPlayBack.SignalToRecord;
                this.utils.EditSignal(ref this.list_SignalToRecord, ref SignalToRecord, this.Cap, ConfigLoader.FindDupSignal.FxToRecord, ci_ThisFxId);
                this.myRecordPlayBack.SignalToRecord = SignalToRecord;
            }
        }

        private void m_Remove_Click(object sender, EventArgs e)
        {
            // Unlike Add and Edit, the singleton's list is passed without ref and nothing is
            // written back afterwards. The change event fires only when RemoveListItem returns
            // true.
            switch (this.Action)
            {
                case State.RecordStart:
                    if (this.utils.RemoveListItem(ref this.list_RecordStart, this.myRecordPlayBack.RecordStart, this.m_Remove.Text, ci_ThisFxId))
                    {
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;
                case State.SignalToRecord:
                    if (this.utils.RemoveListItem(ref this.list_SignalToRecord, this.myRecordPlayBack.SignalToRecord, this.m_Remove.Text, ci_ThisFxId))
                    {
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;
            }
        }

        /// <summary>
        /// Each GetText call pairs a language key with an English default. The s_ strings are kept
        /// for composing menu and dialog texts later, so menu items pick up a new language only on
        /// the next click, enter or hover.
        /// </summary>
        private void ReadCaptions()
        {
            this.s_Add = this.LanguageHolder.GetText("s_Add", "Add");
            this.s_Remove = this.LanguageHolder.GetText("s_Remove", "Remove");
            this.s_Edit = this.LanguageHolder.GetText("s_Edit", "Edit");
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_StartPlay = this.LanguageHolder.GetText("s_StartPlay", "Start playback signal");
            this.s_Record = this.LanguageHolder.GetText("s_Record", "Signal to record");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
            this.sHeadline = this.LanguageHolder.GetText("s_SimulatedHab", "Simulated habitation");
            // Keeps the group title in step when the language changes while the control is
            // visible.
            this.G_Simulated.Text = this.sHeadline;
            this.L_InfoSimulated.Text = this.LanguageHolder.GetText("L_InfoSimulated",
                    "Simulated habitation records the signals on the list, over a period of one week. "
                    + "The signals are 'played-back' when one of the start-play signals are active. "
                    + "Light- and rollerblind functions may be recorded.");
            this.G_RecPlay.Text = this.LanguageHolder.GetText("G_RecPlay", "Record / Playback signals");
            this.L_StartPlay.Text = this.LanguageHolder.GetText("L_StartPlay", "Start playback with");
            this.L_RecordSignals.Text = this.LanguageHolder.GetText("L_RecordSignals", "Signals to record");
            //--- help
            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_RecordPlayBackButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
        }

        private void UC_RecordPlayBackClickEventDetails(object sender, EventArgs e)
        {
            ListBox[] myFunctionsUCLists = new ListBox[2] { this.list_RecordStart, this.list_SignalToRecord };
            // Collects the displayed texts from both lists. The LiveData filter is set and the
            // window is opened only when at least one entry exists.
            IList<String> maybeList = Common.Utils.GetTextFromList(myFunctionsUCLists);
            if (maybeList.Count != 0)
            {
                StartForm.SetMyComandLiveDataFilter();
                LiveData_v2 ActualFunctionDetails = new LiveData_v2(StartForm.LiveData_Captions, maybeList);
                ActualFunctionDetails.Show();
            }
        }

        private void list_RecordStart_KeyUp(object sender, KeyEventArgs e)
        {
            // Tab moves focus into the list, so its key-up arrives here. The first item is
            // selected and Return is switched to Edit.
            if(e.KeyCode == Keys.Tab && this.list_RecordStart.Items.Count>0)
            {
                this.list_RecordStart.SetSelected(0, true);
                this.editKeyToshow = true;        
            }
        }

        private void list_SignalToRecord_KeyUp(object sender, KeyEventArgs e)
        {
            // Same as the start list: selecting item 0 makes Return edit it.
            if (e.KeyCode == Keys.Tab && this.list_SignalToRecord.Items.Count > 0)
            {
                this.list_SignalToRecord.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }
        /// <summary>
        /// UnSelected is the value Action takes after leaving a list, and neither the Add, Edit nor
        /// Remove switch handles it.
        /// </summary>
        private enum State
        {
            UnSelected,
            RecordStart,
            SignalToRecord
        }
    }
}
