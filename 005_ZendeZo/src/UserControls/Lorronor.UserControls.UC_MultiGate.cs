/*
 * Edits one multi-gate function: its name, its gate type (Or, And or XOr, stored as 0, 1, 2) and
 * its lists of input and output signals, writing every change straight into the Fx_MultiGate
 * object that FunctionConfig returns. FxToShow loads a function, and UpdateFormData refills the
 * controls while UpdateInProgress is set, so the change handlers do not write those values back.
 * Both list boxes share one context menu; the Action state, taken from the Tag of the list last
 * clicked, entered or hovered, decides which list Add, Edit and Remove work on. Captions come from
 * LanguageLoader and are reread when the language changes, signal changes refresh the form, and
 * GetHtmlConfig renders a stored configuration for export.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ConfigLoader;
using LanguageDataLoader;
using utils = Common.Utils;
using ZendeZo.Communication;
using Common;

namespace ZendeZo.UserControls
{
    public class UC_MultiGate : UserControl
    {
        /// <summary>
        /// Shared objects: the user settings held by StartForm and the singletons for language
        /// texts, signals and functions.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        FunctionConfig myFunctions = FunctionConfig.GetInstance();

        /// <summary>
        /// Fx is replaced each time a function is loaded, and FxToEdit is its FunctionObject cast
        /// to Fx_MultiGate; all edits change FxToEdit in place.
        /// </summary>
        private ConfigLoader.FunctionData Fx = new FunctionData();
        private ConfigLoader.Fx_MultiGate FxToEdit;
        UserControl_utilities utils = new UserControl_utilities();
        /// <summary>
        /// Stays -1 until FxToShow loads a function.
        /// </summary>
        private int ThisFunctionId = -1;
        /// <summary>
        /// While true, Txt_Name_TextChanged and cbo_Mode_SelectedIndexChanged ignore the change, so
        /// filling the controls from data does not raise name or data changed events.
        /// </summary>
        bool UpdateInProgress = false;

        string s_Remove = "",
               s_Polarity = "";
        string s_Ok = "",
               s_Cancel = "",
               s_NoSignals = "";
        string s_GateAnd = "", s_GateOr = "", s_GateXOr = "", s_MultiGate = "";

        /// <summary>
        /// Captions passed to the signal dialogs in utils; this control sets slots 0, 1, 2, 3, 6
        /// and 7 and leaves the rest unset.
        /// </summary>
        private string[] Cap = new string[15];

        /// <summary>
        /// True when a list item is selected, so Return in a list opens Edit instead of Add.
        /// </summary>
        bool editKeyToshow = false;

        private State Action;

        /// <summary>
        /// The values match the Tags given to the list boxes in the constructor, so a list's Tag
        /// can be cast straight to State.
        /// </summary>
        private enum State
        {
            UnSelected = 0,
            GateInputs = 1,
            GateOutputs = 2,
        }

        public UC_MultiGate()
        {           
            InitializeComponent();

            // The shared list handlers read these Tags to learn which list sent the event.
            list_GateInputs.Tag = State.GateInputs;
            list_GateOutputs.Tag = State.GateOutputs;

            // ReadCaptions sets control texts, so it must run after InitializeComponent has
            // created the controls.
            ReadCaptions();

            // Connect to different events 
            mySignals.SignalChanged += new SignalConfig.changeHandler(HandleChangedSignal);
            
            myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);
            CDispatcher.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
        }


        private void OnCustomMessageDispatched(Object sender, CustomDispatchedMessage e)
        {
            switch (e.Action)
            {
                case CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged:
                    // The message carries a bool in Tag; the designer starts this button disabled
                    // until such a message arrives.
                    UC_MultiGatesButtonDetails.Enabled = (bool)e.Tag;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fetches the dispatcher singleton on every access rather than keeping a field.
        /// </summary>
        CustomDispatcher CDispatcher
        {
            get
            {
                return CustomDispatcher.GetInstance();
            }
        }

        // Language is changed, Update all Captions
        private void HandleChangedLanguage(Object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }


        // Something in the Fx_Signal file changed
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Only Signal_Changed refreshes the form; the other reasons are accepted and ignored.
            switch (Info.IrqReason)
            {
                case SignalConfig.EventReason.Signal_Removed:
                    break;

                case SignalConfig.EventReason.Signal_Changed:
                    UpdateFormData();
                    break;

                case SignalConfig.EventReason.Signal_UsedByFunction:
                    break;

                case SignalConfig.EventReason.Signal_NotUsed:
                    break;

                case SignalConfig.EventReason.Signal_Added:
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Loads a function: stores its id, builds the group header from the location, fetches the
        /// function data and falls back to mplc.FunctionName when the stored name is empty or null.
        /// </summary>
        private void UpdateFormData(ModuleLocation mplc)
        {
            UpdateInProgress = true;
            ThisFunctionId = mplc.FunctionId;
            string s = mplc.FunctionName;

            Group_Info.Text = s_MultiGate + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;

            Fx = myFunctions.GetFunctionData(ThisFunctionId, FunctionTypes.Fx_MultiGate);

            if ((Fx.FunctionName == "") || (Fx.FunctionName == null))
                Fx.FunctionName = s;

            // A FunctionObject of another class throws here, while a null one leaves FxToEdit null
            // so the refresh below skips every control.
            FxToEdit = (ConfigLoader.Fx_MultiGate)Fx.FunctionObject;

            UpdateFormData();
            UpdateInProgress = false;
        }

        // Fill content into box
        private void UpdateFormData()
        {
            if (FxToEdit != null)
            {
                UpdateInProgress = true;
                // Setting Text fires TextChanged, which the UpdateInProgress flag turns into a
                // no-op.
                Txt_Name.Text = Fx.FunctionName;  

                cbo_GateType.Items.Clear();
                cbo_GateType.Items.Add(s_GateOr);
                cbo_GateType.Items.Add(s_GateAnd);
                cbo_GateType.Items.Add(s_GateXOr);

                // A GateType outside 0 to 2 leaves the drop-down with no item selected, because
                // Items.Clear has just removed the selection.
                switch (FxToEdit.GateType)
                {
                    case 0:
                        cbo_GateType.Text = s_GateOr;
                        break;
                    case 1:
                        cbo_GateType.Text = s_GateAnd;
                        break;

                    case 2:
                        cbo_GateType.Text = s_GateXOr;
                        break;
                }


                // Rebuilds both list boxes from the stored signal lists.
                utils.Fill_Listbox_with_signals(ref list_GateInputs, FxToEdit.GateInputs);
                utils.Fill_Listbox_with_signals(ref list_GateOutputs, FxToEdit.GateOutputs);
                UpdateInProgress = false;
            }
        }

        // Change Language of combobox
        private void SetModeCboLanguage()
        {
            UpdateInProgress = true;

            // The index is saved first because Items.Clear resets SelectedIndex to -1; with 1
            // saved, the And text in the new language is selected again, and with -1 nothing is
            // selected.
            int j = cbo_GateType.SelectedIndex;

            cbo_GateType.Items.Clear();
            cbo_GateType.Items.Add(s_GateOr);
            cbo_GateType.Items.Add(s_GateAnd);
            cbo_GateType.Items.Add(s_GateXOr);

            switch (j)
            {
                case 0:
                    cbo_GateType.Text = s_GateOr;
                    break;
                case 1:
                    cbo_GateType.Text = s_GateAnd;
                    break;
                case 2:
                    cbo_GateType.Text = s_GateXOr;
                    break;
            }
            UpdateInProgress = false;
        }

        /// <summary>
        /// Asks the gate object whether it holds configuration and passes the answer to
        /// FunctionConfig as the hold flag of this function; run after each add, edit or remove.
        /// </summary>
        private void LockThisFx()
        {
            bool IsHolding = FxToEdit.HoldsConfig(FxToEdit);
            myFunctions.SetFxHoldData(ThisFunctionId, IsHolding);
        }

        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        /// <summary>
        /// Raises helprequired with the constant form name as the help topic, if anyone subscribed.
        /// </summary>
        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
                helprequired(cThisFormName);
        }


        const string cThisFormName = "Fx_MultiGate";
        /// <summary>
        /// Return moves focus from the name to the gate type, from there to the inputs list, and in
        /// a list opens the add or edit dialog.
        /// </summary>
        private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cbo_GateType.Select();
        }

        private void cbo_Mode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                list_GateInputs.Select();
        }

        /// <summary>
        /// Return edits when an item is selected (editKeyToshow) and adds otherwise; the outputs
        /// list handler below does the same.
        /// </summary>
        private void list_inputs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }

        private void list_Outputs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        #region On_EnterLeaveActions
        /// <summary>
        /// Click, Enter and MouseHover all highlight the control and move focus to it; Leave
        /// restores the window colour.
        /// </summary>
        private void Txt_Click_enter_Hover(object sender, EventArgs e)
        {
            Txt_Name.BackColor = Color.PowderBlue;
            Txt_Name.Focus();
        }

        private void Txt_Name_Leave(object sender, EventArgs e)
        {
            Txt_Name.BackColor = SystemColors.Window;
        }

        private void cbo_click_enter_hover(object sender, EventArgs e)
        {
            cbo_GateType.BackColor = Color.PowderBlue;
            cbo_GateType.Focus();
        }

        private void cbo_Mode_Leave(object sender, EventArgs e)
        {
            cbo_GateType.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Shared by both lists: sets Action from the list's Tag and shows Edit and Remove only
        /// when an item is selected, with editKeyToshow following Edit's visibility.
        /// </summary>
        private void Common_List_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox e_list = (ListBox)sender;
            e_list.BackColor = Color.PowderBlue;
            
            e_list.Focus();

            Action = (State)e_list.Tag;

            if (Action == State.UnSelected)
                return;

            editKeyToshow = m_Edit.Visible = (bool)(e_list.SelectedIndex >= 0);
            m_Remove.Visible = (bool)(e_list.SelectedIndex >= 0);
        }

        /// <summary>
        /// Clears Action and the selection, so an Add, Edit or Remove run after this finds no
        /// matching State case and changes no list.
        /// </summary>
        private void Common_List_Leave(object sender, EventArgs e)
        {
            ListBox e_list = (ListBox)sender;
            e_list.BackColor = SystemColors.Window;
            Action = State.UnSelected;
            e_list.SelectedIndex = -1;
        }
        #endregion



        /// <summary>
        /// Only user edits reach here; the new name is stored in Fx and announced through
        /// FunctionConfig.
        /// </summary>
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (UpdateInProgress == false)
            {
                Fx.FunctionName = Txt_Name.Text;
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

        // Check Name entry for the keys <>
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the key handled stops '<' and '>' from being typed into the name.
            if ((e.KeyChar == '<') ||
                (e.KeyChar == '>'))
                e.Handled = true;
        }

        /// <summary>
        /// SelectedIndex is stored as GateType directly because the items are always added in the
        /// order Or, And, XOr, matching 0, 1, 2.
        /// </summary>
        private void cbo_Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UpdateInProgress == false)
            {
                FxToEdit.GateType = cbo_GateType.SelectedIndex;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }

        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }

        /// <summary>
        /// Opens the add dialog for the list chosen by Action. The search list holds the outputs,
        /// then the inputs (each InsertRange puts its range at the front), then an entry for this
        /// function itself. StartForm's two check lists are seeded with the chosen list's current
        /// signals before the dialog runs. When AddListItem returns true the modified list is
        /// stored back; in both outcomes the hold flag is updated.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            Cap[0] = m_AddSignal.Text;
            Cap[3] = s_Polarity;
            Cap[2] = s_NoSignals;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;

            List<Fx_Signal> Searchable_SignalList = new List<Fx_Signal>();

            Searchable_SignalList.InsertRange(0, FxToEdit.GateInputs);
            Searchable_SignalList.InsertRange(0, FxToEdit.GateOutputs);
            int thisFxId = Fx.FunctionId;

            // Entry with Function origin and this function's id, added to the search list given to
            // AddListItem.
            Fx_Signal myFxSig = new Fx_Signal();
            myFxSig.Signal_Origin = (int)SignalOrigins.Function;
            myFxSig.Fx_ID = thisFxId;
            Searchable_SignalList.Add(myFxSig);


            // With Action UnSelected no case matches, and only the refresh at the end runs.
            switch (Action)
            {
                case State.GateInputs:
                    Cap[1] = L_GateInputs.Text;
                    List<Fx_Signal> FxSignalInput = FxToEdit.GateInputs;

                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();

                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal myFx in FxSignalInput)
                    {
                        StartForm.SignalTocheck.Add(myFx);
                        StartForm.SignalTocheckCancelAdded.Add(myFx);
                    }

                    // FindDupSignal.InputUnique here and OutputsUnique below are passed to
                    // AddListItem together with this function's id.
                    if (utils.AddListItem(ref list_GateInputs,
                                           ref FxSignalInput,
                                           Searchable_SignalList,
                                           Cap,
                                           FindDupSignal.InputUnique, thisFxId))
                    {
                        FxToEdit.GateInputs = FxSignalInput;
                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;


                case State.GateOutputs:
                    Cap[1] = L_GateOutputs.Text;
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    List<Fx_Signal> FxSignalOutput = FxToEdit.GateOutputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();

                    foreach (Fx_Signal myFx in FxSignalOutput)
                    {
                        StartForm.SignalTocheck.Add(myFx);
                        StartForm.SignalTocheckCancelAdded.Add(myFx);
                    }

                    if (utils.AddListItem(   ref list_GateOutputs,
                                            ref FxSignalOutput,
                                            Searchable_SignalList,
                                            Cap,
                                            FindDupSignal.OutputsUnique, thisFxId))
                    {
                        FxToEdit.GateOutputs = FxSignalOutput;
                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;
            }

            // Refreshes both lists from the stored data whatever the dialog returned.
            UpdateFormData();
        }


        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Opens the edit dialog for the chosen list; unlike add, the StartForm check lists are
        /// only cleared, not seeded, and the form is not refreshed afterwards.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();

            Cap[0] = m_Edit.Text;
            Cap[3] = s_Polarity;
            Cap[2] = s_NoSignals;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            int thisFxId = Fx.FunctionId;

            switch (Action)
            {
                case State.GateInputs:
                    Cap[1] = L_GateInputs.Text;
                    List<Fx_Signal> SignalToEditInp = FxToEdit.GateInputs;

                    // The list is passed by ref and assigned back, so whatever list EditSignal
                    // leaves becomes the stored inputs.
                    utils.EditSignal(ref list_GateInputs, ref SignalToEditInp, Cap, FindDupSignal.InputUnique, thisFxId);
                    FxToEdit.GateInputs = SignalToEditInp;
                    break;


                case State.GateOutputs:
                    Cap[1] = L_GateOutputs.Text;                    
                    List<Fx_Signal> SignalToEditOut = FxToEdit.GateOutputs;

                    utils.EditSignal(ref list_GateOutputs, ref SignalToEditOut, Cap, FindDupSignal.OutputsUnique, thisFxId);
                    FxToEdit.GateOutputs = SignalToEditOut;
                    break;

            }
            // Runs even when Action matched no list.
            LockThisFx();
        }


        /// <summary>
        /// Removes from the list chosen by Action; the hold flag is updated only when
        /// RemoveListItem returns true, but the form is always refreshed.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            int thisFxId = Fx.FunctionId;

            switch (Action)
            {
                case State.GateInputs:
                    if (utils.RemoveListItem(ref list_GateInputs, FxToEdit.GateInputs, s_Remove, thisFxId))
                        LockThisFx();
                    break;

                case State.GateOutputs:
                    if (utils.RemoveListItem(ref list_GateOutputs, FxToEdit.GateOutputs, s_Remove, thisFxId))
                        LockThisFx();
                    break;
            }
            UpdateFormData();
        }


        // used for export of configuration to a html readable format
        public string GetHtmlConfig(FunctionData ObjData)
        {
            // Returns an empty string unless the data holds an Fx_MultiGate.
            string Html = "";
            bool ListIsEven = true;

            if (ObjData.FunctionObject is ConfigLoader.Fx_MultiGate)
            {
                ConfigLoader.Fx_MultiGate MultiGate = (ConfigLoader.Fx_MultiGate)ObjData.FunctionObject;
                // Stays "---" when GateType is not 0, 1 or 2.
                string GateMode = "---";

                switch (MultiGate.GateType)
                {
                    case 0:
                        GateMode = s_GateOr;
                        break;
                    case 1:
                        GateMode = s_GateAnd;
                        break;
                    case 2:
                        GateMode = s_GateXOr;
                        break;
                }

                // Make header
                Html += utils.GetHtmlData(GateMode, G_MultiConfig.Text, L_GateFunction.Text);
                // ListIsEven is passed by ref to both calls, so the row alternation started in the
                // inputs continues into the outputs.
                Html += utils.GetHtmlSignalList(MultiGate.GateInputs, L_GateInputs.Text, ref ListIsEven);
                Html += utils.GetHtmlSignalList(MultiGate.GateOutputs, L_GateOutputs.Text, ref ListIsEven);
            }
            return Html;
        }

        //para add this definiton for the HTML page creation
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            // Always returns an empty string.
            string html_data = "";
            return html_data;
        }



        /// <summary>
        /// Each GetText call takes a key and a fallback text; the s_ strings are kept for the
        /// dialogs, the drop-down and the HTML export, and the drop-down is relabelled last while
        /// keeping its selection.
        /// </summary>
        private void ReadCaptions()
        {
            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName", "Function Name");

            m_AddSignal.Text = LanguageHolder.GetText("s_AddSignal", "Add signal");
            m_Edit.Text = LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // The remove text is kept both on the menu item and in s_Remove, which is the caption
            // passed to RemoveListItem.
            m_Remove.Text = s_Remove = LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            s_Polarity = LanguageHolder.GetText("s_Polarity", "Inverted signal");
            s_NoSignals = LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");

            L_GateFunction.Text = LanguageHolder.GetText("L_GateFunction", "Gate function");
            L_GateOutputs.Text = LanguageHolder.GetText("L_Outputs", "Outputs");
            L_GateInputs.Text = LanguageHolder.GetText("s_GateInputs", "Gate inputs");
            L_InfoMultiGate.Text = LanguageHolder.GetText("L_InfoMultiGate", "Multigate function And Or of multiple signals");
            G_MultiConfig.Text = LanguageHolder.GetText("G_MultiConfig", "Configuration");
            s_GateAnd = LanguageHolder.GetText("s_GateAnd", "[And] All signals must be set");
            s_GateOr = LanguageHolder.GetText("s_GateOr", "[Or]  At leaset One signal must be set");
            s_GateXOr = LanguageHolder.GetText("s_GateXOr", "[XOr] All signale must be equal");

            s_MultiGate = LanguageHolder.GetText("s_MultiGate", "MultiGate");
            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(UC_MultiGatesButtonDetails, LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));

            SetModeCboLanguage();
        }


        /// <summary>
        /// Collects the texts of both lists plus the function name as a filter; since the name is
        /// always added the count is at least one, so the LiveData window always opens.
        /// </summary>
        private void UC_MultigateClickEventDetails(object sender, EventArgs e)
        {
            IList<string> LiveDataFilter = Common.Utils.GetTextFromList(list_GateInputs, list_GateOutputs);
            LiveDataFilter.Add(Txt_Name.Text);
            if (LiveDataFilter.Count != 0)
            {
                StartForm.SetMyComandLiveDataFilter();
                LiveData_v2 aa = new LiveData_v2(StartForm.LiveData_Captions, LiveDataFilter);
                aa.Show();
            }
        }
        #region KeyEventActions
        /// <summary>
        /// Tab selects the first item of a non-empty list and sets editKeyToshow, so a following
        /// Return edits that item; the outputs handler below does the same.
        /// </summary>
        private void list_GateInputs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && list_GateInputs.Items.Count > 0) 
            {
                list_GateInputs.SetSelected(0, true);
                editKeyToshow = true;
            }
        }

        private void list_GateOutputs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && list_GateOutputs.Items.Count > 0)
            {
                list_GateOutputs.SetSelected(0, true);
                editKeyToshow = true;
            }
        }
        #endregion

        /// <summary>
        /// Public entry for showing a function; forwards to UpdateFormData(mplc).
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormData(mplc);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, which holds the context menu and the tooltip.
        /// </summary>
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
        /// Builds the layout and wires handlers: both lists share the PopUp menu and the Click,
        /// Enter, MouseHover and Leave handlers, and a double-click on either list runs Add.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_MultiGate));
            this.Group_Info = new System.Windows.Forms.GroupBox();
            this.L_GateFunction = new System.Windows.Forms.Label();
            this.cbo_GateType = new System.Windows.Forms.ComboBox();
            this.L_InfoMultiGate = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.button_help = new System.Windows.Forms.Button();
            this.G_MultiConfig = new System.Windows.Forms.GroupBox();
            this.list_GateInputs = new System.Windows.Forms.ListBox();
            this.PopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.L_GateInputs = new System.Windows.Forms.Label();
            this.L_GateOutputs = new System.Windows.Forms.Label();
            this.list_GateOutputs = new System.Windows.Forms.ListBox();
            this.UC_MultiGatesButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.G_MultiConfig.SuspendLayout();
            this.PopUp.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Info
            // 
            this.Group_Info.BackColor = System.Drawing.Color.Transparent;
            this.Group_Info.Controls.Add(this.L_GateFunction);
            this.Group_Info.Controls.Add(this.cbo_GateType);
            this.Group_Info.Controls.Add(this.L_InfoMultiGate);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_GateFunction
            // 
            this.L_GateFunction.AutoSize = true;
            this.L_GateFunction.BackColor = System.Drawing.Color.Transparent;
            this.L_GateFunction.Location = new System.Drawing.Point(209, 60);
            this.L_GateFunction.Name = "L_GateFunction";
            this.L_GateFunction.Size = new System.Drawing.Size(45, 13);
            this.L_GateFunction.TabIndex = 33;
            this.L_GateFunction.Text = "L_mode";
            // 
            // cbo_GateType
            // 
            this.cbo_GateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_GateType.FormattingEnabled = true;
            this.cbo_GateType.Location = new System.Drawing.Point(209, 77);
            this.cbo_GateType.Name = "cbo_GateType";
            this.cbo_GateType.Size = new System.Drawing.Size(178, 21);
            this.cbo_GateType.TabIndex = 1;
            this.cbo_GateType.SelectedIndexChanged += new System.EventHandler(this.cbo_Mode_SelectedIndexChanged);
            this.cbo_GateType.Click += new System.EventHandler(this.cbo_click_enter_hover);
            this.cbo_GateType.Enter += new System.EventHandler(this.cbo_click_enter_hover);
            this.cbo_GateType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_Mode_KeyDown);
            this.cbo_GateType.Leave += new System.EventHandler(this.cbo_Mode_Leave);
            this.cbo_GateType.MouseHover += new System.EventHandler(this.cbo_click_enter_hover);
            // 
            // L_InfoMultiGate
            // 
            this.L_InfoMultiGate.Location = new System.Drawing.Point(6, 16);
            this.L_InfoMultiGate.Name = "L_InfoMultiGate";
            this.L_InfoMultiGate.Size = new System.Drawing.Size(181, 82);
            this.L_InfoMultiGate.TabIndex = 6;
            this.L_InfoMultiGate.Text = "L_Info";
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.Size = new System.Drawing.Size(47, 13);
            this.L_FunctionName.TabIndex = 1;
            this.L_FunctionName.Text = "L_Name";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(209, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(178, 20);
            this.Txt_Name.TabIndex = 0;
            this.Txt_Name.Click += new System.EventHandler(this.Txt_Click_enter_Hover);
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Click_enter_Hover);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_Click_enter_Hover);
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 2;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // G_MultiConfig
            // 
            this.G_MultiConfig.BackColor = System.Drawing.Color.Transparent;
            this.G_MultiConfig.Controls.Add(this.list_GateInputs);
            this.G_MultiConfig.Controls.Add(this.L_GateInputs);
            this.G_MultiConfig.Controls.Add(this.L_GateOutputs);
            this.G_MultiConfig.Controls.Add(this.list_GateOutputs);
            this.G_MultiConfig.Location = new System.Drawing.Point(3, 145);
            this.G_MultiConfig.Name = "G_MultiConfig";
            this.G_MultiConfig.Size = new System.Drawing.Size(394, 394);
            this.G_MultiConfig.TabIndex = 1;
            this.G_MultiConfig.TabStop = false;
            this.G_MultiConfig.Text = "Group_InOut";
            // 
            // list_GateInputs
            // 
            this.list_GateInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_GateInputs.ContextMenuStrip = this.PopUp;
            this.list_GateInputs.FormattingEnabled = true;
            this.list_GateInputs.Location = new System.Drawing.Point(12, 36);
            this.list_GateInputs.Name = "list_GateInputs";
            this.list_GateInputs.Size = new System.Drawing.Size(360, 225);
            this.list_GateInputs.TabIndex = 0;
            this.list_GateInputs.Click += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            this.list_GateInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_GateInputs.Enter += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            this.list_GateInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_inputs_KeyDown);
            this.list_GateInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_GateInputs_KeyUp);
            this.list_GateInputs.Leave += new System.EventHandler(this.Common_List_Leave);
            this.list_GateInputs.MouseHover += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            // 
            // PopUp
            // 
            this.PopUp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddSignal,
            this.m_Edit,
            this.m_Remove});
            this.PopUp.Name = "PopUp";
            this.PopUp.Size = new System.Drawing.Size(147, 70);
            // 
            // m_AddSignal
            // 
            this.m_AddSignal.Image = ((System.Drawing.Image)(resources.GetObject("m_AddSignal.Image")));
            this.m_AddSignal.Name = "m_AddSignal";
            this.m_AddSignal.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.m_AddSignal.Size = new System.Drawing.Size(146, 22);
            this.m_AddSignal.Text = "Add";
            this.m_AddSignal.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.Name = "m_Edit";
            this.m_Edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_Edit.Size = new System.Drawing.Size(146, 22);
            this.m_Edit.Text = "m_Edit";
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
            // L_GateInputs
            // 
            this.L_GateInputs.AutoSize = true;
            this.L_GateInputs.BackColor = System.Drawing.Color.Transparent;
            this.L_GateInputs.Location = new System.Drawing.Point(12, 20);
            this.L_GateInputs.Name = "L_GateInputs";
            this.L_GateInputs.Size = new System.Drawing.Size(48, 13);
            this.L_GateInputs.TabIndex = 2;
            this.L_GateInputs.Text = "L_Inputs";
            // 
            // L_GateOutputs
            // 
            this.L_GateOutputs.AutoSize = true;
            this.L_GateOutputs.BackColor = System.Drawing.Color.Transparent;
            this.L_GateOutputs.Location = new System.Drawing.Point(12, 281);
            this.L_GateOutputs.Name = "L_GateOutputs";
            this.L_GateOutputs.Size = new System.Drawing.Size(57, 13);
            this.L_GateOutputs.TabIndex = 3;
            this.L_GateOutputs.Text = "L_OutPuts";
            // 
            // list_GateOutputs
            // 
            this.list_GateOutputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_GateOutputs.ContextMenuStrip = this.PopUp;
            this.list_GateOutputs.FormattingEnabled = true;
            this.list_GateOutputs.Location = new System.Drawing.Point(12, 295);
            this.list_GateOutputs.Name = "list_GateOutputs";
            this.list_GateOutputs.Size = new System.Drawing.Size(360, 82);
            this.list_GateOutputs.TabIndex = 1;
            this.list_GateOutputs.Click += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            this.list_GateOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_GateOutputs.Enter += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            this.list_GateOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Outputs_KeyDown);
            this.list_GateOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_GateOutputs_KeyUp);
            this.list_GateOutputs.Leave += new System.EventHandler(this.Common_List_Leave);
            this.list_GateOutputs.MouseHover += new System.EventHandler(this.Common_List_Click_Enter_Hover);
            // 
            // UC_MultiGatesButtonDetails
            // 
            this.UC_MultiGatesButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_MultiGatesButtonDetails.BackgroundImage")));
            this.UC_MultiGatesButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_MultiGatesButtonDetails.Enabled = false;
            this.UC_MultiGatesButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_MultiGatesButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_MultiGatesButtonDetails.Name = "UC_MultiGatesButtonDetails";
            this.UC_MultiGatesButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_MultiGatesButtonDetails.TabIndex = 40;
            this.UC_MultiGatesButtonDetails.UseVisualStyleBackColor = true;
            this.UC_MultiGatesButtonDetails.Click += new System.EventHandler(this.UC_MultigateClickEventDetails);
            // 
            // UC_MultiGate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_MultiGatesButtonDetails);
            this.Controls.Add(this.G_MultiConfig);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.Group_Info);
            this.Name = "UC_MultiGate";
            this.Size = new System.Drawing.Size(400, 650);
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.G_MultiConfig.ResumeLayout(false);
            this.G_MultiConfig.PerformLayout();
            this.PopUp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer-created controls.
        /// </summary>
        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoMultiGate;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox G_MultiConfig;
        private System.Windows.Forms.ListBox list_GateInputs;
        private System.Windows.Forms.Label L_GateInputs;
        private System.Windows.Forms.Label L_GateOutputs;
        private System.Windows.Forms.ListBox list_GateOutputs;
        private System.Windows.Forms.ComboBox cbo_GateType;
        private System.Windows.Forms.Label L_GateFunction;
        private System.Windows.Forms.ContextMenuStrip PopUp;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Button UC_MultiGatesButtonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
