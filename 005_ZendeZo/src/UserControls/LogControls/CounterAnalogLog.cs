using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Resources;

using ConfigLoader;
using LanguageDataLoader;

namespace ZendeZo.UserControls.LogControls
{
    public partial class CounterAnalogLog : UserControl
    {
        #region Event stuff

#if false // duplicate of SelectedLog in LogControls.cs
        public delegate void SelectedLog(LogInformation logData);
#endif
        public event SelectedLog LogNoChanged;
        protected virtual void SetChanged(LogInformation logData)
        {
            if (LogNoChanged != null)
                LogNoChanged(logData);
        }

#if false // duplicate of SelectNext in LogControls.cs, which passes the sender as object
        public delegate void SelectNext(Control sender);
#endif
        public event SelectNext GotoNext;
        protected virtual void ToNext()
        {
            if (GotoNext != null)
                GotoNext(this);
        }

#if false // duplicate of SelectPrevious in LogControls.cs, which passes the sender as object
        public delegate void SelectPrevious(Control sender);
#endif
        public event SelectPrevious GotoPrevious;
        protected virtual void ToPrevious()
        {
            if (GotoPrevious != null)
                GotoPrevious(this);
        }

        #endregion

        #region Variables and Properties

        /// <summary>
        /// The colors of the boxes. Log type colors
        /// </summary>
        Color m_DigitalColor = Color.LightSteelBlue;
        Color m_AnalogColor = Color.Thistle;
        Color m_CounterColor = Color.PowderBlue;
        Color m_NotSetColor = Color.Transparent;

        LanguageDataLoader.LanguageLoader myLanguages = LanguageDataLoader.LanguageLoader.GetInstance();

        /// <summary>
        /// StartForm.myProgramUserSettings must already be assigned when this control is created,
        /// since the constructor subscribes to its language event.
        /// </summary>
        ProgramUserSettings myInf = StartForm.myProgramUserSettings;

        string s_Hour = "Hour";
        string s_Hours = "Hours";
        string s_Min = "min";
        string s_Day = "day";
        string s_Days = "days";

        /// <summary>
        /// Each position maps to one interval in minutes, from 1 min at index 0 to 7 days at index
        /// 22. readCaptions rewrites the texts in the chosen language.
        /// </summary>
        string[] cboItems = {"1 min", "2 min", "3 min", "4 min", "5 min", "10 min", 
        "15 min", "20 min", "30 min", "1 Hour", "2 Hours", "3 Hours", "4 Hours", "6 Hours", 
        "8 Hours", "12 Hours", "1 Day", "2 Days", "3 Days", "4 Days", "5 Days", "6 Days", "7 Days"};

        public CounterAnalogLog()
        {
            InitializeComponent();
            readCaptions();
            // Captions are re-read whenever the user picks another language.
            myInf.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(myInf_UserSetNewLanguage);
        }

        void myInf_UserSetNewLanguage(object sender, ProgramUserSettings.LanguageChanged Language)
        {
            readCaptions();
        }

