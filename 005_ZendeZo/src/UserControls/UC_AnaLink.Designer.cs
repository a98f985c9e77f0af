namespace ZendeZo.UserControls
{
    partial class UC_AnaLink
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_AnaLink));
            this.G_FxAnaLink = new System.Windows.Forms.GroupBox();
            this.L_InfoAnaLink = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.button_help = new System.Windows.Forms.Button();
            this.list_Outputs = new System.Windows.Forms.ListBox();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.L_Outputs = new System.Windows.Forms.Label();
            this.L_StopInputs = new System.Windows.Forms.Label();
            this.list_StopInputs = new System.Windows.Forms.ListBox();
            this.L_Sensor_Ranges = new System.Windows.Forms.Label();
            this.L_Sensor = new System.Windows.Forms.Label();
            this.list_Sensor = new System.Windows.Forms.ListBox();
            this.G_AnalinkInput = new System.Windows.Forms.GroupBox();
            this.L_PrimaryLimits = new System.Windows.Forms.Label();
            this.L_off2 = new System.Windows.Forms.Label();
            this.L_SecondLimits = new System.Windows.Forms.Label();
            this.L_on2 = new System.Windows.Forms.Label();
            this.L_Off1 = new System.Windows.Forms.Label();
            this.num_SecondaryHighLimit = new System.Windows.Forms.NumericUpDown();
            this.num_SecondaryLowLimit = new System.Windows.Forms.NumericUpDown();
            this.L_on1 = new System.Windows.Forms.Label();
            this.list_SetLim2 = new System.Windows.Forms.ListBox();
            this.chk_InvertLim = new System.Windows.Forms.CheckBox();
            this.num_HighLimit = new System.Windows.Forms.NumericUpDown();
            this.L_SetLim2inputs = new System.Windows.Forms.Label();
            this.num_LowLimit = new System.Windows.Forms.NumericUpDown();
            this.UC_AnalinkButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_FxAnaLink.SuspendLayout();
            this.PopUpMenu.SuspendLayout();
            this.G_AnalinkInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SecondaryHighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SecondaryLowLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HighLimit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LowLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // G_FxAnaLink
            // 
            this.G_FxAnaLink.BackColor = System.Drawing.Color.Transparent;
            this.G_FxAnaLink.Controls.Add(this.L_InfoAnaLink);
            this.G_FxAnaLink.Controls.Add(this.L_FunctionName);
            this.G_FxAnaLink.Controls.Add(this.Txt_Name);
            this.G_FxAnaLink.Location = new System.Drawing.Point(3, 3);
            this.G_FxAnaLink.Name = "G_FxAnaLink";
            this.G_FxAnaLink.Size = new System.Drawing.Size(394, 112);
            this.G_FxAnaLink.TabIndex = 0;
            this.G_FxAnaLink.TabStop = false;
            this.G_FxAnaLink.Text = "AnaLink";
            // 
            // L_InfoAnaLink
            // 
            this.L_InfoAnaLink.Location = new System.Drawing.Point(6, 16);
            this.L_InfoAnaLink.Name = "L_InfoAnaLink";
            this.L_InfoAnaLink.Size = new System.Drawing.Size(181, 82);
            this.L_InfoAnaLink.TabIndex = 5;
            this.L_InfoAnaLink.Text = "L_Info";
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.Size = new System.Drawing.Size(47, 13);
            this.L_FunctionName.TabIndex = 1;
            this.L_FunctionName.Text = "L_Name";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(209, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(178, 20);
            this.Txt_Name.TabIndex = 0;
            this.Txt_Name.Click += new System.EventHandler(this.txt_Click_Enter_Hover);
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Enter += new System.EventHandler(this.txt_Click_Enter_Hover);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.txt_Click_Enter_Hover);
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 4;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // list_Outputs
            // 
            this.list_Outputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_Outputs.ContextMenuStrip = this.PopUpMenu;
            this.list_Outputs.FormattingEnabled = true;
            this.list_Outputs.Location = new System.Drawing.Point(15, 558);
            this.list_Outputs.Name = "list_Outputs";
            this.list_Outputs.Size = new System.Drawing.Size(360, 82);
            this.list_Outputs.TabIndex = 3;
            this.list_Outputs.Click += new System.EventHandler(this.list_click_enter_hover);
            this.list_Outputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Outputs.Enter += new System.EventHandler(this.list_click_enter_hover);
            this.list_Outputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Output_KeyDown);
            this.list_Outputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_Outputs_KeyUp);
            this.list_Outputs.Leave += new System.EventHandler(this.list_Leave);
            this.list_Outputs.MouseHover += new System.EventHandler(this.list_click_enter_hover);
            // 
            // PopUpMenu
            // 
            this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Add,
            this.m_Edit,
            this.m_Remove});
            this.PopUpMenu.Name = "contextMenuStrip1";
            this.PopUpMenu.Size = new System.Drawing.Size(142, 70);
            // 
            // m_Add
            // 
            this.m_Add.Image = ((System.Drawing.Image)(resources.GetObject("m_Add.Image")));
            this.m_Add.Name = "m_Add";
            this.m_Add.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_Add.Size = new System.Drawing.Size(141, 22);
            this.m_Add.Text = "Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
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
            // L_Outputs
            // 
            this.L_Outputs.AutoSize = true;
            this.L_Outputs.BackColor = System.Drawing.Color.Transparent;
            this.L_Outputs.Location = new System.Drawing.Point(15, 542);
            this.L_Outputs.Name = "L_Outputs";
            this.L_Outputs.Size = new System.Drawing.Size(51, 13);
            this.L_Outputs.TabIndex = 23;
            this.L_Outputs.Text = "L_Output";
            // 
            // L_StopInputs
            // 
            this.L_StopInputs.AutoSize = true;
            this.L_StopInputs.BackColor = System.Drawing.Color.Transparent;
            this.L_StopInputs.Location = new System.Drawing.Point(15, 428);
            this.L_StopInputs.Name = "L_StopInputs";
            this.L_StopInputs.Size = new System.Drawing.Size(73, 13);
            this.L_StopInputs.TabIndex = 9;
            this.L_StopInputs.Text = "L_StopOutput";
            // 
            // list_StopInputs
            // 
            this.list_StopInputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_StopInputs.ContextMenuStrip = this.PopUpMenu;
            this.list_StopInputs.FormattingEnabled = true;
            this.list_StopInputs.Location = new System.Drawing.Point(15, 444);
            this.list_StopInputs.Name = "list_StopInputs";
            this.list_StopInputs.Size = new System.Drawing.Size(360, 82);
            this.list_StopInputs.TabIndex = 2;
            this.list_StopInputs.Click += new System.EventHandler(this.list_click_enter_hover);
            this.list_StopInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StopInputs.Enter += new System.EventHandler(this.list_click_enter_hover);
            this.list_StopInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Stop_KeyDown);
            this.list_StopInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StopInputs_KeyUp);
            this.list_StopInputs.Leave += new System.EventHandler(this.list_Leave);
            this.list_StopInputs.MouseHover += new System.EventHandler(this.list_click_enter_hover);
            // 
            // L_Sensor_Ranges
            // 
            this.L_Sensor_Ranges.AutoSize = true;
            this.L_Sensor_Ranges.BackColor = System.Drawing.Color.Transparent;
            this.L_Sensor_Ranges.Location = new System.Drawing.Point(12, 61);
            this.L_Sensor_Ranges.Name = "L_Sensor_Ranges";
            this.L_Sensor_Ranges.Size = new System.Drawing.Size(95, 13);
            this.L_Sensor_Ranges.TabIndex = 12;
            this.L_Sensor_Ranges.Text = "L_Sensor_Ranges";
            // 
            // L_Sensor
            // 
            this.L_Sensor.AutoSize = true;
            this.L_Sensor.BackColor = System.Drawing.Color.Transparent;
            this.L_Sensor.Location = new System.Drawing.Point(12, 20);
            this.L_Sensor.Name = "L_Sensor";
            this.L_Sensor.Size = new System.Drawing.Size(52, 13);
            this.L_Sensor.TabIndex = 11;
            this.L_Sensor.Text = "L_Sensor";
            // 
            // list_Sensor
            // 
            this.list_Sensor.BackColor = System.Drawing.SystemColors.Window;
            this.list_Sensor.ContextMenuStrip = this.PopUpMenu;
            this.list_Sensor.FormattingEnabled = true;
            this.list_Sensor.Location = new System.Drawing.Point(12, 36);
            this.list_Sensor.Name = "list_Sensor";
            this.list_Sensor.Size = new System.Drawing.Size(360, 17);
            this.list_Sensor.TabIndex = 0;
            this.list_Sensor.Click += new System.EventHandler(this.list_click_enter_hover);
            this.list_Sensor.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Sensor.Enter += new System.EventHandler(this.list_click_enter_hover);
            this.list_Sensor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Sensor_KeyDown);
            this.list_Sensor.Leave += new System.EventHandler(this.list_Leave);
            this.list_Sensor.MouseHover += new System.EventHandler(this.list_click_enter_hover);
            // 
            // G_AnalinkInput
            // 
            this.G_AnalinkInput.BackColor = System.Drawing.Color.Transparent;
            this.G_AnalinkInput.Controls.Add(this.L_PrimaryLimits);
            this.G_AnalinkInput.Controls.Add(this.L_off2);
            this.G_AnalinkInput.Controls.Add(this.L_SecondLimits);
            this.G_AnalinkInput.Controls.Add(this.L_Sensor_Ranges);
            this.G_AnalinkInput.Controls.Add(this.L_on2);
            this.G_AnalinkInput.Controls.Add(this.L_Off1);
            this.G_AnalinkInput.Controls.Add(this.num_SecondaryHighLimit);
            this.G_AnalinkInput.Controls.Add(this.L_Sensor);
            this.G_AnalinkInput.Controls.Add(this.num_SecondaryLowLimit);
            this.G_AnalinkInput.Controls.Add(this.list_Sensor);
            this.G_AnalinkInput.Controls.Add(this.L_on1);
            this.G_AnalinkInput.Controls.Add(this.list_SetLim2);
            this.G_AnalinkInput.Controls.Add(this.chk_InvertLim);
            this.G_AnalinkInput.Controls.Add(this.num_HighLimit);
            this.G_AnalinkInput.Controls.Add(this.L_SetLim2inputs);
            this.G_AnalinkInput.Controls.Add(this.num_LowLimit);
            this.G_AnalinkInput.Location = new System.Drawing.Point(3, 145);
            this.G_AnalinkInput.Name = "G_AnalinkInput";
            this.G_AnalinkInput.Size = new System.Drawing.Size(394, 269);
            this.G_AnalinkInput.TabIndex = 1;
            this.G_AnalinkInput.TabStop = false;
            this.G_AnalinkInput.Text = "group_Input";
            // 
            // L_PrimaryLimits
            // 
            this.L_PrimaryLimits.AutoSize = true;
            this.L_PrimaryLimits.BackColor = System.Drawing.Color.Transparent;
            this.L_PrimaryLimits.Location = new System.Drawing.Point(196, 79);
            this.L_PrimaryLimits.Name = "L_PrimaryLimits";
            this.L_PrimaryLimits.Size = new System.Drawing.Size(79, 13);
            this.L_PrimaryLimits.TabIndex = 8;
            this.L_PrimaryLimits.Text = "L_PrimaryLimits";
            // 
            // L_off2
            // 
            this.L_off2.AutoSize = true;
            this.L_off2.Location = new System.Drawing.Point(195, 227);
            this.L_off2.Name = "L_off2";
            this.L_off2.Size = new System.Drawing.Size(35, 13);
            this.L_off2.TabIndex = 21;
            this.L_off2.Text = "label1";
            // 
            // L_SecondLimits
            // 
            this.L_SecondLimits.AutoSize = true;
            this.L_SecondLimits.Location = new System.Drawing.Point(192, 209);
            this.L_SecondLimits.Name = "L_SecondLimits";
            this.L_SecondLimits.Size = new System.Drawing.Size(82, 13);
            this.L_SecondLimits.TabIndex = 16;
            this.L_SecondLimits.Text = "L_SecondLimits";
            // 
            // L_on2
            // 
            this.L_on2.AutoSize = true;
            this.L_on2.Location = new System.Drawing.Point(292, 227);
            this.L_on2.Name = "L_on2";
            this.L_on2.Size = new System.Drawing.Size(35, 13);
            this.L_on2.TabIndex = 19;
            this.L_on2.Text = "label1";
            // 
            // L_Off1
            // 
            this.L_Off1.AutoSize = true;
            this.L_Off1.Location = new System.Drawing.Point(197, 98);
            this.L_Off1.Name = "L_Off1";
            this.L_Off1.Size = new System.Drawing.Size(35, 13);
            this.L_Off1.TabIndex = 20;
            this.L_Off1.Text = "label1";
            // 
            // num_SecondaryHighLimit
            // 
            this.num_SecondaryHighLimit.DecimalPlaces = 1;
            this.num_SecondaryHighLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_SecondaryHighLimit.Location = new System.Drawing.Point(195, 243);
            this.num_SecondaryHighLimit.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_SecondaryHighLimit.Name = "num_SecondaryHighLimit";
            this.num_SecondaryHighLimit.Size = new System.Drawing.Size(80, 20);
            this.num_SecondaryHighLimit.TabIndex = 4;
            this.num_SecondaryHighLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_SecondaryHighLimit.ValueChanged += new System.EventHandler(this.num_SecondaryHighLimit_ValueChanged);
            this.num_SecondaryHighLimit.Click += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_SecondaryHighLimit.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_SecondaryHighLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_SecondLim_max_KeyDown);
            this.num_SecondaryHighLimit.Leave += new System.EventHandler(this.num_Leave);
            // 
            // num_SecondaryLowLimit
            // 
            this.num_SecondaryLowLimit.DecimalPlaces = 1;
            this.num_SecondaryLowLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_SecondaryLowLimit.Location = new System.Drawing.Point(292, 243);
            this.num_SecondaryLowLimit.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_SecondaryLowLimit.Name = "num_SecondaryLowLimit";
            this.num_SecondaryLowLimit.Size = new System.Drawing.Size(80, 20);
            this.num_SecondaryLowLimit.TabIndex = 5;
            this.num_SecondaryLowLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_SecondaryLowLimit.ValueChanged += new System.EventHandler(this.num_SecondaryLowLimit_ValueChanged);
            this.num_SecondaryLowLimit.Click += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_SecondaryLowLimit.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_SecondaryLowLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_SecondLim_min_KeyDown);
            this.num_SecondaryLowLimit.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_on1
            // 
            this.L_on1.AutoSize = true;
            this.L_on1.Location = new System.Drawing.Point(291, 100);
            this.L_on1.Name = "L_on1";
            this.L_on1.Size = new System.Drawing.Size(35, 13);
            this.L_on1.TabIndex = 18;
            this.L_on1.Text = "label1";
            // 
            // list_SetLim2
            // 
            this.list_SetLim2.ContextMenuStrip = this.PopUpMenu;
            this.list_SetLim2.FormattingEnabled = true;
            this.list_SetLim2.Location = new System.Drawing.Point(12, 150);
            this.list_SetLim2.Name = "list_SetLim2";
            this.list_SetLim2.Size = new System.Drawing.Size(360, 43);
            this.list_SetLim2.TabIndex = 3;
            this.list_SetLim2.Click += new System.EventHandler(this.list_click_enter_hover);
            this.list_SetLim2.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_SetLim2.Enter += new System.EventHandler(this.list_click_enter_hover);
            this.list_SetLim2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_SetLim2_KeyDown);
            this.list_SetLim2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_SetLim2_KeyUp);
            this.list_SetLim2.Leave += new System.EventHandler(this.list_Leave);
            this.list_SetLim2.MouseHover += new System.EventHandler(this.list_click_enter_hover);
            // 
            // chk_InvertLim
            // 
            this.chk_InvertLim.AutoSize = true;
            this.chk_InvertLim.Location = new System.Drawing.Point(12, 99);
            this.chk_InvertLim.Name = "chk_InvertLim";
            this.chk_InvertLim.Size = new System.Drawing.Size(93, 17);
            this.chk_InvertLim.TabIndex = 0;
            this.chk_InvertLim.Text = "chk_InvertLim";
            this.chk_InvertLim.UseVisualStyleBackColor = true;
            this.chk_InvertLim.CheckedChanged += new System.EventHandler(this.chk_InvertLim_CheckedChanged);
            this.chk_InvertLim.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_InvertLim_KeyDown);
            // 
            // num_HighLimit
            // 
            this.num_HighLimit.DecimalPlaces = 1;
            this.num_HighLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_HighLimit.Location = new System.Drawing.Point(197, 114);
            this.num_HighLimit.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_HighLimit.Name = "num_HighLimit";
            this.num_HighLimit.Size = new System.Drawing.Size(80, 20);
            this.num_HighLimit.TabIndex = 1;
            this.num_HighLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_HighLimit.ValueChanged += new System.EventHandler(this.num_HighLimit_ValueChanged);
            this.num_HighLimit.Click += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_HighLimit.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_HighLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_PrimaryLim_max_KeyDown);
            this.num_HighLimit.Leave += new System.EventHandler(this.num_Leave);
            // 
            // L_SetLim2inputs
            // 
            this.L_SetLim2inputs.AutoSize = true;
            this.L_SetLim2inputs.BackColor = System.Drawing.Color.Transparent;
            this.L_SetLim2inputs.Location = new System.Drawing.Point(12, 134);
            this.L_SetLim2inputs.Name = "L_SetLim2inputs";
            this.L_SetLim2inputs.Size = new System.Drawing.Size(96, 13);
            this.L_SetLim2inputs.TabIndex = 17;
            this.L_SetLim2inputs.Text = "L_SecondaryLimits";
            // 
            // num_LowLimit
            // 
            this.num_LowLimit.DecimalPlaces = 1;
            this.num_LowLimit.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.num_LowLimit.Location = new System.Drawing.Point(292, 114);
            this.num_LowLimit.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_LowLimit.Name = "num_LowLimit";
            this.num_LowLimit.Size = new System.Drawing.Size(80, 20);
            this.num_LowLimit.TabIndex = 2;
            this.num_LowLimit.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.num_LowLimit.ValueChanged += new System.EventHandler(this.num_LowLimit_ValueChanged);
            this.num_LowLimit.Click += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_LowLimit.Enter += new System.EventHandler(this.num_Click_Enter_Hover);
            this.num_LowLimit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.num_PrimaryLim_min_KeyDown);
            this.num_LowLimit.Leave += new System.EventHandler(this.num_Leave);
            // 
            // UC_AnalinkButtonDetails
            // 
            this.UC_AnalinkButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_AnalinkButtonDetails.BackgroundImage")));
            this.UC_AnalinkButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_AnalinkButtonDetails.Enabled = false;
            this.UC_AnalinkButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_AnalinkButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_AnalinkButtonDetails.Name = "UC_AnalinkButtonDetails";
            this.UC_AnalinkButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_AnalinkButtonDetails.TabIndex = 36;
            this.UC_AnalinkButtonDetails.UseVisualStyleBackColor = true;
            this.UC_AnalinkButtonDetails.Click += new System.EventHandler(this.UC_AnalinkClickEventDetails);
            // 
            // UC_AnaLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_AnalinkButtonDetails);
            this.Controls.Add(this.list_Outputs);
            this.Controls.Add(this.L_Outputs);
            this.Controls.Add(this.G_AnalinkInput);
            this.Controls.Add(this.L_StopInputs);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.list_StopInputs);
            this.Controls.Add(this.G_FxAnaLink);
            this.Name = "UC_AnaLink";
            this.Size = new System.Drawing.Size(400, 650);
            this.G_FxAnaLink.ResumeLayout(false);
            this.G_FxAnaLink.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.G_AnalinkInput.ResumeLayout(false);
            this.G_AnalinkInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_SecondaryHighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_SecondaryLowLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_HighLimit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_LowLimit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox G_FxAnaLink;
        private System.Windows.Forms.Label L_InfoAnaLink;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.Label L_Sensor_Ranges;
        private System.Windows.Forms.Label L_Sensor;
        private System.Windows.Forms.ListBox list_Sensor;
        private System.Windows.Forms.GroupBox G_AnalinkInput;
        private System.Windows.Forms.Label L_SetLim2inputs;
        private System.Windows.Forms.NumericUpDown num_SecondaryHighLimit;
        private System.Windows.Forms.NumericUpDown num_SecondaryLowLimit;
        private System.Windows.Forms.ListBox list_SetLim2;
        private System.Windows.Forms.Label L_SecondLimits;
        private System.Windows.Forms.ListBox list_Outputs;
        private System.Windows.Forms.Label L_Outputs;
        private System.Windows.Forms.NumericUpDown num_HighLimit;
        private System.Windows.Forms.NumericUpDown num_LowLimit;
        private System.Windows.Forms.Label L_StopInputs;
        private System.Windows.Forms.ListBox list_StopInputs;
        private System.Windows.Forms.Label L_PrimaryLimits;
        private System.Windows.Forms.CheckBox chk_InvertLim;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_Add;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Label L_off2;
        private System.Windows.Forms.Label L_Off1;
        private System.Windows.Forms.Label L_on2;
        private System.Windows.Forms.Label L_on1;
        private System.Windows.Forms.Button UC_AnalinkButtonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
