using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LanguageDataLoader;
using ConfigLoader;

namespace ZendeZo.UserControls
{
    public class CarHeatingEntry : Form
    {
        #region Private Data
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxCalendar;
        private System.Windows.Forms.GroupBox groupBoxDayTime;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label L_Date;
        private System.Windows.Forms.Label L_Month;
        private System.Windows.Forms.Label L_To;
        private System.Windows.Forms.Label L_From;
        private System.Windows.Forms.ComboBox cbo_EndDate;
        private System.Windows.Forms.ComboBox cbo_BgnDate;
        private System.Windows.Forms.ComboBox cbo_EndMonth;
        private System.Windows.Forms.ComboBox cbo_BgnMonth;
        private System.Windows.Forms.Button button_all;
        private System.Windows.Forms.Label L_DW6;
        private System.Windows.Forms.Label L_DW5;
        private System.Windows.Forms.Label L_DW4;
        private System.Windows.Forms.Label L_DW3;
        private System.Windows.Forms.Label L_DW2;
        private System.Windows.Forms.Label L_DW1;
        private System.Windows.Forms.Label L_Minute;
        private System.Windows.Forms.Label L_Hour;
        private System.Windows.Forms.Label L_DW0;
        private System.Windows.Forms.CheckBox chk_sunday;
        private System.Windows.Forms.CheckBox chk_saturday;
        private System.Windows.Forms.CheckBox chk_friday;
        private System.Windows.Forms.CheckBox chk_thursday;
        private System.Windows.Forms.CheckBox chk_Wendsday;
        private System.Windows.Forms.CheckBox chk_Tuesday;
        private System.Windows.Forms.CheckBox chk_monday;
        private System.Windows.Forms.NumericUpDown numM;
        private System.Windows.Forms.NumericUpDown numH;
        private System.Windows.Forms.Label labelWarning;
        private bool ispressedOkbutton;
        #endregion Private Data

        #region Constructors

        public CarHeatingEntry()
        {
            this.InitializeComponent();
            this.SetLabelForThisForm();
            this.checkForEnableTheButtonOk();
        }

        public CarHeatingEntry(RTCData editSetup)
        {
            this.InitializeComponent();
            this.SetLabelForThisForm();
            this.cbo_BgnMonth.SelectedIndex = editSetup.beginMonth - 1;
            this.cbo_EndMonth.SelectedIndex = editSetup.EndMonth - 1;
            this.numH.Value = editSetup.Hour;
            this.numM.Value = editSetup.Minute;
            this.cbo_BgnDate.SelectedIndex = editSetup.BeginDate - 1;
            this.cbo_EndDate.SelectedIndex = editSetup.EndDate - 1;
            this.chk_monday.Checked = (1 & editSetup.DayOfWeek) == 1;
            this.chk_Tuesday.Checked = (2 & editSetup.DayOfWeek) == 2;
            this.chk_Wendsday.Checked = (4 & editSetup.DayOfWeek) == 4;
            this.chk_thursday.Checked = (8 & editSetup.DayOfWeek) == 8;
            this.chk_friday.Checked = (16 & editSetup.DayOfWeek) == 16;
            this.chk_saturday.Checked = (32 & editSetup.DayOfWeek) == 32;
            this.chk_sunday.Checked = (64 & editSetup.DayOfWeek) == 64;
            this.checkForEnableTheButtonOk();
        }
        #endregion Constructors

        #region Properties
        private RTCData CurrentSetup = new RTCData();
        public RTCData svar
        {
            set
            {
                this.CurrentSetup = value;
                this.Invalidate();
            }
            get { return CurrentSetup; }
        }

        private string DayAll = "";
        private string DayNone = "";
        LanguageLoader LanguageHolder = LanguageLoader.GetInstance();

        #endregion Properties

