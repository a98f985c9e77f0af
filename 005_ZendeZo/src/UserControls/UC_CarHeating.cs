/*
 * Edits one car-heating function. FxToShow loads its FunctionData, UpdateFormData copies the model
 * into list boxes and numeric fields, and the event handlers write user changes back into FxToEdit
 * and announce them with RaiseEventFxDataChanged. Five list boxes share one context menu; the list
 * last entered, clicked or hovered stores its State tag in Action, and the Add, Edit and Remove
 * handlers switch on that value. UpdateInProgress is raised while the model is copied into the
 * controls, so the resulting change events neither write back nor notify. Setpoints are kept in
 * the model as integer tenths and shown as one-decimal values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;
using LanguageDataLoader;
using ConfigLoader;
using Common;

namespace ZendeZo.UserControls
{
   public partial class UC_CarHeating : UserControl
   {
       #region fields
       /// <summary>
       /// Key passed to helprequired when the help button is clicked.
       /// </summary>
       private const string cThisFormName = "Fx_CarHeating";

       /// <summary>
       /// Settings object taken from StartForm; its UserSetNewLanguage event triggers ReadCaptions.
       /// </summary>
       private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
       private LanguageLoader LanguageHolder = LanguageLoader.GetInstance();    // Language
       /// <summary>
       /// Source of signal ranges and units, and of the SignalChanged event that refreshes the
       /// form.
       /// </summary>
       private SignalConfig mySignals = SignalConfig.GetInstance();
       /// <summary>
       /// Supplies the FunctionData in FxToShow and receives the change and hold notifications sent
       /// by the handlers.
       /// </summary>
       private FunctionConfig myFunctions = FunctionConfig.GetInstance();
       private ModuleConfig myModules = ModuleConfig.GetInstance();

       /// <summary>
       /// The function object being edited. It is null until FxToShow runs, and UpdateFormData
       /// leaves the controls alone while it is null. Most handlers dereference it without a check,
       /// so they depend on FxToShow having been called first.
       /// </summary>
       private Fx_CarHeating FxToEdit;
       private List<RTCData> possibleRTCData = new List<RTCData>();

       /// <summary>
       /// Wrapper for the edited function; its FunctionId identifies this function in change events
       /// and in the add path's duplicate checks.
       /// </summary>
       private FunctionData Fx = new FunctionData();
       /// <summary>
       /// Id passed to FxToShow; it stays -1 until then and is the id handed to SetFxHoldData.
       /// </summary>
       private int ThisFunctionId = -1;

       /// <summary>
       /// Filled by reference from Get_SignalParams in UpdateFormData and shown in l_SensorInfo.
       /// </summary>
       private int RangeMin, RangeMax;
       /// <summary>
       /// Names the list box the user is working with. It is set from the list's Tag on enter,
       /// click or hover and reset to Nothing on leave. The shared Add, Edit and Remove menu items
       /// act on the list it names.
       /// </summary>
       private State Action;

       private UserControl_utilities utils = new UserControl_utilities();

       /// <summary>
       /// Localised strings filled by ReadCaptions and reused as captions in dialogs and HTML
       /// output.
       /// </summary>
       private string s_RangeFrom = "";
       private string s_NoSensor = "";
       private string s_to = "";
       private string s_Remove = "";
       private string s_Polarity = "";
       private string s_NoSignals = "";
       private string s_TempReg = "";
       private string s_CheckSetup = "";
       private string s_Ok = "";
       private string s_Cancel = "";
       private string s_CurrentValue = "";
       private string s_MainStatus = "";
       private string s_setpoint1 = "";
       private string s_setpoint2 = "";
       private string s_anticipation1 = "";
       private string s_anticipation2 = "";
       private string s_onSignal = "";
       private string s_OffSignal = "";
       private string s_forceStatus = "";

       /// <summary>
       /// Caption array handed to the list utilities; the add and edit paths fill slots 0, 1, 2, 3,
       /// 6 and 7.
       /// </summary>
       private string[] Cap = new string[15];
       private bool analinkFlagvisible;
       /// <summary>
       /// True when the active list has a selection and is the outputs or RTC list; it decides
       /// whether Return in list_TemperaturSource_KeyDown edits or adds.
       /// </summary>
       private bool editKeyToshow = false;

       private bool IsEnterOnTRCField = false;
       /// <summary>
       /// Guard set while the controls are filled from the model; every ValueChanged and
       /// TextChanged handler tests it first.
       /// </summary>
       private bool UpdateInProgress = false;
       #endregion

       public UC_CarHeating()
       {
           InitializeComponent();

           // Tags must be set after InitializeComponent creates the list boxes, because the shared
           // handlers cast Tag back to State to set Action.
           list_OutDoorTemp.Tag = State.OutDoorTemp;
           list_OutSignals.Tag = State.Outputs;
           list_RTC.Tag = State.RTC;
           llist_ManualInput.Tag = State.manualOn;
           list_ManualStop.Tag = State.manualOff;

           // Captions are read before any data is shown, so labels later reused as dialog and HTML
           // captions already hold localised text.
           ReadCaptions();

           list_OutSignals.Visible = L_OutputSignals.Visible = L_RTC.Visible = list_RTC.Visible = groupBoxSP1T1.Visible = GB_AnticipationTime.Visible = L_manualInput.Visible = llist_ManualInput.Visible = L_WarningFieldsBlank.Visible = true;

           // A signal change refreshes the form, a language change rereads the captions, and
           // dispatcher messages can enable the live-data button.
           mySignals.SignalChanged += new SignalConfig.changeHandler(HandleChangedSignal);
           myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);
           CDispatcher.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
       }

       private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
       {
           // Only the live-data button message is handled. Its Tag carries a bool that enables or
           // disables UC_TempRegButtonDetails, which starts disabled.
           if (e.Action == CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged)
           {
               bool enableit = (bool)e.Tag;
               UC_TempRegButtonDetails.Enabled = enableit;
           }
       }

       /// <summary>
       /// Fetches the dispatcher singleton on every access instead of caching it in a field.
       /// </summary>
       private CustomDispatcher CDispatcher
       {
           get
           {
               return CustomDispatcher.GetInstance();
           }
       }

       private void HandleChangedLanguage(
           object a, ProgramUserSettings.LanguageChanged Language)
       {
           ReadCaptions();
       }

       private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
       {
           // Only Signal_Changed refreshes the form; any other reason is ignored.
           switch (Info.IrqReason)
           {
               case SignalConfig.EventReason.Signal_Changed:
                   UpdateFormData();
                   break;
           }
       }

       /// <summary>
       /// Entry point for showing a function. mplc supplies the id, the function kind, the fallback
       /// name and the location shown in the group header.
       /// </summary>
       public void FxToShow(ModuleLocation mplc)
       {
           UpdateInProgress = true;
           ThisFunctionId = mplc.FunctionId;
           string FxName = mplc.FunctionName;
           group_FxMain.Text = s_TempReg + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;

           // Data is fetched by id and function kind; a blank or null stored name falls back to
           // the name in mplc.
           Fx = myFunctions.GetFunctionData(ThisFunctionId, mplc.Function);

           if (Fx.FunctionName == "" || Fx.FunctionName == null)
           {
               Fx.FunctionName = FxName;
           }
                      
           // The cast throws InvalidCastException unless the stored object is an Fx_CarHeating.
           FxToEdit = (Fx_CarHeating)Fx.FunctionObject;
           FxToEdit.anticipation1 = FxToEdit.anticipation1;
           FxToEdit.anticipation2 = FxToEdit.anticipation2;

           // Stored setpoints are rounded to multiples of 5 tenths, which matches the 0.5
           // increment of the setpoint fields. The rounded values are written back into the model
           // before display.
           FxToEdit.Setpoint1 = SetTheValueToTheHalfScaling(FxToEdit.Setpoint1);
           FxToEdit.Setpoint2 = SetTheValueToTheHalfScaling(FxToEdit.Setpoint2);
           UpdateFormData();
           UpdateInProgress = false;
       }

       /// <summary>
       /// Rounds a value in tenths to a multiple of 5, where a remainder of 3 or 4 rounds up: 23
       /// gives 25 and 22 gives 20. C# remainders keep the sign, so -23 has remainder -3, passes
       /// the &lt;= 2 test and becomes -20, and -22 also becomes -20.
       /// </summary>
       private int SetTheValueToTheHalfScaling(int NewValue)
       {
           if (NewValue % 5 != 0)
           {
               if (NewValue % 5 <= 2)
               {
                   NewValue -= NewValue % 5;
               }
               else
               {
                   NewValue +=  5 - NewValue % 5;
               }    
           }
           return NewValue;
       }     

       /// <summary>
       /// Copies the whole model into the controls. It is called on show, after every add, edit and
       /// remove, and whenever any signal changes.
       /// </summary>
       private void UpdateFormData()
       {
           if (FxToEdit != null)
           {
               UpdateInProgress = true;
               Txt_Name.Text = Fx.FunctionName;
               int val = 0;
               string Txtunit = "";
               // Reads the range and unit of the outdoor sensor by its Fx_ID; the result chooses
               // the l_SensorInfo text below.
               bool SensorExists = mySignals.Get_SignalParams(FxToEdit.TemperaturSource.Fx_ID, ref RangeMin, ref RangeMax, ref val, ref Txtunit);

               // The outdoor, output and both manual lists are rebuilt from the model by the
               // shared utility.
               utils.Fill_Listbox_with_signals(ref list_OutDoorTemp, FxToEdit.TemperaturSource);
               utils.Fill_Listbox_with_signals(ref list_OutSignals, FxToEdit.ControlledOutput);
               utils.Fill_Listbox_with_signals(ref llist_ManualInput, FxToEdit.ManualAttivation);
               utils.Fill_Listbox_with_signals(ref list_ManualStop, FxToEdit.ManualStop);
               FillRTCData(ref list_RTC, FxToEdit.RTC);
               
               // Model tenths become decimals, so 25 shows as 2.5. NumericUpDown.Value throws
               // ArgumentOutOfRangeException outside the field's range, which for the setpoints is
               // -30 to 10, that is -300 to 100 tenths.
               numericUpDownSetpoint1.Value = (decimal)(FxToEdit.Setpoint1 / 10.0);
               numericUpDownsetpoint2.Value = (decimal)(FxToEdit.Setpoint2 / 10.0);
               // The designer maximums limit the anticipation minutes to 480 and both timeouts to
               // 600.
               numericUpDownMinutes1.Value = (decimal)FxToEdit.anticipation1;
               numericUpDownMinutes2.Value = (decimal)FxToEdit.anticipation2;
               numericUpDownAttTimeout.Value = (decimal)FxToEdit.AnticipationTimeout;
               numericUpDownStopTimeout.Value = (decimal)FxToEdit.StopTimeout;

           if (SensorExists)
           {
               // For a range of -50 to 100 the text reads "Range from: -50 to: 100  [ " followed
               // by the unit and " ]".
               l_SensorInfo.Text = s_RangeFrom + ": "
                       + RangeMin.ToString() + " " + s_to + ": "
                       + RangeMax.ToString() + "  [ " + Txtunit + " ]";
           }

               else
               {
                   // This text is fetched directly with its own default instead of using
                   // s_NoSensor.
                   l_SensorInfo.Text = LanguageHolder.GetText("s_NoSensor", "No sensor is defined");
               }
               UpdateInProgress = false;
           }
           // Runs even when FxToEdit is null, so the warning label still reflects the current list
           // contents.
           verifyMinimumFieldsOnTheFunctionArePresents();        
}

       /// <summary>
       /// Rebuilds list_RTC so that item i of the list is FxToEdit.RTC[i]; edit and remove depend
       /// on that alignment. The items are the RTCData objects themselves, shown through their
       /// ToString.
       /// </summary>
       private void FillRTCData(ref ListBox listboxtoEdit, List<RTCData> rtc)
       {
           list_RTC.Items.Clear();
           if (FxToEdit.RTC != null && FxToEdit.RTC.Count > 0)
           {
               foreach (RTCData tc in rtc)
               {
                   list_RTC.Items.Add(tc);
               }
           }
       }

       private decimal scaleTemperatureValue(int Value)
       {
           // Splits tenths into whole and decimal parts: 235 gives 23 + 0.1 * 5 = 23.5, and -235
           // gives -23 - 0.5 = -23.5.
           decimal ActualValue = (decimal)(Value / 10 + 0.1 * (Value % 10));
           return ActualValue;
       }

       private void SetDataLinkParams()
       {
           // Shows the outdoor sensor label and list and records this in analinkFlagvisible.
           L_OutDoorSensor.Visible = list_OutDoorTemp.Visible = true;

           analinkFlagvisible = true;
       }

       /// <summary>
       /// Asks the function object whether it holds configuration and passes the answer to
       /// FunctionConfig for this function id. It runs after every change made through the menus.
       /// </summary>
       private void LockThisFx()
       {
           bool LockFx = FxToEdit.HoldsConfig(FxToEdit);
           myFunctions.SetFxHoldData(ThisFunctionId, LockFx);
       }

       #region events
       public delegate void HelpReguest(string HelpWhat);

       /// <summary>
       /// Raised by the help button; subscribers receive cThisFormName as the topic.
       /// </summary>
       public event HelpReguest helprequired;

       private void button_help_Click(object sender, EventArgs e)
       {
           if (helprequired != null)
               helprequired(cThisFormName);
       }

       private void Txt_Name_KeyDown(object sender, KeyEventArgs e)
       {
           // Return moves focus from the name box to the tab control.
           if (e.KeyCode == Keys.Return)
           {
               tabControl1.Select();
           }
       }

       private void cbo_Mode_KeyDown(object sender, KeyEventArgs e)
       {
           switch (e.KeyCode)
           {
               case Keys.Return:
                   break;
           }
       }

       private void list_TemperaturSource_KeyDown(object sender, KeyEventArgs e)
       {
           // Return works like the menu: it edits when the active list offers Edit and adds
           // otherwise.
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

       private void num_MinFloor_KeyDown(object sender, KeyEventArgs e)
       {
           switch (e.KeyCode)
           {
               case Keys.Return:
                   break;
           }
       }

       private void num_MaxFloor_KeyDown(object sender, KeyEventArgs e)
       {
           if (e.KeyCode == Keys.Return)
           {
               // Return moves focus to the outdoor temperature list.
               list_OutDoorTemp.Select();
           }
       }

       private void list_Heat_Output_KeyDown(object sender, KeyEventArgs e)
       {
           switch (e.KeyCode)
           {

           }
       }

       private void num_Heat_minR_KeyDown(object sender, KeyEventArgs e)
       {
           switch (e.KeyCode)
           {
               case Keys.Return:
                   break;
           }
       }

       private void num_Heat_maxR_KeyDown(object sender, KeyEventArgs e)
       {
           switch (e.KeyCode)
           {
               case Keys.Return:
                   break;
           }
       }

       private void num_HeatCycle_KeyDown(object sender, KeyEventArgs e)
       {
           if (e.KeyCode == Keys.Return)
           {
               // Return sends focus back to the name box.
               Txt_Name.Select();
           }
       }

       private void num_Cool_Setpoint_ES_KeyDown(object sender, KeyEventArgs e)
       {
           if (e.KeyCode == Keys.Return)
           {
               Txt_Name.Select();
           }
       }

       // 'Txt_Name' events, mouse and keyboard
       private void comon_TxtName_Click_Enter_Hover(object sender, EventArgs e)
       {
           // Highlights the name box and clears Action, so menu commands match no list while the
           // name is active.
           Txt_Name.BackColor = Color.PowderBlue;
           Txt_Name.Focus();
           Action = State.Nothing;
       }

       private void Txt_Name_Leave(object sender, EventArgs e)
       {
           Txt_Name.BackColor = SystemColors.Window;
       }

       private void Common_List_Click_Enter_Hover(object sender, EventArgs e)
       {
           // Shared by the outdoor, manual-on and manual-off lists; the cast needs a ListBox
           // sender whose Tag is a State.
           ListBox RefToListBox = (ListBox)sender;


           RefToListBox.BackColor = Color.PowderBlue;
           RefToListBox.Focus();
           // Action is set after Focus, so the Leave of a previously active list, which resets
           // Action to Nothing, cannot overwrite it.
           Action = (State)RefToListBox.Tag;

           // Edit is offered only for the outputs and RTC lists and only when an item is selected;
           // Remove needs just a selection.
           editKeyToshow = m_Edit.Visible =
           ((RefToListBox.SelectedIndex >= 0) &&
               
               (Action == State.Outputs
                          || Action == State.RTC));

           m_Remove.Visible = (RefToListBox.SelectedIndex >= 0);
       }

       private void Common_List_Leave(object sender, EventArgs e)
       {
           ListBox RefToListBox = (ListBox)sender;
           RefToListBox.BackColor = SystemColors.Window;
           Action = State.Nothing;
           // Clearing the selection hides Edit and Remove on the next visit until an item is
           // picked.
           RefToListBox.SelectedIndex = -1;
       }

       private void common_Num_Click_Enter(object sender, EventArgs e)
       {
           NumericUpDown RefToControl = (NumericUpDown)sender;
           RefToControl.BackColor = Color.PowderBlue;
           // Selects the first 8 characters of the text, so typing replaces the shown number.
           RefToControl.Select(0, 8);
       }

       private void common_num_Leave(object sender, EventArgs e)
       {
           NumericUpDown RefToControl = (NumericUpDown)sender;
           RefToControl.BackColor = SystemColors.Window;
       }

       private void Txt_Name_TextChanged(object sender, EventArgs e)
       {
           // Name edits go straight into FunctionData and raise a change event, except while the
           // form is being filled.
           if (!UpdateInProgress)
           {
               Fx.FunctionName = Txt_Name.Text;
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
       {
           // Typed angle brackets are swallowed and never reach the name.
           if (e.KeyChar == '<' || e.KeyChar == '>')
           {
               e.Handled = true;
           }
       }

       private void num_MaxFloor_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void num_MinFloor_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void m_Add_Click(object sender, EventArgs e)
       {
           // The RTC list holds at most 5 entries, so an add request with 5 or more is ignored.
           // Double clicks on every list also arrive here.
           if (list_RTC.Items.Count > 4 && Action == State.RTC)
           {
               return;
           }              

           m_Add_ClickMethod();
       }

       /// <summary>
       /// Adds to the list named by Action. The current signals of the slots are collected in
       /// SignalsToCheck, together with an Fx_Signal of origin Function carrying this function's
       /// id, and handed to AddListItem with a duplicate-check kind for each slot.
       /// </summary>
       private void m_Add_ClickMethod()
       {
           Cap[0] = m_AddSignal.Text;
           Cap[3] = s_Polarity;
           Cap[2] = s_NoSignals;
           Cap[6] = s_Ok;
           Cap[7] = s_Cancel;

           List<Fx_Signal> SignalsToCheck = new List<Fx_Signal>();
           SignalsToCheck.Add(FxToEdit.TemperaturSource);
           SignalsToCheck.Add(FxToEdit.ManualStop);
           SignalsToCheck.Add(FxToEdit.ManualAttivation);
           SignalsToCheck.Add(FxToEdit.TemperaturSource);
           // Controlled outputs go to the front; the single slots and the function's own signal
           // follow.
           SignalsToCheck.InsertRange(0, FxToEdit.ControlledOutput);
           int myOwnId = Fx.FunctionId;

           Fx_Signal fsd = new Fx_Signal();
           fsd.Signal_Origin = (int)SignalOrigins.Function;
           fsd.Fx_ID = myOwnId;
           SignalsToCheck.Add(fsd);

           switch (Action)
           {
               case State.OutDoorTemp:
                   Cap[1] = L_OutDoorSensor.Text;

                   // StartForm's shared lists are cleared and loaded with the slot's current
                   // signal before the dialog runs; every signal case does this.
                   StartForm.SignalTocheck.Clear();
                   StartForm.SignalTocheckCancelAdded.Clear();

                   Cursor.Current = Cursors.WaitCursor;
                   StartForm.SignalTocheck.Add(FxToEdit.TemperaturSource);
                   StartForm.SignalTocheckCancelAdded.Add(FxToEdit.TemperaturSource);
                   Fx_Signal ReadedOutdoorTemp = FxToEdit.TemperaturSource;
                   // When AddListItem returns true, the chosen signal replaces the slot; otherwise
                   // the slot is reset to an empty Fx_Signal. In both cases LockThisFx updates the
                   // hold state.
                   if (utils.AddListItem(ref list_OutDoorTemp, ref ReadedOutdoorTemp,
                           SignalsToCheck, Cap,
                           FindDupSignal.Outdoor_Temp, myOwnId))
                   {
                       FxToEdit.TemperaturSource = ReadedOutdoorTemp;
                       LockThisFx();
                   }
                   else
                   {
                       FxToEdit.TemperaturSource = new Fx_Signal();
                       LockThisFx();
                   }
                   break;               

               case State.manualOn:
                   Cap[1] = L_manualInput.Text;

                   StartForm.SignalTocheck.Clear();
                   StartForm.SignalTocheckCancelAdded.Clear();
                   // The manual-off signal joins SignalsToCheck when it is not null; both manual
                   // inputs use the Digital_Input duplicate kind.
                   if (FxToEdit.ManualStop != null)
                   {
                       SignalsToCheck.Add(FxToEdit.ManualStop); 
                   }

                   Cursor.Current = Cursors.WaitCursor;
                   StartForm.SignalTocheck.Add(FxToEdit.ManualAttivation);
                   StartForm.SignalTocheckCancelAdded.Add(FxToEdit.ManualAttivation);
                   Fx_Signal ManualAttivation = FxToEdit.ManualAttivation;
                   if (utils.AddListItem(ref llist_ManualInput, ref ManualAttivation,
                           SignalsToCheck, Cap,
                           FindDupSignal.Digital_Input, myOwnId))
                   {
                       FxToEdit.ManualAttivation = ManualAttivation;
                       LockThisFx();
                   }
                   else
                   {
                       FxToEdit.ManualAttivation = new Fx_Signal();
                       LockThisFx();
                   }
                   break;

               case State.manualOff:
                   Cap[1] = lbl_ManualStop.Text;

                   StartForm.SignalTocheck.Clear();
                   StartForm.SignalTocheckCancelAdded.Clear();
                   if (FxToEdit.ManualAttivation != null)
                   {
                       SignalsToCheck.Add(FxToEdit.ManualAttivation);
                   }

                   Cursor.Current = Cursors.WaitCursor;
                   StartForm.SignalTocheck.Add(FxToEdit.ManualStop);
                   StartForm.SignalTocheckCancelAdded.Add(FxToEdit.ManualStop);
                   Fx_Signal ManualStop = FxToEdit.ManualStop;
                   if (utils.AddListItem(ref list_ManualStop, ref ManualStop,
                           SignalsToCheck, Cap,
                           FindDupSignal.Digital_Input, myOwnId))
                   {
                       FxToEdit.ManualStop = ManualStop;
                       LockThisFx();
                   }
                   else
                   {
                       FxToEdit.ManualStop = new Fx_Signal();
                       LockThisFx();
                   }
                   break;

               case State.Outputs:
                   Cap[1] = L_OutputSignals.Text;
                   List<Fx_Signal> SignalsList = FxToEdit.ControlledOutput;

                   StartForm.SignalTocheck.Clear();
                   StartForm.SignalTocheckCancelAdded.Clear();
                   Cursor.Current = Cursors.WaitCursor;
                   foreach (Fx_Signal fx in SignalsList)
                   {
                       StartForm.SignalTocheck.Add(fx);
                       StartForm.SignalTocheckCancelAdded.Add(fx);
                   }
                   // The outputs list is passed by reference. On success the returned list
                   // replaces ControlledOutput; on failure ControlledOutput is not reassigned.
                   if (utils.AddListItem(ref list_OutSignals, ref SignalsList,
                           SignalsToCheck, Cap,
                           FindDupSignal.Digital_Output, myOwnId))
                   {
                       FxToEdit.ControlledOutput = SignalsList;
                       LockThisFx();
                   }
                   else
                   {
                       LockThisFx();
                   }
                   break;

               case State.RTC:
                   Cap[1] = L_RTC.Text;
                   // RTC entries come from the CarHeatingEntry dialog rather than the signal
                   // utility, and a null svar after the dialog adds nothing.
                   CarHeatingEntry tcev = new CarHeatingEntry();
                   tcev.Text = Cap[1];

                   RTCData svar = new RTCData();
                   tcev.ShowDialog();
                   svar = tcev.svar;

                   // Casting to object makes the null test a plain reference comparison, ignoring
                   // any overloaded equality on RTCData.
                   if ((object)svar != null)
                   {
                       // The model and the list get the same object at the end, which keeps their
                       // indexes aligned for edit and remove.
                       FxToEdit.RTC.Add(svar);
                       list_RTC.Items.Add(svar);

                       myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                       LockThisFx();
                   }
                   break;
           }

           // The whole form is then rebuilt from the model, so the lists show exactly what
           // FxToEdit holds.
           UpdateFormData();
           verifyMinimumFieldsOnTheFunctionArePresents();
       }    

       private void SetNumControlsRange(int SignalId)
       {
           if (SignalId >= 0)
           {
               int MinValue = 0, MaxValue = 0, Val = 0;
               string Unit = "";
               bool sigExist = mySignals.Get_SignalParams(SignalId, ref MinValue, ref MaxValue,
               ref Val, ref Unit);
           }
       }

       private void m_Edit_Click(object sender, EventArgs e)
       {
           m_Edit_ClickMethod();
       }

       /// <summary>
       /// Only the outputs and RTC lists support editing; for any other Action the method just
       /// updates the hold state and refreshes.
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
           int myOwnId = Fx.FunctionId;
           List<Fx_Signal> SignalsList;

           switch (Action)
           {   
               case State.Outputs:
                   Cap[1] = L_OutputSignals.Text;
                   SignalsList = FxToEdit.ControlledOutput;
                   // EditSignal works from the list box selection and returns the outputs list by
                   // reference.
                   utils.EditSignal(ref list_OutSignals, ref SignalsList,
                           Cap, FindDupSignal.Digital_Output, myOwnId);
                   FxToEdit.ControlledOutput = SignalsList;
                   break;

               case State.RTC:
                   Cap[1] = L_RTC.Text;
                   // The selected entry is handed to a CarHeatingEntry dialog, and a non-null
                   // result replaces the entry at the same index in both list and model.
                   if (list_RTC.SelectedIndex >= 0)
                   {
                       int selIndex = list_RTC.SelectedIndex;

                       CarHeatingEntry tced = new 
                           CarHeatingEntry(FxToEdit.RTC[selIndex]);
                       
                       tced.Text = Cap[1];
                       tced.ShowDialog();

                       RTCData svar = new RTCData();
                       svar = tced.svar;

                       if ((object)svar != null)
                       {
                           list_RTC.Items[selIndex] = svar;
                           FxToEdit.RTC[selIndex] = svar;
                           myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                           LockThisFx();
                       }
                   }                  
                   break;
           }
           LockThisFx();
           UpdateFormData();
           verifyMinimumFieldsOnTheFunctionArePresents();
       }

       private void m_Remove_Click(object sender, EventArgs e)
       {
           // Removes from the list named by Action once the utility confirms; the single slots are
           // then reset to an empty Fx_Signal.
           int myOwnId = Fx.FunctionId;

           switch (Action)
           {
               case State.OutDoorTemp:
                   if (utils.RemoveListItem(ref list_OutDoorTemp, FxToEdit.TemperaturSource, s_Remove, myOwnId))
                   {
                       FxToEdit.TemperaturSource = new Fx_Signal();
                       LockThisFx();
                   }
                   break;

               case State.RTC:
                   if (list_RTC.SelectedIndex >= 0)
                   {
                       int selIndex = list_RTC.SelectedIndex;

                       // The confirmation shows the entry's display text; on approval the same
                       // index is removed from model and list.
                       if (utils.RemoveSignal(list_RTC.Items[selIndex].ToString(), s_Remove))
                       {
                           int index = list_RTC.SelectedIndex;
                           FxToEdit.RTC.RemoveAt(index);
                           list_RTC.Items.RemoveAt(index);

                           myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                           LockThisFx();
                       }
                   }
                   break;                

               case State.manualOn:
                   if (utils.RemoveListItem(ref llist_ManualInput, FxToEdit.ManualAttivation,
                                   s_Remove, myOwnId))
                   {
                       FxToEdit.ManualAttivation = new Fx_Signal();
                       LockThisFx();
                   }
                   break;

               case State.manualOff:
                   if (utils.RemoveListItem(ref list_ManualStop, FxToEdit.ManualStop,
                           s_Remove, myOwnId))
                   {
                       FxToEdit.ManualStop = new Fx_Signal();
                       LockThisFx();
                   }
                   break;

               case State.Outputs:
                   // ControlledOutput is passed to the utility and not reassigned afterwards; only
                   // the hold state is updated here.
                   if (utils.RemoveListItem(ref list_OutSignals, FxToEdit.ControlledOutput,
                           s_Remove, myOwnId))
                   {
                       LockThisFx();
                   }
                   break;
           }
           UpdateFormData();
           verifyMinimumFieldsOnTheFunctionArePresents();
       }
       #endregion

       #region Xml web config

       /// <summary>
       /// Builds an HTML fragment for whatever car-heating FunctionData is passed in, not only the
       /// one on screen, using the current label texts as headings. The local FxToEdit hides the
       /// field, UserBit is passed by reference through each call, and other function kinds yield
       /// an empty string.
       /// </summary>
       public string GetHtmlConfig(FunctionData ObjData)
       {
           bool UserBit = false;
           string ReturnString = "";

           if (ObjData.FunctionObject is Fx_CarHeating)
           {
               Fx_CarHeating FxToEdit = (Fx_CarHeating)ObjData.FunctionObject;
               ReturnString += utils.GetHtmlSignal(FxToEdit.TemperaturSource, L_OutDoorSensor.Text, ref UserBit);
               ReturnString += utils.GetHtmlSignalList(FxToEdit.ControlledOutput, L_OutputSignals.Text, ref UserBit);
               ReturnString += utils.GetHtmlSignal(FxToEdit.ManualAttivation, L_manualInput.Text, ref UserBit);
               ReturnString += utils.GetHtmlSignal(FxToEdit.ManualStop, lbl_ManualStop.Text, ref UserBit);
           }

           return ReturnString;
       }
       #endregion

       #region Zigbee

        /// <summary>
        /// Lists the readable and writable sub-signals of function number fxNo as HTML rows, each
        /// addressed as "fxNo,index,0"; for fxNo 3 the forced-status row gets "3,1,0". ObjData must
        /// hold an Fx_CarHeating, or the cast throws.
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            Fx_CarHeating FxToEdit = (Fx_CarHeating)ObjData.FunctionObject;
            string ReturnString = "";

            string fno = fxNo.ToString();
            string sRead = LanguageHolder.GetText("s_Read", "Read");
            string sWrite = LanguageHolder.GetText("s_Write", "Write");
            string sDigital = LanguageHolder.GetText("s_Digital", "Digital");
            string sAnalog = LanguageHolder.GetText("s_Analog", "Analog");

            // Row labels join the localised Read or Write word with the cached captions, so they
            // follow the last ReadCaptions call.
            ReturnString += utils.GetHtmlData("", sRead + " " + s_MainStatus, sDigital, fno + ",0,0");

            ReturnString += utils.GetHtmlData("", sRead + " " + s_CurrentValue, sAnalog, fno + ",0,0");
            ReturnString += utils.GetHtmlData("", sRead + " " + s_forceStatus, sDigital, fno + ",1,0");
            ReturnString += utils.GetHtmlData("", sRead + " " + s_setpoint1, sAnalog, fno + ",0,0");
            ReturnString += utils.GetHtmlData("", sRead + " " + s_setpoint2, sAnalog, fno + ",1,0");
            ReturnString += utils.GetHtmlData("", sRead + " " + s_anticipation1, sAnalog, fno + ",2,0");
            ReturnString += utils.GetHtmlData("", sRead + " " + s_anticipation2, sAnalog, fno + ",3,0");

            ReturnString += utils.GetHtmlData("", sWrite + " " + s_setpoint1, sAnalog, fno + ",0,0");
            ReturnString += utils.GetHtmlData("", sWrite + " " + s_setpoint2, sAnalog, fno + ",1,0");
            ReturnString += utils.GetHtmlData("", sWrite + " " + s_anticipation1, sAnalog, fno + ",2,0");
            ReturnString += utils.GetHtmlData("", sWrite + " " + s_anticipation2, sAnalog, fno + ",3,0");

            ReturnString += utils.GetHtmlData("", sWrite + " " + s_onSignal, sDigital, fno + ",0,0");
            ReturnString += utils.GetHtmlData("", sWrite + " " + s_OffSignal, sDigital, fno + ",1,0");

            return ReturnString;
        }

       #endregion

       // Reads all text captions
       private void ReadCaptions()
       {
           // Called from the constructor and on every language change; each lookup names a key and
           // a default text.
           L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName", "Function Name");
           L_InfoTempReg.Text = LanguageHolder.GetText("L_InfoCarHeating", "The car heating function allows the user to heat the car so that it is ready at the set time.");
           s_NoSensor = LanguageHolder.GetText("s_NoSensor", "No Sensor");

           m_AddSignal.Text = LanguageHolder.GetText("s_AddSignal", "Add signal");
           m_Edit.Text = LanguageHolder.GetText("m_EditSignal", "Edit signal");
           // Chained assignments let one lookup feed both a control and the string reused in
           // dialogs and HTML.
           m_Remove.Text = s_Remove = LanguageHolder.GetText("m_RemoveSignal", "Remove signal");
           s_Polarity = LanguageHolder.GetText("s_Polarity", "Inverted signal");
           s_NoSignals = LanguageHolder.GetText("s_NoSignals", "No new signals to add");
           s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
           s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");

           s_RangeFrom = LanguageHolder.GetText("s_RangeFrom", "Range from");
           s_to = LanguageHolder.GetText("s_to", "to");

           tabControl1.TabPages[0].Text = LanguageHolder.GetText("G_GeneralSettings", "General settings");

           s_TempReg = LanguageHolder.GetText("s_CarHeating", "Car Heating");
           s_CheckSetup = LanguageHolder.GetText("s_CheckSetup", "Check project settings.");
           L_OutDoorSensor.Text = LanguageHolder.GetText("L_OutDoorSensor", "Out door temperature sensor");
           s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");
           s_CurrentValue = LanguageHolder.GetText("s_CurrentValue", "Current Temperature");

           toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));
           toolTip1.SetToolTip(UC_TempRegButtonDetails, LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));
           // Both setpoint captions and both anticipation captions share one key each and differ
           // only by the appended number.
           s_setpoint1 = LanguageHolder.GetText("s_Setpoint", "Setpoint") + " 1";
           s_setpoint2 = LanguageHolder.GetText("s_Setpoint", "Setpoint") + " 2";
           s_anticipation1 = lbl_Anticipation1.Text =LanguageHolder.GetText("s_Anticipation", "Time") + " 1";
           s_anticipation2 = lbl_Anticipation2.Text =LanguageHolder.GetText("s_Anticipation", "Time") + " 2";
           lbl_ManualStop.Text = s_OffSignal = LanguageHolder.GetText("L_OffSignal", "Off Signal");
           L_manualInput.Text = s_onSignal = LanguageHolder.GetText("L_manualInput", "On Signal");
           s_forceStatus = LanguageHolder.GetText("L_forcedStatus", "Forced status");
           L_RTC.Text = LanguageHolder.GetText("lbl_Rtc", "Time setting");
           L_WarningFieldsBlank.Text = LanguageHolder.GetText("lblWarn", "WARNING: Not all the necessary fields are filled in");
           labelMin1.Text = labelMin2.Text = lbl_Minutes.Text = lbl_Minutes2.Text = LanguageHolder.GetText("s_Minutes", "Minutes");
           L_OutputSignals.Text = LanguageHolder.GetText("L_Outputs", "Controlled Output");
           GB_AnticipationTime.Text = LanguageHolder.GetText("presettingTime", "Presetting time");
           lblAttivationTime.Text = LanguageHolder.GetText("lblAttivationTimeout", "Manual Attivation Timeout");
           lblManualStopTimeout.Text = LanguageHolder.GetText("lblStopTimeout", "Manual Stop Timeout");


       }

       private void UC_TempRegClickEventDetails(object sender, EventArgs e)
       {
           // Collects the texts of all five lists plus the function name, then opens a LiveData_v2
           // window filtered to those texts.
           ListBox[] ListboxAddr = { llist_ManualInput, list_ManualStop, list_OutSignals, list_OutDoorTemp, list_RTC};
           IList<string> SourceFilterSignalList = Common.Utils.GetTextFromList(ListboxAddr);
           SourceFilterSignalList.Add(this.Txt_Name.Text); //to display also the name of this function
           if (SourceFilterSignalList.Count != 0)
           {
               StartForm.SetMyComandLiveDataFilter();
               ZendeZo.Communication.LiveData_v2 temp = new ZendeZo.Communication.LiveData_v2(StartForm.LiveData_Captions, SourceFilterSignalList);
               temp.Show();
           }
       }

       private void CommonList_Click_Enter_Hover(object sender, EventArgs e)
       {
           // Used by the outputs and RTC lists, with the same selection and menu logic as
           // Common_List_Click_Enter_Hover.
           ListBox RefToListBox = (ListBox)sender;

           RefToListBox.BackColor = Color.PowderBlue;
           RefToListBox.Focus();
           Action = (State)RefToListBox.Tag;

           editKeyToshow = m_Edit.Visible =
           ((Action == State.RTC || Action == State.Outputs) && RefToListBox.SelectedIndex >= 0);

           m_Remove.Visible = (RefToListBox.SelectedIndex >= 0);
       }

       private void numericUpDownSetpoint1_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               // Keeps setpoint 1 at or below setpoint 2 by pushing setpoint 2 up. With 2.0 and
               // 3.0, raising setpoint 1 to 4.0 sets setpoint 2 to 4.0; its own handler stores 40
               // and raises a change first, then this one stores 40 in Setpoint1.
               if (numericUpDownSetpoint1.Value > numericUpDownsetpoint2.Value)
               {
                   numericUpDownsetpoint2.Value = numericUpDownSetpoint1.Value;
               }
               // Stored as tenths, so 2.5 becomes 25.
               FxToEdit.Setpoint1 = (int)(numericUpDownSetpoint1.Value * 10);
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void numericUpDownsetpoint2_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               // Mirror rule: lowering setpoint 2 below setpoint 1 pulls setpoint 1 down to the
               // same value.
               if (numericUpDownsetpoint2.Value < numericUpDownSetpoint1.Value)
               {
                   numericUpDownSetpoint1.Value = numericUpDownsetpoint2.Value;
               }
               FxToEdit.Setpoint2 = (int)(numericUpDownsetpoint2.Value * 10);
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void num_Leave(object sender, EventArgs e)
       {
           NumericUpDown RefToControl = (NumericUpDown)sender;
           RefToControl.BackColor = SystemColors.Window;
       }

       private void num_Click_Enter_Hover(object sender, EventArgs e)
       {           
            NumericUpDown RefToControl = (NumericUpDown)sender;
           RefToControl.BackColor = Color.PowderBlue;
           RefToControl.Select(0, 8);
       }


       private void numericUpDownMinutes1_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {           
                // Keeps anticipation 1 at or above anticipation 2. With 60 and 30, lowering the
                // first to 20 sets the second to 20, and that field's handler stores its value
                // before this one does.
                if (numericUpDownMinutes1.Value < numericUpDownMinutes2.Value)
                {
                    numericUpDownMinutes2.Value = numericUpDownMinutes1.Value;
                }
                FxToEdit.anticipation1 = (int)numericUpDownMinutes1.Value;
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void verifyMinimumFieldsOnTheFunctionArePresents()
       {
           // The warning stays visible unless the RTC, output and outdoor sensor lists each hold
           // at least one item; the manual lists are optional.
           if(list_RTC.Items.Count > 0 &&
               list_OutSignals.Items.Count > 0 &&
               list_OutDoorTemp.Items.Count > 0
               )
           {
               L_WarningFieldsBlank.Visible = false;
           }
           else
           {
               L_WarningFieldsBlank.Visible = true;
               
           }
       }

       private void numericUpDownMinutes2_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
                // Mirror rule: raising anticipation 2 above anticipation 1 lifts anticipation 1 to
                // match.
                if (numericUpDownMinutes2.Value > numericUpDownMinutes1.Value)
                {
                    numericUpDownMinutes1.Value = numericUpDownMinutes2.Value;
                }
                FxToEdit.anticipation2 = (int)numericUpDownMinutes2.Value;
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }
       
       private void list_RTC_Click(object sender, EventArgs e)
       {
           // Applies the same selection logic as the shared handlers and also hides Add once 5
           // entries exist, matching the limit in m_Add_Click.
           ListBox RefToListBox = (ListBox)sender;
           RefToListBox.BackColor = Color.PowderBlue;
           RefToListBox.Select();
           Action = (State)RefToListBox.Tag;
           
           editKeyToshow = m_Edit.Visible =
           ((Action == State.RTC || Action == State.Outputs) && RefToListBox.SelectedIndex >= 0);
           m_Remove.Visible = (RefToListBox.SelectedIndex >= 0);
           
            if (list_RTC.Items.Count < 5)
            {
                m_AddSignal.Visible = true;
            }
            else
            {
                m_AddSignal.Visible = false;
            }
       }

       private void numericUpDownAttTimeout_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               // Timeouts are stored as whole numbers straight from the field, within the 0 to 600
               // range the field allows.
               FxToEdit.AnticipationTimeout = (int)numericUpDownAttTimeout.Value;
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void numericUpDownStopTimeout_ValueChanged(object sender, EventArgs e)
       {
           if (!UpdateInProgress)
           {
               FxToEdit.StopTimeout = (int)numericUpDownStopTimeout.Value;
               myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
           }
       }

       private void numericUpDownAttTimeout_Click(object sender, EventArgs e)
       {
           // Click and Enter on both timeout fields go to the shared highlight-and-select helper.
           common_Num_Click_Enter(sender, e);
       }

       private void numericUpDownStopTimeout_Click(object sender, EventArgs e)
       {
           common_Num_Click_Enter(sender, e);
       }

       private void numericUpDownAttTimeout_Enter(object sender, EventArgs e)
       {
           common_Num_Click_Enter(sender, e);
       }

       private void numericUpDownStopTimeout_Enter(object sender, EventArgs e)
       {
           common_Num_Click_Enter(sender, e);
       }
	   
		/// <summary>
		/// Values stored in each list box's Tag and in Action; Nothing matches no case in the add,
		/// edit and remove switches.
		/// </summary>
		private enum State
		{
			Nothing, manualOn, manualOff, OutDoorTemp, RTC, Outputs
		}
   }
}