        /// <summary>
        /// Log Data object
        /// </summary>
        LogInformation m_logData;
        bool m_handlersAttached;
        public LogInformation LogData
        {
            get { return m_logData; }

            set
            {
                m_logData = value;

                // Only a non-null entry with a non-negative Fx_ID and a non-empty signal name
                // fills the row and wires its handlers. Otherwise the value is still stored, but
                // the controls keep whatever they showed before.
                if (m_logData != null && m_logData.ToLog.Fx_ID >= 0 && m_logData.ToLog.SignalName != "")
                {
                    lbl_SignalName.Text = m_logData.ToLog.SignalName;
                    // The name label is 177 px wide, so longer names may be cut off; the full name
                    // is then offered as a tooltip.
                    if (m_logData.ToLog.SignalName.Length > 35)
                    {
                        toolTip1.SetToolTip(lbl_SignalName, m_logData.ToLog.SignalName);
                    }

                    // Each signal type sets its own colour, its own event menu and which editors
                    // are visible.
                    switch (m_logData.SignalType)
                    {
                        case DataLogType.Digital:
                            BackColor = m_DigitalColor;
                            btn_Event.ContextMenuStrip = mnu_Digital_Events;
                            btn_Event.Visible = true;
                            // Digital signals log only on events, so they have no threshold,
                            // interval or time of day.
                            num_Deltavalue.Visible = cbo_LogInterval.Visible = 
                                txt_LogTimeOfDayHours.Visible = txt_LogTimeOfDayMinutes.Visible = lbl_Colon.Visible= false;

                            switch (m_logData.EventType)
                            { 
                                case 0:
                                    btn_Event.BackgroundImage = mnu_Digital_None.Image;
                                    break;

                                case 1:
                                    btn_Event.BackgroundImage = mnu_SwitchOn_1.Image;
                                    break;

                                case 2:
                                    btn_Event.BackgroundImage = mnu_SwitchOff_2.Image;
                                    break;

                                case 3:
                                    btn_Event.BackgroundImage = mnu_Change_3.Image;
                                    break;
                            }
                            break;

                        case DataLogType.AnaLog:
                            BackColor = m_AnalogColor;
                            btn_Event.ContextMenuStrip = mnu_Analog_Events;
                            cbo_LogInterval.Visible = btn_Event.Visible = true;

                            switch (m_logData.EventType)
                            { 
                                case 0:
                                    btn_Event.BackgroundImage = mnu_None_0.Image;
                                    num_Deltavalue.Visible = false;
                                    break;
                                case 4:
                                    btn_Event.BackgroundImage = mnu_EventDelta_4.Image;
                                    num_Deltavalue.Visible = true;

                                    // A stored threshold below 1 is shown at the control's minimum
                                    // in red, marking that no usable threshold is set yet. Values
                                    // above the designer Maximum of 99 cannot be shown, since
                                    // NumericUpDown rejects values outside its range.
                                    if (m_logData.DeltaValue >= 1)
                                    {
                                        // On the first load this runs before ValueChanged is
                                        // subscribed further down, so loading does not write back
                                        // DeltaValue or raise LogNoChanged.
                                        num_Deltavalue.Value = Convert.ToDecimal(m_logData.DeltaValue);
                                        num_Deltavalue.ForeColor = Color.Black;
                                    }
                                    else
                                    {
                                        num_Deltavalue.Value = num_Deltavalue.Minimum;
                                        num_Deltavalue.ForeColor = Color.Red;
                                    }

                                    break;
                            }

                            // Setting the combo text selects the matching entry, which can run
                            // cbo_LogInterval_SelectedIndexChanged and write LogInterval back.
                            setLogCombo(m_logData.LogInterval, m_logData.MinuteOfDay);

                            break;

                        case DataLogType.Counter:
                            BackColor = m_CounterColor;
                            // Counter rows have no event menu; they log on the interval only.
                            btn_Event.ContextMenuStrip = null;
                            btn_Event.Visible = num_Deltavalue.Visible = false;
                            cbo_LogInterval.Visible = true;

                            setLogCombo(m_logData.LogInterval, m_logData.MinuteOfDay);

                            break;
                    }

                    // Handlers are attached here once rather than in the constructor, so the editors
                    // stay inert until valid log data is set.
                    if (!m_handlersAttached)
                    {
                        m_handlersAttached = true;

                        lbl_SignalName.Click += new EventHandler(lbl_SignalName_Click);

                        btn_Event.Click += new EventHandler(btn_Event_Click);
                        btn_Event.KeyDown += new KeyEventHandler(btn_Event_KeyDown);

                        num_Deltavalue.ValueChanged += new EventHandler(num_Deltavalue_ValueChanged);
                        num_Deltavalue.Enter += new EventHandler(num_Deltavalue_Enter);
                        num_Deltavalue.KeyDown += new KeyEventHandler(num_Deltavalue_KeyDown);

                        cbo_LogInterval.KeyDown += new KeyEventHandler(cbo_LogInterval_KeyDown);

                        txt_LogTimeOfDayHours.Enter += new EventHandler(txt_LogTimeOfDayHours_Enter);
                        txt_LogTimeOfDayHours.KeyDown += new KeyEventHandler(txt_LogTimeOfDayHours_KeyDown);
                        txt_LogTimeOfDayHours.TextChanged += new EventHandler(txt_LogTimeOfDayHours_TextChanged);
                        txt_LogTimeOfDayHours.Leave += new EventHandler(txt_LogTimeOfDayHours_Leave);

                        txt_LogTimeOfDayMinutes.Enter += new EventHandler(txt_LogTimeOfDayMinutes_Enter);
                        txt_LogTimeOfDayMinutes.KeyDown += new KeyEventHandler(txt_LogTimeOfDayMinutes_KeyDown);
                        txt_LogTimeOfDayMinutes.TextChanged += new EventHandler(txt_LogTimeOfDayMinutes_TextChanged);
                        txt_LogTimeOfDayMinutes.Leave += new EventHandler(txt_LogTimeOfDayMinutes_Leave);
                    }

                }
            }
        }

