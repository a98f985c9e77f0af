namespace ZendeZo.UserControls
{
   partial class UC_CarHeating
   {
       private System.ComponentModel.IContainer components = null;

       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       #region Component Designer generated code

       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_CarHeating));
           this.group_FxMain = new System.Windows.Forms.GroupBox();
           this.l_SensorInfo = new System.Windows.Forms.Label();
           this.Txt_Name = new System.Windows.Forms.TextBox();
           this.L_InfoTempReg = new System.Windows.Forms.Label();
           this.L_FunctionName = new System.Windows.Forms.Label();
           this.button_help = new System.Windows.Forms.Button();
           this.menuStrip_Tc = new System.Windows.Forms.ContextMenuStrip(this.components);
           this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
           this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
           this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
           this.L_OutDoorSensor = new System.Windows.Forms.Label();
           this.list_OutDoorTemp = new System.Windows.Forms.ListBox();
           this.tabControl1 = new System.Windows.Forms.TabControl();
           this.tabPage1 = new System.Windows.Forms.TabPage();
           this.labelMin2 = new System.Windows.Forms.Label();
           this.labelMin1 = new System.Windows.Forms.Label();
           this.numericUpDownStopTimeout = new System.Windows.Forms.NumericUpDown();
           this.lblManualStopTimeout = new System.Windows.Forms.Label();
           this.numericUpDownAttTimeout = new System.Windows.Forms.NumericUpDown();
           this.lblAttivationTime = new System.Windows.Forms.Label();
           this.lbl_ManualStop = new System.Windows.Forms.Label();
           this.list_ManualStop = new System.Windows.Forms.ListBox();
           this.GB_AnticipationTime = new System.Windows.Forms.GroupBox();
           this.lbl_Minutes2 = new System.Windows.Forms.Label();
           this.lbl_Minutes = new System.Windows.Forms.Label();
           this.lbl_Anticipation2 = new System.Windows.Forms.Label();
           this.lbl_Anticipation1 = new System.Windows.Forms.Label();
           this.numericUpDownMinutes2 = new System.Windows.Forms.NumericUpDown();
           this.numericUpDownMinutes1 = new System.Windows.Forms.NumericUpDown();
           this.L_WarningFieldsBlank = new System.Windows.Forms.Label();
           this.L_manualInput = new System.Windows.Forms.Label();
           this.llist_ManualInput = new System.Windows.Forms.ListBox();
           this.groupBoxSP1T1 = new System.Windows.Forms.GroupBox();
           this.lbl_SetPoint2 = new System.Windows.Forms.Label();
           this.numericUpDownsetpoint2 = new System.Windows.Forms.NumericUpDown();
           this.lbl_Setpoint1 = new System.Windows.Forms.Label();
           this.numericUpDownSetpoint1 = new System.Windows.Forms.NumericUpDown();
           this.list_RTC = new System.Windows.Forms.ListBox();
           this.L_RTC = new System.Windows.Forms.Label();
           this.list_OutSignals = new System.Windows.Forms.ListBox();
           this.L_OutputSignals = new System.Windows.Forms.Label();
           this.UC_TempRegButtonDetails = new System.Windows.Forms.Button();
           this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
           this.group_FxMain.SuspendLayout();
           this.menuStrip_Tc.SuspendLayout();
           this.tabControl1.SuspendLayout();
           this.tabPage1.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopTimeout)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAttTimeout)).BeginInit();
           this.GB_AnticipationTime.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes2)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes1)).BeginInit();
           this.groupBoxSP1T1.SuspendLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownsetpoint2)).BeginInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSetpoint1)).BeginInit();
           this.SuspendLayout();
           // 
           // group_FxMain
           // 
           this.group_FxMain.Controls.Add(this.l_SensorInfo);
           this.group_FxMain.Controls.Add(this.Txt_Name);
           this.group_FxMain.Controls.Add(this.L_InfoTempReg);
           this.group_FxMain.Controls.Add(this.L_FunctionName);
           this.group_FxMain.Location = new System.Drawing.Point(3, 3);
           this.group_FxMain.Name = "group_FxMain";
           this.group_FxMain.Size = new System.Drawing.Size(394, 112);
           this.group_FxMain.TabIndex = 0;
           this.group_FxMain.TabStop = false;
           this.group_FxMain.Text = "UC_CarHeating";
           // 
           // l_SensorInfo
           // 
           this.l_SensorInfo.AutoSize = true;
           this.l_SensorInfo.Location = new System.Drawing.Point(209, 85);
           this.l_SensorInfo.Name = "l_SensorInfo";
           this.l_SensorInfo.Size = new System.Drawing.Size(16, 13);
           this.l_SensorInfo.TabIndex = 8;
           this.l_SensorInfo.Text = "---";
           // 
           // Txt_Name
           // 
           this.Txt_Name.Location = new System.Drawing.Point(209, 32);
           this.Txt_Name.Name = "Txt_Name";
           this.Txt_Name.Size = new System.Drawing.Size(178, 20);
           this.Txt_Name.TabIndex = 0;
           this.Txt_Name.Click += new System.EventHandler(this.comon_TxtName_Click_Enter_Hover);
           this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
           this.Txt_Name.Enter += new System.EventHandler(this.comon_TxtName_Click_Enter_Hover);
           this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
           this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
           this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
           this.Txt_Name.MouseHover += new System.EventHandler(this.comon_TxtName_Click_Enter_Hover);
           // 
           // L_InfoTempReg
           // 
           this.L_InfoTempReg.Location = new System.Drawing.Point(6, 16);
           this.L_InfoTempReg.Name = "L_InfoTempReg";
           this.L_InfoTempReg.Size = new System.Drawing.Size(181, 82);
           this.L_InfoTempReg.TabIndex = 7;
           this.L_InfoTempReg.Text = "L_Info";
           // 
           // L_FunctionName
           // 
           this.L_FunctionName.AutoSize = true;
           this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
           this.L_FunctionName.Name = "L_FunctionName";
           this.L_FunctionName.Size = new System.Drawing.Size(47, 13);
           this.L_FunctionName.TabIndex = 6;
           this.L_FunctionName.Text = "L_Name";
           // 
           // button_help
           // 
           this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.button_help.Location = new System.Drawing.Point(372, 120);
           this.button_help.Name = "button_help";
           this.button_help.Size = new System.Drawing.Size(24, 24);
           this.button_help.TabIndex = 33;
           this.button_help.Text = "?";
           this.button_help.UseVisualStyleBackColor = true;
           this.button_help.Click += new System.EventHandler(this.button_help_Click);
           // 
           // menuStrip_Tc
           // 
           this.menuStrip_Tc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
           this.m_AddSignal,
           this.m_Edit,
           this.m_Remove});
           this.menuStrip_Tc.Name = "contextMenuStrip1";
           this.menuStrip_Tc.Size = new System.Drawing.Size(142, 70);
           // 
           // m_AddSignal
           // 
           this.m_AddSignal.Image = ((System.Drawing.Image)(resources.GetObject("m_AddSignal.Image")));
           this.m_AddSignal.Name = "m_AddSignal";
           this.m_AddSignal.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
           this.m_AddSignal.Size = new System.Drawing.Size(141, 22);
           this.m_AddSignal.Text = "Add";
           this.m_AddSignal.Click += new System.EventHandler(this.m_Add_Click);
           // 
           // m_Edit
           // 
           this.m_Edit.Name = "m_Edit";
           this.m_Edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
           this.m_Edit.Size = new System.Drawing.Size(141, 22);
           this.m_Edit.Text = "Edit";
           this.m_Edit.Click += new System.EventHandler(this.m_Edit_Click);
           // 
           // m_Remove
           // 
           this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
           this.m_Remove.Name = "m_Remove";
           this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
           this.m_Remove.Size = new System.Drawing.Size(141, 22);
           this.m_Remove.Text = "Remove";
           this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
           // 
           // L_OutDoorSensor
           // 
           this.L_OutDoorSensor.AutoSize = true;
           this.L_OutDoorSensor.BackColor = System.Drawing.Color.Transparent;
           this.L_OutDoorSensor.Location = new System.Drawing.Point(12, 8);
           this.L_OutDoorSensor.Name = "L_OutDoorSensor";
           this.L_OutDoorSensor.Size = new System.Drawing.Size(92, 13);
           this.L_OutDoorSensor.TabIndex = 11;
           this.L_OutDoorSensor.Text = "L_OutDoor_Temp";
           // 
           // list_OutDoorTemp
           // 
           this.list_OutDoorTemp.BackColor = System.Drawing.SystemColors.Window;
           this.list_OutDoorTemp.ContextMenuStrip = this.menuStrip_Tc;
           this.list_OutDoorTemp.FormattingEnabled = true;
           this.list_OutDoorTemp.Location = new System.Drawing.Point(12, 24);
           this.list_OutDoorTemp.Name = "list_OutDoorTemp";
           this.list_OutDoorTemp.Size = new System.Drawing.Size(360, 17);
           this.list_OutDoorTemp.TabIndex = 1;
           this.list_OutDoorTemp.Click += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           this.list_OutDoorTemp.DoubleClick += new System.EventHandler(this.m_Add_Click);
           this.list_OutDoorTemp.Enter += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           this.list_OutDoorTemp.Leave += new System.EventHandler(this.Common_List_Leave);
           this.list_OutDoorTemp.MouseHover += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           // 
           // tabControl1
           // 
           this.tabControl1.Controls.Add(this.tabPage1);
           this.tabControl1.Location = new System.Drawing.Point(3, 127);
           this.tabControl1.Name = "tabControl1";
           this.tabControl1.SelectedIndex = 0;
           this.tabControl1.Size = new System.Drawing.Size(394, 523);
           this.tabControl1.TabIndex = 1;
           // 
           // tabPage1
           // 
           this.tabPage1.BackColor = System.Drawing.Color.Wheat;
           this.tabPage1.Controls.Add(this.labelMin2);
           this.tabPage1.Controls.Add(this.labelMin1);
           this.tabPage1.Controls.Add(this.numericUpDownStopTimeout);
           this.tabPage1.Controls.Add(this.lblManualStopTimeout);
           this.tabPage1.Controls.Add(this.numericUpDownAttTimeout);
           this.tabPage1.Controls.Add(this.lblAttivationTime);
           this.tabPage1.Controls.Add(this.lbl_ManualStop);
           this.tabPage1.Controls.Add(this.list_ManualStop);
           this.tabPage1.Controls.Add(this.GB_AnticipationTime);
           this.tabPage1.Controls.Add(this.L_WarningFieldsBlank);
           this.tabPage1.Controls.Add(this.L_manualInput);
           this.tabPage1.Controls.Add(this.llist_ManualInput);
           this.tabPage1.Controls.Add(this.groupBoxSP1T1);
           this.tabPage1.Controls.Add(this.list_RTC);
           this.tabPage1.Controls.Add(this.L_RTC);
           this.tabPage1.Controls.Add(this.list_OutSignals);
           this.tabPage1.Controls.Add(this.L_OutputSignals);
           this.tabPage1.Controls.Add(this.L_OutDoorSensor);
           this.tabPage1.Controls.Add(this.list_OutDoorTemp);
           this.tabPage1.Location = new System.Drawing.Point(4, 22);
           this.tabPage1.Name = "tabPage1";
           this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
           this.tabPage1.Size = new System.Drawing.Size(386, 497);
           this.tabPage1.TabIndex = 0;
           this.tabPage1.Text = "tabPage1";
           // 
           // labelMin2
           // 
           this.labelMin2.AutoSize = true;
           this.labelMin2.BackColor = System.Drawing.Color.Transparent;
           this.labelMin2.Location = new System.Drawing.Point(310, 454);
           this.labelMin2.Name = "labelMin2";
           this.labelMin2.Size = new System.Drawing.Size(44, 13);
           this.labelMin2.TabIndex = 43;
           this.labelMin2.Text = "Minutes";
           // 
           // labelMin1
           // 
           this.labelMin1.AutoSize = true;
           this.labelMin1.BackColor = System.Drawing.Color.Transparent;
           this.labelMin1.Location = new System.Drawing.Point(310, 390);
           this.labelMin1.Name = "labelMin1";
           this.labelMin1.Size = new System.Drawing.Size(44, 13);
           this.labelMin1.TabIndex = 42;
           this.labelMin1.Text = "Minutes";
           // 
           // numericUpDownStopTimeout
           // 
           this.numericUpDownStopTimeout.Location = new System.Drawing.Point(242, 452);
           this.numericUpDownStopTimeout.Maximum = new decimal(new int[] {
           600,
           0,
           0,
           0});
           this.numericUpDownStopTimeout.Name = "numericUpDownStopTimeout";
           this.numericUpDownStopTimeout.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownStopTimeout.TabIndex = 39;
           this.numericUpDownStopTimeout.ValueChanged += new System.EventHandler(this.numericUpDownStopTimeout_ValueChanged);
           this.numericUpDownStopTimeout.Click += new System.EventHandler(this.numericUpDownStopTimeout_Click);
           this.numericUpDownStopTimeout.Enter += new System.EventHandler(this.numericUpDownStopTimeout_Enter);
           this.numericUpDownStopTimeout.Leave += new System.EventHandler(this.num_Leave);
           // 
           // lblManualStopTimeout
           // 
           this.lblManualStopTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.lblManualStopTimeout.BackColor = System.Drawing.Color.Transparent;
           this.lblManualStopTimeout.Location = new System.Drawing.Point(39, 454);
           this.lblManualStopTimeout.Name = "lblManualStopTimeout";
           this.lblManualStopTimeout.RightToLeft = System.Windows.Forms.RightToLeft.No;
           this.lblManualStopTimeout.Size = new System.Drawing.Size(199, 13);
           this.lblManualStopTimeout.TabIndex = 38;
           this.lblManualStopTimeout.Text = "Manual stop Timeout";
           this.lblManualStopTimeout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // numericUpDownAttTimeout
           // 
           this.numericUpDownAttTimeout.Location = new System.Drawing.Point(242, 388);
           this.numericUpDownAttTimeout.Maximum = new decimal(new int[] {
           600,
           0,
           0,
           0});
           this.numericUpDownAttTimeout.Name = "numericUpDownAttTimeout";
           this.numericUpDownAttTimeout.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownAttTimeout.TabIndex = 37;
           this.numericUpDownAttTimeout.ValueChanged += new System.EventHandler(this.numericUpDownAttTimeout_ValueChanged);
           this.numericUpDownAttTimeout.Click += new System.EventHandler(this.numericUpDownAttTimeout_Click);
           this.numericUpDownAttTimeout.Enter += new System.EventHandler(this.numericUpDownAttTimeout_Enter);
           this.numericUpDownAttTimeout.Leave += new System.EventHandler(this.num_Leave);
           // 
           // lblAttivationTime
           // 
           this.lblAttivationTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.lblAttivationTime.BackColor = System.Drawing.Color.Transparent;
           this.lblAttivationTime.Location = new System.Drawing.Point(50, 390);
           this.lblAttivationTime.Name = "lblAttivationTime";
           this.lblAttivationTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
           this.lblAttivationTime.Size = new System.Drawing.Size(189, 13);
           this.lblAttivationTime.TabIndex = 36;
           this.lblAttivationTime.Text = "Manual attivation Timeout";
           this.lblAttivationTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
           // 
           // lbl_ManualStop
           // 
           this.lbl_ManualStop.AutoSize = true;
           this.lbl_ManualStop.BackColor = System.Drawing.Color.Transparent;
           this.lbl_ManualStop.Location = new System.Drawing.Point(15, 414);
           this.lbl_ManualStop.Name = "lbl_ManualStop";
           this.lbl_ManualStop.Size = new System.Drawing.Size(67, 13);
           this.lbl_ManualStop.TabIndex = 35;
           this.lbl_ManualStop.Text = "Manual Stop";
           // 
           // list_ManualStop
           // 
           this.list_ManualStop.BackColor = System.Drawing.SystemColors.Window;
           this.list_ManualStop.ContextMenuStrip = this.menuStrip_Tc;
           this.list_ManualStop.FormattingEnabled = true;
           this.list_ManualStop.Location = new System.Drawing.Point(13, 431);
           this.list_ManualStop.Name = "list_ManualStop";
           this.list_ManualStop.Size = new System.Drawing.Size(360, 17);
           this.list_ManualStop.TabIndex = 34;
           this.list_ManualStop.DoubleClick += new System.EventHandler(this.m_Add_Click);
           this.list_ManualStop.Enter += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           this.list_ManualStop.Leave += new System.EventHandler(this.Common_List_Leave);
           this.list_ManualStop.MouseHover += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           // 
           // GB_AnticipationTime
           // 
           this.GB_AnticipationTime.Controls.Add(this.lbl_Minutes2);
           this.GB_AnticipationTime.Controls.Add(this.lbl_Minutes);
           this.GB_AnticipationTime.Controls.Add(this.lbl_Anticipation2);
           this.GB_AnticipationTime.Controls.Add(this.lbl_Anticipation1);
           this.GB_AnticipationTime.Controls.Add(this.numericUpDownMinutes2);
           this.GB_AnticipationTime.Controls.Add(this.numericUpDownMinutes1);
           this.GB_AnticipationTime.Location = new System.Drawing.Point(15, 285);
           this.GB_AnticipationTime.Name = "GB_AnticipationTime";
           this.GB_AnticipationTime.Size = new System.Drawing.Size(357, 56);
           this.GB_AnticipationTime.TabIndex = 33;
           this.GB_AnticipationTime.TabStop = false;
           this.GB_AnticipationTime.Text = "Presetting time";
           // 
           // lbl_Minutes2
           // 
           this.lbl_Minutes2.AutoSize = true;
           this.lbl_Minutes2.BackColor = System.Drawing.Color.Transparent;
           this.lbl_Minutes2.Location = new System.Drawing.Point(295, 38);
           this.lbl_Minutes2.Name = "lbl_Minutes2";
           this.lbl_Minutes2.Size = new System.Drawing.Size(44, 13);
           this.lbl_Minutes2.TabIndex = 41;
           this.lbl_Minutes2.Text = "Minutes";
           // 
           // lbl_Minutes
           // 
           this.lbl_Minutes.AutoSize = true;
           this.lbl_Minutes.BackColor = System.Drawing.Color.Transparent;
           this.lbl_Minutes.Location = new System.Drawing.Point(92, 38);
           this.lbl_Minutes.Name = "lbl_Minutes";
           this.lbl_Minutes.Size = new System.Drawing.Size(44, 13);
           this.lbl_Minutes.TabIndex = 40;
           this.lbl_Minutes.Text = "Minutes";
           // 
           // lbl_Anticipation2
           // 
           this.lbl_Anticipation2.AutoSize = true;
           this.lbl_Anticipation2.BackColor = System.Drawing.Color.Transparent;
           this.lbl_Anticipation2.Location = new System.Drawing.Point(227, 15);
           this.lbl_Anticipation2.Name = "lbl_Anticipation2";
           this.lbl_Anticipation2.Size = new System.Drawing.Size(71, 13);
           this.lbl_Anticipation2.TabIndex = 39;
           this.lbl_Anticipation2.Text = "Anticipation 2";
           // 
           // lbl_Anticipation1
           // 
           this.lbl_Anticipation1.AutoSize = true;
           this.lbl_Anticipation1.BackColor = System.Drawing.Color.Transparent;
           this.lbl_Anticipation1.Location = new System.Drawing.Point(21, 15);
           this.lbl_Anticipation1.Name = "lbl_Anticipation1";
           this.lbl_Anticipation1.Size = new System.Drawing.Size(74, 13);
           this.lbl_Anticipation1.TabIndex = 37;
           this.lbl_Anticipation1.Text = "Anticipation 1 ";
           // 
           // numericUpDownMinutes2
           // 
           this.numericUpDownMinutes2.Location = new System.Drawing.Point(227, 32);
           this.numericUpDownMinutes2.Maximum = new decimal(new int[] {
           480,
           0,
           0,
           0});
           this.numericUpDownMinutes2.Name = "numericUpDownMinutes2";
           this.numericUpDownMinutes2.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownMinutes2.TabIndex = 38;
           this.numericUpDownMinutes2.ValueChanged += new System.EventHandler(this.numericUpDownMinutes2_ValueChanged);
           this.numericUpDownMinutes2.Click += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownMinutes2.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownMinutes2.Leave += new System.EventHandler(this.num_Leave);
           // 
           // numericUpDownMinutes1
           // 
           this.numericUpDownMinutes1.Location = new System.Drawing.Point(24, 32);
           this.numericUpDownMinutes1.Maximum = new decimal(new int[] {
           480,
           0,
           0,
           0});
           this.numericUpDownMinutes1.Name = "numericUpDownMinutes1";
           this.numericUpDownMinutes1.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownMinutes1.TabIndex = 36;
           this.numericUpDownMinutes1.ValueChanged += new System.EventHandler(this.numericUpDownMinutes1_ValueChanged);
           this.numericUpDownMinutes1.Click += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownMinutes1.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownMinutes1.Leave += new System.EventHandler(this.num_Leave);
           // 
           // L_WarningFieldsBlank
           // 
           this.L_WarningFieldsBlank.AutoSize = true;
           this.L_WarningFieldsBlank.BackColor = System.Drawing.Color.Transparent;
           this.L_WarningFieldsBlank.ForeColor = System.Drawing.Color.Red;
           this.L_WarningFieldsBlank.Location = new System.Drawing.Point(13, 478);
           this.L_WarningFieldsBlank.Name = "L_WarningFieldsBlank";
           this.L_WarningFieldsBlank.Size = new System.Drawing.Size(251, 13);
           this.L_WarningFieldsBlank.TabIndex = 32;
           this.L_WarningFieldsBlank.Text = "WARNING: No all the necessay field are completed";
           // 
           // L_manualInput
           // 
           this.L_manualInput.AutoSize = true;
           this.L_manualInput.BackColor = System.Drawing.Color.Transparent;
           this.L_manualInput.Location = new System.Drawing.Point(14, 351);
           this.L_manualInput.Name = "L_manualInput";
           this.L_manualInput.Size = new System.Drawing.Size(89, 13);
           this.L_manualInput.TabIndex = 31;
           this.L_manualInput.Text = "Manual Attivation";
           // 
           // llist_ManualInput
           // 
           this.llist_ManualInput.BackColor = System.Drawing.SystemColors.Window;
           this.llist_ManualInput.ContextMenuStrip = this.menuStrip_Tc;
           this.llist_ManualInput.FormattingEnabled = true;
           this.llist_ManualInput.Location = new System.Drawing.Point(13, 367);
           this.llist_ManualInput.Name = "llist_ManualInput";
           this.llist_ManualInput.Size = new System.Drawing.Size(360, 17);
           this.llist_ManualInput.TabIndex = 30;
           this.llist_ManualInput.DoubleClick += new System.EventHandler(this.m_Add_Click);
           this.llist_ManualInput.Enter += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           this.llist_ManualInput.Leave += new System.EventHandler(this.Common_List_Leave);
           this.llist_ManualInput.MouseHover += new System.EventHandler(this.Common_List_Click_Enter_Hover);
           // 
           // groupBoxSP1T1
           // 
           this.groupBoxSP1T1.Controls.Add(this.lbl_SetPoint2);
           this.groupBoxSP1T1.Controls.Add(this.numericUpDownsetpoint2);
           this.groupBoxSP1T1.Controls.Add(this.lbl_Setpoint1);
           this.groupBoxSP1T1.Controls.Add(this.numericUpDownSetpoint1);
           this.groupBoxSP1T1.Location = new System.Drawing.Point(14, 224);
           this.groupBoxSP1T1.Name = "groupBoxSP1T1";
           this.groupBoxSP1T1.Size = new System.Drawing.Size(358, 55);
           this.groupBoxSP1T1.TabIndex = 28;
           this.groupBoxSP1T1.TabStop = false;
           this.groupBoxSP1T1.Text = "SetPoint";
           // 
           // lbl_SetPoint2
           // 
           this.lbl_SetPoint2.AutoSize = true;
           this.lbl_SetPoint2.BackColor = System.Drawing.Color.Transparent;
           this.lbl_SetPoint2.Location = new System.Drawing.Point(228, 14);
           this.lbl_SetPoint2.Name = "lbl_SetPoint2";
           this.lbl_SetPoint2.Size = new System.Drawing.Size(55, 13);
           this.lbl_SetPoint2.TabIndex = 35;
           this.lbl_SetPoint2.Text = "Setpoint 2";
           // 
           // numericUpDownsetpoint2
           // 
           this.numericUpDownsetpoint2.DecimalPlaces = 1;
           this.numericUpDownsetpoint2.Increment = new decimal(new int[] {
           5,
           0,
           0,
           65536});
           this.numericUpDownsetpoint2.Location = new System.Drawing.Point(228, 31);
           this.numericUpDownsetpoint2.Maximum = new decimal(new int[] {
           10,
           0,
           0,
           0});
           this.numericUpDownsetpoint2.Minimum = new decimal(new int[] {
           30,
           0,
           0,
           -2147483648});
           this.numericUpDownsetpoint2.Name = "numericUpDownsetpoint2";
           this.numericUpDownsetpoint2.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownsetpoint2.TabIndex = 34;
           this.numericUpDownsetpoint2.ValueChanged += new System.EventHandler(this.numericUpDownsetpoint2_ValueChanged);
           this.numericUpDownsetpoint2.Click += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownsetpoint2.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownsetpoint2.Leave += new System.EventHandler(this.num_Leave);
           // 
           // lbl_Setpoint1
           // 
           this.lbl_Setpoint1.AutoSize = true;
           this.lbl_Setpoint1.BackColor = System.Drawing.Color.Transparent;
           this.lbl_Setpoint1.Location = new System.Drawing.Point(22, 15);
           this.lbl_Setpoint1.Name = "lbl_Setpoint1";
           this.lbl_Setpoint1.Size = new System.Drawing.Size(55, 13);
           this.lbl_Setpoint1.TabIndex = 33;
           this.lbl_Setpoint1.Text = "Setpoint 1";
           // 
           // numericUpDownSetpoint1
           // 
           this.numericUpDownSetpoint1.DecimalPlaces = 1;
           this.numericUpDownSetpoint1.Increment = new decimal(new int[] {
           5,
           0,
           0,
           65536});
           this.numericUpDownSetpoint1.Location = new System.Drawing.Point(25, 31);
           this.numericUpDownSetpoint1.Maximum = new decimal(new int[] {
           10,
           0,
           0,
           0});
           this.numericUpDownSetpoint1.Minimum = new decimal(new int[] {
           30,
           0,
           0,
           -2147483648});
           this.numericUpDownSetpoint1.Name = "numericUpDownSetpoint1";
           this.numericUpDownSetpoint1.Size = new System.Drawing.Size(62, 20);
           this.numericUpDownSetpoint1.TabIndex = 0;
           this.numericUpDownSetpoint1.ValueChanged += new System.EventHandler(this.numericUpDownSetpoint1_ValueChanged);
           this.numericUpDownSetpoint1.Click += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownSetpoint1.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
           this.numericUpDownSetpoint1.Leave += new System.EventHandler(this.num_Leave);
           // 
           // list_RTC
           // 
           this.list_RTC.BackColor = System.Drawing.SystemColors.Window;
           this.list_RTC.ContextMenuStrip = this.menuStrip_Tc;
           this.list_RTC.Font = new System.Drawing.Font("Lucida Console", 8.25F);
           this.list_RTC.FormattingEnabled = true;
           this.list_RTC.ItemHeight = 11;
           this.list_RTC.Location = new System.Drawing.Point(13, 157);
           this.list_RTC.Name = "list_RTC";
           this.list_RTC.Size = new System.Drawing.Size(360, 59);
           this.list_RTC.TabIndex = 26;
           this.list_RTC.Click += new System.EventHandler(this.list_RTC_Click);
           this.list_RTC.DoubleClick += new System.EventHandler(this.m_Add_Click);
           this.list_RTC.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
           this.list_RTC.Leave += new System.EventHandler(this.Common_List_Leave);
           this.list_RTC.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
           // 
           // L_RTC
           // 
           this.L_RTC.AutoSize = true;
           this.L_RTC.BackColor = System.Drawing.Color.Transparent;
           this.L_RTC.Location = new System.Drawing.Point(13, 141);
           this.L_RTC.Name = "L_RTC";
           this.L_RTC.Size = new System.Drawing.Size(75, 13);
           this.L_RTC.TabIndex = 27;
           this.L_RTC.Text = "RTC date time";
           // 
           // list_OutSignals
           // 
           this.list_OutSignals.BackColor = System.Drawing.SystemColors.Window;
           this.list_OutSignals.ContextMenuStrip = this.menuStrip_Tc;
           this.list_OutSignals.FormattingEnabled = true;
           this.list_OutSignals.Location = new System.Drawing.Point(13, 65);
           this.list_OutSignals.Name = "list_OutSignals";
           this.list_OutSignals.Size = new System.Drawing.Size(360, 69);
           this.list_OutSignals.TabIndex = 24;
           this.list_OutSignals.DoubleClick += new System.EventHandler(this.m_Add_Click);
           this.list_OutSignals.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
           this.list_OutSignals.Leave += new System.EventHandler(this.Common_List_Leave);
           this.list_OutSignals.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
           // 
           // L_OutputSignals
           // 
           this.L_OutputSignals.AutoSize = true;
           this.L_OutputSignals.BackColor = System.Drawing.Color.Transparent;
           this.L_OutputSignals.Location = new System.Drawing.Point(13, 49);
           this.L_OutputSignals.Name = "L_OutputSignals";
           this.L_OutputSignals.Size = new System.Drawing.Size(89, 13);
           this.L_OutputSignals.TabIndex = 25;
           this.L_OutputSignals.Text = "Controlled Output";
           // 
           // UC_TempRegButtonDetails
           // 
           this.UC_TempRegButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_TempRegButtonDetails.BackgroundImage")));
           this.UC_TempRegButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
           this.UC_TempRegButtonDetails.Enabled = false;
           this.UC_TempRegButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.UC_TempRegButtonDetails.Location = new System.Drawing.Point(344, 120);
           this.UC_TempRegButtonDetails.Name = "UC_TempRegButtonDetails";
           this.UC_TempRegButtonDetails.Size = new System.Drawing.Size(24, 24);
           this.UC_TempRegButtonDetails.TabIndex = 44;
           this.UC_TempRegButtonDetails.UseVisualStyleBackColor = true;
           this.UC_TempRegButtonDetails.Click += new System.EventHandler(this.UC_TempRegClickEventDetails);
           // 
           // UC_CarHeating
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.Wheat;
           this.Controls.Add(this.UC_TempRegButtonDetails);
           this.Controls.Add(this.button_help);
           this.Controls.Add(this.group_FxMain);
           this.Controls.Add(this.tabControl1);
           this.Name = "UC_CarHeating";
           this.Size = new System.Drawing.Size(400, 650);
           this.group_FxMain.ResumeLayout(false);
           this.group_FxMain.PerformLayout();
           this.menuStrip_Tc.ResumeLayout(false);
           this.tabControl1.ResumeLayout(false);
           this.tabPage1.ResumeLayout(false);
           this.tabPage1.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStopTimeout)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAttTimeout)).EndInit();
           this.GB_AnticipationTime.ResumeLayout(false);
           this.GB_AnticipationTime.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes2)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinutes1)).EndInit();
           this.groupBoxSP1T1.ResumeLayout(false);
           this.groupBoxSP1T1.PerformLayout();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownsetpoint2)).EndInit();
           ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSetpoint1)).EndInit();
           this.ResumeLayout(false);

       }

       #endregion

       private System.Windows.Forms.GroupBox group_FxMain;
       private System.Windows.Forms.Button button_help;
       private System.Windows.Forms.Label L_InfoTempReg;
       private System.Windows.Forms.Label L_FunctionName;
       private System.Windows.Forms.TextBox Txt_Name;
       private System.Windows.Forms.ContextMenuStrip menuStrip_Tc;
       private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
       private System.Windows.Forms.ToolStripMenuItem m_Edit;
       private System.Windows.Forms.ToolStripMenuItem m_Remove;
       private System.Windows.Forms.Label L_OutDoorSensor;
       private System.Windows.Forms.ListBox list_OutDoorTemp;
       private System.Windows.Forms.TabControl tabControl1;
       private System.Windows.Forms.TabPage tabPage1;
       private System.Windows.Forms.Label l_SensorInfo;
       private System.Windows.Forms.Button UC_TempRegButtonDetails;
       private System.Windows.Forms.ToolTip toolTip1;
       private System.Windows.Forms.ListBox list_OutSignals;
       private System.Windows.Forms.Label L_OutputSignals;
       private System.Windows.Forms.Label L_WarningFieldsBlank;
       private System.Windows.Forms.Label L_manualInput;
       private System.Windows.Forms.ListBox llist_ManualInput;
       private System.Windows.Forms.GroupBox groupBoxSP1T1;
       private System.Windows.Forms.ListBox list_RTC;
       private System.Windows.Forms.Label L_RTC;
       private System.Windows.Forms.GroupBox GB_AnticipationTime;
       private System.Windows.Forms.Label lbl_SetPoint2;
       private System.Windows.Forms.NumericUpDown numericUpDownsetpoint2;
       private System.Windows.Forms.Label lbl_Setpoint1;
       private System.Windows.Forms.NumericUpDown numericUpDownSetpoint1;
       private System.Windows.Forms.Label lbl_Minutes2;
       private System.Windows.Forms.Label lbl_Minutes;
       private System.Windows.Forms.Label lbl_Anticipation2;
       private System.Windows.Forms.Label lbl_Anticipation1;
       private System.Windows.Forms.NumericUpDown numericUpDownMinutes2;
       private System.Windows.Forms.NumericUpDown numericUpDownMinutes1;
       private System.Windows.Forms.Label lbl_ManualStop;
       private System.Windows.Forms.ListBox list_ManualStop;
       private System.Windows.Forms.NumericUpDown numericUpDownStopTimeout;
       private System.Windows.Forms.Label lblManualStopTimeout;
       private System.Windows.Forms.NumericUpDown numericUpDownAttTimeout;
       private System.Windows.Forms.Label lblAttivationTime;
       private System.Windows.Forms.Label labelMin2;
       private System.Windows.Forms.Label labelMin1;
   }
}
