namespace ZendeZo.UserControls
{
    partial class UC_TempReg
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
            this.Group_Info = new System.Windows.Forms.GroupBox();
            this.L_InfoTempReg = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.UC_TempRegButtonDetails = new System.Windows.Forms.Button();
            this.button_help = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Sensor = new System.Windows.Forms.TabPage();
            this.L_TempSource = new System.Windows.Forms.Label();
            this.list_TempSource = new System.Windows.Forms.ListBox();
            this.L_DataLinkSync = new System.Windows.Forms.Label();
            this.list_DataLinkSync = new System.Windows.Forms.ListBox();
            this.L_OutDoorTemp = new System.Windows.Forms.Label();
            this.list_OutDoorTemp = new System.Windows.Forms.ListBox();
            this.L_SensorType = new System.Windows.Forms.Label();
            this.cbo_SensorType = new System.Windows.Forms.ComboBox();
            this.L_OpMode = new System.Windows.Forms.Label();
            this.cbo_OpMode = new System.Windows.Forms.ComboBox();
            this.L_WebType = new System.Windows.Forms.Label();
            this.num_WebType = new System.Windows.Forms.NumericUpDown();
            this.L_MinFloor = new System.Windows.Forms.Label();
            this.num_MinFloor = new System.Windows.Forms.NumericUpDown();
            this.L_MaxFloor = new System.Windows.Forms.Label();
            this.num_MaxFloor = new System.Windows.Forms.NumericUpDown();
            this.chk_AntiFreeze = new System.Windows.Forms.CheckBox();
            this.num_AntiFreeze = new System.Windows.Forms.NumericUpDown();
            this.chk_HeatCycle = new System.Windows.Forms.CheckBox();
            this.num_HeatCycle = new System.Windows.Forms.NumericUpDown();
            this.tabPage_Heat = new System.Windows.Forms.TabPage();
            this.L_HeatOutputs = new System.Windows.Forms.Label();
            this.list_HeatOutputs = new System.Windows.Forms.ListBox();
            this.L_HeatSetpoint = new System.Windows.Forms.Label();
            this.num_HeatSetpoint = new System.Windows.Forms.NumericUpDown();
            this.L_HeatRange = new System.Windows.Forms.Label();
            this.num_HeatMin = new System.Windows.Forms.NumericUpDown();
            this.num_HeatMax = new System.Windows.Forms.NumericUpDown();
            this.L_HeatStop = new System.Windows.Forms.Label();
            this.list_HeatStop = new System.Windows.Forms.ListBox();
            this.L_HeatEsTime = new System.Windows.Forms.Label();
            this.list_HeatEsTime = new System.Windows.Forms.ListBox();
            this.L_HeatSetpointES = new System.Windows.Forms.Label();
            this.num_HeatSetpointES = new System.Windows.Forms.NumericUpDown();
            this.L_HeatRangeES = new System.Windows.Forms.Label();
            this.num_HeatMinES = new System.Windows.Forms.NumericUpDown();
            this.num_HeatMaxES = new System.Windows.Forms.NumericUpDown();
            this.tabPage_Cool = new System.Windows.Forms.TabPage();
            this.L_CoolOutputs = new System.Windows.Forms.Label();
            this.list_CoolOutputs = new System.Windows.Forms.ListBox();
            this.L_CoolSetpoint = new System.Windows.Forms.Label();
            this.num_CoolSetpoint = new System.Windows.Forms.NumericUpDown();
            this.L_CoolRange = new System.Windows.Forms.Label();
            this.num_CoolMin = new System.Windows.Forms.NumericUpDown();
            this.num_CoolMax = new System.Windows.Forms.NumericUpDown();
            this.L_CoolStop = new System.Windows.Forms.Label();
            this.list_CoolStop = new System.Windows.Forms.ListBox();
            this.L_CoolEsTime = new System.Windows.Forms.Label();
            this.list_CoolEsTime = new System.Windows.Forms.ListBox();
            this.L_CoolSetpointES = new System.Windows.Forms.Label();
            this.num_CoolSetpointES = new System.Windows.Forms.NumericUpDown();
            this.L_CoolRangeES = new System.Windows.Forms.Label();
            this.num_CoolMinES = new System.Windows.Forms.NumericUpDown();
            this.num_CoolMaxES = new System.Windows.Forms.NumericUpDown();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_Sensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WebType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinFloor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MaxFloor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AntiFreeze)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatCycle)).BeginInit();
            this.tabPage_Heat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatSetpointES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMinES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMaxES)).BeginInit();
            this.tabPage_Cool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolSetpointES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMinES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMaxES)).BeginInit();
            this.PopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Info
            // 
            this.Group_Info.Controls.Add(this.L_InfoTempReg);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_InfoTempReg
            // 
            this.L_InfoTempReg.Location = new System.Drawing.Point(6, 16);
            this.L_InfoTempReg.Name = "L_InfoTempReg";
            this.L_InfoTempReg.Size = new System.Drawing.Size(181, 82);
            this.L_InfoTempReg.Text = "L_InfoTempReg";
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.Location = new System.Drawing.Point(193, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Text = "L_FunctionName";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(196, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(190, 20);
            this.Txt_Name.TabIndex = 1;
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            // 
            // UC_TempRegButtonDetails
            // 
            this.UC_TempRegButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_TempRegButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_TempRegButtonDetails.Name = "UC_TempRegButtonDetails";
            this.UC_TempRegButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_TempRegButtonDetails.TabIndex = 2;
            this.UC_TempRegButtonDetails.Text = "L";
            this.UC_TempRegButtonDetails.UseVisualStyleBackColor = true;
            this.UC_TempRegButtonDetails.Enabled = false;
            this.UC_TempRegButtonDetails.Click += new System.EventHandler(this.UC_TempRegClickEventDetails);
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 3;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_Sensor);
            this.tabControl1.Controls.Add(this.tabPage_Heat);
            this.tabControl1.Controls.Add(this.tabPage_Cool);
            this.tabControl1.Location = new System.Drawing.Point(3, 127);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(394, 523);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage_Sensor
            // 
            this.tabPage_Sensor.Controls.Add(this.L_TempSource);
            this.tabPage_Sensor.Controls.Add(this.list_TempSource);
            this.tabPage_Sensor.Controls.Add(this.L_DataLinkSync);
            this.tabPage_Sensor.Controls.Add(this.list_DataLinkSync);
            this.tabPage_Sensor.Controls.Add(this.L_OutDoorTemp);
            this.tabPage_Sensor.Controls.Add(this.list_OutDoorTemp);
            this.tabPage_Sensor.Controls.Add(this.L_SensorType);
            this.tabPage_Sensor.Controls.Add(this.cbo_SensorType);
            this.tabPage_Sensor.Controls.Add(this.L_OpMode);
            this.tabPage_Sensor.Controls.Add(this.cbo_OpMode);
            this.tabPage_Sensor.Controls.Add(this.L_WebType);
            this.tabPage_Sensor.Controls.Add(this.num_WebType);
            this.tabPage_Sensor.Controls.Add(this.L_MinFloor);
            this.tabPage_Sensor.Controls.Add(this.num_MinFloor);
            this.tabPage_Sensor.Controls.Add(this.L_MaxFloor);
            this.tabPage_Sensor.Controls.Add(this.num_MaxFloor);
            this.tabPage_Sensor.Controls.Add(this.chk_AntiFreeze);
            this.tabPage_Sensor.Controls.Add(this.num_AntiFreeze);
            this.tabPage_Sensor.Controls.Add(this.chk_HeatCycle);
            this.tabPage_Sensor.Controls.Add(this.num_HeatCycle);
            this.tabPage_Sensor.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Sensor.Name = "tabPage_Sensor";
            this.tabPage_Sensor.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Sensor.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Sensor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Sensor.TabIndex = 5;
            this.tabPage_Sensor.Text = "tabPage_Sensor";
            // 
            // L_TempSource
            // 
            this.L_TempSource.Location = new System.Drawing.Point(6, 6);
            this.L_TempSource.Name = "L_TempSource";
            this.L_TempSource.AutoSize = true;
            this.L_TempSource.Text = "L_TempSource";
            // 
            // list_TempSource
            // 
            this.list_TempSource.BackColor = System.Drawing.SystemColors.Window;
            this.list_TempSource.ContextMenuStrip = this.PopUpMenu;
            this.list_TempSource.FormattingEnabled = true;
            this.list_TempSource.Location = new System.Drawing.Point(6, 22);
            this.list_TempSource.Name = "list_TempSource";
            this.list_TempSource.Size = new System.Drawing.Size(372, 17);
            this.list_TempSource.TabIndex = 6;
            this.list_TempSource.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_TempSource.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_TempSource.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_TempSource.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_TempSource.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_TempSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_TempSource.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_DataLinkSync
            // 
            this.L_DataLinkSync.Location = new System.Drawing.Point(6, 46);
            this.L_DataLinkSync.Name = "L_DataLinkSync";
            this.L_DataLinkSync.AutoSize = true;
            this.L_DataLinkSync.Text = "L_DataLinkSync";
            // 
            // list_DataLinkSync
            // 
            this.list_DataLinkSync.BackColor = System.Drawing.SystemColors.Window;
            this.list_DataLinkSync.ContextMenuStrip = this.PopUpMenu;
            this.list_DataLinkSync.FormattingEnabled = true;
            this.list_DataLinkSync.Location = new System.Drawing.Point(6, 62);
            this.list_DataLinkSync.Name = "list_DataLinkSync";
            this.list_DataLinkSync.Size = new System.Drawing.Size(372, 17);
            this.list_DataLinkSync.TabIndex = 7;
            this.list_DataLinkSync.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataLinkSync.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataLinkSync.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataLinkSync.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_DataLinkSync.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_DataLinkSync.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_DataLinkSync.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_OutDoorTemp
            // 
            this.L_OutDoorTemp.Location = new System.Drawing.Point(6, 86);
            this.L_OutDoorTemp.Name = "L_OutDoorTemp";
            this.L_OutDoorTemp.AutoSize = true;
            this.L_OutDoorTemp.Text = "L_OutDoorTemp";
            // 
            // list_OutDoorTemp
            // 
            this.list_OutDoorTemp.BackColor = System.Drawing.SystemColors.Window;
            this.list_OutDoorTemp.ContextMenuStrip = this.PopUpMenu;
            this.list_OutDoorTemp.FormattingEnabled = true;
            this.list_OutDoorTemp.Location = new System.Drawing.Point(6, 102);
            this.list_OutDoorTemp.Name = "list_OutDoorTemp";
            this.list_OutDoorTemp.Size = new System.Drawing.Size(372, 17);
            this.list_OutDoorTemp.TabIndex = 8;
            this.list_OutDoorTemp.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_OutDoorTemp.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_OutDoorTemp.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_OutDoorTemp.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_OutDoorTemp.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_OutDoorTemp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_OutDoorTemp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_SensorType
            // 
            this.L_SensorType.Location = new System.Drawing.Point(6, 132);
            this.L_SensorType.Name = "L_SensorType";
            this.L_SensorType.AutoSize = true;
            this.L_SensorType.Text = "L_SensorType";
            // 
            // cbo_SensorType
            // 
            this.cbo_SensorType.Location = new System.Drawing.Point(200, 129);
            this.cbo_SensorType.Name = "cbo_SensorType";
            this.cbo_SensorType.Size = new System.Drawing.Size(178, 21);
            this.cbo_SensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_SensorType.FormattingEnabled = true;
            this.cbo_SensorType.TabIndex = 9;
            this.cbo_SensorType.SelectedIndexChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // L_OpMode
            // 
            this.L_OpMode.Location = new System.Drawing.Point(6, 160);
            this.L_OpMode.Name = "L_OpMode";
            this.L_OpMode.AutoSize = true;
            this.L_OpMode.Text = "L_OpMode";
            // 
            // cbo_OpMode
            // 
            this.cbo_OpMode.Location = new System.Drawing.Point(200, 157);
            this.cbo_OpMode.Name = "cbo_OpMode";
            this.cbo_OpMode.Size = new System.Drawing.Size(178, 21);
            this.cbo_OpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_OpMode.FormattingEnabled = true;
            this.cbo_OpMode.TabIndex = 10;
            this.cbo_OpMode.SelectedIndexChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // L_WebType
            // 
            this.L_WebType.Location = new System.Drawing.Point(6, 188);
            this.L_WebType.Name = "L_WebType";
            this.L_WebType.AutoSize = true;
            this.L_WebType.Text = "L_WebType";
            // 
            // num_WebType
            // 
            this.num_WebType.Location = new System.Drawing.Point(200, 186);
            this.num_WebType.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_WebType.Name = "num_WebType";
            this.num_WebType.Size = new System.Drawing.Size(70, 20);
            this.num_WebType.TabIndex = 11;
            this.num_WebType.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WebType.Enter += new System.EventHandler(this.num_Enter);
            this.num_WebType.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_MinFloor
            // 
            this.L_MinFloor.Location = new System.Drawing.Point(6, 216);
            this.L_MinFloor.Name = "L_MinFloor";
            this.L_MinFloor.AutoSize = true;
            this.L_MinFloor.Text = "L_MinFloor";
            // 
            // num_MinFloor
            // 
            this.num_MinFloor.Location = new System.Drawing.Point(200, 214);
            this.num_MinFloor.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_MinFloor.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_MinFloor.DecimalPlaces = 1;
            this.num_MinFloor.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_MinFloor.Name = "num_MinFloor";
            this.num_MinFloor.Size = new System.Drawing.Size(70, 20);
            this.num_MinFloor.TabIndex = 12;
            this.num_MinFloor.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_MinFloor.Enter += new System.EventHandler(this.num_Enter);
            this.num_MinFloor.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_MaxFloor
            // 
            this.L_MaxFloor.Location = new System.Drawing.Point(6, 244);
            this.L_MaxFloor.Name = "L_MaxFloor";
            this.L_MaxFloor.AutoSize = true;
            this.L_MaxFloor.Text = "L_MaxFloor";
            // 
            // num_MaxFloor
            // 
            this.num_MaxFloor.Location = new System.Drawing.Point(200, 242);
            this.num_MaxFloor.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_MaxFloor.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_MaxFloor.DecimalPlaces = 1;
            this.num_MaxFloor.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_MaxFloor.Name = "num_MaxFloor";
            this.num_MaxFloor.Size = new System.Drawing.Size(70, 20);
            this.num_MaxFloor.TabIndex = 13;
            this.num_MaxFloor.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_MaxFloor.Enter += new System.EventHandler(this.num_Enter);
            this.num_MaxFloor.Leave += new System.EventHandler(this.num_Leave);
            // 
            // chk_AntiFreeze
            // 
            this.chk_AntiFreeze.Location = new System.Drawing.Point(6, 272);
            this.chk_AntiFreeze.Name = "chk_AntiFreeze";
            this.chk_AntiFreeze.TabIndex = 14;
            this.chk_AntiFreeze.Text = "chk_AntiFreeze";
            this.chk_AntiFreeze.AutoSize = true;
            this.chk_AntiFreeze.UseVisualStyleBackColor = true;
            this.chk_AntiFreeze.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // num_AntiFreeze
            // 
            this.num_AntiFreeze.Location = new System.Drawing.Point(200, 270);
            this.num_AntiFreeze.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_AntiFreeze.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_AntiFreeze.DecimalPlaces = 1;
            this.num_AntiFreeze.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_AntiFreeze.Name = "num_AntiFreeze";
            this.num_AntiFreeze.Size = new System.Drawing.Size(70, 20);
            this.num_AntiFreeze.TabIndex = 15;
            this.num_AntiFreeze.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_AntiFreeze.Enter += new System.EventHandler(this.num_Enter);
            this.num_AntiFreeze.Leave += new System.EventHandler(this.num_Leave);
            // 
            // chk_HeatCycle
            // 
            this.chk_HeatCycle.Location = new System.Drawing.Point(6, 300);
            this.chk_HeatCycle.Name = "chk_HeatCycle";
            this.chk_HeatCycle.TabIndex = 16;
            this.chk_HeatCycle.Text = "chk_HeatCycle";
            this.chk_HeatCycle.AutoSize = true;
            this.chk_HeatCycle.UseVisualStyleBackColor = true;
            this.chk_HeatCycle.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // num_HeatCycle
            // 
            this.num_HeatCycle.Location = new System.Drawing.Point(200, 298);
            this.num_HeatCycle.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_HeatCycle.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_HeatCycle.Name = "num_HeatCycle";
            this.num_HeatCycle.Size = new System.Drawing.Size(70, 20);
            this.num_HeatCycle.TabIndex = 17;
            this.num_HeatCycle.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatCycle.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatCycle.Leave += new System.EventHandler(this.num_Leave);
            // 
            // tabPage_Heat
            // 
            this.tabPage_Heat.Controls.Add(this.L_HeatOutputs);
            this.tabPage_Heat.Controls.Add(this.list_HeatOutputs);
            this.tabPage_Heat.Controls.Add(this.L_HeatSetpoint);
            this.tabPage_Heat.Controls.Add(this.num_HeatSetpoint);
            this.tabPage_Heat.Controls.Add(this.L_HeatRange);
            this.tabPage_Heat.Controls.Add(this.num_HeatMin);
            this.tabPage_Heat.Controls.Add(this.num_HeatMax);
            this.tabPage_Heat.Controls.Add(this.L_HeatStop);
            this.tabPage_Heat.Controls.Add(this.list_HeatStop);
            this.tabPage_Heat.Controls.Add(this.L_HeatEsTime);
            this.tabPage_Heat.Controls.Add(this.list_HeatEsTime);
            this.tabPage_Heat.Controls.Add(this.L_HeatSetpointES);
            this.tabPage_Heat.Controls.Add(this.num_HeatSetpointES);
            this.tabPage_Heat.Controls.Add(this.L_HeatRangeES);
            this.tabPage_Heat.Controls.Add(this.num_HeatMinES);
            this.tabPage_Heat.Controls.Add(this.num_HeatMaxES);
            this.tabPage_Heat.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Heat.Name = "tabPage_Heat";
            this.tabPage_Heat.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Heat.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Heat.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Heat.TabIndex = 18;
            this.tabPage_Heat.Text = "tabPage_Heat";
            // 
            // L_HeatOutputs
            // 
            this.L_HeatOutputs.Location = new System.Drawing.Point(6, 6);
            this.L_HeatOutputs.Name = "L_HeatOutputs";
            this.L_HeatOutputs.AutoSize = true;
            this.L_HeatOutputs.Text = "L_HeatOutputs";
            // 
            // list_HeatOutputs
            // 
            this.list_HeatOutputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_HeatOutputs.ContextMenuStrip = this.PopUpMenu;
            this.list_HeatOutputs.FormattingEnabled = true;
            this.list_HeatOutputs.Location = new System.Drawing.Point(6, 22);
            this.list_HeatOutputs.Name = "list_HeatOutputs";
            this.list_HeatOutputs.Size = new System.Drawing.Size(372, 82);
            this.list_HeatOutputs.TabIndex = 19;
            this.list_HeatOutputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatOutputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatOutputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_HeatOutputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_HeatOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_HeatOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_HeatSetpoint
            // 
            this.L_HeatSetpoint.Location = new System.Drawing.Point(6, 114);
            this.L_HeatSetpoint.Name = "L_HeatSetpoint";
            this.L_HeatSetpoint.AutoSize = true;
            this.L_HeatSetpoint.Text = "L_HeatSetpoint";
            // 
            // num_HeatSetpoint
            // 
            this.num_HeatSetpoint.Location = new System.Drawing.Point(200, 112);
            this.num_HeatSetpoint.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatSetpoint.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatSetpoint.DecimalPlaces = 1;
            this.num_HeatSetpoint.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatSetpoint.Name = "num_HeatSetpoint";
            this.num_HeatSetpoint.Size = new System.Drawing.Size(70, 20);
            this.num_HeatSetpoint.TabIndex = 20;
            this.num_HeatSetpoint.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatSetpoint.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatSetpoint.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_HeatRange
            // 
            this.L_HeatRange.Location = new System.Drawing.Point(6, 142);
            this.L_HeatRange.Name = "L_HeatRange";
            this.L_HeatRange.AutoSize = true;
            this.L_HeatRange.Text = "L_HeatRange";
            // 
            // num_HeatMin
            // 
            this.num_HeatMin.Location = new System.Drawing.Point(200, 140);
            this.num_HeatMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatMin.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatMin.DecimalPlaces = 1;
            this.num_HeatMin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatMin.Name = "num_HeatMin";
            this.num_HeatMin.Size = new System.Drawing.Size(70, 20);
            this.num_HeatMin.TabIndex = 21;
            this.num_HeatMin.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatMin.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatMin.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_HeatMax
            // 
            this.num_HeatMax.Location = new System.Drawing.Point(280, 140);
            this.num_HeatMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatMax.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatMax.DecimalPlaces = 1;
            this.num_HeatMax.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatMax.Name = "num_HeatMax";
            this.num_HeatMax.Size = new System.Drawing.Size(70, 20);
            this.num_HeatMax.TabIndex = 22;
            this.num_HeatMax.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatMax.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatMax.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_HeatStop
            // 
            this.L_HeatStop.Location = new System.Drawing.Point(6, 170);
            this.L_HeatStop.Name = "L_HeatStop";
            this.L_HeatStop.AutoSize = true;
            this.L_HeatStop.Text = "L_HeatStop";
            // 
            // list_HeatStop
            // 
            this.list_HeatStop.BackColor = System.Drawing.SystemColors.Window;
            this.list_HeatStop.ContextMenuStrip = this.PopUpMenu;
            this.list_HeatStop.FormattingEnabled = true;
            this.list_HeatStop.Location = new System.Drawing.Point(6, 186);
            this.list_HeatStop.Name = "list_HeatStop";
            this.list_HeatStop.Size = new System.Drawing.Size(372, 17);
            this.list_HeatStop.TabIndex = 23;
            this.list_HeatStop.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatStop.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatStop.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatStop.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_HeatStop.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_HeatStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_HeatStop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_HeatEsTime
            // 
            this.L_HeatEsTime.Location = new System.Drawing.Point(6, 212);
            this.L_HeatEsTime.Name = "L_HeatEsTime";
            this.L_HeatEsTime.AutoSize = true;
            this.L_HeatEsTime.Text = "L_HeatEsTime";
            // 
            // list_HeatEsTime
            // 
            this.list_HeatEsTime.BackColor = System.Drawing.SystemColors.Window;
            this.list_HeatEsTime.ContextMenuStrip = this.PopUpMenu;
            this.list_HeatEsTime.FormattingEnabled = true;
            this.list_HeatEsTime.Location = new System.Drawing.Point(6, 228);
            this.list_HeatEsTime.Name = "list_HeatEsTime";
            this.list_HeatEsTime.Size = new System.Drawing.Size(372, 17);
            this.list_HeatEsTime.TabIndex = 24;
            this.list_HeatEsTime.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatEsTime.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatEsTime.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatEsTime.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_HeatEsTime.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_HeatEsTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_HeatEsTime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_HeatSetpointES
            // 
            this.L_HeatSetpointES.Location = new System.Drawing.Point(6, 256);
            this.L_HeatSetpointES.Name = "L_HeatSetpointES";
            this.L_HeatSetpointES.AutoSize = true;
            this.L_HeatSetpointES.Text = "L_HeatSetpointES";
            // 
            // num_HeatSetpointES
            // 
            this.num_HeatSetpointES.Location = new System.Drawing.Point(200, 254);
            this.num_HeatSetpointES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatSetpointES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatSetpointES.DecimalPlaces = 1;
            this.num_HeatSetpointES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatSetpointES.Name = "num_HeatSetpointES";
            this.num_HeatSetpointES.Size = new System.Drawing.Size(70, 20);
            this.num_HeatSetpointES.TabIndex = 25;
            this.num_HeatSetpointES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatSetpointES.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatSetpointES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_HeatRangeES
            // 
            this.L_HeatRangeES.Location = new System.Drawing.Point(6, 284);
            this.L_HeatRangeES.Name = "L_HeatRangeES";
            this.L_HeatRangeES.AutoSize = true;
            this.L_HeatRangeES.Text = "L_HeatRangeES";
            // 
            // num_HeatMinES
            // 
            this.num_HeatMinES.Location = new System.Drawing.Point(200, 282);
            this.num_HeatMinES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatMinES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatMinES.DecimalPlaces = 1;
            this.num_HeatMinES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatMinES.Name = "num_HeatMinES";
            this.num_HeatMinES.Size = new System.Drawing.Size(70, 20);
            this.num_HeatMinES.TabIndex = 26;
            this.num_HeatMinES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatMinES.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatMinES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_HeatMaxES
            // 
            this.num_HeatMaxES.Location = new System.Drawing.Point(280, 282);
            this.num_HeatMaxES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_HeatMaxES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_HeatMaxES.DecimalPlaces = 1;
            this.num_HeatMaxES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_HeatMaxES.Name = "num_HeatMaxES";
            this.num_HeatMaxES.Size = new System.Drawing.Size(70, 20);
            this.num_HeatMaxES.TabIndex = 27;
            this.num_HeatMaxES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_HeatMaxES.Enter += new System.EventHandler(this.num_Enter);
            this.num_HeatMaxES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // tabPage_Cool
            // 
            this.tabPage_Cool.Controls.Add(this.L_CoolOutputs);
            this.tabPage_Cool.Controls.Add(this.list_CoolOutputs);
            this.tabPage_Cool.Controls.Add(this.L_CoolSetpoint);
            this.tabPage_Cool.Controls.Add(this.num_CoolSetpoint);
            this.tabPage_Cool.Controls.Add(this.L_CoolRange);
            this.tabPage_Cool.Controls.Add(this.num_CoolMin);
            this.tabPage_Cool.Controls.Add(this.num_CoolMax);
            this.tabPage_Cool.Controls.Add(this.L_CoolStop);
            this.tabPage_Cool.Controls.Add(this.list_CoolStop);
            this.tabPage_Cool.Controls.Add(this.L_CoolEsTime);
            this.tabPage_Cool.Controls.Add(this.list_CoolEsTime);
            this.tabPage_Cool.Controls.Add(this.L_CoolSetpointES);
            this.tabPage_Cool.Controls.Add(this.num_CoolSetpointES);
            this.tabPage_Cool.Controls.Add(this.L_CoolRangeES);
            this.tabPage_Cool.Controls.Add(this.num_CoolMinES);
            this.tabPage_Cool.Controls.Add(this.num_CoolMaxES);
            this.tabPage_Cool.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Cool.Name = "tabPage_Cool";
            this.tabPage_Cool.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Cool.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Cool.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Cool.TabIndex = 28;
            this.tabPage_Cool.Text = "tabPage_Cool";
            // 
            // L_CoolOutputs
            // 
            this.L_CoolOutputs.Location = new System.Drawing.Point(6, 6);
            this.L_CoolOutputs.Name = "L_CoolOutputs";
            this.L_CoolOutputs.AutoSize = true;
            this.L_CoolOutputs.Text = "L_CoolOutputs";
            // 
            // list_CoolOutputs
            // 
            this.list_CoolOutputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_CoolOutputs.ContextMenuStrip = this.PopUpMenu;
            this.list_CoolOutputs.FormattingEnabled = true;
            this.list_CoolOutputs.Location = new System.Drawing.Point(6, 22);
            this.list_CoolOutputs.Name = "list_CoolOutputs";
            this.list_CoolOutputs.Size = new System.Drawing.Size(372, 82);
            this.list_CoolOutputs.TabIndex = 29;
            this.list_CoolOutputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolOutputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolOutputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_CoolOutputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_CoolOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_CoolOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_CoolSetpoint
            // 
            this.L_CoolSetpoint.Location = new System.Drawing.Point(6, 114);
            this.L_CoolSetpoint.Name = "L_CoolSetpoint";
            this.L_CoolSetpoint.AutoSize = true;
            this.L_CoolSetpoint.Text = "L_CoolSetpoint";
            // 
            // num_CoolSetpoint
            // 
            this.num_CoolSetpoint.Location = new System.Drawing.Point(200, 112);
            this.num_CoolSetpoint.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolSetpoint.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolSetpoint.DecimalPlaces = 1;
            this.num_CoolSetpoint.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolSetpoint.Name = "num_CoolSetpoint";
            this.num_CoolSetpoint.Size = new System.Drawing.Size(70, 20);
            this.num_CoolSetpoint.TabIndex = 30;
            this.num_CoolSetpoint.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolSetpoint.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolSetpoint.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_CoolRange
            // 
            this.L_CoolRange.Location = new System.Drawing.Point(6, 142);
            this.L_CoolRange.Name = "L_CoolRange";
            this.L_CoolRange.AutoSize = true;
            this.L_CoolRange.Text = "L_CoolRange";
            // 
            // num_CoolMin
            // 
            this.num_CoolMin.Location = new System.Drawing.Point(200, 140);
            this.num_CoolMin.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolMin.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolMin.DecimalPlaces = 1;
            this.num_CoolMin.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolMin.Name = "num_CoolMin";
            this.num_CoolMin.Size = new System.Drawing.Size(70, 20);
            this.num_CoolMin.TabIndex = 31;
            this.num_CoolMin.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolMin.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolMin.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_CoolMax
            // 
            this.num_CoolMax.Location = new System.Drawing.Point(280, 140);
            this.num_CoolMax.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolMax.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolMax.DecimalPlaces = 1;
            this.num_CoolMax.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolMax.Name = "num_CoolMax";
            this.num_CoolMax.Size = new System.Drawing.Size(70, 20);
            this.num_CoolMax.TabIndex = 32;
            this.num_CoolMax.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolMax.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolMax.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_CoolStop
            // 
            this.L_CoolStop.Location = new System.Drawing.Point(6, 170);
            this.L_CoolStop.Name = "L_CoolStop";
            this.L_CoolStop.AutoSize = true;
            this.L_CoolStop.Text = "L_CoolStop";
            // 
            // list_CoolStop
            // 
            this.list_CoolStop.BackColor = System.Drawing.SystemColors.Window;
            this.list_CoolStop.ContextMenuStrip = this.PopUpMenu;
            this.list_CoolStop.FormattingEnabled = true;
            this.list_CoolStop.Location = new System.Drawing.Point(6, 186);
            this.list_CoolStop.Name = "list_CoolStop";
            this.list_CoolStop.Size = new System.Drawing.Size(372, 17);
            this.list_CoolStop.TabIndex = 33;
            this.list_CoolStop.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolStop.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolStop.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolStop.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_CoolStop.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_CoolStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_CoolStop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_CoolEsTime
            // 
            this.L_CoolEsTime.Location = new System.Drawing.Point(6, 212);
            this.L_CoolEsTime.Name = "L_CoolEsTime";
            this.L_CoolEsTime.AutoSize = true;
            this.L_CoolEsTime.Text = "L_CoolEsTime";
            // 
            // list_CoolEsTime
            // 
            this.list_CoolEsTime.BackColor = System.Drawing.SystemColors.Window;
            this.list_CoolEsTime.ContextMenuStrip = this.PopUpMenu;
            this.list_CoolEsTime.FormattingEnabled = true;
            this.list_CoolEsTime.Location = new System.Drawing.Point(6, 228);
            this.list_CoolEsTime.Name = "list_CoolEsTime";
            this.list_CoolEsTime.Size = new System.Drawing.Size(372, 17);
            this.list_CoolEsTime.TabIndex = 34;
            this.list_CoolEsTime.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolEsTime.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolEsTime.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_CoolEsTime.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_CoolEsTime.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_CoolEsTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_CoolEsTime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_CoolSetpointES
            // 
            this.L_CoolSetpointES.Location = new System.Drawing.Point(6, 256);
            this.L_CoolSetpointES.Name = "L_CoolSetpointES";
            this.L_CoolSetpointES.AutoSize = true;
            this.L_CoolSetpointES.Text = "L_CoolSetpointES";
            // 
            // num_CoolSetpointES
            // 
            this.num_CoolSetpointES.Location = new System.Drawing.Point(200, 254);
            this.num_CoolSetpointES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolSetpointES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolSetpointES.DecimalPlaces = 1;
            this.num_CoolSetpointES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolSetpointES.Name = "num_CoolSetpointES";
            this.num_CoolSetpointES.Size = new System.Drawing.Size(70, 20);
            this.num_CoolSetpointES.TabIndex = 35;
            this.num_CoolSetpointES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolSetpointES.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolSetpointES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_CoolRangeES
            // 
            this.L_CoolRangeES.Location = new System.Drawing.Point(6, 284);
            this.L_CoolRangeES.Name = "L_CoolRangeES";
            this.L_CoolRangeES.AutoSize = true;
            this.L_CoolRangeES.Text = "L_CoolRangeES";
            // 
            // num_CoolMinES
            // 
            this.num_CoolMinES.Location = new System.Drawing.Point(200, 282);
            this.num_CoolMinES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolMinES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolMinES.DecimalPlaces = 1;
            this.num_CoolMinES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolMinES.Name = "num_CoolMinES";
            this.num_CoolMinES.Size = new System.Drawing.Size(70, 20);
            this.num_CoolMinES.TabIndex = 36;
            this.num_CoolMinES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolMinES.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolMinES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_CoolMaxES
            // 
            this.num_CoolMaxES.Location = new System.Drawing.Point(280, 282);
            this.num_CoolMaxES.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_CoolMaxES.Minimum = new decimal(new int[] { 50, 0, 0, -2147483648 });
            this.num_CoolMaxES.DecimalPlaces = 1;
            this.num_CoolMaxES.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_CoolMaxES.Name = "num_CoolMaxES";
            this.num_CoolMaxES.Size = new System.Drawing.Size(70, 20);
            this.num_CoolMaxES.TabIndex = 37;
            this.num_CoolMaxES.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_CoolMaxES.Enter += new System.EventHandler(this.num_Enter);
            this.num_CoolMaxES.Leave += new System.EventHandler(this.num_Leave);
            // 
            // PopUpMenu
            // 
            this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddSignal,
            this.m_Edit,
            this.m_Remove});
            this.PopUpMenu.Name = "PopUpMenu";
            this.PopUpMenu.Size = new System.Drawing.Size(147, 70);
            // 
            // m_AddSignal
            // 
            this.m_AddSignal.Name = "m_AddSignal";
            this.m_AddSignal.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.m_AddSignal.Size = new System.Drawing.Size(146, 22);
            this.m_AddSignal.Text = "Add";
            this.m_AddSignal.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_Edit
            // 
            this.m_Edit.Name = "m_Edit";
            this.m_Edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_Edit.Size = new System.Drawing.Size(146, 22);
            this.m_Edit.Text = "Edit";
            this.m_Edit.Click += new System.EventHandler(this.m_Edit_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_Remove.Size = new System.Drawing.Size(146, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // UC_TempReg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.Group_Info);
            this.Controls.Add(this.UC_TempRegButtonDetails);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_TempReg";
            this.Size = new System.Drawing.Size(407, 650);
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMaxES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMinES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolSetpointES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_CoolSetpoint)).EndInit();
            this.tabPage_Cool.ResumeLayout(false);
            this.tabPage_Cool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMaxES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMinES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatSetpointES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatSetpoint)).EndInit();
            this.tabPage_Heat.ResumeLayout(false);
            this.tabPage_Heat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_HeatCycle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_AntiFreeze)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MaxFloor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_MinFloor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WebType)).EndInit();
            this.tabPage_Sensor.ResumeLayout(false);
            this.tabPage_Sensor.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoTempReg;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button UC_TempRegButtonDetails;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Sensor;
        private System.Windows.Forms.Label L_TempSource;
        private System.Windows.Forms.ListBox list_TempSource;
        private System.Windows.Forms.Label L_DataLinkSync;
        private System.Windows.Forms.ListBox list_DataLinkSync;
        private System.Windows.Forms.Label L_OutDoorTemp;
        private System.Windows.Forms.ListBox list_OutDoorTemp;
        private System.Windows.Forms.Label L_SensorType;
        private System.Windows.Forms.ComboBox cbo_SensorType;
        private System.Windows.Forms.Label L_OpMode;
        private System.Windows.Forms.ComboBox cbo_OpMode;
        private System.Windows.Forms.Label L_WebType;
        private System.Windows.Forms.NumericUpDown num_WebType;
        private System.Windows.Forms.Label L_MinFloor;
        private System.Windows.Forms.NumericUpDown num_MinFloor;
        private System.Windows.Forms.Label L_MaxFloor;
        private System.Windows.Forms.NumericUpDown num_MaxFloor;
        private System.Windows.Forms.CheckBox chk_AntiFreeze;
        private System.Windows.Forms.NumericUpDown num_AntiFreeze;
        private System.Windows.Forms.CheckBox chk_HeatCycle;
        private System.Windows.Forms.NumericUpDown num_HeatCycle;
        private System.Windows.Forms.TabPage tabPage_Heat;
        private System.Windows.Forms.Label L_HeatOutputs;
        private System.Windows.Forms.ListBox list_HeatOutputs;
        private System.Windows.Forms.Label L_HeatSetpoint;
        private System.Windows.Forms.NumericUpDown num_HeatSetpoint;
        private System.Windows.Forms.Label L_HeatRange;
        private System.Windows.Forms.NumericUpDown num_HeatMin;
        private System.Windows.Forms.NumericUpDown num_HeatMax;
        private System.Windows.Forms.Label L_HeatStop;
        private System.Windows.Forms.ListBox list_HeatStop;
        private System.Windows.Forms.Label L_HeatEsTime;
        private System.Windows.Forms.ListBox list_HeatEsTime;
        private System.Windows.Forms.Label L_HeatSetpointES;
        private System.Windows.Forms.NumericUpDown num_HeatSetpointES;
        private System.Windows.Forms.Label L_HeatRangeES;
        private System.Windows.Forms.NumericUpDown num_HeatMinES;
        private System.Windows.Forms.NumericUpDown num_HeatMaxES;
        private System.Windows.Forms.TabPage tabPage_Cool;
        private System.Windows.Forms.Label L_CoolOutputs;
        private System.Windows.Forms.ListBox list_CoolOutputs;
        private System.Windows.Forms.Label L_CoolSetpoint;
        private System.Windows.Forms.NumericUpDown num_CoolSetpoint;
        private System.Windows.Forms.Label L_CoolRange;
        private System.Windows.Forms.NumericUpDown num_CoolMin;
        private System.Windows.Forms.NumericUpDown num_CoolMax;
        private System.Windows.Forms.Label L_CoolStop;
        private System.Windows.Forms.ListBox list_CoolStop;
        private System.Windows.Forms.Label L_CoolEsTime;
        private System.Windows.Forms.ListBox list_CoolEsTime;
        private System.Windows.Forms.Label L_CoolSetpointES;
        private System.Windows.Forms.NumericUpDown num_CoolSetpointES;
        private System.Windows.Forms.Label L_CoolRangeES;
        private System.Windows.Forms.NumericUpDown num_CoolMinES;
        private System.Windows.Forms.NumericUpDown num_CoolMaxES;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
