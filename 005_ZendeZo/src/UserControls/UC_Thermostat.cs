/*
 * Editor panel for one thermostat function: it shows the function's name and its five signal
 * slots, and lets the user add, edit and remove signals through a shared pop-up menu. FxToShow
 * must be called first; it loads the FunctionData and its Fx_ThermoStat object into FxToEdit and
 * fills every list box. Focus and hover handlers record in Action which list is active, and the
 * add, edit and remove handlers switch on that value to pick the slot to change. After each change
 * LockThisFx reports the hold state to the function config. Captions are read from the language
 * loader on construction and again whenever the language changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.UserControls
{
    public partial class UC_Thermostat : UserControl
    {
        /// <summary>
        /// Raised by the help button with cThisFormName as its argument; nothing happens when no
        /// handler is attached.
        /// </summary>
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        private const string cThisFormName = "Fx_ThermoStat";

        /// <summary>
        /// The thermostat object inside Fx that all edits act on; it stays null until FxToShow
        /// runs, and the add, edit and remove handlers dereference it without checking.
        /// </summary>
        private ConfigLoader.Fx_ThermoStat FxToEdit;

        /// <summary>
        /// Shared settings, language, signal and function objects taken once when the control is
        /// created; the constructor subscribes to events on the first three of these.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// True when Return should run Edit rather than Add, as decided in
        /// CommonList_Click_Enter_Hover and the Tab key-up handlers.
        /// </summary>
        private bool editKeyToshow;

        private FunctionData Fx = new FunctionData();
        private int ThisFunctionId = -1;
        /// <summary>
        /// Set while the form writes Txt_Name itself, so that Txt_Name_TextChanged doesn't report
        /// those writes as a rename by the user.
        /// </summary>
        private bool UpdateInProgress;
        /// <summary>
        /// The slot the user is working on; it is reset to UnSelected whenever a list loses focus.
        /// </summary>
        private State Action;

        private string s_Thermostat = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_Ok = "";
        private string s_Cancel = "";

        private string s_MainInput = "";
        private string s_MainStatus = "";

        /// <summary>
        /// Captions passed to the add and edit dialogs; only slots 0, 1, 2, 3, 6 and 7 are filled
        /// here: 0 is the menu action text, 1 is the label of the chosen list, 2 is the no-signals
        /// message, 3 is the polarity text, 6 is Ok and 7 is Cancel.
        /// </summary>
        private string[] Cap = new string[15];
        /// <summary>
        /// Each list box carries one of these values in its Tag, which is how the shared handlers
        /// find out which slot a list belongs to.
        /// </summary>
        private enum State
        {
            UnSelected,
            StopInputs,
            HeatOutputs,
            RealTimeSignals,
            ThermostatInput,
            ThermostatNightSetback,
        }

        public UC_Thermostat()
        {
            this.InitializeComponent();
            // These tags have to be set before any list event fires, because
            // CommonList_Click_Enter_Hover unboxes Tag to State and would throw on a missing tag.
            this.list_ThermostatInput.Tag = State.ThermostatInput;
            this.list_ThermostatNightSetback.Tag = State.ThermostatNightSetback;
            this.list_StopInputs.Tag = State.StopInputs;
            this.list_HeatOutputs.Tag = State.HeatOutputs;
            this.list_RealTimeSignals.Tag = State.RealTimeSignals;

            // Define captions   
            ReadCaptions();
               
            // Signal edits made elsewhere refresh the lists, and a language change re-reads every
            // caption.
            this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
            this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
              CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        private void OnCustomMessageDispatched(object sender, Common.CustomDispatchedMessage e)
        {
            // The button starts disabled and is enabled only by a ButtonLiveDataStateChanged message, whose
            // Tag must be a bool or the cast throws.
            if (e.Action == Common.CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged)
                this.UC_ThermostatButtonDetails.Enabled = (bool)e.Tag;
        }

        /// <summary>
        /// Fetches the dispatcher singleton again on every access rather than keeping a reference
        /// to it.
        /// </summary>
        private Common.CustomDispatcher CDispatcher { get { return Common.CustomDispatcher.GetInstance(); } }

        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        // Events from out-side Forms etc
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Only Signal_Changed triggers a refresh; every other reason is ignored.
            // UpdateFormData does nothing until a function has been loaded.
            switch (Info.IrqReason)
            {
                default:
                    break;
                case SignalConfig.EventReason.Signal_Changed:
        
                    UpdateFormData();
                    break;
            }
        }

        /// <summary>
        /// Loads the function at the given location: it stores the id, builds the group title from
        /// building, floor and room, fetches the FunctionData and then fills the controls.
        /// </summary>
        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            this.UpdateInProgress = true;
 
            this.ThisFunctionId = mplc.FunctionId;

            string s_FxName = mplc.FunctionName;

            this.Group_Info.Text = s_Thermostat + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;

            this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
           
            // A stored name that is null or empty falls back to the name in the location, so the
            // name box is never left blank because of missing data.
            if ((this.Fx.FunctionName == "")||(this.Fx.FunctionName == null))
                this.Fx.FunctionName = s_FxName;

            // The cast throws if FunctionObject holds some other function type; a null object
            // gives a null FxToEdit, which makes UpdateFormData a no-op.
            this.FxToEdit = (ConfigLoader.Fx_ThermoStat)this.Fx.FunctionObject;

            UpdateFormData();

            this.UpdateInProgress = false;
        }

        /// <summary>
        /// Rewrites the name box and all five lists from FxToEdit; the flag keeps the name write
        /// from raising a rename event.
        /// </summary>
        private void UpdateFormData()
        {
            if (this.FxToEdit != null)
            {
                this.UpdateInProgress = true;

                this.Txt_Name.Text = this.Fx.FunctionName;

                this.utils.Fill_Listbox_with_signals(ref this.list_ThermostatInput, this.FxToEdit.ThermostatInput);
                this.utils.Fill_Listbox_with_signals(ref this.list_ThermostatNightSetback, this.FxToEdit.ThermostatNightSetback);
                this.utils.Fill_Listbox_with_signals(ref this.list_StopInputs, this.FxToEdit.StopInputs);
                this.utils.Fill_Listbox_with_signals(ref this.list_HeatOutputs, this.FxToEdit.HeatOutputs);
                this.utils.Fill_Listbox_with_signals(ref this.list_RealTimeSignals, this.FxToEdit.RealTimeSignals);
                this.UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Asks the thermostat object whether it holds configuration and passes the answer to the
        /// function config for this id; every successful add, edit or remove ends with this call.
        /// </summary>
        private void LockThisFx()
        {
            bool userWantsToHold = this.FxToEdit.HoldsConfig(this.FxToEdit);
            this.myFunctions.SetFxHoldData(this.ThisFunctionId, userWantsToHold);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(cThisFormName);
        }

        /// <summary>
        /// Also attached to KeyDown of four of the list boxes, so pressing Return there edits the
        /// selected signal when editKeyToshow is set, and otherwise opens Add for the slot in
        /// Action.
        /// </summary>
        private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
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
        /// Return in the real-time list moves focus to the name box instead of opening a dialog.
        /// </summary>
        private void list_TimeSignals_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Txt_Name.Select();
            }
        }

        /// <summary>
        /// Attached to Click, Enter and MouseHover of every list, so merely hovering over a list
        /// focuses it and makes it the active slot. Edit is shown only for the two multi-signal
        /// lists StopInputs and HeatOutputs with an item selected, and Remove is shown whenever an
        /// item is selected.
        /// </summary>
        private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = Color.PowderBlue;
            thisListBox.Focus();

            this.Action = (State)thisListBox.Tag; //Now i now what list that was entered - i hope :-) 
            this.editKeyToshow = m_Edit.Visible = ((this.Action == State.StopInputs || this.Action == State.HeatOutputs) && (thisListBox.SelectedIndex >= 0));
            m_Remove.Visible = thisListBox.SelectedIndex >= 0;
        }

        /// <summary>
        /// Attached to Click, Enter and MouseHover of the name box, so hovering over it also takes
        /// focus.
        /// </summary>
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
        /// Leaving a list clears both its selection and Action, so a later Return or menu command
        /// has no slot to act on until a list is entered again.
        /// </summary>
        private void Common_ListBoxLeave(object sender, EventArgs e)
        {
            ListBox thisListBox = (ListBox)sender;
            thisListBox.BackColor = SystemColors.Window;
            this.Action = State.UnSelected;

            thisListBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Each typed character updates the in-memory name at once and raises a name-changed event
        /// for this function id.
        /// </summary>
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (this.UpdateInProgress == false)
            {
                this.Fx.FunctionName = Txt_Name.Text;
                this.myFunctions.RaiseEventFxNameChanged(this.Fx.FunctionId);
            }
        }
 
        /// <summary>
        /// Typed '&lt;' and '&gt;' are swallowed; KeyPress doesn't filter text that arrives by
        /// pasting.
        /// </summary>
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
                e.Handled = true;
        }

 
        // Handle buttons
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
            return;
        }

        /// <summary>
        /// Also runs on a double-click in any list and on Ctrl+A. Depends on Action and on FxToEdit
        /// already being loaded.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            this.Cap[0] = this.m_AddSignal.Text;
            
            this.Cap[3] = this.s_Polarity;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;

            // Gathers every signal this function already uses, together with a marker for the
            // function itself, and passes them to AddListItem. Because each InsertRange inserts at
            // index 0, the order is real-time signals, heat outputs, stop inputs, then the two
            // single inputs and the marker.
            List<Fx_Signal> allSignals = new List<Fx_Signal>();

            allSignals.InsertRange(0, this.FxToEdit.StopInputs);
            allSignals.InsertRange(0, this.FxToEdit.HeatOutputs);
            allSignals.InsertRange(0, this.FxToEdit.RealTimeSignals);

            // Signals that has to be checked
            allSignals.Add(this.FxToEdit.ThermostatInput);
            allSignals.Add(this.FxToEdit.ThermostatNightSetback);

            int myFxId = this.Fx.FunctionId;
            Fx_Signal SelfSignal = new Fx_Signal();
            SelfSignal.Signal_Origin = 1;
            SelfSignal.Fx_ID = myFxId;
            allSignals.Add(SelfSignal);

            switch (this.Action)
            {
                default:
                    break;
                case State.ThermostatInput:
                    this.Cap[1] = L_ThermostatInput.Text;

                    // The two StartForm lists are static and shared, so each case clears them and
                    // then seeds them with the slot's current signals before the dialog call.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    StartForm.SignalTocheck.Add(this.FxToEdit.ThermostatInput);
                    StartForm.SignalTocheckCancelAdded.Add(this.FxToEdit.ThermostatInput);

                    Fx_Signal thSignal = this.FxToEdit.ThermostatInput;
                    // A true result stores the returned signal in the slot; a false result leaves
                    // the slot holding a new Fx_Signal.
                    if (this.utils.AddListItem(ref this.list_ThermostatInput, ref thSignal, allSignals, Cap, FindDupSignal.ThermostatInput, myFxId))
                        this.FxToEdit.ThermostatInput = thSignal;
                    else
                        this.FxToEdit.ThermostatInput = new Fx_Signal();

                    LockThisFx();
                    break;

                case State.ThermostatNightSetback:
                    this.Cap[1] = L_ThermostatNightSetback.Text;

                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    StartForm.SignalTocheck.Add(this.FxToEdit.ThermostatNightSetback);
                    StartForm.SignalTocheckCancelAdded.Add(this.FxToEdit.ThermostatNightSetback);

                    Fx_Signal nsSignal = this.FxToEdit.ThermostatNightSetback;
                    if (this.utils.AddListItem(ref this.list_ThermostatNightSetback, ref nsSignal, allSignals, Cap, FindDupSignal.ThermostatNightSetback, myFxId))
                        this.FxToEdit.ThermostatNightSetback = nsSignal;
                    else
                        this.FxToEdit.ThermostatNightSetback = new Fx_Signal();

                    LockThisFx();
                    break;

                case State.StopInputs:
                    this.Cap[1] = L_StopInputs.Text;

                    // nHE is the same list object as StopInputs, and it is written back only when
                    // AddListItem returns true.
                    List<Fx_Signal> nHE = this.FxToEdit.StopInputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal Sig in nHE)
                    {
                        StartForm.SignalTocheck.Add(Sig);
                        StartForm.SignalTocheckCancelAdded.Add(Sig);
                    }
                    // Each slot passes its own FindDupSignal value; the stop inputs use
                    // SetpointOffset, exactly as the code names it.
                    if (this.utils.AddListItem(ref this.list_StopInputs, ref nHE, allSignals, Cap, FindDupSignal.SetpointOffset, myFxId))
                        this.FxToEdit.StopInputs = nHE;

                    LockThisFx();
                    break;

                case State.HeatOutputs:
                    this.Cap[1] = L_HeatOutputs.Text;

                    // The new list is discarded straight away: nof becomes the HeatOutputs list
                    // object itself.
                    List<Fx_Signal> nof = new List<Fx_Signal>();
                    nof = this.FxToEdit.HeatOutputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal Sig in nof)
                    {
                        StartForm.SignalTocheck.Add(Sig);
                        StartForm.SignalTocheckCancelAdded.Add(Sig);
                    }
                    if (this.utils.AddListItem(ref this.list_HeatOutputs, ref nof, allSignals, Cap, FindDupSignal.Fnksjon_Output, myFxId))
                        this.FxToEdit.HeatOutputs = nof;

                    LockThisFx();
                    break;

                case State.RealTimeSignals:
                    // The real-time slot takes its dialog caption from the group box title,
                    // because this slot has no label of its own.
                    this.Cap[1] = G_RealTimeSignals.Text;

                    List<Fx_Signal> nof1 = new List<Fx_Signal>();
                    nof1 = this.FxToEdit.RealTimeSignals;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal Sig in nof1)
                    {
                        StartForm.SignalTocheck.Add(Sig);
                        StartForm.SignalTocheckCancelAdded.Add(Sig);
                    }
                    if (this.utils.AddListItem(ref this.list_RealTimeSignals, ref nof1, allSignals, Cap, FindDupSignal.ThermostatTimeOut, myFxId))
                        this.FxToEdit.RealTimeSignals = nof1;

                    LockThisFx();
                    break;

            }
        }
         
        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Editing is handled only for the stop input and heat output lists; any other Action does
        /// nothing except the final LockThisFx call.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            this.Cap[0] = this.m_Edit.Text;
            this.Cap[3] = this.s_Polarity;
            this.Cap[2] = this.s_NoSignals;
            this.Cap[6] = this.s_Ok;
            this.Cap[7] = this.s_Cancel;
            int myFxId = this.Fx.FunctionId;

            switch (this.Action)
            {
                case State.StopInputs:
                    this.Cap[1] = L_StopInputs.Text;

                    List<Fx_Signal> nHE = this.FxToEdit.StopInputs;
                    // EditSignal gets the list by ref, and its result is always stored back,
                    // whatever EditSignal did to it.
                    this.utils.EditSignal(ref this.list_StopInputs, ref nHE, Cap, FindDupSignal.SetpointOffset, myFxId);
                    this.FxToEdit.StopInputs = nHE;
                    break;

                case State.HeatOutputs:
                    this.Cap[1] = L_HeatOutputs.Text;

                    List<Fx_Signal> nof = this.FxToEdit.HeatOutputs;
                    this.utils.EditSignal(ref this.list_HeatOutputs, ref nof, Cap, FindDupSignal.Fnksjon_Output, myFxId);
                    this.FxToEdit.HeatOutputs = nof;
                    break;

                default:
                    break;
            }
            LockThisFx();
        }

        /// <summary>
        /// Removes the selected signal from the active slot. The two single slots are reset to a
        /// new Fx_Signal on success; the three lists are passed as objects and not reassigned, so
        /// any removal has to happen inside that same list object.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            int myFxId = this.Fx.FunctionId;

            switch (this.Action)
            {
                case State.ThermostatInput:
                    if (this.utils.RemoveListItem(ref this.list_ThermostatInput, this.FxToEdit.ThermostatInput, s_Remove, myFxId))
                    {
                        this.FxToEdit.ThermostatInput = new Fx_Signal();
                        LockThisFx();
                    }
                    break;

                case State.ThermostatNightSetback:
                    if (this.utils.RemoveListItem(ref this.list_ThermostatNightSetback, this.FxToEdit.ThermostatNightSetback, s_Remove, myFxId))
                    {
                        this.FxToEdit.ThermostatNightSetback = new Fx_Signal();
                        LockThisFx();
                    }
                    break;

                case State.StopInputs:
                    if (this.utils.RemoveListItem(ref this.list_StopInputs, this.FxToEdit.StopInputs, s_Remove, myFxId))
                        LockThisFx();
                    break;

                case State.HeatOutputs:
                    if (this.utils.RemoveListItem(ref this.list_HeatOutputs, this.FxToEdit.HeatOutputs, s_Remove, myFxId))
                        LockThisFx();
                    break;

                case State.RealTimeSignals:
                    if (this.utils.RemoveListItem(ref this.list_RealTimeSignals, this.FxToEdit.RealTimeSignals, s_Remove, myFxId))
                        LockThisFx();
                    break;
            }
        }

        #region HTML
        /// <summary>
        /// Builds an HTML description of any thermostat FunctionData, using the current label texts
        /// as captions, so the output follows the current language. Any other function type yields
        /// an empty string.
        /// </summary>
        public String GetHtmlConfig(FunctionData ObjData)
        {
            string theHtml = "";
            bool NotInUse = true;

            if (ObjData.FunctionObject is ConfigLoader.Fx_ThermoStat)
            {
                ConfigLoader.Fx_ThermoStat thisFx = (ConfigLoader.Fx_ThermoStat)ObjData.FunctionObject;
                // The thermostat input is the only call that also passes the section header text
                // s_Thermostat.
                theHtml += this.utils.GetHtmlSignal(thisFx.ThermostatInput, this.s_Thermostat, L_ThermostatInput.Text, ref NotInUse);
                theHtml += this.utils.GetHtmlSignal(thisFx.ThermostatNightSetback, L_ThermostatNightSetback.Text, ref NotInUse);
                theHtml += this.utils.GetHtmlSignalList(thisFx.StopInputs, L_StopInputs.Text, ref NotInUse);
                theHtml += this.utils.GetHtmlSignalList(thisFx.HeatOutputs, L_HeatOutputs.Text, ref NotInUse);
                theHtml += this.utils.GetHtmlSignalList(thisFx.RealTimeSignals, G_RealTimeSignals.Text, ref NotInUse);
            }

            return theHtml;
        }

        /// <summary>
        /// Builds the HTML entries for the readable and writable sub-signals of function number
        /// fxNo. The cast throws if the object isn't a thermostat.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            string subHtmlPart = "";
            string sFxNo = fxNo.ToString();
            string menue1 = this.LanguageHolder.GetText("s_Read", "Read");
            string menue2 = this.LanguageHolder.GetText("s_Write", "Write");
            string menueTyp = this.LanguageHolder.GetText("s_Digital", "Digital");
            ConfigLoader.Fx_ThermoStat Fx = (ConfigLoader.Fx_ThermoStat)ObjData.FunctionObject;

            // Each entry is addressed as "fxNo,a,b"; for function 7 the three entries become
            // "7,0,0", "7,0,0" and "7,1,0".
            subHtmlPart += this.utils.GetHtmlData("", menue1 + " " + this.s_MainStatus, menueTyp, sFxNo + ",0,0");
            subHtmlPart += this.utils.GetHtmlData("", menue2 + " " + this.s_MainInput, menueTyp, sFxNo + ",0,0");
            subHtmlPart += this.utils.GetHtmlData("", menue2 + " " + this.L_StopInputs.Text, menueTyp, sFxNo + ",1,0");

            return subHtmlPart;
        }
        #endregion
        /// <summary>
        /// Every text is looked up by key, and the second argument is the English fallback. It runs
        /// from the constructor and again on every language change, so the menu texts, labels and
        /// s_ strings used by the dialogs and the HTML stay in step.
        /// </summary>
        private void ReadCaptions()
        {
            // Define captions   
            
            // Info
            this.L_FunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");

            // Buttons
            this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
            this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The remove caption goes into the menu and also into s_Remove, which is passed to
            // RemoveListItem.
            this.m_Remove.Text = this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal");

            // Misc. message
            this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
            this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
            this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");

            // Header for this function type
            this.s_Thermostat = this.LanguageHolder.GetText("s_Thermostat", "Digital thermostat");


            // Thermostat
            L_InfoThermostat.Text = this.LanguageHolder.GetText("s_InfoThermostat", "Thermostat with nightsetback and options for control of nightsetback and disabling of output");
            Group_ModuleConfig.Text = this.LanguageHolder.GetText("Group_ModuleConfig", "Thermostat module configuration");
            L_ThermostatInput.Text = this.LanguageHolder.GetText("L_Thermostat", "Thermostat signal");
            L_ThermostatNightSetback.Text = this.LanguageHolder.GetText("L_NightSetback", "Nightsetback signal");
            
            Group_Output.Text = this.LanguageHolder.GetText("Group_Output", "Control inputs / outputs");
            L_StopInputs.Text = this.LanguageHolder.GetText("L_StopOutput", "Stop output with");
            L_HeatOutputs.Text = this.LanguageHolder.GetText("L_Outputs", "Controlled outputs");
            G_RealTimeSignals.Text = this.LanguageHolder.GetText("G_NightSetback", "Realtime signals for nightsetback");
         
            // Suplm
            this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
            this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");
            this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(this.UC_ThermostatButtonDetails, this.LanguageHolder.GetText("filterLiveData","Show those functions in LiveData"));
          }

        /// <summary>
        /// Opens a LiveData window filtered on the texts of all five lists plus the function name.
        /// The button starts disabled and is switched by dispatcher messages.
        /// </summary>
        private void UC_ThermostatClickEventDetails(object sender, EventArgs e)
        {
            // Gathers the texts of all five lists, adds the name box text, and sets the live-data
            // filter before the window opens.
            ListBox[] lBoxes = new ListBox[] { this.list_ThermostatInput, this.list_HeatOutputs, this.list_RealTimeSignals, this.list_StopInputs, this.list_ThermostatNightSetback };
            IList<string> capList = Common.Utils.GetTextFromList(lBoxes);
            capList.Add(this.Txt_Name.Text);

            if (capList.Count > 0)
            {
                StartForm.SetMyComandLiveDataFilter();
                ZendeZo.Communication.LiveData_v2 liveData = new Communication.LiveData_v2(StartForm.LiveData_Captions, capList);
                liveData.Show();
            }
        }

        /// <summary>
        /// Tab arriving in a non-empty list selects its first item and arms Edit for the Return
        /// key; an empty list is left alone.
        /// </summary>
        private void list_StopInputs_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Tab)&&(this.list_StopInputs.Items.Count > 0))
            {
                this.list_StopInputs.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }

        private void list_HeatOutputs_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Tab)&&(this.list_HeatOutputs.Items.Count > 0))
            {
                this.list_HeatOutputs.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }

        private void list_RealTimeSignals_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Tab)&&(this.list_RealTimeSignals.Items.Count > 0))
            {
                this.list_RealTimeSignals.SetSelected(0, true);
                this.editKeyToshow = true;
            }
        }

        #region Public_access
        /// <summary>
        /// Public entry point that loads the given function into the panel. It must be called
        /// before any add, edit or remove command.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion

    }
}
