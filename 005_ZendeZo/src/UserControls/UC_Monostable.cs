/*
 * Shows and edits the settings of one monostable function: the signals that start it, the outputs
 * it drives, the off-delay and the retrigger flag. FxToShow fetches the function's data from the
 * FunctionConfig singleton and casts its object to Fx_Monostable. UpdateFormData then copies that
 * object into the list boxes, spinners and check box. Changes in the controls write back into the
 * same object and raise FunctionConfig change events, while the UpdateInProgress flag stops that
 * write-back while the form is being filled. The Action field, set by the list that last took a
 * click, focus or hover, decides which list the context menu and the Enter key work on. The
 * control also renders the settings as HTML fragments and re-reads its captions whenever the
 * language changes.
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
	/// Editing panel for one monostable (timed) function: inputs that start it, outputs it drives,
	/// the delay before the outputs go off again and whether a new input restarts the delay. Edits
	/// go straight into the Fx_Monostable held by FunctionConfig.
	/// </summary>
	public class UC_Monostable : UserControl
	{
		private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
		private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
		private SignalConfig mySignals = SignalConfig.GetInstance();
		private FunctionConfig myFunctions = FunctionConfig.GetInstance();
		private UserControl_utilities utils = new UserControl_utilities();
		/// <summary>
		/// Replaced in UpdateFormOnEntry by the data fetched from FunctionConfig. The name, delay
		/// and list handlers read FunctionName and FunctionId from here.
		/// </summary>
		private FunctionData Fx = new FunctionData();
		/// <summary>
		/// Stays -1 until FxToShow is called. Only GetFunctionData and SetFxHoldData use it; the
		/// other calls pass Fx.FunctionId.
		/// </summary>
		private int ThisFunctionId = -1;
		/// <summary>
		/// The object every edit writes into. While it is null, UpdateFormData and the delay,
		/// retrigger, add, edit and remove handlers do nothing.
		/// </summary>
		private Fx_Monostable FxToEdit;
		/// <summary>
		/// True once a list row is selected, so Enter edits that row instead of adding a signal.
		/// </summary>
		private bool editKeyToshow;
		/// <summary>
		/// Set while code fills the controls, so their change events neither write back nor raise
		/// change events.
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
		/// <summary>
		/// Captions handed to the add and edit dialogs: slot 0 is the title, 1 the list label, 2
		/// the no-signals text, 3 the polarity text, 6 Ok and 7 Cancel. The remaining slots stay
		/// null.
		/// </summary>
		private string[] Cap = new string[15];
		/// <summary>
		/// Starts as UnSelected, the enum's zero value, so menu commands do nothing until a list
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
		private Label lblInputs;
		private ListBox lstInputs;
		private Label lblOutputs;
		private ListBox lstOutputs;
		private GroupBox G_Delay;
		private Label L_Hours;
		private Label L_Minutes;
		private Label L_Seconds;
		private NumericUpDown num_hours;
		private NumericUpDown num_Min;
		private NumericUpDown num_sec;
		private CheckBox chk_Retrigger;
		private ContextMenuStrip PopUpMenu;
		private ToolStripMenuItem m_AddSignal;
		private ToolStripMenuItem m_Edit;
		private ToolStripMenuItem m_Remove;
		private ToolTip toolTip1;
		public UC_Monostable()
		{
			InitializeComponent();
			// The context menu and the Enter key act on the list whose State tag is current.
			this.lstInputs.Tag = State.Inputs;
			this.lstOutputs.Tag = State.Outputs;
			// Runs after InitializeComponent because it writes into the controls created there.
			ReadCaptions();
			this.mySignals.SignalChanged += new SignalConfig.changeHandler(this.HandleChangedSignal);
			this.myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(this.HandleChangedLanguage);
		}
		void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
		{
			this.ReadCaptions();
		}
		/// <summary>
		/// Entry point the host calls to load a function into the form.
		/// </summary>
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
			// Title is the cached kind text plus the location, for example "Monostable function -
			// B1 F2 R3".
			this.grpHeadInfo.Text = this.s_LocalizedKindOfFuntion + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
			this.Fx = this.myFunctions.GetFunctionData(this.ThisFunctionId, mplc.Function);
			// An empty or null stored name is replaced by the location's name, and the replacement
			// is written into the stored FunctionData.
			if (Fx.FunctionName == "" || Fx.FunctionName == null) {
				Fx.FunctionName = mplc.FunctionName;
			}
			// Throws if the function object is another type; a null object leaves the form empty.
			this.FxToEdit = (Fx_Monostable) Fx.FunctionObject;
			this.UpdateFormData();
			this.UpdateInProgress = false;
		}
		private void UpdateFormData()
		{
			// With no Fx_Monostable loaded, the controls keep whatever they showed before.
			if (this.FxToEdit != null) {
				this.UpdateInProgress = true;
				this.txtFunctionName.Text = Fx.FunctionName;
				this.utils.Fill_Listbox_with_signals(ref this.lstInputs, this.FxToEdit.Inputs);
				this.utils.Fill_Listbox_with_signals(ref this.lstOutputs, this.FxToEdit.Outputs);
				this.utils.SetDelayValue(this.FxToEdit.Delay, ref this.num_hours, ref this.num_Min, ref this.num_sec);
				// Only the value 1 shows as checked; 0 and any other value show as unchecked.
				this.chk_Retrigger.Checked = (this.FxToEdit.Retriggered == 1);
				this.UpdateInProgress = false;
			}
		}
		private void LockThisFx()
		{
			// The object is passed to its own HoldsConfig, and the result is recorded for this
			// function id.
			bool HoldsConfig = this.FxToEdit.HoldsConfig(this.FxToEdit);
			this.myFunctions.SetFxHoldData(this.ThisFunctionId, HoldsConfig);
		}
		private void button_help_Click(object sender, EventArgs e)
		{
			if (this.helprequired != null) {
				// Sends the fixed key "Fx_Monostable"; nothing happens when no handler is
				// attached.
				this.helprequired("Fx_Monostable");
			}
		}
		private void Txt_Name_TextChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress) {
				// Runs on every keystroke, so the stored name and the name-changed event follow
				// each character typed.
				Fx.FunctionName = this.txtFunctionName.Text;
				this.myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
			}
		}
		private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Typed '<' and '>' characters are discarded before they reach the text box.
			if (e.KeyChar == '<' || e.KeyChar == '>') {
				e.Handled = true;
			}
		}
		private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) {
				this.tabControl1.Select();
			}
		}
		private void Txt_Name_Enter(object sender, EventArgs e)
		{
			// Also wired to Click, so clicking an already focused box highlights it again.
			this.txtFunctionName.BackColor = Color.PowderBlue;
			this.txtFunctionName.Focus();
		}
		private void Txt_Name_Leave(object sender, EventArgs e)
		{
			this.txtFunctionName.BackColor = SystemColors.Window;
		}
		/// <summary>
		/// The delay is stored as total seconds: 0 h 2 min 30 s gives 150.
		/// </summary>
		private void num_Delay_ValueChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress && this.FxToEdit != null) {
				// The spinners are capped at 23, 59 and 59, so the largest value is 23*3600 +
				// 59*60 + 59 = 86399; for example 1 h 0 min 5 s gives 3605.
				this.FxToEdit.Delay = (int)(this.num_hours.Value * 3600 + this.num_Min.Value * 60 + this.num_sec.Value);
				this.myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
			}
		}
		/// <summary>
		/// The controller restarts the delay on a new input only for the value 1.
		/// </summary>
		private void chk_Retrigger_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.UpdateInProgress && this.FxToEdit != null) {
				this.FxToEdit.Retriggered = this.chk_Retrigger.Checked ? 1 : 0;
				this.myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
			}
		}
		private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
		{
			// Shared by Click, Enter and MouseHover, so simply hovering over a list switches
			// Action to that list.
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = Color.PowderBlue;
			listBox.Focus();
			Action = (State)listBox.Tag;
			// Edit and Remove are shown only while a row is selected; Add stays visible at all
			// times.
			editKeyToshow = (this.m_Edit.Visible = listBox.SelectedIndex >= 0);
			this.m_Remove.Visible = (listBox.SelectedIndex >= 0);
		}
		private void Common_ListBoxLeave(object sender, EventArgs e)
		{
			ListBox listBox = (ListBox)sender;
			listBox.BackColor = SystemColors.Window;
			// With Action reset, the add, edit and remove switches match no case and change no
			// signals.
			this.Action = State.UnSelected;
			listBox.SelectedIndex = -1;
		}
		private void Common_ListKeyDown(object sender, KeyEventArgs e)
		{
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
			// A Tab into a non-empty list selects its first row, so the next Enter edits that row.
			if (e.KeyCode == Keys.Tab && listBox.Items.Count > 0) {
				listBox.SetSelected(0, true);
				this.editKeyToshow = true;
			}
		}
		private void m_Add_Click(object sender, EventArgs e)
		{
			this.m_Add_ClickMethod();
		}
		private void SetCaptions(string Title)
		{
			// Slot 1 is filled separately by each caller with the label of the list in use.
			this.Cap[0] = Title;
			this.Cap[2] = this.s_NoSignals;
			this.Cap[3] = this.s_Polarity;
			this.Cap[6] = this.s_Ok;
			this.Cap[7] = this.s_Cancel;
		}
		private void m_Add_ClickMethod()
		{
			if (this.FxToEdit == null) {
				return;
			}
			this.SetCaptions(this.m_AddSignal.Text);
			// The signals already in this function, and the function itself, are not offered.
			List<Fx_Signal> newFxSignal = new List<Fx_Signal>();
			// Both inserts go to index 0, so the outputs end up ahead of the inputs, with the
			// own-function entry added last.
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
				// Must run before AddListItem, which receives the same list by ref.
				this.SeedSignalsToCheck(Signals);
				// The list is stored back only when AddListItem returns true. Inputs use the
				// DigIn_Fx duplicate rule, while outputs use Dig_Out_Unused.
				if (this.utils.AddListItem(ref this.lstInputs, ref Signals, newFxSignal, this.Cap, FindDupSignal.DigIn_Fx, thisFxId)) {
					this.FxToEdit.Inputs = Signals;
				}
				// Runs whether or not a signal was added.
				this.LockThisFx();
				break;
			case State.Outputs:
				this.Cap[1] = this.lblOutputs.Text;
				Signals = this.FxToEdit.Outputs;
				this.SeedSignalsToCheck(Signals);
				if (this.utils.AddListItem(ref this.lstOutputs, ref Signals, newFxSignal, this.Cap, FindDupSignal.Dig_Out_Unused, thisFxId)) {
					this.FxToEdit.Outputs = Signals;
				}
				this.LockThisFx();
				break;
			}
			// Rebuilds both lists from FxToEdit, so the form shows what was actually stored.
			this.UpdateFormData();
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
				StartForm.SignalTocheck.Add(fxToCheck);
				StartForm.SignalTocheckCancelAdded.Add(fxToCheck);
			}
		}
		private void m_edit_Click(object sender, EventArgs e)
		{
			this.m_Edit_ClickMethod();
		}
		private void m_Edit_ClickMethod()
		{
			if (this.FxToEdit == null) {
				return;
			}
			// Unlike adding, editing only clears the shared lists and does not seed them.
			StartForm.SignalTocheck.Clear();
			StartForm.SignalTocheckCancelAdded.Clear();
			this.SetCaptions(this.m_Edit.Text);
			int fxId = this.Fx.FunctionId;
			List<Fx_Signal> Signals;
			switch (this.Action) {
			case State.Inputs:
				this.Cap[1] = this.lblInputs.Text;
				Signals = this.FxToEdit.Inputs;
				this.utils.EditSignal(ref this.lstInputs, ref Signals, this.Cap, FindDupSignal.DigIn_Fx, fxId);
				// Written back unconditionally, unlike the add path.
				this.FxToEdit.Inputs = Signals;
				break;
			case State.Outputs:
				this.Cap[1] = this.lblOutputs.Text;
				Signals = this.FxToEdit.Outputs;
				this.utils.EditSignal(ref this.lstOutputs, ref Signals, this.Cap, FindDupSignal.Dig_Out_Unused, fxId);
				this.FxToEdit.Outputs = Signals;
				break;
			}
			// Runs for every Action, including UnSelected.
			this.LockThisFx();
		}
		private void m_Remove_Click(object sender, EventArgs e)
		{
			if (this.FxToEdit == null) {
				return;
			}
			int fxId = this.Fx.FunctionId;
			switch (this.Action) {
			case State.Inputs:
				// LockThisFx runs only when RemoveListItem reports a removal; the list itself is
				// passed, not by ref.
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
		/// Returns an empty string when the object is not an Fx_Monostable.
		/// </summary>
		public string GetHtmlConfig(FunctionData ObjData)
		{
			string text = "";
			// Passed by ref to both GetHtmlSignalList calls, so the first call can affect the
			// second.
			bool flag = false;
			if (ObjData.FunctionObject is Fx_Monostable) {
				Fx_Monostable fx_Mono = (Fx_Monostable)ObjData.FunctionObject;
				// Row captions are taken from the live control texts, so the HTML follows the
				// current language.
				text += this.utils.GetHtmlDelayTime(fx_Mono.Delay, this.G_Delay.Text);
				text += this.utils.GetHtmlTime(this.chk_Retrigger.Text, (fx_Mono.Retriggered == 1) ? this.s_Yes : this.s_No);
				text += this.utils.GetHtmlSignalList(fx_Mono.Inputs, this.lblInputs.Text, ref flag);
				text += this.utils.GetHtmlSignalList(fx_Mono.Outputs, this.lblOutputs.Text, ref flag);
			}
			return text;
		}
		/// <summary>
		/// The controller reports the delay as parameter 0 and the retrigger setting as parameter
		/// 1, so fxNo 12 gives "12,0,0" and "12,1,0".
		/// </summary>
		public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
		{
			string text = "";
			string sFxID = fxNo.ToString();
			string sLocalized_Read = this.LanguageHolder.GetText("s_Read", "Read");
			string sLocalized_Write = this.LanguageHolder.GetText("s_Write", "Write");
			string sLocalized_Digital = this.LanguageHolder.GetText("s_Digital", "Digital");
			string sLocalized_Time = this.LanguageHolder.GetText("s_TimeVal", "Time value");
			// Six rows, a read and a write row for each of three items. Status and input share the
			// delay's address and differ only in the data-type column.
			text += this.utils.GetHtmlData("", sLocalized_Read + " " + this.s_MainStatus, sLocalized_Digital, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Write + " " + this.s_MainInput, sLocalized_Digital, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Read + " " + this.G_Delay.Text, sLocalized_Time, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Write + " " + this.G_Delay.Text, sLocalized_Time, sFxID + ",0,0");
			text += this.utils.GetHtmlData("", sLocalized_Read + " " + this.chk_Retrigger.Text, sLocalized_Digital, sFxID + ",1,0");
			text += this.utils.GetHtmlData("", sLocalized_Write + " " + this.chk_Retrigger.Text, sLocalized_Digital, sFxID + ",1,0");
			return text;
		}
		/// <summary>
		/// Called at start-up and on every language change.
		/// </summary>
		private void ReadCaptions()
		{
			this.lblFunctionName.Text = this.LanguageHolder.GetText("s_FunctionName", "Function Name");
			this.m_AddSignal.Text = this.LanguageHolder.GetText("s_AddSignal", "Add signal");
			this.m_Edit.Text = this.LanguageHolder.GetText("m_EditSignal", "Edit signal");
			// Cached for the confirmation that RemoveListItem shows.
			this.m_Remove.Text = (this.s_Remove = this.LanguageHolder.GetText("m_RemoveSignal", "Remove signal"));
			this.s_Polarity = this.LanguageHolder.GetText("s_Polarity", "Inverted signal");
			this.s_NoSignals = this.LanguageHolder.GetText("s_NoSignals", "No new signals to add");
			this.s_Ok = this.LanguageHolder.GetText("s_Ok", "Ok");
			this.s_Cancel = this.LanguageHolder.GetText("s_Cancel", "Cancel");
			this.s_Yes = this.LanguageHolder.GetText("s_Yes", "Yes");
			this.s_No = this.LanguageHolder.GetText("s_No", "No");
			this.lblInputs.Text = this.LanguageHolder.GetText("L_Inputs", "On/Off signals");
			this.lblOutputs.Text = this.LanguageHolder.GetText("L_Outputs", "Controlled outputs");
			this.G_Delay.Text = this.LanguageHolder.GetText("L_MonoDelay", "Delay before off");
			this.L_Hours.Text = this.LanguageHolder.GetText("L_Hours", "Hours");
			this.L_Minutes.Text = this.LanguageHolder.GetText("L_Minutes", "Minutes");
			this.L_Seconds.Text = this.LanguageHolder.GetText("L_Seconds", "Seconds");
			this.chk_Retrigger.Text = this.LanguageHolder.GetText("chk_Retrigger", "Input restarts the delay");
			// Cached because UpdateFormOnEntry builds the group title from it plus the location.
			this.grpHeadInfo.Text = (this.s_LocalizedKindOfFuntion = this.LanguageHolder.GetText("s_MonostableFunction", "Monostable function"));
			this.lblHeadInfo.Text = this.LanguageHolder.GetText("L_InfoFxMonostable", "Switches the outputs on, and off again after the delay.");
			this.tabControl1.TabPages[0].Text = this.LanguageHolder.GetText("Group_InOut", "Basic I/O signals");
			// Main input and status captions are used only by GetSubSignals_Html.
			this.s_MainInput = this.LanguageHolder.GetText("s_MainInput", "Main input");
			this.s_MainStatus = this.LanguageHolder.GetText("s_MainStatus", "Status output");
			this.toolTip1.SetToolTip(this.button_help, this.LanguageHolder.GetText("s_Help", "Help"));
		}
		protected override void Dispose(bool disposing)
		{
			// components owns the context menu and the tooltip.
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout: the spinners are capped at 23/59/59, the menu shortcuts are Ctrl+A,
		/// F2 and Delete, and both lists get their shared handlers from ConfigureList.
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
			this.lblInputs = new System.Windows.Forms.Label();
			this.lstInputs = new System.Windows.Forms.ListBox();
			this.lblOutputs = new System.Windows.Forms.Label();
			this.lstOutputs = new System.Windows.Forms.ListBox();
			this.G_Delay = new System.Windows.Forms.GroupBox();
			this.L_Hours = new System.Windows.Forms.Label();
			this.L_Minutes = new System.Windows.Forms.Label();
			this.L_Seconds = new System.Windows.Forms.Label();
			this.num_hours = new System.Windows.Forms.NumericUpDown();
			this.num_Min = new System.Windows.Forms.NumericUpDown();
			this.num_sec = new System.Windows.Forms.NumericUpDown();
			this.chk_Retrigger = new System.Windows.Forms.CheckBox();
			this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
			this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grpHeadInfo.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.G_Delay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).BeginInit();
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
			this.tabPage1.Controls.Add(this.G_Delay);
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
			this.lblInputs.Size = new System.Drawing.Size(46, 13);
			this.lblInputs.TabIndex = 2;
			this.lblInputs.Text = "lblInputs";
			this.ConfigureList(this.lstInputs, "lstInputs", new System.Drawing.Point(9, 47), 82, 0);
			this.lblOutputs.AutoSize = true;
			this.lblOutputs.BackColor = System.Drawing.Color.Transparent;
			this.lblOutputs.Location = new System.Drawing.Point(11, 150);
			this.lblOutputs.Name = "lblOutputs";
			this.lblOutputs.Size = new System.Drawing.Size(54, 13);
			this.lblOutputs.TabIndex = 3;
			this.lblOutputs.Text = "lblOutputs";
			this.ConfigureList(this.lstOutputs, "lstOutputs", new System.Drawing.Point(9, 166), 82, 1);
			this.G_Delay.BackColor = System.Drawing.Color.Transparent;
			this.G_Delay.Controls.Add(this.L_Hours);
			this.G_Delay.Controls.Add(this.L_Minutes);
			this.G_Delay.Controls.Add(this.L_Seconds);
			this.G_Delay.Controls.Add(this.num_hours);
			this.G_Delay.Controls.Add(this.num_Min);
			this.G_Delay.Controls.Add(this.num_sec);
			this.G_Delay.Controls.Add(this.chk_Retrigger);
			this.G_Delay.Location = new System.Drawing.Point(6, 266);
			this.G_Delay.Name = "G_Delay";
			this.G_Delay.Size = new System.Drawing.Size(372, 100);
			this.G_Delay.TabIndex = 4;
			this.G_Delay.TabStop = false;
			this.G_Delay.Text = "G_Delay";
			this.L_Hours.AutoSize = true;
			this.L_Hours.Location = new System.Drawing.Point(8, 20);
			this.L_Hours.Name = "L_Hours";
			this.L_Hours.Text = "L_Hours";
			this.L_Minutes.AutoSize = true;
			this.L_Minutes.Location = new System.Drawing.Point(58, 20);
			this.L_Minutes.Name = "L_Minutes";
			this.L_Minutes.Text = "L_Minutes";
			this.L_Seconds.AutoSize = true;
			this.L_Seconds.Location = new System.Drawing.Point(108, 20);
			this.L_Seconds.Name = "L_Seconds";
			this.L_Seconds.Text = "L_Seconds";
			this.num_hours.Location = new System.Drawing.Point(8, 36);
			this.num_hours.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
			this.num_hours.Name = "num_hours";
			this.num_hours.Size = new System.Drawing.Size(44, 20);
			this.num_hours.TabIndex = 0;
			this.num_hours.ValueChanged += new System.EventHandler(this.num_Delay_ValueChanged);
			this.num_Min.Location = new System.Drawing.Point(58, 36);
			this.num_Min.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.num_Min.Name = "num_Min";
			this.num_Min.Size = new System.Drawing.Size(44, 20);
			this.num_Min.TabIndex = 1;
			this.num_Min.ValueChanged += new System.EventHandler(this.num_Delay_ValueChanged);
			this.num_sec.Location = new System.Drawing.Point(108, 36);
			this.num_sec.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
			this.num_sec.Name = "num_sec";
			this.num_sec.Size = new System.Drawing.Size(44, 20);
			this.num_sec.TabIndex = 2;
			this.num_sec.ValueChanged += new System.EventHandler(this.num_Delay_ValueChanged);
			this.chk_Retrigger.AutoSize = true;
			this.chk_Retrigger.Location = new System.Drawing.Point(8, 68);
			this.chk_Retrigger.Name = "chk_Retrigger";
			this.chk_Retrigger.TabIndex = 3;
			this.chk_Retrigger.Text = "chk_Retrigger";
			this.chk_Retrigger.UseVisualStyleBackColor = true;
			this.chk_Retrigger.CheckedChanged += new System.EventHandler(this.chk_Retrigger_CheckedChanged);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Wheat;
			this.Controls.Add(this.button_help);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.grpHeadInfo);
			this.Name = "UC_Monostable";
			this.Size = new System.Drawing.Size(407, 650);
			this.grpHeadInfo.ResumeLayout(false);
			this.grpHeadInfo.PerformLayout();
			this.G_Delay.ResumeLayout(false);
			this.G_Delay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.num_hours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_Min)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_sec)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.PopUpMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Every signal list shares the context menu and the same focus, key and click handlers.
		/// </summary>
		private void ConfigureList(ListBox list, string name, Point location, int height, int tabIndex)
		{
			list.BackColor = System.Drawing.SystemColors.Window;
			// One context menu serves both lists, so it uses Action to tell which list it is
			// acting on.
			list.ContextMenuStrip = this.PopUpMenu;
			list.FormattingEnabled = true;
			list.Location = location;
			list.Name = name;
			list.Size = new System.Drawing.Size(360, height);
			list.TabIndex = tabIndex;
			list.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			// A double-click always adds a signal, even when it lands on an existing row.
			list.DoubleClick += new System.EventHandler(this.m_Add_Click);
			list.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
			list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Common_ListKeyDown);
			list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Common_ListKeyUp);
			list.Leave += new System.EventHandler(this.Common_ListBoxLeave);
			list.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
		}
		/// <summary>
		/// Tells which list the context menu and Enter key act on.
		/// </summary>
		private enum State
		{
			/// <summary>
			/// Listed first so that it is the default value of a State field.
			/// </summary>
			UnSelected,
			Inputs,
			Outputs
		}
	}
}
