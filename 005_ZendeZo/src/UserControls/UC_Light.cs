/*
 * Shows one on/off light function and edits it in place across two tab pages. Each of the six
 * signal lists carries a State tag; clicking, entering or hovering a list stores that tag in
 * Action, and Add, Edit, Remove and the Enter key use it through ListOf, SignalList,
 * SetSignalList, SignalKind and CaptionOf to reach the matching list, property, signal kind and
 * caption. Add and Edit seed the static lists in StartForm, run the shared signal picker from
 * UserControl_utilities and write the result back into the Fx_Light, then LockThisFx updates the
 * hold flag. The PIR delay, switch-on flag and lux levels are written straight from their
 * controls. GetHtmlConfig and GetSubSignals_Html render any function's settings as HTML fragments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
namespace ZendeZo.UserControls
{
	/// <summary>
	/// Editing panel for one on/off light function. The first page holds the on/off inputs and the
	/// outputs, the second the automatic part: override inputs, PIR inputs with their off delay, a
	/// lux input with on and off levels, and watch (real time) functions. Edits go straight into
	/// the Fx_Light held by FunctionConfig.
	/// </summary>
	public class UC_Light : UserControl
	{
		/// <summary>
		/// All of these except utils are shared instances, so edits here act on the same objects
		/// other panels read.
		/// </summary>
		private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
		private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
		private SignalConfig mySignals = SignalConfig.GetInstance();
		private FunctionConfig myFunctions = FunctionConfig.GetInstance();
		private UserControl_utilities utils = new UserControl_utilities();
		/// <summary>
		/// An empty placeholder until UpdateFormOnEntry loads the FunctionConfig entry; renames
		/// write to that shared entry.
		/// </summary>
		private FunctionData Fx = new FunctionData();
		private int ThisFunctionId = -1;
		private Fx_Light FxToEdit;
		/// <summary>
		/// Decides whether Return edits or adds: true when the focused list has a selected item, or
		/// after Tab has selected its first item.
		/// </summary>
		private bool editKeyToshow;
		/// <summary>
		/// True while the form fills its controls, so the value-changed handlers do not write those
		/// values back or raise change events.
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
		private string s_Yes = "";
		private string s_No = "";
		private string[] Cap = new string[15];
		/// <summary>
		/// Starts as UnSelected, the enum's first member, so menu commands do nothing until a list
		/// has been clicked, entered or hovered.
		/// </summary>
		private State Action;
		public delegate void HelpReguest(string HelpWhat);
		public event HelpReguest helprequired;
		private IContainer components;
		private GroupBox grpHeadInfo;
		private Label lblHeadInfo;
		private Label lblFunctionName;
		private TextBox txtFunctionName;
		private Button button_help;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Label lblInputs;
		private ListBox lstInputs;
		private Label lblOutputs;
		private ListBox lstOutputs;
		private Label L_AutoOverride;
		private ListBox list_AutoOverride;
		private GroupBox G_PirInputs;
		private ListBox list_PirInputs;
		private Label L_PirTime;
		private Label L_Hours;
		private Label L_Minutes;
		private Label L_Seconds;
		private NumericUpDown num_hours;
		private NumericUpDown num_Min;
		private NumericUpDown num_sec;
		private CheckBox chk_PirSwitchOn;
		private GroupBox G_LuxInput;
		private ListBox list_LuxInput;
		private Label L_LuxOnLevel;
		private Label L_LuxOffLevel;
		private NumericUpDown num_LuxOnLevel;
		private NumericUpDown num_LuxOffLevel;
		private GroupBox G_RealTimeSignals;
		private ListBox list_RealTimeSignals;
		private ContextMenuStrip PopUpMenu;
		private ToolStripMenuItem m_AddSignal;
		private ToolStripMenuItem m_Edit;
		private ToolStripMenuItem m_Remove;
		private ToolTip toolTip1;
		public UC_Light()
		{
			InitializeComponent();
			// The context menu and the Enter key act on the list whose State tag is current.
			this.lstInputs.Tag = State.Inputs;
			this.lstOutputs.Tag = State.Outputs;
			this.list_AutoOverride.Tag = State.AutoOverride;
			this.list_PirInputs.Tag = State.PirInputs;
			this.list_LuxInput.Tag = State.LuxInput;
			this.list_RealTimeSignals.Tag = State.RealTime;
			// ReadCaptions needs the controls, so it follows InitializeComponent.
			ReadCaptions();
			this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
			this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
		}
		/// <summary>
		/// Only captions are refreshed; the header loses its location text, since ReadCaptions
		/// resets it to the bare caption.
		/// </summary>
		void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
		{
			this.ReadCaptions();
		}
		public void FxToShow(ModuleLocation mplc)
		{
			UpdateFormOnEntry(mplc);
		}
		/// <summary>
		/// Only renames refresh the lists.
		/// </summary>
		private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
		{
			switch (Info.IrqReason) {
			case SignalConfig.EventReason.Signal_Changed:
				this.UpdateFormData();
				break;
			}
		}
		private void UpdateFormOnEntry(ModuleLocation mplc)
		{
			this.UpdateInProgress = true;
			this.ThisFunctionId = mplc.FunctionId;
			this.grpHeadInfo.Text = this.s_LocalizedKindOfFuntion + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
			this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
			// A function without a stored name takes the name from the module location.
			if (Fx.FunctionName == "" || Fx.FunctionName == null) {
				Fx.FunctionName = mplc.FunctionName;
			}
			// Throws if the function object is another type; a null object leaves the form empty.
			this.FxToEdit = (Fx_Light) Fx.FunctionObject;
			this.UpdateFormData();
			this.UpdateInProgress = false;
		}
		/// <summary>
		/// Does nothing before a light has been loaded; otherwise refills every list and setting
		/// control from FxToEdit under UpdateInProgress.
		/// </summary>
		private void UpdateFormData()
		{
			if (this.FxToEdit != null) {
				this.UpdateInProgress = true;
				this.txtFunctionName.Text = Fx.FunctionName;
				// LuxInput is left out of this loop because SignalList has no list for it; it is
				// filled separately as a single signal.
				foreach (State s in new State[] { State.Inputs, State.Outputs, State.AutoOverride, State.PirInputs, State.RealTime }) {
					ListBox list = this.ListOf(s);
					this.utils.Fill_Listbox_with_signals(ref list, this.SignalList(s));
				}
				this.utils.Fill_Listbox_with_signals(ref this.list_LuxInput, this.FxToEdit.LuxInput);
				this.utils.SetDelayValue(this.FxToEdit.PirOffDelay, ref this.num_hours, ref this.num_Min, ref this.num_sec);
				// Any non-zero PirSwitchOn shows as checked; the handler writes back only 1 or 0.
				this.chk_PirSwitchOn.Checked = (this.FxToEdit.PirSwitchOn != 0);
				this.utils.SetValue(this.FxToEdit.LuxOnLevel, ref this.num_LuxOnLevel);
				this.utils.SetValue(this.FxToEdit.LuxOffLevel, ref this.num_LuxOffLevel);
				this.UpdateInProgress = false;
			}
		}
		private void LockThisFx()
		{
			bool HoldsConfig = this.FxToEdit.HoldsConfig(this.FxToEdit);
			this.myFunctions.SetFxHoldData(this.ThisFunctionId, HoldsConfig);
		}
		#region signal lists
		/// <summary>
		/// The default branch also covers UnSelected, but every caller returns before reaching it
		/// in that state.
		/// </summary>
		private ListBox ListOf(State s)
		{
			switch (s) {
			case State.Inputs: return this.lstInputs;
			case State.Outputs: return this.lstOutputs;
			case State.AutoOverride: return this.list_AutoOverride;
			case State.PirInputs: return this.list_PirInputs;
			case State.LuxInput: return this.list_LuxInput;
			default: return this.list_RealTimeSignals;
			}
		}
		/// <summary>
		/// The list behind a list box; null for the lux input, which holds a single signal.
		/// </summary>
		private List<Fx_Signal> SignalList(State s)
		{
			switch (s) {
			case State.Inputs: return this.FxToEdit.Inputs;
			case State.Outputs: return this.FxToEdit.Outputs;
			case State.AutoOverride: return this.FxToEdit.AutoOverride;
			case State.PirInputs: return this.FxToEdit.PirInputs;
			case State.RealTime: return this.FxToEdit.RealTimeSignals;
			default: return null;
			}
		}
		/// <summary>
		/// LuxInput and UnSelected are ignored here; the lux input is assigned directly by the
		/// callers.
		/// </summary>
		private void SetSignalList(State s, List<Fx_Signal> Signals)
		{
			switch (s) {
			case State.Inputs: this.FxToEdit.Inputs = Signals; break;
			case State.Outputs: this.FxToEdit.Outputs = Signals; break;
			case State.AutoOverride: this.FxToEdit.AutoOverride = Signals; break;
			case State.PirInputs: this.FxToEdit.PirInputs = Signals; break;
			case State.RealTime: this.FxToEdit.RealTimeSignals = Signals; break;
			}
		}
		/// <summary>
		/// Inputs and AutoOverride both pick from DigIn_Fx signals through the default branch.
		/// </summary>
		private FindDupSignal SignalKind(State s)
		{
			switch (s) {
			case State.Outputs: return FindDupSignal.Dig_Out_Unused;
			case State.PirInputs: return FindDupSignal.PirInput;
			case State.LuxInput: return FindDupSignal.LuxInput;
			case State.RealTime: return FindDupSignal.FxRealTime;
			default: return FindDupSignal.DigIn_Fx;
			}
		}
		/// <summary>
		/// Feeds Cap[1], so the picker dialog shows the same caption as the list being edited.
		/// </summary>
		private string CaptionOf(State s)
		{
			switch (s) {
			case State.Inputs: return this.lblInputs.Text;
			case State.Outputs: return this.lblOutputs.Text;
			case State.AutoOverride: return this.L_AutoOverride.Text;
			case State.PirInputs: return this.G_PirInputs.Text;
			case State.LuxInput: return this.G_LuxInput.Text;
			default: return this.G_RealTimeSignals.Text;
			}
		}
		/// <summary>
		/// Every signal of this function plus the function itself; none of them is offered again.
		/// </summary>
		private List<Fx_Signal> UsedSignals()
		{
			List<Fx_Signal> newFxSignal = new List<Fx_Signal>();
			foreach (State s in new State[] { State.Inputs, State.Outputs, State.AutoOverride, State.PirInputs, State.RealTime }) {
				// InsertRange at index 0 puts each later list in front, so the result runs
				// RealTime, PirInputs, AutoOverride, Outputs, Inputs, then lux and self; a null
				// list would throw ArgumentNullException.
				newFxSignal.InsertRange(0, this.SignalList(s));
			}
			newFxSignal.Add(this.FxToEdit.LuxInput);
			Fx_Signal temp = new Fx_Signal();
			temp.Signal_Origin = 1;
			temp.Fx_ID = Fx.FunctionId;
			newFxSignal.Add(temp);
			return newFxSignal;
		}
		/// <summary>
		/// Indexes 4, 5 and 8 to 14 of Cap are left as they were.
		/// </summary>
		private void SetCaptions(string Title, State s)
		{
			this.Cap[0] = Title;
			this.Cap[1] = this.CaptionOf(s);
			this.Cap[2] = this.s_NoSignals;
			this.Cap[3] = this.s_Polarity;
			this.Cap[6] = this.s_Ok;
			this.Cap[7] = this.s_Cancel;
		}
		/// <summary>
		/// StartForm keeps these lists shared and static; they are seeded with the current signals
		/// so a cancelled dialog puts them back.
		/// </summary>
		private void SeedSignalsToCheck(List<Fx_Signal> Signals)
		{
			StartForm.SignalTocheck.Clear();
			StartForm.SignalTocheckCancelAdded.Clear();
			Cursor.Current = Cursors.WaitCursor;
			foreach (Fx_Signal fxToCheck in Signals) {
				// Null entries and unset signals with a negative Fx_ID are skipped, so an empty
				// lux input seeds nothing.
				if (fxToCheck != null && fxToCheck.Fx_ID >= 0) {
					StartForm.SignalTocheck.Add(fxToCheck);
					StartForm.SignalTocheckCancelAdded.Add(fxToCheck);
				}
			}
		}
		#endregion
		private void m_Add_Click(object sender, EventArgs e)
		{
			this.m_Add_ClickMethod();
		}
		private void m_Add_ClickMethod()
		{
			// Action says which list to extend; UnSelected means no list had focus.
			if (this.FxToEdit == null || this.Action == State.UnSelected) {
				return;
			}
			State s = this.Action;
			this.SetCaptions(this.m_AddSignal.Text, s);
			ListBox list = this.ListOf(s);
			int thisFxId = Fx.FunctionId;
			if (s == State.LuxInput) {
				Fx_Signal Signal = this.FxToEdit.LuxInput;
				this.SeedSignalsToCheck(new List<Fx_Signal> { Signal });
				// The lux input is a single signal, so the single-signal overload of AddListItem
				// is used and only a confirmed pick replaces it.
				if (this.utils.AddListItem(ref list, ref Signal, this.UsedSignals(), this.Cap, this.SignalKind(s), thisFxId)) {
					this.FxToEdit.LuxInput = Signal;
				}
			} else {
				List<Fx_Signal> Signals = this.SignalList(s);
				this.SeedSignalsToCheck(Signals);
				// Only a confirmed result replaces the property; on cancel the original list stays
				// in FxToEdit.
				if (this.utils.AddListItem(ref list, ref Signals, this.UsedSignals(), this.Cap, this.SignalKind(s), thisFxId)) {
					this.SetSignalList(s, Signals);
				}
			}
			// Hold flag and refresh run on both outcomes, so a cancelled dialog still redraws the
			// lists from FxToEdit.
			this.LockThisFx();
			this.UpdateFormData();
		}
		private void m_edit_Click(object sender, EventArgs e)
		{
			this.m_Edit_ClickMethod();
		}
		private void m_Edit_ClickMethod()
		{
			if (this.FxToEdit == null || this.Action == State.UnSelected) {
				return;
			}
			// Unlike Add, the shared check lists are only cleared here, not seeded with the
			// current signals.
			StartForm.SignalTocheck.Clear();
			StartForm.SignalTocheckCancelAdded.Clear();
			State s = this.Action;
			this.SetCaptions(this.m_Edit.Text, s);
			ListBox list = this.ListOf(s);
			int fxId = this.Fx.FunctionId;
			if (s == State.LuxInput) {
				Fx_Signal Signal = this.FxToEdit.LuxInput;
				this.utils.EditSignal(ref list, ref Signal, this.Cap, this.SignalKind(s), fxId);
				// An empty pick leaves no signal; an unset lux input is a signal with Fx_ID -1.
				this.FxToEdit.LuxInput = (Signal != null) ? Signal : new Fx_Signal();
			} else {
				List<Fx_Signal> Signals = this.SignalList(s);
				this.utils.EditSignal(ref list, ref Signals, this.Cap, this.SignalKind(s), fxId);
				// Whatever EditSignal leaves in Signals is stored, with no success check as in
				// Add.
				this.SetSignalList(s, Signals);
			}
			// No UpdateFormData here; the list box shows whatever EditSignal left in it.
			this.LockThisFx();
		}
		private void m_Remove_Click(object sender, EventArgs e)
		{
			if (this.FxToEdit == null || this.Action == State.UnSelected) {
				return;
			}
			State s = this.Action;
			ListBox list = this.ListOf(s);
			int fxId = this.Fx.FunctionId;
			if (s == State.LuxInput) {
				// A confirmed lux removal replaces the signal with a new empty Fx_Signal instead
				// of null, which GetHtmlConfig and UsedSignals rely on.
				if (this.utils.RemoveListItem(ref list, this.FxToEdit.LuxInput, this.s_Remove, fxId)) {
					this.FxToEdit.LuxInput = new Fx_Signal();
					this.LockThisFx();
				}
			} else if (this.utils.RemoveListItem(ref list, this.SignalList(s), this.s_Remove, fxId)) {
				this.LockThisFx();
			}
			this.UpdateFormData();
		}
		private void button_help_Click(object sender, EventArgs e)
		{
			if (this.helprequired != null) {
				this.helprequired("Fx_Light");
			}
		}
		private void Txt_Name_TextChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress) {
				Fx.FunctionName = this.txtFunctionName.Text;
				// No refresh is needed here, because nothing on this panel is derived from the
				// name.
				this.myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
			}
		}
		private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '<' || e.KeyChar == '>') {
				e.Handled = true;
			}
		}
		private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				// Return in the name box moves focus on to the tab pages.
				this.tabControl1.Select();
			}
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
		/// The PIR off delay is stored as total seconds: 0 h 5 min 30 s gives 330.
		/// </summary>
		private void num_PirDelay_ValueChanged(object sender, EventArgs e)
		{
			// With the spinner limits of 23, 59 and 59 the largest delay is 23 × 3600 + 59 × 60 +
			// 59 = 86399 seconds.
			if (!this.UpdateInProgress && this.FxToEdit != null) {
				this.FxToEdit.PirOffDelay = (int)(this.num_hours.Value * 3600 + this.num_Min.Value * 60 + this.num_sec.Value);
				this.myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
			}
		}
		private void chk_PirSwitchOn_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress && this.FxToEdit != null) {
				this.FxToEdit.PirSwitchOn = this.chk_PirSwitchOn.Checked ? 1 : 0;
				this.myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
			}
		}
		private void num_Lux_ValueChanged(object sender, EventArgs e)
		{
			// Both levels are written whichever spinner changed; each ranges from 0 to 300000, and
			// the code does not require the off level to be above the on level.
			if (!this.UpdateInProgress && this.FxToEdit != null) {
				this.FxToEdit.LuxOnLevel = (int)this.num_LuxOnLevel.Value;
				this.FxToEdit.LuxOffLevel = (int)this.num_LuxOffLevel.Value;
				this.myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
			}
		}
		private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = Color.PowderBlue;
			listBox.Focus();
			// The cast relies on the State tags set in the constructor; a list without one would
			// throw here.
			Action = (State)listBox.Tag;
			// Edit is offered only when an item is selected, and the same value decides what
			// Return does.
			editKeyToshow = (this.m_Edit.Visible = listBox.SelectedIndex >= 0);
			this.m_Remove.Visible = (listBox.SelectedIndex >= 0);
		}
		private void Common_ListBoxLeave(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = SystemColors.Window;
			// Leaving a list disarms the menu commands and clears its selection.
			this.Action = State.UnSelected;
			listBox.SelectedIndex = -1;
		}
		private void Common_ListKeyDown(object sender, KeyEventArgs e)
		{
			// Return edits the selected item when there is one, otherwise it adds.
			if (e.KeyCode == Keys.Return) {
				if (this.editKeyToshow) {
					this.m_Edit_ClickMethod();
				} else {
					this.m_Add_ClickMethod();
				}
			}
		}
		private void Common_ListKeyUp(object sender, KeyEventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			// Tabbing into a non-empty list selects its first row so Return edits it instead of
			// adding.
			if (e.KeyCode == Keys.Tab && listBox.Items.Count > 0) {
				listBox.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		/// <summary>
		/// Returns an empty string when the object is not an Fx_Light. The automatic settings are
		/// listed only when their inputs are set.
		/// </summary>
		public string GetHtmlConfig(FunctionData ObjData)
		{
			string text = "";
			bool flag = false;
			// Any other function type falls through and the method returns "".
			if (ObjData.FunctionObject is Fx_Light) {
				Fx_Light fx_Light = (Fx_Light)ObjData.FunctionObject;
				text += this.utils.GetHtmlSignalList(fx_Light.Inputs, this.lblInputs.Text, ref flag);
				text += this.utils.GetHtmlSignalList(fx_Light.Outputs, this.lblOutputs.Text, ref flag);
				text += this.utils.GetHtmlSignalList(fx_Light.AutoOverride, this.L_AutoOverride.Text, ref flag);
				text += this.utils.GetHtmlSignalList(fx_Light.PirInputs, this.G_PirInputs.Text, ref flag);
				// The PIR delay and switch-on rows appear only when at least one PIR input is set.
				if (fx_Light.PirInputs.Count > 0) {
					text += this.utils.GetHtmlDelayTime(fx_Light.PirOffDelay, this.L_PirTime.Text);
					text += this.utils.GetHtmlTime(this.chk_PirSwitchOn.Text, (fx_Light.PirSwitchOn != 0) ? this.s_Yes : this.s_No);
				}
				text += this.utils.GetHtmlSignal(fx_Light.LuxInput, this.G_LuxInput.Text, ref flag);
				// The lux levels appear only when the lux input is set; an unset input has a
				// negative Fx_ID.
				if (fx_Light.LuxInput.Fx_ID >= 0) {
					text += this.utils.GetHtmlValue(fx_Light.LuxOnLevel, this.L_LuxOnLevel.Text);
					text += this.utils.GetHtmlValue(fx_Light.LuxOffLevel, this.L_LuxOffLevel.Text);
				}
				text += this.utils.GetHtmlSignalList(fx_Light.RealTimeSignals, this.G_RealTimeSignals.Text, ref flag);
			}
			return text;
		}
		/// <summary>
		/// Emits two digital entries, and both use the address "fxNo,0,0".
		/// </summary>
		public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
		{
			string text = "";
			string sFxID = fxNo.ToString();
			string sLocalized_Read = this.LanguageHolder.GetText("s_Read", "Read");
			string sLocalized_Write = this.LanguageHolder.GetText("s_Write", "Write");
			string sLocalized_Digital = this.LanguageHolder.GetText("s_Digital", "Digital");
			// For fxNo 7 both rows carry "7,0,0"; the read row is labelled with s_MainStatus and
			// the write row with s_MainInput.
			text += this.utils.GetHtmlData("", sLocalized_Read + " " + this.s_MainStatus, sLocalized_Digital, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Write + " " + this.s_MainInput, sLocalized_Digital, sFxID + ",0,0");
			return text;
		}
		/// <summary>
		/// Called at start-up and on every language change.
		/// </summary>
		private void ReadCaptions()
		{
			// Every caption comes from the language store with a fallback text, and several are
			// kept in fields for dialogs and HTML output.
			this.lblFunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
			this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
			this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
			this.m_Remove.Text = (this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal"));
			this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
			this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
			this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
			this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
			this.s_Yes = this.LanguageHolder.GetText("s_Yes", "Yes");
			this.s_No = this.LanguageHolder.GetText("s_No", "No");
			this.lblInputs.Text = this.LanguageHolder.GetText("L_Inputs", "On/Off signals");
			this.lblOutputs.Text = this.LanguageHolder.GetText("L_Outputs", "Controlled outputs");
			this.L_AutoOverride.Text = this.LanguageHolder.GetText("L_AutoOverride", "Automatic override signals");
			this.G_PirInputs.Text = this.LanguageHolder.GetText("Group_Pir", "PIR inputs");
			this.L_PirTime.Text = this.LanguageHolder.GetText("L_PirTime", "Off delay PIR");
			this.L_Hours.Text = this.LanguageHolder.GetText("L_Hours", "Hours");
			this.L_Minutes.Text = this.LanguageHolder.GetText("L_Minutes", "Minutes");
			this.L_Seconds.Text = this.LanguageHolder.GetText("L_Seconds", "Seconds");
			this.chk_PirSwitchOn.Text = this.LanguageHolder.GetText("chk_PirSwitchOn", "PIR may switch on");
			this.G_LuxInput.Text = this.LanguageHolder.GetText("Group_Lux", "Lux input");
			this.L_LuxOnLevel.Text = this.LanguageHolder.GetText("L_LuxOnLevel", "On below (lux)");
			this.L_LuxOffLevel.Text = this.LanguageHolder.GetText("L_LuxOffLevel", "Off above (lux)");
			this.G_RealTimeSignals.Text = this.LanguageHolder.GetText("Group_Realtime", "Real time functions");
			// Also resets the header, replacing any location text added in UpdateFormOnEntry.
			this.grpHeadInfo.Text = (this.s_LocalizedKindOfFuntion = this.LanguageHolder.GetText("s_LightFunction", "Light function"));
			this.lblHeadInfo.Text = this.LanguageHolder.GetText("L_InfoFxLight", "On/off light, switched by hand, by PIR, by light level or by time.");
			// Relies on the two tab pages that InitializeComponent adds in this order.
			this.tabControl1.TabPages[0].Text = this.LanguageHolder.GetText("Group_InOut", "Basic I/O signals");
			this.tabControl1.TabPages[1].Text = this.LanguageHolder.GetText("Group_Auto", "Automatic");
			this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
			this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");
			this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
		}
		/// <summary>
		/// components owns the context menu and the tool tip, so they are disposed with this panel.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the head group, help button and two tab pages; each signal list gets its shared
		/// handlers through ConfigureList, and the spinner limits set here bound the stored delay
		/// and lux values.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpHeadInfo = new System.Windows.Forms.GroupBox();
			this.lblHeadInfo = new System.Windows.Forms.Label();
			this.lblFunctionName = new System.Windows.Forms.Label();
			this.txtFunctionName = new System.Windows.Forms.TextBox();
			this.button_help = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lblInputs = new System.Windows.Forms.Label();
			this.lstInputs = new System.Windows.Forms.ListBox();
			this.lblOutputs = new System.Windows.Forms.Label();
			this.lstOutputs = new System.Windows.Forms.ListBox();
			this.L_AutoOverride = new System.Windows.Forms.Label();
			this.list_AutoOverride = new System.Windows.Forms.ListBox();
			this.G_PirInputs = new System.Windows.Forms.GroupBox();
			this.list_PirInputs = new System.Windows.Forms.ListBox();
			this.L_PirTime = new System.Windows.Forms.Label();
			this.L_Hours = new System.Windows.Forms.Label();
			this.L_Minutes = new System.Windows.Forms.Label();
			this.L_Seconds = new System.Windows.Forms.Label();
			this.num_hours = new System.Windows.Forms.NumericUpDown();
			this.num_Min = new System.Windows.Forms.NumericUpDown();
			this.num_sec = new System.Windows.Forms.NumericUpDown();
			this.chk_PirSwitchOn = new System.Windows.Forms.CheckBox();
			this.G_LuxInput = new System.Windows.Forms.GroupBox();
			this.list_LuxInput = new System.Windows.Forms.ListBox();
			this.L_LuxOnLevel = new System.Windows.Forms.Label();
			this.L_LuxOffLevel = new System.Windows.Forms.Label();
			this.num_LuxOnLevel = new System.Windows.Forms.NumericUpDown();
			this.num_LuxOffLevel = new System.Windows.Forms.NumericUpDown();
			this.G_RealTimeSignals = new System.Windows.Forms.GroupBox();
			this.list_RealTimeSignals = new System.Windows.Forms.ListBox();
			this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grpHeadInfo.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.G_PirInputs.SuspendLayout();
			this.G_LuxInput.SuspendLayout();
			this.G_RealTimeSignals.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOnLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOffLevel)).BeginInit();
			this.PopUpMenu.SuspendLayout();
			this.SuspendLayout();
			this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.m_AddSignal,
				this.m_Edit,
				this.m_Remove
			});
			this.PopUpMenu.Name = "PopUpMenu";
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
			this.m_Remove.Name = "m_Remove";
			this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.m_Remove.Size = new System.Drawing.Size(146, 22);
			this.m_Remove.Text = "Remove";
			this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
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
			this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.button_help.Location = new System.Drawing.Point(372, 120);
			this.button_help.Name = "button_help";
			this.button_help.Size = new System.Drawing.Size(24, 24);
			this.button_help.TabIndex = 2;
			this.button_help.Text = "?";
			this.button_help.UseVisualStyleBackColor = true;
			this.button_help.Click += new System.EventHandler(this.button_help_Click);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(3, 127);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(394, 523);
			this.tabControl1.TabIndex = 1;
			this.tabPage1.BackColor = System.Drawing.Color.Wheat;
			this.tabPage1.Controls.Add(this.lblInputs);
			this.tabPage1.Controls.Add(this.lstInputs);
			this.tabPage1.Controls.Add(this.lblOutputs);
			this.tabPage1.Controls.Add(this.lstOutputs);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(386, 497);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.lblInputs.AutoSize = true;
			this.lblInputs.BackColor = System.Drawing.Color.Transparent;
			this.lblInputs.Location = new System.Drawing.Point(11, 30);
			this.lblInputs.Name = "lblInputs";
			this.lblInputs.Text = "lblInputs";
			this.ConfigureList(this.lstInputs, "lstInputs", new System.Drawing.Point(9, 47), 82, 0);
			this.lblOutputs.AutoSize = true;
			this.lblOutputs.BackColor = System.Drawing.Color.Transparent;
			this.lblOutputs.Location = new System.Drawing.Point(11, 150);
			this.lblOutputs.Name = "lblOutputs";
			this.lblOutputs.Text = "lblOutputs";
			this.ConfigureList(this.lstOutputs, "lstOutputs", new System.Drawing.Point(9, 166), 82, 1);
			this.tabPage2.BackColor = System.Drawing.Color.Wheat;
			this.tabPage2.Controls.Add(this.L_AutoOverride);
			this.tabPage2.Controls.Add(this.list_AutoOverride);
			this.tabPage2.Controls.Add(this.G_PirInputs);
			this.tabPage2.Controls.Add(this.G_LuxInput);
			this.tabPage2.Controls.Add(this.G_RealTimeSignals);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(386, 497);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "tabPage2";
			this.L_AutoOverride.AutoSize = true;
			this.L_AutoOverride.BackColor = System.Drawing.Color.Transparent;
			this.L_AutoOverride.Location = new System.Drawing.Point(11, 20);
			this.L_AutoOverride.Name = "L_AutoOverride";
			this.L_AutoOverride.Text = "L_Override";
			this.ConfigureList(this.list_AutoOverride, "list_AutoOverride", new System.Drawing.Point(9, 36), 56, 0);
			this.G_PirInputs.BackColor = System.Drawing.Color.Transparent;
			this.G_PirInputs.Controls.Add(this.list_PirInputs);
			this.G_PirInputs.Controls.Add(this.L_PirTime);
			this.G_PirInputs.Controls.Add(this.L_Hours);
			this.G_PirInputs.Controls.Add(this.L_Minutes);
			this.G_PirInputs.Controls.Add(this.L_Seconds);
			this.G_PirInputs.Controls.Add(this.num_hours);
			this.G_PirInputs.Controls.Add(this.num_Min);
			this.G_PirInputs.Controls.Add(this.num_sec);
			this.G_PirInputs.Controls.Add(this.chk_PirSwitchOn);
			this.G_PirInputs.Location = new System.Drawing.Point(3, 100);
			this.G_PirInputs.Name = "G_PirInputs";
			this.G_PirInputs.Size = new System.Drawing.Size(375, 140);
			this.G_PirInputs.TabIndex = 2;
			this.G_PirInputs.TabStop = false;
			this.G_PirInputs.Text = "Group_Pir";
			this.ConfigureList(this.list_PirInputs, "list_PirInputs", new System.Drawing.Point(6, 19), 56, 0);
			this.L_PirTime.AutoSize = true;
			this.L_PirTime.Location = new System.Drawing.Point(8, 80);
			this.L_PirTime.Name = "L_PirTime";
			this.L_PirTime.Text = "Off delay PIR";
			this.L_Hours.AutoSize = true;
			this.L_Hours.Location = new System.Drawing.Point(8, 96);
			this.L_Hours.Name = "L_Hours";
			this.L_Hours.Text = "L_Hours";
			this.L_Minutes.AutoSize = true;
			this.L_Minutes.Location = new System.Drawing.Point(54, 96);
			this.L_Minutes.Name = "L_Minutes";
			this.L_Minutes.Text = "L_Minutes";
			this.L_Seconds.AutoSize = true;
			this.L_Seconds.Location = new System.Drawing.Point(100, 96);
			this.L_Seconds.Name = "L_Seconds";
			this.L_Seconds.Text = "L_Seconds";
			this.num_hours.Location = new System.Drawing.Point(8, 112);
			this.num_hours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.num_hours.Name = "num_hours";
			this.num_hours.Size = new System.Drawing.Size(40, 20);
			this.num_hours.TabIndex = 1;
			this.num_hours.ValueChanged += new System.EventHandler(this.num_PirDelay_ValueChanged);
			this.num_Min.Location = new System.Drawing.Point(54, 112);
			this.num_Min.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.num_Min.Name = "num_Min";
			this.num_Min.Size = new System.Drawing.Size(40, 20);
			this.num_Min.TabIndex = 2;
			this.num_Min.ValueChanged += new System.EventHandler(this.num_PirDelay_ValueChanged);
			this.num_sec.Location = new System.Drawing.Point(100, 112);
			this.num_sec.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.num_sec.Name = "num_sec";
			this.num_sec.Size = new System.Drawing.Size(40, 20);
			this.num_sec.TabIndex = 3;
			this.num_sec.ValueChanged += new System.EventHandler(this.num_PirDelay_ValueChanged);
			this.chk_PirSwitchOn.AutoSize = true;
			this.chk_PirSwitchOn.Location = new System.Drawing.Point(160, 113);
			this.chk_PirSwitchOn.Name = "chk_PirSwitchOn";
			this.chk_PirSwitchOn.TabIndex = 4;
			this.chk_PirSwitchOn.Text = "chk_PirSwitchOn";
			this.chk_PirSwitchOn.UseVisualStyleBackColor = true;
			this.chk_PirSwitchOn.CheckedChanged += new System.EventHandler(this.chk_PirSwitchOn_CheckedChanged);
			this.G_LuxInput.BackColor = System.Drawing.Color.Transparent;
			this.G_LuxInput.Controls.Add(this.list_LuxInput);
			this.G_LuxInput.Controls.Add(this.L_LuxOnLevel);
			this.G_LuxInput.Controls.Add(this.L_LuxOffLevel);
			this.G_LuxInput.Controls.Add(this.num_LuxOnLevel);
			this.G_LuxInput.Controls.Add(this.num_LuxOffLevel);
			this.G_LuxInput.Location = new System.Drawing.Point(3, 246);
			this.G_LuxInput.Name = "G_LuxInput";
			this.G_LuxInput.Size = new System.Drawing.Size(375, 90);
			this.G_LuxInput.TabIndex = 3;
			this.G_LuxInput.TabStop = false;
			this.G_LuxInput.Text = "Group_Lux";
			this.ConfigureList(this.list_LuxInput, "list_LuxInput", new System.Drawing.Point(5, 19), 17, 0);
			this.L_LuxOnLevel.AutoSize = true;
			this.L_LuxOnLevel.Location = new System.Drawing.Point(8, 42);
			this.L_LuxOnLevel.Name = "L_LuxOnLevel";
			this.L_LuxOnLevel.Text = "L_LuxOnLevel";
			this.L_LuxOffLevel.AutoSize = true;
			this.L_LuxOffLevel.Location = new System.Drawing.Point(160, 42);
			this.L_LuxOffLevel.Name = "L_LuxOffLevel";
			this.L_LuxOffLevel.Text = "L_LuxOffLevel";
			this.num_LuxOnLevel.Location = new System.Drawing.Point(8, 58);
			this.num_LuxOnLevel.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
			this.num_LuxOnLevel.Name = "num_LuxOnLevel";
			this.num_LuxOnLevel.Size = new System.Drawing.Size(72, 20);
			this.num_LuxOnLevel.TabIndex = 1;
			this.num_LuxOnLevel.ValueChanged += new System.EventHandler(this.num_Lux_ValueChanged);
			this.num_LuxOffLevel.Location = new System.Drawing.Point(160, 58);
			this.num_LuxOffLevel.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
			this.num_LuxOffLevel.Name = "num_LuxOffLevel";
			this.num_LuxOffLevel.Size = new System.Drawing.Size(72, 20);
			this.num_LuxOffLevel.TabIndex = 2;
			this.num_LuxOffLevel.ValueChanged += new System.EventHandler(this.num_Lux_ValueChanged);
			this.G_RealTimeSignals.BackColor = System.Drawing.Color.Transparent;
			this.G_RealTimeSignals.Controls.Add(this.list_RealTimeSignals);
			this.G_RealTimeSignals.Location = new System.Drawing.Point(3, 342);
			this.G_RealTimeSignals.Name = "G_RealTimeSignals";
			this.G_RealTimeSignals.Size = new System.Drawing.Size(375, 83);
			this.G_RealTimeSignals.TabIndex = 4;
			this.G_RealTimeSignals.TabStop = false;
			this.G_RealTimeSignals.Text = "Group_Realtime";
			this.ConfigureList(this.list_RealTimeSignals, "list_RealTimeSignals", new System.Drawing.Point(9, 19), 56, 0);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Wheat;
			this.Controls.Add(this.button_help);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.grpHeadInfo);
			this.Name = "UC_Light";
			this.Size = new System.Drawing.Size(407, 650);
			this.grpHeadInfo.ResumeLayout(false);
			this.grpHeadInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOnLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_LuxOffLevel)).EndInit();
			this.G_PirInputs.ResumeLayout(false);
			this.G_PirInputs.PerformLayout();
			this.G_LuxInput.ResumeLayout(false);
			this.G_LuxInput.PerformLayout();
			this.G_RealTimeSignals.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.PopUpMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Every signal list shares the context menu and the same focus, key and click handlers.
		/// </summary>
		private void ConfigureList(ListBox list, string name, Point location, int height, int tabIndex)
		{
			// Every list is 360 pixels wide; only position, name, height and tab order differ.
			list.BackColor = System.Drawing.SystemColors.Window;
			list.ContextMenuStrip = this.PopUpMenu;
			list.FormattingEnabled = true;
			list.Location = location;
			list.Name = name;
			list.Size = new System.Drawing.Size(360, height);
			list.TabIndex = tabIndex;
			list.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			// A double-click always adds, even on an existing item; editing is reached through
			// Return, F2 or the menu.
			list.DoubleClick += new System.EventHandler(this.m_Add_Click);
			list.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Common_ListKeyDown);
			list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Common_ListKeyUp);
			list.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			list.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
		}
		/// <summary>
		/// Tells which list the context menu and Enter key act on. UnSelected makes Add, Edit and
		/// Remove do nothing.
		/// </summary>
		private enum State
		{
			/// <summary>
			/// Being the first member, UnSelected is the default value of State, which gives Action
			/// its starting value.
			/// </summary>
			UnSelected,
			Inputs,
			Outputs,
			AutoOverride,
			PirInputs,
			LuxInput,
			RealTime
		}
	}
}
