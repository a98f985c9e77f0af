/*
 * Edits one timer function's settings: its name, an on-delay and an off-delay entered as hours,
 * minutes and seconds and stored as total seconds, and three signal lists for start inputs, stop
 * inputs and controlled outputs. FxToShow loads a ModuleLocation, fetches its FunctionData from
 * the FunctionConfig singleton and fills the controls while UpdateInProgress keeps the change
 * handlers from writing back. Later user edits go straight into the shared Fx_Timer object and
 * raise change events on FunctionConfig. Each list box's Tag holds a State, and entering a list
 * sets Action, which picks the list that the shared Add/Edit/Remove context menu works on. Signal
 * list changes end in LockThisFx, and the control also renders HTML summaries and opens a LiveData
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Threading;
using ConfigLoader;
using ZendeZo.Communication;
using Common;
namespace ZendeZo.UserControls
{
    public class UC_Timer : UserControl
    {

        /// <summary>
        /// Help topic key passed to subscribers of helprequired when the "?" button is clicked.
        /// </summary>
        private const string cThisFormName = "Fx_Timer";

        private System.ComponentModel.IContainer components;
        private GroupBox G_TimerFunction;
        private GroupBox G_TimerConfig;
        private Button button_help;
        private Label L_InfoTimer;
        private Label L_FunctionName;
        private TextBox Txt_Name;
        private NumericUpDown num_SecsOff;
        private NumericUpDown num_MinOff;
        private NumericUpDown num_HourOff;
        private Label L_HourOff;
        private Label L_SecOff;
        private Label L_MinOff;
        private Label L_OffDelay;
        private NumericUpDown num_Sec;
        private NumericUpDown num_Min;
        private NumericUpDown num_Hour;
        private Label L_HourOn;
        private Label L_SecOn;
        private Label L_MinOn;
        private Label L_OnDelay;
        private ListBox list_StartInputs;
        private Label L_StartInputs;
        private ContextMenuStrip PopUp;
        private ToolStripMenuItem m_AddSignal;
        private ToolStripMenuItem m_Remove;
        private Label L_StopInputs;
        private ListBox list_StopInputs;
        private ToolStripMenuItem m_Edit;
        private ListBox list_TimerOutputs;
        private Label L_TimerOutputs;
        private Button UC_TimerButtonDetails;
        private ToolTip toolTip1;

        /// <summary>
        /// The Fx_Timer held in Fx.FunctionObject; it is null until FxToShow has run, and the
        /// parameterless UpdateFormData does nothing while it is null.
        /// </summary>
        private Fx_Timer FxToEdit;
        /// <summary>
        /// Chooses what Enter does in Txt_DelayName_KeyDown: true runs the edit dialog, false runs
        /// the add dialog.
        /// </summary>
        private bool editKeyToshow;
        /// <summary>
        /// True while code fills the controls, so the TextChanged and ValueChanged handlers skip
        /// writing back and raising FunctionConfig events.
        /// </summary>
        private bool UpdateInProgress;

        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        private LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        private SignalConfig mySignals =  SignalConfig.GetInstance();
        private FunctionConfig myFunctions =  FunctionConfig.GetInstance();
        private UserControl_utilities utils = new UserControl_utilities();

        /// <summary>
        /// Looked up on every access rather than cached in a field.
        /// </summary>
        private Common.CustomDispatcher CDispatcher { get { return Common.CustomDispatcher.GetInstance(); } }

        /// <summary>
        /// Replaced on each FxToShow; name edits write into this object directly.
        /// </summary>
        private FunctionData Fx= new FunctionData();
        /// <summary>
        /// Stays -1 until a ModuleLocation is loaded; LockThisFx reports the hold flag under this
        /// id.
        /// </summary>
        private int ThisFunctionId = -1;

        /// <summary>
        /// Target list for the context menu and Enter key; reset to Nothing when any list loses
        /// focus, which makes Add, Edit and Remove match no list.
        /// </summary>
        private State Action = State.Nothing;
       
        private string s_Polarity = "";       
        private string s_NoSignals = "";            
        private string s_Timer = "";

        private string s_Ok = "";
        private string s_Cancel = "";
        private string s_Remove = "";
        private string s_MainStatus = "";
        /// <summary>
        /// Caption array handed to the add and edit dialogs in utils; this class fills slots 0, 1,
        /// 2, 3, 6 and 7 before each call.
        /// </summary>
        private string[] Cap = new String[15];

        /// <summary>
        /// Values are stored in the list boxes' Tag and cast back in Commom_List_click_enter_hover.
        /// </summary>
        public enum State
        {
            StartInputs = 0,
            StopInputs = 1,
            TimerOutputs = 2,
            Nothing = 3,
        }

        #region GET - SET
        /// <summary>
        /// Public entry point that loads the function described by mplc into the control.
        /// </summary>
        public void FxToShow(ModuleLocation mplc)
        {
            UpdateFormData(mplc);
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Hour spinners allow 0 to 11 and minute and second spinners allow 0 to 59, so the largest
        /// delay is 11*3600 + 59*60 + 59 = 43199 seconds. Double-clicking any of the three lists
        /// runs Add. The name box, the start and stop lists and all six spinners share
        /// Txt_DelayName_KeyDown, while the outputs list uses list_OutPuts_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Timer));
            this.G_TimerFunction = new System.Windows.Forms.GroupBox();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.L_InfoTimer = new System.Windows.Forms.Label();
            this.G_TimerConfig = new System.Windows.Forms.GroupBox();
            this.list_TimerOutputs = new System.Windows.Forms.ListBox();
            this.PopUp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.L_TimerOutputs = new System.Windows.Forms.Label();
            this.list_StopInputs = new System.Windows.Forms.ListBox();
            this.L_StopInputs = new System.Windows.Forms.Label();
            this.list_StartInputs = new System.Windows.Forms.ListBox();
            this.L_StartInputs = new System.Windows.Forms.Label();
            this.num_SecsOff = new System.Windows.Forms.NumericUpDown();
            this.num_MinOff = new System.Windows.Forms.NumericUpDown();
            this.num_HourOff = new System.Windows.Forms.NumericUpDown();
            this.L_HourOff = new System.Windows.Forms.Label();
            this.L_SecOff = new System.Windows.Forms.Label();
            this.L_MinOff = new System.Windows.Forms.Label();
            this.L_OffDelay = new System.Windows.Forms.Label();
            this.num_Sec = new System.Windows.Forms.NumericUpDown();
            this.num_Min = new System.Windows.Forms.NumericUpDown();
            this.num_Hour = new System.Windows.Forms.NumericUpDown();
            this.L_HourOn = new System.Windows.Forms.Label();
            this.L_SecOn = new System.Windows.Forms.Label();
            this.L_MinOn = new System.Windows.Forms.Label();
            this.L_OnDelay = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.UC_TimerButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_TimerFunction.SuspendLayout();
            this.G_TimerConfig.SuspendLayout();
            this.PopUp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SecsOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HourOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Hour)).BeginInit();
            this.SuspendLayout();
            // 
            // G_TimerFunction
            // 
            this.G_TimerFunction.Controls.Add(this.L_FunctionName);
            this.G_TimerFunction.Controls.Add(this.Txt_Name);
            this.G_TimerFunction.Controls.Add(this.L_InfoTimer);
            this.G_TimerFunction.Location = new System.Drawing.Point(3, 3);
            this.G_TimerFunction.Name = "G_TimerFunction";
            this.G_TimerFunction.Size = new System.Drawing.Size(394, 112);
            this.G_TimerFunction.TabIndex = 0;
            this.G_TimerFunction.TabStop = false;
            this.G_TimerFunction.Text = "Group_Info";
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.Size = new System.Drawing.Size(103, 13);
            this.L_FunctionName.TabIndex = 7;
            this.L_FunctionName.Text = "Navn på Tidskontrol";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(209, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(178, 20);
            this.Txt_Name.TabIndex = 0;
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_Name_Enter);
            // 
            // L_InfoTimer
            // 
            this.L_InfoTimer.Location = new System.Drawing.Point(6, 16);
            this.L_InfoTimer.Name = "L_InfoTimer";
            this.L_InfoTimer.Size = new System.Drawing.Size(181, 82);
            this.L_InfoTimer.TabIndex = 5;
            this.L_InfoTimer.Text = "Delay Funktion";
            // 
            // G_TimerConfig
            // 
            this.G_TimerConfig.Controls.Add(this.list_TimerOutputs);
            this.G_TimerConfig.Controls.Add(this.L_TimerOutputs);
            this.G_TimerConfig.Controls.Add(this.list_StopInputs);
            this.G_TimerConfig.Controls.Add(this.L_StopInputs);
            this.G_TimerConfig.Controls.Add(this.list_StartInputs);
            this.G_TimerConfig.Controls.Add(this.L_StartInputs);
            this.G_TimerConfig.Controls.Add(this.num_SecsOff);
            this.G_TimerConfig.Controls.Add(this.num_MinOff);
            this.G_TimerConfig.Controls.Add(this.num_HourOff);
            this.G_TimerConfig.Controls.Add(this.L_HourOff);
            this.G_TimerConfig.Controls.Add(this.L_SecOff);
            this.G_TimerConfig.Controls.Add(this.L_MinOff);
            this.G_TimerConfig.Controls.Add(this.L_OffDelay);
            this.G_TimerConfig.Controls.Add(this.num_Sec);
            this.G_TimerConfig.Controls.Add(this.num_Min);
            this.G_TimerConfig.Controls.Add(this.num_Hour);
            this.G_TimerConfig.Controls.Add(this.L_HourOn);
            this.G_TimerConfig.Controls.Add(this.L_SecOn);
            this.G_TimerConfig.Controls.Add(this.L_MinOn);
            this.G_TimerConfig.Controls.Add(this.L_OnDelay);
            this.G_TimerConfig.Location = new System.Drawing.Point(3, 145);
            this.G_TimerConfig.Name = "G_TimerConfig";
            this.G_TimerConfig.Size = new System.Drawing.Size(394, 467);
            this.G_TimerConfig.TabIndex = 1;
            this.G_TimerConfig.TabStop = false;
            this.G_TimerConfig.Text = "group_DelayEntry";
            // 
            // list_TimerOutputs
            // 
            this.list_TimerOutputs.ContextMenuStrip = this.PopUp;
            this.list_TimerOutputs.FormattingEnabled = true;
            this.list_TimerOutputs.Location = new System.Drawing.Point(12, 347);
            this.list_TimerOutputs.Name = "list_TimerOutputs";
            this.list_TimerOutputs.Size = new System.Drawing.Size(360, 82);
            this.list_TimerOutputs.TabIndex = 8;
            this.list_TimerOutputs.Click += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_TimerOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_TimerOutputs.Enter += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_TimerOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_OutPuts_KeyDown);
            this.list_TimerOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_TimerOutputs_KeyUp);
            this.list_TimerOutputs.Leave += new System.EventHandler(this.Commom_List_Leave);
            this.list_TimerOutputs.MouseHover += new System.EventHandler(this.Commom_List_click_enter_hover);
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
            this.m_AddSignal.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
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
            // L_TimerOutputs
            // 
            this.L_TimerOutputs.AutoSize = true;
            this.L_TimerOutputs.Location = new System.Drawing.Point(12, 331);
            this.L_TimerOutputs.Name = "L_TimerOutputs";
            this.L_TimerOutputs.Size = new System.Drawing.Size(56, 13);
            this.L_TimerOutputs.TabIndex = 27;
            this.L_TimerOutputs.Text = "L_Outputs";
            // 
            // list_StopInputs
            // 
            this.list_StopInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_StopInputs.ContextMenuStrip = this.PopUp;
            this.list_StopInputs.FormattingEnabled = true;
            this.list_StopInputs.Location = new System.Drawing.Point(12, 227);
            this.list_StopInputs.Name = "list_StopInputs";
            this.list_StopInputs.Size = new System.Drawing.Size(360, 82);
            this.list_StopInputs.TabIndex = 7;
            this.list_StopInputs.Click += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_StopInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StopInputs.Enter += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_StopInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.list_StopInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StopInputs_KeyUp);
            this.list_StopInputs.Leave += new System.EventHandler(this.Commom_List_Leave);
            this.list_StopInputs.MouseHover += new System.EventHandler(this.Commom_List_click_enter_hover);
            // 
            // L_StopInputs
            // 
            this.L_StopInputs.AutoSize = true;
            this.L_StopInputs.Location = new System.Drawing.Point(12, 211);
            this.L_StopInputs.Name = "L_StopInputs";
            this.L_StopInputs.Size = new System.Drawing.Size(58, 13);
            this.L_StopInputs.TabIndex = 26;
            this.L_StopInputs.Text = "Stop Timer";
            // 
            // list_StartInputs
            // 
            this.list_StartInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_StartInputs.ContextMenuStrip = this.PopUp;
            this.list_StartInputs.FormattingEnabled = true;
            this.list_StartInputs.Location = new System.Drawing.Point(12, 110);
            this.list_StartInputs.Name = "list_StartInputs";
            this.list_StartInputs.Size = new System.Drawing.Size(360, 82);
            this.list_StartInputs.TabIndex = 6;
            this.list_StartInputs.Click += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_StartInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StartInputs.Enter += new System.EventHandler(this.Commom_List_click_enter_hover);
            this.list_StartInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.list_StartInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StartInputs_KeyUp);
            this.list_StartInputs.Leave += new System.EventHandler(this.Commom_List_Leave);
            this.list_StartInputs.MouseHover += new System.EventHandler(this.Commom_List_click_enter_hover);
            // 
            // L_StartInputs
            // 
            this.L_StartInputs.AutoSize = true;
            this.L_StartInputs.BackColor = System.Drawing.Color.Transparent;
            this.L_StartInputs.Location = new System.Drawing.Point(9, 94);
            this.L_StartInputs.Name = "L_StartInputs";
            this.L_StartInputs.Size = new System.Drawing.Size(60, 13);
            this.L_StartInputs.TabIndex = 25;
            this.L_StartInputs.Text = "Trig Delays";
            // 
            // num_SecsOff
            // 
            this.num_SecsOff.Location = new System.Drawing.Point(304, 59);
            this.num_SecsOff.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_SecsOff.Name = "num_SecsOff";
            this.num_SecsOff.Size = new System.Drawing.Size(40, 20);
            this.num_SecsOff.TabIndex = 5;
            this.num_SecsOff.ValueChanged += new System.EventHandler(this.num_OffDelay_ValueChanged);
            this.num_SecsOff.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_SecsOff.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_SecsOff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_SecsOff.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // num_MinOff
            // 
            this.num_MinOff.Location = new System.Drawing.Point(256, 59);
            this.num_MinOff.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_MinOff.Name = "num_MinOff";
            this.num_MinOff.Size = new System.Drawing.Size(40, 20);
            this.num_MinOff.TabIndex = 4;
            this.num_MinOff.ValueChanged += new System.EventHandler(this.num_OffDelay_ValueChanged);
            this.num_MinOff.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_MinOff.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_MinOff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_MinOff.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // num_HourOff
            // 
            this.num_HourOff.Location = new System.Drawing.Point(209, 59);
            this.num_HourOff.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.num_HourOff.Name = "num_HourOff";
            this.num_HourOff.Size = new System.Drawing.Size(40, 20);
            this.num_HourOff.TabIndex = 3;
            this.num_HourOff.ValueChanged += new System.EventHandler(this.num_OffDelay_ValueChanged);
            this.num_HourOff.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_HourOff.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_HourOff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_HourOff.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // L_HourOff
            // 
            this.L_HourOff.AutoSize = true;
            this.L_HourOff.Location = new System.Drawing.Point(209, 43);
            this.L_HourOff.Name = "L_HourOff";
            this.L_HourOff.Size = new System.Drawing.Size(35, 13);
            this.L_HourOff.TabIndex = 23;
            this.L_HourOff.Text = "label1";
            // 
            // L_SecOff
            // 
            this.L_SecOff.AutoSize = true;
            this.L_SecOff.Location = new System.Drawing.Point(301, 43);
            this.L_SecOff.Name = "L_SecOff";
            this.L_SecOff.Size = new System.Drawing.Size(35, 13);
            this.L_SecOff.TabIndex = 22;
            this.L_SecOff.Text = "label1";
            // 
            // L_MinOff
            // 
            this.L_MinOff.AutoSize = true;
            this.L_MinOff.Location = new System.Drawing.Point(254, 43);
            this.L_MinOff.Name = "L_MinOff";
            this.L_MinOff.Size = new System.Drawing.Size(35, 13);
            this.L_MinOff.TabIndex = 21;
            this.L_MinOff.Text = "label1";
            // 
            // L_OffDelay
            // 
            this.L_OffDelay.AutoSize = true;
            this.L_OffDelay.Location = new System.Drawing.Point(209, 27);
            this.L_OffDelay.Name = "L_OffDelay";
            this.L_OffDelay.Size = new System.Drawing.Size(60, 13);
            this.L_OffDelay.TabIndex = 17;
            this.L_OffDelay.Text = "L_OffDelay";
            // 
            // num_Sec
            // 
            this.num_Sec.Location = new System.Drawing.Point(107, 59);
            this.num_Sec.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_Sec.Name = "num_Sec";
            this.num_Sec.Size = new System.Drawing.Size(40, 20);
            this.num_Sec.TabIndex = 2;
            this.num_Sec.ValueChanged += new System.EventHandler(this.num_OnDelay_ValueChanged);
            this.num_Sec.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Sec.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Sec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_Sec.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // num_Min
            // 
            this.num_Min.Location = new System.Drawing.Point(59, 59);
            this.num_Min.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.num_Min.Name = "num_Min";
            this.num_Min.Size = new System.Drawing.Size(40, 20);
            this.num_Min.TabIndex = 1;
            this.num_Min.ValueChanged += new System.EventHandler(this.num_OnDelay_ValueChanged);
            this.num_Min.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Min.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Min.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_Min.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // num_Hour
            // 
            this.num_Hour.Location = new System.Drawing.Point(12, 59);
            this.num_Hour.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.num_Hour.Name = "num_Hour";
            this.num_Hour.Size = new System.Drawing.Size(40, 20);
            this.num_Hour.TabIndex = 0;
            this.num_Hour.ValueChanged += new System.EventHandler(this.num_OnDelay_ValueChanged);
            this.num_Hour.Click += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Hour.Enter += new System.EventHandler(this.Common_num_Click_Enter);
            this.num_Hour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_DelayName_KeyDown);
            this.num_Hour.Leave += new System.EventHandler(this.Com_num_Leave);
            // 
            // L_HourOn
            // 
            this.L_HourOn.AutoSize = true;
            this.L_HourOn.Location = new System.Drawing.Point(12, 43);
            this.L_HourOn.Name = "L_HourOn";
            this.L_HourOn.Size = new System.Drawing.Size(35, 13);
            this.L_HourOn.TabIndex = 16;
            this.L_HourOn.Text = "label1";
            // 
            // L_SecOn
            // 
            this.L_SecOn.AutoSize = true;
            this.L_SecOn.Location = new System.Drawing.Point(104, 43);
            this.L_SecOn.Name = "L_SecOn";
            this.L_SecOn.Size = new System.Drawing.Size(35, 13);
            this.L_SecOn.TabIndex = 15;
            this.L_SecOn.Text = "label1";
            // 
            // L_MinOn
            // 
            this.L_MinOn.AutoSize = true;
            this.L_MinOn.Location = new System.Drawing.Point(57, 43);
            this.L_MinOn.Name = "L_MinOn";
            this.L_MinOn.Size = new System.Drawing.Size(35, 13);
            this.L_MinOn.TabIndex = 14;
            this.L_MinOn.Text = "label1";
            // 
            // L_OnDelay
            // 
            this.L_OnDelay.AutoSize = true;
            this.L_OnDelay.Location = new System.Drawing.Point(12, 27);
            this.L_OnDelay.Name = "L_OnDelay";
            this.L_OnDelay.Size = new System.Drawing.Size(60, 13);
            this.L_OnDelay.TabIndex = 10;
            this.L_OnDelay.Text = "L_OnDelay";
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 32;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // UC_TimerButtonDetails
            // 
            this.UC_TimerButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_TimerButtonDetails.BackgroundImage")));
            this.UC_TimerButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_TimerButtonDetails.Enabled = false;
            this.UC_TimerButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_TimerButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_TimerButtonDetails.Name = "UC_TimerButtonDetails";
            this.UC_TimerButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_TimerButtonDetails.TabIndex = 45;
            this.UC_TimerButtonDetails.UseVisualStyleBackColor = true;
            this.UC_TimerButtonDetails.Click += new System.EventHandler(this.UC_TimerClickEventDetails);
            // 
            // UC_Timer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_TimerButtonDetails);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_TimerConfig);
            this.Controls.Add(this.G_TimerFunction);
            this.Name = "UC_Timer";
            this.Size = new System.Drawing.Size(400, 615);
            this.G_TimerFunction.ResumeLayout(false);
            this.G_TimerFunction.PerformLayout();
            this.G_TimerConfig.ResumeLayout(false);
            this.G_TimerConfig.PerformLayout();
            this.PopUp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_SecsOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HourOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Sec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_Hour)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region CTORs

        public UC_Timer()
        {
            // Tags are set after InitializeComponent because the list boxes do not exist before
            // it; the menu handlers later read them back as Action.
            InitializeComponent();
            list_StartInputs.Tag = State.StartInputs;
            list_StopInputs.Tag = State.StopInputs;
            list_TimerOutputs.Tag = State.TimerOutputs;
          
            // Captions are loaded before the event subscriptions, so s_Remove, s_Ok and the other
            // dialog strings are filled from the start.
            ReadCaptions();
            mySignals.SignalChanged += HandleChangedSignal;
            myInf.UserSetNewLanguage += HandleChangedLanguage;
            CDispatcher.CustomMessageBroadcasted += OnCustomMessageDispatched;
        }

        /// <summary>
        /// Enables the live-data button when another part of the program broadcasts
        /// ButtonLiveDataStateChanged; the message Tag must hold a bool.
        /// </summary>
        private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
        {
            if (e.Action == CustomDispatchedMessage.CustomMessageActions.ButtonLiveDataStateChanged)
            {
                UC_TimerButtonDetails.Enabled = (bool) e.Tag;
            }
        }

        #endregion

        #region Event Handling
        private void HandleChangedLanguage(object a, ProgramUserSettings.LanguageChanged Language)
        {
            ReadCaptions();
        }

        private void HandleChangedSignal(object o, SignalConfig.ChangeInfo Info)
        {
            // Only Signal_Changed refreshes the lists, so displayed signal names follow renames;
            // other reasons are ignored.
            switch (Info.IrqReason)
            {
                case SignalConfig.EventReason.Signal_Changed:
                    UpdateFormData();
                    break;
            }
        }

        #endregion

        #region UC_Methods
        private void UpdateFormData(ModuleLocation mplc)
        {
            // Set before anything touches the controls; the parameterless overload clears it again
            // when it finishes.
            UpdateInProgress = true;
            ThisFunctionId = mplc.FunctionId;
          
            string Name = mplc.FunctionName;

            // Title reads like "Timer function - Building Floor Room" once ReadCaptions has set
            // s_Timer.
            G_TimerFunction.Text = s_Timer+" - " + mplc.Building + " " + mplc.Floor + " " + mplc.Room;
          
            Fx = myFunctions.GetFunctionData(ThisFunctionId, mplc.Function);

            // A stored name that is empty or null is replaced by the name carried in the
            // ModuleLocation.
            if (Fx.FunctionName == "" || Fx.FunctionName == null)
                Fx.FunctionName = Name;

            // FunctionObject must be an Fx_Timer for this cast to succeed.
            FxToEdit = (Fx_Timer)Fx.FunctionObject;

            UpdateFormData();
            UpdateInProgress = false;
        }

        private void UpdateFormData()
        {
            // Refreshes every control from FxToEdit and Fx; on a signal change it runs for
            // whatever function was last loaded.
            if (FxToEdit != null)
            {
                UpdateInProgress = true;

                Txt_Name.Text = Fx.FunctionName;

                // The stored OnDelay and OffDelay are passed to utils.SetDelayValue with the hour,
                // minute and second spinners for each.
                utils.SetDelayValue(FxToEdit.OnDelay, ref num_Hour, ref num_Min, ref num_Sec);
                utils.SetDelayValue(FxToEdit.OffDelay, ref num_HourOff, ref num_MinOff, ref num_SecsOff);

                //Fill List boxes with signals if any.

                utils.Fill_Listbox_with_signals(ref list_StartInputs, FxToEdit.StartInputs);
                utils.Fill_Listbox_with_signals(ref list_StopInputs, FxToEdit.StopInputs);
                utils.Fill_Listbox_with_signals(ref list_TimerOutputs, FxToEdit.TimerOutputs);

                UpdateInProgress = false;
            }
        }

        /// <summary>
        /// Asks the timer object whether it holds configuration and records that flag for
        /// ThisFunctionId in FunctionConfig; runs after each add and edit, and after a remove that
        /// returns true.
        /// </summary>
        private void LockThisFx()
        {
            Boolean CanMoveToConfig;
            CanMoveToConfig = FxToEdit.HoldsConfig(FxToEdit);

            myFunctions.SetFxHoldData(ThisFunctionId, CanMoveToConfig);

        }
        #endregion        

        #region Help

        public delegate void HelpReguest(string HelpWhat);

        public event HelpReguest helprequired;

        /// <summary>
        /// Raises helprequired only when at least one handler is attached.
        /// </summary>
        private void button_help_Click(object sender, EventArgs e)
        {
            if (helprequired != null)
            {
                helprequired(cThisFormName);
            }
        }

        #endregion

        #region Eventing


        // Enter key: edit or add signal
        private void Txt_DelayName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter edits the selected signal when the last list interaction left an item
                // selected, and otherwise opens the add dialog for Action.
                if (editKeyToshow)
                    m_Edit_ClickMethod();
                else
                    m_Add_ClickMethod();
            }
        }
        // Output list Enter
        private void list_OutPuts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the outputs list moves focus back to the name box instead of opening a
                // dialog.
                Txt_Name.Select();
            }
        }

        // Name field Enter
        private void Txt_Name_Enter(object sender, EventArgs e)
        {
            // Also wired to MouseHover, so merely hovering over the name box highlights it and
            // takes focus.
            Txt_Name.BackColor = Color.PowderBlue;
            Txt_Name.Focus();
        }

        // Name field leave
        private void Txt_Name_Leave(object sender, EventArgs e)
        {
            Txt_Name.BackColor = SystemColors.Window;
        }
        // List box
        private void Commom_List_click_enter_hover(object sender, EventArgs e)
        {
            // Shared by click, enter and hover on all three lists, so hovering also changes focus
            // and Action.
            ListBox lb = (ListBox)sender;

            lb.BackColor = Color.PowderBlue;
            lb.Focus();

            Action = (State)lb.Tag;

            // Edit is shown and used by the Enter key only when the list has a selected item.
            editKeyToshow = (m_Edit.Visible = ((lb.SelectedIndex >= 0) && (Action != State.Nothing)));
        }

        private void Commom_List_Leave(object sender, EventArgs e)
        {
            ListBox lb = (ListBox)sender;

            lb.BackColor = SystemColors.Window;

            // Clearing the selection means the next visit to this list starts with Edit hidden
            // until an item is picked.
            Action = State.Nothing;
            lb.SelectedIndex = -1;
        }

        //Numeric
        private void Common_num_Click_Enter(object sender, EventArgs e)
        {
            NumericUpDown n = (NumericUpDown)sender;
            n.BackColor = Color.PowderBlue;
            // Selects the spinner text so typed digits replace the current value.
            n.Select(0, 8);
        }

        private void Com_num_Leave(object sender, EventArgs e)
        {
            NumericUpDown n = (NumericUpDown)sender;
            n.BackColor = SystemColors.Window;
        }
        #endregion

        #region Data exchange

        private void Txt_Name_TextChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Writes the name straight into the shared FunctionData and notifies listeners by
                // function id.
                Fx.FunctionName = Txt_Name.Text;
                myFunctions.RaiseEventFxNameChanged(Fx.FunctionId);
            }
        }

       
        private void Txt_Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops typed '<' and '>' characters from the name.
            if ((e.KeyChar == '<')||(e.KeyChar == '>'))
                e.Handled = true;
        }

        private void num_OnDelay_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Converts the three spinners to seconds; for example, 1 h 2 min 3 s gives 3600 +
                // 120 + 3 = 3723.
                FxToEdit.OnDelay = (int)(num_Hour.Value* 3600 + num_Min.Value * 60 + num_Sec.Value);
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }

        private void num_OffDelay_ValueChanged(object sender, EventArgs e)
        {
            if (!UpdateInProgress)
            {
                // Same conversion for the off-delay, for example 0 h 30 min 0 s gives 1800.
                FxToEdit.OffDelay = (int)(num_HourOff.Value * 3600 + num_MinOff.Value * 60 + num_SecsOff.Value);                
                myFunctions.RaiseEventFxDataChanged(Fx.FunctionId);
            }
        }
        #endregion

        #region Contextmenu

        private void m_Add_Click(object sender, EventArgs e)
        {
            m_Add_ClickMethod();

        }

        /// <summary>
        /// Runs the add dialog for the list selected by Action; when Action is Nothing it only
        /// fills the captions.
        /// </summary>
        private void m_Add_ClickMethod()
        {
            Cap[0] = m_AddSignal.Text;
            Cap[3] = s_Polarity;
            Cap[2] = s_NoSignals;
            Cap[6] = s_Ok;
            Cap[7] = s_Cancel;

            // Collects every signal already used by this timer. InsertRange at index 0 puts
            // outputs first, then start inputs, then stop inputs.
            List<Fx_Signal> Signaler = new List<Fx_Signal>();
            Signaler.InsertRange(0, FxToEdit.StopInputs);
            Signaler.InsertRange(0, FxToEdit.StartInputs);
            Signaler.InsertRange(0, FxToEdit.TimerOutputs);
            
            int AccFunctionId = Fx.FunctionId;
            Fx_Signal LocalFxId = new Fx_Signal();

            // Adds one entry with Signal_Origin 1 and this function's id to the combined list
            // passed to AddListItem.
            LocalFxId.Signal_Origin = 1;
            LocalFxId.Fx_ID = AccFunctionId;
            Signaler.Add(LocalFxId);

            List<ConfigLoader.Fx_Signal> input;
            switch (Action)
            {
                case State.StartInputs:
                    Cap[1] = L_StartInputs.Text;
                    input = FxToEdit.StartInputs;
                    // StartForm's two check lists are cleared and seeded with this list's current
                    // signals before the dialog opens.
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal F in input)
                    {
                        StartForm.SignalTocheck.Add(F);
                        StartForm.SignalTocheckCancelAdded.Add(F);
                    }
                  
                    // A true result means the list was changed, and the edited list is written
                    // back to the timer; LockThisFx runs either way.
                    if (utils.AddListItem(ref list_StartInputs, ref input, Signaler, Cap, FindDupSignal.StartInputs, AccFunctionId))
                    {
                        FxToEdit.StartInputs = input;

                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;

                case State.StopInputs:
                    Cap[1] = L_StopInputs.Text;
                    input = FxToEdit.StopInputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (Fx_Signal F in input)
                    {
                        StartForm.SignalTocheck.Add(F);
                        StartForm.SignalTocheckCancelAdded.Add(F);
                    }
                   
                    if (utils.AddListItem(ref list_StopInputs, ref input, Signaler, Cap, FindDupSignal.StartInputs, AccFunctionId))
                    {
                        FxToEdit.StopInputs = input;

                        LockThisFx();
                    }
                    else
                        LockThisFx();
                    break;

                case State.TimerOutputs:
                    Cap[1] = L_TimerOutputs.Text;
                    input = FxToEdit.TimerOutputs;
                    StartForm.SignalTocheck.Clear();
                    StartForm.SignalTocheckCancelAdded.Clear();
                    Cursor.Current = Cursors.WaitCursor;
                    
                    foreach (Fx_Signal F in input)
                    {
                        StartForm.SignalTocheck.Add(F);
                        StartForm.SignalTocheckCancelAdded.Add(F);
                    }
                  
                    if (utils.AddListItem(ref list_TimerOutputs, ref input, Signaler, Cap, FindDupSignal.TimerOutputs, AccFunctionId))
                    {
                        FxToEdit.TimerOutputs = input;

                        LockThisFx();
                    }
                    else
                        LockThisFx();

                    break;
            }            
        }

        private void m_Edit_Click(object sender, EventArgs e)
        {
            m_Edit_ClickMethod();
        }

        /// <summary>
        /// Runs the edit dialog for the list selected by Action and always writes the returned list
        /// back to the timer.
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
            int AccFunctionId = Fx.FunctionId;
            switch (Action)
            {
                case State.StartInputs:
                    Cap[1] = L_StartInputs.Text;
                    List<ConfigLoader.Fx_Signal> InpSt = FxToEdit.StartInputs;
                  
                    utils.EditSignal(ref list_StartInputs, ref InpSt, Cap, FindDupSignal.StartInputs, AccFunctionId);
                    FxToEdit.StartInputs = InpSt;
                    break;

                case State.StopInputs:
                    Cap[1] = L_StopInputs.Text;
                    List<ConfigLoader.Fx_Signal> InpSp = FxToEdit.StopInputs;
                   
                    utils.EditSignal(ref list_StopInputs, ref InpSp, Cap, FindDupSignal.StartInputs, AccFunctionId);
                    FxToEdit.StopInputs = InpSp;
                    break;

                case State.TimerOutputs:
                    Cap[1] = L_TimerOutputs.Text;
                    List<ConfigLoader.Fx_Signal> OutN = FxToEdit.TimerOutputs;

                    utils.EditSignal(ref list_TimerOutputs, ref OutN, Cap, FindDupSignal.TimerOutputs, AccFunctionId);
                    FxToEdit.TimerOutputs = OutN;
                    break;
            }            

            // Runs even when Action matched no list.
            LockThisFx();
        }

        /// <summary>
        /// The signal list is passed without ref, so whatever RemoveListItem removes comes out of
        /// the timer's own list; the hold flag is refreshed only when the call returns true.
        /// </summary>
        private void m_Remove_Click(object sender, EventArgs e)
        {
            int AccFunctionId = Fx.FunctionId;

            switch (Action)
            {
                case State.StartInputs:
                    if (utils.RemoveListItem(ref list_StartInputs, FxToEdit.StartInputs,s_Remove, AccFunctionId))
                        LockThisFx();
                    break;

                case State.StopInputs:
                    if (utils.RemoveListItem(ref list_StopInputs, FxToEdit.StopInputs, s_Remove, AccFunctionId))
                        LockThisFx();
                    break;

                case State.TimerOutputs:
                    if (utils.RemoveListItem(ref list_TimerOutputs, FxToEdit.TimerOutputs, s_Remove, AccFunctionId))
                        LockThisFx();
                    break;

                default:
                break;
            }
        }
        #endregion

        #region Html print
        
        /// <summary>
        /// Returns an empty string when the object is not an Fx_Timer. Otherwise it emits the
        /// on-delay under the group caption, then the off-delay, then start inputs, outputs and
        /// stop inputs.
        /// </summary>
        public string GetHtmlConfig( FunctionData ObjData)
        {
            string RetVal ="";
            bool AlternateTint = false;
            
            if (ObjData.FunctionObject is Fx_Timer)
            {

                Fx_Timer LocalFx = (Fx_Timer)ObjData.FunctionObject;

                RetVal += utils.GetHtmlDelayTime(LocalFx.OnDelay, G_TimerConfig.Text, L_OnDelay.Text);
                RetVal += utils.GetHtmlDelayTime(LocalFx.OffDelay,L_OffDelay.Text);
                // AlternateTint is shared across the three signal lists, so row shading carries on
                // from one list to the next.
                RetVal += utils.GetHtmlSignalList(LocalFx.StartInputs, L_StartInputs.Text, ref AlternateTint);
                RetVal += utils.GetHtmlSignalList(LocalFx.TimerOutputs, L_TimerOutputs.Text, ref AlternateTint);
                RetVal += utils.GetHtmlSignalList(LocalFx.StopInputs, L_StopInputs.Text, ref AlternateTint);
               
            }
            
            return RetVal;
        }

        /// <summary>
        /// Builds HTML rows of readable and writable sub-signals for function number fxNo. Their
        /// addresses take the form "fxNo,index,0"; for fxNo 12, the status, start, and both
        /// on-delay rows get "12,0,0", and the stop and both off-delay rows get "12,1,0".
        /// </summary>
        public string GetSubSignals_Html(FunctionData ObjData, int fxNo)
        {
            StringBuilder RetVal = new StringBuilder();

            string AccFxString = fxNo.ToString();

            // The second argument to GetText is the fallback text for the key.
            string Read = LanguageHolder.GetText("s_Read", "Read"); 
            string Write = LanguageHolder.GetText("s_Write", "Write"); 
            string Digital = LanguageHolder.GetText("s_Digital", "Digital"); 
            string Time = LanguageHolder.GetText("s_TimeVal", "Time value");

            Fx_Timer LocalFx = (Fx_Timer)ObjData.FunctionObject;

            // Labels come from the current control captions, so they follow the language chosen by
            // ReadCaptions.
            RetVal.Append(utils.GetHtmlData("", Read + " " + s_MainStatus, Digital, AccFxString + ",0,0"));
            RetVal.Append(utils.GetHtmlData("", Write + " " + L_StartInputs.Text, Digital, AccFxString + ",0,0"));
            RetVal.Append(utils.GetHtmlData("", Write + " " + L_StopInputs.Text, Digital, AccFxString + ",1,0"));

            RetVal.Append(utils.GetHtmlData("", Read + " " + L_OnDelay.Text, Time, AccFxString + ",0,0"));
            RetVal.Append(utils.GetHtmlData("", Read + " " + L_OffDelay.Text, Time, AccFxString + ",1,0"));
                       
            RetVal.Append(utils.GetHtmlData("", Write + " " + L_OnDelay.Text, Time, AccFxString + ",0,0"));
            RetVal.Append(utils.GetHtmlData("", Write + " " + L_OffDelay.Text, Time, AccFxString + ",1,0"));


            return RetVal.ToString();
        }
        #endregion

        #region Captions
        /// <summary>
        /// Runs from the constructor and on every language change. Besides the visible labels, it
        /// fills the s_ strings used for dialog captions and titles.
        /// </summary>
        private void ReadCaptions()
        {            
            L_FunctionName.Text = LanguageHolder.GetText("s_FunctionName","Function Name");

            m_AddSignal.Text = LanguageHolder.GetText("s_AddSignal","Add signal");
            m_Edit.Text = LanguageHolder.GetText("m_EditSignal","Edit signal");
            m_Remove.Text = s_Remove = LanguageHolder.GetText("m_RemoveSignal","Remove signal");

            s_Polarity = LanguageHolder.GetText("s_Polarity","Inverted signal");

            s_NoSignals = LanguageHolder.GetText("s_NoSignals","No new signals to add");
            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");

            L_HourOn.Text = L_HourOff.Text = LanguageHolder.GetText("s_Hours", "Hours");
            L_MinOn.Text = L_MinOff.Text = LanguageHolder.GetText("s_Minutes", "Minutes");
            L_SecOn.Text = L_SecOff.Text = LanguageHolder.GetText("s_Seconds", "Seconds");

            // Resets the group title to the bare caption, dropping the location suffix until the
            // next FxToShow.
            G_TimerFunction.Text = s_Timer = LanguageHolder.GetText("s_TimerFunction","Timer function");
            L_InfoTimer.Text = LanguageHolder.GetText("L_InfoTimer", "Timer function with selectable on- and/or off- delay.");

            L_StartInputs.Text = LanguageHolder.GetText("L_StartSignals", "Start timer by signals");
            L_StopInputs.Text = LanguageHolder.GetText("L_StopSignals", "Stop timer by signals");

            G_TimerConfig.Text = LanguageHolder.GetText("G_TimerConfig", "Timer configuration");
            L_OnDelay.Text = LanguageHolder.GetText("L_OnDelay", "On Delay time");
            L_OffDelay.Text = LanguageHolder.GetText("L_OffDelay", "Off Delay time");

            L_TimerOutputs.Text = LanguageHolder.GetText("L_Outputs", "Controlled outputs");
            s_MainStatus = LanguageHolder.GetText("s_MainStatus", "Status output");

            toolTip1.SetToolTip(button_help, LanguageHolder.GetText("s_Help", "Help"));             

            toolTip1.SetToolTip(UC_TimerButtonDetails, LanguageHolder.GetText("filterLiveData", "Show those functions in LiveData"));               
        }
        #endregion
        #region Live data

        /// <summary>
        /// Gathers the texts of all three lists plus the function name as filter terms, and opens a
        /// new LiveData window for them on each click.
        /// </summary>
        private void UC_TimerClickEventDetails(object sender, EventArgs e)
        {
           
            IList<string> Subaddress = Common.Utils.GetTextFromList(list_StartInputs, list_StopInputs, list_TimerOutputs); ;

            //Build list
            Subaddress.Add(Txt_Name.Text);
            if (Subaddress.Count > 0)
            {
                // Switches StartForm into its command live-data filter mode before the window is
                // created.
                StartForm.SetMyComandLiveDataFilter();
                LiveData_v2 ShowThis = new LiveData_v2(StartForm.LiveData_Captions, Subaddress);
                ShowThis.Show();
            }
        }
        #endregion

        #region KeyUP
        private void list_StartInputs_KeyUp(object sender, KeyEventArgs e)
        {
            // Tabbing into a non-empty list selects its first item and sets editKeyToshow, so a
            // following Enter edits instead of adding.
            if ((e.KeyCode == Keys.Tab) && (list_StartInputs.Items.Count > 0))
            {
                list_StartInputs.SetSelected(0, true);
                editKeyToshow = true;
            }
        }
        private void list_StopInputs_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Tab) && (list_StopInputs.Items.Count > 0))
            {
                list_StopInputs.SetSelected(0, true);
                editKeyToshow = true;
            }
        }

        private void list_TimerOutputs_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Tab) && (list_TimerOutputs.Items.Count > 0))
            {
                list_TimerOutputs.SetSelected(0, true);
                editKeyToshow = true;
            }
        }
        #endregion       
    }
}
