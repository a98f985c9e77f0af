/*
 * Shows one energy meter function and edits it in place. FxToShow loads the function data from
 * FunctionConfig, and UpdateFormData copies the name, the single data channel and the derived
 * logger value names into the controls. Enter, a double-click or the context menu on the channel
 * list run m_Add_ClickMethod, which opens the shared signal picker and writes the pick back into
 * the Fx_Energy; LockThisFx then tells FunctionConfig whether the function now holds
 * configuration. UpdateInProgress stops the name box from writing back while the form fills
 * itself, and ChannelSelected gates add and remove. Events from shared singletons refresh
 * captions, lists and the details button.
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
    /// Editing panel for one energy meter (Fx_Energy). The meter is read through one data
    /// channel; the panel also lists the six values the meter offers to the data logger, as
    /// Fx_Energy.GetEnergyLogSignals names them. Edits go straight into the object held by
    /// FunctionConfig.
    /// </summary>
    public partial class UC_EnergyMeter : UserControl
    {
        /// <summary>
        /// Raised by the help button with cThisFormName as its argument; nothing is raised when no
        /// handler is attached.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        private const string cThisFormName = "Fx_Energy";
        /// <summary>
        /// Prefix FunctionConfig puts before function names in signal lists.
        /// </summary>
        private const string csFunctionPrefix = "(Fx) ";

        /// <summary>
        /// Null until FxToShow has loaded an Fx_Energy; every edit path and UpdateFormData return
        /// early while it is null.
        /// </summary>
        private Fx_Energy FxToEdit;

        /// <summary>
        /// All of these except utils are process-wide instances, so edits made here are seen by
        /// every other panel that reads the same function.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();

        /// <summary>
        /// An empty placeholder until UpdateFormOnEntry replaces it with the entry held by
        /// FunctionConfig; renaming writes FunctionName on that shared entry.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// Stays -1 until a function is loaded and is the key LockThisFx reports under.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// True while code writes into the controls, so Txt_Name_TextChanged does not treat those
        /// writes as a rename by the user.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// Set when the channel list is clicked, entered or hovered and cleared when it is left;
        /// Add and Remove do nothing while it is false.
        /// </summary>
        private bool ChannelSelected;

        private string s_EnergyMeter = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";
        /// <summary>
        /// Suffixes for the log values 0 to 5; 0 is the meter itself and has none.
        /// </summary>
        private string[] s_SubNames = new string[6];

        /// <summary>
        /// Caption set handed to the signal picker; this panel fills only indexes 0, 1, 2, 3, 6 and
        /// 7 and leaves the rest null.
        /// </summary>
        private string[] Cap = new string[15];

        public UC_EnergyMeter()
        {
            // InitializeComponent must run first, because ReadCaptions and the next line touch the
            // controls it creates.
            InitializeComponent();
            // Edit is hidden because its handler does the same as Add on this panel.
            this.m_Edit.Visible = false;

            ReadCaptions();

            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        /// <summary>
        /// The details button follows the broadcast live-data state; a message whose Tag is not a
        /// bool leaves the button as it is.
        /// </summary>
        private void OnCustomMessageDispatched(object sender, global::Common.CustomDispatchedMessage e)
        {
            if (e.Action == global::Common.CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged && e.Tag is bool)
                this.UC_EnergyMeterButtonDetails.Enabled = (bool)e.Tag;
        }

        /// <summary>
        /// Fetches the dispatcher instance on each access instead of caching it in a field.
        /// </summary>
        private global::Common.CustomDispatcher CDispatcher { get { return global::Common.CustomDispatcher.GetInstance(); } }

        /// <summary>
        /// Captions are read before the data is refilled, because the logger value names are built
        /// from the translated suffixes in s_SubNames.
        /// </summary>
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
            UpdateFormData();
        }

        /// <summary>
        /// Only the Signal_Changed reason refreshes the lists; other reasons are ignored.
        /// </summary>
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            if (Info.IrqReason == SignalConfig.EventReason.Signal_Changed)
                UpdateFormData();
        }

        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            this.UpdateInProgress = true;
            this.ThisFunctionId = mplc.FunctionId;
            string s_FxName = mplc.FunctionName;
            // Adds the location to the header; ReadCaptions later writes the header back to the
            // bare caption, so a language change drops the location.
            this.Group_Info.Text = s_EnergyMeter + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
            this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
            // A function without a stored name takes the name from the module location, e.g. the
            // tree entry it was opened from.
            if (string.IsNullOrEmpty(this.Fx.FunctionName))
                this.Fx.FunctionName = s_FxName;
            // The as cast gives null for any other function type, which leaves the form unfilled
            // and disables editing through the null checks.
            this.FxToEdit = this.Fx.FunctionObject as Fx_Energy;
            UpdateFormData();
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Refills both lists from FxToEdit; the logger list is cleared and rebuilt, so it always
        /// matches the current name and channel.
        /// </summary>
        private void UpdateFormData()
        {
            if (this.FxToEdit == null)
                return;
            this.UpdateInProgress = true;
            this.Txt_Name.Text = this.Fx.FunctionName;
            this.utils.Fill_Listbox_with_signals(ref this.list_DataChannel, this.FxToEdit.Em24DataChannel);
            this.list_LogSignals.Items.Clear();
            // Each entry is a signal built from this function, the "(Fx) " prefix and the six
            // suffixes, index 0 without a suffix.
            foreach (Fx_Signal fxs in this.FxToEdit.GetEnergyLogSignals(this.Fx, csFunctionPrefix, this.s_SubNames))
                this.list_LogSignals.Items.Add(fxs.SignalName);
            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Asks the Fx_Energy whether it holds any configuration and stores that flag in
        /// FunctionConfig under ThisFunctionId.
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

        #region list and name events
        private void List_KeyDown(object sender, KeyEventArgs e)
        {
            // Return behaves like Add so the channel can be picked from the keyboard.
            if (e.KeyCode == Keys.Return)
                this.m_Add_ClickMethod();
        }

        private void List_KeyUp(object sender, KeyEventArgs e)
        {
            // Tabbing into a non-empty list selects its first item so Remove has a target.
            if (e.KeyCode == Keys.Tab && this.list_DataChannel.Items.Count > 0)
                this.list_DataChannel.SetSelected(0, true);
        }

        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            // Hover also takes focus, so merely pointing at the list arms ChannelSelected.
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = Color.PowderBlue;
            thisListBox.Focus();
            this.ChannelSelected = true;
            // Remove is offered only when an item is selected; Add stays visible.
            m_Remove.Visible = thisListBox.SelectedIndex >= 0;
        }

        private void Common_ListBoxLeave(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = SystemColors.Window;
            this.ChannelSelected = false;
            // Clearing the selection and flag on leave means menu shortcuts after focus moves
            // elsewhere do nothing.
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
        /// The log value names follow the function name, so they are rebuilt on every rename.
        /// </summary>
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (!this.UpdateInProgress)
            {
                this.Fx.FunctionName = Txt_Name.Text;
                this.myFunctions.RaiseEventFxNameChanged(this.Fx.FunctionId);
                UpdateFormData();
            }
        }

        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps '<' and '>' out of function names by swallowing those keystrokes; pasted text
            // is not filtered here.
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
                e.Handled = true;
        }
        #endregion

        #region add, remove
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Picks the meter's data channel among the AnaLink inputs. A false result leaves the
        /// channel empty.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            if (this.FxToEdit == null || !this.ChannelSelected)
                return;
            this.Cap[0] = this.m_AddSignal.Text;
            this.Cap[1] = this.L_DataChannel.Text;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[3] = this.s_Polarity;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;

            // The two shared lists in StartForm are cleared and seeded with the current channel
            // before the picker runs.
            Fx_Signal current = this.FxToEdit.Em24DataChannel;
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            Cursor.Current = Cursors.WaitCursor;
            StartForm.SignalTocheck.Add(current);
            StartForm.SignalTocheckCancelAdded.Add(current);

            // A marker for this function itself (Signal_Origin 1, this function id) is added to
            // the used list so the picker does not offer it.
            Fx_Signal self = new Fx_Signal();
            self.Signal_Origin = 1;
            self.Fx_ID = this.Fx.FunctionId;
            List<Fx_Signal> used = new List<Fx_Signal>(new Fx_Signal[] { current, self });

            Fx_Signal sig = current;
            // The picker looks among AnaLink signals; on success the chosen signal replaces the
            // channel.
            if (this.utils.AddListItem(ref this.list_DataChannel, ref sig, used, Cap, FindDupSignal.AnaLink, this.Fx.FunctionId))
                this.FxToEdit.Em24DataChannel = sig;
            else
                this.FxToEdit.Em24DataChannel = new Fx_Signal();
            // LockThisFx runs on both outcomes, and UpdateFormData rebuilds the logger names,
            // which depend on the channel.
            LockThisFx();
            UpdateFormData();
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        private void m_Remove_Click(object sender, EventArgs e)
        {
            if (this.FxToEdit == null || !this.ChannelSelected)
                return;
            // Only a confirmed removal clears the channel and updates the hold flag; the logger
            // list is not rebuilt here.
            if (this.utils.RemoveListItem(ref this.list_DataChannel, this.FxToEdit.Em24DataChannel, s_Remove, this.Fx.FunctionId))
            {
                this.FxToEdit.Em24DataChannel = new Fx_Signal();
                LockThisFx();
            }
        }
        #endregion

        private void ReadCaptions()
        {
            this.L_FunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
            this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
            this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The remove caption is kept in s_Remove as well, because RemoveListItem receives it
            // as its prompt text.
            this.m_Remove.Text = this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");

            // Keeps the bare caption in s_EnergyMeter for the header built in UpdateFormOnEntry.
            this.Group_Info.Text = this.s_EnergyMeter = this.LanguageHolder.GetText("s_EnergyMeterFunction", "Energy meter");
            this.L_InfoEnergyMeter.Text = this.LanguageHolder.GetText("L_InfoFxEnergyMeter", "Energy meter read through one data channel; its counters and values can be logged.");
            this.G_Meter.Text = this.LanguageHolder.GetText("G_EnergyMeter", "Meter");
            this.L_DataChannel.Text = this.LanguageHolder.GetText("L_EnergyChannel", "Meter data channel");
            this.L_LogSignals.Text = this.LanguageHolder.GetText("L_EnergyLogSignals", "Values for the data logger");

            // Index 0 names the meter value itself; the others start with a dot, such as ".Counter
            // 1", and are appended to the base name.
            this.s_SubNames[0] = "";
            this.s_SubNames[1] = "." + this.LanguageHolder.GetText("s_subCounter1", "Counter 1");
            this.s_SubNames[2] = "." + this.LanguageHolder.GetText("s_subCounter2", "Counter 2");
            this.s_SubNames[3] = "." + this.LanguageHolder.GetText("s_subCounter3", "Counter 3");
            this.s_SubNames[4] = "." + this.LanguageHolder.GetText("s_subAnalog2", "Analog 2");
            this.s_SubNames[5] = "." + this.LanguageHolder.GetText("s_subAnalog3", "Analog 3");

            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_EnergyMeterButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
        }

        private void UC_EnergyMeterClickEventDetails(object sender, EventArgs e)
        {
            // The live-data filter is the text of every row in both lists plus the function name,
            // e.g. the channel, six logger names and the name.
            IList<string> capList = global::Common.Utils.GetTextFromList(new ListBox[] { this.list_DataChannel, this.list_LogSignals });
            capList.Add(this.Txt_Name.Text);
            StartForm.SetMyComandLiveDataFilter();
            ZendeZo.Communication.LiveData_v2 liveData = new ZendeZo.Communication.LiveData_v2(StartForm.LiveData_Captions, capList);
            // Show opens the window without blocking, so several filtered windows can be open at
            // once.
            liveData.Show();
        }

        #region Public_access
        /// <summary>
        /// The single public entry: call it with the selected module location to load and show that
        /// function.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion
    }
}