        #endregion

        #region Label Events

        void lbl_SignalName_Click(object sender, EventArgs e)
        {
            Select(true, false);
        }

        #endregion

        #region Events Buttons Events

        /// <summary>
        /// Clicking the event button moves focus to the editor that belongs to the current event
        /// type: the threshold for delta (4), the interval for none (0).
        /// </summary>
        void btn_Event_Click(object sender, EventArgs e)
        {
            switch (m_logData.SignalType)
            { 
                case DataLogType.AnaLog:
                    if (m_logData.EventType == 0)
                    {
                        cbo_LogInterval.Select();
                    }
                    if (m_logData.EventType == 4)
                    {
                        num_Deltavalue.Select();
                    }
                    break;
                case DataLogType.Counter:
                        num_Deltavalue.Select();
                    break;
            }
        }

        void btn_Event_KeyDown(object sender, KeyEventArgs e)
        {
            // Space cycles the event type from the keyboard: digital goes 0 → 1 → 2 → 3 → 0,
            // analog toggles between 0 and 4. Each step raises LogNoChanged.
            if (e.KeyCode == Keys.Space)
            {
                switch (m_logData.SignalType)
                { 
                    case DataLogType.Digital:
                        switch (m_logData.EventType)
                        { 
                            case 0:
                                m_logData.EventType = 1;
                                btn_Event.BackgroundImage = mnu_SwitchOn_1.Image;
                                SetChanged(m_logData);
                                break;

                            case 1:
                                m_logData.EventType = 2;
                                btn_Event.BackgroundImage = mnu_SwitchOff_2.Image;
                                SetChanged(m_logData);
                                break;

                            case 2:
                                m_logData.EventType = 3;
                                btn_Event.BackgroundImage = mnu_Change_3.Image;
                                SetChanged(m_logData);
                                break;

                            case 3:
                                m_logData.EventType = 0;
                                btn_Event.BackgroundImage = mnu_Digital_None.Image;
                                SetChanged(m_logData);
                                break;
                        }

                        break;
                    case DataLogType.AnaLog:
                        switch (m_logData.EventType)
                        {
                            case 0:
                                btn_Event.BackgroundImage = mnu_EventDelta_4.Image;
                                m_logData.EventType = 4;
                                num_Deltavalue.Visible = true;
                                SetChanged(m_logData);
                                break;

                            case 4:
                                btn_Event.BackgroundImage = mnu_None_0.Image;
                                m_logData.EventType = 0;
                                num_Deltavalue.Visible = false;
                                SetChanged(m_logData);
                                break;
                        }
                        break;
                }
            }
        }

        void num_Deltavalue_Enter(object sender, EventArgs e)
        {
            // Selects the whole entry so typing replaces it rather than appending to it.
            num_Deltavalue.Select(0, 8);
        }

