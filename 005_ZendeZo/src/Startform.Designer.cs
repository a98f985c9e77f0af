using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Media;
using ZendeZo.Properties;
using ZendeZo.UserControls;

namespace ZendeZo
{
    public partial class StartForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer_refresh = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.TS_ComImg = new System.Windows.Forms.ToolStripStatusLabel();
            this.TS_CommStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.main_StatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.main_Time_Date = new System.Windows.Forms.ToolStripStatusLabel();
            this.TS_CTRL_Time = new System.Windows.Forms.ToolStripStatusLabel();
            this.main_WorkInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.TS_IpPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.TS_ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel_Main = new System.Windows.Forms.Panel();
            this.uc_CarHeating = new ZendeZo.UserControls.UC_CarHeating();
            this.uc_MonostableFunction = new ZendeZo.UserControls.UC_Monostable();
            this.uc_ToggleFunction = new ZendeZo.UserControls.UC_Toggle();
            this.uc_LightFunction = new ZendeZo.UserControls.UC_Light();
            this.panel2 = new System.Windows.Forms.Panel();
            this.UC_Em24 = new ZendeZo.UserControls.UC_EnergyMeter();
            this.lb_Errors = new System.Windows.Forms.ListBox();
            this.uC_ConstLight = new ZendeZo.UserControls.UC_ConstLight();
            this.uc_Thermostat = new ZendeZo.UserControls.UC_Thermostat();
            this.uc_RollerBlind = new ZendeZo.UserControls.UC_RollerBlind();
            this.uc_RecordPlayBack = new ZendeZo.UserControls.Mf_RecordPlayBack();
            this.uc_Sequence = new ZendeZo.UserControls.UC_Sequence();
            this.uc_Dimmer = new ZendeZo.UserControls.UC_Dimmer();
            this.uc_MultiGate = new ZendeZo.UserControls.UC_MultiGate();
            this.uc_AnaLink = new ZendeZo.UserControls.UC_AnaLink();
            this.uc_TempReg = new ZendeZo.UserControls.UC_TempReg();
            this.uc_Alarm = new ZendeZo.UserControls.UC_Alarm();
            this.uc_Delay = new ZendeZo.UserControls.UC_Timer();
            this.uc_RealTime = new ZendeZo.UserControls.UC_Watch();
            this.uc_Calendar = new ZendeZo.UserControls.UC_Calendar();
            this.UC_signals = new UserControl_SignalList();
            this.uc_SMS = new ZendeZo.UserControls.UserControl_SMS();
            this.UC_Modules = new UserControl_ModulePlace();
            this.ucDataLog = new ZendeZo.UserControls.UC_DataLog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.CommWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mFilenewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileOpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileSaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileSaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileReadController = new System.Windows.Forms.ToolStripMenuItem();
            this.mFileWriteController = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mFile_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint_CodingList = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint_ModuleList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrint_Unused_IO = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint_UnusedSignals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrint_Functions = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint_SignalsWhereUsed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsView_FunctionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrint_RecPb = new System.Windows.Forms.ToolStripMenuItem();
            this.mPrint_DataLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrint_SMSconfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mFile_Recent = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent4 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent5 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent6 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent7 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent8 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent9 = new System.Windows.Forms.ToolStripMenuItem();
            this.mFile_Resent10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.M_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_ModuleSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_SignalNames = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_Funktioner = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mEdit_RecordPb = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_UserFunctions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_SMS_setup = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_WEB_signals = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_TOUCH_screen = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit_DataLogger = new System.Windows.Forms.ToolStripMenuItem();
            this.M_View = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_Coding = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_Modules = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_CountItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mView_UnUsed_IO = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_UnUsed_Signals = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mView_FunctionCoding = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_SignalsWhereUsed = new System.Windows.Forms.ToolStripMenuItem();
            this.mView_FunctionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_View_RecordRb = new System.Windows.Forms.ToolStripMenuItem();
            this.m_View_DataLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ComponentList = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.m_View_SMSsetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_LiveData = new System.Windows.Forms.ToolStripMenuItem();
            this.M_Project = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProjectSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.M_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.mTools_ProgramProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.mTools_Controller = new System.Windows.Forms.ToolStripMenuItem();
            this.mTools_RestartCom = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp_About = new System.Windows.Forms.ToolStripMenuItem();
            this.mHelp_Introduction = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.ShortcutsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.modulesShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.signalsShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.functionsShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.RecordPlaybackShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.SmsShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.TouchShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.DatalogShortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintShortcuts = new System.Windows.Forms.ToolStripMenuItem();
            this.ControllerNameText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ts_Upload = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Download = new System.Windows.Forms.ToolStripMenuItem();
            this.ts_Error = new System.Windows.Forms.ToolStripMenuItem();
            this.modemSignalStatusTooltip = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_DataLog = new System.Windows.Forms.Button();
            this.L_noD = new System.Windows.Forms.Label();
            this.Lbl_logo = new System.Windows.Forms.Label();
            this.Btn_TouchScreen = new System.Windows.Forms.Button();
            this.L_noC = new System.Windows.Forms.Label();
            this.Btn_Sms = new System.Windows.Forms.Button();
            this.btn_RecPb = new System.Windows.Forms.Button();
            this.L_noB = new System.Windows.Forms.Label();
            this.L_noA = new System.Windows.Forms.Label();
            this.btn_Edit_Functions = new System.Windows.Forms.Button();
            this.L_no3 = new System.Windows.Forms.Label();
            this.L_no2 = new System.Windows.Forms.Label();
            this.L_no1 = new System.Windows.Forms.Label();
            this.btn_EditModuleSetup = new System.Windows.Forms.Button();
            this.btn_Edit_SignalNames = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer_refresh
            // 
            this.timer_refresh.Enabled = true;
            this.timer_refresh.Interval = 500;
            this.timer_refresh.Tick += new System.EventHandler(this.timer_refresh_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TS_ComImg,
            this.TS_CommStatus,
            this.main_StatusInfo,
            this.main_Time_Date,
            this.TS_CTRL_Time,
            this.main_WorkInfo,
            this.TS_IpPort,
            this.TS_ProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 710);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1194, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // TS_ComImg
            // 
            this.TS_ComImg.AutoSize = false;
            this.TS_ComImg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.TS_ComImg.ImageTransparentColor = System.Drawing.Color.White;
            this.TS_ComImg.Name = "TS_ComImg";
            this.TS_ComImg.Size = new System.Drawing.Size(17, 17);
            // 
            // TS_CommStatus
            // 
            this.TS_CommStatus.AutoSize = false;
            this.TS_CommStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.TS_CommStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.TS_CommStatus.ImageTransparentColor = System.Drawing.Color.White;
            this.TS_CommStatus.Name = "TS_CommStatus";
            this.TS_CommStatus.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.TS_CommStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TS_CommStatus.Size = new System.Drawing.Size(140, 17);
            this.TS_CommStatus.Text = "TS_CommStatus";
            this.TS_CommStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.TS_CommStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // main_StatusInfo
            // 
            this.main_StatusInfo.AutoSize = false;
            this.main_StatusInfo.Name = "main_StatusInfo";
            this.main_StatusInfo.Size = new System.Drawing.Size(120, 17);
            this.main_StatusInfo.Text = "main_StatusInfo";
            // 
            // main_Time_Date
            // 
            this.main_Time_Date.AutoSize = false;
            this.main_Time_Date.Name = "main_Time_Date";
            this.main_Time_Date.Size = new System.Drawing.Size(100, 17);
            this.main_Time_Date.Text = "mainTimeDate";
            // 
            // TS_CTRL_Time
            // 
            this.TS_CTRL_Time.AutoSize = false;
            this.TS_CTRL_Time.Name = "TS_CTRL_Time";
            this.TS_CTRL_Time.Size = new System.Drawing.Size(220, 17);
            this.TS_CTRL_Time.Text = "TS_MgTime";
            // 
            // main_WorkInfo
            // 
            this.main_WorkInfo.AutoSize = false;
            this.main_WorkInfo.Name = "main_WorkInfo";
            this.main_WorkInfo.Size = new System.Drawing.Size(150, 17);
            this.main_WorkInfo.Text = "main_WorkInfo";
            this.main_WorkInfo.Visible = false;
            // 
            // TS_IpPort
            // 
            this.TS_IpPort.AutoSize = false;
            this.TS_IpPort.BackColor = System.Drawing.Color.OldLace;
            this.TS_IpPort.Name = "TS_IpPort";
            this.TS_IpPort.Size = new System.Drawing.Size(130, 17);
            this.TS_IpPort.Text = "IpPort";
            // 
            // TS_ProgressBar
            // 
            this.TS_ProgressBar.AccessibleRole = System.Windows.Forms.AccessibleRole.Text;
            this.TS_ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TS_ProgressBar.Name = "TS_ProgressBar";
            this.TS_ProgressBar.Size = new System.Drawing.Size(150, 16);
            this.TS_ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // panel_Main
            // 
            this.panel_Main.AutoScroll = true;
            this.panel_Main.BackColor = System.Drawing.Color.Tan;
            this.panel_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel_Main.Controls.Add(this.uc_CarHeating);
            this.panel_Main.Controls.Add(this.uc_MonostableFunction);
            this.panel_Main.Controls.Add(this.uc_ToggleFunction);
            this.panel_Main.Controls.Add(this.uc_LightFunction);
            this.panel_Main.Controls.Add(this.panel2);
            this.panel_Main.Controls.Add(this.UC_Em24);
            this.panel_Main.Controls.Add(this.lb_Errors);
            this.panel_Main.Controls.Add(this.uC_ConstLight);
            this.panel_Main.Controls.Add(this.uc_Thermostat);
            this.panel_Main.Controls.Add(this.uc_RollerBlind);
            this.panel_Main.Controls.Add(this.uc_RecordPlayBack);
            this.panel_Main.Controls.Add(this.uc_Sequence);
            this.panel_Main.Controls.Add(this.uc_Dimmer);
            this.panel_Main.Controls.Add(this.uc_MultiGate);
            this.panel_Main.Controls.Add(this.uc_AnaLink);
            this.panel_Main.Controls.Add(this.uc_TempReg);
            this.panel_Main.Controls.Add(this.uc_Alarm);
            this.panel_Main.Controls.Add(this.uc_Delay);
            this.panel_Main.Controls.Add(this.uc_RealTime);
            this.panel_Main.Controls.Add(this.uc_Calendar);
            this.panel_Main.Controls.Add(this.UC_signals);
            this.panel_Main.Controls.Add(this.uc_SMS);
            this.panel_Main.Controls.Add(this.UC_Modules);
            this.panel_Main.Controls.Add(this.ucDataLog);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(173, 32);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(3, 20, 3, 20);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(1021, 678);
            this.panel_Main.TabIndex = 2;
            // 
            // uc_CarHeating
            // 
            this.uc_CarHeating.BackColor = System.Drawing.Color.Wheat;
            this.uc_CarHeating.Location = new System.Drawing.Point(762, 384);
            this.uc_CarHeating.Name = "uc_CarHeating";
            this.uc_CarHeating.Size = new System.Drawing.Size(96, 84);
            this.uc_CarHeating.TabIndex = 35;
            // 
            // uc_MonostableFunction
            // 
            this.uc_MonostableFunction.BackColor = System.Drawing.Color.Wheat;
            this.uc_MonostableFunction.Location = new System.Drawing.Point(664, 384);
            this.uc_MonostableFunction.Name = "uc_MonostableFunction";
            this.uc_MonostableFunction.Size = new System.Drawing.Size(80, 84);
            this.uc_MonostableFunction.TabIndex = 34;
            // 
            // uc_ToggleFunction
            // 
            this.uc_ToggleFunction.BackColor = System.Drawing.Color.Wheat;
            this.uc_ToggleFunction.Location = new System.Drawing.Point(578, 380);
            this.uc_ToggleFunction.Name = "uc_ToggleFunction";
            this.uc_ToggleFunction.Size = new System.Drawing.Size(80, 88);
            this.uc_ToggleFunction.TabIndex = 33;
            // 
            // uc_LightFunction
            // 
            this.uc_LightFunction.BackColor = System.Drawing.Color.Wheat;
            this.uc_LightFunction.Location = new System.Drawing.Point(492, 32);
            this.uc_LightFunction.Name = "uc_LightFunction";
            this.uc_LightFunction.Size = new System.Drawing.Size(80, 80);
            this.uc_LightFunction.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(270, 220);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 8);
            this.panel2.TabIndex = 32;
            // 
            // UC_Em24
            // 
            this.UC_Em24.BackColor = System.Drawing.Color.Wheat;
            this.UC_Em24.Location = new System.Drawing.Point(750, 32);
            this.UC_Em24.Name = "UC_Em24";
            this.UC_Em24.Size = new System.Drawing.Size(80, 80);
            this.UC_Em24.TabIndex = 31;
            // 
            // lb_Errors
            // 
            this.lb_Errors.FormattingEnabled = true;
            this.lb_Errors.HorizontalScrollbar = true;
            this.lb_Errors.Location = new System.Drawing.Point(520, 516);
            this.lb_Errors.Name = "lb_Errors";
            this.lb_Errors.ScrollAlwaysVisible = true;
            this.lb_Errors.Size = new System.Drawing.Size(310, 56);
            this.lb_Errors.TabIndex = 29;
            // 
            // uC_ConstLight
            // 
            this.uC_ConstLight.BackColor = System.Drawing.Color.Wheat;
            this.uC_ConstLight.Location = new System.Drawing.Point(578, 294);
            this.uC_ConstLight.Name = "uC_ConstLight";
            this.uC_ConstLight.Size = new System.Drawing.Size(80, 69);
            this.uC_ConstLight.TabIndex = 16;
            // 
            // uc_Thermostat
            // 
            this.uc_Thermostat.BackColor = System.Drawing.Color.Wheat;
            this.uc_Thermostat.Location = new System.Drawing.Point(492, 289);
            this.uc_Thermostat.Name = "uc_Thermostat";
            this.uc_Thermostat.Size = new System.Drawing.Size(76, 74);
            this.uc_Thermostat.TabIndex = 15;
            // 
            // uc_RollerBlind
            // 
            this.uc_RollerBlind.BackColor = System.Drawing.Color.Wheat;
            this.uc_RollerBlind.Location = new System.Drawing.Point(750, 294);
            this.uc_RollerBlind.Name = "uc_RollerBlind";
            this.uc_RollerBlind.Size = new System.Drawing.Size(80, 80);
            this.uc_RollerBlind.TabIndex = 14;
            // 
            // uc_RecordPlayBack
            // 
            this.uc_RecordPlayBack.BackColor = System.Drawing.Color.Wheat;
            this.uc_RecordPlayBack.Location = new System.Drawing.Point(664, 203);
            this.uc_RecordPlayBack.Name = "uc_RecordPlayBack";
            this.uc_RecordPlayBack.Size = new System.Drawing.Size(80, 80);
            this.uc_RecordPlayBack.TabIndex = 13;
            // 
            // uc_Sequence
            // 
            this.uc_Sequence.BackColor = System.Drawing.Color.Wheat;
            this.uc_Sequence.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uc_Sequence.Location = new System.Drawing.Point(492, 203);
            this.uc_Sequence.Name = "uc_Sequence";
            this.uc_Sequence.Size = new System.Drawing.Size(80, 80);
            this.uc_Sequence.TabIndex = 11;
            // 
            // uc_Dimmer
            // 
            this.uc_Dimmer.BackColor = System.Drawing.Color.Wheat;
            this.uc_Dimmer.Location = new System.Drawing.Point(578, 118);
            this.uc_Dimmer.Name = "uc_Dimmer";
            this.uc_Dimmer.Size = new System.Drawing.Size(80, 80);
            this.uc_Dimmer.TabIndex = 8;
            // 
            // uc_MultiGate
            // 
            this.uc_MultiGate.BackColor = System.Drawing.Color.Wheat;
            this.uc_MultiGate.Location = new System.Drawing.Point(492, 118);
            this.uc_MultiGate.Name = "uc_MultiGate";
            this.uc_MultiGate.Size = new System.Drawing.Size(80, 80);
            this.uc_MultiGate.TabIndex = 7;
            // 
            // uc_AnaLink
            // 
            this.uc_AnaLink.BackColor = System.Drawing.Color.Wheat;
            this.uc_AnaLink.Location = new System.Drawing.Point(751, 118);
            this.uc_AnaLink.Name = "uc_AnaLink";
            this.uc_AnaLink.Size = new System.Drawing.Size(80, 80);
            this.uc_AnaLink.TabIndex = 10;
            // 
            // uc_TempReg
            // 
            this.uc_TempReg.BackColor = System.Drawing.Color.Wheat;
            this.uc_TempReg.Location = new System.Drawing.Point(750, 203);
            this.uc_TempReg.Name = "uc_TempReg";
            this.uc_TempReg.Size = new System.Drawing.Size(80, 71);
            this.uc_TempReg.TabIndex = 6;
            // 
            // uc_Alarm
            // 
            this.uc_Alarm.BackColor = System.Drawing.Color.Wheat;
            this.uc_Alarm.Location = new System.Drawing.Point(492, 384);
            this.uc_Alarm.Name = "uc_Alarm";
            this.uc_Alarm.Size = new System.Drawing.Size(80, 80);
            this.uc_Alarm.TabIndex = 2;
            // 
            // uc_Delay
            // 
            this.uc_Delay.BackColor = System.Drawing.Color.Wheat;
            this.uc_Delay.Location = new System.Drawing.Point(664, 118);
            this.uc_Delay.Name = "uc_Delay";
            this.uc_Delay.Size = new System.Drawing.Size(80, 80);
            this.uc_Delay.TabIndex = 9;
            // 
            // uc_RealTime
            // 
            this.uc_RealTime.BackColor = System.Drawing.Color.Wheat;
            this.uc_RealTime.Location = new System.Drawing.Point(664, 32);
            this.uc_RealTime.Name = "uc_RealTime";
            this.uc_RealTime.Size = new System.Drawing.Size(80, 80);
            this.uc_RealTime.TabIndex = 5;
            // 
            // uc_Calendar
            // 
            this.uc_Calendar.BackColor = System.Drawing.Color.Wheat;
            this.uc_Calendar.Location = new System.Drawing.Point(578, 32);
            this.uc_Calendar.Name = "uc_Calendar";
            this.uc_Calendar.Size = new System.Drawing.Size(80, 80);
            this.uc_Calendar.TabIndex = 4;
            // 
            // UC_signals
            // 
            this.UC_signals.BackColor = System.Drawing.Color.Wheat;
            this.UC_signals.Location = new System.Drawing.Point(6, 234);
            this.UC_signals.Name = "UC_signals";
            this.UC_signals.Size = new System.Drawing.Size(438, 358);
            this.UC_signals.TabIndex = 1;
            this.UC_signals.Tag = "Main";
            this.UC_signals.Visible = false;
            // 
            // uc_SMS
            // 
            this.uc_SMS.BackColor = System.Drawing.Color.Wheat;
            this.uc_SMS.Location = new System.Drawing.Point(578, 203);
            this.uc_SMS.Name = "uc_SMS";
            this.uc_SMS.Size = new System.Drawing.Size(80, 80);
            this.uc_SMS.TabIndex = 12;
            // 
            // UC_Modules
            // 
            this.UC_Modules.BackColor = System.Drawing.Color.Moccasin;
            this.UC_Modules.Location = new System.Drawing.Point(6, 27);
            this.UC_Modules.Name = "UC_Modules";
            this.UC_Modules.Size = new System.Drawing.Size(438, 192);
            this.UC_Modules.TabIndex = 0;
            this.UC_Modules.Tag = "Main";
            this.UC_Modules.Visible = false;
            // 
            // ucDataLog
            // 
            this.ucDataLog.BackColor = System.Drawing.Color.Wheat;
            this.ucDataLog.Location = new System.Drawing.Point(664, 294);
            this.ucDataLog.Name = "ucDataLog";
            this.ucDataLog.Size = new System.Drawing.Size(80, 75);
            this.ucDataLog.TabIndex = 30;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Comm");
            this.imageList1.Images.SetKeyName(1, "NoComm");
            this.imageList1.Images.SetKeyName(2, "Connect");
            this.imageList1.Images.SetKeyName(3, "USBComm");
            this.imageList1.Images.SetKeyName(4, "USBNoComm");
            this.imageList1.Images.SetKeyName(5, "USBConnect");
            this.imageList1.Images.SetKeyName(6, "CommStop");
            // 
            // CommWorker
            // 
            this.CommWorker.WorkerReportsProgress = true;
            this.CommWorker.WorkerSupportsCancellation = true;
            this.CommWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CommWorker_DoWork);
            this.CommWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.CommWorker_ProgressChanged);
            this.CommWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CommWorker_RunWorkerCompleted);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(209, 6);
            // 
            // mFile
            // 
            this.mFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFilenewProject,
            this.toolStripMenuItem1,
            this.mFileOpenProject,
            this.mFileSaveProject,
            this.mFileSaveProjectAs,
            this.toolStripMenuItem2,
            this.mFileReadController,
            this.mFileWriteController,
            this.toolStripMenuItem3,
            this.mFile_Print,
            this.toolStripMenuItem4,
            this.mFile_Recent,
            this.toolStripSeparator4,
            this.mFileExit});
            this.mFile.Name = "mFile";
            this.mFile.Size = new System.Drawing.Size(48, 28);
            this.mFile.Text = "mFile";
            // 
            // mFilenewProject
            // 
            this.mFilenewProject.Image = ((System.Drawing.Image)(resources.GetObject("mFilenewProject.Image")));
            this.mFilenewProject.Name = "mFilenewProject";
            this.mFilenewProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.mFilenewProject.Size = new System.Drawing.Size(234, 22);
            this.mFilenewProject.Tag = "New_Projet";
            this.mFilenewProject.Text = "mFile_NewProject";
            this.mFilenewProject.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(231, 6);
            // 
            // mFileOpenProject
            // 
            this.mFileOpenProject.Image = ((System.Drawing.Image)(resources.GetObject("mFileOpenProject.Image")));
            this.mFileOpenProject.Name = "mFileOpenProject";
            this.mFileOpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mFileOpenProject.Size = new System.Drawing.Size(234, 22);
            this.mFileOpenProject.Tag = "Open_Project";
            this.mFileOpenProject.Text = "mFile_OpenProject";
            this.mFileOpenProject.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mFileSaveProject
            // 
            this.mFileSaveProject.Enabled = false;
            this.mFileSaveProject.Image = ((System.Drawing.Image)(resources.GetObject("mFileSaveProject.Image")));
            this.mFileSaveProject.Name = "mFileSaveProject";
            this.mFileSaveProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mFileSaveProject.Size = new System.Drawing.Size(234, 22);
            this.mFileSaveProject.Tag = "Save_Project";
            this.mFileSaveProject.Text = "save";
            this.mFileSaveProject.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mFileSaveProjectAs
            // 
            this.mFileSaveProjectAs.Enabled = false;
            this.mFileSaveProjectAs.Image = ((System.Drawing.Image)(resources.GetObject("mFileSaveProjectAs.Image")));
            this.mFileSaveProjectAs.Name = "mFileSaveProjectAs";
            this.mFileSaveProjectAs.Size = new System.Drawing.Size(234, 22);
            this.mFileSaveProjectAs.Tag = "Save_As";
            this.mFileSaveProjectAs.Text = "mFile_SaveProjectAs";
            this.mFileSaveProjectAs.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(231, 6);
            // 
            // mFileReadController
            // 
            this.mFileReadController.Enabled = false;
            this.mFileReadController.Image = global::ZendeZo.Properties.Resources.PC_to_CTRL4;
            this.mFileReadController.ImageTransparentColor = System.Drawing.Color.White;
            this.mFileReadController.Name = "mFileReadController";
            this.mFileReadController.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.mFileReadController.Size = new System.Drawing.Size(234, 22);
            this.mFileReadController.Tag = "Upload";
            this.mFileReadController.Text = "mFile_ReadController";
            this.mFileReadController.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mFileWriteController
            // 
            this.mFileWriteController.Enabled = false;
            this.mFileWriteController.Image = global::ZendeZo.Properties.Resources.CTRL_to_PC3;
            this.mFileWriteController.ImageTransparentColor = System.Drawing.Color.White;
            this.mFileWriteController.Name = "mFileWriteController";
            this.mFileWriteController.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.mFileWriteController.Size = new System.Drawing.Size(234, 22);
            this.mFileWriteController.Tag = "DownLoad";
            this.mFileWriteController.Text = "mFile_WriteController";
            this.mFileWriteController.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(231, 6);
            // 
            // mFile_Print
            // 
            this.mFile_Print.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mPrint_CodingList,
            this.mPrint_ModuleList,
            this.toolStripSeparator13,
            this.mPrint_Unused_IO,
            this.mPrint_UnusedSignals,
            this.toolStripSeparator14,
            this.mPrint_Functions,
            this.mPrint_SignalsWhereUsed,
            this.tsView_FunctionInfo,
            this.toolStripSeparator5,
            this.mPrint_RecPb,
            this.mPrint_DataLog,
            this.toolStripSeparator7,
            this.mPrint_SMSconfig});
            this.mFile_Print.Image = ((System.Drawing.Image)(resources.GetObject("mFile_Print.Image")));
            this.mFile_Print.Name = "mFile_Print";
            this.mFile_Print.ShortcutKeyDisplayString = "CTRL+P";
            this.mFile_Print.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.mFile_Print.Size = new System.Drawing.Size(234, 22);
            this.mFile_Print.Text = "mFile_Print";
            // 
            // mPrint_CodingList
            // 
            this.mPrint_CodingList.Name = "mPrint_CodingList";
            this.mPrint_CodingList.Size = new System.Drawing.Size(212, 22);
            this.mPrint_CodingList.Tag = "View_Signals";
            this.mPrint_CodingList.Text = "mPrint_CodingList";
            this.mPrint_CodingList.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mPrint_ModuleList
            // 
            this.mPrint_ModuleList.Name = "mPrint_ModuleList";
            this.mPrint_ModuleList.Size = new System.Drawing.Size(212, 22);
            this.mPrint_ModuleList.Tag = "View_Modules";
            this.mPrint_ModuleList.Text = "mPrint_ModuleList";
            this.mPrint_ModuleList.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(209, 6);
            // 
            // mPrint_Unused_IO
            // 
            this.mPrint_Unused_IO.Name = "mPrint_Unused_IO";
            this.mPrint_Unused_IO.Size = new System.Drawing.Size(212, 22);
            this.mPrint_Unused_IO.Tag = "View_UnusedIOs";
            this.mPrint_Unused_IO.Text = "mPrint_Unused_IO";
            this.mPrint_Unused_IO.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mPrint_UnusedSignals
            // 
            this.mPrint_UnusedSignals.Name = "mPrint_UnusedSignals";
            this.mPrint_UnusedSignals.Size = new System.Drawing.Size(212, 22);
            this.mPrint_UnusedSignals.Tag = "View_UnusedSignals";
            this.mPrint_UnusedSignals.Text = "mPrint_UnusedSignals";
            this.mPrint_UnusedSignals.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(209, 6);
            // 
            // mPrint_Functions
            // 
            this.mPrint_Functions.Name = "mPrint_Functions";
            this.mPrint_Functions.Size = new System.Drawing.Size(212, 22);
            this.mPrint_Functions.Tag = "View_Functions";
            this.mPrint_Functions.Text = "mPrint_Functions";
            this.mPrint_Functions.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mPrint_SignalsWhereUsed
            // 
            this.mPrint_SignalsWhereUsed.Name = "mPrint_SignalsWhereUsed";
            this.mPrint_SignalsWhereUsed.Size = new System.Drawing.Size(212, 22);
            this.mPrint_SignalsWhereUsed.Tag = "SignalsWhereUsed";
            this.mPrint_SignalsWhereUsed.Text = "mPrint_SignalsWhereUsed";
            this.mPrint_SignalsWhereUsed.Click += new System.EventHandler(this.MenuEvent);
            // 
            // tsView_FunctionInfo
            // 
            this.tsView_FunctionInfo.Name = "tsView_FunctionInfo";
            this.tsView_FunctionInfo.Size = new System.Drawing.Size(212, 22);
            this.tsView_FunctionInfo.Tag = "FunctionSubSignals";
            this.tsView_FunctionInfo.Text = "tsView_FunctionInfo";
            this.tsView_FunctionInfo.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(209, 6);
            // 
            // mPrint_RecPb
            // 
            this.mPrint_RecPb.Name = "mPrint_RecPb";
            this.mPrint_RecPb.Size = new System.Drawing.Size(212, 22);
            this.mPrint_RecPb.Tag = "View_RecordPlayBack";
            this.mPrint_RecPb.Text = "mPrint_RecPb";
            this.mPrint_RecPb.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mPrint_DataLog
            // 
            this.mPrint_DataLog.Name = "mPrint_DataLog";
            this.mPrint_DataLog.Size = new System.Drawing.Size(212, 22);
            this.mPrint_DataLog.Tag = "ViewDataLog";
            this.mPrint_DataLog.Text = "mPrint_DataLog";
            this.mPrint_DataLog.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(209, 6);
            // 
            // mPrint_SMSconfig
            // 
            this.mPrint_SMSconfig.Name = "mPrint_SMSconfig";
            this.mPrint_SMSconfig.Size = new System.Drawing.Size(212, 22);
            this.mPrint_SMSconfig.Tag = "View_SmsSetup";
            this.mPrint_SMSconfig.Text = "mPrint_SMSconfig";
            this.mPrint_SMSconfig.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(231, 6);
            // 
            // mFile_Recent
            // 
            this.mFile_Recent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile_Resent1,
            this.mFile_Resent2,
            this.mFile_Resent3,
            this.mFile_Resent4,
            this.mFile_Resent5,
            this.mFile_Resent6,
            this.mFile_Resent7,
            this.mFile_Resent8,
            this.mFile_Resent9,
            this.mFile_Resent10});
            this.mFile_Recent.Name = "mFile_Recent";
            this.mFile_Recent.ShortcutKeyDisplayString = "";
            this.mFile_Recent.ShowShortcutKeys = false;
            this.mFile_Recent.Size = new System.Drawing.Size(234, 22);
            this.mFile_Recent.Text = "mFile_Recent";
            // 
            // mFile_Resent1
            // 
            this.mFile_Resent1.Name = "mFile_Resent1";
            this.mFile_Resent1.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent1.Tag = "1";
            this.mFile_Resent1.Text = "1";
            this.mFile_Resent1.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent2
            // 
            this.mFile_Resent2.Name = "mFile_Resent2";
            this.mFile_Resent2.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent2.Tag = "2";
            this.mFile_Resent2.Text = "2";
            this.mFile_Resent2.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent3
            // 
            this.mFile_Resent3.Name = "mFile_Resent3";
            this.mFile_Resent3.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent3.Tag = "3";
            this.mFile_Resent3.Text = "3";
            this.mFile_Resent3.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent4
            // 
            this.mFile_Resent4.Name = "mFile_Resent4";
            this.mFile_Resent4.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent4.Tag = "4";
            this.mFile_Resent4.Text = "4";
            this.mFile_Resent4.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent5
            // 
            this.mFile_Resent5.Name = "mFile_Resent5";
            this.mFile_Resent5.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent5.Tag = "5";
            this.mFile_Resent5.Text = "5";
            this.mFile_Resent5.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent6
            // 
            this.mFile_Resent6.Name = "mFile_Resent6";
            this.mFile_Resent6.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent6.Tag = "6";
            this.mFile_Resent6.Text = "6";
            this.mFile_Resent6.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent7
            // 
            this.mFile_Resent7.Name = "mFile_Resent7";
            this.mFile_Resent7.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent7.Tag = "7";
            this.mFile_Resent7.Text = "7";
            this.mFile_Resent7.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent8
            // 
            this.mFile_Resent8.Name = "mFile_Resent8";
            this.mFile_Resent8.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent8.Tag = "8";
            this.mFile_Resent8.Text = "8";
            this.mFile_Resent8.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent9
            // 
            this.mFile_Resent9.Name = "mFile_Resent9";
            this.mFile_Resent9.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent9.Tag = "9";
            this.mFile_Resent9.Text = "9";
            this.mFile_Resent9.Click += new System.EventHandler(this.ResentFiles);
            // 
            // mFile_Resent10
            // 
            this.mFile_Resent10.Name = "mFile_Resent10";
            this.mFile_Resent10.Size = new System.Drawing.Size(86, 22);
            this.mFile_Resent10.Tag = "10";
            this.mFile_Resent10.Text = "10";
            this.mFile_Resent10.Click += new System.EventHandler(this.ResentFiles);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(231, 6);
            // 
            // mFileExit
            // 
            this.mFileExit.Name = "mFileExit";
            this.mFileExit.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control)));
            this.mFileExit.Size = new System.Drawing.Size(234, 22);
            this.mFileExit.Tag = "Exit";
            this.mFileExit.Text = "mFile_Exit";
            this.mFileExit.Click += new System.EventHandler(this.MenuEvent);
            // 
            // M_Edit
            // 
            this.M_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mEdit_ModuleSetup,
            this.mEdit_SignalNames,
            this.mEdit_Funktioner,
            this.toolStripSeparator2,
            this.mEdit_RecordPb,
            this.mEdit_UserFunctions,
            this.toolStripSeparator3,
            this.m_SMS_setup,
            this.mEdit_WEB_signals,
            this.mEdit_TOUCH_screen,
            this.mEdit_DataLogger});
            this.M_Edit.Name = "M_Edit";
            this.M_Edit.Size = new System.Drawing.Size(55, 28);
            this.M_Edit.Text = "M_Edit";
            // 
            // mEdit_ModuleSetup
            // 
            this.mEdit_ModuleSetup.Image = ((System.Drawing.Image)(resources.GetObject("mEdit_ModuleSetup.Image")));
            this.mEdit_ModuleSetup.ImageTransparentColor = System.Drawing.Color.White;
            this.mEdit_ModuleSetup.Name = "mEdit_ModuleSetup";
            this.mEdit_ModuleSetup.Size = new System.Drawing.Size(212, 22);
            this.mEdit_ModuleSetup.Tag = "EditModules";
            this.mEdit_ModuleSetup.Text = "! Lokationer og Moduler";
            this.mEdit_ModuleSetup.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_SignalNames
            // 
            this.mEdit_SignalNames.Name = "mEdit_SignalNames";
            this.mEdit_SignalNames.Size = new System.Drawing.Size(212, 22);
            this.mEdit_SignalNames.Tag = "EditSignals";
            this.mEdit_SignalNames.Text = "! Signal navne";
            this.mEdit_SignalNames.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_Funktioner
            // 
            this.mEdit_Funktioner.Name = "mEdit_Funktioner";
            this.mEdit_Funktioner.Size = new System.Drawing.Size(212, 22);
            this.mEdit_Funktioner.Tag = "EditFunctions";
            this.mEdit_Funktioner.Text = "! Funktioner";
            this.mEdit_Funktioner.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(209, 6);
            // 
            // mEdit_RecordPb
            // 
            this.mEdit_RecordPb.Name = "mEdit_RecordPb";
            this.mEdit_RecordPb.Size = new System.Drawing.Size(212, 22);
            this.mEdit_RecordPb.Tag = "Simulated";
            this.mEdit_RecordPb.Text = "! Simuleret beboelse";
            this.mEdit_RecordPb.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_UserFunctions
            // 
            this.mEdit_UserFunctions.Name = "mEdit_UserFunctions";
            this.mEdit_UserFunctions.Size = new System.Drawing.Size(212, 22);
            this.mEdit_UserFunctions.Tag = "UserFunction";
            this.mEdit_UserFunctions.Text = "! Bruger funktioner";
            this.mEdit_UserFunctions.Visible = false;
            this.mEdit_UserFunctions.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(209, 6);
            this.toolStripSeparator3.Visible = false;
            // 
            // m_SMS_setup
            // 
            this.m_SMS_setup.Enabled = false;
            this.m_SMS_setup.Name = "m_SMS_setup";
            this.m_SMS_setup.Size = new System.Drawing.Size(212, 22);
            this.m_SMS_setup.Tag = "EditSms";
            this.m_SMS_setup.Text = "! SMS opsæting";
            this.m_SMS_setup.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_WEB_signals
            // 
            this.mEdit_WEB_signals.Name = "mEdit_WEB_signals";
            this.mEdit_WEB_signals.Size = new System.Drawing.Size(212, 22);
            this.mEdit_WEB_signals.Tag = "WebSignals";
            this.mEdit_WEB_signals.Text = "! Web opsæting";
            this.mEdit_WEB_signals.Visible = false;
            this.mEdit_WEB_signals.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_TOUCH_screen
            // 
            this.mEdit_TOUCH_screen.Enabled = false;
            this.mEdit_TOUCH_screen.Name = "mEdit_TOUCH_screen";
            this.mEdit_TOUCH_screen.Size = new System.Drawing.Size(212, 22);
            this.mEdit_TOUCH_screen.Tag = "TouchScreens";
            this.mEdit_TOUCH_screen.Text = "! Touch Screen opsætning";
            this.mEdit_TOUCH_screen.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mEdit_DataLogger
            // 
            this.mEdit_DataLogger.Enabled = false;
            this.mEdit_DataLogger.Name = "mEdit_DataLogger";
            this.mEdit_DataLogger.Size = new System.Drawing.Size(212, 22);
            this.mEdit_DataLogger.Tag = "datalogger";
            this.mEdit_DataLogger.Text = "! DataLog";
            this.mEdit_DataLogger.Click += new System.EventHandler(this.MenuEvent);
            // 
            // M_View
            // 
            this.M_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mView_Coding,
            this.mView_Modules,
            this.mView_CountItem,
            this.toolStripSeparator11,
            this.mView_UnUsed_IO,
            this.mView_UnUsed_Signals,
            this.toolStripSeparator10,
            this.mView_FunctionCoding,
            this.mView_SignalsWhereUsed,
            this.mView_FunctionInfo,
            this.toolStripSeparator6,
            this.m_View_RecordRb,
            this.m_View_DataLog,
            this.toolStripSeparator8,
            this.m_ComponentList,
            this.toolStripSeparator15,
            this.m_View_SMSsetup,
            this.toolStripSeparator9,
            this.m_LiveData});
            this.M_View.Name = "M_View";
            this.M_View.Size = new System.Drawing.Size(34, 28);
            this.M_View.Text = "Vis";
            // 
            // mView_Coding
            // 
            this.mView_Coding.Name = "mView_Coding";
            this.mView_Coding.Size = new System.Drawing.Size(212, 22);
            this.mView_Coding.Tag = "View_Signals";
            this.mView_Coding.Text = "! Signal oversigt";
            this.mView_Coding.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mView_Modules
            // 
            this.mView_Modules.Name = "mView_Modules";
            this.mView_Modules.Size = new System.Drawing.Size(212, 22);
            this.mView_Modules.Tag = "View_Modules";
            this.mView_Modules.Text = "! Modul oversigt";
            this.mView_Modules.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mView_CountItem
            // 
            this.mView_CountItem.Name = "mView_CountItem";
            this.mView_CountItem.Size = new System.Drawing.Size(212, 22);
            this.mView_CountItem.Tag = "View_CountModules";
            this.mView_CountItem.Text = "View Count Items";
            this.mView_CountItem.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(209, 6);
            // 
            // mView_UnUsed_IO
            // 
            this.mView_UnUsed_IO.Name = "mView_UnUsed_IO";
            this.mView_UnUsed_IO.Size = new System.Drawing.Size(212, 22);
            this.mView_UnUsed_IO.Tag = "View_UnusedIOs";
            this.mView_UnUsed_IO.Text = "! Unused IO\'s";
            this.mView_UnUsed_IO.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mView_UnUsed_Signals
            // 
            this.mView_UnUsed_Signals.Name = "mView_UnUsed_Signals";
            this.mView_UnUsed_Signals.Size = new System.Drawing.Size(212, 22);
            this.mView_UnUsed_Signals.Tag = "View_UnusedSignals";
            this.mView_UnUsed_Signals.Text = "mView_UnusedSignals";
            this.mView_UnUsed_Signals.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(209, 6);
            // 
            // mView_FunctionCoding
            // 
            this.mView_FunctionCoding.Name = "mView_FunctionCoding";
            this.mView_FunctionCoding.Size = new System.Drawing.Size(212, 22);
            this.mView_FunctionCoding.Tag = "View_Functions";
            this.mView_FunctionCoding.Text = "! Function Coding";
            this.mView_FunctionCoding.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mView_SignalsWhereUsed
            // 
            this.mView_SignalsWhereUsed.Name = "mView_SignalsWhereUsed";
            this.mView_SignalsWhereUsed.Size = new System.Drawing.Size(212, 22);
            this.mView_SignalsWhereUsed.Tag = "SignalsWhereUsed";
            this.mView_SignalsWhereUsed.Text = "mView_SignalsWhereUsed";
            this.mView_SignalsWhereUsed.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mView_FunctionInfo
            // 
            this.mView_FunctionInfo.Name = "mView_FunctionInfo";
            this.mView_FunctionInfo.Size = new System.Drawing.Size(212, 22);
            this.mView_FunctionInfo.Tag = "FunctionSubSignals";
            this.mView_FunctionInfo.Text = "! Function data";
            this.mView_FunctionInfo.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(209, 6);
            // 
            // m_View_RecordRb
            // 
            this.m_View_RecordRb.Name = "m_View_RecordRb";
            this.m_View_RecordRb.Size = new System.Drawing.Size(212, 22);
            this.m_View_RecordRb.Tag = "View_RecordPlayBack";
            this.m_View_RecordRb.Text = "! Rec-Pb";
            this.m_View_RecordRb.Click += new System.EventHandler(this.MenuEvent);
            // 
            // m_View_DataLog
            // 
            this.m_View_DataLog.Name = "m_View_DataLog";
            this.m_View_DataLog.Size = new System.Drawing.Size(212, 22);
            this.m_View_DataLog.Tag = "ViewDataLog";
            this.m_View_DataLog.Text = "m_Wiew_DataLog";
            this.m_View_DataLog.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(209, 6);
            // 
            // m_ComponentList
            // 
            this.m_ComponentList.Name = "m_ComponentList";
            this.m_ComponentList.Size = new System.Drawing.Size(212, 22);
            this.m_ComponentList.Tag = "View_Component_List";
            this.m_ComponentList.Text = "Component List";
            this.m_ComponentList.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(209, 6);
            // 
            // m_View_SMSsetup
            // 
            this.m_View_SMSsetup.Name = "m_View_SMSsetup";
            this.m_View_SMSsetup.Size = new System.Drawing.Size(212, 22);
            this.m_View_SMSsetup.Tag = "View_SmsSetup";
            this.m_View_SMSsetup.Text = "! Sms Setup";
            this.m_View_SMSsetup.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(209, 6);
            // 
            // m_LiveData
            // 
            this.m_LiveData.Enabled = false;
            this.m_LiveData.Name = "m_LiveData";
            this.m_LiveData.Size = new System.Drawing.Size(212, 22);
            this.m_LiveData.Tag = "View_LiveData";
            this.m_LiveData.Text = "Live Data";
            this.m_LiveData.Click += new System.EventHandler(this.MenuEvent);
            // 
            // M_Project
            // 
            this.M_Project.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProjectSetup,
            this.toolStripSeparator1});
            this.M_Project.Name = "M_Project";
            this.M_Project.Size = new System.Drawing.Size(72, 28);
            this.M_Project.Text = "M_Project";
            // 
            // m_ProjectSetup
            // 
            this.m_ProjectSetup.Enabled = false;
            this.m_ProjectSetup.Image = ((System.Drawing.Image)(resources.GetObject("m_ProjectSetup.Image")));
            this.m_ProjectSetup.ImageTransparentColor = System.Drawing.Color.White;
            this.m_ProjectSetup.Name = "m_ProjectSetup";
            this.m_ProjectSetup.Size = new System.Drawing.Size(137, 22);
            this.m_ProjectSetup.Tag = "Edit_ProjectSetting";
            this.m_ProjectSetup.Text = "! BasicSetup";
            this.m_ProjectSetup.Click += new System.EventHandler(this.MenuEvent);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(134, 6);
            this.toolStripSeparator1.Visible = false;
            // 
            // M_Tools
            // 
            this.M_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mTools_ProgramProperties,
            this.mTools_Controller,
            this.mTools_RestartCom});
            this.M_Tools.Name = "M_Tools";
            this.M_Tools.Size = new System.Drawing.Size(59, 28);
            this.M_Tools.Text = "mTools";
            // 
            // mTools_ProgramProperties
            // 
            this.mTools_ProgramProperties.Image = ((System.Drawing.Image)(resources.GetObject("mTools_ProgramProperties.Image")));
            this.mTools_ProgramProperties.ImageTransparentColor = System.Drawing.Color.White;
            this.mTools_ProgramProperties.Name = "mTools_ProgramProperties";
            this.mTools_ProgramProperties.Size = new System.Drawing.Size(208, 22);
            this.mTools_ProgramProperties.Tag = "Edit_ProgramSetting";
            this.mTools_ProgramProperties.Text = "! mTools_ProgramSetting";
            this.mTools_ProgramProperties.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mTools_Controller
            // 
            this.mTools_Controller.Image = ((System.Drawing.Image)(resources.GetObject("mTools_Controller.Image")));
            this.mTools_Controller.ImageTransparentColor = System.Drawing.Color.White;
            this.mTools_Controller.Name = "mTools_Controller";
            this.mTools_Controller.Size = new System.Drawing.Size(208, 22);
            this.mTools_Controller.Tag = "ControllerTools";
            this.mTools_Controller.Text = "! mTools_Controller";
            this.mTools_Controller.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mTools_RestartCom
            // 
            this.mTools_RestartCom.Name = "mTools_RestartCom";
            this.mTools_RestartCom.Size = new System.Drawing.Size(208, 22);
            this.mTools_RestartCom.Tag = "RestartComm";
            this.mTools_RestartCom.Text = "! mToolsRestartComm";
            this.mTools_RestartCom.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mHelp
            // 
            this.mHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHelp_About,
            this.mHelp_Introduction,
            this.m_HelpIndex});
            this.mHelp.Name = "mHelp";
            this.mHelp.Size = new System.Drawing.Size(55, 28);
            this.mHelp.Text = "mHelp";
            // 
            // mHelp_About
            // 
            this.mHelp_About.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mHelp_About.Image = ((System.Drawing.Image)(resources.GetObject("mHelp_About.Image")));
            this.mHelp_About.ImageTransparentColor = System.Drawing.Color.White;
            this.mHelp_About.Name = "mHelp_About";
            this.mHelp_About.Size = new System.Drawing.Size(154, 22);
            this.mHelp_About.Tag = "Help_About";
            this.mHelp_About.Text = "! mHelp_About";
            this.mHelp_About.Click += new System.EventHandler(this.MenuEvent);
            // 
            // mHelp_Introduction
            // 
            this.mHelp_Introduction.Image = ((System.Drawing.Image)(resources.GetObject("mHelp_Introduction.Image")));
            this.mHelp_Introduction.ImageTransparentColor = System.Drawing.Color.White;
            this.mHelp_Introduction.Name = "mHelp_Introduction";
            this.mHelp_Introduction.Size = new System.Drawing.Size(154, 22);
            this.mHelp_Introduction.Tag = "Help_Start";
            this.mHelp_Introduction.Text = "! mHelp_Quick";
            this.mHelp_Introduction.Click += new System.EventHandler(this.MenuEvent);
            // 
            // m_HelpIndex
            // 
            this.m_HelpIndex.Image = ((System.Drawing.Image)(resources.GetObject("m_HelpIndex.Image")));
            this.m_HelpIndex.Name = "m_HelpIndex";
            this.m_HelpIndex.Size = new System.Drawing.Size(154, 22);
            this.m_HelpIndex.Tag = "Help_Manual";
            this.m_HelpIndex.Text = "! mManual";
            this.m_HelpIndex.Click += new System.EventHandler(this.MenuEvent);
            // 
            // ShortcutsMenu
            // 
            this.ShortcutsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modulesShortcut,
            this.signalsShortcut,
            this.functionsShortcut,
            this.RecordPlaybackShortcut,
            this.SmsShortcut,
            this.TouchShortcut,
            this.DatalogShortcut,
            this.PrintShortcuts});
            this.ShortcutsMenu.Name = "ShortcutsMenu";
            this.ShortcutsMenu.Size = new System.Drawing.Size(69, 28);
            this.ShortcutsMenu.Text = "Shortcuts";
            this.ShortcutsMenu.Visible = false;
            // 
            // modulesShortcut
            // 
            this.modulesShortcut.Enabled = false;
            this.modulesShortcut.Name = "modulesShortcut";
            this.modulesShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Alt)));
            this.modulesShortcut.Size = new System.Drawing.Size(250, 22);
            this.modulesShortcut.Text = "1 - Modules";
            this.modulesShortcut.Click += new System.EventHandler(this.ModulesShortcut_Click);
            // 
            // signalsShortcut
            // 
            this.signalsShortcut.Enabled = false;
            this.signalsShortcut.Name = "signalsShortcut";
            this.signalsShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Alt)));
            this.signalsShortcut.Size = new System.Drawing.Size(250, 22);
            this.signalsShortcut.Text = "2 - Signals";
            this.signalsShortcut.Click += new System.EventHandler(this.SignalShortcut_Click);
            // 
            // functionsShortcut
            // 
            this.functionsShortcut.Enabled = false;
            this.functionsShortcut.Name = "functionsShortcut";
            this.functionsShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
                        | System.Windows.Forms.Keys.ShiftKey)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift)
                        | System.Windows.Forms.Keys.Alt)));
            this.functionsShortcut.Size = new System.Drawing.Size(250, 22);
            this.functionsShortcut.Text = "3 - Functions";
            this.functionsShortcut.Click += new System.EventHandler(this.FunctionShortscut_Click);
            // 
            // RecordPlaybackShortcut
            // 
            this.RecordPlaybackShortcut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.RecordPlaybackShortcut.Enabled = false;
            this.RecordPlaybackShortcut.Name = "RecordPlaybackShortcut";
            this.RecordPlaybackShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.A)
                        | System.Windows.Forms.Keys.Alt)));
            this.RecordPlaybackShortcut.Size = new System.Drawing.Size(250, 22);
            this.RecordPlaybackShortcut.Text = "A - Record Playback";
            this.RecordPlaybackShortcut.Click += new System.EventHandler(this.RecordPlaybackShortcut_Click);
            // 
            // SmsShortcut
            // 
            this.SmsShortcut.Enabled = false;
            this.SmsShortcut.Name = "SmsShortcut";
            this.SmsShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.B)
                        | System.Windows.Forms.Keys.Alt)));
            this.SmsShortcut.Size = new System.Drawing.Size(250, 22);
            this.SmsShortcut.Text = "B - SMS";
            this.SmsShortcut.Click += new System.EventHandler(this.SmsShortcut_Click);
            // 
            // TouchShortcut
            // 
            this.TouchShortcut.Enabled = false;
            this.TouchShortcut.Name = "TouchShortcut";
            this.TouchShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.C)
                        | System.Windows.Forms.Keys.Alt)));
            this.TouchShortcut.Size = new System.Drawing.Size(250, 22);
            this.TouchShortcut.Text = "C - Touch";
            this.TouchShortcut.Click += new System.EventHandler(this.TouchShortcut_Click);
            // 
            // DatalogShortcut
            // 
            this.DatalogShortcut.Enabled = false;
            this.DatalogShortcut.Name = "DatalogShortcut";
            this.DatalogShortcut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.D)
                        | System.Windows.Forms.Keys.Alt)));
            this.DatalogShortcut.Size = new System.Drawing.Size(250, 22);
            this.DatalogShortcut.Text = "D - Datalog";
            this.DatalogShortcut.Click += new System.EventHandler(this.DatalogShortcut_Click);
            // 
            // PrintShortcuts
            // 
            this.PrintShortcuts.Enabled = false;
            this.PrintShortcuts.Name = "PrintShortcuts";
            this.PrintShortcuts.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.PrintShortcuts.Size = new System.Drawing.Size(250, 22);
            this.PrintShortcuts.Text = "ShowPrintMenu";
            this.PrintShortcuts.Click += new System.EventHandler(this.PrintShortcuts_Click);
            // 
            // ControllerNameText
            // 
            this.ControllerNameText.AutoSize = false;
            this.ControllerNameText.BackColor = System.Drawing.Color.Chartreuse;
            this.ControllerNameText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ControllerNameText.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ControllerNameText.Name = "ControllerNameText";
            this.ControllerNameText.Size = new System.Drawing.Size(220, 17);
            this.ControllerNameText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mFile,
            this.M_Edit,
            this.M_View,
            this.M_Project,
            this.M_Tools,
            this.mHelp,
            this.ts_Upload,
            this.ts_Download,
            this.ts_Error,
            this.ShortcutsMenu,
            this.modemSignalStatusTooltip,
            this.ControllerNameText});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.ShowItemToolTips = true;
            this.menuStrip1.Size = new System.Drawing.Size(1194, 32);
            this.menuStrip1.TabIndex = 1;
            // 
            // ts_Upload
            // 
            this.ts_Upload.AutoSize = false;
            this.ts_Upload.AutoToolTip = true;
            this.ts_Upload.Enabled = false;
            this.ts_Upload.Image = global::ZendeZo.Properties.Resources.PC_to_CTRL3;
            this.ts_Upload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Upload.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Upload.Margin = new System.Windows.Forms.Padding(250, 0, 0, 0);
            this.ts_Upload.Name = "ts_Upload";
            this.ts_Upload.Size = new System.Drawing.Size(94, 28);
            this.ts_Upload.Tag = "Upload";
            this.ts_Upload.Click += new System.EventHandler(this.MenuEvent);
            // 
            // ts_Download
            // 
            this.ts_Download.AutoSize = false;
            this.ts_Download.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_Download.Enabled = false;
            this.ts_Download.Image = global::ZendeZo.Properties.Resources.CTRL_to_PC2;
            this.ts_Download.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Download.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Download.Margin = new System.Windows.Forms.Padding(25, 0, 0, 0);
            this.ts_Download.Name = "ts_Download";
            this.ts_Download.Size = new System.Drawing.Size(94, 28);
            this.ts_Download.Tag = "DownLoad";
            this.ts_Download.Text = "Down";
            this.ts_Download.Click += new System.EventHandler(this.MenuEvent);
            // 
            // ts_Error
            // 
            this.ts_Error.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ts_Error.ForeColor = System.Drawing.Color.White;
            this.ts_Error.Image = ((System.Drawing.Image)(resources.GetObject("ts_Error.Image")));
            this.ts_Error.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Error.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Error.Name = "ts_Error";
            this.ts_Error.Size = new System.Drawing.Size(19, 28);
            this.ts_Error.Tag = "ToolError";
            this.ts_Error.Visible = false;
            this.ts_Error.Click += new System.EventHandler(this.MenuEvent);
            // 
            // modemSignalStatusTooltip
            // 
            this.modemSignalStatusTooltip.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.modemSignalStatusTooltip.Image = global::ZendeZo.Properties.Resources.segnale_none1;
            this.modemSignalStatusTooltip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.modemSignalStatusTooltip.Name = "modemSignalStatusTooltip";
            this.modemSignalStatusTooltip.Size = new System.Drawing.Size(92, 28);
            this.modemSignalStatusTooltip.Text = "GSM";
            this.modemSignalStatusTooltip.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.modemSignalStatusTooltip.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.btn_DataLog);
            this.panel1.Controls.Add(this.L_noD);
            this.panel1.Controls.Add(this.Lbl_logo);
            this.panel1.Controls.Add(this.Btn_TouchScreen);
            this.panel1.Controls.Add(this.L_noC);
            this.panel1.Controls.Add(this.Btn_Sms);
            this.panel1.Controls.Add(this.btn_RecPb);
            this.panel1.Controls.Add(this.L_noB);
            this.panel1.Controls.Add(this.L_noA);
            this.panel1.Controls.Add(this.btn_Edit_Functions);
            this.panel1.Controls.Add(this.L_no3);
            this.panel1.Controls.Add(this.L_no2);
            this.panel1.Controls.Add(this.L_no1);
            this.panel1.Controls.Add(this.btn_EditModuleSetup);
            this.panel1.Controls.Add(this.btn_Edit_SignalNames);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(173, 678);
            this.panel1.TabIndex = 1;
            // 
            // btn_DataLog
            // 
            this.btn_DataLog.BackColor = System.Drawing.Color.Transparent;
            this.btn_DataLog.Enabled = false;
            this.btn_DataLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_DataLog.Location = new System.Drawing.Point(46, 483);
            this.btn_DataLog.Name = "btn_DataLog";
            this.btn_DataLog.Size = new System.Drawing.Size(80, 55);
            this.btn_DataLog.TabIndex = 30;
            this.btn_DataLog.Tag = "datalogger";
            this.btn_DataLog.Text = "Rediger Datalog";
            this.btn_DataLog.UseVisualStyleBackColor = false;
            this.btn_DataLog.Click += new System.EventHandler(this.MenuEvent);
            // 
            // L_noD
            // 
            this.L_noD.BackColor = System.Drawing.Color.Transparent;
            this.L_noD.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_noD.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_noD.Location = new System.Drawing.Point(5, 485);
            this.L_noD.Name = "L_noD";
            this.L_noD.Size = new System.Drawing.Size(36, 48);
            this.L_noD.TabIndex = 31;
            this.L_noD.Text = "D";
            this.L_noD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Lbl_logo
            // 
            this.Lbl_logo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Lbl_logo.Image = ((System.Drawing.Image)(resources.GetObject("Lbl_logo.Image")));
            this.Lbl_logo.Location = new System.Drawing.Point(0, 582);
            this.Lbl_logo.Name = "Lbl_logo";
            this.Lbl_logo.Size = new System.Drawing.Size(173, 64);
            this.Lbl_logo.TabIndex = 29;
            // 
            // Btn_TouchScreen
            // 
            this.Btn_TouchScreen.BackColor = System.Drawing.Color.Transparent;
            this.Btn_TouchScreen.Enabled = false;
            this.Btn_TouchScreen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Btn_TouchScreen.Location = new System.Drawing.Point(46, 413);
            this.Btn_TouchScreen.Name = "Btn_TouchScreen";
            this.Btn_TouchScreen.Size = new System.Drawing.Size(80, 55);
            this.Btn_TouchScreen.TabIndex = 5;
            this.Btn_TouchScreen.Tag = "TouchScreens";
            this.Btn_TouchScreen.Text = "Rediger Touch Screens";
            this.Btn_TouchScreen.UseVisualStyleBackColor = false;
            this.Btn_TouchScreen.Click += new System.EventHandler(this.MenuEvent);
            // 
            // L_noC
            // 
            this.L_noC.BackColor = System.Drawing.Color.Transparent;
            this.L_noC.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_noC.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_noC.Location = new System.Drawing.Point(5, 416);
            this.L_noC.Name = "L_noC";
            this.L_noC.Size = new System.Drawing.Size(36, 48);
            this.L_noC.TabIndex = 27;
            this.L_noC.Text = "C";
            this.L_noC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Btn_Sms
            // 
            this.Btn_Sms.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Sms.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Btn_Sms.Location = new System.Drawing.Point(46, 341);
            this.Btn_Sms.Name = "Btn_Sms";
            this.Btn_Sms.Size = new System.Drawing.Size(80, 55);
            this.Btn_Sms.TabIndex = 4;
            this.Btn_Sms.Tag = "EditSms";
            this.Btn_Sms.Text = "Rediger SMS opsætning";
            this.Btn_Sms.UseVisualStyleBackColor = false;
            this.Btn_Sms.Click += new System.EventHandler(this.MenuEvent);
            // 
            // btn_RecPb
            // 
            this.btn_RecPb.BackColor = System.Drawing.Color.Transparent;
            this.btn_RecPb.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_RecPb.Location = new System.Drawing.Point(46, 271);
            this.btn_RecPb.Name = "btn_RecPb";
            this.btn_RecPb.Size = new System.Drawing.Size(80, 55);
            this.btn_RecPb.TabIndex = 3;
            this.btn_RecPb.Tag = "Simulated";
            this.btn_RecPb.Text = "Rediger Simuleret Beboelse";
            this.btn_RecPb.UseVisualStyleBackColor = false;
            this.btn_RecPb.Click += new System.EventHandler(this.MenuEvent);
            // 
            // L_noB
            // 
            this.L_noB.BackColor = System.Drawing.Color.Transparent;
            this.L_noB.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_noB.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_noB.Location = new System.Drawing.Point(5, 344);
            this.L_noB.Name = "L_noB";
            this.L_noB.Size = new System.Drawing.Size(36, 48);
            this.L_noB.TabIndex = 24;
            this.L_noB.Text = "B";
            this.L_noB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_noA
            // 
            this.L_noA.BackColor = System.Drawing.Color.Transparent;
            this.L_noA.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_noA.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_noA.Location = new System.Drawing.Point(5, 272);
            this.L_noA.Name = "L_noA";
            this.L_noA.Size = new System.Drawing.Size(36, 48);
            this.L_noA.TabIndex = 23;
            this.L_noA.Text = "A";
            this.L_noA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_Edit_Functions
            // 
            this.btn_Edit_Functions.BackColor = System.Drawing.Color.Transparent;
            this.btn_Edit_Functions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Edit_Functions.Location = new System.Drawing.Point(46, 167);
            this.btn_Edit_Functions.Name = "btn_Edit_Functions";
            this.btn_Edit_Functions.Size = new System.Drawing.Size(80, 55);
            this.btn_Edit_Functions.TabIndex = 2;
            this.btn_Edit_Functions.Tag = "EditFunctions";
            this.btn_Edit_Functions.Text = "Rediger Funktioner";
            this.btn_Edit_Functions.UseVisualStyleBackColor = false;
            this.btn_Edit_Functions.Click += new System.EventHandler(this.MenuEvent);
            // 
            // L_no3
            // 
            this.L_no3.BackColor = System.Drawing.Color.Transparent;
            this.L_no3.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_no3.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_no3.Location = new System.Drawing.Point(5, 171);
            this.L_no3.Name = "L_no3";
            this.L_no3.Size = new System.Drawing.Size(36, 48);
            this.L_no3.TabIndex = 22;
            this.L_no3.Text = "3";
            this.L_no3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_no2
            // 
            this.L_no2.BackColor = System.Drawing.Color.Transparent;
            this.L_no2.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_no2.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_no2.Location = new System.Drawing.Point(5, 102);
            this.L_no2.Name = "L_no2";
            this.L_no2.Size = new System.Drawing.Size(36, 48);
            this.L_no2.TabIndex = 21;
            this.L_no2.Text = "2";
            this.L_no2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // L_no1
            // 
            this.L_no1.BackColor = System.Drawing.Color.Transparent;
            this.L_no1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_no1.ForeColor = System.Drawing.Color.AliceBlue;
            this.L_no1.Location = new System.Drawing.Point(5, 31);
            this.L_no1.Name = "L_no1";
            this.L_no1.Size = new System.Drawing.Size(36, 48);
            this.L_no1.TabIndex = 20;
            this.L_no1.Text = "1";
            this.L_no1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_EditModuleSetup
            // 
            this.btn_EditModuleSetup.BackColor = System.Drawing.Color.Transparent;
            this.btn_EditModuleSetup.Location = new System.Drawing.Point(46, 27);
            this.btn_EditModuleSetup.Name = "btn_EditModuleSetup";
            this.btn_EditModuleSetup.Size = new System.Drawing.Size(80, 55);
            this.btn_EditModuleSetup.TabIndex = 0;
            this.btn_EditModuleSetup.Tag = "EditModules";
            this.btn_EditModuleSetup.Text = "Rediger Modul opsætning";
            this.btn_EditModuleSetup.UseVisualStyleBackColor = false;
            this.btn_EditModuleSetup.Click += new System.EventHandler(this.MenuEvent);
            // 
            // btn_Edit_SignalNames
            // 
            this.btn_Edit_SignalNames.BackColor = System.Drawing.Color.Transparent;
            this.btn_Edit_SignalNames.Location = new System.Drawing.Point(46, 97);
            this.btn_Edit_SignalNames.Name = "btn_Edit_SignalNames";
            this.btn_Edit_SignalNames.Size = new System.Drawing.Size(80, 55);
            this.btn_Edit_SignalNames.TabIndex = 1;
            this.btn_Edit_SignalNames.Tag = "EditSignals";
            this.btn_Edit_SignalNames.Text = "Rediger Signalnavne";
            this.btn_Edit_SignalNames.UseVisualStyleBackColor = false;
            this.btn_Edit_SignalNames.Click += new System.EventHandler(this.MenuEvent);
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(1194, 732);
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "StartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ZendeZo Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.StartForm_Load);
            this.Shown += new System.EventHandler(this.StartForm_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form1_HelpRequested);
            this.Resize += new System.EventHandler(this.StartForm_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel_Main.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
