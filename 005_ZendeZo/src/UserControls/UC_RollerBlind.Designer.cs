namespace ZendeZo.UserControls
{
    partial class UC_RollerBlind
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
            this.L_InfoRollerBlind = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.UC_RollerBlindButtonDetails = new System.Windows.Forms.Button();
            this.button_help = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_InOut = new System.Windows.Forms.TabPage();
            this.L_RollUp = new System.Windows.Forms.Label();
            this.list_RollUp = new System.Windows.Forms.ListBox();
            this.L_RollDown = new System.Windows.Forms.Label();
            this.list_RollDown = new System.Windows.Forms.ListBox();
            this.L_MotorUp = new System.Windows.Forms.Label();
            this.list_MotorUp = new System.Windows.Forms.ListBox();
            this.L_MotorDown = new System.Windows.Forms.Label();
            this.list_MotorDown = new System.Windows.Forms.ListBox();
            this.L_RealTime = new System.Windows.Forms.Label();
            this.list_RealTime = new System.Windows.Forms.ListBox();
            this.L_RollTime = new System.Windows.Forms.Label();
            this.num_RollTime = new System.Windows.Forms.NumericUpDown();
            this.L_ReverseTime = new System.Windows.Forms.Label();
            this.num_ReverseTime = new System.Windows.Forms.NumericUpDown();
            this.chk_TiltBlinds = new System.Windows.Forms.CheckBox();
            this.tabPage_Sensors = new System.Windows.Forms.TabPage();
            this.L_AneoMeter = new System.Windows.Forms.Label();
            this.list_AneoMeter = new System.Windows.Forms.ListBox();
            this.L_WindRange = new System.Windows.Forms.Label();
            this.num_WindMin = new System.Windows.Forms.NumericUpDown();
            this.num_WindMax = new System.Windows.Forms.NumericUpDown();
            this.L_WindLow = new System.Windows.Forms.Label();
            this.num_WindLowLevel = new System.Windows.Forms.NumericUpDown();
            this.num_WindLowTime = new System.Windows.Forms.NumericUpDown();
            this.L_WindHigh = new System.Windows.Forms.Label();
            this.num_WindHighLevel = new System.Windows.Forms.NumericUpDown();
            this.num_WindHighTime = new System.Windows.Forms.NumericUpDown();
            this.chk_WindUpLimit = new System.Windows.Forms.CheckBox();
            this.chk_WindDownLimit = new System.Windows.Forms.CheckBox();
            this.L_RainSensor = new System.Windows.Forms.Label();
            this.list_RainSensor = new System.Windows.Forms.ListBox();
            this.L_LuxSensor = new System.Windows.Forms.Label();
            this.list_LuxSensor = new System.Windows.Forms.ListBox();
            this.L_LuxRange = new System.Windows.Forms.Label();
            this.num_LuxMin = new System.Windows.Forms.NumericUpDown();
            this.num_LuxMax = new System.Windows.Forms.NumericUpDown();
            this.L_LuxLevels = new System.Windows.Forms.Label();
            this.num_LuxOn = new System.Windows.Forms.NumericUpDown();
            this.num_LuxOff = new System.Windows.Forms.NumericUpDown();
            this.L_LuxTimer = new System.Windows.Forms.Label();
            this.num_LuxTimer = new System.Windows.Forms.NumericUpDown();
            this.L_LuxScale = new System.Windows.Forms.Label();
            this.num_LuxScale = new System.Windows.Forms.NumericUpDown();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_InOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_RollTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ReverseTime)).BeginInit();
            this.tabPage_Sensors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindLowLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindLowTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindHighLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindHighTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxTimer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxScale)).BeginInit();
            this.PopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Info
            // 
            this.Group_Info.Controls.Add(this.L_InfoRollerBlind);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_InfoRollerBlind
            // 
            this.L_InfoRollerBlind.Location = new System.Drawing.Point(6, 16);
            this.L_InfoRollerBlind.Name = "L_InfoRollerBlind";
            this.L_InfoRollerBlind.Size = new System.Drawing.Size(181, 82);
            this.L_InfoRollerBlind.Text = "L_InfoRollerBlind";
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
            // UC_RollerBlindButtonDetails
            // 
            this.UC_RollerBlindButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_RollerBlindButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_RollerBlindButtonDetails.Name = "UC_RollerBlindButtonDetails";
            this.UC_RollerBlindButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_RollerBlindButtonDetails.TabIndex = 2;
            this.UC_RollerBlindButtonDetails.Text = "L";
            this.UC_RollerBlindButtonDetails.UseVisualStyleBackColor = true;
            this.UC_RollerBlindButtonDetails.Enabled = false;
            this.UC_RollerBlindButtonDetails.Click += new System.EventHandler(this.UC_RollerBlindClickEventDetails);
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
            this.tabControl1.Controls.Add(this.tabPage_InOut);
            this.tabControl1.Controls.Add(this.tabPage_Sensors);
            this.tabControl1.Location = new System.Drawing.Point(3, 127);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(394, 523);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage_InOut
            // 
            this.tabPage_InOut.Controls.Add(this.L_RollUp);
            this.tabPage_InOut.Controls.Add(this.list_RollUp);
            this.tabPage_InOut.Controls.Add(this.L_RollDown);
            this.tabPage_InOut.Controls.Add(this.list_RollDown);
            this.tabPage_InOut.Controls.Add(this.L_MotorUp);
            this.tabPage_InOut.Controls.Add(this.list_MotorUp);
            this.tabPage_InOut.Controls.Add(this.L_MotorDown);
            this.tabPage_InOut.Controls.Add(this.list_MotorDown);
            this.tabPage_InOut.Controls.Add(this.L_RealTime);
            this.tabPage_InOut.Controls.Add(this.list_RealTime);
            this.tabPage_InOut.Controls.Add(this.L_RollTime);
            this.tabPage_InOut.Controls.Add(this.num_RollTime);
            this.tabPage_InOut.Controls.Add(this.L_ReverseTime);
            this.tabPage_InOut.Controls.Add(this.num_ReverseTime);
            this.tabPage_InOut.Controls.Add(this.chk_TiltBlinds);
            this.tabPage_InOut.Location = new System.Drawing.Point(4, 22);
            this.tabPage_InOut.Name = "tabPage_InOut";
            this.tabPage_InOut.Size = new System.Drawing.Size(386, 497);
            this.tabPage_InOut.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_InOut.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_InOut.TabIndex = 5;
            this.tabPage_InOut.Text = "tabPage_InOut";
            // 
            // L_RollUp
            // 
            this.L_RollUp.Location = new System.Drawing.Point(6, 6);
            this.L_RollUp.Name = "L_RollUp";
            this.L_RollUp.AutoSize = true;
            this.L_RollUp.Text = "L_RollUp";
            // 
            // list_RollUp
            // 
            this.list_RollUp.BackColor = System.Drawing.SystemColors.Window;
            this.list_RollUp.ContextMenuStrip = this.PopUpMenu;
            this.list_RollUp.FormattingEnabled = true;
            this.list_RollUp.Location = new System.Drawing.Point(6, 22);
            this.list_RollUp.Name = "list_RollUp";
            this.list_RollUp.Size = new System.Drawing.Size(372, 69);
            this.list_RollUp.TabIndex = 6;
            this.list_RollUp.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollUp.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollUp.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollUp.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RollUp.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_RollUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_RollUp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_RollDown
            // 
            this.L_RollDown.Location = new System.Drawing.Point(6, 96);
            this.L_RollDown.Name = "L_RollDown";
            this.L_RollDown.AutoSize = true;
            this.L_RollDown.Text = "L_RollDown";
            // 
            // list_RollDown
            // 
            this.list_RollDown.BackColor = System.Drawing.SystemColors.Window;
            this.list_RollDown.ContextMenuStrip = this.PopUpMenu;
            this.list_RollDown.FormattingEnabled = true;
            this.list_RollDown.Location = new System.Drawing.Point(6, 112);
            this.list_RollDown.Name = "list_RollDown";
            this.list_RollDown.Size = new System.Drawing.Size(372, 69);
            this.list_RollDown.TabIndex = 7;
            this.list_RollDown.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollDown.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollDown.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RollDown.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RollDown.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_RollDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_RollDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_MotorUp
            // 
            this.L_MotorUp.Location = new System.Drawing.Point(6, 186);
            this.L_MotorUp.Name = "L_MotorUp";
            this.L_MotorUp.AutoSize = true;
            this.L_MotorUp.Text = "L_MotorUp";
            // 
            // list_MotorUp
            // 
            this.list_MotorUp.BackColor = System.Drawing.SystemColors.Window;
            this.list_MotorUp.ContextMenuStrip = this.PopUpMenu;
            this.list_MotorUp.FormattingEnabled = true;
            this.list_MotorUp.Location = new System.Drawing.Point(6, 202);
            this.list_MotorUp.Name = "list_MotorUp";
            this.list_MotorUp.Size = new System.Drawing.Size(372, 17);
            this.list_MotorUp.TabIndex = 8;
            this.list_MotorUp.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorUp.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorUp.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorUp.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_MotorUp.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_MotorUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_MotorUp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_MotorDown
            // 
            this.L_MotorDown.Location = new System.Drawing.Point(6, 226);
            this.L_MotorDown.Name = "L_MotorDown";
            this.L_MotorDown.AutoSize = true;
            this.L_MotorDown.Text = "L_MotorDown";
            // 
            // list_MotorDown
            // 
            this.list_MotorDown.BackColor = System.Drawing.SystemColors.Window;
            this.list_MotorDown.ContextMenuStrip = this.PopUpMenu;
            this.list_MotorDown.FormattingEnabled = true;
            this.list_MotorDown.Location = new System.Drawing.Point(6, 242);
            this.list_MotorDown.Name = "list_MotorDown";
            this.list_MotorDown.Size = new System.Drawing.Size(372, 17);
            this.list_MotorDown.TabIndex = 9;
            this.list_MotorDown.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorDown.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorDown.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_MotorDown.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_MotorDown.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_MotorDown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_MotorDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_RealTime
            // 
            this.L_RealTime.Location = new System.Drawing.Point(6, 266);
            this.L_RealTime.Name = "L_RealTime";
            this.L_RealTime.AutoSize = true;
            this.L_RealTime.Text = "L_RealTime";
            // 
            // list_RealTime
            // 
            this.list_RealTime.BackColor = System.Drawing.SystemColors.Window;
            this.list_RealTime.ContextMenuStrip = this.PopUpMenu;
            this.list_RealTime.FormattingEnabled = true;
            this.list_RealTime.Location = new System.Drawing.Point(6, 282);
            this.list_RealTime.Name = "list_RealTime";
            this.list_RealTime.Size = new System.Drawing.Size(372, 56);
            this.list_RealTime.TabIndex = 10;
            this.list_RealTime.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RealTime.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RealTime.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RealTime.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RealTime.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_RealTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_RealTime.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_RollTime
            // 
            this.L_RollTime.Location = new System.Drawing.Point(6, 348);
            this.L_RollTime.Name = "L_RollTime";
            this.L_RollTime.AutoSize = true;
            this.L_RollTime.Text = "L_RollTime";
            // 
            // num_RollTime
            // 
            this.num_RollTime.Location = new System.Drawing.Point(200, 346);
            this.num_RollTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.num_RollTime.Name = "num_RollTime";
            this.num_RollTime.Size = new System.Drawing.Size(70, 20);
            this.num_RollTime.TabIndex = 11;
            this.num_RollTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_RollTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_RollTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_ReverseTime
            // 
            this.L_ReverseTime.Location = new System.Drawing.Point(6, 374);
            this.L_ReverseTime.Name = "L_ReverseTime";
            this.L_ReverseTime.AutoSize = true;
            this.L_ReverseTime.Text = "L_ReverseTime";
            // 
            // num_ReverseTime
            // 
            this.num_ReverseTime.Location = new System.Drawing.Point(200, 372);
            this.num_ReverseTime.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.num_ReverseTime.DecimalPlaces = 1;
            this.num_ReverseTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_ReverseTime.Name = "num_ReverseTime";
            this.num_ReverseTime.Size = new System.Drawing.Size(70, 20);
            this.num_ReverseTime.TabIndex = 12;
            this.num_ReverseTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_ReverseTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_ReverseTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // chk_TiltBlinds
            // 
            this.chk_TiltBlinds.Location = new System.Drawing.Point(6, 400);
            this.chk_TiltBlinds.Name = "chk_TiltBlinds";
            this.chk_TiltBlinds.TabIndex = 13;
            this.chk_TiltBlinds.Text = "chk_TiltBlinds";
            this.chk_TiltBlinds.AutoSize = true;
            this.chk_TiltBlinds.UseVisualStyleBackColor = true;
            this.chk_TiltBlinds.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // tabPage_Sensors
            // 
            this.tabPage_Sensors.Controls.Add(this.L_AneoMeter);
            this.tabPage_Sensors.Controls.Add(this.list_AneoMeter);
            this.tabPage_Sensors.Controls.Add(this.L_WindRange);
            this.tabPage_Sensors.Controls.Add(this.num_WindMin);
            this.tabPage_Sensors.Controls.Add(this.num_WindMax);
            this.tabPage_Sensors.Controls.Add(this.L_WindLow);
            this.tabPage_Sensors.Controls.Add(this.num_WindLowLevel);
            this.tabPage_Sensors.Controls.Add(this.num_WindLowTime);
            this.tabPage_Sensors.Controls.Add(this.L_WindHigh);
            this.tabPage_Sensors.Controls.Add(this.num_WindHighLevel);
            this.tabPage_Sensors.Controls.Add(this.num_WindHighTime);
            this.tabPage_Sensors.Controls.Add(this.chk_WindUpLimit);
            this.tabPage_Sensors.Controls.Add(this.chk_WindDownLimit);
            this.tabPage_Sensors.Controls.Add(this.L_RainSensor);
            this.tabPage_Sensors.Controls.Add(this.list_RainSensor);
            this.tabPage_Sensors.Controls.Add(this.L_LuxSensor);
            this.tabPage_Sensors.Controls.Add(this.list_LuxSensor);
            this.tabPage_Sensors.Controls.Add(this.L_LuxRange);
            this.tabPage_Sensors.Controls.Add(this.num_LuxMin);
            this.tabPage_Sensors.Controls.Add(this.num_LuxMax);
            this.tabPage_Sensors.Controls.Add(this.L_LuxLevels);
            this.tabPage_Sensors.Controls.Add(this.num_LuxOn);
            this.tabPage_Sensors.Controls.Add(this.num_LuxOff);
            this.tabPage_Sensors.Controls.Add(this.L_LuxTimer);
            this.tabPage_Sensors.Controls.Add(this.num_LuxTimer);
            this.tabPage_Sensors.Controls.Add(this.L_LuxScale);
            this.tabPage_Sensors.Controls.Add(this.num_LuxScale);
            this.tabPage_Sensors.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Sensors.Name = "tabPage_Sensors";
            this.tabPage_Sensors.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Sensors.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Sensors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Sensors.TabIndex = 14;
            this.tabPage_Sensors.Text = "tabPage_Sensors";
            // 
            // L_AneoMeter
            // 
            this.L_AneoMeter.Location = new System.Drawing.Point(6, 6);
            this.L_AneoMeter.Name = "L_AneoMeter";
            this.L_AneoMeter.AutoSize = true;
            this.L_AneoMeter.Text = "L_AneoMeter";
            // 
            // list_AneoMeter
            // 
            this.list_AneoMeter.BackColor = System.Drawing.SystemColors.Window;
            this.list_AneoMeter.ContextMenuStrip = this.PopUpMenu;
            this.list_AneoMeter.FormattingEnabled = true;
            this.list_AneoMeter.Location = new System.Drawing.Point(6, 22);
            this.list_AneoMeter.Name = "list_AneoMeter";
            this.list_AneoMeter.Size = new System.Drawing.Size(372, 17);
            this.list_AneoMeter.TabIndex = 15;
            this.list_AneoMeter.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AneoMeter.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AneoMeter.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AneoMeter.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_AneoMeter.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_AneoMeter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_AneoMeter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_WindRange
            // 
            this.L_WindRange.Location = new System.Drawing.Point(6, 48);
            this.L_WindRange.Name = "L_WindRange";
            this.L_WindRange.AutoSize = true;
            this.L_WindRange.Text = "L_WindRange";
            // 
            // num_WindMin
            // 
            this.num_WindMin.Location = new System.Drawing.Point(200, 46);
            this.num_WindMin.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_WindMin.Name = "num_WindMin";
            this.num_WindMin.Size = new System.Drawing.Size(70, 20);
            this.num_WindMin.TabIndex = 16;
            this.num_WindMin.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindMin.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindMin.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_WindMax
            // 
            this.num_WindMax.Location = new System.Drawing.Point(280, 46);
            this.num_WindMax.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_WindMax.Name = "num_WindMax";
            this.num_WindMax.Size = new System.Drawing.Size(70, 20);
            this.num_WindMax.TabIndex = 17;
            this.num_WindMax.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindMax.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindMax.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_WindLow
            // 
            this.L_WindLow.Location = new System.Drawing.Point(6, 74);
            this.L_WindLow.Name = "L_WindLow";
            this.L_WindLow.AutoSize = true;
            this.L_WindLow.Text = "L_WindLow";
            // 
            // num_WindLowLevel
            // 
            this.num_WindLowLevel.Location = new System.Drawing.Point(200, 72);
            this.num_WindLowLevel.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_WindLowLevel.Name = "num_WindLowLevel";
            this.num_WindLowLevel.Size = new System.Drawing.Size(70, 20);
            this.num_WindLowLevel.TabIndex = 18;
            this.num_WindLowLevel.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindLowLevel.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindLowLevel.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_WindLowTime
            // 
            this.num_WindLowTime.Location = new System.Drawing.Point(280, 72);
            this.num_WindLowTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_WindLowTime.Name = "num_WindLowTime";
            this.num_WindLowTime.Size = new System.Drawing.Size(70, 20);
            this.num_WindLowTime.TabIndex = 19;
            this.num_WindLowTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindLowTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindLowTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_WindHigh
            // 
            this.L_WindHigh.Location = new System.Drawing.Point(6, 100);
            this.L_WindHigh.Name = "L_WindHigh";
            this.L_WindHigh.AutoSize = true;
            this.L_WindHigh.Text = "L_WindHigh";
            // 
            // num_WindHighLevel
            // 
            this.num_WindHighLevel.Location = new System.Drawing.Point(200, 98);
            this.num_WindHighLevel.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_WindHighLevel.Name = "num_WindHighLevel";
            this.num_WindHighLevel.Size = new System.Drawing.Size(70, 20);
            this.num_WindHighLevel.TabIndex = 20;
            this.num_WindHighLevel.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindHighLevel.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindHighLevel.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_WindHighTime
            // 
            this.num_WindHighTime.Location = new System.Drawing.Point(280, 98);
            this.num_WindHighTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_WindHighTime.Name = "num_WindHighTime";
            this.num_WindHighTime.Size = new System.Drawing.Size(70, 20);
            this.num_WindHighTime.TabIndex = 21;
            this.num_WindHighTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_WindHighTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_WindHighTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // chk_WindUpLimit
            // 
            this.chk_WindUpLimit.Location = new System.Drawing.Point(6, 126);
            this.chk_WindUpLimit.Name = "chk_WindUpLimit";
            this.chk_WindUpLimit.TabIndex = 22;
            this.chk_WindUpLimit.Text = "chk_WindUpLimit";
            this.chk_WindUpLimit.AutoSize = true;
            this.chk_WindUpLimit.UseVisualStyleBackColor = true;
            this.chk_WindUpLimit.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // chk_WindDownLimit
            // 
            this.chk_WindDownLimit.Location = new System.Drawing.Point(200, 126);
            this.chk_WindDownLimit.Name = "chk_WindDownLimit";
            this.chk_WindDownLimit.TabIndex = 23;
            this.chk_WindDownLimit.Text = "chk_WindDownLimit";
            this.chk_WindDownLimit.AutoSize = true;
            this.chk_WindDownLimit.UseVisualStyleBackColor = true;
            this.chk_WindDownLimit.CheckedChanged += new System.EventHandler(this.num_ValueChanged);
            // 
            // L_RainSensor
            // 
            this.L_RainSensor.Location = new System.Drawing.Point(6, 154);
            this.L_RainSensor.Name = "L_RainSensor";
            this.L_RainSensor.AutoSize = true;
            this.L_RainSensor.Text = "L_RainSensor";
            // 
            // list_RainSensor
            // 
            this.list_RainSensor.BackColor = System.Drawing.SystemColors.Window;
            this.list_RainSensor.ContextMenuStrip = this.PopUpMenu;
            this.list_RainSensor.FormattingEnabled = true;
            this.list_RainSensor.Location = new System.Drawing.Point(6, 170);
            this.list_RainSensor.Name = "list_RainSensor";
            this.list_RainSensor.Size = new System.Drawing.Size(372, 17);
            this.list_RainSensor.TabIndex = 24;
            this.list_RainSensor.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RainSensor.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RainSensor.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RainSensor.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RainSensor.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_RainSensor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_RainSensor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_LuxSensor
            // 
            this.L_LuxSensor.Location = new System.Drawing.Point(6, 198);
            this.L_LuxSensor.Name = "L_LuxSensor";
            this.L_LuxSensor.AutoSize = true;
            this.L_LuxSensor.Text = "L_LuxSensor";
            // 
            // list_LuxSensor
            // 
            this.list_LuxSensor.BackColor = System.Drawing.SystemColors.Window;
            this.list_LuxSensor.ContextMenuStrip = this.PopUpMenu;
            this.list_LuxSensor.FormattingEnabled = true;
            this.list_LuxSensor.Location = new System.Drawing.Point(6, 214);
            this.list_LuxSensor.Name = "list_LuxSensor";
            this.list_LuxSensor.Size = new System.Drawing.Size(372, 17);
            this.list_LuxSensor.TabIndex = 25;
            this.list_LuxSensor.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_LuxSensor.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_LuxSensor.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_LuxSensor.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_LuxSensor.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_LuxSensor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_LuxSensor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_LuxRange
            // 
            this.L_LuxRange.Location = new System.Drawing.Point(6, 242);
            this.L_LuxRange.Name = "L_LuxRange";
            this.L_LuxRange.AutoSize = true;
            this.L_LuxRange.Text = "L_LuxRange";
            // 
            // num_LuxMin
            // 
            this.num_LuxMin.Location = new System.Drawing.Point(200, 240);
            this.num_LuxMin.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
            this.num_LuxMin.Name = "num_LuxMin";
            this.num_LuxMin.Size = new System.Drawing.Size(75, 20);
            this.num_LuxMin.TabIndex = 26;
            this.num_LuxMin.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxMin.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxMin.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_LuxMax
            // 
            this.num_LuxMax.Location = new System.Drawing.Point(280, 240);
            this.num_LuxMax.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
            this.num_LuxMax.Name = "num_LuxMax";
            this.num_LuxMax.Size = new System.Drawing.Size(75, 20);
            this.num_LuxMax.TabIndex = 27;
            this.num_LuxMax.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxMax.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxMax.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_LuxLevels
            // 
            this.L_LuxLevels.Location = new System.Drawing.Point(6, 268);
            this.L_LuxLevels.Name = "L_LuxLevels";
            this.L_LuxLevels.AutoSize = true;
            this.L_LuxLevels.Text = "L_LuxLevels";
            // 
            // num_LuxOn
            // 
            this.num_LuxOn.Location = new System.Drawing.Point(200, 266);
            this.num_LuxOn.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
            this.num_LuxOn.Name = "num_LuxOn";
            this.num_LuxOn.Size = new System.Drawing.Size(75, 20);
            this.num_LuxOn.TabIndex = 28;
            this.num_LuxOn.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxOn.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxOn.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_LuxOff
            // 
            this.num_LuxOff.Location = new System.Drawing.Point(280, 266);
            this.num_LuxOff.Maximum = new decimal(new int[] { 300000, 0, 0, 0 });
            this.num_LuxOff.Name = "num_LuxOff";
            this.num_LuxOff.Size = new System.Drawing.Size(75, 20);
            this.num_LuxOff.TabIndex = 29;
            this.num_LuxOff.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxOff.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxOff.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_LuxTimer
            // 
            this.L_LuxTimer.Location = new System.Drawing.Point(6, 294);
            this.L_LuxTimer.Name = "L_LuxTimer";
            this.L_LuxTimer.AutoSize = true;
            this.L_LuxTimer.Text = "L_LuxTimer";
            // 
            // num_LuxTimer
            // 
            this.num_LuxTimer.Location = new System.Drawing.Point(200, 292);
            this.num_LuxTimer.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.num_LuxTimer.Name = "num_LuxTimer";
            this.num_LuxTimer.Size = new System.Drawing.Size(70, 20);
            this.num_LuxTimer.TabIndex = 30;
            this.num_LuxTimer.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxTimer.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxTimer.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_LuxScale
            // 
            this.L_LuxScale.Location = new System.Drawing.Point(6, 320);
            this.L_LuxScale.Name = "L_LuxScale";
            this.L_LuxScale.AutoSize = true;
            this.L_LuxScale.Text = "L_LuxScale";
            // 
            // num_LuxScale
            // 
            this.num_LuxScale.Location = new System.Drawing.Point(200, 318);
            this.num_LuxScale.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.num_LuxScale.Name = "num_LuxScale";
            this.num_LuxScale.Size = new System.Drawing.Size(70, 20);
            this.num_LuxScale.TabIndex = 31;
            this.num_LuxScale.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_LuxScale.Enter += new System.EventHandler(this.num_Enter);
            this.num_LuxScale.Leave += new System.EventHandler(this.num_Leave);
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
            // UC_RollerBlind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.Group_Info);
            this.Controls.Add(this.UC_RollerBlindButtonDetails);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_RollerBlind";
            this.Size = new System.Drawing.Size(407, 650);
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxTimer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LuxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindHighTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindHighLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindLowTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindLowLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_WindMin)).EndInit();
            this.tabPage_Sensors.ResumeLayout(false);
            this.tabPage_Sensors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_ReverseTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_RollTime)).EndInit();
            this.tabPage_InOut.ResumeLayout(false);
            this.tabPage_InOut.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoRollerBlind;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button UC_RollerBlindButtonDetails;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_InOut;
        private System.Windows.Forms.Label L_RollUp;
        private System.Windows.Forms.ListBox list_RollUp;
        private System.Windows.Forms.Label L_RollDown;
        private System.Windows.Forms.ListBox list_RollDown;
        private System.Windows.Forms.Label L_MotorUp;
        private System.Windows.Forms.ListBox list_MotorUp;
        private System.Windows.Forms.Label L_MotorDown;
        private System.Windows.Forms.ListBox list_MotorDown;
        private System.Windows.Forms.Label L_RealTime;
        private System.Windows.Forms.ListBox list_RealTime;
        private System.Windows.Forms.Label L_RollTime;
        private System.Windows.Forms.NumericUpDown num_RollTime;
        private System.Windows.Forms.Label L_ReverseTime;
        private System.Windows.Forms.NumericUpDown num_ReverseTime;
        private System.Windows.Forms.CheckBox chk_TiltBlinds;
        private System.Windows.Forms.TabPage tabPage_Sensors;
        private System.Windows.Forms.Label L_AneoMeter;
        private System.Windows.Forms.ListBox list_AneoMeter;
        private System.Windows.Forms.Label L_WindRange;
        private System.Windows.Forms.NumericUpDown num_WindMin;
        private System.Windows.Forms.NumericUpDown num_WindMax;
        private System.Windows.Forms.Label L_WindLow;
        private System.Windows.Forms.NumericUpDown num_WindLowLevel;
        private System.Windows.Forms.NumericUpDown num_WindLowTime;
        private System.Windows.Forms.Label L_WindHigh;
        private System.Windows.Forms.NumericUpDown num_WindHighLevel;
        private System.Windows.Forms.NumericUpDown num_WindHighTime;
        private System.Windows.Forms.CheckBox chk_WindUpLimit;
        private System.Windows.Forms.CheckBox chk_WindDownLimit;
        private System.Windows.Forms.Label L_RainSensor;
        private System.Windows.Forms.ListBox list_RainSensor;
        private System.Windows.Forms.Label L_LuxSensor;
        private System.Windows.Forms.ListBox list_LuxSensor;
        private System.Windows.Forms.Label L_LuxRange;
        private System.Windows.Forms.NumericUpDown num_LuxMin;
        private System.Windows.Forms.NumericUpDown num_LuxMax;
        private System.Windows.Forms.Label L_LuxLevels;
        private System.Windows.Forms.NumericUpDown num_LuxOn;
        private System.Windows.Forms.NumericUpDown num_LuxOff;
        private System.Windows.Forms.Label L_LuxTimer;
        private System.Windows.Forms.NumericUpDown num_LuxTimer;
        private System.Windows.Forms.Label L_LuxScale;
        private System.Windows.Forms.NumericUpDown num_LuxScale;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
