/*
 * Lets the user edit a toggle function: its name plus two signal lists, inputs and outputs, held
 * by an Fx_Toggle object. FxToShow loads the function from the FunctionConfig singleton, and
 * UpdateFormData copies its name and signals into the controls. Clicking, entering or hovering
 * over a list records that list in Action. The add, edit and remove commands then work only on
 * that list and finish with LockThisFx, which stores whether the function holds configuration. The
 * control also builds HTML rows describing a toggle, and redraws itself when signals, the language
 * or the live-data button state change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using Common;
using ZendeZo.Communication;
namespace ZendeZo.UserControls
{
	public class UC_Toggle : UserControl
	{
		private const string cThisFormName = "Fx_Toggle";
		/// <summary>
		/// Settings object owned by StartForm; its language event makes this control reload all
		/// captions.
		/// </summary>
		private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
		private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
		private SignalConfig mySignals = SignalConfig.GetInstance();
		private FunctionConfig myFunctions = FunctionConfig.GetInstance();
		private UserControl_utilities utils = new UserControl_utilities();
		/// <summary>
		/// Function being edited; it is replaced each time UpdateFormOnEntry runs, and its
		/// FunctionId is passed to the signal dialogs.
		/// </summary>
		private FunctionData Fx = new FunctionData();
		/// <summary>
		/// Stays -1 until a function has been shown.
		/// </summary>
		private int ThisFunctionId = -1;
		/// <summary>
		/// The toggle object cast from Fx.FunctionObject; while it is null, UpdateFormData leaves
		/// the controls unchanged.
		/// </summary>
		private Fx_Toggle FxToEdit;
		/// <summary>
		/// Chooses what Enter does in a list: true edits the selected signal, false adds a new one.
		/// </summary>
		private bool editKeyToshow;
		/// <summary>
		/// True while the form writes into its own controls, so Txt_Name_TextChanged does not write
		/// the name back or raise a name-changed event.
		/// </summary>
		private bool UpdateInProgress;
		private string s_LocalizedKindOfFuntion = "";
		private string s_Remove = "";
		private string s_Polarity = "";
		private string s_NoSignals = "";
		private string s_Ok = "";
		private string s_Cancel = "";
		private string s_MainInput = "";
		private string s_MainStatus = "";
		/// <summary>
		/// Captions passed to the signal dialogs: 0 title, 1 list label, 2 no-signals text, 3
		/// polarity, 6 Ok, 7 Cancel; no other index is set here.
		/// </summary>
		private string[] Cap = new string[15];
		/// <summary>
		/// List that last took a click, focus or hover; add, edit and remove switch on it and do
		/// nothing when it is UnSelected.
		/// </summary>
		private State Action;
		public delegate void HelpReguest(string HelpWhat);
		public event HelpReguest helprequired;
		private IContainer components;
		private ListBox lstInputs;
		private ListBox lstOutputs;
		private Label lblInputs;
		private Label lblOutputs;
		private ListBox list_PirInputs;
		private ListBox list_RealTimeSignals;
		private GroupBox grpHeadInfo;
		private Label lblFunctionName;
		private TextBox txtFunctionName;
		private Button button_help;
		private Label L_PirTime;
		private Label L_LuxOnLevel;
		private ListBox list_LuxInput;
		private ContextMenuStrip PopUpMenu;
		private ToolStripMenuItem m_AddSignal;
		private ToolStripMenuItem m_Remove;
		private Label lblHeadInfo;
		private GroupBox G_PirInputs;
		private GroupBox G_RealTimeSignals;
		private Label L_Seconds;
		private Label L_Minutes;
		private Label L_Hours;
		private NumericUpDown num_hours;
		private NumericUpDown num_sec;
		private NumericUpDown num_Min;
		private NumericUpDown num_LuxOffLevel;
		private NumericUpDown num_LuxOnLevel;
		private Label L_Param;
		private ToolStripMenuItem m_Edit;
		private GroupBox G_LuxInput;
		private Label L_LuxOffLevel;
		private ListBox list_AutoOverride;
		private Label L_AutoOverride;
		private CheckBox chk_PirSwitchOn;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Button UC_ToogleButtonDetails;
        private ToolTip toolTip1;
		/// <summary>
		/// Removes the second tab page, so only the basic I/O page shows. It tags the two lists
		/// with their State so the shared list handlers know which list raised them. It loads
		/// captions and then subscribes to the signal, language and dispatcher events.
		/// </summary>
		public UC_Toggle()
		{
			InitializeComponent();
			this.tabControl1.TabPages.RemoveAt(1);
			this.lstInputs.Tag = State.Inputs;
			this.lstOutputs.Tag = State.Outputs;
			ReadCaptions();
			this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
			this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
			CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
		}
        /// <summary>
        /// The details button starts disabled; this message turns it on or off, and its Tag must
        /// hold a bool for the cast to work.
        /// </summary>
        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            switch (e.Action)
            {
                case CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged:
                    this.UC_ToogleButtonDetails.Enabled = (bool)(e.Tag);
                    break;
            }
        }

		/// <summary>
		/// Fetches the dispatcher singleton on every access.
		/// </summary>
		private CustomDispatcher CDispatcher { 
            get { return CustomDispatcher.GetInstance(); } 
        }
        void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
		{
			this.ReadCaptions();
		}
		public void FxToShow(ModuleLocation mplc)
		{
			UpdateFormOnEntry(mplc);
		}
		/// <summary>
		/// Only Signal_Changed refreshes the form; other reasons are ignored.
		/// </summary>
		private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
		{
			switch (Info.IrqReason) {
			case SignalConfig.EventReason.Signal_Changed:
				this.UpdateFormData();
				break;
			}
		}
		/// <summary>
		/// If the stored function has no name, the location's name is used instead. The cast throws
		/// if FunctionObject is a different kind of function. UpdateInProgress covers the whole
		/// load.
		/// </summary>
		private void UpdateFormOnEntry(ModuleLocation mplc)
		{
			this.UpdateInProgress = true;
			this.ThisFunctionId = mplc.FunctionId;
			string text = mplc.FunctionName;
			// Header reads "<kind> - <building> <floor> <room>", using the kind text set by
			// ReadCaptions.
			this.grpHeadInfo.Text = this.s_LocalizedKindOfFuntion + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
			this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
			if (Fx.FunctionName == "" || Fx.FunctionName == null) {
				Fx.FunctionName = text;
			}
			this.FxToEdit = (Fx_Toggle) Fx.FunctionObject;
			this.UpdateFormData();
			this.UpdateInProgress = false;
		}
		/// <summary>
		/// Also clears L_Param. It sets UpdateInProgress itself, so it is safe to call from the
		/// signal-change event too.
		/// </summary>
		private void UpdateFormData()
		{
			if (this.FxToEdit != null) {
				this.UpdateInProgress = true;
				this.txtFunctionName.Text = Fx.FunctionName;
				this.L_Param.Text = "";
				this.utils.Fill_Listbox_with_signals(ref this.lstInputs, this.FxToEdit.Inputs);
				this.utils.Fill_Listbox_with_signals(ref this.lstOutputs, this.FxToEdit.Outputs);
				this.UpdateInProgress = false;
			}
		}
		/// <summary>
		/// Asks the toggle whether it now holds configuration and stores that flag against this
		/// function's id in FunctionConfig.
		/// </summary>
		private void LockThisFx()
		{
			bool HoldsConfig = this.FxToEdit.HoldsConfig(this.FxToEdit);
			this.myFunctions.SetFxHoldData(this.ThisFunctionId, HoldsConfig);
		}
		private void button_help_Click(object sender, EventArgs e)
		{
			if (this.helprequired != null) {
				this.helprequired("Fx_Toggle");
			}
		}
		/// <summary>
		/// Enter in the name box moves focus to the tab control; there, Enter on the first page
		/// moves on to lstInputs.
		/// </summary>
		private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				this.tabControl1.Select();
			}
		}
		private void tabControl1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return && this.tabControl1.SelectedIndex == 0) {
				this.lstInputs.Select();
			}
		}
		private void list_Inputs_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				if (this.editKeyToshow) {
					this.m_Edit_ClickMethod();
				} else {
					this.m_Add_ClickMethod();
				}
			}
		}
		private void list_Outputs_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				if (this.editKeyToshow) {
					this.m_Edit_ClickMethod();
				} else {
					this.m_Add_ClickMethod();
				}
			}
		}
		private void L_AutoOverride_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void list_PirInputs_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void list_LuxInput_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void list_RT_Inputs_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void num_hours_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void num_Min_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void num_sec_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void num_LuxOn_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void num_LuxOff_KeyDown(object sender, KeyEventArgs e)
		{
		}
		private void chk_AllowPirToSwitchOn_KeyDown(object sender, KeyEventArgs e)
		{
		}
		/// <summary>
		/// Shared Click/Enter/MouseHover handler for the list boxes. It highlights and focuses the
		/// list and reads its Tag into Action. Edit shows only for inputs or outputs with a
		/// selection, and Remove for any selection. For example, hovering over lstOutputs with an
		/// item selected sets Action to Outputs, shows both items, and makes Enter edit that item.
		/// </summary>
		private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = Color.PowderBlue;
			listBox.Focus();
			Action = (State)listBox.Tag;
			editKeyToshow = (this.m_Edit.Visible = (Action == State.Inputs || Action == State.Outputs) && listBox.SelectedIndex >= 0);
			this.m_Remove.Visible = (listBox.SelectedIndex >= 0);
		}
		private void Txt_Name_Enter(object sender, EventArgs e)
		{
			this.txtFunctionName.BackColor = Color.PowderBlue;
			this.txtFunctionName.Focus();
		}
		private void Txt_Name_Leave(object sender, EventArgs e)
		{
			this.txtFunctionName.BackColor = SystemColors.Window;
		}
		/// <summary>
		/// Resets Action and clears the selection on leaving, so a later command does nothing until
		/// a list is entered again.
		/// </summary>
		private void Common_ListBoxLeave(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = SystemColors.Window;
			this.Action = State.UnSelected;
			listBox.SelectedIndex = -1;
		}
		private void num_hours_Leave(object sender, EventArgs e)
		{
		}
		private void num_hours_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Writes the typed name into Fx and announces the change, unless the form itself is
		/// filling the box.
		/// </summary>
		private void Txt_Name_TextChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress) {
				Fx.FunctionName = this.txtFunctionName.Text;
				this.myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
			}
		}
		/// <summary>
		/// Drops typed '&lt;' and '&gt;' characters; this handler does not see pasted text.
		/// </summary>
		private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '<' || e.KeyChar == '>') {
				e.Handled = true;
			}
		}
		private void num_hours_ValueChanged(object sender, EventArgs e)
		{
		}
		private void num_LuxOn_ValueChanged(object sender, EventArgs e)
		{
		}
		private void num_LuxOff_ValueChanged(object sender, EventArgs e)
		{
		}
		private void chk_AllowPirToSwitchOn_CheckedChanged(object sender, EventArgs e)
		{
		}
		private void m_Add_Click(object sender, EventArgs e)
		{
			this.m_Add_ClickMethod();
		}
		/// <summary>
		/// Puts outputs ahead of inputs, then appends a blank signal with Signal_Origin 1 tied to
		/// this function. For inputs [a,b] and outputs [c], the list becomes [c,a,b,new].
		/// </summary>
		private void m_Add_ClickMethod()
		{
			this.Cap[0] = this.m_AddSignal.Text;
			this.Cap[3] = this.s_Polarity;
			this.Cap[2] = this.s_NoSignals;
			this.Cap[6] = this.s_Ok;
			this.Cap[7] = this.s_Cancel;
			List<Fx_Signal> newFxSignal = new List<Fx_Signal>();
			newFxSignal.InsertRange(0, this.FxToEdit.Inputs);
			newFxSignal.InsertRange(0, this.FxToEdit.Outputs);
			int thisFxId = Fx.FunctionId;
			Fx_Signal temp = new Fx_Signal();
			temp.Signal_Origin = 1;
			temp.Fx_ID = thisFxId;
			newFxSignal.Add(temp);
			List<Fx_Signal> Signals;
			switch (this.Action) {
			case State.Inputs:
				this.Cap[1] = this.lblInputs.Text;
				Signals = this.FxToEdit.Inputs;
				// StartForm's two check lists are reloaded with the chosen list's current signals
				// before the dialog opens.
				StartForm.SignalTocheck.Clear();
				StartForm.SignalTocheckCancelAdded.Clear();
				Cursor.Current = Cursors.WaitCursor;
				foreach (Fx_Signal fxToCheck in Signals) {
					StartForm.SignalTocheck.Add(fxToCheck);
					StartForm.SignalTocheckCancelAdded.Add(fxToCheck);
				}
				// The list is stored back only when AddListItem reports success; LockThisFx runs
				// in both cases.
				if (this.utils.AddListItem(ref this.lstInputs, ref Signals, newFxSignal, this.Cap, FindDupSignal.Toggle_Input, thisFxId)) {
					this.FxToEdit.Inputs = Signals;
					this.LockThisFx();
					break;
				}
				this.LockThisFx();
				break;
			case State.Outputs:
				this.Cap[1] = this.lblOutputs.Text;
				Signals = this.FxToEdit.Outputs;
				StartForm.SignalTocheck.Clear();
				StartForm.SignalTocheckCancelAdded.Clear();
				Cursor.Current = Cursors.WaitCursor;
				foreach (Fx_Signal current in Signals) {
					StartForm.SignalTocheck.Add(current);
					StartForm.SignalTocheckCancelAdded.Add(current);
				}
				if (this.utils.AddListItem(ref this.lstOutputs, ref Signals, newFxSignal, this.Cap, FindDupSignal.Toggle_Output, thisFxId)) {
					this.FxToEdit.Outputs = Signals;
					this.LockThisFx();
					break;
				}
				this.LockThisFx();
				break;
			}
			// Redraws both lists whatever the dialog result was.
			this.UpdateFormData();
		}
		private void m_edit_Click(object sender, EventArgs e)
		{
			this.m_Edit_ClickMethod();
		}
		/// <summary>
		/// Unlike adding, editing empties StartForm's two check lists without refilling them. It
		/// writes the possibly replaced list back and always calls LockThisFx.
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
			int fxId = this.Fx.FunctionId;
			List<Fx_Signal> Signals;
			switch (this.Action) {
			case State.Outputs:
				this.Cap[1] = this.lblOutputs.Text;
				Signals = this.FxToEdit.Outputs;
				this.utils.EditSignal(ref this.lstOutputs, ref Signals, this.Cap, FindDupSignal.Toggle_Output, fxId);
				this.FxToEdit.Outputs = Signals;
				break;
			case State.Inputs:
				this.Cap[1] = this.lblInputs.Text;
				Signals = this.FxToEdit.Inputs;
				this.utils.EditSignal(ref this.lstInputs, ref Signals, this.Cap, FindDupSignal.Toggle_Input, fxId);
				this.FxToEdit.Inputs = Signals;
				break;
			}
			this.LockThisFx();
		}
		/// <summary>
		/// LockThisFx runs only when RemoveListItem reports a removal; the lists are redrawn either
		/// way.
		/// </summary>
		private void m_Remove_Click(object sender, EventArgs e)
		{
			int fxId = this.Fx.FunctionId;
			switch (this.Action) {
			case State.Inputs:
				if (this.utils.RemoveListItem(ref this.lstInputs, this.FxToEdit.Inputs, this.s_Remove, fxId)) {
					this.LockThisFx();
				}
				break;
			case State.Outputs:
				if (this.utils.RemoveListItem(ref this.lstOutputs, this.FxToEdit.Outputs, this.s_Remove, fxId)) {
					this.LockThisFx();
				}
				break;
			}
			this.UpdateFormData();
		}
		/// <summary>
		/// Works on any FunctionData passed in, not only the one being edited; for a non-toggle it
		/// returns an empty string. The flag is shared by reference between the input and output
		/// calls.
		/// </summary>
		public string GetHtmlConfig(FunctionData ObjData)
		{
			string text = "";
			bool flag = false;
			if (ObjData.FunctionObject is Fx_Toggle) {
				Fx_Toggle fx_Toggle = (Fx_Toggle)ObjData.FunctionObject;
				text += this.utils.GetHtmlSignalList(fx_Toggle.Inputs, this.lblInputs.Text, ref flag);
				text += this.utils.GetHtmlSignalList(fx_Toggle.Outputs, this.lblOutputs.Text, ref flag);
			}
			return text;
		}
		/// <summary>
		/// Emits two digital rows, read status and write main input, both addressed "fxNo,0,0";
		/// fxNo 12 gives "12,0,0".
		/// </summary>
		public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
		{
			string text = "";
			string sFxID = fxNo.ToString();
			string sLocalized_Read = this.LanguageHolder.GetText("s_Read", "Read");
			string sLocalized_Write = this.LanguageHolder.GetText("s_Write", "Write");
			string sLocalized_Digital = this.LanguageHolder.GetText("s_Digital", "Digital");
			Fx_Toggle fx_Toggle = (Fx_Toggle)ObjData.FunctionObject;
			text += this.utils.GetHtmlData("", sLocalized_Read + " " + this.s_MainStatus, sLocalized_Digital, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Write + " " + this.s_MainInput, sLocalized_Digital, sFxID + ",0,0");
			return text;
		}
		/// <summary>
		/// Each GetText call takes a key and a default text. Chained assignments keep some results
		/// in fields for later dialogs and HTML. Resetting grpHeadInfo drops the location suffix
		/// until a function is shown again.
		/// </summary>
		private void ReadCaptions()
		{
			this.lblFunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
			this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
			this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
			this.m_Remove.Text = (this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal"));
			this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
			this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
			this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
			this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
			this.lblInputs.Text = this.LanguageHolder.GetText("L_Inputs", "On/Off signals");
			this.lblOutputs.Text = this.LanguageHolder.GetText("L_Outputs", "Controlled outputs");
			this.grpHeadInfo.Text = (this.s_LocalizedKindOfFuntion = this.LanguageHolder.GetText("s_ToggleFunction", "Toggle function"));
			this.lblHeadInfo.Text = this.LanguageHolder.GetText("L_InfoFxToggle", "Automated simple on/off switching.");
			this.tabControl1.TabPages[0].Text = this.LanguageHolder.GetText("Group_InOut", "Basic I/O signals");
			this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
			this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");

            toolTip1.SetToolTip(button_help, this.LanguageHolder.GetText("s_Help", "Help"));
            this.toolTip1.SetToolTip(this.UC_ToogleButtonDetails, this.LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
		}
		/// <summary>
		/// Gathers the texts of both lists plus the function name, sets the live-data filter on
		/// StartForm, and opens a new LiveData_v2 window limited to those names.
		/// </summary>
		private void UC_ToogleClickEventDetails(object sender, EventArgs e)
		{			
			IList<string> _SelectedFxName = Common.Utils.GetTextFromList(new ListBox[] {this.lstInputs,this.lstOutputs});

			_SelectedFxName.Add(this.txtFunctionName.Text);
			if (_SelectedFxName.Count > 0)
			{
				StartForm.SetMyComandLiveDataFilter();
				LiveData_v2 ld = new  LiveData_v2(StartForm.LiveData_Captions, _SelectedFxName);
				ld.Show();
			}
		}
		/// <summary>
		/// Tab into a non-empty list selects its first item and makes Enter edit it.
		/// </summary>
		private void lstInputs_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab && this.lstInputs.Items.Count > 0) {
				this.lstInputs.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		private void lstOutputs_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab && this.lstOutputs.Items.Count > 0) {
				this.lstOutputs.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		private void list_AutoOverride_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab && this.list_AutoOverride.Items.Count > 0) {
				this.list_AutoOverride.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		private void list_PirInputs_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab && this.list_PirInputs.Items.Count > 0) {
				this.list_PirInputs.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		private void list_RealTimeSignals_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Tab && this.list_RealTimeSignals.Items.Count > 0) {
				this.list_RealTimeSignals.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// All list boxes share PopUpMenu and the Click/Enter/Hover/Leave handlers. The hour box
		/// allows 0 to 11, minutes and seconds 0 to 59, and lux levels 0 to 100000. The second tab
		/// page is built here and removed in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Toggle));
			this.lstInputs = new System.Windows.Forms.ListBox();
			this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
			this.lstOutputs = new System.Windows.Forms.ListBox();
			this.lblInputs = new System.Windows.Forms.Label();
			this.lblOutputs = new System.Windows.Forms.Label();
			this.list_PirInputs = new System.Windows.Forms.ListBox();
			this.list_RealTimeSignals = new System.Windows.Forms.ListBox();
			this.grpHeadInfo = new System.Windows.Forms.GroupBox();
			this.lblHeadInfo = new System.Windows.Forms.Label();
			this.lblFunctionName = new System.Windows.Forms.Label();
			this.txtFunctionName = new System.Windows.Forms.TextBox();
			this.L_LuxOnLevel = new System.Windows.Forms.Label();
			this.L_PirTime = new System.Windows.Forms.Label();
			this.button_help = new System.Windows.Forms.Button();
			this.list_LuxInput = new System.Windows.Forms.ListBox();
			this.list_AutoOverride = new System.Windows.Forms.ListBox();
			this.L_AutoOverride = new System.Windows.Forms.Label();
			this.G_PirInputs = new System.Windows.Forms.GroupBox();
			this.chk_PirSwitchOn = new System.Windows.Forms.CheckBox();
			this.num_sec = new System.Windows.Forms.NumericUpDown();
			this.num_Min = new System.Windows.Forms.NumericUpDown();
			this.num_hours = new System.Windows.Forms.NumericUpDown();
			this.L_Hours = new System.Windows.Forms.Label();
			this.L_Seconds = new System.Windows.Forms.Label();
			this.L_Minutes = new System.Windows.Forms.Label();
			this.G_RealTimeSignals = new System.Windows.Forms.GroupBox();
			this.L_Param = new System.Windows.Forms.Label();
			this.num_LuxOffLevel = new System.Windows.Forms.NumericUpDown();
			this.num_LuxOnLevel = new System.Windows.Forms.NumericUpDown();
			this.G_LuxInput = new System.Windows.Forms.GroupBox();
			this.L_LuxOffLevel = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.UC_ToogleButtonDetails = new System.Windows.Forms.Button();
			this.toolTip1 = new ToolTip(this.components);
			this.PopUpMenu.SuspendLayout();
			this.grpHeadInfo.SuspendLayout();
			this.G_PirInputs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).BeginInit();
			this.G_RealTimeSignals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOffLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOnLevel)).BeginInit();
			this.G_LuxInput.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			this.lstInputs.BackColor = System.Drawing.SystemColors.Window;
			this.lstInputs.ContextMenuStrip = this.PopUpMenu;
			this.lstInputs.FormattingEnabled = true;
			this.lstInputs.Location = new System.Drawing.Point(9, 47);
			this.lstInputs.Name = "lstInputs";
			this.lstInputs.Size = new System.Drawing.Size(360, 82);
			this.lstInputs.TabIndex = 0;
			this.lstInputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.lstInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.lstInputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.lstInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Inputs_KeyDown);
			this.lstInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstInputs_KeyUp);
			this.lstInputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.lstInputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
			{
				this.m_AddSignal,
				this.m_Edit,
				this.m_Remove
			});
			this.PopUpMenu.Name = "contextMenuStrip1";
			this.PopUpMenu.Size = new System.Drawing.Size(147, 70);

			this.m_AddSignal.Name = "m_AddSignal";
			this.m_AddSignal.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
			this.m_AddSignal.Size = new System.Drawing.Size(146, 22);
			this.m_AddSignal.Text = "Add";
			this.m_AddSignal.Click += new System.EventHandler(this.m_Add_Click);
			this.m_Edit.Name = "m_Edit";
			this.m_Edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.m_Edit.Size = new System.Drawing.Size(146, 22);
			this.m_Edit.Text = "Edit";
			this.m_Edit.Click += new System.EventHandler(this.m_edit_Click);
			this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
			this.m_Remove.Name = "m_Remove";
			this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.m_Remove.Size = new System.Drawing.Size(141, 22);
			this.m_Remove.Text = "Remove";
			this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
			this.lstOutputs.BackColor = System.Drawing.SystemColors.Window;
			this.lstOutputs.ContextMenuStrip = this.PopUpMenu;
			this.lstOutputs.FormattingEnabled = true;
			this.lstOutputs.Location = new System.Drawing.Point(9, 166);
			this.lstOutputs.Name = "lstOutputs";
			this.lstOutputs.Size = new System.Drawing.Size(360, 82);
			this.lstOutputs.TabIndex = 2;
			this.lstOutputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.lstOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.lstOutputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.lstOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Outputs_KeyDown);
			this.lstOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lstOutputs_KeyUp);
			this.lstOutputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.lstOutputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.lblInputs.AutoSize = true;
			this.lblInputs.BackColor = System.Drawing.Color.Transparent;
			this.lblInputs.Location = new System.Drawing.Point(11, 30);
			this.lblInputs.Name = "lblInputs";
			this.lblInputs.Size = new System.Drawing.Size(46, 13);
			this.lblInputs.TabIndex = 2;
			this.lblInputs.Text = "lblInputs";
			this.lblOutputs.AutoSize = true;
			this.lblOutputs.BackColor = System.Drawing.Color.Transparent;
			this.lblOutputs.Location = new System.Drawing.Point(11, 150);
			this.lblOutputs.Name = "lblOutputs";
			this.lblOutputs.Size = new System.Drawing.Size(54, 13);
			this.lblOutputs.TabIndex = 3;
			this.lblOutputs.Text = "lblOutputs";
			this.list_PirInputs.AllowDrop = true;
			this.list_PirInputs.BackColor = System.Drawing.SystemColors.Window;
			this.list_PirInputs.ContextMenuStrip = this.PopUpMenu;
			this.list_PirInputs.FormattingEnabled = true;
			this.list_PirInputs.Location = new System.Drawing.Point(6, 19);
			this.list_PirInputs.Name = "list_PirInputs";
			this.list_PirInputs.Size = new System.Drawing.Size(360, 56);
			this.list_PirInputs.TabIndex = 0;
			this.list_PirInputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_PirInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.list_PirInputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_PirInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_PirInputs_KeyDown);
			this.list_PirInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_PirInputs_KeyUp);
			this.list_PirInputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.list_PirInputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_RealTimeSignals.BackColor = System.Drawing.SystemColors.Window;
			this.list_RealTimeSignals.ContextMenuStrip = this.PopUpMenu;
			this.list_RealTimeSignals.FormattingEnabled = true;
			this.list_RealTimeSignals.Location = new System.Drawing.Point(9, 19);
			this.list_RealTimeSignals.Name = "list_RealTimeSignals";
			this.list_RealTimeSignals.Size = new System.Drawing.Size(360, 56);
			this.list_RealTimeSignals.TabIndex = 0;
            this.list_RealTimeSignals.Visible = false;
			this.list_RealTimeSignals.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_RealTimeSignals.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.list_RealTimeSignals.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_RealTimeSignals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_RT_Inputs_KeyDown);
			this.list_RealTimeSignals.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_RealTimeSignals_KeyUp);
			this.list_RealTimeSignals.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.list_RealTimeSignals.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.grpHeadInfo.BackColor = System.Drawing.Color.Transparent;
			this.grpHeadInfo.Controls.Add(this.lblHeadInfo);
			this.grpHeadInfo.Controls.Add(this.lblFunctionName);
			this.grpHeadInfo.Controls.Add(this.txtFunctionName);
			this.grpHeadInfo.Location = new System.Drawing.Point(3, 3);
			this.grpHeadInfo.Name = "grpHeadInfo";
			this.grpHeadInfo.Size = new System.Drawing.Size(394, 112);
			this.grpHeadInfo.TabIndex = 0;
			this.grpHeadInfo.TabStop = false;
			this.grpHeadInfo.Text = "grpHead";
			this.lblHeadInfo.Location = new System.Drawing.Point(6, 16);
			this.lblHeadInfo.Name = "lblHeadInfo";
			this.lblHeadInfo.Size = new System.Drawing.Size(197, 91);
			this.lblHeadInfo.TabIndex = 6;
			this.lblHeadInfo.Text = "lblHead";
			this.lblFunctionName.AutoSize = true;
			this.lblFunctionName.Location = new System.Drawing.Point(209, 16);
			this.lblFunctionName.Name = "lblFunctionName";
			this.lblFunctionName.Size = new System.Drawing.Size(47, 13);
			this.lblFunctionName.TabIndex = 1;
			this.lblFunctionName.Text = "L_Name";
			this.txtFunctionName.Location = new System.Drawing.Point(209, 32);
			this.txtFunctionName.Name = "txtFunctionName";
			this.txtFunctionName.Size = new System.Drawing.Size(178, 20);
			this.txtFunctionName.TabIndex = 0;
			this.txtFunctionName.Click += new System.EventHandler(this.Txt_Name_Enter);
			this.txtFunctionName.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
			this.txtFunctionName.Enter += new System.EventHandler(this.Txt_Name_Enter);
			this.txtFunctionName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
			this.txtFunctionName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
			this.txtFunctionName.Leave += new System.EventHandler(this.Txt_Name_Leave);
			this.txtFunctionName.MouseHover += new System.EventHandler(this.Txt_Name_Enter);
			this.L_LuxOnLevel.AutoSize = true;
			this.L_LuxOnLevel.Location = new System.Drawing.Point(157, 42);
			this.L_LuxOnLevel.Name = "L_LuxOnLevel";
			this.L_LuxOnLevel.Size = new System.Drawing.Size(76, 13);
			this.L_LuxOnLevel.TabIndex = 4;
			this.L_LuxOnLevel.Text = "L_LuxOnLevel";
			this.L_PirTime.AutoSize = true;
			this.L_PirTime.Location = new System.Drawing.Point(8, 82);
			this.L_PirTime.Name = "L_PirTime";
			this.L_PirTime.Size = new System.Drawing.Size(70, 13);
			this.L_PirTime.TabIndex = 0;
			this.L_PirTime.Text = "Off delay PIR";
			this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.button_help.Location = new System.Drawing.Point(372, 120);
			this.button_help.Name = "button_help";
			this.button_help.Size = new System.Drawing.Size(24, 24);
			this.button_help.TabIndex = 2;
			this.button_help.Text = "?";
			this.button_help.UseVisualStyleBackColor = true;
			this.button_help.Click += new System.EventHandler(this.button_help_Click);
			this.list_LuxInput.BackColor = System.Drawing.SystemColors.Window;
			this.list_LuxInput.ContextMenuStrip = this.PopUpMenu;
			this.list_LuxInput.FormattingEnabled = true;
			this.list_LuxInput.Location = new System.Drawing.Point(5, 19);
			this.list_LuxInput.Name = "list_LuxInput";
			this.list_LuxInput.Size = new System.Drawing.Size(360, 17);
			this.list_LuxInput.TabIndex = 0;
			this.list_LuxInput.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_LuxInput.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.list_LuxInput.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_LuxInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_LuxInput_KeyDown);
			this.list_LuxInput.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.list_LuxInput.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_AutoOverride.BackColor = System.Drawing.SystemColors.Window;
			this.list_AutoOverride.ContextMenuStrip = this.PopUpMenu;
			this.list_AutoOverride.FormattingEnabled = true;
			this.list_AutoOverride.Location = new System.Drawing.Point(9, 36);
			this.list_AutoOverride.Name = "list_AutoOverride";
			this.list_AutoOverride.Size = new System.Drawing.Size(360, 56);
			this.list_AutoOverride.TabIndex = 0;
			this.list_AutoOverride.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_AutoOverride.DoubleClick += new System.EventHandler(this.m_Add_Click);
			this.list_AutoOverride.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.list_AutoOverride.KeyDown += new System.Windows.Forms.KeyEventHandler(this.L_AutoOverride_KeyDown);
			this.list_AutoOverride.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_AutoOverride_KeyUp);
			this.list_AutoOverride.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			this.list_AutoOverride.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			this.L_AutoOverride.AutoSize = true;
			this.L_AutoOverride.BackColor = System.Drawing.Color.Transparent;
			this.L_AutoOverride.Location = new System.Drawing.Point(11, 20);
			this.L_AutoOverride.Name = "L_AutoOverride";
			this.L_AutoOverride.Size = new System.Drawing.Size(59, 13);
			this.L_AutoOverride.TabIndex = 5;
			this.L_AutoOverride.Text = "L_Override";
			this.G_PirInputs.BackColor = System.Drawing.Color.Transparent;
			this.G_PirInputs.Controls.Add(this.chk_PirSwitchOn);
			this.G_PirInputs.Controls.Add(this.num_sec);
			this.G_PirInputs.Controls.Add(this.num_Min);
			this.G_PirInputs.Controls.Add(this.num_hours);
			this.G_PirInputs.Controls.Add(this.L_Hours);
			this.G_PirInputs.Controls.Add(this.L_Seconds);
			this.G_PirInputs.Controls.Add(this.L_Minutes);
			this.G_PirInputs.Controls.Add(this.list_PirInputs);
			this.G_PirInputs.Controls.Add(this.L_PirTime);
			this.G_PirInputs.Location = new System.Drawing.Point(3, 166);
			this.G_PirInputs.Name = "G_PirInputs";
			this.G_PirInputs.Size = new System.Drawing.Size(375, 137);
			this.G_PirInputs.TabIndex = 2;
			this.G_PirInputs.TabStop = false;
			this.G_PirInputs.Text = "Group_Pir";
			this.chk_PirSwitchOn.AutoSize = true;
			this.chk_PirSwitchOn.Location = new System.Drawing.Point(204, 92);
			this.chk_PirSwitchOn.Name = "chk_PirSwitchOn";
			this.chk_PirSwitchOn.Size = new System.Drawing.Size(80, 17);
			this.chk_PirSwitchOn.TabIndex = 4;
			this.chk_PirSwitchOn.Text = "checkBox1";
			this.chk_PirSwitchOn.UseVisualStyleBackColor = true;
			this.chk_PirSwitchOn.CheckedChanged += new System.EventHandler(this.chk_AllowPirToSwitchOn_CheckedChanged);
			this.chk_PirSwitchOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_AllowPirToSwitchOn_KeyDown);
			this.num_sec.Location = new System.Drawing.Point(100, 112);
			this.num_sec.Maximum = new decimal(new int[]
			{
				59,
				0,
				0,
				0
			});
			this.num_sec.Name = "num_sec";
			this.num_sec.Size = new System.Drawing.Size(40, 20);
			this.num_sec.TabIndex = 3;
			this.num_sec.ValueChanged += new System.EventHandler(this.num_hours_ValueChanged);
			this.num_sec.Click += new System.EventHandler(this.num_hours_Click);
			this.num_sec.Enter += new System.EventHandler(this.num_hours_Click);
			this.num_sec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_sec_KeyDown);
			this.num_sec.Leave += new System.EventHandler(this.num_hours_Leave);
			this.num_Min.Location = new System.Drawing.Point(52, 112);
			this.num_Min.Maximum = new decimal(new int[]
			{
				59,
				0,
				0,
				0
			});
			this.num_Min.Name = "num_Min";
			this.num_Min.Size = new System.Drawing.Size(40, 20);
			this.num_Min.TabIndex = 2;
			this.num_Min.ValueChanged += new System.EventHandler(this.num_hours_ValueChanged);
			this.num_Min.Click += new System.EventHandler(this.num_hours_Click);
			this.num_Min.Enter += new System.EventHandler(this.num_hours_Click);
			this.num_Min.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_Min_KeyDown);
			this.num_Min.Leave += new System.EventHandler(this.num_hours_Leave);
			this.num_hours.Location = new System.Drawing.Point(8, 112);
			this.num_hours.Maximum = new decimal(new int[]
			{
				11,
				0,
				0,
				0
			});
			this.num_hours.Name = "num_hours";
			this.num_hours.Size = new System.Drawing.Size(40, 20);
			this.num_hours.TabIndex = 1;
			this.num_hours.ValueChanged += new System.EventHandler(this.num_hours_ValueChanged);
			this.num_hours.Click += new System.EventHandler(this.num_hours_Click);
			this.num_hours.Enter += new System.EventHandler(this.num_hours_Click);
			this.num_hours.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_hours_KeyDown);
			this.num_hours.Leave += new System.EventHandler(this.num_hours_Leave);
			this.L_Hours.AutoSize = true;
			this.L_Hours.Location = new System.Drawing.Point(8, 96);
			this.L_Hours.Name = "L_Hours";
			this.L_Hours.Size = new System.Drawing.Size(35, 13);
			this.L_Hours.TabIndex = 9;
			this.L_Hours.Text = "label1";
			this.L_Seconds.AutoSize = true;
			this.L_Seconds.Location = new System.Drawing.Point(97, 97);
			this.L_Seconds.Name = "L_Seconds";
			this.L_Seconds.Size = new System.Drawing.Size(35, 13);
			this.L_Seconds.TabIndex = 7;
			this.L_Seconds.Text = "label1";
			this.L_Minutes.AutoSize = true;
			this.L_Minutes.Location = new System.Drawing.Point(50, 97);
			this.L_Minutes.Name = "L_Minutes";
			this.L_Minutes.Size = new System.Drawing.Size(35, 13);
			this.L_Minutes.TabIndex = 6;
			this.L_Minutes.Text = "label1";
			this.G_RealTimeSignals.BackColor = System.Drawing.Color.Transparent;
			this.G_RealTimeSignals.Controls.Add(this.list_RealTimeSignals);
			this.G_RealTimeSignals.Location = new System.Drawing.Point(3, 416);
			this.G_RealTimeSignals.Name = "G_RealTimeSignals";
			this.G_RealTimeSignals.Size = new System.Drawing.Size(375, 83);
			this.G_RealTimeSignals.TabIndex = 4;
			this.G_RealTimeSignals.TabStop = false;
			this.G_RealTimeSignals.Text = "Group_Realtime";
			this.L_Param.AutoSize = true;
			this.L_Param.Location = new System.Drawing.Point(8, 80);
			this.L_Param.Name = "L_Param";
			this.L_Param.Size = new System.Drawing.Size(49, 13);
			this.L_Param.TabIndex = 5;
			this.L_Param.Text = "L_Param";
			this.num_LuxOffLevel.Location = new System.Drawing.Point(266, 57);
			this.num_LuxOffLevel.Maximum = new decimal(new int[]
			{
				100000,
				0,
				0,
				0
			});
			this.num_LuxOffLevel.Name = "num_LuxOffLevel";
			this.num_LuxOffLevel.Size = new System.Drawing.Size(72, 20);
			this.num_LuxOffLevel.TabIndex = 2;
			this.num_LuxOffLevel.ValueChanged += new System.EventHandler(this.num_LuxOff_ValueChanged);
			this.num_LuxOffLevel.Click += new System.EventHandler(this.num_hours_Click);
			this.num_LuxOffLevel.Enter += new System.EventHandler(this.num_hours_Click);
			this.num_LuxOffLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_LuxOff_KeyDown);
			this.num_LuxOffLevel.Leave += new System.EventHandler(this.num_hours_Leave);
			this.num_LuxOnLevel.Location = new System.Drawing.Point(160, 57);
			this.num_LuxOnLevel.Maximum = new decimal(new int[]
			{
				100000,
				0,
				0,
				0
			});
			this.num_LuxOnLevel.Name = "num_LuxOnLevel";
			this.num_LuxOnLevel.Size = new System.Drawing.Size(72, 20);
			this.num_LuxOnLevel.TabIndex = 1;
			this.num_LuxOnLevel.ValueChanged += new System.EventHandler(this.num_LuxOn_ValueChanged);
			this.num_LuxOnLevel.Click += new System.EventHandler(this.num_hours_Click);
			this.num_LuxOnLevel.Enter += new System.EventHandler(this.num_hours_Click);
			this.num_LuxOnLevel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_LuxOn_KeyDown);
			this.num_LuxOnLevel.Leave += new System.EventHandler(this.num_hours_Leave);
			this.G_LuxInput.BackColor = System.Drawing.Color.Transparent;
			this.G_LuxInput.Controls.Add(this.L_LuxOffLevel);
			this.G_LuxInput.Controls.Add(this.L_Param);
			this.G_LuxInput.Controls.Add(this.num_LuxOffLevel);
			this.G_LuxInput.Controls.Add(this.num_LuxOnLevel);
			this.G_LuxInput.Controls.Add(this.list_LuxInput);
			this.G_LuxInput.Controls.Add(this.L_LuxOnLevel);
			this.G_LuxInput.Location = new System.Drawing.Point(3, 309);
			this.G_LuxInput.Name = "G_LuxInput";
			this.G_LuxInput.Size = new System.Drawing.Size(375, 101);
			this.G_LuxInput.TabIndex = 3;
			this.G_LuxInput.TabStop = false;
			this.G_LuxInput.Text = "Group_Lux";
			this.L_LuxOffLevel.AutoSize = true;
			this.L_LuxOffLevel.Location = new System.Drawing.Point(262, 42);
			this.L_LuxOffLevel.Name = "L_LuxOffLevel";
			this.L_LuxOffLevel.Size = new System.Drawing.Size(76, 13);
			this.L_LuxOffLevel.TabIndex = 6;
			this.L_LuxOffLevel.Text = "L_LuxOffLevel";
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(3, 127);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(394, 523);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyDown);
			this.tabPage1.BackColor = System.Drawing.Color.Wheat;
			this.tabPage1.Controls.Add(this.lstInputs);
			this.tabPage1.Controls.Add(this.lblInputs);
			this.tabPage1.Controls.Add(this.lblOutputs);
			this.tabPage1.Controls.Add(this.lstOutputs);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(386, 497);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage2.BackColor = System.Drawing.Color.Wheat;
			this.tabPage2.Controls.Add(this.list_AutoOverride);
			this.tabPage2.Controls.Add(this.L_AutoOverride);
			this.tabPage2.Controls.Add(this.G_PirInputs);
			this.tabPage2.Controls.Add(this.G_RealTimeSignals);
			this.tabPage2.Controls.Add(this.G_LuxInput);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(386, 497);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			 
            this.UC_ToogleButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_ToogleButtonDetails.BackgroundImage")));
					this.UC_ToogleButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
					this.UC_ToogleButtonDetails.Enabled = false;
					this.UC_ToogleButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
					this.UC_ToogleButtonDetails.Location = new Point(344, 120);
					this.UC_ToogleButtonDetails.Name = "UC_ToogleButtonDetails";
					this.UC_ToogleButtonDetails.Size = new Size(24, 24);
					this.UC_ToogleButtonDetails.TabIndex = 39;
					this.UC_ToogleButtonDetails.UseVisualStyleBackColor = true;
					this.UC_ToogleButtonDetails.Click += new EventHandler(this.UC_ToogleClickEventDetails);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_ToogleButtonDetails);
			this.Controls.Add(this.button_help);
            this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.grpHeadInfo);
			this.Name = "UC_Toggle";
			this.Size = new System.Drawing.Size(407, 650);
			this.PopUpMenu.ResumeLayout(false);
			this.grpHeadInfo.ResumeLayout(false);
			this.grpHeadInfo.PerformLayout();
			this.G_PirInputs.ResumeLayout(false);
			this.G_PirInputs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).EndInit();
			this.G_RealTimeSignals.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOffLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOnLevel)).EndInit();
			this.G_LuxInput.ResumeLayout(false);
			this.G_LuxInput.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Stored in list Tags and in Action to say which signal list a command targets.
		/// </summary>
		private enum State
		{
			UnSelected,
			Inputs,
			Outputs
		}
	}
}
