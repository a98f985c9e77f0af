/*
 * Edits the list of holiday date intervals of a calendar function found at a building, floor and
 * room location, and renders those intervals as HTML rows for configuration output. FxToShow
 * fetches the function from the shared FunctionConfig, keeps its Fx_Calendar object in FxToEdit
 * and refills the list box from its HolidayIntervals. Add, edit and remove go through a
 * CalendarEntry dialog or a confirmation helper and then raise a data-changed event on
 * FunctionConfig. The UpdateInProgress flag keeps the form's own writes to the name box from
 * counting as a user rename. Captions and month names come from LanguageLoader, once at
 * construction and again on each language change.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.UserControls
{
    public partial class UC_Calendar : UserControl
    {
        /// <summary>
        /// Sent as the argument of helprequired when the help button is clicked.
        /// </summary>
        private const string cThisFormName = "Fx_Calendar";
        /// <summary>
        /// Shared settings object from StartForm; the constructor subscribes to its language-change
        /// event.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        LanguageLoader LanguageHolder = LanguageLoader.GetInstance();
        SignalConfig mySignals = SignalConfig.GetInstance();
        FunctionConfig myFunctions = FunctionConfig.GetInstance();

        /// <summary>
        /// Function record currently shown, replaced on each FxToShow; the name box writes its
        /// FunctionName directly.
        /// </summary>
        FunctionData Fx = new FunctionData();
        /// <summary>
        /// Cast of Fx.FunctionObject. List box rows map index for index onto its HolidayIntervals,
        /// and edit and remove rely on that match.
        /// </summary>
        Fx_Calendar FxToEdit;
        UserControl_utilities utils = new UserControl_utilities();

        /// <summary>
        /// Set while code fills the controls, so Txt_HolidayName_TextChanged ignores the change
        /// instead of renaming the function.
        /// </summary>
        bool UpdateInProgress;
        /// <summary>
        /// True when a list row is selected or Tab selected the first one; it decides whether Enter
        /// in the list edits or adds.
        /// </summary>
        bool editKeyToshow;
        int ThisFunctionId = -1;
        string sRemove = "";
        /// <summary>
        /// Captions handed to CalendarEntry. Slot 4 holds the dialog title and is overwritten with
        /// the Add or Edit menu text before each dialog opens.
        /// </summary>
        string[] EntryCaptions = new string[8];
        /// <summary>
        /// Index 0 stays unset so month numbers 1 to 12 index it directly.
        /// </summary>
        string[] Months = new string[13];
        string s_Calendar = "";
        string s_MainStatus = "";
        string[] Cap = new string[15];

        public delegate void HelpReguest(string HelpWhat);
        public event HelpReguest helprequired;

        #region FxToShow
        //---------------------------------
        //
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormData(mplc);
        }
        #endregion FxToShow

        public UC_Calendar()
        {
            InitializeComponent();
            ReadCaptions();
            // The handler only reloads captions. Rows already in the list keep their old month
            // names until the next UpdateFormData.
            myInf.UserSetNewLanguage += HandleChangedLanguage;
        }

        void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        #region UpdateFormData
        void UpdateFormData(ModuleLocation mplc)
        {
            UpdateInProgress = true;

            ThisFunctionId = mplc.FunctionId;
            string fxName = mplc.FunctionName;
            // The group title is rebuilt from the localized calendar caption plus the location's
            // building, floor and room.
            G_InfoCalendar.Text = s_Calendar + " - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;

            Fx = myFunctions.GetFunctionData(ThisFunctionId, mplc.Function);
            // An empty or null stored name falls back to the name carried by the location.
            if (Fx.FunctionName == "" || Fx.FunctionName == null)
            {
                Fx.FunctionName = fxName;
            }
            // A non-null function object of another type makes this cast throw
            // InvalidCastException.
            FxToEdit = (Fx_Calendar)Fx.FunctionObject;    // Assign object to local pointer FxToEdit 
            UpdateFormData();

            UpdateInProgress = false;
        }


        /// <summary>
        /// Refills the name box and the list from the current FxToEdit, and does nothing when
        /// FxToEdit is null.
        /// </summary>
        void UpdateFormData()
        {
            if (FxToEdit != null)
            {
                UpdateInProgress = true;
                // Setting Text raises TextChanged. The flag set just above stops that from being
                // treated as a rename.
                Txt_HolidayName.Text = Fx.FunctionName;
                list_HolidayIntervals.Items.Clear();
                foreach (CalendarDates CD in FxToEdit.HolidayIntervals)
                {
                    list_HolidayIntervals.Items.Add(FormatHolidayInterval(CD));
                }
                UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Passes false to SetFxHoldData for the current function id.
        /// </summary>
        void LockThisFx()
        {
            bool bLockedData = false;

            myFunctions.SetFxHoldData(ThisFunctionId, bLockedData);
        }

        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
            {
                helprequired(cThisFormName);
            }
        }

        private void Txt_HolidayName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box moves focus to the interval list.
                list_HolidayIntervals.Select();
                return;
            }
        }

        private void Lst_HolidayInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (editKeyToshow)
                {
                    m_Edit_ClickMethod();
                }
                else
                {
                    m_Add_ClickMethod();
                }
                return;
            }
        }

        private void Txt_HolidayName_Enter(object sender, EventArgs e)
        {
            Txt_HolidayName.BackColor = Color.LightBlue;
            Txt_HolidayName.Focus();
        }

        private void Txt_HolidayName_Leave(object sender, EventArgs e)
        {
            Txt_HolidayName.BackColor = SystemColors.Window;
        }

        private void Lst_HolidayInterval_Enter(object sender, EventArgs e)
        {
            list_HolidayIntervals.BackColor = Color.LightBlue;
            list_HolidayIntervals.Focus();
            // Edit and Remove show in the context menu only when a row is selected. The same test
            // sets the flag the Enter key uses.
            editKeyToshow = m_EditHoliday.Visible = (list_HolidayIntervals.SelectedIndex < 0 ? false : true);
            m_RemoveHoliday.Visible = (list_HolidayIntervals.SelectedIndex < 0 ? false : true);
        }

        private void Lst_HolidayInterval_Leave(object sender, EventArgs e)
        {
            list_HolidayIntervals.BackColor = SystemColors.Window;
        }

        private void Txt_HolidayName_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                Fx.FunctionName = Txt_HolidayName.Text;
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }


        private void Txt_HolidayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed '<' and '>' are swallowed, so they never reach the text box.
            if (e.KeyChar == '<' || e.KeyChar == '>')
            {
                e.Handled = true;
            }
        }


        #endregion UpdateFormData


        #region Add_Edit_Remove_Holiday_MenuStrips
        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();
        }


        private void m_Add_ClickMethod()
        {
            // Both StartForm lists are cleared before the dialog opens.
            StartForm.SignalTocheck.Clear();
            StartForm.SignalTocheckCancelAdded.Clear();
            // Adding is allowed while at most 7 intervals exist, so the list stops at 8. For
            // example, Count 7 passes and the eighth is added, while Count 8 fails and nothing
            // happens.
            if (FxToEdit.HolidayIntervals.Count <= 7)
            {
                EntryCaptions[4] = m_AddHoliday.Text;
                CalendarDates Cal0 = null;
                CalendarEntry CalEntry = new CalendarEntry(Cal0, EntryCaptions, Months);
                // ShowDialog blocks until the dialog closes. A null svar leaves the list and the
                // function data unchanged.
                CalEntry.ShowDialog(this);
                {
                    Cal0 = CalEntry.svar;
                    if (Cal0 != null)
                    {
                        FxToEdit.HolidayIntervals.Add(Cal0);
                        list_HolidayIntervals.Items.Add(FormatHolidayInterval(Cal0));
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                }
            }
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }


        private void m_Edit_ClickMethod()
        {
            if (list_HolidayIntervals.SelectedIndex >= 0)
            {
                StartForm.SignalTocheck.Clear();
                EntryCaptions[4] = m_EditHoliday.Text;
                int n = list_HolidayIntervals.SelectedIndex;
                // The stored interval is handed to the dialog. The list row is then redrawn from
                // svar, and the entry at n is not reassigned in this method.
                CalendarDates cdolddates = FxToEdit.HolidayIntervals[n];
                CalendarEntry enty = new CalendarEntry(cdolddates, EntryCaptions, Months);
                enty.ShowDialog(this);
                {
                    cdolddates = enty.svar;
                    if (cdolddates != null)
                    {
                        list_HolidayIntervals.Items.RemoveAt(n);
                        list_HolidayIntervals.Items.Insert(n, FormatHolidayInterval(cdolddates));
                        myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                    }
                }
            }
            // Runs whether or not a row was selected or the dialog returned a value.
            LockThisFx();
        }


        private void m_Remove_Click(object sender, EventArgs e)
        {
            Fx_Signal ObjFxToEdit = new Fx_Signal();
            if (list_HolidayIntervals.SelectedIndex >= 0)
            {
                // Removal goes ahead only when RemoveSignal returns true for the row text and the
                // localized remove caption.
                if (utils.RemoveSignal(list_HolidayIntervals.Text, sRemove))
                {
                    int Obj = list_HolidayIntervals.SelectedIndex;
                    CalendarDates lDates = FxToEdit.HolidayIntervals[Obj];
                    // The list row and the HolidayIntervals entry are removed at the same index,
                    // keeping the two in step.
                    list_HolidayIntervals.Items.RemoveAt(Obj);
                    FxToEdit.HolidayIntervals.RemoveAt(Obj);

                    LockThisFx();
                    myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
                }
            }
        }
        #endregion Add_Edit_Remove_Holiday_MenuStrips

        #region FormatHolidayInterval
        /// <summary>
        /// Formats one interval for the list and the HTML. For example, BeginDate 5 with beginMonth
        /// 6 gives "05. June". A date of 0 gives four spaces and the month name only. Month numbers
        /// outside 0 to 12 throw IndexOutOfRangeException.
        /// </summary>
        string FormatHolidayInterval(CalendarDates CD)
        {
            string sHolidayList = "";
            string bD = "";
            string eD = "";

            if (CD.BeginDate > 0)
            {
                bD = CD.BeginDate.ToString("00") + ". " + Months[CD.beginMonth];
            }
            else
            {
                bD = "    " + Months[CD.beginMonth];
            }

            if (CD.EndDate > 0)
            {
                eD = CD.EndDate.ToString("00") + ". " + Months[CD.EndMonth];
            }
            else
            {
                eD = "    " + Months[CD.EndMonth];
            }

            // Padding the begin part to 16 characters lines up the dash across rows in the
            // monospaced Lucida Console list. For example, "05. June" becomes "05. June        - "
            // followed by the end part.
            sHolidayList = bD.PadRight(16) + "- " + eD;

            return sHolidayList;
        }
        #endregion FormatHolidayInterval


        #region GetHtmlConfig
        //---------------------------------
        // 
        // Gives back string with html config data for header menu according to received parameters 
        //
        //    input:  objData    Struct of all attributes for the function in question
        //    output: s          String with html formatted text
        //---------------------------------
        public string GetHtmlConfig(FunctionData ObjData)
        {
            string s = "";

            // Returns an empty string when the object is not an Fx_Calendar or has no intervals.
            if (ObjData.FunctionObject is Fx_Calendar)
            {
                Fx_Calendar FxTochk = (Fx_Calendar)ObjData.FunctionObject;

                if (FxTochk.HolidayIntervals.Count > 0)
                {
                    bool header = true;
                    foreach (CalendarDates CD in FxTochk.HolidayIntervals)
                    {
                        // Calendar
                        if (header == true)
                        {
                            // Only the first row carries the L_CalendarSetting caption as its
                            // label. Later rows pass an empty label.
                            s += utils.GetHtmlData(FormatHolidayInterval(CD), "", L_CalendarSetting.Text);
                            header = false;
                        }
                        else
                        {
                            s += utils.GetHtmlData(FormatHolidayInterval(CD), "", "");
                        }
                    }
                }

            }
            return s;
        }
        #endregion GetHtmlConfig


        #region GetSubSignals_Html
        //---------------------------------
        // 
        // Collects sub signals Html data for a form
        //
        //    input:  ObjData   Struct of all attributes for the function in question
        //            fxNo      Index number of the selected function
        //    output: s         String with html formatted text
        //---------------------------------
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            string SignalsData = "";

            string tempno = fxNo.ToString();
            string sCoice = LanguageHolder.GetText("s_Read", "Read");
            string sDataTobeSent = LanguageHolder.GetText("s_Write", "Write");
            string sDigital = LanguageHolder.GetText("s_Digital", "Digital");

            // Unlike GetHtmlConfig, this is a direct cast with no type check.
            Fx_Calendar FxTochk = (Fx_Calendar)ObjData.FunctionObject;
            int n = 0;

            // One status row comes first, then one read row per interval, then one write row per
            // interval, addressed as fxNo,0,n. For example, fxNo 3 with two intervals gives
            // "3,0,0" for status, reads at "3,0,0" and "3,0,1", and writes at the same two
            // addresses.
            SignalsData += utils.GetHtmlData("", sCoice + " " + s_MainStatus, sDigital, tempno + ",0,0");
            foreach (CalendarDates point in FxTochk.HolidayIntervals)
            {
                SignalsData += utils.GetHtmlData("", sCoice, s_Calendar, tempno + ",0," + n.ToString());
                n++;
            }
            n = 0;
            foreach (CalendarDates point in FxTochk.HolidayIntervals)
            {
                SignalsData += utils.GetHtmlData("", sDataTobeSent, s_Calendar, tempno + ",0," + n.ToString());
                n++;
            }

            return SignalsData;
        }
        #endregion GetSubSignals_Html 


        /// <summary>
        /// Reloads every caption from LanguageLoader, with the English default as the second
        /// argument. It runs from the constructor and on each language change.
        /// </summary>
        void ReadCaptions()
        {
            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName", "Function Name");

            // s_Calendar is reused by the location title in UpdateFormData and by the sub-signal
            // HTML.
            G_InfoCalendar.Text = s_Calendar = LanguageHolder.GetText("s_Calendar", "Calendar");
            L_InfoHoliday.Text = LanguageHolder.GetText("L_InfoHoliday", "Holiday setting. Setup of date-intervals for holiday. Up to 8 settings allowed. To edit settings right-click on list.");
            G_CalendarCfg.Text = LanguageHolder.GetText("G_CalendarCfg", "Calendar configuration");
            L_CalendarSetting.Text = LanguageHolder.GetText("L_CalendarSetting", "Calendar settings");

            toolTip1.SetToolTip(this.button_help, LanguageHolder.GetText("s_Help", "Help"));
            m_AddHoliday.Text = LanguageHolder.GetText("m_AddHoliday", "Add holiday setting");
            m_EditHoliday.Text = LanguageHolder.GetText("m_EditHoliday", "Edit holiday setting");
            // sRemove is the caption passed to RemoveSignal when a row is removed.
            m_RemoveHoliday.Text = sRemove = LanguageHolder.GetText("m_RemoveHoliday", "Remove holiday setting");

            EntryCaptions[0] = LanguageHolder.GetText("s_Month", "Month");
            EntryCaptions[1] = LanguageHolder.GetText("s_Date", "Date");
            EntryCaptions[2] = LanguageHolder.GetText("s_From", "From");
            EntryCaptions[3] = LanguageHolder.GetText("s_To", "To");
            EntryCaptions[4] = LanguageHolder.GetText("s_DateInterval", "Enter date interval");
            EntryCaptions[5] = LanguageHolder.GetText("s_Ok", "Ok");
            EntryCaptions[6] = LanguageHolder.GetText("s_Cancel", "Cancel");
            EntryCaptions[7] = LanguageHolder.GetText("carheatingWarningEntry", "The beginning date is after the end date.");

            Months[1] = LanguageHolder.GetText("Months1", "January");
            Months[2] = LanguageHolder.GetText("Months2", "February");
            Months[3] = LanguageHolder.GetText("Months3", "March");
            Months[4] = LanguageHolder.GetText("Months4", "April");
            Months[5] = LanguageHolder.GetText("Months5", "May");
            Months[6] = LanguageHolder.GetText("Months6", "June");
            Months[7] = LanguageHolder.GetText("Months7", "July");
            Months[8] = LanguageHolder.GetText("Months8", "August");
            Months[9] = LanguageHolder.GetText("Months9", "September");
            Months[10] = LanguageHolder.GetText("Months10", "October");
            Months[11] = LanguageHolder.GetText("Months11", "November");
            Months[12] = LanguageHolder.GetText("Months12", "December");

            s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");
        }

        private void list_HolidayIntervals_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Tab while the list has rows selects the first row, so a following Enter
            // edits it instead of adding a new one.
            if (e.KeyCode == Keys.Tab && list_HolidayIntervals.Items.Count > 0)
            {
                list_HolidayIntervals.SetSelected(0, true);
                editKeyToshow = true;
            }
        }
    }
}
