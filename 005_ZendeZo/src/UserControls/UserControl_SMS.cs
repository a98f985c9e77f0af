/*
 * Edits the SMS part of the GSM settings held in the GsmConfig singleton: the power-up and
 * voice-call options, a lead text, an optional password, a list of allowed phone numbers, and
 * lists of outgoing and incoming SMS commands that are each tied to a signal. UpdateFormdata loads
 * everything into the controls each time the control becomes visible, and UpdateInProgress keeps
 * the change handlers from writing those same values back. Each list box carries a State in its
 * Tag. Clicking, entering or hovering a list copies that State into Action, and the shared context
 * menu's Add, Edit and Remove handlers switch on Action to open a popup dialog and update both
 * GsmConfig and the list. Every change raises FxDataChanged with ci_ThisFxId, and command changes
 * also mark signals used or unused. ReadCaptions fills the language strings and the caption arrays
 * passed to the dialogs, and ViewSmsSetup returns the whole setup as HTML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;



namespace ZendeZo.UserControls
{
    public partial class UserControl_SMS : UserControl
    {
        /// <summary>
        /// button_help_Click raises this with cThisFormName as HelpWhat.
        /// </summary>
        public delegate void HelpReguest(String HelpWhat); //help signal generater 
        /// <summary>
        /// Id passed to every RaiseEventFxDataChanged and SetSignalUsed call made from this
        /// control.
        /// </summary>
        private const int ci_ThisFxId = 9999998;
        /// <summary>
        /// Read from the static StartForm setting when the field is initialised; the constructor
        /// uses it only to subscribe to language changes.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;


        /// <summary>
        /// Stored in each list box's Tag, copied into Action when a list is clicked, entered or
        /// hovered, and reset to Nothing on leave; the menu handlers switch on it.
        /// </summary>
        private enum State { Nothing, phoneNumer, SmsIn, SmsOut }//dertemineres contexmenu action
    
        private const string cThisFormName = "Fx_SMS";
        LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        FunctionConfig myFunctions = FunctionConfig.GetInstance();
        /// <summary>
        /// Its RemoveSignal is given a text and the menu caption, and its bool result decides
        /// whether a removal goes ahead.
        /// </summary>
        UserControl_utilities utils = new UserControl_utilities();
        GsmConfig myGsmSettings = GsmConfig.GetInstance();

        //Language specifik Strings
        String s_Remove = "";
        String s_Add = "";
        String s_Edit = "";
        String s_PhoneNumber = "";
        String s_IncommingSMS = "";
        String s_OutgoingSMS = "";
        String s_InvalidNumber = "";
        String s_NumberUsed = "";
        String s_NumberNoRemove = "";
        String s_FromSignal = "";
        String s_SendWhenSignal = "";
        String s_Yes = "";
        String s_No = "";
        String s_ReceivedUnknownSms = "";

        /// <summary>
        /// Shared caption slots passed whole to the dialogs: 0 heading, 1 to 4 column captions, 5
        /// Ok, 6 Cancel, 7 and up event or action texts, 10 the all-numbers text, 11 the dialog
        /// title set just before each dialog; CapPhoneNr uses 0 title, 1 info, 2 country code, 3
        /// Ok, 4 Cancel.
        /// </summary>
        string[] CapOutSMS = new string[15];
        string[] CapInSMS = new string[15];
        string[] CapPhoneNr = new string[10];

        const string tab = " - ";
        /// <summary>
        /// True only while UpdateFormdata copies stored settings into the controls, so that the
        /// CheckedChanged and TextChanged handlers neither store the values again nor raise
        /// FxDataChanged.
        /// </summary>
        bool UpdateInProgress;
        /// <summary>
        /// Which list the context menu currently acts on; Nothing makes all three menu handlers do
        /// nothing.
        /// </summary>
        State Action;

        public event HelpReguest helprequired;

        #region  ********  constructor  *********

        /// <summary>
        /// ReadCaptions must follow InitializeComponent because it writes control texts. The two
        /// subscriptions keep the command lists and captions current while the control exists.
        /// </summary>
        public UserControl_SMS()
        {
            InitializeComponent();
            ReadCaptions();

            myGsmSettings.SMSReceivedUnknownSms = s_ReceivedUnknownSms;

            mySignals.SignalChanged += HandleChangedSignal;
            myInf.UserSetNewLanguage += HandleChangedLanguage;
        }

        #endregion

        #region  ********  programdata

        /// <summary>
        /// Only captions are refreshed here; the list lines keep their old texts until
        /// UpdateFormdata or UpdateSMSIOlists runs again.
        /// </summary>
        void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        /// <summary>
        /// Any signal add, change, remove or use event rebuilds both command lists, because each
        /// line shows the signal name read through the signal at format time; other reasons are
        /// ignored.
        /// </summary>
        private void HandleChangedSignal(object MitIrq, SignalConfig.ChangeInfo myEventInfo)
        {
            switch (myEventInfo.IrqReason)
            {
                case SignalConfig.EventReason.Signal_Added:
                case SignalConfig.EventReason.Signal_Changed:
                case SignalConfig.EventReason.Signal_Removed:
                case SignalConfig.EventReason.Signal_UsedByFunction:
                case SignalConfig.EventReason.Signal_NotUsed:
                    
                    UpdateSMSIOlists();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reloads the form each time the control is shown; hiding it does nothing.
        /// </summary>
        private void UserControl_SMS_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                UpdateFormdata();
            }
        }
        #endregion

        #region ********** events *********
        private void button_help_Click(object sender, EventArgs e)
        {
            if (null != helprequired)          //check if any handlers added!
            {
                helprequired(cThisFormName);    //  call (HELP) and goes to the object
            }
        }

        #endregion

        #region  ********  function ********

        /// <summary>
        /// The flag is set before the first control is written and cleared after the last one, so
        /// none of these assignments counts as a user edit.
        /// </summary>
        void UpdateFormdata()
        {
            UpdateInProgress = true;
            chk_EraseSim.Checked = myGsmSettings.SMSsettings.EraseSimByStartup;
            chk_makeCallFirst.Checked = myGsmSettings.SMSsettings.MakeVoiceCallBeforeSms;
            // The chained assignment gives the checkbox and the password box's Enabled the same
            // stored value.
            chk_UsePassWord.Checked = txt_PassWord.Enabled = myGsmSettings.SMSsettings.CheckPassword;
            txt_PassWord.Text = myGsmSettings.SMSsettings.SMSPassWord;
            txt_LeadText.Text = myGsmSettings.SMSsettings.SMS_LeadText;

            // The cast in common_List_Click_Enter_Hover needs these Tags, and casting a null Tag
            // to State would throw.
            list_Phonenumbers.Tag = State.phoneNumer;
            list_Phonenumbers.Items.Clear();

            myGsmSettings.SMSReceivedUnknownSms = s_ReceivedUnknownSms;

            // Null or empty numbers are skipped, so a row here need not match the index in
            // PhoneNumners; edit and remove therefore look numbers up by their text, not by row.
            foreach (SmsNumber Pnr in myGsmSettings.SMSsettings.PhoneNumners)
            {
                if ((Pnr.Number != null) && (Pnr.Number != ""))
                {
                    list_Phonenumbers.Items.Add(Pnr.Number);
                }
            }

            list_OutGoing.Tag = State.SmsOut;
            list_Incomming.Tag = State.SmsIn;
            UpdateSMSIOlists();
            UpdateInProgress = false;
        }


        /// <summary>
        /// Both list boxes are refilled in collection order, so a row in list_OutGoing or
        /// list_Incomming is the same index in SMSoutgoing or SMSincomming; the edit and remove
        /// handlers depend on this. ViewOutGoing only gets its rows cleared and its headers set
        /// here, and no rows are added.
        /// </summary>
        void UpdateSMSIOlists()
        {
            list_OutGoing.Items.Clear();
            list_Incomming.Items.Clear();

            ViewOutGoing.Rows.Clear();
            ViewOutGoing.Columns[0].Visible = true;
            ViewOutGoing.Columns[1].Visible = true;
            ViewOutGoing.Columns[2].Visible = true;
            ViewOutGoing.Columns[3].Visible = true;
            ViewOutGoing.Columns[4].Visible = false;

            ViewOutGoing.Columns[0].HeaderCell.Value = s_PhoneNumber;
            ViewOutGoing.Columns[1].HeaderCell.Value = s_OutgoingSMS;
            ViewOutGoing.Columns[2].HeaderCell.Value = CapOutSMS[3];
            ViewOutGoing.Columns[3].HeaderCell.Value = CapOutSMS[4];

            
            foreach (SmsCommand Scmd in myGsmSettings.SMSoutgoing)
            {
                list_OutGoing.Items.Add(FormatSMSout(Scmd));
            }

            foreach (SmsCommand Scmd in myGsmSettings.SMSincomming)
            {
                list_Incomming.Items.Add(FormatSMSin(Scmd));
            }
        }
        #endregion

        #region ****** KeyDown ******

        /// <summary>
        /// Return moves focus along EraseSim, makeCallFirst, LeadText, UsePassWord, then the
        /// password box or the phone list, and from the phone list back to makeCallFirst.
        /// </summary>
        private void chk_EraseSim_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                chk_makeCallFirst.Select();
            }
        }

        private void chk_makeCallFirst_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txt_LeadText.Select();
            }
        }

        private void txt_LeadText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                chk_UsePassWord.Select();
            }
        }

        private void chk_UsePassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The password box is disabled while checking is off, so focus goes to the phone
                // list instead.
                if (chk_UsePassWord.Checked)
                {
                    txt_PassWord.Select();
                }
                else
                {
                    list_Phonenumbers.Select();
                }
            }
        }
        private void txt_PassWord_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txt_PassWord.Select();
            }
        }


        private void list_Phonenumbers_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                chk_makeCallFirst.Select();
            }
        }

        #endregion

        #region ****** common_List_Click_Enter_Hover ******

        /// <summary>
        /// Highlights the list, focuses it, and sets Action from its Tag. The menu captions become
        /// verb plus noun, e.g. "Add" and "Phone number" give "Add Phone number". Add stays
        /// visible, while Edit and Remove show only when a row is selected.
        /// </summary>
        private void common_List_Click_Enter_Hover(object sender, EventArgs e)
        {
            ListBox thisLB = (ListBox)sender;

            thisLB.BackColor = Color.PowderBlue;
            thisLB.Focus();

            Action = (State)thisLB.Tag;

            switch (Action)
            {
                case State.phoneNumer:
                    m_Add.Text = s_Add + " " + s_PhoneNumber;
                    m_Edit.Text = s_Edit + " " + s_PhoneNumber;
                    m_Remove.Text = s_Remove + " " + s_PhoneNumber;
                    break;

                case State.SmsIn:
                    m_Add.Text = s_Add + " " + s_IncommingSMS;
                    m_Edit.Text = s_Edit + " " + s_IncommingSMS;
                    m_Remove.Text = s_Remove + " " + s_IncommingSMS;
                    break;

                case State.SmsOut:
                    m_Add.Text = s_Add + " " + s_OutgoingSMS;
                    m_Edit.Text = s_Edit + " " + s_OutgoingSMS;
                    m_Remove.Text = s_Remove + " " + s_OutgoingSMS;
                    break;

                case State.Nothing:
                    break;
            }

            m_Edit.Visible = ((Action != State.Nothing) && !(thisLB.SelectedIndex < 0));
            m_Remove.Visible = (thisLB.SelectedIndex >= 0);
        }

        /// <summary>
        /// Clearing Action and the selection means the next Click, Enter or Hover must set them
        /// again before the menu acts on a list.
        /// </summary>
        private void common_List_leave(object sender, EventArgs e)
        {
            ListBox thisLB = (ListBox)sender;
            thisLB.BackColor = SystemColors.Window;
            Action = State.Nothing;
            thisLB.SelectedIndex = -1;
        }

        #endregion

        #region ****** CheckedChange ******

        /// <summary>
        /// Each of these handlers stores the new value in SMSsettings and raises FxDataChanged, but
        /// only when the change comes from the user and not from UpdateFormdata.
        /// </summary>
        private void chk_EraseSim_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myGsmSettings.SMSsettings.EraseSimByStartup = chk_EraseSim.Checked;
                myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
            }
        }

        private void chk_makeCallFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myGsmSettings.SMSsettings.MakeVoiceCallBeforeSms = chk_makeCallFirst.Checked;
                myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
            }
        }

        private void txt_LeadText_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myGsmSettings.SMSsettings.SMS_LeadText = txt_LeadText.Text;
                myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
            }
        }

        /// <summary>
        /// Marking the key handled drops typed '&lt;' and '&gt;' characters; the same rule applies
        /// to the password box.
        /// </summary>
        private void txt_LeadText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '<' || e.KeyChar == '>') e.Handled = true;
        }


        /// <summary>
        /// Enables or disables the password box along with the option, and the stored password is
        /// left as it is.
        /// </summary>
        private void chk_UsePassWord_CheckedChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myGsmSettings.SMSsettings.CheckPassword = chk_UsePassWord.Checked;
                txt_PassWord.Enabled = chk_UsePassWord.Checked;
                myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
            }
        }


        private void txt_PassWord_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                myGsmSettings.SMSsettings.SMSPassWord = txt_PassWord.Text;
                myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
            }
        }

        private void txt_PassWord_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '<' || e.KeyChar == '>') e.Handled = true;
        }



        #endregion

        #region ****** ContextMenu Click = setup *****

        /// <summary>
        /// Also wired to each list's DoubleClick, so a double-click adds to whichever list last set
        /// Action. A null svar from the dialog means nothing was entered, and then nothing changes.
        /// </summary>
        private void m_Add_Click(object sender, EventArgs e)
        {

            switch (Action)
            {
                case State.phoneNumer:
                    CapPhoneNr[0] = m_Add.Text;
                    String NyPhone = "";
                    // A null number opens the dialog for a new entry; s_InvalidNumber is its error
                    // text.
                    Pu_SMSnumber PuNr = new Pu_SMSnumber(null, CapPhoneNr, s_InvalidNumber);
                    PuNr.ShowDialog();
                    NyPhone = PuNr.svar;
                    if (NyPhone != null)
                    {
                        // Stored in GsmConfig and appended to the list box; FxDataChanged is
                        // raised afterwards.
                        myGsmSettings.AddPhoneNo(PuNr.svar);
                        list_Phonenumbers.Items.Add(NyPhone);
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;

                case State.SmsIn:
                    CapInSMS[11] = m_Add.Text;
                    // A null command means a new entry; the last argument is false for incoming
                    // and true for outgoing in every dialog call here.
                    PU_SMSInOut InClick = new PU_SMSInOut(this.CapInSMS, null, false);
                    InClick.ShowDialog();
                    if (InClick.svar != null)
                    {
                        // Appending to both the collection and the list box keeps their indices
                        // aligned.
                        myGsmSettings.SMSincomming.Add(InClick.svar);
                        list_Incomming.Items.Add(FormatSMSin(InClick.svar));

                        Fx_Signal f = InClick.svar.Signal;
                        // Marks the chosen signal as used by this control so that signal users can
                        // see it.
                        f.SetSignalUsed(f, true, ci_ThisFxId);

                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;

                case State.SmsOut:
                    CapOutSMS[11] = m_Add.Text;
                    PU_SMSInOut OutClick = new PU_SMSInOut(this.CapOutSMS, null, true);
                    OutClick.ShowDialog();
                    if (OutClick.svar != null)
                    {
                        myGsmSettings.SMSoutgoing.Add(OutClick.svar);
                        list_OutGoing.Items.Add(FormatSMSout(OutClick.svar));
                        Fx_Signal f = OutClick.svar.Signal;
                        f.SetSignalUsed(f, true, ci_ThisFxId);
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the dialog prefilled with the selected entry and applies the result only when svar
        /// is not null.
        /// </summary>
        private void m_Edit_Click(object sender, EventArgs e)
        {
            switch (Action)
            {
                case State.phoneNumer:
                    CapPhoneNr[0] = m_Edit.Text;
                    int row = list_Phonenumbers.SelectedIndex;
                    if (row >= 0)
                    {
                        // Found by the shown text, because the list row need not equal the
                        // PhoneNumners index.
                        SmsNumber Pnr = myGsmSettings.GetPhoneNo(list_Phonenumbers.Text);

                        Pu_SMSnumber PuNr = new Pu_SMSnumber(Pnr.Number, CapPhoneNr, s_InvalidNumber);
                        PuNr.ShowDialog();
                        String nyNr = PuNr.svar;
                        if (nyNr != null)
                        {
                            Pnr.Number = nyNr;
                            myGsmSettings.InsertSmsNumber(Pnr);
                            list_Phonenumbers.Items[row] = Pnr.Number;
                            
                            // Command lines show the number text resolved from NumberImdex, so
                            // they are rebuilt to show the new number.
                            UpdateSMSIOlists();

                            myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                        }
               
                    }
                    break;

                case State.SmsIn:
                    CapInSMS[11] = m_Edit.Text;
                    int row1 = list_Incomming.SelectedIndex;
                    if (row1 >= 0)
                    {                  

                        // The list row is used directly as the collection index, relying on
                        // UpdateSMSIOlists keeping them aligned.
                        SmsCommand Sms = myGsmSettings.SMSincomming[row1];
                        Fx_Signal oldSignal = Sms.Signal;
                        PU_SMSInOut InClick = new PU_SMSInOut(this.CapInSMS, Sms, false);
                        InClick.ShowDialog();
                        if (InClick.svar != null)
                        {
                            myGsmSettings.SMSincomming[row1] = InClick.svar;

                            Fx_Signal f = InClick.svar.Signal;
                            // The old signal is released before the new one is marked, so if the
                            // user keeps the same signal it still ends up marked used.
                            f.SetSignalUsed(oldSignal, false, ci_ThisFxId);
                            f.SetSignalUsed(f, true, ci_ThisFxId);

                            // Removing and inserting at the same row replaces the line in place
                            // and keeps the list aligned with the collection.
                            list_Incomming.Items.RemoveAt(row1);
                            list_Incomming.Items.Insert(row1, (FormatSMSin(InClick.svar)));
                            myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                        }
                    }
                    break;

                case State.SmsOut:
                    CapOutSMS[11] = m_Edit.Text;
                    int row2 = list_OutGoing.SelectedIndex;
                    if (row2 >= 0)
                    {
                        SmsCommand Sms = myGsmSettings.SMSoutgoing[row2];
                        Fx_Signal oldSignal = Sms.Signal;
                        PU_SMSInOut OutClick = new PU_SMSInOut(this.CapOutSMS, Sms, true);
                        OutClick.ShowDialog();
                        if (OutClick.svar != null)
                        {
                            myGsmSettings.SMSoutgoing[row2] = OutClick.svar;

                            Fx_Signal f = OutClick.svar.Signal;
                            f.SetSignalUsed(oldSignal, false, ci_ThisFxId);
                            f.SetSignalUsed(f, true, ci_ThisFxId);

                            list_OutGoing.Items.RemoveAt(row2);
                            list_OutGoing.Items.Insert(row2, (FormatSMSout(OutClick.svar)));
                            myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                        }
                    }
                    break;

                default:
                    break;
            }

        }



        /// <summary>
        /// Removes the selected entry after utils.RemoveSignal returns true.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            Fx_Signal oldSignal = new Fx_Signal();
            int row;

            switch (Action)
            {
                case State.phoneNumer:
                    row = list_Phonenumbers.SelectedIndex;
                    if (row >= 0)
                    {
                        // A number referenced by any command, outgoing or incoming, is not
                        // removed; the message is shown through RemoveSignal, its result is
                        // ignored, and the handler returns.
                        int index = myGsmSettings.GetPhoneNoIndex(list_Phonenumbers.Text);
                        if (CheckIfNumberIsUsed(index))
                        {
                            utils.RemoveSignal(list_Phonenumbers.Text + "\r\n" + s_NumberUsed + "\r\n" + s_NumberNoRemove, m_Remove.Text);
                            return;
                        }

                        if (utils.RemoveSignal(list_Phonenumbers.Text, m_Remove.Text))
                        {

                            myGsmSettings.RemovePhoneNo(list_Phonenumbers.Text);
                            list_Phonenumbers.Items.RemoveAt(row);

                            myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                        }
                    }
                    break;

                case State.SmsIn:
                    // The selection check runs first, so with no row selected RemoveSignal is
                    // never called.
                    if ((list_Incomming.SelectedIndex >= 0) && (utils.RemoveSignal(list_Incomming.Text, m_Remove.Text)))
                    {
                        row = list_Incomming.SelectedIndex;
                        // The signal is read before the command is removed, because after RemoveAt
                        // the row points at the next command or is out of range.
                        Fx_Signal f = myGsmSettings.SMSincomming[row].Signal;
                        f.SetSignalUsed(f, false, ci_ThisFxId);

                        myGsmSettings.SMSincomming.RemoveAt(row);
                        list_Incomming.Items.RemoveAt(row);
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;

                case State.SmsOut:
                    if ((list_OutGoing.SelectedIndex >= 0) && (utils.RemoveSignal(list_OutGoing.Text, m_Remove.Text)))
                    {
                        row = list_OutGoing.SelectedIndex;
                        Fx_Signal f = myGsmSettings.SMSoutgoing[row].Signal;
                        f.SetSignalUsed(f, false, ci_ThisFxId);

                        myGsmSettings.SMSoutgoing.RemoveAt(row);
                        list_OutGoing.Items.RemoveAt(row);
                        myFunctions.RaiseEventFxDataChanged(ci_ThisFxId);
                    }
                    break;

                default:
                    break;
            }

        }
        #endregion

        #region ****** Format strings  ******

        /// <summary>
        /// Builds one incoming line: 19-character number, 33-character text, 33-character signal
        /// name, a space, the action text, then five spaces and a period. Event 0, 1 or 2 picks
        /// CapInSMS[7], [8] or [9]; event 3 ends at CapInSMS[14]; any other value leaves the action
        /// empty.
        /// </summary>
        private string FormatSMSin(SmsCommand Scmd)
        {
            String NoText = "";
            if ((Scmd.Event >= 0) && (Scmd.Event <= 3))
            {
                NoText = CapInSMS[7 + Scmd.Event];
                try
                {
                    if (Scmd.Event == 3)
                    {
                        NoText = CapInSMS[14];
                    }
                }
                catch
                {
                }
            }

            return GetPhoneNumber(Scmd) + GetSmsTEXT(Scmd) + GetSmsNAME(Scmd) + " " + NoText + "     .";


        }

        /// <summary>
        /// Same layout as incoming lines; event 0, 1 or 2 maps to CapOutSMS[7], [8] or [9], and any
        /// other value, including 3, gives an empty event text.
        /// </summary>
        private string FormatSMSout(SmsCommand Scmd)
        {
            String NoText = "";
            if ((Scmd.Event >= 0) && (Scmd.Event <= 2))
            {
                NoText = CapOutSMS[7 + Scmd.Event];
            }

            return GetPhoneNumber(Scmd) + GetSmsTEXT(Scmd) + GetSmsNAME(Scmd) + " " + NoText + "     .";
        }

        /// <summary>
        /// A negative NumberImdex shows CapOutSMS[10] for both directions. Padding with 35 spaces
        /// and cutting at 19 gives a fixed width, e.g. an 11-character number gets 8 trailing
        /// spaces, and anything longer is cut to 19.
        /// </summary>
        private String GetPhoneNumber(SmsCommand Scmd)
        {
            String S = "";
            String paddspace = "                                   ";

            if (Scmd.NumberImdex < 0)
            {
                S = CapOutSMS[10] + paddspace;
            }
            else
            {
                S = myGsmSettings.GetPhoneNo(Scmd.NumberImdex) + paddspace;
            }
            return S.Remove(19);
        }

        /// <summary>
        /// A name is padded and cut to 33 characters. A null command, a null signal, a negative
        /// Fx_ID or a null name gives "???" plus 30 spaces, the same 33-character width.
        /// </summary>
        private String GetSmsNAME(SmsCommand Scmd)
        {

            String S = "";
            String paddspace = "                                   ";
            if (Scmd != null && Scmd.Signal != null && Scmd.Signal.Fx_ID >= 0)
            {

                string SS = Scmd.Signal.GetName(Scmd.Signal);
                if (SS != null)
                {
                    S = SS + paddspace;
                    return S.Remove(33);
                }
                else
                    return "???" + "                              ";
         
            }

            else
                return "???" + "                              ";
            
        }

        /// <summary>
        /// Pads and cuts the text to 33 characters; a null Text concatenates as empty and gives 33
        /// spaces.
        /// </summary>
        private String GetSmsTEXT(SmsCommand Scmd)
        {
            String S = "";
            String paddspace = "                                   ";

            S = Scmd.Text + paddspace;

            return S.Remove(33);
        }
        #endregion

        #region ******* Checkrelation */
        /// <summary>
        /// Returns true as soon as any outgoing or incoming command has this NumberImdex, and false
        /// otherwise.
        /// </summary>
        private bool CheckIfNumberIsUsed(int NoIndex)
        {
            foreach (SmsCommand Scmd in myGsmSettings.SMSoutgoing)
            {
                if (Scmd.NumberImdex == NoIndex)
                {
                    return true;
                }
            }

            foreach (SmsCommand Scmd in myGsmSettings.SMSincomming)
            {
                if (Scmd.NumberImdex == NoIndex)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region ******* Print config to html format */

        /// <summary>
        /// Builds a settings table with Yes or No answers, adding the password row only when
        /// checking is on, then numbered phone rows, then one table each for outgoing and incoming
        /// commands. Values are concatenated as they are stored.
        /// </summary>
        private String GetHtmlConfig()
        {
            String htmlString = "";
            string ix = s_No;

            if (myGsmSettings.SMSsettings.EraseSimByStartup) ix = s_Yes;

            String ix1 = s_No;
            if (myGsmSettings.SMSsettings.MakeVoiceCallBeforeSms)
                ix1 = s_Yes;

            String ix2 = s_No;

            if (myGsmSettings.SMSsettings.CheckPassword)
                ix2 = s_Yes;

            htmlString += "<b>" + G_SMSsetup.Text + "</b>";
            htmlString += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
            htmlString += "<tr>";
            htmlString += "<td>" + chk_EraseSim.Text + "</td>";
            htmlString += "<td>" + ix + "</td>";
            htmlString += "</tr>\r\n";
            htmlString += "<tr>";
            htmlString += "<td>" + chk_makeCallFirst.Text + "</td>";
            htmlString += "<td>" + ix1 + "</td>";
            htmlString += "</tr>\r\n";

            htmlString += "<tr>";
            htmlString += "<td>" + L_LeadText.Text + "</td>";
            htmlString += "<td>" + myGsmSettings.SMSsettings.SMS_LeadText + "</td>";
            htmlString += "</tr>\r\n";

            htmlString += "<tr>";
            htmlString += "<td>" + chk_UsePassWord.Text + "</td>";
            htmlString += "<td>" + ix2 + "</td>";
            htmlString += "</tr>\r\n";


            if (myGsmSettings.SMSsettings.CheckPassword)
            {
                htmlString += "<tr>";
                htmlString += "<td>" + L_PassWord.Text + "</td>";
                htmlString += "<td>" + myGsmSettings.SMSsettings.SMSPassWord + "</td>";
                htmlString += "</tr>\r\n";
            }

            // Numbering starts at 1 and counts every PhoneNumners entry, including the empty ones
            // the list box leaves out.
            int nr = 1;
            foreach (SmsNumber sn in myGsmSettings.SMSsettings.PhoneNumners)
            {
                htmlString += "<tr>";
                htmlString += "<td>" + s_PhoneNumber + " " + nr + "</td>";
                htmlString += "<td>" + sn.Number + "</td>";
                htmlString += "</tr>\r\n";
                nr++;
            }

            htmlString += "</table></body></html>\r\n";
            htmlString += "<HR WIDTH=\"100%\" SIZE=\"1\">\r\n";
            htmlString += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
            htmlString += "<b>" + CapOutSMS[0] + "</b>";

            htmlString += "<tr>";
            htmlString += "<td><b>" + CapOutSMS[1] + "</b></td>";
            htmlString += "<td>" + CapOutSMS[2] + "</td>";
            htmlString += "<td>" + CapOutSMS[3] + "</td>";
            htmlString += "<td>" + CapOutSMS[4] + "</td>";
            htmlString += "</tr>\r\n";

            foreach (SmsCommand Scmd in myGsmSettings.SMSoutgoing)
            {
                htmlString += "<tr>";
                String Number = "";

                // As in GetPhoneNumber, a negative index selects the all-numbers caption.
                if (Scmd.NumberImdex >= 0)
                    Number = myGsmSettings.GetPhoneNo(Scmd.NumberImdex);
                else
                    Number = CapOutSMS[10];

                String sname = Scmd.Signal.GetName(Scmd.Signal);
                htmlString += "<td><b>" + Number + "</b></td>";
                htmlString += "<td>" + Scmd.Text + "</td>";
                htmlString += "<td>" + sname + "</td>";
                htmlString += "<td>" + CapOutSMS[7 + Scmd.Event] + "</td>";

                htmlString += "</tr>\r\n";
            }

            htmlString += "</table></body></html>\r\n";

            htmlString += "<HR WIDTH=\"100%\" SIZE=\"1\">\r\n";
            htmlString += "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">\r\n";
            htmlString += "<b>" + CapInSMS[0] + "</b>";

            htmlString += "<tr>";
            htmlString += "<td><b>" + CapInSMS[1] + "</b></td>";
            htmlString += "<td>" + CapInSMS[2] + "</td>";
            htmlString += "<td>" + CapInSMS[3] + "</td>";
            htmlString += "<td>" + CapInSMS[4] + "</td>";
            htmlString += "</tr>\r\n";

            foreach (SmsCommand Scmd in myGsmSettings.SMSincomming)
            {
                htmlString += "<tr>";

                String Number = "";

                if (Scmd.NumberImdex >= 0)
                    Number = myGsmSettings.GetPhoneNo(Scmd.NumberImdex);
                else
                    Number = CapInSMS[10];

                String sname = Scmd.Signal.GetName(Scmd.Signal);
                // As in FormatSMSin, event 3 uses CapInSMS[14], and other events use CapInSMS[7 +
                // Event].
                String actionText = (Scmd.Event == 3) ? CapInSMS[14] : CapInSMS[7 + Scmd.Event];

                htmlString += "<td><b>" + Number + "</b></td>";
                htmlString += "<td>" + Scmd.Text + "</td>";
                htmlString += "<td>" + sname + "</td>";
                htmlString += "<td>" + actionText + "</td>";

                htmlString += "</tr>\r\n";
            }

            htmlString += "</table></body></html>\r\n";
            return htmlString;
        }

        #endregion

        #region ******* Read captions */

        /// <summary>
        /// Each text comes from LanguageHolder.GetText with a key and an English text. Chained
        /// assignments store one lookup in a control, a field and array slots at once. The menu
        /// texts are reset to the bare verbs until a list handler adds the noun.
        /// </summary>
        private void ReadCaptions()
        {
            L_SMSinfo.Text = LanguageHolder.GetText("L_SMSinfo", "Using SMS requires an attatched GSM modem");
            L_ListIn.Text = LanguageHolder.GetText("L_ListIn", "From Number - Text - Signal - Action");
            L_ListOut.Text = LanguageHolder.GetText("L_ListOut", "To Number - Text - Signal - Event");
            chk_EraseSim.Text = LanguageHolder.GetText("chk_EraseSim", "Erase SMS on SIM card on power-up");
            chk_makeCallFirst.Text = LanguageHolder.GetText("chk_makeCallFirst", "Make a Voice Call, Before sending SMS");
            chk_UsePassWord.Text = LanguageHolder.GetText("chk_UsePassWord", "Check incomming SMS for Password");

            m_Add.Text = s_Add = LanguageHolder.GetText("s_Add", "Add");
            m_Edit.Text = s_Edit = LanguageHolder.GetText("s_Edit", "Edit");
            m_Remove.Text = s_Remove = LanguageHolder.GetText("s_Remove", "Remove signal");

            // Ok and Cancel sit at 5 and 6 in the SMS arrays and at 3 and 4 in CapPhoneNr.
            CapOutSMS[5] = CapInSMS[5] = CapPhoneNr[3] = LanguageHolder.GetText("s_Ok", "Ok");
            CapOutSMS[6] = CapInSMS[6] = CapPhoneNr[4] = LanguageHolder.GetText("s_Cancel", "Cancel");
            CapPhoneNr[1] = LanguageHolder.GetText("s_NumberInfo", "All numbers must contain the countrycode");
            CapPhoneNr[2] = LanguageHolder.GetText("s_Countrycode", "Country code");

            s_Yes = LanguageHolder.GetText("s_Yes", "Yes");
            s_No = LanguageHolder.GetText("s_No", "No");
            s_InvalidNumber = LanguageHolder.GetText("s_InvalidNumber", "Not a valid number");
            L_Phonenumbers.Text = s_PhoneNumber = LanguageHolder.GetText("s_PhoneNumber", "Phone number");
            // The same text serves as the menu noun and as the incoming table heading in the HTML.
            s_IncommingSMS = CapInSMS[0] = LanguageHolder.GetText("s_IncommingSMS", "Incomming SMS");
           
            s_NumberNoRemove = LanguageHolder.GetText("s_NumberNoRemove", "Remove SMS first");
            s_NumberUsed = LanguageHolder.GetText("s_NumberUsed", "The Number is in use");
          
            L_PassWord.Text = LanguageHolder.GetText("s_PassWord", "Password");
            L_LeadText.Text = LanguageHolder.GetText("L_LeadText", "Lead text to identify SMS");
            G_SMSsetup.Text = LanguageHolder.GetText("s_SMSsetup", "SMS setup");
            tp_GsmCongfig.Text = LanguageHolder.GetText("s_GsmCongfig", "GSM configuration");
            tp_SendSMS.Text = LanguageHolder.GetText("s_SendSMS", "Outgoing SMS");
            tp_ReceiveSMS.Text = LanguageHolder.GetText("s_ReceiveSMS", "Receive SMS");
            CapOutSMS[0] = s_OutgoingSMS = LanguageHolder.GetText("s_OutgoingSMS", "Setup Send SMS condition");
            CapOutSMS[1] = LanguageHolder.GetText("s_SendsmsToNumber", "Send SMS to Number");
            CapOutSMS[2] = LanguageHolder.GetText("s_SMStext", "Sms Text for event");
            CapOutSMS[3] = LanguageHolder.GetText("s_SMSreason", "Signal causing the sms");
            s_SendWhenSignal = CapOutSMS[4] = LanguageHolder.GetText("s_SendWhenSignal", "Send when signal");
            CapOutSMS[7] = LanguageHolder.GetText("s_GoesOn", "goes On");
            CapOutSMS[8] = LanguageHolder.GetText("s_GoesOFF", "goes Off");
            CapOutSMS[9] = LanguageHolder.GetText("s_Changes", "Changes");
            CapOutSMS[10] = LanguageHolder.GetText("s_Allnumbers", "All Number on list");

            CapInSMS[10] = LanguageHolder.GetText("s_Anynumber", "Any numbers on list");
            s_FromSignal = LanguageHolder.GetText("s_FromSignal", "From Signal/function");
            CapInSMS[1] = LanguageHolder.GetText("s_AcceptSMSfrom", "Accept sms from Number");
            CapInSMS[2] = LanguageHolder.GetText("s_Withthistext", "SMS text to receive");
            CapInSMS[3] = LanguageHolder.GetText("s_ToControl", "Causes this signal or function");
            CapInSMS[4] = LanguageHolder.GetText("s_ThisAction", "To do this Aktion");
            CapInSMS[7] = LanguageHolder.GetText("s_SwitchOn", "Switch function on");
            CapInSMS[8] = LanguageHolder.GetText("s_SwitchOff", "Switch function off");
            CapInSMS[9] = LanguageHolder.GetText("s_AskStatus", "Ask status or value");
            // Set as a fixed text rather than looked up, so it stays the same in every language.
            CapInSMS[14] = "Get Analink";
            toolTip1.SetToolTip(this.button_help, LanguageHolder.GetText("s_Help", "Help"));
            s_ReceivedUnknownSms = LanguageHolder.GetText("s_ReceivedUnknownSmsText", "Received unknown SMS");

            // Passes the unknown-SMS text on to GsmConfig each time the captions are read.
            if (null != myGsmSettings)
            {
                myGsmSettings.SMSReceivedUnknownSms = s_ReceivedUnknownSms;
            }

        }

        #endregion

        #region ******  export parameters ******

        /// <summary>
        /// If CapOutSMS[7] is null or empty, the captions are read before the HTML is built, so the
        /// table headings and event texts are filled.
        /// </summary>
        public string ViewSmsSetup()
        {
            if ((CapOutSMS[7] == "") || CapOutSMS[7] == null)
            {
                ReadCaptions();
            }
            return GetHtmlConfig();
        }

        #endregion
    }
}
