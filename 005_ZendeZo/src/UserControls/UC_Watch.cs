/*
 * Edits one weekly time-switch function in a WinForms panel. FxToShow loads the function's data
 * from the shared FunctionConfig and fills a name box, a calendar combo and four list boxes:
 * normal on, normal off, in-calendar on and in-calendar off. Later edits write straight back into
 * the same Fx_Watch object held in FxToEdit. Each list box carries its State in Tag, and the
 * shared context menu handlers switch on the Action taken from the focused list. UpdateInProgress
 * keeps change handlers quiet while code fills the form, and ReadCaptions sets all visible text
 * from the language loader.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ConfigLoader;

namespace ZendeZo.UserControls
{
    public class UC_Watch : UserControl
    {
        #region Variables

        /// <summary>
        /// Passed to the helprequired event, so the host knows which help topic to show for this
        /// panel.
        /// </summary>
        private const string cThisFormName = "Fx_Watch";

        /// <summary>
        /// Line break used inside the confirmation text that m_Remove_Click builds before asking to
        /// remove an entry.
        /// </summary>
        private const string CrLf = "\r\n";
        /// <summary>
        /// Separator placed between a group title and an on/off word in dialog titles, and between
        /// the realtime title and the location text.
        /// </summary>
        private const string Sep = " - ";
        /// <summary>
        /// Identifies which of the four list boxes the user is working on. The constructor stores
        /// values 1 to 4 in the lists' Tag properties, and UnSelected means no list is active, so
        /// Add, Edit and Remove do nothing.
        /// </summary>
        private enum State { UnSelected = 0, Normal_On = 1, Normal_Off = 2, Calendar_On = 3, Calendar_Off = 4 }
        /// <summary>
        /// User settings taken from StartForm's static instance; the constructor subscribes to its
        /// language-change event.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;

        private LanguageDataLoader.LanguageLoader LanguageHolder =
                                     LanguageDataLoader.LanguageLoader.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();

        private UserControl_utilities utils = new UserControl_utilities();

        /// <summary>
        /// Data of the function currently shown; it is replaced on each FxToShow call, and its
        /// FunctionId is what change events report.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// The watch configuration inside Fx.FunctionObject. All four time lists and the calendar
        /// choice are read from and written to this object directly.
        /// </summary>
        private Fx_Watch FxToEdit;

        /// <summary>
        /// Id of the shown function, -1 until FxToShow runs; LockThisFx passes it to
        /// FunctionConfig.
        /// </summary>
        private int ThisFunctionId = -1;

        /// <summary>
        /// True when Return in a list should edit the selected entry rather than add a new one. It
        /// is set on hover, click or enter from the list's selection, and forced true when Tab
        /// selects the first item.
        /// </summary>
        private bool editKeyToshow;
        /// <summary>
        /// Set while code fills the controls, so TextChanged, CheckedChanged and
        /// SelectedIndexChanged do not treat the fill as a user edit.
        /// </summary>
        private bool UpdateInProgress;

        /// <summary>
        /// All calendar functions found at the last refresh. The combo holds only those with a
        /// SignalName, so combo indexes must be mapped back through the same filter.
        /// </summary>
        private List<Fx_Signal> PossibleCalendars = new List<Fx_Signal>();

        /// <summary>
        /// List currently active, copied from the focused list's Tag; the shared Add, Edit and
        /// Remove handlers dispatch on it.
        /// </summary>
        private State Action;

        private string s_Hour = "";
        private string s_Minute = "";
        private string s_On = "";
        private string s_Off = "";
        private string s_InCalendar = "";
        private string s_Normal = "";
        private string s_NoCalendars = "";
        private string s_Remove = "";
        private string s_ListFull = "";

        /// <summary>
        /// Slots 0 to 6 hold the day abbreviations DayList prints for bits 1 to 64, Monday first.
        /// Slots 7 and 8 hold the All and None texts; the whole array goes to RtEntryBox.
        /// </summary>
        private string[] rte_days = new string[10];
        private string s_Realtime = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_MainStatus = "";
        private string s_Calendar = "";

        /// <summary>
        /// Texts handed to RtEntryBox: slot 0 is the dialog title, slots 1 to 4 are hour, minute,
        /// ok and cancel. Only these five slots are filled here.
        /// </summary>
        private string[] Captions = new string[15];

        #endregion

        #region Methods

        /// <summary>
        /// Raised by the help button with the help topic name; nothing is raised when no handler is
        /// attached.
        /// </summary>
        public delegate void HelpReguest(String HelpWhat);
        public event HelpReguest helprequired;


        /// <summary>
        /// Public entry point used to show a function; it only forwards to the location-based
        /// refresh.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormData(mplc);
        }

        public UC_Watch()
        {
            // Must run first, because the Tag assignments and ReadCaptions below write to controls
            // that InitializeComponent creates.
            InitializeComponent();

            Action = State.UnSelected;
            // The Tags let common_Click_Enter_Hover turn any of the four lists into its State by
            // casting Tag, so each list needs one before it can take focus.
            list_Normal_On.Tag = State.Normal_On;
            list_Normal_Off.Tag = State.Normal_Off;
            list_Calendar_On.Tag = State.Calendar_On;
            list_Calendar_Off.Tag = State.Calendar_Off;
            ReadCaptions();
            // ReadCaptions runs again whenever the user picks a new language, so captions follow
            // without rebuilding the control.
            myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);
        }

        private void HandleChangedLanguage(object sender, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        /// <summary>
        /// Loads the function at the given location and shows it. The group title gets the location
        /// appended, the function data is fetched by id and type, and the parameterless overload
        /// fills the controls.
        /// </summary>
        private void UpdateFormData(ModuleLocation mplc)
        {
            UpdateInProgress = true;

            ThisFunctionId = mplc.FunctionId;

            // Kept so a function that has no stored name yet still shows the name the location
            // carries.
            String SaveFunctionName = mplc.FunctionName;

            G_Realtime.Text = s_Realtime + Sep +
                              mplc.Building + " " + mplc.Floor + " " + mplc.Room;

            Fx = myFunctions.GetFunctionData(ThisFunctionId, mplc.Function);

            // Both an empty and a null name count as missing; in either case the location name is
            // written into the function data itself.
            if (Fx.FunctionName == "" || Fx.FunctionName == null)
            {
                Fx.FunctionName = SaveFunctionName;
            }

            // The direct cast expects the function object to be an Fx_Watch; any other type makes
            // the cast throw.
            FxToEdit = (Fx_Watch)Fx.FunctionObject;

            UpdateFormData();

            UpdateInProgress = false;
        }

        /// <summary>
        /// Rebuilds every control from FxToEdit after clearing it, so repeated calls do not
        /// duplicate entries. It does nothing while FxToEdit is null.
        /// </summary>
        private void UpdateFormData()
        {
            if (FxToEdit != null)
            {
                UpdateInProgress = true;
                // Clear all stuff
                cbo_RtCalendar.Items.Clear();
                
                list_Normal_On.Items.Clear();
                list_Normal_Off.Items.Clear();
                list_Calendar_On.Items.Clear();
                list_Calendar_Off.Items.Clear();

                Txt_Name.Text = Fx.FunctionName;
                // Assigning Checked can fire chk_Calendar_CheckedChanged; UpdateInProgress, set
                // just above, makes that handler ignore it.
                chk_EnableCalendar.Checked = FxToEdit.EnableCalendar;

                cbo_RtCalendar.Enabled = FxToEdit.EnableCalendar;
                group_Holiday.Visible = FxToEdit.EnableCalendar;
                group_Holiday.Enabled = FxToEdit.EnableCalendar;

                // Becomes the 1-based position of the stored calendar in the combo, or stays -1
                // when none matches.
                int CalendarId = -1;
                PossibleCalendars = myFunctions.GetFunctionsByType(FunctionTypes.Fx_Calendar);

                // Make the possible calendars combobox
                if (PossibleCalendars != null && PossibleCalendars.Count > 0)
                {
                    foreach (Fx_Signal PossibleCalendar in PossibleCalendars)
                    {
                        if (PossibleCalendar.SignalName != null)
                        {
                            cbo_RtCalendar.Items.Add(PossibleCalendar.SignalName);

                            if (PossibleCalendar.Fx_ID == FxToEdit.Calendar.Fx_ID)
                            {
                                // Items.Count right after Add is the 1-based position of the item
                                // just added. For example, when the third named calendar matches,
                                // CalendarId is 3 and the index selected below is 2.
                                CalendarId = cbo_RtCalendar.Items.Count;
                            }
                        }
                    }
                    // When no calendar matches, no item is selected and the combo stays empty.
                    if (CalendarId >= 0)
                    {
                        cbo_RtCalendar.SelectedIndex = CalendarId - 1;
                    }

                    // With at least one calendar, the holiday group is enabled even when the
                    // checkbox is off, but it stays hidden because Visible was set from
                    // EnableCalendar above.
                    group_Holiday.Enabled = true;
                    cbo_RtCalendar.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    // Simple style lets the combo show the free text below, which a DropDownList
                    // combo cannot show unless it is an item.
                    cbo_RtCalendar.DropDownStyle = ComboBoxStyle.Simple;
                    cbo_RtCalendar.Text = s_NoCalendars;
                    group_Holiday.Enabled = false;
                }

                // The four blocks add one formatted line per stored time in stored order. This
                // keeps list box indexes equal to model list indexes, which Edit and Remove rely
                // on.
                if (FxToEdit.Normal_On.Count > 0)
                {
                    foreach (OnOfTime mOnOf in FxToEdit.Normal_On)
                    {
                        list_Normal_On.Items.Add(DayList(mOnOf));
                    }
                }

                if (FxToEdit.Normal_Off.Count > 0)
                {
                    foreach (OnOfTime mOnOf in FxToEdit.Normal_Off)
                    {
                        list_Normal_Off.Items.Add(DayList(mOnOf));
                    }
                }

                if (FxToEdit.Calendar_On.Count > 0)
                {
                    foreach (OnOfTime mOnOf in FxToEdit.Calendar_On)
                    {
                        list_Calendar_On.Items.Add(DayList(mOnOf));
                    }
                }

                if (FxToEdit.Calendar_Off.Count > 0)
                {
                    foreach (OnOfTime mOnOf in FxToEdit.Calendar_Off)
                    {
                        list_Calendar_Off.Items.Add(DayList(mOnOf));
                    }
                }
                UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Passes the hold flag for this function to FunctionConfig. It is set true after a
        /// calendar is chosen and false when calendar use is switched off.
        /// </summary>
        private void LockThisFx(bool LockOrNot)
        {
            bool L = LockOrNot;
            myFunctions.SetFxHoldData(ThisFunctionId, L);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
            {
                helprequired(cThisFormName);
            }
        }

        /// <summary>
        /// Return moves focus along a fixed chain: name box, calendar checkbox, then the calendar
        /// combo or the first list.
        /// </summary>
        private void Txt_RtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                chk_EnableCalendar.Select();
            }
        }

        /// <summary>
        /// The combo is skipped when calendar use is off, because it is disabled then.
        /// </summary>
        private void chk_RtUseCalendar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (chk_EnableCalendar.Checked)
                {
                    cbo_RtCalendar.Select();
                }
                else
                {
                    list_Normal_On.Select();
                }
            }
        }

        private void cbo_RtCalendar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                list_Normal_On.Select();
            }
        }

        /// <summary>
        /// Return in any of the four lists either edits or adds. editKeyToshow decides which, from
        /// whether an entry was selected when the list became active.
        /// </summary>
        private void lst_RtOn_KeyDown(object sender, KeyEventArgs e)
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

        private void lst_RtOff_KeyDown(object sender, KeyEventArgs e)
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

        private void lst_RtOnHoliday_KeyDown(object sender, KeyEventArgs e)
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

        private void lst_RtOffHoliday_KeyDown(object sender, KeyEventArgs e)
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
        /// Wired to both Enter and MouseHover, so hovering over the name box also moves focus into
        /// it and highlights it.
        /// </summary>
        private void Txt_RtName_Enter(object sender, EventArgs e)
        {
            Txt_Name.BackColor = Color.LightBlue;
            Txt_Name.Focus();
        }

        private void Txt_RtName_Leave(object sender, EventArgs e)
        {
            Txt_Name.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Wired to Click, Enter and MouseHover of the combo; each of them highlights it and takes
        /// focus.
        /// </summary>
        private void cbo_RtCalendar_Click(object sender, EventArgs e)
        {
            cbo_RtCalendar.BackColor = Color.LightBlue;
            cbo_RtCalendar.Focus();
        }

        private void cbo_RtCalendar_Leave(object sender, EventArgs e)
        {
            cbo_RtCalendar.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Shared by Click, Enter, MouseHover and DragEnter of all four lists. It marks the list
        /// active by storing its Tag state in Action, and shows Edit and Remove only when an entry
        /// is selected.
        /// </summary>
        private void common_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox model = ((ListBox)sender);
            model.BackColor = Color.PowderBlue;
            model.Focus();
            Action = (State)model.Tag;
            editKeyToshow = m_Edit.Visible = model.SelectedIndex >= 0;
            m_Remove.Visible = model.SelectedIndex >= 0;
        }

        /// <summary>
        /// Leaving a list clears its selection and resets Action, so a later menu command does not
        /// act on a list that is no longer active.
        /// </summary>
        private void common_Leave(object sender, EventArgs e)
        {
            ListBox model = ((ListBox)sender);
            model.BackColor = SystemColors.Window;
            Action = State.UnSelected;
            model.SelectedIndex = -1;
        }

        /// <summary>
        /// Writes every typed change into the function data and announces it, so other views
        /// showing the name can refresh. Fills from code are skipped.
        /// </summary>
        private void Txt_Name_Changed(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                Fx.FunctionName = Txt_Name.Text;
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // nej nej nej - No html nono's
            if (e.KeyChar == '<' || e.KeyChar == '>')
            {
                // Marking the key handled drops the character before it reaches the text box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Moves the "used" mark from the old calendar signal to the newly chosen one. The old one
        /// is released first, then the new calendar is assigned and marked, a name-changed event is
        /// raised, and the function is locked. Selections made while filling the form or index -1
        /// are ignored.
        /// </summary>
        private void cbo_RtCalendar_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress && cbo_RtCalendar.SelectedIndex >= 0)
            {
                if (FxToEdit.Calendar != null)
                {
                    FxToEdit.Calendar.SetSignalUsed(FxToEdit.Calendar, false, Fx.FunctionId);
                }

                int j = cbo_RtCalendar.SelectedIndex;
                // The combo holds only the calendars that have a signal name, so the index is
                // taken among those calendars.
                FxToEdit.Calendar = PossibleCalendars.FindAll(delegate(Fx_Signal c) { return c.SignalName != null; })[j];
                // Marks the new calendar signal as used by this function's id.
                FxToEdit.Calendar.SetSignalUsed(FxToEdit.Calendar, true, Fx.FunctionId);
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);

                LockThisFx(true);
            }
        }

        /// <summary>
        /// On a user toggle it announces a data change. When calendar use is switched off, it
        /// releases the current calendar, replaces it with an empty Fx_Signal, clears the combo and
        /// unlocks the function. Finally the holiday group and combo follow the checkbox, and the
        /// flag is stored.
        /// </summary>
        private void chk_Calendar_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);

                if (!chk_EnableCalendar.Checked)
                {
                    FxToEdit.Calendar.SetSignalUsed(FxToEdit.Calendar, false, Fx.FunctionId);

                    FxToEdit.Calendar = new Fx_Signal();
                    // Setting -1 here fires SelectedIndexChanged, but that handler ignores
                    // negative indexes, so the empty signal assigned above is kept.
                    cbo_RtCalendar.SelectedIndex = -1;

                    LockThisFx(false);
                }

                group_Holiday.Enabled = chk_EnableCalendar.Checked;
                group_Holiday.Visible = chk_EnableCalendar.Checked;
                cbo_RtCalendar.Enabled = chk_EnableCalendar.Checked;

                FxToEdit.EnableCalendar = chk_EnableCalendar.Checked;
            }
        }

        /// <summary>
        /// Called from the menu's Add item and from a double-click on any of the four lists.
        /// </summary>
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Opens the time entry dialog for a new entry in the active list and appends the result to
        /// both the model list and the list box. When no list is active nothing happens.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            Captions[1] = s_Hour;
            Captions[2] = s_Minute;
            Captions[3] = s_Ok;
            Captions[4] = s_Cancel;

            bool tooManyItems = false;

            switch (this.Action)
            {
                case State.Normal_On:
                    Captions[0] = s_Normal + Sep + s_On;
                    // Count > 7 caps each list at eight entries: with eight stored, a ninth Add
                    // skips the dialog and shows the list-full message instead.
                    tooManyItems = (FxToEdit.Normal_On.Count > 7);

                    if (!tooManyItems)
                    {
                        OnOfTime ootTime = new OnOfTime();
                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        // The dialog's svar holds the result; only a non-null result is stored, so
                        // a null result leaves both lists unchanged.
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            // The model list and list box are appended together, keeping their
                            // indexes aligned for later Edit and Remove.
                            FxToEdit.Normal_On.Add(ootTime);
                            list_Normal_On.Items.Add(DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Normal_Off:
                    Captions[0] = s_Normal + Sep + s_Off;
                    tooManyItems = (FxToEdit.Normal_Off.Count > 7);

                    if (!tooManyItems)
                    {
                        OnOfTime ootTime = new OnOfTime();
                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            FxToEdit.Normal_Off.Add(ootTime);
                            list_Normal_Off.Items.Add(DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Calendar_On:
                    Captions[0] = s_InCalendar + Sep + s_On;
                    tooManyItems = (FxToEdit.Calendar_On.Count > 7);

                    if (!tooManyItems)
                    {
                        OnOfTime ootTime = new OnOfTime();
                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            FxToEdit.Calendar_On.Add(ootTime);
                            list_Calendar_On.Items.Add(DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Calendar_Off:
                    Captions[0] = s_InCalendar + Sep + s_Off;
                    tooManyItems = (FxToEdit.Calendar_Off.Count > 7);

                    if (!tooManyItems)
                    {
                        OnOfTime ootTime = new OnOfTime();
                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            FxToEdit.Calendar_Off.Add(ootTime);
                            list_Calendar_Off.Items.Add(DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
            }

            // The message uses Captions[0], which the chosen case has just set to the group and
            // on/off title of the full list.
            if (tooManyItems)
            {
                MessageBox.Show(s_ListFull, Captions[0]);
            }
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Opens the entry dialog on the selected entry of the active list. When the dialog returns
        /// a value, the shown line at the same index is rebuilt from that value. Nothing happens
        /// without a selection or an active list.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            // Empties the two shared lists on StartForm before the dialog opens.
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();

            Captions[1] = s_Hour;
            Captions[2] = s_Minute;
            Captions[3] = s_Ok;
            Captions[4] = s_Cancel;

            switch (this.Action)
            {
                case State.Normal_On:
                    Captions[0] = s_Normal + Sep + s_On;
                    if (list_Normal_On.SelectedIndex >= 0)
                    {
                        int i = list_Normal_On.SelectedIndex;
                        // The list box index is used directly on the model list, which relies on
                        // both having been filled and changed in the same order.
                        OnOfTime ootTime = FxToEdit.Normal_On[i];

                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            // Removing and inserting at the same index replaces the shown text
                            // while keeping the entry's position.
                            list_Normal_On.Items.RemoveAt(i);
                            list_Normal_On.Items.Insert(i, DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Normal_Off:
                    Captions[0] = s_Normal + Sep + s_Off;
                    if (list_Normal_Off.SelectedIndex >= 0)
                    {
                        int i = list_Normal_Off.SelectedIndex;
                        OnOfTime ootTime = FxToEdit.Normal_Off[i];

                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            list_Normal_Off.Items.RemoveAt(i);
                            list_Normal_Off.Items.Insert(i, DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Calendar_On:
                    Captions[0] = s_InCalendar + Sep + s_On;
                    if (list_Calendar_On.SelectedIndex >= 0)
                    {
                        int i = list_Calendar_On.SelectedIndex;
                        OnOfTime ootTime = FxToEdit.Calendar_On[i];

                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            list_Calendar_On.Items.RemoveAt(i);
                            list_Calendar_On.Items.Insert(i, DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
                case State.Calendar_Off:
                    Captions[0] = s_InCalendar + Sep + s_Off;
                    if (list_Calendar_Off.SelectedIndex >= 0)
                    {
                        int i = list_Calendar_Off.SelectedIndex;
                        OnOfTime ootTime = FxToEdit.Calendar_Off[i];

                        RtEntryBox newItem = new RtEntryBox(ootTime, Captions, rte_days);
                        newItem.ShowDialog();
                        ootTime = newItem.svar;

                        if (ootTime != null)
                        {
                            list_Calendar_Off.Items.RemoveAt(i);
                            list_Calendar_Off.Items.Insert(i, DayList(ootTime));
                            myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation before removing the selected entry of the active list. The
        /// question shows the group and on/off title, a line break, and the entry's text.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            string sig = "";
            switch (this.Action)
            {
                case State.Normal_On:
                    sig = s_Normal + Sep + s_On + CrLf + list_Normal_On.Text;
                    // The selection test comes first, so without a selection RemoveSignal is never
                    // called and no question is shown.
                    if ((list_Normal_On.SelectedIndex >= 0) && utils.RemoveSignal(sig, s_Remove))
                    {
                        int i = list_Normal_On.SelectedIndex;
                        // Removes at the same index from the model list and the list box, keeping
                        // them aligned.
                        FxToEdit.Normal_On.RemoveAt(i);
                        list_Normal_On.Items.RemoveAt(i);
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                    break;
                case State.Normal_Off:
                    sig = s_Normal + Sep + s_Off + CrLf + list_Normal_Off.Text;

                    if ((list_Normal_Off.SelectedIndex >= 0) && utils.RemoveSignal(sig, s_Remove))
                    {
                        int i = list_Normal_Off.SelectedIndex;
                        FxToEdit.Normal_Off.RemoveAt(i);
                        list_Normal_Off.Items.RemoveAt(i);
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                    break;
                case State.Calendar_On:
                    sig = s_InCalendar + Sep + s_On + CrLf + list_Calendar_On.Text;
                    if ((list_Calendar_On.SelectedIndex >= 0) && utils.RemoveSignal(sig, s_Remove))
                    {
                        int i = list_Calendar_On.SelectedIndex;
                        FxToEdit.Calendar_On.RemoveAt(i);
                        list_Calendar_On.Items.RemoveAt(i);
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                    break;
                case State.Calendar_Off:
                    sig = s_InCalendar + Sep + s_Off + CrLf + list_Calendar_Off.Text;

                    if ((list_Calendar_Off.SelectedIndex >= 0) && utils.RemoveSignal(sig, s_Remove))
                    {
                        int i = list_Calendar_Off.SelectedIndex;
                        FxToEdit.Calendar_Off.RemoveAt(i);
                        list_Calendar_Off.Items.RemoveAt(i);
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                    break;
            }
        }

        /// <summary>
        /// Formats a time as "HH:MM" followed by seven day slots, Monday to Sunday. Each bit of
        /// DayOfWeek that is set prints that day's text, and each clear bit prints "-". For
        /// example, 9:05 with DayOfWeek 5 (bits 1 and 4) gives "09:05 M - W - - - - " with the
        /// default texts. A null input returns null.
        /// </summary>
        private string DayList(OnOfTime Sw)
        {
            if (Sw != null)
            {
                int h = Sw.Hour;
                int m = Sw.Minute;
                int d = Sw.DayOfWeek;
                // The "00" format pads single digits, so 9 hours and 5 minutes print as "09:05".
                String DaySignal = h.ToString("00") + ":" + m.ToString("00") + " ";

                if (((d & 1) == 1))
                    DaySignal = DaySignal + rte_days[0] + " ";
                else
                    DaySignal += "- ";
                if (((d & 2) == 2))
                    DaySignal = DaySignal + rte_days[1] + " ";
                else
                    DaySignal += "- ";
                if (((d & 4) == 4))
                    DaySignal = DaySignal + rte_days[2] + " ";
                else
                    DaySignal += "- ";
                if (((d & 8) == 8))
                    DaySignal = DaySignal + rte_days[3] + " ";
                else
                    DaySignal += "- ";
                if (((d & 16) == 16))
                    DaySignal = DaySignal + rte_days[4] + " ";
                else
                    DaySignal += "- ";
                if (((d & 32) == 32))
                    DaySignal = DaySignal + rte_days[5] + " ";
                else
                    DaySignal += "- ";
                if (((d & 64) == 64))
                    DaySignal = DaySignal + rte_days[6] + " ";
                else
                    DaySignal += "- ";

                return DaySignal;
            }

            return null;
        }

        /// <summary>
        /// True when the list already holds an entry with the same day mask, hour and minute.
        /// Entries whose masks differ count as different even if they share days; a null or empty
        /// list gives false.
        /// </summary>
        private bool TimeAlreadyExist(OnOfTime TestTime, List<OnOfTime> ListToCheck)
        {
            if (ListToCheck != null && ListToCheck.Count > 0)
            {
                foreach (OnOfTime thisOne in ListToCheck)
                {
                    if ((thisOne.DayOfWeek == TestTime.DayOfWeek) &&
                        (thisOne.Hour == TestTime.Hour) &&
                        (thisOne.Minute == TestTime.Minute))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds HTML rows describing a watch function through utils.GetHtmlSignal and
        /// GetHtmlData. Captions come from the current control texts, so they follow the chosen
        /// language. For any other function type it returns an empty string.
        /// </summary>
        public string GetHtmlConfig(FunctionData ObjData)
        {
            string html = "";
            bool first_element = true;
            bool dummy = false;


            if (ObjData.FunctionObject is ConfigLoader.Fx_Watch)
            {
                Fx_Watch eu = (Fx_Watch)ObjData.FunctionObject;
                if (eu.EnableCalendar)
                {
                    // The calendar row is written only when calendar use is enabled. The flag
                    // passed by reference is not read afterwards.
                    html += utils.GetHtmlSignal(eu.Calendar, s_Realtime, chk_EnableCalendar.Text,
                                          ref dummy);
                }
                if (eu.Normal_On.Count > 0)
                {
                    first_element = true;
                    foreach (OnOfTime rtTime in eu.Normal_On)
                    {
                        // Only the first row of each group carries the group and label captions;
                        // the following rows pass empty captions so the headings appear once per
                        // group.
                        if (first_element)
                        {
                            html += utils.GetHtmlData(DayList(rtTime), Group_normal.Text, L_RtOn.Text);
                            first_element = false;
                        }
                        else
                        {
                            html += utils.GetHtmlData(DayList(rtTime), "", "");
                        }
                    }
                }

                if (eu.Normal_Off.Count > 0)
                {
                    first_element = true;
                    foreach (OnOfTime rtTime in eu.Normal_Off)
                    {
                        if (first_element)
                        {
                            html += utils.GetHtmlData(DayList(rtTime), Group_normal.Text, L_RtOff.Text);
                            first_element = false;
                        }
                        else
                        {
                            html += utils.GetHtmlData(DayList(rtTime), "", "");
                        }
                    }
                }

                // In-calendar times are left out entirely when calendar use is disabled, even if
                // entries are stored.
                if (eu.EnableCalendar)
                {
                    if (eu.Calendar_On.Count > 0)
                    {
                        first_element = true;
                        foreach (OnOfTime rtTime in eu.Calendar_On)
                        {
                            if (first_element)
                            {
                                html += utils.GetHtmlData(DayList(rtTime), group_Holiday.Text, L_RtOnHoliday.Text);
                                first_element = false;
                            }
                            else
                            {
                                html += utils.GetHtmlData(DayList(rtTime), "", "");
                            }
                        }
                    }

                    if (eu.Calendar_Off.Count > 0)
                    {
                        first_element = true;
                        foreach (OnOfTime rtTime in eu.Calendar_Off)
                        {
                            if (first_element)
                            {
                                html += utils.GetHtmlData(DayList(rtTime), group_Holiday.Text, L_RtOffHoliday.Text);
                                first_element = false;
                            }
                            else
                            {
                                html += utils.GetHtmlData(DayList(rtTime), "", "");
                            }
                        }
                    }
                }
            }

            return html;
        }

        /// <summary>
        /// Lists the readable and writable sub-signals of a watch function as HTML rows. Each row
        /// carries an address "fxNo,group,index", where group 0 to 3 is normal on, normal off,
        /// calendar on and calendar off. For example, with fxNo 12 and two normal-off times, the
        /// rows are addressed "12,1,0" and "12,1,1". The cast expects an Fx_Watch function object.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, Int32 fxNo)
        {
            string html = "";
            string StateDigital = LanguageHolder.GetText("s_Digital", "Digital");
            string StateTimeOfDay = LanguageHolder.GetText("s_TimeOfDay", "Time of Day");
            string Read = LanguageHolder.GetText("s_Read", "Read");
            string Write = LanguageHolder.GetText("s_Write", "Write");
            string fxNoStr = fxNo.ToString();

            Fx_Watch eu = (Fx_Watch)ObjData.FunctionObject;

            // The digital status output row comes first, followed by all read rows, then all write
            // rows.
            html += utils.GetHtmlData("", Read + " " + s_MainStatus, StateDigital, fxNoStr + ",0,0");

            // j counts entries inside one group and is reset to 0 before each group, so every
            // group's indexes start at zero.
            int j = 0;
            if (eu.Normal_On.Count > 0)
            {
                foreach (OnOfTime rtTime in eu.Normal_On)
                {
                    html += utils.GetHtmlData("", Read + " " + s_Normal + " " + s_On, StateTimeOfDay, fxNoStr + ",0," + j.ToString());
                    j++;
                }
            }

            if (eu.Normal_Off.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Normal_Off)
                {
                    html += utils.GetHtmlData("", Read + " " + s_Normal + " " + s_Off, StateTimeOfDay, fxNoStr + ",1," + j.ToString());
                    j++;
                }
            }

            if (eu.Calendar_On.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Calendar_On)
                {
                    html += utils.GetHtmlData("", Read + " " + s_Calendar + " " + s_On, StateTimeOfDay, fxNoStr + ",2," + j.ToString());
                    j++;
                }
            }

            if (eu.Calendar_Off.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Calendar_Off)
                {
                    html += utils.GetHtmlData("", Read + " " + s_Calendar + " " + s_Off, StateTimeOfDay, fxNoStr + ",3," + j.ToString());
                    j++;
                }
            }

            // The write rows repeat the same groups and addresses as the read rows; only the
            // caption prefix differs.
            j = 0;
            if (eu.Normal_On.Count > 0)
            {
                foreach (OnOfTime rtTime in eu.Normal_On)
                {
                    html += utils.GetHtmlData("", Write + " " + s_Normal + " " + s_On, StateTimeOfDay, fxNoStr + ",0," + j.ToString());
                    j++;
                }
            }

            if (eu.Normal_Off.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Normal_Off)
                {
                    html += utils.GetHtmlData("", Write + " " + s_Normal + " " + s_Off, StateTimeOfDay, fxNoStr + ",1," + j.ToString());
                    j++;
                }
            }

            if (eu.Calendar_On.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Calendar_On)
                {
                    html += utils.GetHtmlData("", Write + " " + s_Calendar + " " + s_On, StateTimeOfDay, fxNoStr + ",2," + j.ToString());
                    j++;
                }
            }

            if (eu.Calendar_Off.Count > 0)
            {
                j = 0;
                foreach (OnOfTime rtTime in eu.Calendar_Off)
                {
                    html += utils.GetHtmlData("", Write + " " + s_Calendar + " " + s_Off, StateTimeOfDay, fxNoStr + ",3," + j.ToString());
                    j++;
                }
            }

            return html;
        }


        #region initialize Components
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox G_Realtime;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.CheckBox chk_EnableCalendar;
        private System.Windows.Forms.ComboBox cbo_RtCalendar;
        private System.Windows.Forms.GroupBox Group_normal;
        private System.Windows.Forms.ListBox list_Normal_Off;
        private System.Windows.Forms.ListBox list_Normal_On;
        private System.Windows.Forms.Label L_RtOff;
        private System.Windows.Forms.Label L_RtOn;
        private System.Windows.Forms.Button button_RtHelp;
        /// <summary>
        /// One context menu serves all four lists; its handlers tell the lists apart through
        /// Action.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Rt;
        private System.Windows.Forms.ToolStripMenuItem m_Add;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.Label L_RtOnHoliday;
        /// <summary>
        /// Starts hidden; UpdateFormData and the calendar checkbox show it only when calendar use
        /// is enabled.
        /// </summary>
        private System.Windows.Forms.GroupBox group_Holiday;
        private System.Windows.Forms.ListBox list_Calendar_Off;
        private System.Windows.Forms.ListBox list_Calendar_On;
        private System.Windows.Forms.Label L_RtOffHoliday;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Label L_Info;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Watch));
            this.G_Realtime = new System.Windows.Forms.GroupBox();
            this.L_Info = new System.Windows.Forms.Label();
            this.cbo_RtCalendar = new System.Windows.Forms.ComboBox();
            this.chk_EnableCalendar = new System.Windows.Forms.CheckBox();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.Group_normal = new System.Windows.Forms.GroupBox();
            this.list_Normal_Off = new System.Windows.Forms.ListBox();
            this.contextMenuStrip_Rt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.list_Normal_On = new System.Windows.Forms.ListBox();
            this.L_RtOff = new System.Windows.Forms.Label();
            this.L_RtOn = new System.Windows.Forms.Label();
            this.button_RtHelp = new System.Windows.Forms.Button();
            this.L_RtOnHoliday = new System.Windows.Forms.Label();
            this.group_Holiday = new System.Windows.Forms.GroupBox();
            this.list_Calendar_Off = new System.Windows.Forms.ListBox();
            this.list_Calendar_On = new System.Windows.Forms.ListBox();
            this.L_RtOffHoliday = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_Realtime.SuspendLayout();
            this.Group_normal.SuspendLayout();
            this.contextMenuStrip_Rt.SuspendLayout();
            this.group_Holiday.SuspendLayout();
            this.SuspendLayout();
            // 
            // G_Realtime
            // 
            this.G_Realtime.Controls.Add(this.L_Info);
            this.G_Realtime.Controls.Add(this.cbo_RtCalendar);
            this.G_Realtime.Controls.Add(this.chk_EnableCalendar);
            this.G_Realtime.Controls.Add(this.L_FunctionName);
            this.G_Realtime.Controls.Add(this.Txt_Name);
            this.G_Realtime.Location = new System.Drawing.Point(3, 3);
            this.G_Realtime.Name = "G_Realtime";
            this.G_Realtime.Size = new System.Drawing.Size(394, 112);
            this.G_Realtime.TabIndex = 0;
            this.G_Realtime.TabStop = false;
            this.G_Realtime.Text = "Ur funktion";
            // 
            // L_Info
            // 
            this.L_Info.Location = new System.Drawing.Point(10, 20);
            this.L_Info.Name = "L_Info";
            this.L_Info.Size = new System.Drawing.Size(181, 82);
            this.L_Info.TabIndex = 4;
            this.L_Info.Text = "Automatisk Ur kontrol";
            // 
            // cbo_RtCalendar
            // 
            this.cbo_RtCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_RtCalendar.FormattingEnabled = true;
            this.cbo_RtCalendar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.cbo_RtCalendar.Location = new System.Drawing.Point(209, 81);
            this.cbo_RtCalendar.Name = "cbo_RtCalendar";
            this.cbo_RtCalendar.Size = new System.Drawing.Size(178, 21);
            this.cbo_RtCalendar.TabIndex = 2;
            this.cbo_RtCalendar.SelectedIndexChanged += new System.EventHandler(this.cbo_RtCalendar_SelectedIndexChanged);
            this.cbo_RtCalendar.Click += new System.EventHandler(this.cbo_RtCalendar_Click);
            this.cbo_RtCalendar.Enter += new System.EventHandler(this.cbo_RtCalendar_Click);
            this.cbo_RtCalendar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_RtCalendar_KeyDown);
            this.cbo_RtCalendar.Leave += new System.EventHandler(this.cbo_RtCalendar_Leave);
            this.cbo_RtCalendar.MouseHover += new System.EventHandler(this.cbo_RtCalendar_Click);
            // 
            // chk_EnableCalendar
            // 
            this.chk_EnableCalendar.AutoSize = true;
            this.chk_EnableCalendar.Location = new System.Drawing.Point(209, 58);
            this.chk_EnableCalendar.Name = "chk_EnableCalendar";
            this.chk_EnableCalendar.Size = new System.Drawing.Size(109, 17);
            this.chk_EnableCalendar.TabIndex = 1;
            this.chk_EnableCalendar.Text = "Styret af kalender";
            this.chk_EnableCalendar.UseVisualStyleBackColor = true;
            this.chk_EnableCalendar.CheckedChanged += new System.EventHandler(this.chk_Calendar_CheckedChanged);
            this.chk_EnableCalendar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_RtUseCalendar_KeyDown);
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.Size = new System.Drawing.Size(103, 13);
            this.L_FunctionName.TabIndex = 3;
            this.L_FunctionName.Text = "Navn på Tidskontrol";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(209, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(178, 20);
            this.Txt_Name.TabIndex = 0;
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_Changed);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_RtName_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_RtName_Enter);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_RtName_Enter);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_RtName_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            // 
            // Group_normal
            // 
            this.Group_normal.Controls.Add(this.list_Normal_Off);
            this.Group_normal.Controls.Add(this.list_Normal_On);
            this.Group_normal.Controls.Add(this.L_RtOff);
            this.Group_normal.Controls.Add(this.L_RtOn);
            this.Group_normal.Location = new System.Drawing.Point(3, 145);
            this.Group_normal.Name = "Group_normal";
            this.Group_normal.Size = new System.Drawing.Size(394, 172);
            this.Group_normal.TabIndex = 1;
            this.Group_normal.TabStop = false;
            this.Group_normal.Text = "Normal tænd/Sluk";
            // 
            // list_Normal_Off
            // 
            this.list_Normal_Off.ContextMenuStrip = this.contextMenuStrip_Rt;
            this.list_Normal_Off.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Normal_Off.FormattingEnabled = true;
            this.list_Normal_Off.ItemHeight = 11;
            this.list_Normal_Off.Location = new System.Drawing.Point(209, 38);
            this.list_Normal_Off.Name = "list_Normal_Off";
            this.list_Normal_Off.Size = new System.Drawing.Size(179, 114);
            this.list_Normal_Off.TabIndex = 2;
            this.list_Normal_Off.Click += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Normal_Off.DragEnter += new System.Windows.Forms.DragEventHandler(this.common_Click_Enter_Hover);
            this.list_Normal_Off.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Normal_Off.Enter += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Normal_Off.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lst_RtOff_KeyDown);
            this.list_Normal_Off.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_Normal_Off_KeyUp);
            this.list_Normal_Off.Leave += new System.EventHandler(this.common_Leave);
            this.list_Normal_Off.MouseHover += new System.EventHandler(this.common_Click_Enter_Hover);
            // 
            // contextMenuStrip_Rt
            // 
            this.contextMenuStrip_Rt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Add,
            this.m_Edit,
            this.m_Remove});
            this.contextMenuStrip_Rt.Name = "contextMenuStrip1";
            this.contextMenuStrip_Rt.Size = new System.Drawing.Size(147, 70);
            // 
            // m_Add
            // 
            this.m_Add.Image = ((System.Drawing.Image)(resources.GetObject("m_Add.Image")));
            this.m_Add.Name = "m_Add";
            this.m_Add.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_Add.Size = new System.Drawing.Size(146, 22);
            this.m_Add.Text = "Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.Name = "m_Edit";
            this.m_Edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_Edit.Size = new System.Drawing.Size(146, 22);
            this.m_Edit.Text = "Edit";
            this.m_Edit.Click += new System.EventHandler(this.m_Edit_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_Remove.Size = new System.Drawing.Size(146, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // list_Normal_On
            // 
            this.list_Normal_On.BackColor = System.Drawing.SystemColors.Window;
            this.list_Normal_On.ColumnWidth = 25;
            this.list_Normal_On.ContextMenuStrip = this.contextMenuStrip_Rt;
            this.list_Normal_On.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Normal_On.FormattingEnabled = true;
            this.list_Normal_On.ItemHeight = 11;
            this.list_Normal_On.Location = new System.Drawing.Point(12, 38);
            this.list_Normal_On.Name = "list_Normal_On";
            this.list_Normal_On.Size = new System.Drawing.Size(179, 114);
            this.list_Normal_On.TabIndex = 0;
            this.list_Normal_On.Click += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Normal_On.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Normal_On.Enter += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Normal_On.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lst_RtOn_KeyDown);
            this.list_Normal_On.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_Normal_On_KeyUp);
            this.list_Normal_On.Leave += new System.EventHandler(this.common_Leave);
            this.list_Normal_On.MouseHover += new System.EventHandler(this.common_Click_Enter_Hover);
            // 
            // L_RtOff
            // 
            this.L_RtOff.AutoSize = true;
            this.L_RtOff.Location = new System.Drawing.Point(209, 22);
            this.L_RtOff.Name = "L_RtOff";
            this.L_RtOff.Size = new System.Drawing.Size(28, 13);
            this.L_RtOff.TabIndex = 3;
            this.L_RtOff.Text = "Sluk";
            // 
            // L_RtOn
            // 
            this.L_RtOn.AutoSize = true;
            this.L_RtOn.Location = new System.Drawing.Point(12, 22);
            this.L_RtOn.Name = "L_RtOn";
            this.L_RtOn.Size = new System.Drawing.Size(36, 13);
            this.L_RtOn.TabIndex = 2;
            this.L_RtOn.Text = "Tænd";
            // 
            // button_RtHelp
            // 
            this.button_RtHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_RtHelp.Location = new System.Drawing.Point(372, 120);
            this.button_RtHelp.Name = "button_RtHelp";
            this.button_RtHelp.Size = new System.Drawing.Size(24, 24);
            this.button_RtHelp.TabIndex = 31;
            this.button_RtHelp.Text = "?";
            this.button_RtHelp.UseVisualStyleBackColor = true;
            this.button_RtHelp.Click += new System.EventHandler(this.button_help_Click);
            // 
            // L_RtOnHoliday
            // 
            this.L_RtOnHoliday.AutoSize = true;
            this.L_RtOnHoliday.Location = new System.Drawing.Point(12, 22);
            this.L_RtOnHoliday.Name = "L_RtOnHoliday";
            this.L_RtOnHoliday.Size = new System.Drawing.Size(36, 13);
            this.L_RtOnHoliday.TabIndex = 2;
            this.L_RtOnHoliday.Text = "Tænd";
            // 
            // group_Holiday
            // 
            this.group_Holiday.Controls.Add(this.list_Calendar_Off);
            this.group_Holiday.Controls.Add(this.list_Calendar_On);
            this.group_Holiday.Controls.Add(this.L_RtOffHoliday);
            this.group_Holiday.Controls.Add(this.L_RtOnHoliday);
            this.group_Holiday.Location = new System.Drawing.Point(3, 360);
            this.group_Holiday.Name = "group_Holiday";
            this.group_Holiday.Size = new System.Drawing.Size(394, 172);
            this.group_Holiday.TabIndex = 2;
            this.group_Holiday.TabStop = false;
            this.group_Holiday.Text = "I ferie periode";
            this.group_Holiday.Visible = false;
            // 
            // list_Calendar_Off
            // 
            this.list_Calendar_Off.ContextMenuStrip = this.contextMenuStrip_Rt;
            this.list_Calendar_Off.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Calendar_Off.FormattingEnabled = true;
            this.list_Calendar_Off.ItemHeight = 11;
            this.list_Calendar_Off.Location = new System.Drawing.Point(209, 38);
            this.list_Calendar_Off.Name = "list_Calendar_Off";
            this.list_Calendar_Off.Size = new System.Drawing.Size(179, 114);
            this.list_Calendar_Off.TabIndex = 1;
            this.list_Calendar_Off.Click += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Calendar_Off.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Calendar_Off.Enter += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Calendar_Off.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lst_RtOffHoliday_KeyDown);
            this.list_Calendar_Off.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_Calendar_Off_KeyUp);
            this.list_Calendar_Off.Leave += new System.EventHandler(this.common_Leave);
            this.list_Calendar_Off.MouseHover += new System.EventHandler(this.common_Click_Enter_Hover);
            // 
            // list_Calendar_On
            // 
            this.list_Calendar_On.ColumnWidth = 25;
            this.list_Calendar_On.ContextMenuStrip = this.contextMenuStrip_Rt;
            this.list_Calendar_On.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Calendar_On.FormattingEnabled = true;
            this.list_Calendar_On.ItemHeight = 11;
            this.list_Calendar_On.Location = new System.Drawing.Point(12, 38);
            this.list_Calendar_On.Name = "list_Calendar_On";
            this.list_Calendar_On.Size = new System.Drawing.Size(179, 114);
            this.list_Calendar_On.TabIndex = 0;
            this.list_Calendar_On.Click += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Calendar_On.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Calendar_On.Enter += new System.EventHandler(this.common_Click_Enter_Hover);
            this.list_Calendar_On.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lst_RtOnHoliday_KeyDown);
            this.list_Calendar_On.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_Calendar_On_KeyUp);
            this.list_Calendar_On.Leave += new System.EventHandler(this.common_Leave);
            this.list_Calendar_On.MouseHover += new System.EventHandler(this.common_Click_Enter_Hover);
            // 
            // L_RtOffHoliday
            // 
            this.L_RtOffHoliday.AutoSize = true;
            this.L_RtOffHoliday.Location = new System.Drawing.Point(209, 22);
            this.L_RtOffHoliday.Name = "L_RtOffHoliday";
            this.L_RtOffHoliday.Size = new System.Drawing.Size(28, 13);
            this.L_RtOffHoliday.TabIndex = 4;
            this.L_RtOffHoliday.Text = "Sluk";
            // 
            // UC_Watch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.button_RtHelp);
            this.Controls.Add(this.Group_normal);
            this.Controls.Add(this.group_Holiday);
            this.Controls.Add(this.G_Realtime);
            this.Name = "UC_Watch";
            this.Size = new System.Drawing.Size(400, 600);
            this.G_Realtime.ResumeLayout(false);
            this.G_Realtime.PerformLayout();
            this.Group_normal.ResumeLayout(false);
            this.Group_normal.PerformLayout();
            this.contextMenuStrip_Rt.ResumeLayout(false);
            this.group_Holiday.ResumeLayout(false);
            this.group_Holiday.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



        /// <summary>
        /// Fills every caption and caption field from the language loader, each with an English
        /// fallback text. It runs in the constructor and on each language change.
        /// </summary>
        private void ReadCaptions()
        {


            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName",
                                    "Function Name");

            m_Add.Text = LanguageHolder.GetText("s_AddSetting","Add");
            m_Edit.Text = LanguageHolder.GetText("m_edit","Edit");
            // The chained assignment keeps the menu text and the remove confirmation text the
            // same.
            m_Remove.Text = s_Remove = LanguageHolder.GetText("m_remove","Remove signal");

            s_ListFull = LanguageHolder.GetText("s_ListFull", "No more settings are allowed");

            s_Hour = LanguageHolder.GetText("s_Hour","Hour");
            s_Minute = LanguageHolder.GetText("s_Minute","Minute");

            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");
            Group_normal.Text = s_Normal = LanguageHolder.GetText("Group_normal", "Normal switching");
            s_On = LanguageHolder.GetText("s_On", "On");
            s_Off = LanguageHolder.GetText("s_Off", "Off");
            // This resets the group title to the plain text; UpdateFormData appends the location
            // again the next time a function is shown.
            G_Realtime.Text = s_Realtime = LanguageHolder.GetText("s_Realtime", "Realtime function");
            L_Info.Text = LanguageHolder.GetText("L_InfoWatch", "Real time switching within a week. Right click to modify switch time settings. Up to 8 settings are possible.");
            // The order of slots 0 to 6 must match the bit order in DayList: bit 1 is slot 0 and
            // bit 64 is slot 6.
            rte_days[0] = LanguageHolder.GetText("monday","M");
            rte_days[1] = LanguageHolder.GetText("tuesday","T");
            rte_days[2] = LanguageHolder.GetText("wendsday", "W");
            rte_days[3] = LanguageHolder.GetText("thursday","T");
            rte_days[4] = LanguageHolder.GetText("friday","F");
            rte_days[5] = LanguageHolder.GetText("saturday","S");
            rte_days[6] = LanguageHolder.GetText("sunday","S");
            
            // Slots 7 and 8 are not used by DayList; they reach RtEntryBox through the rte_days
            // array.
            rte_days[7] = LanguageHolder.GetText("s_All", "All");
            rte_days[8] = LanguageHolder.GetText("s_None", "None");

            chk_EnableCalendar.Text = LanguageHolder.GetText("chk_Calendar", "Using Calendar");

            s_NoCalendars = LanguageHolder.GetText("s_NoCalendars", "No Calendars Found");

            group_Holiday.Text = s_InCalendar = LanguageHolder.GetText("s_InCalendar","Switching within calendar");
            // Normal and in-calendar groups share the same on and off label texts.
            L_RtOn.Text = L_RtOnHoliday.Text = LanguageHolder.GetText("s_SwitchOnTimes", "Switch on times");
            L_RtOff.Text = L_RtOffHoliday.Text = LanguageHolder.GetText("s_SwitchOffTimes", "Switch off times");

            s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");
            s_Calendar = LanguageHolder.GetText("s_Calendar", "Calendar");

            toolTip1.SetToolTip(this.button_RtHelp, LanguageHolder.GetText("s_Help","Help"));

        }


        /// <summary>
        /// When Tab brings focus into a non-empty list, its first entry is selected and
        /// editKeyToshow is set, so a following Return edits that entry instead of adding one. The
        /// other three KeyUp handlers do the same for their lists.
        /// </summary>
        private void list_Normal_On_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_Normal_On.Items.Count > 0)
                {
                    list_Normal_On.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void list_Normal_Off_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_Normal_Off.Items.Count > 0)
                {
                    list_Normal_Off.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void list_Calendar_On_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_Calendar_On.Items.Count > 0)
                {
                    list_Calendar_On.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        private void list_Calendar_Off_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_Calendar_Off.Items.Count > 0)
                {
                    list_Calendar_Off.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }

        #endregion

        #endregion
    }
}
