/*
 * Lets the user edit one analog-level function in its temperature, humidity, wind or lux variant,
 * and renders that function as HTML. FxToShow loads the function's data for a module location, and
 * UpdateFormData copies it into the name box, the four signal lists and the four limit spinners.
 * Edits travel back through event handlers that write into the shared Fx_AnaLink object and raise
 * change events on the FunctionConfig singleton. Add, edit and remove go through
 * UserControl_utilities dialogs, and LockThisFx then reports whether the function holds any
 * configuration. Whenever code fills controls, UpdateInProgress must be set so that the change
 * handlers do not write those values back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZendeZo.Communication;
using ConfigLoader;
using Common;
using LanguageDataLoader;


namespace ZendeZo.UserControls
{
    public partial class UC_AnaLink : UserControl
    {
        #region Variables
        /// <summary>
        /// Help key used for the temperature variant; the other variants pass their own literal
        /// keys to the help event.
        /// </summary>
        private const string cThisFormName = "Fx_AnaLink";
        /// <summary>
        /// Shared settings object owned by StartForm; the constructor subscribes to its language
        /// event so captions follow language changes.
        /// </summary>
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Replaced by the configuration's own FunctionData in UpdateFormOnEntry; until then, the
        /// name and function id used by the handlers come from this empty instance.
        /// </summary>
        private FunctionData Fx = new FunctionData();
        /// <summary>
        /// Same object as Fx.FunctionObject, cast once, so writes through it change the stored
        /// function data directly. It stays null until a supported function type has been loaded,
        /// and UpdateFormData does nothing while it is null.
        /// </summary>
        private Fx_AnaLink FxToEdit;
        private UserControl_utilities utils = new UserControl_utilities();

        /// <summary>
        /// Filter passed to the sensor-add dialog; UpdateFormOnEntry sets it to the sensor kind
        /// that matches the function variant.
        /// </summary>
        private FindDupSignal SensorToFind =  FindDupSignal.TempSensorNoHtml;
        private int ThisFunctionId = -1;
        private string HelpToShow = "";
        private string s_TempControl = "";
        private string s_Remove = "";
        private string s_Polarity = "";
        private string s_NoSignals = "";
        private string s_NormalOn = "";
        private string s_NormalOff = "";
        private string s_InvertOn = "";
        private string s_InvertOff = "";
        private string s_RangeFrom = "";
        private string s_to = "";
        private string s_HumidityLevel = "";
        private string s_WindSpeed = "";
        private string s_LightLevel = "";
        private string s_NoSensor = "";
        private string s_TemperaturSensor = "";
        private string s_LuxSensor = "";
        private string s_HumiditySensor = "";
        private string s_WindSensor = "";
        /// <summary>
        /// Caption array handed to the signal dialogs. Only slots 0, 1, 2, 3, 6 and 7 are filled
        /// here: the action title, the list label, the empty-list text, the polarity text, and the
        /// Ok and Cancel texts.
        /// </summary>
        private string[] Cap = new string[15];
        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_CurrentValue = "";
        private string s_MainStatus = "";
        /// <summary>
        /// Guard set while code writes into controls. Every ValueChanged, CheckedChanged and
        /// TextChanged handler returns early while it is true, so programmatic updates are never
        /// mistaken for user edits.
        /// </summary>
        private bool UpdateInProgress = false;
        /// <summary>
        /// Set only when the add dialog returns a different sensor; SetNumControlsRange consumes it
        /// once, resetting both limit sets to the new sensor's range.
        /// </summary>
        private bool NewSensorAdded = false;
        /// <summary>
        /// Decides whether Return opens the edit dialog or the add dialog. It is true only for a
        /// selected item in a list other than the sensor list, or after Tab has selected a first
        /// item.
        /// </summary>
        private bool editKeyToshow = false;
        /// <summary>
        /// Which list the add, edit and remove commands act on. It is taken from the list's Tag
        /// when the list is entered or clicked, and reset to UnSelected when the list is left.
        /// </summary>
        private State Action;
        /// <summary>
        /// Function variant of the loaded function; it decides tenths versus whole-unit scaling of
        /// the limits and which sensor caption ReadCaptions shows.
        /// </summary>
        private FunctionTypes myAnaLink;
        #endregion

        #region Public Methods
        /// <summary>
        /// Entry point for showing a function; all loading is done by UpdateFormOnEntry.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormOnEntry(mplc);
        }
        #endregion

        #region Constructor and destructor
        public UC_AnaLink()
        {
            InitializeComponent();
            // The Tags map each list to a State value so that one shared click/enter handler can
            // tell which list is active.
            list_Sensor.Tag = State.Sensor;
            list_Outputs.Tag = State.Outputs;
            list_SetLim2.Tag = State.SetLim2inputs;
            list_StopInputs.Tag = State.StopInputs;
            // Captions are read before myAnaLink is set, so the sensor label starts with the
            // temperature text; UpdateFormOnEntry later chooses the label for the loaded variant.
            ReadCaptions();
            mySignals.SignalChanged += HandleChangedSignal;
            myInf.UserSetNewLanguage += HandleChangedLanguage;
            // The dispatcher only toggles the LiveData details button, which the designer creates
            // disabled.
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }
        #endregion

        #region Event Handlers
        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            // The message Tag carries the new enabled state and is cast to bool, so this message
            // must always be sent with a boolean Tag.
            if (CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged == e.Action)
            { UC_AnalinkButtonDetails.Enabled = (bool)e.Tag; }
        }
        #endregion

        #region Private methods and properties
        private CustomDispatcher CDispatcher { get { return CustomDispatcher.GetInstance(); } }
        
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }
        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Only Signal_Changed refreshes the form. Added, removed and unused signals leave the
            // shown lists as they are until the next refresh.
            switch (Info.IrqReason)
            {
                case SignalConfig.EventReason.Signal_Changed:
                    UpdateFormData();
                    break;
                case SignalConfig.EventReason.Signal_Removed:
                    break;
                case SignalConfig.EventReason.Signal_NotUsed:
                    break;
                case SignalConfig.EventReason.Signal_Added:
                    break;
                default:
                    break;
            }
        }
        private void UpdateFormOnEntry(ModuleLocation mplc)
        {
            // Held true across the whole load so that writing captions, increments and later the
            // values does not fire the edit handlers.
            UpdateInProgress = true;
            ThisFunctionId = mplc.FunctionId;
            string s_BaseName = mplc.FunctionName;
            myAnaLink = mplc.Function;
            bool DataOk = true;
            // Each supported variant sets the sensor filter, the group title built from building,
            // floor and room, the help key and the sensor label. Only the temperature variant sets
            // 0.5 steps here. An unsupported type sets DataOk to false, and the control keeps
            // showing whatever it showed before.
            switch (mplc.Function)
            {
                case FunctionTypes.Fx_AnaLink:
                    SensorToFind = FindDupSignal.TempSensorNoHtml;
                    G_FxAnaLink.Text = s_TempControl + " - " + mplc.Building
                        + " " + mplc.Floor + " " + mplc.Room;
                    HelpToShow = cThisFormName;
                    L_Sensor.Text = s_TemperaturSensor;
                    num_HighLimit.Increment = new decimal(0.5);
                    num_LowLimit.Increment = new decimal(0.5);
                    break;
                case FunctionTypes.Fx_AnaLink_Humid:
                    SensorToFind = FindDupSignal.HumiditySensorNoHtml;
                    G_FxAnaLink.Text = s_HumidityLevel + " - " + mplc.Building
                        + " " + mplc.Floor + " " + mplc.Room;
                    HelpToShow = "FxAnaLink_Humid";
                    L_Sensor.Text = s_HumiditySensor;
                    break;
                case FunctionTypes.Fx_AnaLink_Wind:
                    SensorToFind = FindDupSignal.WindSensorNoHtml;
                    G_FxAnaLink.Text = s_WindSpeed + " - " + mplc.Building
                        + " " + mplc.Floor + " " + mplc.Room;
                    HelpToShow = "FxAnaLink_Wind";
                    L_Sensor.Text = s_WindSensor;
                    break;
                case FunctionTypes.Fx_AnaLink_Lux:
                    SensorToFind = FindDupSignal.LuxSensorNoHtml;
                    G_FxAnaLink.Text = s_LightLevel + " - " + mplc.Building
                        + " " + mplc.Floor + " " + mplc.Room;
                    HelpToShow = "Fx_AnaLink_Lux";
                    L_Sensor.Text = s_LuxSensor;
                    break;
                default:
                    DataOk = false;
                    break;
            }
            if (DataOk)
            {
                // The returned FunctionData is held in Fx and its object in FxToEdit; the handlers
                // later change both in place.
                this.Fx = myFunctions.GetFunctionData(ThisFunctionId, mplc.Function);
                FxToEdit = (Fx_AnaLink)Fx.FunctionObject;

                // A function with no stored name takes the name given by the module location, so
                // the name box is never empty on first display.
                if (string.IsNullOrEmpty(Fx.FunctionName)) Fx.FunctionName = s_BaseName;
                #region This is transformative to half degree
                // Temperature limits are stored in tenths of a degree and are snapped to multiples
                // of 5, which is half a degree. This matches the 0.5 increment and changes the
                // stored data as soon as the function is opened.
                if (mplc.Function == FunctionTypes.Fx_AnaLink)
                {
                    FxToEdit.Primary.HighLimit = SetTheValueToTheHalfScaling(FxToEdit.Primary.HighLimit);
                    FxToEdit.Primary.LowLimit = SetTheValueToTheHalfScaling(FxToEdit.Primary.LowLimit);
                    FxToEdit.Secondary.HighLimit = SetTheValueToTheHalfScaling(FxToEdit.Secondary.HighLimit);
                    FxToEdit.Secondary.LowLimit = SetTheValueToTheHalfScaling(FxToEdit.Secondary.LowLimit);
                }
                #endregion  
                UpdateFormData();
            }
            UpdateInProgress = false;
        }
        private int SetTheValueToTheHalfScaling(int NewValue)
        {
            // Rounds a tenths value to the nearest multiple of 5, with remainders 0–2 going down
            // and 3–4 going up. For example, 212 becomes 210 and 213 becomes 215. For negative
            // input the C# remainder is negative, so the first branch always applies: -7 has
            // remainder -2 and becomes -5.
            if (NewValue % 5 != 0)
            {
                if (NewValue % 5 <= 2)
                    NewValue = NewValue - (NewValue % 5);
                else
                    NewValue = NewValue + (5 - (NewValue % 5));
            }
            return NewValue;
        }
        private void UpdateFormData()
        {
            if (FxToEdit != null)
            {
                // Set here as well, because signal-change events call this method outside
                // UpdateFormOnEntry.
                UpdateInProgress = true;

                Txt_Name.Text = Fx.FunctionName;

                // Caption texts are set before the checkbox so that they match the stored
                // SwitchLimits flag even though the CheckedChanged handler is muted.
                setLimits(FxToEdit.Primary.SwitchLimits);
                chk_InvertLim.Checked = FxToEdit.Primary.SwitchLimits;

                // The range has to be set before the four values so that they fit the sensor's
                // Minimum and Maximum. When the list reports no sensor, the spinners keep their
                // old range and values and only the range label changes.
                if (utils.Fill_Listbox_with_signals(ref list_Sensor, FxToEdit.Sensor))
                {
                    SetNumControlsRange(FxToEdit.Sensor.Fx_ID);
                    utils.SetValue(FxToEdit.Primary.HighLimit, ref num_HighLimit, true);
                    utils.SetValue(FxToEdit.Primary.LowLimit, ref num_LowLimit, false);
                    utils.SetValue(FxToEdit.Secondary.HighLimit, ref num_SecondaryHighLimit, true);
                    utils.SetValue(FxToEdit.Secondary.LowLimit, ref num_SecondaryLowLimit, false);
                }
                else
                {
                    L_Sensor_Ranges.Text = s_NoSensor;
                }
                // A limit set counts as valid when its HighLimit is not above its LowLimit. The
                // spinner handlers keep to the same order: raising the high spinner pushes the low
                // one up, and lowering the low spinner pulls the high one down.
                FxToEdit.Primary.Valid = FxToEdit.Primary.HighLimit <= FxToEdit.Primary.LowLimit;
                FxToEdit.Secondary.Valid = FxToEdit.Secondary.HighLimit <= FxToEdit.Secondary.LowLimit;
                
                // The secondary spinners are usable only while at least one input is listed for
                // choosing the secondary limit.
                num_SecondaryLowLimit.Enabled = num_SecondaryHighLimit.Enabled
                    = utils.Fill_Listbox_with_signals(ref list_SetLim2, FxToEdit.SetLim2inputs);
                
                utils.Fill_Listbox_with_signals(ref list_StopInputs, FxToEdit.StopInputs);
                utils.Fill_Listbox_with_signals(ref list_Outputs, FxToEdit.Outputs);
                
                // Primary limits are shown only when a sensor is set, which means a non-negative
                // Fx_ID; secondary limits are shown only when secondary-select inputs exist.
                L_PrimaryLimits.Visible = L_Off1.Visible = L_on1.Visible = num_HighLimit.Visible = num_LowLimit.Visible = FxToEdit.Sensor.Fx_ID >= 0;

                L_SecondLimits.Visible = L_off2.Visible = L_on2.Visible = num_SecondaryLowLimit.Visible = num_SecondaryHighLimit.Visible = FxToEdit.SetLim2inputs.Count > 0;
                
                // The exchange checkbox applies to both limit sets, so it stays visible while
                // either set is shown.
                chk_InvertLim.Visible = FxToEdit.Sensor.Fx_ID >= 0 || FxToEdit.SetLim2inputs.Count > 0;
                UpdateInProgress = false;
            }
        }
        /// <summary>
        /// Writes the on/off captions beside both limit pairs. With Inv true the "normal" texts are
        /// used, otherwise the "invert" texts; the same choice decides the HTML text in
        /// GetHtmlConfig.
        /// </summary>
        private void setLimits(bool Inv)
        {
            if (Inv)
            {
                L_on1.Text = s_NormalOn;
                L_on2.Text = s_NormalOn;
                L_Off1.Text = s_NormalOff;
                L_off2.Text = s_NormalOff;
            }
            else
            {
                L_on1.Text = s_InvertOff;
                L_on2.Text = s_InvertOff;
                L_Off1.Text = s_InvertOn;
                L_off2.Text = s_InvertOn;
            }
        }
        /// <summary>
        /// Asks the function object whether it holds configuration and stores that flag in
        /// FunctionConfig under this function's id. Every add, edit and remove path calls it, even
        /// after a cancelled dialog.
        /// </summary>
        private void LockThisFx()
        {
            bool Lock = FxToEdit.HoldsConfig(FxToEdit);
            myFunctions.SetFxHoldData(ThisFunctionId, Lock);
        }
        #endregion

        #region InterfaceMethods, HTMLMethods and their helpers
        // help 
        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;
        // UI
        private void button_help_Click(object sender, EventArgs e)
        {
            // With no subscriber the help button does nothing.
            if (helprequired != null)
            {
                helprequired(HelpToShow);
            }
        }
        // The Keys for Add, Edit and Remove
        private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
        {
            // This Return handler and the nine that follow are identical: Return runs edit when an
            // editable item is selected, and add otherwise.
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void list_Sensor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void chk_InvertLim_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void num_PrimaryLim_max_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void num_PrimaryLim_min_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void list_SetLim2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void num_SecondLim_max_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void num_SecondLim_min_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void list_Stop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        private void list_Output_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        // The Colours Handlers
        private void txt_Click_Enter_Hover(object sender, EventArgs e)
        {
            // Click, Enter and MouseHover all land here, so merely hovering over the name box
            // moves focus to it.
            Txt_Name.BackColor = Color.PowderBlue;
            Txt_Name.Focus();
        }
        private void Txt_Name_Leave(object sender, EventArgs e)
        {
            Txt_Name.BackColor = SystemColors.Window;
        }
        private void list_click_enter_hover(object sender, EventArgs e)
        {
            // Shared by all four lists; the sender is always one of them, which makes the ListBox
            // cast valid.
            ListBox CurrentList = ((ListBox)sender);
            CurrentList.BackColor = Color.PowderBlue;
            CurrentList.Focus();
            Action = (State)CurrentList.Tag;
            // Edit is offered only for a selected item outside the sensor list, because the edit
            // path has no sensor case. Remove needs a selection in any list.
            editKeyToshow = m_Edit.Visible = (Action != State.Sensor && (CurrentList.SelectedIndex >= 0)) ? true : false;
            m_Remove.Visible = (CurrentList.SelectedIndex >= 0) ? true : false;
        }
        private void list_Leave(object sender, EventArgs e)
        {
            ListBox CurrentList = ((ListBox)sender);
            CurrentList.BackColor = SystemColors.Window;
            // Clearing Action and the selection on leave means a later Return or menu command acts
            // as add until a list is entered again.
            Action = State.UnSelected;
            CurrentList.SelectedIndex = -1;
        }
        private void num_Click_Enter_Hover(object sender, EventArgs e)
        {
            NumericUpDown CurrentNum = ((NumericUpDown)sender);
            CurrentNum.BackColor = Color.PowderBlue;
            // Selects the first eight characters of the spinner text so that typing replaces the
            // shown value.
            CurrentNum.Select(0, 8);
        }
        private void num_Leave(object sender, EventArgs e)
        {
            NumericUpDown CurrentNum = ((NumericUpDown)sender);
            CurrentNum.BackColor = SystemColors.Window;
        }
        // Name Handling
        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            // User edits of the name are written straight into the shared FunctionData, and
            // listeners are notified by function id.
            if (!UpdateInProgress)
            {
                Fx.FunctionName = Txt_Name.Text;
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed '<' and '>' are swallowed and never reach the name.
            if ((e.KeyChar == '<') || (e.KeyChar == '>'))
            {
                e.Handled = true;
            }
        }
        // Data Handling
        private void chk_InvertLim_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // A single checkbox drives both limit sets, so the secondary flag always follows
                // the primary one.
                FxToEdit.Primary.SwitchLimits = chk_InvertLim.Checked;
                FxToEdit.Secondary.SwitchLimits = chk_InvertLim.Checked;
                setLimits(FxToEdit.Primary.SwitchLimits);
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        private void num_HighLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // If High rises above Low, Low is raised to match. That raises
                // num_LowLimit_ValueChanged, which stores the new Low and finds no conflict.
                // Storage is in tenths except for lux: 21.5 is stored as 215, while a lux value of
                // 300 is stored as 300.
                if (num_HighLimit.Value > num_LowLimit.Value)
                    num_LowLimit.Value = num_HighLimit.Value;
                if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                    FxToEdit.Primary.HighLimit = (int)(num_HighLimit.Value * 10);
                else
                    FxToEdit.Primary.HighLimit = (int)num_HighLimit.Value;
                // Set to true without a check, because the spinner coupling above already keeps
                // High at or below Low.
                FxToEdit.Primary.Valid = true;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        private void num_LowLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Mirror of the high handler: lowering Low below High pulls High down to the same
                // value before both are stored.
                if (num_LowLimit.Value < num_HighLimit.Value)
                    num_HighLimit.Value = num_LowLimit.Value;
                if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                    FxToEdit.Primary.LowLimit = (int)(num_LowLimit.Value * 10);
                else
                    FxToEdit.Primary.LowLimit = (int)num_LowLimit.Value;
                FxToEdit.Primary.Valid = true;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        private void num_SecondaryHighLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Same coupling and tenths scaling as the primary pair, applied to the secondary
                // limits.
                if (num_SecondaryHighLimit.Value > num_SecondaryLowLimit.Value)
                    num_SecondaryLowLimit.Value = num_SecondaryHighLimit.Value;
                if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                    FxToEdit.Secondary.HighLimit = (int)(num_SecondaryHighLimit.Value * 10);
                else
                    FxToEdit.Secondary.HighLimit = (int)num_SecondaryHighLimit.Value;
                FxToEdit.Secondary.Valid = true;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        private void num_SecondaryLowLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Lowering the secondary Low below its High pulls the High down, so the secondary
                // pair stays ordered like the primary one.
                if (num_SecondaryLowLimit.Value < num_SecondaryHighLimit.Value)
                    num_SecondaryHighLimit.Value = num_SecondaryLowLimit.Value;
                if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                    FxToEdit.Secondary.LowLimit = (int)(num_SecondaryLowLimit.Value * 10);
                else
                    FxToEdit.Secondary.LowLimit = (int)num_SecondaryLowLimit.Value;
                FxToEdit.Secondary.Valid = true;
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        // The ListBox Strips and Keys Handling
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }
        /// <summary>
        /// Runs the add dialog for whichever list Action names, then always refreshes the form.
        /// With Action UnSelected, only the refresh happens.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            Cap[0] = m_Add.Text;
            Cap[3] = s_Polarity;
            Cap[2] = s_NoSignals;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            // Collects every signal this function already uses, with stop inputs first, then
            // secondary-select inputs, outputs and the sensor, followed by a new Fx_Signal that
            // stands for this function itself. The whole list goes to the add dialog together with
            // the chosen filter.
            List<Fx_Signal> Current = new List<Fx_Signal>();
            Current.Add(FxToEdit.Sensor);
            Current.InsertRange(0, FxToEdit.Outputs);
            Current.InsertRange(0, FxToEdit.SetLim2inputs);
            Current.InsertRange(0, FxToEdit.StopInputs);
            int FxId = Fx.FunctionId;
            Fx_Signal FxFunction = new Fx_Signal();
            FxFunction.Signal_Origin = (int)SignalOrigins.Function;
            FxFunction.Fx_ID = FxId;
            Current.Add(FxFunction);
            switch (Action)
            {
                case UC_AnaLink.State.Sensor:
                    Cap[1] = L_Sensor.Text;
                    // The StartForm check lists are static and shared; each branch clears them and
                    // reloads them with the current signals of the list being edited.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    StartForm.SignalTocheck.Add(FxToEdit.Sensor);
                    StartForm.SignalTocheckCancelAdded.Add(FxToEdit.Sensor);
                    // The wait cursor is only set here; nothing in this method restores it.
                    Cursor.Current = Cursors.WaitCursor;
                    Fx_Signal temp = FxToEdit.Sensor;
                    // Cancelling hands back the previous sensor; only without one is the sensor
                    // replaced by an empty Fx_Signal. NewSensorAdded, set only for another sensor,
                    // makes the next UpdateFormData reset both limit sets to the sensor range.
                    if (utils.AddListItem(ref list_Sensor, ref temp, Current, Cap, SensorToFind, FxId))
                    {
                        NewSensorAdded = temp != FxToEdit.Sensor;
                        FxToEdit.Sensor = temp;
                        LockThisFx();
                    }
                    else
                    {
                        FxToEdit.Sensor = new Fx_Signal();
                        LockThisFx();
                    }
                    break;
                case UC_AnaLink.State.Outputs:
                    Cap[1] = L_Outputs.Text;
                    // T_tempList1 starts as the same list object as FxToEdit.Outputs. Because the
                    // dialog receives it by ref it may replace it, so the result is assigned back
                    // only on success.
                    List<ConfigLoader.Fx_Signal> T_tempList1 = FxToEdit.Outputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal T_item in T_tempList1)
                    {
                        StartForm.SignalTocheck.Add(T_item);
                        StartForm.SignalTocheckCancelAdded.Add(T_item);
                    }

                    if (utils.AddListItem(ref list_Outputs, ref T_tempList1, Current, Cap, FindDupSignal.AllSignalByFiltered, FxId))
                    {
                        FxToEdit.Outputs = T_tempList1;
                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;
                case UC_AnaLink.State.SetLim2inputs:
                    Cap[1] = L_SetLim2inputs.Text;
                    List<ConfigLoader.Fx_Signal> T_tempList2 = FxToEdit.SetLim2inputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal T_item in T_tempList2)
                    {
                        StartForm.SignalTocheck.Add(T_item);
                        StartForm.SignalTocheckCancelAdded.Add(T_item);
                    }
                    // Secondary-select and stop inputs use the NoDuplicate filter, while outputs
                    // use AllSignalByFiltered.
                    if (utils.AddListItem(ref list_SetLim2, ref T_tempList2, Current, Cap, FindDupSignal.NoDuplicate, FxId))
                    {
                        FxToEdit.SetLim2inputs = T_tempList2;
                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;
                case UC_AnaLink.State.StopInputs:
                    Cap[1] = L_StopInputs.Text;
                    List<ConfigLoader.Fx_Signal> T_tempList3 = FxToEdit.StopInputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal T_item in T_tempList3)
                    {
                        StartForm.SignalTocheck.Add(T_item);
                        StartForm.SignalTocheckCancelAdded.Add(T_item);
                    }
                    if (utils.AddListItem(ref list_StopInputs, ref T_tempList3, Current, Cap, FindDupSignal.NoDuplicate, FxId))
                    {
                        FxToEdit.StopInputs = T_tempList3;
                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;
                default:
                    break;
            }
            // Refreshing here also runs SetNumControlsRange, which carries out the limit reset
            // requested through NewSensorAdded.
            UpdateFormData();
        }
        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }
        /// <summary>
        /// Edits the selected item of an output, secondary-select or stop list. There is no sensor
        /// case, so for the sensor list only LockThisFx runs. Unlike add and remove, the form is
        /// not refreshed afterwards.
        /// </summary>
        private void m_Edit_ClickMethod()
        {
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            // Fills the same caption slots as the add path, with the edit menu text as the title.
            Cap[0] = m_Edit.Text;
            Cap[3] = s_Polarity;
            Cap[2] = s_NoSignals;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;
            int FxId = Fx.FunctionId;
            switch (Action)
            {
                case UC_AnaLink.State.Outputs:
                    Cap[1] = L_Outputs.Text;
                    List<ConfigLoader.Fx_Signal> T_tempList1 = FxToEdit.Outputs;
                    // The edited list is assigned back whatever the dialog result, because
                    // EditSignal takes it by ref.
                    utils.EditSignal(ref list_Outputs, ref T_tempList1, Cap, FindDupSignal.AllSignalByFiltered, FxId);
                    FxToEdit.Outputs = T_tempList1;
                    break;
                case UC_AnaLink.State.SetLim2inputs:
                    Cap[1] = L_SetLim2inputs.Text;
                    List<ConfigLoader.Fx_Signal> T_tempList2 = FxToEdit.SetLim2inputs;
                    utils.EditSignal(ref list_SetLim2, ref T_tempList2, Cap, FindDupSignal.NoDuplicate, FxId);
                    FxToEdit.SetLim2inputs = T_tempList2;
                    break;
                case UC_AnaLink.State.StopInputs:
                    Cap[1] = L_StopInputs.Text;
                    List<ConfigLoader.Fx_Signal> T_tempList3 = FxToEdit.StopInputs;
                    utils.EditSignal(ref list_StopInputs, ref T_tempList3, Cap, FindDupSignal.NoDuplicate, FxId);
                    FxToEdit.StopInputs = T_tempList3;
                    break;
                default:
                    break;
            }
            LockThisFx();
        }
        private void m_Remove_Click(object sender, EventArgs e)
        {
            // Each branch asks for confirmation with the s_Remove text, and updates the lock flag
            // only when something was removed.
            int FxId = Fx.FunctionId;
            switch (Action)
            {
                case UC_AnaLink.State.Sensor:
                    if (utils.RemoveListItem(ref list_Sensor, FxToEdit.Sensor, s_Remove, FxId))
                    {
                        // A removed sensor is replaced by an empty Fx_Signal rather than null,
                        // because other code reads Sensor.Fx_ID directly.
                        FxToEdit.Sensor = new Fx_Signal();
                        LockThisFx();
                    }
                    break;
                case UC_AnaLink.State.Outputs:
                    if (utils.RemoveListItem(ref list_Outputs, FxToEdit.Outputs, s_Remove, FxId))
                    {
                        LockThisFx();
                    }
                    break;
                case UC_AnaLink.State.SetLim2inputs:
                    if (utils.RemoveListItem(ref list_SetLim2, FxToEdit.SetLim2inputs, s_Remove, FxId))
                    {
                        LockThisFx();
                    }
                    break;
                case UC_AnaLink.State.StopInputs:
                    if (utils.RemoveListItem(ref list_StopInputs, FxToEdit.StopInputs, s_Remove, FxId))
                    {
                        LockThisFx();
                    }
                    break;
                default:
                    break;
            }
            // The refresh hides limits and the exchange checkbox once a list they depend on has
            // become empty.
            UpdateFormData();
        }
        // Numerical Upper and Lower Methods
        private void SetNumControlsRange(int SignalId)
        {
            // A negative id means no sensor. Only then is the label set to "Invalid Params"; when
            // the sensor lookup fails, nothing changes at all.
            if (SignalId >= 0)
            {
                int MinVal = 0, MaxVal = 0, scalef = 0;
                string s_EngUnit = "";
                if (mySignals.Get_SignalParams(SignalId, ref MinVal, ref MaxVal, ref scalef, ref s_EngUnit))
                {
                    // The sensor's range, scale factor and unit are copied into the function
                    // object on every refresh, not only when the sensor changes.
                    FxToEdit.MaxRange = MaxVal;
                    FxToEdit.MinRange = MinVal;
                    FxToEdit.Scalefactor = scalef;
                    FxToEdit.EngUnit = s_EngUnit;
                    // Temperature uses 0.5 steps, humidity and wind use 0.1, and lux uses whole
                    // numbers with no decimals; each case sets the same settings on all four
                    // spinners.
                    if (myAnaLink == FunctionTypes.Fx_AnaLink)
                    {
                        num_HighLimit.DecimalPlaces = 1;
                        num_LowLimit.DecimalPlaces = 1;
                        num_SecondaryHighLimit.DecimalPlaces = 1;
                        num_SecondaryLowLimit.DecimalPlaces = 1;
                        num_HighLimit.Increment = new decimal(0.5);
                        num_LowLimit.Increment = new decimal(0.5);
                        num_SecondaryHighLimit.Increment = new decimal(0.5);
                        num_SecondaryLowLimit.Increment = new decimal(0.5);
                    }
                    else if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                    {
                        num_HighLimit.DecimalPlaces = 1;
                        num_LowLimit.DecimalPlaces = 1;
                        num_SecondaryHighLimit.DecimalPlaces = 1;
                        num_SecondaryLowLimit.DecimalPlaces = 1;
                        num_HighLimit.Increment = new decimal(0.1f);
                        num_LowLimit.Increment = new decimal(0.1);
                        num_SecondaryHighLimit.Increment = new decimal(0.1);
                        num_SecondaryLowLimit.Increment = new decimal(0.1);
                    }
                    else
                    {
                        num_HighLimit.DecimalPlaces = 0;
                        num_LowLimit.DecimalPlaces = 0;
                        num_SecondaryHighLimit.DecimalPlaces = 0;
                        num_SecondaryLowLimit.DecimalPlaces = 0;
                        num_HighLimit.Increment = new decimal(1);
                        num_LowLimit.Increment = new decimal(1);
                        num_SecondaryHighLimit.Increment = new decimal(1);
                        num_SecondaryLowLimit.Increment = new decimal(1);
                    }

                    // NumericUpDown clamps Value to a new Minimum or Maximum. Any ValueChanged
                    // this causes arrives while UpdateInProgress is true, so it is not written
                    // back to the limits.
                    num_LowLimit.Minimum = MinVal;
                    num_LowLimit.Maximum = MaxVal;
                    num_HighLimit.Minimum = MinVal;
                    num_HighLimit.Maximum = MaxVal;
                    num_SecondaryLowLimit.Minimum = MinVal;
                    num_SecondaryLowLimit.Maximum = MaxVal;
                    num_SecondaryHighLimit.Minimum = MinVal;
                    num_SecondaryHighLimit.Maximum = MaxVal;

                    // For example, a range of 0 to 50 in °C shows as "Range from: 0 to: 50  [ °C
                    // ]", with the captions in the current language.
                    L_Sensor_Ranges.Text = s_RangeFrom + ": " + MinVal + " " + s_to
                        + ": " + MaxVal + "  [ " + s_EngUnit + " ]";
                    if (NewSensorAdded)
                    {
                        // On a new sensor the spinners take opposite ends of the range: Low gets
                        // the maximum and High the minimum. For 0 to 50 and a non-lux variant, the
                        // stored limits become High 0 and Low 500 in tenths.
                        num_LowLimit.Value = (decimal)MaxVal;
                        num_HighLimit.Value = (decimal)MinVal;
                        
                        num_SecondaryLowLimit.Value = (decimal)MaxVal;
                        num_SecondaryHighLimit.Value = (decimal)MinVal;

                        if (myAnaLink != FunctionTypes.Fx_AnaLink_Lux)
                        {
                            MinVal *= 10;
                            MaxVal *= 10;
                        }
                        FxToEdit.Primary.HighLimit = MinVal;
                        FxToEdit.Primary.LowLimit = MaxVal;

                        FxToEdit.Secondary.HighLimit = MinVal;
                        FxToEdit.Secondary.LowLimit = MaxVal;
                        // Cleared here so the reset happens only once for each sensor change.
                        NewSensorAdded = false;           
                    }
                }
            }
            else
            {
                L_Sensor_Ranges.Text = "Invalid Params";
            }
        }
        public string GetHtmlConfig(FunctionData ObjData)
        {
            // Builds the report fragment from ObjData, the object passed in, not from the function
            // being edited. Anything that is not an Fx_AnaLink yields an empty string.
            string Data = "";
            bool Test = true;
            if (ObjData.FunctionObject is Fx_AnaLink)
            {
                Fx_AnaLink AnaLink = (Fx_AnaLink)ObjData.FunctionObject;

                switch (ObjData.FxType)
                {
                    case FunctionTypes.Fx_AnaLink:
                        Data += utils.GetHtmlSignal(AnaLink.Sensor, s_TemperaturSensor, ref Test);
                        break;
                    case FunctionTypes.Fx_AnaLink_Lux:
                        Data += utils.GetHtmlSignal(AnaLink.Sensor, s_LuxSensor, ref Test);
                        break;
                    case FunctionTypes.Fx_AnaLink_Wind:
                        Data += utils.GetHtmlSignal(AnaLink.Sensor, s_WindSensor, ref Test);
                        break;
                    case FunctionTypes.Fx_AnaLink_Humid:
                        Data += utils.GetHtmlSignal(AnaLink.Sensor, s_HumiditySensor, ref Test);
                        break;
                    default:
                        break;
                }
                float HL = 0.0f, LL = 0.0f;
                string Sw = ""; ;
                // Stored tenths are shown with one decimal, so 215 reads "21.5"; lux limits are stored unscaled.
                float Scale = ObjData.FxType == FunctionTypes.Fx_AnaLink_Lux ? 1 : 10;
                HL = (float)AnaLink.Primary.HighLimit / Scale;
                LL = (float)AnaLink.Primary.LowLimit / Scale;
                // The stored values are shown at their place: HighLimit follows the "off" caption
                // and LowLimit follows the "on" caption. For example, 190 and 215 read "Off <
                // level :19.0  On > level :21.5" with the default captions.
                if (AnaLink.Primary.SwitchLimits)
                    Sw = s_NormalOff + " :" + HL.ToString("0.0") + "  " + s_NormalOn + " :" + LL.ToString("0.0");
                else
                    Sw = s_InvertOn + " :" + HL.ToString("0.0") + "  " + s_InvertOff + " :" + LL.ToString("0.0");
                Data += utils.GetHtmlData(Sw, "", L_PrimaryLimits.Text);
                // The secondary limits appear only when at least one input selects them, which
                // matches when the editor shows them.
                if (AnaLink.SetLim2inputs.Count > 0)
                {
                    HL = (float)AnaLink.Secondary.HighLimit / Scale;
                    LL = (float)AnaLink.Secondary.LowLimit / Scale;
                    if (AnaLink.Secondary.SwitchLimits)
                        Sw = s_NormalOff + " :" + HL.ToString("0.0") + "  " + s_NormalOn + " :" + LL.ToString("0.0");
                    else
                        Sw = s_InvertOn + " :" + HL.ToString("0.0") + "  " + s_InvertOff + " :" + LL.ToString("0.0");
                    Data += utils.GetHtmlData(Sw, "", L_SecondLimits.Text);
                }
                Data += utils.GetHtmlSignalList(AnaLink.SetLim2inputs, L_SetLim2inputs.Text, ref Test);
                Data += utils.GetHtmlSignalList(AnaLink.StopInputs, L_StopInputs.Text, ref Test);
                Data += utils.GetHtmlSignalList(AnaLink.Outputs, L_Outputs.Text, ref Test);
            }
            return Data;
        }
        /// <summary>
        /// Lists the values that can be read and written on this function. Each address is the
        /// function number followed by ",index,0", so function 7 gives "7,0,0" up to "7,3,0". Read
        /// and write entries share the same addresses, and the sensor variant does not change the
        /// output.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            string Data = "";
            string fx = "" + fxNo.ToString();
            // Each GetText call gives a key and the default text to use when the key has no
            // translation.
            string sRead = LanguageHolder.GetText( "s_Read", "Read" );
            string sWrite = LanguageHolder.GetText( "s_Write", "Write" );
            string sOut = LanguageHolder.GetText( "s_Digital", "Digital" );
            string sIn = LanguageHolder.GetText( "s_Analog", "Analog" );

            // An unchecked cast: ObjData must hold an Fx_AnaLink, or this line throws. The
            // variable is not read after this point.
            Fx_AnaLink AnaLink = (Fx_AnaLink)ObjData.FunctionObject;

            Data += utils.GetHtmlData("", sRead+" "+s_MainStatus , sOut , fx+",0,0");
            Data += utils.GetHtmlData( "", sRead + " " + s_CurrentValue, sIn, fx + ",0,0");
            Data += utils.GetHtmlData("", sRead+" "+L_PrimaryLimits.Text+" On", sIn, fx + ",0,0");
            Data += utils.GetHtmlData("", sRead + " " + L_PrimaryLimits.Text + " Off", sIn, fx + ",1,0");
            Data += utils.GetHtmlData("", sRead + " " + L_SecondLimits.Text + " On" , sIn, fx + ",2,0" );
            Data += utils.GetHtmlData("", sRead + " " + L_SecondLimits.Text + " Off" , sIn, fx + ",3,0" );
            Data += utils.GetHtmlData("", sWrite + " " + L_StopInputs.Text, sOut, fx + ",0,0");
            Data += utils.GetHtmlData("", sWrite + " " + L_SetLim2inputs.Text, sOut , fx + ",1,0");
            Data += utils.GetHtmlData("", sWrite + " " + L_PrimaryLimits.Text + " On", sIn, fx + ",0,0");
            Data += utils.GetHtmlData("", sWrite + " " + L_PrimaryLimits.Text + " Off", sIn, fx + ",1,0");
            Data += utils.GetHtmlData("", sWrite + " " + L_SecondLimits.Text + " On" , sIn, fx + ",2,0" );
            Data += utils.GetHtmlData("", sWrite + " " + L_SecondLimits.Text + " Off" , sIn, fx + ",3,0" );
            return Data;
        }
        #endregion

        /// <summary>
        /// Runs from the constructor and on every language change. Texts stored in fields are used
        /// the next time captions or HTML are built, while texts assigned to controls change at
        /// once.
        /// </summary>
        private void ReadCaptions()
        {
            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName", "Function Name");
            s_Polarity = LanguageHolder.GetText("s_Polarity", "Inverted signal");
            s_NoSignals = LanguageHolder.GetText("s_NoSignals", "No new signals to add");
            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");
            s_Remove = LanguageHolder.GetText("s_Remove", "Remove");
            L_InfoAnaLink.Text = LanguageHolder.GetText("L_InfoAnaLink", "Analog level function with 2 sets of limits");
            G_AnalinkInput.Text = LanguageHolder.GetText("G_AnalinkInput", "Analog input");
            chk_InvertLim.Text = LanguageHolder.GetText("chk_InvertLim", "Exchange limits");
            L_PrimaryLimits.Text = LanguageHolder.GetText("L_PrimaryLimits", "Primary limit");
            L_SecondLimits.Text = LanguageHolder.GetText("L_SecondLimits", "Secondary limit");
            L_SetLim2inputs.Text = LanguageHolder.GetText("L_SelectSecondLimit", "Select secondary limit by");
            L_StopInputs.Text = LanguageHolder.GetText("L_StopOutput", "Stop output with");
            L_Outputs.Text = LanguageHolder.GetText("L_Outputs", "Controlled outputs");
            m_Add.Text = LanguageHolder.GetText("s_AddSignal", "Add signal");
            m_Edit.Text = LanguageHolder.GetText("m_EditSignal", "Edit signal");
            // s_Remove is assigned twice; after this line it holds the remove-menu text, and that
            // is what the remove confirmation shows.
            m_Remove.Text = s_Remove = LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
            s_NormalOn = LanguageHolder.GetText("s_NormalOn", "On > level");
            s_NormalOff = LanguageHolder.GetText("s_NormalOff", "Off < level");
            s_InvertOn = LanguageHolder.GetText("s_InvertOn", "On < level");
            s_InvertOff = LanguageHolder.GetText("s_InvertOff", "Off > level");
            s_TempControl = LanguageHolder.GetText("s_TempControl", "Temperature control");
            s_WindSpeed = LanguageHolder.GetText("s_WindSpeed", "Wind speed");
            s_HumidityLevel = LanguageHolder.GetText("s_HumidityLevel", "Humidity level");
            s_LightLevel = LanguageHolder.GetText("s_LightLevel", "Light level");
            s_NoSensor = LanguageHolder.GetText("s_NoSensor", "No sensor is defined");
            s_RangeFrom = LanguageHolder.GetText("s_RangeFrom", "Range from");
            s_to = LanguageHolder.GetText("s_to", "to");
            // Sets the temperature label as a default; the switch below replaces it for the loaded
            // variant once myAnaLink is known.
            L_Sensor.Text = s_TemperaturSensor = LanguageHolder.GetText("s_TemperaturSensor", "Temperature sensor");
            s_LuxSensor = LanguageHolder.GetText("s_LuxSensor", "Lux sensor");
            s_HumiditySensor = LanguageHolder.GetText("s_HumiditySensor", "Humidity sensor");
            s_WindSensor = LanguageHolder.GetText("s_WindSensor", "Wind sensor");
            s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");
            s_CurrentValue = LanguageHolder.GetText("s_CurrentValue", "Current Temperature");

            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
            toolTip1.SetToolTip(UC_AnalinkButtonDetails, LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));

            // Before any function is loaded, myAnaLink holds its enum default, which may not match
            // any case; the label then keeps the temperature text.
            switch (myAnaLink)
            {
                case FunctionTypes.Fx_AnaLink:
                    L_Sensor.Text = s_TemperaturSensor;
                    break;
                case FunctionTypes.Fx_AnaLink_Lux:
                    L_Sensor.Text = s_LuxSensor;
                    break;
                case FunctionTypes.Fx_AnaLink_Humid:
                    L_Sensor.Text = s_HumiditySensor;
                    break;
                case FunctionTypes.Fx_AnaLink_Wind:
                    L_Sensor.Text = s_WindSensor;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Values placed in the list Tags by the constructor; UnSelected is also the default of the
        /// Action field.
        /// </summary>
        enum State
        {
            UnSelected = 0,
            Sensor,
            Outputs,
            SetLim2inputs,
            StopInputs
        }

        /// <summary>
        /// Uses the text of all four lists plus the function name as a filter and opens a
        /// LiveData_v2 window with it.
        /// </summary>
        private void UC_AnalinkClickEventDetails(object sender, EventArgs e)
        {
            IList<string> ThisDataString;
            // Collects the text of the output, sensor, stop and secondary-select lists, then adds
            // the function name.
            ListBox[] Elements = {list_Outputs,list_Sensor,list_StopInputs,list_SetLim2};
            ThisDataString = Utils.GetTextFromList( Elements  );
            ThisDataString.Add(Txt_Name.Text);
            // The function name has just been appended, so the count is at least one whenever this
            // line is reached.
            if (ThisDataString.Count > 0)
            {
                // Sets the StartForm LiveData filter mode before the window is created with the
                // collected strings.
                StartForm.SetMyComandLiveDataFilter();
                LiveData_v2 ThisDataForm = new LiveData_v2(StartForm.LiveData_Captions, ThisDataString);
                ThisDataForm.Show();
            }
        }
        private void list_SetLim2_KeyUp(object sender, KeyEventArgs e)
        {
            // Tabbing into a non-empty list selects its first item and switches Return to edit.
            // This handler and the two that follow do this for the secondary-select, stop and
            // output lists.
            if (e.KeyCode == Keys.Tab)
            {
                if (list_SetLim2.Items.Count > 0)
                {
                    list_SetLim2.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }
        private void list_StopInputs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_StopInputs.Items.Count > 0)
                {
                    list_StopInputs.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }
        private void list_Outputs_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                if (list_Outputs.Items.Count > 0)
                {
                    list_Outputs.SetSelected(0, true);
                    editKeyToshow = true;
                }
            }
        }
    }
}
