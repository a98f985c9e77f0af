namespace ZendeZo.UserControls
{
    partial class UC_Alarm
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
            this.L_InfoAlarm = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.UC_AlarmButtonDetails = new System.Windows.Forms.Button();
            this.button_help = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Inputs = new System.Windows.Forms.TabPage();
            this.L_AlarmInputs = new System.Windows.Forms.Label();
            this.list_AlarmInputs = new System.Windows.Forms.ListBox();
            this.L_AlarmStart = new System.Windows.Forms.Label();
            this.list_AlarmStart = new System.Windows.Forms.ListBox();
            this.L_FilterInput = new System.Windows.Forms.Label();
            this.num_FilterInput = new System.Windows.Forms.NumericUpDown();
            this.G_Zone = new System.Windows.Forms.GroupBox();
            this.L_ZoneInputs = new System.Windows.Forms.Label();
            this.list_ZoneInputs = new System.Windows.Forms.ListBox();
            this.L_ZoneStart = new System.Windows.Forms.Label();
            this.list_ZoneStart = new System.Windows.Forms.ListBox();
            this.L_FilterZone = new System.Windows.Forms.Label();
            this.num_FilterZone = new System.Windows.Forms.NumericUpDown();
            this.tabPage_Outputs = new System.Windows.Forms.TabPage();
            this.L_Siren = new System.Windows.Forms.Label();
            this.list_Siren = new System.Windows.Forms.ListBox();
            this.L_Status = new System.Windows.Forms.Label();
            this.list_Status = new System.Windows.Forms.ListBox();
            this.L_Buzzer = new System.Windows.Forms.Label();
            this.list_Buzzer = new System.Windows.Forms.ListBox();
            this.L_FlashOutputs = new System.Windows.Forms.Label();
            this.list_FlashOutputs = new System.Windows.Forms.ListBox();
            this.L_FlashInterval = new System.Windows.Forms.Label();
            this.num_FlashInterval = new System.Windows.Forms.NumericUpDown();
            this.G_Times = new System.Windows.Forms.GroupBox();
            this.L_ArmTime = new System.Windows.Forms.Label();
            this.num_ArmTime = new System.Windows.Forms.NumericUpDown();
            this.L_SirenTime = new System.Windows.Forms.Label();
            this.num_SirenTime = new System.Windows.Forms.NumericUpDown();
            this.L_SirenOnTime = new System.Windows.Forms.Label();
            this.num_SirenOnTime = new System.Windows.Forms.NumericUpDown();
            this.L_SirenOffTime = new System.Windows.Forms.Label();
            this.num_SirenOffTime = new System.Windows.Forms.NumericUpDown();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_Inputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FilterInput)).BeginInit();
            this.G_Zone.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FilterZone)).BeginInit();
            this.tabPage_Outputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FlashInterval)).BeginInit();
            this.G_Times.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_ArmTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenOnTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenOffTime)).BeginInit();
            this.PopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Info
            // 
            this.Group_Info.Controls.Add(this.L_InfoAlarm);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_InfoAlarm
            // 
            this.L_InfoAlarm.Location = new System.Drawing.Point(6, 16);
            this.L_InfoAlarm.Name = "L_InfoAlarm";
            this.L_InfoAlarm.Size = new System.Drawing.Size(181, 82);
            this.L_InfoAlarm.Text = "L_InfoAlarm";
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
            // UC_AlarmButtonDetails
            // 
            this.UC_AlarmButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_AlarmButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_AlarmButtonDetails.Name = "UC_AlarmButtonDetails";
            this.UC_AlarmButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_AlarmButtonDetails.TabIndex = 2;
            this.UC_AlarmButtonDetails.Text = "L";
            this.UC_AlarmButtonDetails.UseVisualStyleBackColor = true;
            this.UC_AlarmButtonDetails.Enabled = false;
            this.UC_AlarmButtonDetails.Click += new System.EventHandler(this.UC_AlarmClickEventDetails);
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
            this.tabControl1.Controls.Add(this.tabPage_Inputs);
            this.tabControl1.Controls.Add(this.tabPage_Outputs);
            this.tabControl1.Location = new System.Drawing.Point(3, 127);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(394, 523);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage_Inputs
            // 
            this.tabPage_Inputs.Controls.Add(this.L_AlarmInputs);
            this.tabPage_Inputs.Controls.Add(this.list_AlarmInputs);
            this.tabPage_Inputs.Controls.Add(this.L_AlarmStart);
            this.tabPage_Inputs.Controls.Add(this.list_AlarmStart);
            this.tabPage_Inputs.Controls.Add(this.L_FilterInput);
            this.tabPage_Inputs.Controls.Add(this.num_FilterInput);
            this.tabPage_Inputs.Controls.Add(this.G_Zone);
            this.tabPage_Inputs.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Inputs.Name = "tabPage_Inputs";
            this.tabPage_Inputs.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Inputs.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Inputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Inputs.TabIndex = 5;
            this.tabPage_Inputs.Text = "tabPage_Inputs";
            // 
            // L_AlarmInputs
            // 
            this.L_AlarmInputs.Location = new System.Drawing.Point(6, 6);
            this.L_AlarmInputs.Name = "L_AlarmInputs";
            this.L_AlarmInputs.AutoSize = true;
            this.L_AlarmInputs.Text = "L_AlarmInputs";
            // 
            // list_AlarmInputs
            // 
            this.list_AlarmInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_AlarmInputs.ContextMenuStrip = this.PopUpMenu;
            this.list_AlarmInputs.FormattingEnabled = true;
            this.list_AlarmInputs.Location = new System.Drawing.Point(6, 22);
            this.list_AlarmInputs.Name = "list_AlarmInputs";
            this.list_AlarmInputs.Size = new System.Drawing.Size(372, 95);
            this.list_AlarmInputs.TabIndex = 6;
            this.list_AlarmInputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmInputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmInputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_AlarmInputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_AlarmInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_AlarmInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_AlarmStart
            // 
            this.L_AlarmStart.Location = new System.Drawing.Point(6, 122);
            this.L_AlarmStart.Name = "L_AlarmStart";
            this.L_AlarmStart.AutoSize = true;
            this.L_AlarmStart.Text = "L_AlarmStart";
            // 
            // list_AlarmStart
            // 
            this.list_AlarmStart.BackColor = System.Drawing.SystemColors.Window;
            this.list_AlarmStart.ContextMenuStrip = this.PopUpMenu;
            this.list_AlarmStart.FormattingEnabled = true;
            this.list_AlarmStart.Location = new System.Drawing.Point(6, 138);
            this.list_AlarmStart.Name = "list_AlarmStart";
            this.list_AlarmStart.Size = new System.Drawing.Size(372, 17);
            this.list_AlarmStart.TabIndex = 7;
            this.list_AlarmStart.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmStart.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmStart.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_AlarmStart.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_AlarmStart.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_AlarmStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_AlarmStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_FilterInput
            // 
            this.L_FilterInput.Location = new System.Drawing.Point(6, 166);
            this.L_FilterInput.Name = "L_FilterInput";
            this.L_FilterInput.AutoSize = true;
            this.L_FilterInput.Text = "L_FilterInput";
            // 
            // num_FilterInput
            // 
            this.num_FilterInput.Location = new System.Drawing.Point(200, 164);
            this.num_FilterInput.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_FilterInput.Name = "num_FilterInput";
            this.num_FilterInput.Size = new System.Drawing.Size(60, 20);
            this.num_FilterInput.TabIndex = 8;
            this.num_FilterInput.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_FilterInput.Enter += new System.EventHandler(this.num_Enter);
            this.num_FilterInput.Leave += new System.EventHandler(this.num_Leave);
            // 
            // G_Zone
            // 
            this.G_Zone.Controls.Add(this.L_ZoneInputs);
            this.G_Zone.Controls.Add(this.list_ZoneInputs);
            this.G_Zone.Controls.Add(this.L_ZoneStart);
            this.G_Zone.Controls.Add(this.list_ZoneStart);
            this.G_Zone.Controls.Add(this.L_FilterZone);
            this.G_Zone.Controls.Add(this.num_FilterZone);
            this.G_Zone.Location = new System.Drawing.Point(3, 192);
            this.G_Zone.Name = "G_Zone";
            this.G_Zone.Size = new System.Drawing.Size(380, 200);
            this.G_Zone.TabIndex = 9;
            this.G_Zone.TabStop = false;
            this.G_Zone.Text = "G_Zone";
            // 
            // L_ZoneInputs
            // 
            this.L_ZoneInputs.Location = new System.Drawing.Point(6, 16);
            this.L_ZoneInputs.Name = "L_ZoneInputs";
            this.L_ZoneInputs.AutoSize = true;
            this.L_ZoneInputs.Text = "L_ZoneInputs";
            // 
            // list_ZoneInputs
            // 
            this.list_ZoneInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_ZoneInputs.ContextMenuStrip = this.PopUpMenu;
            this.list_ZoneInputs.FormattingEnabled = true;
            this.list_ZoneInputs.Location = new System.Drawing.Point(6, 32);
            this.list_ZoneInputs.Name = "list_ZoneInputs";
            this.list_ZoneInputs.Size = new System.Drawing.Size(366, 95);
            this.list_ZoneInputs.TabIndex = 10;
            this.list_ZoneInputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneInputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneInputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_ZoneInputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_ZoneInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_ZoneInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_ZoneStart
            // 
            this.L_ZoneStart.Location = new System.Drawing.Point(6, 132);
            this.L_ZoneStart.Name = "L_ZoneStart";
            this.L_ZoneStart.AutoSize = true;
            this.L_ZoneStart.Text = "L_ZoneStart";
            // 
            // list_ZoneStart
            // 
            this.list_ZoneStart.BackColor = System.Drawing.SystemColors.Window;
            this.list_ZoneStart.ContextMenuStrip = this.PopUpMenu;
            this.list_ZoneStart.FormattingEnabled = true;
            this.list_ZoneStart.Location = new System.Drawing.Point(6, 148);
            this.list_ZoneStart.Name = "list_ZoneStart";
            this.list_ZoneStart.Size = new System.Drawing.Size(366, 17);
            this.list_ZoneStart.TabIndex = 11;
            this.list_ZoneStart.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneStart.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneStart.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ZoneStart.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_ZoneStart.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_ZoneStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_ZoneStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_FilterZone
            // 
            this.L_FilterZone.Location = new System.Drawing.Point(6, 176);
            this.L_FilterZone.Name = "L_FilterZone";
            this.L_FilterZone.AutoSize = true;
            this.L_FilterZone.Text = "L_FilterZone";
            // 
            // num_FilterZone
            // 
            this.num_FilterZone.Location = new System.Drawing.Point(194, 174);
            this.num_FilterZone.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_FilterZone.Name = "num_FilterZone";
            this.num_FilterZone.Size = new System.Drawing.Size(60, 20);
            this.num_FilterZone.TabIndex = 12;
            this.num_FilterZone.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_FilterZone.Enter += new System.EventHandler(this.num_Enter);
            this.num_FilterZone.Leave += new System.EventHandler(this.num_Leave);
            // 
            // tabPage_Outputs
            // 
            this.tabPage_Outputs.Controls.Add(this.L_Siren);
            this.tabPage_Outputs.Controls.Add(this.list_Siren);
            this.tabPage_Outputs.Controls.Add(this.L_Status);
            this.tabPage_Outputs.Controls.Add(this.list_Status);
            this.tabPage_Outputs.Controls.Add(this.L_Buzzer);
            this.tabPage_Outputs.Controls.Add(this.list_Buzzer);
            this.tabPage_Outputs.Controls.Add(this.L_FlashOutputs);
            this.tabPage_Outputs.Controls.Add(this.list_FlashOutputs);
            this.tabPage_Outputs.Controls.Add(this.L_FlashInterval);
            this.tabPage_Outputs.Controls.Add(this.num_FlashInterval);
            this.tabPage_Outputs.Controls.Add(this.G_Times);
            this.tabPage_Outputs.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Outputs.Name = "tabPage_Outputs";
            this.tabPage_Outputs.Size = new System.Drawing.Size(386, 497);
            this.tabPage_Outputs.BackColor = System.Drawing.Color.Wheat;
            this.tabPage_Outputs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Outputs.TabIndex = 13;
            this.tabPage_Outputs.Text = "tabPage_Outputs";
            // 
            // L_Siren
            // 
            this.L_Siren.Location = new System.Drawing.Point(6, 6);
            this.L_Siren.Name = "L_Siren";
            this.L_Siren.AutoSize = true;
            this.L_Siren.Text = "L_Siren";
            // 
            // list_Siren
            // 
            this.list_Siren.BackColor = System.Drawing.SystemColors.Window;
            this.list_Siren.ContextMenuStrip = this.PopUpMenu;
            this.list_Siren.FormattingEnabled = true;
            this.list_Siren.Location = new System.Drawing.Point(6, 22);
            this.list_Siren.Name = "list_Siren";
            this.list_Siren.Size = new System.Drawing.Size(372, 17);
            this.list_Siren.TabIndex = 14;
            this.list_Siren.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Siren.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Siren.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Siren.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Siren.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_Siren.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_Siren.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_Status
            // 
            this.L_Status.Location = new System.Drawing.Point(6, 46);
            this.L_Status.Name = "L_Status";
            this.L_Status.AutoSize = true;
            this.L_Status.Text = "L_Status";
            // 
            // list_Status
            // 
            this.list_Status.BackColor = System.Drawing.SystemColors.Window;
            this.list_Status.ContextMenuStrip = this.PopUpMenu;
            this.list_Status.FormattingEnabled = true;
            this.list_Status.Location = new System.Drawing.Point(6, 62);
            this.list_Status.Name = "list_Status";
            this.list_Status.Size = new System.Drawing.Size(372, 17);
            this.list_Status.TabIndex = 15;
            this.list_Status.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Status.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Status.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Status.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Status.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_Status.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_Status.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_Buzzer
            // 
            this.L_Buzzer.Location = new System.Drawing.Point(6, 86);
            this.L_Buzzer.Name = "L_Buzzer";
            this.L_Buzzer.AutoSize = true;
            this.L_Buzzer.Text = "L_Buzzer";
            // 
            // list_Buzzer
            // 
            this.list_Buzzer.BackColor = System.Drawing.SystemColors.Window;
            this.list_Buzzer.ContextMenuStrip = this.PopUpMenu;
            this.list_Buzzer.FormattingEnabled = true;
            this.list_Buzzer.Location = new System.Drawing.Point(6, 102);
            this.list_Buzzer.Name = "list_Buzzer";
            this.list_Buzzer.Size = new System.Drawing.Size(372, 17);
            this.list_Buzzer.TabIndex = 16;
            this.list_Buzzer.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Buzzer.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Buzzer.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_Buzzer.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Buzzer.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_Buzzer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_Buzzer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_FlashOutputs
            // 
            this.L_FlashOutputs.Location = new System.Drawing.Point(6, 126);
            this.L_FlashOutputs.Name = "L_FlashOutputs";
            this.L_FlashOutputs.AutoSize = true;
            this.L_FlashOutputs.Text = "L_FlashOutputs";
            // 
            // list_FlashOutputs
            // 
            this.list_FlashOutputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_FlashOutputs.ContextMenuStrip = this.PopUpMenu;
            this.list_FlashOutputs.FormattingEnabled = true;
            this.list_FlashOutputs.Location = new System.Drawing.Point(6, 142);
            this.list_FlashOutputs.Name = "list_FlashOutputs";
            this.list_FlashOutputs.Size = new System.Drawing.Size(372, 82);
            this.list_FlashOutputs.TabIndex = 17;
            this.list_FlashOutputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_FlashOutputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_FlashOutputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_FlashOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_FlashOutputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_FlashOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_FlashOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_FlashInterval
            // 
            this.L_FlashInterval.Location = new System.Drawing.Point(6, 234);
            this.L_FlashInterval.Name = "L_FlashInterval";
            this.L_FlashInterval.AutoSize = true;
            this.L_FlashInterval.Text = "L_FlashInterval";
            // 
            // num_FlashInterval
            // 
            this.num_FlashInterval.Location = new System.Drawing.Point(200, 232);
            this.num_FlashInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.num_FlashInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_FlashInterval.Name = "num_FlashInterval";
            this.num_FlashInterval.Size = new System.Drawing.Size(70, 20);
            this.num_FlashInterval.TabIndex = 18;
            this.num_FlashInterval.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_FlashInterval.Enter += new System.EventHandler(this.num_Enter);
            this.num_FlashInterval.Leave += new System.EventHandler(this.num_Leave);
            // 
            // G_Times
            // 
            this.G_Times.Controls.Add(this.L_ArmTime);
            this.G_Times.Controls.Add(this.num_ArmTime);
            this.G_Times.Controls.Add(this.L_SirenTime);
            this.G_Times.Controls.Add(this.num_SirenTime);
            this.G_Times.Controls.Add(this.L_SirenOnTime);
            this.G_Times.Controls.Add(this.num_SirenOnTime);
            this.G_Times.Controls.Add(this.L_SirenOffTime);
            this.G_Times.Controls.Add(this.num_SirenOffTime);
            this.G_Times.Location = new System.Drawing.Point(3, 262);
            this.G_Times.Name = "G_Times";
            this.G_Times.Size = new System.Drawing.Size(380, 130);
            this.G_Times.TabIndex = 19;
            this.G_Times.TabStop = false;
            this.G_Times.Text = "G_Times";
            // 
            // L_ArmTime
            // 
            this.L_ArmTime.Location = new System.Drawing.Point(6, 22);
            this.L_ArmTime.Name = "L_ArmTime";
            this.L_ArmTime.AutoSize = true;
            this.L_ArmTime.Text = "L_ArmTime";
            // 
            // num_ArmTime
            // 
            this.num_ArmTime.Location = new System.Drawing.Point(194, 20);
            this.num_ArmTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.num_ArmTime.Name = "num_ArmTime";
            this.num_ArmTime.Size = new System.Drawing.Size(70, 20);
            this.num_ArmTime.TabIndex = 20;
            this.num_ArmTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_ArmTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_ArmTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_SirenTime
            // 
            this.L_SirenTime.Location = new System.Drawing.Point(6, 48);
            this.L_SirenTime.Name = "L_SirenTime";
            this.L_SirenTime.AutoSize = true;
            this.L_SirenTime.Text = "L_SirenTime";
            // 
            // num_SirenTime
            // 
            this.num_SirenTime.Location = new System.Drawing.Point(194, 46);
            this.num_SirenTime.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.num_SirenTime.Name = "num_SirenTime";
            this.num_SirenTime.Size = new System.Drawing.Size(70, 20);
            this.num_SirenTime.TabIndex = 21;
            this.num_SirenTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_SirenTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_SirenTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_SirenOnTime
            // 
            this.L_SirenOnTime.Location = new System.Drawing.Point(6, 74);
            this.L_SirenOnTime.Name = "L_SirenOnTime";
            this.L_SirenOnTime.AutoSize = true;
            this.L_SirenOnTime.Text = "L_SirenOnTime";
            // 
            // num_SirenOnTime
            // 
            this.num_SirenOnTime.Location = new System.Drawing.Point(194, 72);
            this.num_SirenOnTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_SirenOnTime.Name = "num_SirenOnTime";
            this.num_SirenOnTime.Size = new System.Drawing.Size(70, 20);
            this.num_SirenOnTime.TabIndex = 22;
            this.num_SirenOnTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_SirenOnTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_SirenOnTime.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_SirenOffTime
            // 
            this.L_SirenOffTime.Location = new System.Drawing.Point(6, 100);
            this.L_SirenOffTime.Name = "L_SirenOffTime";
            this.L_SirenOffTime.AutoSize = true;
            this.L_SirenOffTime.Text = "L_SirenOffTime";
            // 
            // num_SirenOffTime
            // 
            this.num_SirenOffTime.Location = new System.Drawing.Point(194, 98);
            this.num_SirenOffTime.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_SirenOffTime.Name = "num_SirenOffTime";
            this.num_SirenOffTime.Size = new System.Drawing.Size(70, 20);
            this.num_SirenOffTime.TabIndex = 23;
            this.num_SirenOffTime.ValueChanged += new System.EventHandler(this.num_ValueChanged);
            this.num_SirenOffTime.Enter += new System.EventHandler(this.num_Enter);
            this.num_SirenOffTime.Leave += new System.EventHandler(this.num_Leave);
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
            // UC_Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.Group_Info);
            this.Controls.Add(this.UC_AlarmButtonDetails);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.tabControl1);
            this.Name = "UC_Alarm";
            this.Size = new System.Drawing.Size(407, 650);
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenOffTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenOnTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SirenTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_ArmTime)).EndInit();
            this.G_Times.ResumeLayout(false);
            this.G_Times.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FlashInterval)).EndInit();
            this.tabPage_Outputs.ResumeLayout(false);
            this.tabPage_Outputs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FilterZone)).EndInit();
            this.G_Zone.ResumeLayout(false);
            this.G_Zone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_FilterInput)).EndInit();
            this.tabPage_Inputs.ResumeLayout(false);
            this.tabPage_Inputs.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoAlarm;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button UC_AlarmButtonDetails;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Inputs;
        private System.Windows.Forms.Label L_AlarmInputs;
        private System.Windows.Forms.ListBox list_AlarmInputs;
        private System.Windows.Forms.Label L_AlarmStart;
        private System.Windows.Forms.ListBox list_AlarmStart;
        private System.Windows.Forms.Label L_FilterInput;
        private System.Windows.Forms.NumericUpDown num_FilterInput;
        private System.Windows.Forms.GroupBox G_Zone;
        private System.Windows.Forms.Label L_ZoneInputs;
        private System.Windows.Forms.ListBox list_ZoneInputs;
        private System.Windows.Forms.Label L_ZoneStart;
        private System.Windows.Forms.ListBox list_ZoneStart;
        private System.Windows.Forms.Label L_FilterZone;
        private System.Windows.Forms.NumericUpDown num_FilterZone;
        private System.Windows.Forms.TabPage tabPage_Outputs;
        private System.Windows.Forms.Label L_Siren;
        private System.Windows.Forms.ListBox list_Siren;
        private System.Windows.Forms.Label L_Status;
        private System.Windows.Forms.ListBox list_Status;
        private System.Windows.Forms.Label L_Buzzer;
        private System.Windows.Forms.ListBox list_Buzzer;
        private System.Windows.Forms.Label L_FlashOutputs;
        private System.Windows.Forms.ListBox list_FlashOutputs;
        private System.Windows.Forms.Label L_FlashInterval;
        private System.Windows.Forms.NumericUpDown num_FlashInterval;
        private System.Windows.Forms.GroupBox G_Times;
        private System.Windows.Forms.Label L_ArmTime;
        private System.Windows.Forms.NumericUpDown num_ArmTime;
        private System.Windows.Forms.Label L_SirenTime;
        private System.Windows.Forms.NumericUpDown num_SirenTime;
        private System.Windows.Forms.Label L_SirenOnTime;
        private System.Windows.Forms.NumericUpDown num_SirenOnTime;
        private System.Windows.Forms.Label L_SirenOffTime;
        private System.Windows.Forms.NumericUpDown num_SirenOffTime;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