        void num_Deltavalue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                cbo_LogInterval.Select();
            }
        }

        void num_Deltavalue_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates toward zero; with the default increment of 1 the value is already
            // whole.
            m_logData.DeltaValue = (int)num_Deltavalue.Value;
            // Any edit clears the red "not set" marking applied when the data was loaded.
            num_Deltavalue.ForeColor = Color.Black;
            SetChanged(m_logData);
        }
        
        
        void cbo_LogInterval_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (txt_LogTimeOfDayHours.Visible == true)
                {
                    txt_LogTimeOfDayHours.Select();
                }
                else
                {
                    // Raised directly rather than through ToNext, so a GotoNext subscriber must be
                    // attached here.
                    GotoNext(this);
                }
            }
        }

        void cbo_LogInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The time-of-day boxes are hidden first and shown again only for intervals of one day
            // or more (indices 16 to 22). The stored MinuteOfDay is left as it was.
            lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = false;

            // The index must follow the order of cboItems. LogInterval is in minutes; for example
            // index 13 gives 360, which is 6 hours.
            switch (cbo_LogInterval.SelectedIndex)
            {
                case 0:
                    m_logData.LogInterval = 1;
                    break;
                case 1:
                    m_logData.LogInterval = 2;
                    break;
                case 2:
                    m_logData.LogInterval = 3;
                    break;
                case 3:
                    m_logData.LogInterval = 4;
                    break;
                case 4:
                    m_logData.LogInterval = 5;
                    break;
                case 5:
                    m_logData.LogInterval = 10;
                    break;
                case 6:
                    m_logData.LogInterval = 15;
                    break;
                case 7:
                    m_logData.LogInterval = 20;
                    break;
                case 8:
                    m_logData.LogInterval = 30;
                    break;
                case 9:
                    m_logData.LogInterval = 60;     // 24 Log entrys a day
                    break;
                case 10:
                    m_logData.LogInterval = 120;    // 12 Log entrys a day
                    break;
                case 11:
                    m_logData.LogInterval = 180;    // 8 Log entrys a day
                    break;
                case 12:
                    m_logData.LogInterval = 240;    // 6 Log entrys a day
                    break;
                case 13:
                    m_logData.LogInterval = 360;     // 4 Log entrys a day
                    break;
                case 14:
                    m_logData.LogInterval = 480;     // 3 Log entrys a day
                    break;
                case 15:
                    m_logData.LogInterval = 720;     // 2 Log entrys a day
                    break;
                case 16:
                    m_logData.LogInterval = 1440;     // 1 Log entrys a day
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 17:
                    m_logData.LogInterval = 2880;     // 1 Log entrys every 2 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 18:
                    m_logData.LogInterval = 4320;     // 1 Log entrys evern 3 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 19:
                    m_logData.LogInterval = 5760;     // 1 Log entrys every 4 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 20:
                    m_logData.LogInterval = 7200;     // 1 Log entrys every 5 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 21:
                    m_logData.LogInterval = 8640;     // 1 Log entrys every 6 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
                case 22:
                    m_logData.LogInterval = 10080;    // 1 Log entrys every 7 days
                    lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
                    break;
            }
            SetChanged(m_logData);
        }

        #endregion
        #region Time Of Day text boxes

        void txt_LogTimeOfDayHours_Enter(object sender, EventArgs e)
        {
            // With MaxLength 2 this selects the whole hour, so typing replaces it.
            txt_LogTimeOfDayHours.Select(0, 2);
        }

        void txt_LogTimeOfDayHours_Leave(object sender, EventArgs e)
        {
            // The handler is detached while the text is rewritten, so the reformatting is not
            // parsed again as user input. On leaving, the box shows the last accepted hour: "7"
            // becomes "07", and a rejected "25" reverts to the previous hour.
            txt_LogTimeOfDayHours.TextChanged -= new EventHandler(txt_LogTimeOfDayHours_TextChanged);
            txt_LogTimeOfDayHours.Text = m_hours.ToString("00");
            txt_LogTimeOfDayHours.TextChanged += new EventHandler(txt_LogTimeOfDayHours_TextChanged);
        }

        void txt_LogTimeOfDayHours_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                txt_LogTimeOfDayMinutes.Select();
            }
        }

        void txt_LogTimeOfDayHours_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Partial or empty input such as "" or "a" throws a FormatException and is ignored
                // by the empty catch. Values outside 0 to 23 are also ignored, so m_hours and
                // MinuteOfDay only ever hold a valid hour.
                int hh = Convert.ToInt32(txt_LogTimeOfDayHours.Text);
                if (hh >= 0 && hh <= 23)
                {
                    m_hours = hh;
                    // MinuteOfDay counts minutes from midnight, for example 07:45 gives 7 * 60 +
                    // 45 = 465. The largest value is 23:59, which is 1439.
                    m_logData.MinuteOfDay = (m_hours * 60) + m_minutes;
                }
            }
            catch { }
        }

        void txt_LogTimeOfDayMinutes_Enter(object sender, EventArgs e)
        {
            txt_LogTimeOfDayMinutes.Select(0, 2);
        }

        void txt_LogTimeOfDayMinutes_Leave(object sender, EventArgs e)
        {
            // The handler is detached while writing the two-digit form, for the same reason as the
            // hours box.
            txt_LogTimeOfDayMinutes.TextChanged -= new EventHandler(txt_LogTimeOfDayMinutes_TextChanged);
            txt_LogTimeOfDayMinutes.Text = m_minutes.ToString("00");
            txt_LogTimeOfDayMinutes.TextChanged += new EventHandler(txt_LogTimeOfDayMinutes_TextChanged);
        }

        void txt_LogTimeOfDayMinutes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                GotoNext(this);
            }
        }

        void txt_LogTimeOfDayMinutes_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Only 0 to 59 is accepted; anything else, including text that does not parse,
                // keeps the previous minutes.
                int mm = Convert.ToInt32(txt_LogTimeOfDayMinutes.Text);
                if (mm >= 0 && mm <= 59)
                {
                    m_minutes = mm;
                    m_logData.MinuteOfDay = (m_hours * 60) + m_minutes;
                }
            }
            catch { }
        }

        /// <summary>
        /// These hold the last accepted hour and minute. Each box's handler combines its own value
        /// with the other field to rebuild MinuteOfDay.
        /// </summary>
        int m_minutes;
        int m_hours;

        #endregion
        #region Log to Combo Box decode/Encode

        /// <summary>
        /// Maps a stored interval in minutes back to its list entry. The text must equal an item
        /// exactly, so cboItems and the combo items must hold the same captions, as readCaptions
        /// ensures.
        /// </summary>
        private void setLogCombo(int LogInterval, int LogTimeOfDay)
        {
            // Hidden by default; formatLogTimeOfDay shows them again only for intervals of one day
            // or more.
            lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = false;

            switch (LogInterval)
            {
                case 1:
                    cbo_LogInterval.Text = cboItems[0];
                break;
                case 2:
                    cbo_LogInterval.Text = cboItems[1];
                break;
                case 3:
                    cbo_LogInterval.Text = cboItems[2];
                break;
                case 4:
                    cbo_LogInterval.Text = cboItems[3];
                break;
                case 5:
                    cbo_LogInterval.Text = cboItems[4];
                break;
                case 10:
                    cbo_LogInterval.Text = cboItems[5];
                break;
                case 15:
                    cbo_LogInterval.Text = cboItems[6];
                break;
                case 20:
                    cbo_LogInterval.Text = cboItems[7];
                break;
                case 30:
                    cbo_LogInterval.Text = cboItems[8];
                break;
                case 60:     // 24 Log entrys a day
                    cbo_LogInterval.Text = cboItems[9];
                break;
                case 120:    // 12 Log entrys a day
                    cbo_LogInterval.Text = cboItems[10];
                break;
                case 180:    // 8 Log entrys a day
                    cbo_LogInterval.Text = cboItems[11];
                break;
                case 240:    // 6 Log entrys a day
                    cbo_LogInterval.Text = cboItems[12];
                break;
                case 360:     // 4 Log entrys a day
                    cbo_LogInterval.Text = cboItems[13];
                break;
                case 480:     // 3 Log entrys a day
                    cbo_LogInterval.Text = cboItems[14];
                break;
                case 720:     // 2 Log entrys a day
                    cbo_LogInterval.Text = cboItems[15];
                break;
                case 1440:     // 1 Log entrys a day
                    cbo_LogInterval.Text = cboItems[16];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 2880:     // 1 Log entrys every 2 days
                    cbo_LogInterval.Text = cboItems[17];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 4320:     // 1 Log entrys evern 3 days
                    cbo_LogInterval.Text = cboItems[18];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 5760:     // 1 Log entrys every 4 days
                    cbo_LogInterval.Text = cboItems[19];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 7200:     // 1 Log entrys every 5 days
                    cbo_LogInterval.Text = cboItems[20];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 8640:     // 1 Log entrys every 6 days
                    cbo_LogInterval.Text = cboItems[21];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                case 10080:    // 1 Log entrys every 7 days
                    cbo_LogInterval.Text = cboItems[22];
                    formatLogTimeOfDay(LogTimeOfDay);
                break;
                default:    // Log is oFF
                    cbo_LogInterval.Text = "";
                break;
            }
        }

        /// <summary>
        /// Splits minutes from midnight into hours and minutes, for example 510 gives 08 and 30.
        /// </summary>
        private void formatLogTimeOfDay(int logTime)
        {
            // m_hours and m_minutes are set before the text boxes, so any TextChanged handler that
            // runs rebuilds the same MinuteOfDay.
            m_hours = logTime / 60;
            m_minutes = logTime - (m_hours * 60);

            txt_LogTimeOfDayHours.Text = m_hours.ToString("00");
            txt_LogTimeOfDayMinutes.Text = m_minutes.ToString("00");

             lbl_Colon.Visible = txt_LogTimeOfDayMinutes.Visible = txt_LogTimeOfDayHours.Visible = true;
        }

        #endregion
        #region Menu Item click events

        void mnu_None_0_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_None_0.Image;
            m_logData.EventType = 0;
            num_Deltavalue.Visible = false;
            SetChanged(m_logData);
        }

        void mnu_EventDelta_4_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_EventDelta_4.Image;
            m_logData.EventType = 4;
            num_Deltavalue.Visible = true;
            SetChanged(m_logData);
        }

        void mnu_Digital_None_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_Digital_None.Image;
            m_logData.EventType = 0;
            SetChanged(m_logData);
        }

        void mnu_SwitchOn_1_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_SwitchOn_1.Image;
            m_logData.EventType = 1;
            SetChanged(m_logData);
        }

        void mnu_SwitchOff_2_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_SwitchOff_2.Image;
            m_logData.EventType = 2;
            SetChanged(m_logData);
        }

        void mnu_Change_3_Click(object sender, EventArgs e)
        {
            btn_Event.BackgroundImage = mnu_Change_3.Image;
            m_logData.EventType = 3;
            SetChanged(m_logData);
        }

        #endregion

        private void CounterAnalogLog_Enter(object sender, EventArgs e)
        {
            // Raising LogNoChanged on focus lets listeners learn which row is active, even when
            // nothing was edited.
            SetChanged(m_logData);
            // The single border marks the focused row and is removed again on Leave.
            BorderStyle = BorderStyle.FixedSingle;
        }

        private void CounterAnalogLog_Leave(object sender, EventArgs e)
        {
            BorderStyle = BorderStyle.None;
        }


        private void readCaptions()
        {
            // The captions are read through the language loader, with the English text as the
            // fallback.
            mnu_None_0.Text = mnu_Digital_None.Text = myLanguages.GetText("s_None", "None");
            mnu_SwitchOn_1.Text = myLanguages.GetText("s_SwitchOn", "Switch On");
            mnu_SwitchOff_2.Text = myLanguages.GetText("s_SwitchOff", "Switch Off");
            mnu_EventDelta_4.Text = myLanguages.GetText("s_LogEventDelta", "Event delta");

            s_Hour = myLanguages.GetText("s_Hour", "Hour");
            s_Hours = myLanguages.GetText("s_Hours", "Hours");
            s_Min = myLanguages.GetText("s_Min", "min.");
            s_Day = myLanguages.GetText("s_Day", "Day");
            s_Days = myLanguages.GetText("s_Days", "Days");

            // Positions must not move, because the list index, not the text, decides the stored
            // interval.
            cboItems[0] = "1 " + s_Min;
            cboItems[1] = "2 " + s_Min;
            cboItems[2] = "3 " + s_Min;
            cboItems[3] = "4 " + s_Min;
            cboItems[4] = "5 " + s_Min;
            cboItems[5] = "10 " + s_Min;
            cboItems[6] = "15 " + s_Min;
            cboItems[7] = "20 " + s_Min;
            cboItems[8] = "30 " + s_Min;
            cboItems[9] = "1 " + s_Hour;
            cboItems[10] = "2 " + s_Hours;
            cboItems[11] = "3 " + s_Hours;
            cboItems[12] = "4 " + s_Hours;
            cboItems[13] = "6 " + s_Hours;
            cboItems[14] = "8 " + s_Hours;
            cboItems[15] = "12 " + s_Hours;
            cboItems[16] = "1 " + s_Day;
            cboItems[17] = "2 " + s_Days;
            cboItems[18] = "3 " + s_Days;
            cboItems[19] = "4 " + s_Days;
            cboItems[20] = "5 " + s_Days;
            cboItems[21] = "6 " + s_Days;
            cboItems[22] = "7 " + s_Days;

            // Clearing the items drops the selection, so the index is saved first and restored
            // afterwards. A language change thus keeps the chosen interval, and -1 stays
            // unselected.
            int index = cbo_LogInterval.SelectedIndex;
            cbo_LogInterval.Items.Clear();
            
            // The auto-complete source gets the same captions as the list.
            cbo_LogInterval.AutoCompleteCustomSource.Clear();
            cbo_LogInterval.AutoCompleteCustomSource.AddRange(cboItems);

            // This replaces the designer's item list, including its leading "0 min" entry, so
            // indices 0 to 22 match the switch in cbo_LogInterval_SelectedIndexChanged.
            cbo_LogInterval.Items.AddRange(cboItems);
            cbo_LogInterval.SelectedIndex = index;
        }
    }
}