        #region Private Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.groupBoxCalendar = new System.Windows.Forms.GroupBox();
            this.L_Date = new System.Windows.Forms.Label();
            this.L_Month = new System.Windows.Forms.Label();
            this.L_To = new System.Windows.Forms.Label();
            this.L_From = new System.Windows.Forms.Label();
            this.cbo_EndDate = new System.Windows.Forms.ComboBox();
            this.cbo_BgnDate = new System.Windows.Forms.ComboBox();
            this.cbo_EndMonth = new System.Windows.Forms.ComboBox();
            this.cbo_BgnMonth = new System.Windows.Forms.ComboBox();
            this.groupBoxDayTime = new System.Windows.Forms.GroupBox();
            this.button_all = new System.Windows.Forms.Button();
            this.L_DW6 = new System.Windows.Forms.Label();
            this.L_DW5 = new System.Windows.Forms.Label();
            this.L_DW4 = new System.Windows.Forms.Label();
            this.L_DW3 = new System.Windows.Forms.Label();
            this.L_DW2 = new System.Windows.Forms.Label();
            this.L_DW1 = new System.Windows.Forms.Label();
            this.L_Minute = new System.Windows.Forms.Label();
            this.L_Hour = new System.Windows.Forms.Label();
            this.L_DW0 = new System.Windows.Forms.Label();
            this.chk_sunday = new System.Windows.Forms.CheckBox();
            this.chk_saturday = new System.Windows.Forms.CheckBox();
            this.chk_friday = new System.Windows.Forms.CheckBox();
            this.chk_thursday = new System.Windows.Forms.CheckBox();
            this.chk_Wendsday = new System.Windows.Forms.CheckBox();
            this.chk_Tuesday = new System.Windows.Forms.CheckBox();
            this.chk_monday = new System.Windows.Forms.CheckBox();
            this.numM = new System.Windows.Forms.NumericUpDown();
            this.numH = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelWarning = new System.Windows.Forms.Label();
            this.groupBoxCalendar.SuspendLayout();
            this.groupBoxDayTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxCalendar
            // 
            this.groupBoxCalendar.Controls.Add(this.labelWarning);
            this.groupBoxCalendar.Controls.Add(this.L_Date);
            this.groupBoxCalendar.Controls.Add(this.L_Month);
            this.groupBoxCalendar.Controls.Add(this.L_To);
            this.groupBoxCalendar.Controls.Add(this.L_From);
            this.groupBoxCalendar.Controls.Add(this.cbo_EndDate);
            this.groupBoxCalendar.Controls.Add(this.cbo_BgnDate);
            this.groupBoxCalendar.Controls.Add(this.cbo_EndMonth);
            this.groupBoxCalendar.Controls.Add(this.cbo_BgnMonth);
            this.groupBoxCalendar.Location = new System.Drawing.Point(13, 12);
            this.groupBoxCalendar.Name = "groupBoxCalendar";
            this.groupBoxCalendar.Size = new System.Drawing.Size(260, 117);
            this.groupBoxCalendar.TabIndex = 0;
            this.groupBoxCalendar.TabStop = false;
            this.groupBoxCalendar.Text = "Calendar";
            // 
            // L_Date
            // 
            this.L_Date.AutoSize = true;
            this.L_Date.Location = new System.Drawing.Point(167, 20);
            this.L_Date.Name = "L_Date";
            this.L_Date.Size = new System.Drawing.Size(30, 13);
            this.L_Date.TabIndex = 116;
            this.L_Date.Text = "Date";
            // 
            // L_Month
            // 
            this.L_Month.AutoSize = true;
            this.L_Month.Location = new System.Drawing.Point(52, 20);
            this.L_Month.Name = "L_Month";
            this.L_Month.Size = new System.Drawing.Size(37, 13);
            this.L_Month.TabIndex = 115;
            this.L_Month.Text = "Month";
            // 
            // L_To
            // 
            this.L_To.AutoSize = true;
            this.L_To.Location = new System.Drawing.Point(18, 66);
            this.L_To.Name = "L_To";
            this.L_To.Size = new System.Drawing.Size(20, 13);
            this.L_To.TabIndex = 114;
            this.L_To.Text = "To";
            // 
            // L_From
            // 
            this.L_From.AutoSize = true;
            this.L_From.Location = new System.Drawing.Point(18, 39);
            this.L_From.Name = "L_From";
            this.L_From.Size = new System.Drawing.Size(30, 13);
            this.L_From.TabIndex = 113;
            this.L_From.Text = "From";
            // 
            // cbo_EndDate
            // 
            this.cbo_EndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_EndDate.FormattingEnabled = true;
            this.cbo_EndDate.Location = new System.Drawing.Point(170, 63);
            this.cbo_EndDate.MaxDropDownItems = 31;
            this.cbo_EndDate.Name = "cbo_EndDate";
            this.cbo_EndDate.Size = new System.Drawing.Size(45, 21);
            this.cbo_EndDate.TabIndex = 112;
            this.cbo_EndDate.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnDate_SelectedIndexChanged);
            // 
            // cbo_BgnDate
            // 
            this.cbo_BgnDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_BgnDate.FormattingEnabled = true;
            this.cbo_BgnDate.Location = new System.Drawing.Point(170, 36);
            this.cbo_BgnDate.MaxDropDownItems = 31;
            this.cbo_BgnDate.Name = "cbo_BgnDate";
            this.cbo_BgnDate.Size = new System.Drawing.Size(45, 21);
            this.cbo_BgnDate.TabIndex = 110;
            this.cbo_BgnDate.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnDate_SelectedIndexChanged);
            this.cbo_BgnDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_BgnDate_KeyDown);
            // 
            // cbo_EndMonth
            // 
            this.cbo_EndMonth.AutoCompleteCustomSource.AddRange(new string[] {
            "Januar",
            "februar",
            "Marts",
            "April",
            "Maj",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "December"});
            this.cbo_EndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_EndMonth.FormattingEnabled = true;
            this.cbo_EndMonth.Items.AddRange(new object[] {
            "Januar",
            "februar",
            "Marts",
            "April",
            "Maj",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "December"});
            this.cbo_EndMonth.Location = new System.Drawing.Point(55, 63);
            this.cbo_EndMonth.MaxDropDownItems = 12;
            this.cbo_EndMonth.Name = "cbo_EndMonth";
            this.cbo_EndMonth.Size = new System.Drawing.Size(100, 21);
            this.cbo_EndMonth.TabIndex = 111;
            this.cbo_EndMonth.SelectedIndexChanged += new System.EventHandler(this.cbo_EndMonth_SelectedIndexChanged);
            this.cbo_EndMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_EndMonth_KeyDown);
            this.cbo_EndMonth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
            // 
            // cbo_BgnMonth
            // 
            this.cbo_BgnMonth.AutoCompleteCustomSource.AddRange(new string[] {
            "Januar",
            "februar",
            "Marts",
            "April",
            "Maj",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "December"});
            this.cbo_BgnMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_BgnMonth.FormattingEnabled = true;
            this.cbo_BgnMonth.Items.AddRange(new object[] {
            "Januar",
            "februar",
            "Marts",
            "April",
            "Maj",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "December"});
            this.cbo_BgnMonth.Location = new System.Drawing.Point(55, 36);
            this.cbo_BgnMonth.MaxDropDownItems = 12;
            this.cbo_BgnMonth.Name = "cbo_BgnMonth";
            this.cbo_BgnMonth.Size = new System.Drawing.Size(100, 21);
            this.cbo_BgnMonth.TabIndex = 109;
            this.cbo_BgnMonth.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnMonth_SelectedIndexChanged);
            this.cbo_BgnMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_BgnMonth_KeyDown);
            this.cbo_BgnMonth.Leave += new System.EventHandler(this.cbo_BgnMonth_Leave);
            this.cbo_BgnMonth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
            // 
            // groupBoxDayTime
            // 
            this.groupBoxDayTime.Controls.Add(this.button_all);
            this.groupBoxDayTime.Controls.Add(this.L_DW6);
            this.groupBoxDayTime.Controls.Add(this.L_DW5);
            this.groupBoxDayTime.Controls.Add(this.L_DW4);
            this.groupBoxDayTime.Controls.Add(this.L_DW3);
            this.groupBoxDayTime.Controls.Add(this.L_DW2);
            this.groupBoxDayTime.Controls.Add(this.L_DW1);
            this.groupBoxDayTime.Controls.Add(this.L_Minute);
            this.groupBoxDayTime.Controls.Add(this.L_Hour);
            this.groupBoxDayTime.Controls.Add(this.L_DW0);
            this.groupBoxDayTime.Controls.Add(this.chk_sunday);
            this.groupBoxDayTime.Controls.Add(this.chk_saturday);
            this.groupBoxDayTime.Controls.Add(this.chk_friday);
            this.groupBoxDayTime.Controls.Add(this.chk_thursday);
            this.groupBoxDayTime.Controls.Add(this.chk_Wendsday);
            this.groupBoxDayTime.Controls.Add(this.chk_Tuesday);
            this.groupBoxDayTime.Controls.Add(this.chk_monday);
            this.groupBoxDayTime.Controls.Add(this.numM);
            this.groupBoxDayTime.Controls.Add(this.numH);
            this.groupBoxDayTime.Location = new System.Drawing.Point(13, 134);
            this.groupBoxDayTime.Name = "groupBoxDayTime";
            this.groupBoxDayTime.Size = new System.Drawing.Size(260, 100);
            this.groupBoxDayTime.TabIndex = 1;
            this.groupBoxDayTime.TabStop = false;
            this.groupBoxDayTime.Text = "Day time";
            // 
            // button_all
            // 
            this.button_all.Location = new System.Drawing.Point(174, 70);
            this.button_all.Name = "button_all";
            this.button_all.Size = new System.Drawing.Size(57, 22);
            this.button_all.TabIndex = 126;
            this.button_all.Text = "All";
            this.button_all.UseVisualStyleBackColor = true;
            this.button_all.Click += new System.EventHandler(this.button_all_Click);
            // 
            // L_DW6
            // 
            this.L_DW6.AutoSize = true;
            this.L_DW6.Location = new System.Drawing.Point(152, 59);
            this.L_DW6.Name = "L_DW6";
            this.L_DW6.Size = new System.Drawing.Size(16, 13);
            this.L_DW6.TabIndex = 125;
            this.L_DW6.Text = "M";
            // 
            // L_DW5
            // 
            this.L_DW5.AutoSize = true;
            this.L_DW5.Location = new System.Drawing.Point(130, 59);
            this.L_DW5.Name = "L_DW5";
            this.L_DW5.Size = new System.Drawing.Size(16, 13);
            this.L_DW5.TabIndex = 124;
            this.L_DW5.Text = "M";
            // 
            // L_DW4
            // 
            this.L_DW4.AutoSize = true;
            this.L_DW4.Location = new System.Drawing.Point(108, 59);
            this.L_DW4.Name = "L_DW4";
            this.L_DW4.Size = new System.Drawing.Size(16, 13);
            this.L_DW4.TabIndex = 123;
            this.L_DW4.Text = "M";
            // 
            // L_DW3
            // 
            this.L_DW3.AutoSize = true;
            this.L_DW3.Location = new System.Drawing.Point(86, 59);
            this.L_DW3.Name = "L_DW3";
            this.L_DW3.Size = new System.Drawing.Size(16, 13);
            this.L_DW3.TabIndex = 122;
            this.L_DW3.Text = "M";
            // 
            // L_DW2
            // 
            this.L_DW2.AutoSize = true;
            this.L_DW2.Location = new System.Drawing.Point(63, 59);
            this.L_DW2.Name = "L_DW2";
            this.L_DW2.Size = new System.Drawing.Size(16, 13);
            this.L_DW2.TabIndex = 121;
            this.L_DW2.Text = "M";
            // 
            // L_DW1
            // 
            this.L_DW1.AutoSize = true;
            this.L_DW1.Location = new System.Drawing.Point(41, 59);
            this.L_DW1.Name = "L_DW1";
            this.L_DW1.Size = new System.Drawing.Size(16, 13);
            this.L_DW1.TabIndex = 120;
            this.L_DW1.Text = "M";
            // 
            // L_Minute
            // 
            this.L_Minute.AutoSize = true;
            this.L_Minute.Location = new System.Drawing.Point(67, 20);
            this.L_Minute.Name = "L_Minute";
            this.L_Minute.Size = new System.Drawing.Size(39, 13);
            this.L_Minute.TabIndex = 119;
            this.L_Minute.Text = "Minute";
            // 
            // L_Hour
            // 
            this.L_Hour.AutoSize = true;
            this.L_Hour.Location = new System.Drawing.Point(17, 20);
            this.L_Hour.Name = "L_Hour";
            this.L_Hour.Size = new System.Drawing.Size(30, 13);
            this.L_Hour.TabIndex = 118;
            this.L_Hour.Text = "Hour";
            // 
            // L_DW0
            // 
            this.L_DW0.AutoSize = true;
            this.L_DW0.Location = new System.Drawing.Point(17, 59);
            this.L_DW0.Name = "L_DW0";
            this.L_DW0.Size = new System.Drawing.Size(16, 13);
            this.L_DW0.TabIndex = 117;
            this.L_DW0.Text = "M";
            // 
            // chk_sunday
            // 
            this.chk_sunday.AutoSize = true;
            this.chk_sunday.Location = new System.Drawing.Point(152, 75);
            this.chk_sunday.Name = "chk_sunday";
            this.chk_sunday.Size = new System.Drawing.Size(15, 14);
            this.chk_sunday.TabIndex = 116;
            this.chk_sunday.UseVisualStyleBackColor = true;
            this.chk_sunday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_sunday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_sunday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_sunday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_sunday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_saturday
            // 
            this.chk_saturday.AutoSize = true;
            this.chk_saturday.Location = new System.Drawing.Point(130, 75);
            this.chk_saturday.Name = "chk_saturday";
            this.chk_saturday.Size = new System.Drawing.Size(15, 14);
            this.chk_saturday.TabIndex = 115;
            this.chk_saturday.UseVisualStyleBackColor = true;
            this.chk_saturday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_saturday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_saturday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_saturday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_saturday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_friday
            // 
            this.chk_friday.AutoSize = true;
            this.chk_friday.Location = new System.Drawing.Point(108, 75);
            this.chk_friday.Name = "chk_friday";
            this.chk_friday.Size = new System.Drawing.Size(15, 14);
            this.chk_friday.TabIndex = 114;
            this.chk_friday.UseVisualStyleBackColor = true;
            this.chk_friday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_friday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_friday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_friday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_friday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_thursday
            // 
            this.chk_thursday.AutoSize = true;
            this.chk_thursday.Location = new System.Drawing.Point(86, 75);
            this.chk_thursday.Name = "chk_thursday";
            this.chk_thursday.Size = new System.Drawing.Size(15, 14);
            this.chk_thursday.TabIndex = 113;
            this.chk_thursday.UseVisualStyleBackColor = true;
            this.chk_thursday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_thursday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_thursday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_thursday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_thursday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_Wendsday
            // 
            this.chk_Wendsday.AutoSize = true;
            this.chk_Wendsday.Location = new System.Drawing.Point(64, 75);
            this.chk_Wendsday.Name = "chk_Wendsday";
            this.chk_Wendsday.Size = new System.Drawing.Size(15, 14);
            this.chk_Wendsday.TabIndex = 112;
            this.chk_Wendsday.UseVisualStyleBackColor = true;
            this.chk_Wendsday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_Wendsday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_Wendsday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_Wendsday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_Wendsday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_Tuesday
            // 
            this.chk_Tuesday.AutoSize = true;
            this.chk_Tuesday.Location = new System.Drawing.Point(42, 75);
            this.chk_Tuesday.Name = "chk_Tuesday";
            this.chk_Tuesday.Size = new System.Drawing.Size(15, 14);
            this.chk_Tuesday.TabIndex = 111;
            this.chk_Tuesday.UseVisualStyleBackColor = true;
            this.chk_Tuesday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_Tuesday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_Tuesday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_Tuesday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_Tuesday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // chk_monday
            // 
            this.chk_monday.AutoSize = true;
            this.chk_monday.BackColor = System.Drawing.Color.PapayaWhip;
            this.chk_monday.Location = new System.Drawing.Point(20, 75);
            this.chk_monday.Name = "chk_monday";
            this.chk_monday.Size = new System.Drawing.Size(15, 14);
            this.chk_monday.TabIndex = 110;
            this.chk_monday.UseVisualStyleBackColor = false;
            this.chk_monday.CheckedChanged += new System.EventHandler(this.chk_monday_CheckedChanged);
            this.chk_monday.Enter += new System.EventHandler(this.chk_monday_Enter);
            this.chk_monday.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_monday_KeyDown);
            this.chk_monday.Leave += new System.EventHandler(this.chk_monday_Leave);
            this.chk_monday.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.numH_PreviewKeyDown);
            // 
            // numM
            // 
            this.numM.Location = new System.Drawing.Point(70, 36);
            this.numM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numM.Name = "numM";
            this.numM.Size = new System.Drawing.Size(42, 20);
            this.numM.TabIndex = 109;
            this.numM.Click += new System.EventHandler(this.numM_Enter);
            this.numM.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.numM.Leave += new System.EventHandler(this.num_Leave);
            // 
            // numH
            // 
            this.numH.Location = new System.Drawing.Point(20, 36);
            this.numH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numH.Name = "numH";
            this.numH.Size = new System.Drawing.Size(42, 20);
            this.numH.TabIndex = 108;
            this.numH.Click += new System.EventHandler(this.numM_Enter);
            this.numH.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.numH.Leave += new System.EventHandler(this.num_Leave);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(12, 244);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(197, 244);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.AutoSize = true;
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(6, 99);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(199, 13);
            this.labelWarning.TabIndex = 117;
            this.labelWarning.Text = "The beginning date is after the end date.";
            this.labelWarning.Visible = false;
            // 
            // CarHeatingEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(287, 279);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxDayTime);
            this.Controls.Add(this.groupBoxCalendar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CarHeatingEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CarHeatingEntry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CarHeatingEntry_FormClosing);
            this.groupBoxCalendar.ResumeLayout(false);
            this.groupBoxCalendar.PerformLayout();
            this.groupBoxDayTime.ResumeLayout(false);
            this.groupBoxDayTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numH)).EndInit();
            this.ResumeLayout(false);

        }



        private void SetLabelForThisForm()
        {
            this.L_DW0.Text = LanguageHolder.GetText("monday", "M");
            this.L_DW1.Text = LanguageHolder.GetText("tuesday", "T");
            this.L_DW2.Text = LanguageHolder.GetText("wendsday", "W");
            this.L_DW3.Text = LanguageHolder.GetText("thursday", "T");
            this.L_DW4.Text = LanguageHolder.GetText("friday", "F");
            this.L_DW5.Text = LanguageHolder.GetText("saturday", "S");
            this.L_DW6.Text = LanguageHolder.GetText("sunday", "S");
            this.DayAll = LanguageHolder.GetText("s_All", "All");
            this.DayNone = LanguageHolder.GetText("s_None", "None");

            cbo_BgnMonth.Items.Clear();
            cbo_EndMonth.Items.Clear();
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months1", "January"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months2", "February"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months3", "March"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months4", "April"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months5", "May"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months6", "June"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months7", "July"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months8", "August"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months9", "September"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months10", "October"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months11", "November"));
            cbo_BgnMonth.Items.Add(LanguageHolder.GetText("Months12", "December"));

            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months1", "January"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months2", "February"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months3", "March"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months4", "April"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months5", "May"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months6", "June"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months7", "July"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months8", "August"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months9", "September"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months10", "October"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months11", "November"));
            cbo_EndMonth.Items.Add(LanguageHolder.GetText("Months12", "December"));

            this.groupBoxCalendar.Text = LanguageHolder.GetText("s_Calendar", "Calendar");
            this.L_Month.Text = LanguageHolder.GetText("s_Month", "Month");
            this.L_Date.Text = LanguageHolder.GetText("s_Date", "Date");
            this.L_From.Text = LanguageHolder.GetText("s_From", "From");
            this.L_To.Text = LanguageHolder.GetText("s_To", "To");
            this.groupBoxDayTime.Text = LanguageHolder.GetText("s_dayTime", "Days/Time");
            this.L_Hour.Text = LanguageHolder.GetText("s_Hour", "Hour");
            this.L_Minute.Text = LanguageHolder.GetText("s_Minute", "Minute");
            this.buttonCancel.Text = LanguageHolder.GetText("s_Cancel", "Cancel");
            this.labelWarning.Text = LanguageHolder.GetText("carheatingWarningEntry", "The beginning date is after the end date.");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ispressedOkbutton = true;
            int cnt = 0;
            if (this.chk_monday.Checked)
                cnt += 1;
            if (this.chk_Tuesday.Checked)
                cnt += 2;
            if (this.chk_Wendsday.Checked)
                cnt += 4;
            if (this.chk_thursday.Checked)
                cnt += 8;
            if (this.chk_friday.Checked)
                cnt += 16;
            if (this.chk_saturday.Checked)
                cnt += 32;
            if (this.chk_sunday.Checked)
                cnt += 64;


            this.CurrentSetup.DayOfWeek = cnt;
            CurrentSetup.Hour = (int)this.numH.Value;
            CurrentSetup.Minute = (int)this.numM.Value;

            CurrentSetup.BeginDate = (int)this.cbo_BgnDate.SelectedIndex + 1;
            CurrentSetup.beginMonth = (int)this.cbo_BgnMonth.SelectedIndex + 1;
            if (this.cbo_EndDate.SelectedIndex < 0 || this.cbo_EndMonth.SelectedIndex < 0)
            {
                CurrentSetup.EndDate = CurrentSetup.BeginDate;
                CurrentSetup.EndMonth = CurrentSetup.beginMonth;
            }
            else
            {
                CurrentSetup.EndDate = (int)this.cbo_EndDate.SelectedIndex + 1;
                CurrentSetup.EndMonth = (int)this.cbo_EndMonth.SelectedIndex + 1;
            }
            this.Close();
        }
        private void button_all_Click(object sender, EventArgs e)
        {
            if (this.button_all.Text == this.DayAll)
            {
                this.chk_monday.Checked = this.chk_Tuesday.Checked = this.chk_Wendsday.Checked = this.chk_thursday.Checked = this.chk_friday.Checked = this.chk_saturday.Checked = this.chk_sunday.Checked = true;
                this.button_all.Text = this.DayNone;
            }
            else
            {
                this.buttonOK.Enabled = this.chk_monday.Checked = this.chk_Tuesday.Checked = this.chk_Wendsday.Checked = this.chk_thursday.Checked = this.chk_friday.Checked = this.chk_saturday.Checked = this.chk_sunday.Checked = false;
                this.button_all.Text = this.DayAll;
            }
        }


        private void chk_monday_CheckedChanged(object sender, EventArgs e)
        {
            checkForEnableTheButtonOk();

            if (this.chk_monday.Checked && this.chk_Tuesday.Checked && this.chk_Wendsday.Checked && this.chk_thursday.Checked && this.chk_friday.Checked && this.chk_saturday.Checked && this.chk_sunday.Checked)
                this.button_all.Text = this.DayNone;
            else
                this.button_all.Text = this.DayAll;
        }

        private void checkForEnableTheButtonOk()
        {
            bool enabled = false;

            enabled = (this.chk_monday.Checked || this.chk_Tuesday.Checked || this.chk_Wendsday.Checked ||
                this.chk_thursday.Checked || this.chk_friday.Checked || this.chk_saturday.Checked || this.chk_sunday.Checked)
                && this.cbo_BgnMonth.SelectedIndex != -1 && this.cbo_EndMonth.SelectedIndex != -1
                && this.cbo_BgnDate.SelectedIndex != -1 && this.cbo_EndDate.SelectedIndex != -1;

            if (enabled)
            {
                if (this.cbo_BgnMonth.SelectedIndex > this.cbo_EndMonth.SelectedIndex)
                {
                    enabled = false;
                }
                if (this.cbo_BgnMonth.SelectedIndex == this.cbo_EndMonth.SelectedIndex && this.cbo_EndDate.SelectedIndex < this.cbo_BgnDate.SelectedIndex)
                {
                    enabled = false;
                }
            }
            this.buttonOK.Enabled = enabled;

            if (this.cbo_BgnMonth.SelectedIndex != -1 && this.cbo_EndMonth.SelectedIndex != -1 && this.cbo_EndDate.SelectedIndex != -1 && this.cbo_BgnDate.SelectedIndex != -1)
            {
                this.labelWarning.Visible = (this.cbo_BgnMonth.SelectedIndex > this.cbo_EndMonth.SelectedIndex || 
                    (this.cbo_BgnMonth.SelectedIndex == this.cbo_EndMonth.SelectedIndex && this.cbo_EndDate.SelectedIndex < this.cbo_BgnDate.SelectedIndex)) ;
                
            }


        }			

        private void numH_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.svar = null;
                this.Close();
            }
        }			

        private void chk_monday_KeyDown(object sender, KeyEventArgs e)
        {
            CheckBox currentSelection = (CheckBox)sender;
            if (e.KeyCode == Keys.Escape)
            {
                this.svar = null;
                this.Close();
            }
            if (e.KeyCode == Keys.Enter)
            {
                if (currentSelection.Name == "chk_monday")
                    this.chk_Tuesday.Select();
                if (currentSelection.Name == "chk_Tuesday")
                    this.chk_Wendsday.Select();
                if (currentSelection.Name == "chk_Wendsday")
                    this.chk_thursday.Select();
                if (currentSelection.Name == "chk_thursday")
                    this.chk_friday.Select();
                if (currentSelection.Name == "chk_friday")
                    this.chk_saturday.Select();
                if (currentSelection.Name == "chk_saturday")
                    this.chk_sunday.Select();
                if (currentSelection.Name == "chk_sunday")
                {
                    if (this.buttonOK.Enabled)
                        this.buttonOK.Select();
                    else
                        this.numH.Select();
                }
                if (currentSelection.Checked)
                    this.checkForEnableTheButtonOk();
            }
        }			

        private void chk_monday_Enter(object sender, EventArgs e)
        {
            CheckBox currentSelection = (CheckBox)sender;
            currentSelection.BackColor = Color.Black;
        }			

        private void chk_monday_Leave(object sender, EventArgs e)
        {
            CheckBox currentSelection = (CheckBox)sender;
            currentSelection.BackColor = Color.PapayaWhip;
            if (currentSelection.Checked)
                this.checkForEnableTheButtonOk();
        }			

        private void numM_Enter(object sender, EventArgs e)
        {
            this.numM.Select(0, 4);
        }			

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.svar = null;
            this.Close();
        }			

        private void cbo_BgnDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.cbo_EndMonth.Select();
            }
        }			

        private void cbo_BgnDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.checkForEnableTheButtonOk();
        }			

        int DaysInMonth(int Month)
        {
            int days = 0;
            switch (Month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    days = 31;
                    break;
                case 2:
                    days = 28;
                    DateTime tmpdate = DateTime.Now;
                    int year = tmpdate.Year;
                    int month = tmpdate.Month;
                    if (month <= 2)
                    {
                        if (DateTime.IsLeapYear(year))
                            days = 29;
                    }
                    else
                        if (DateTime.IsLeapYear(year + 1))
                        days = 29;
                    break;
                default:
                    days = 30;
                    break;
            }
            return days;
        }			

        private void cbo_BgnMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbo_BgnDate.Items.Clear();
            for (int date = 1; date <= DaysInMonth(cbo_BgnMonth.SelectedIndex + 1); date++)
            {
                cbo_BgnDate.Items.Add(date.ToString());
            }
            this.checkForEnableTheButtonOk();
        }			

        private void cbo_EndMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbo_EndDate.Items.Clear();
            for (int date = 1; date <= DaysInMonth(cbo_EndMonth.SelectedIndex + 1); date++)
            {
                cbo_EndDate.Items.Add(date.ToString());
            }
            this.checkForEnableTheButtonOk();
        }			

        private void CommonControls_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.svar = null;
                this.Close();
            }
        }			

        private void cbo_BgnMonth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.cbo_BgnDate.Select();
            }
        }			

        private void cbo_EndMonth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.cbo_EndDate.Select();
            }
        }			

        private void cbo_BgnMonth_Leave(object sender, EventArgs e)
        {
            if (this.cbo_EndMonth.SelectedIndex < 0)
                this.cbo_EndMonth.SelectedIndex = cbo_BgnMonth.SelectedIndex;
        }			

        private void num_Click_Enter_Hover(object sender, EventArgs e)
        {
            NumericUpDown curNum = (NumericUpDown)sender;
            curNum.BackColor = Color.PowderBlue;
            curNum.Select(0, 8);
        }			

        private void num_Leave(object sender, EventArgs e)
        {
            NumericUpDown curNum = (NumericUpDown)sender;
            curNum.BackColor = System.Drawing.SystemColors.Window;
        }			

        private void CarHeatingEntry_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!ispressedOkbutton)
            {
                svar = null;
            }
        }
		#endregion Private Methods
	}
}
