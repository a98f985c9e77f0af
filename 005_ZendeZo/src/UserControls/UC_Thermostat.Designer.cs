namespace ZendeZo.UserControls
{
    partial class UC_Thermostat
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Thermostat));
            this.button_help = new System.Windows.Forms.Button();
            this.Group_Info = new System.Windows.Forms.GroupBox();
            this.L_InfoThermostat = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.G_RealTimeSignals = new System.Windows.Forms.GroupBox();
            this.list_RealTimeSignals = new System.Windows.Forms.ListBox();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.Group_ModuleConfig = new System.Windows.Forms.GroupBox();
            this.list_ThermostatNightSetback = new System.Windows.Forms.ListBox();
            this.L_ThermostatNightSetback = new System.Windows.Forms.Label();
            this.list_ThermostatInput = new System.Windows.Forms.ListBox();
            this.L_ThermostatInput = new System.Windows.Forms.Label();
            this.Group_Output = new System.Windows.Forms.GroupBox();
            this.list_HeatOutputs = new System.Windows.Forms.ListBox();
            this.L_HeatOutputs = new System.Windows.Forms.Label();
            this.L_StopInputs = new System.Windows.Forms.Label();
            this.list_StopInputs = new System.Windows.Forms.ListBox();
            this.UC_ThermostatButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.G_RealTimeSignals.SuspendLayout();
            this.PopUpMenu.SuspendLayout();
            this.Group_ModuleConfig.SuspendLayout();
            this.Group_Output.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 34;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // Group_Info
            // 
            this.Group_Info.Controls.Add(this.L_InfoThermostat);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_InfoThermostat
            // 
            this.L_InfoThermostat.Location = new System.Drawing.Point(6, 16);
            this.L_InfoThermostat.Name = "L_InfoThermostat";
            this.L_InfoThermostat.Size = new System.Drawing.Size(181, 82);
            this.L_InfoThermostat.TabIndex = 6;
            this.L_InfoThermostat.Text = "L_Info";
            // 
            // L_FunctionName
            // 
            this.L_FunctionName.AutoSize = true;
            this.L_FunctionName.Location = new System.Drawing.Point(209, 16);
            this.L_FunctionName.Name = "L_FunctionName";
            this.L_FunctionName.Size = new System.Drawing.Size(47, 13);
            this.L_FunctionName.TabIndex = 0;
            this.L_FunctionName.Text = "L_Name";
            // 
            // Txt_Name
            // 
            this.Txt_Name.Location = new System.Drawing.Point(209, 32);
            this.Txt_Name.Name = "Txt_Name";
            this.Txt_Name.Size = new System.Drawing.Size(178, 20);
            this.Txt_Name.TabIndex = 0;
            this.Txt_Name.Click += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_Name_Enter);
            // 
            // G_RealTimeSignals
            // 
            this.G_RealTimeSignals.BackColor = System.Drawing.Color.Transparent;
            this.G_RealTimeSignals.Controls.Add(this.list_RealTimeSignals);
            this.G_RealTimeSignals.Location = new System.Drawing.Point(3, 567);
            this.G_RealTimeSignals.Name = "G_RealTimeSignals";
            this.G_RealTimeSignals.Size = new System.Drawing.Size(394, 80);
            this.G_RealTimeSignals.TabIndex = 3;
            this.G_RealTimeSignals.TabStop = false;
            this.G_RealTimeSignals.Text = "Group_Realtime";
            // 
            // list_RealTimeSignals
            // 
            this.list_RealTimeSignals.BackColor = System.Drawing.SystemColors.Window;
            this.list_RealTimeSignals.ContextMenuStrip = this.PopUpMenu;
            this.list_RealTimeSignals.FormattingEnabled = true;
            this.list_RealTimeSignals.Location = new System.Drawing.Point(12, 19);
            this.list_RealTimeSignals.Name = "list_RealTimeSignals";
            this.list_RealTimeSignals.Size = new System.Drawing.Size(360, 56);
            this.list_RealTimeSignals.TabIndex = 0;
            this.list_RealTimeSignals.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RealTimeSignals.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RealTimeSignals.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_RealTimeSignals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_TimeSignals_KeyDown);
            this.list_RealTimeSignals.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_RealTimeSignals_KeyUp);
            this.list_RealTimeSignals.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_RealTimeSignals.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // PopUpMenu
            // 
            this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddSignal,
            this.m_Edit,
            this.m_Remove});
            this.PopUpMenu.Name = "contextMenuStrip1";
            this.PopUpMenu.Size = new System.Drawing.Size(147, 70);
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
            this.m_Edit.Text = "Edit";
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
            // Group_ModuleConfig
            // 
            this.Group_ModuleConfig.Controls.Add(this.list_ThermostatNightSetback);
            this.Group_ModuleConfig.Controls.Add(this.L_ThermostatNightSetback);
            this.Group_ModuleConfig.Controls.Add(this.list_ThermostatInput);
            this.Group_ModuleConfig.Controls.Add(this.L_ThermostatInput);
            this.Group_ModuleConfig.Location = new System.Drawing.Point(3, 145);
            this.Group_ModuleConfig.Name = "Group_ModuleConfig";
            this.Group_ModuleConfig.Size = new System.Drawing.Size(394, 122);
            this.Group_ModuleConfig.TabIndex = 1;
            this.Group_ModuleConfig.TabStop = false;
            this.Group_ModuleConfig.Text = "Group_ModuleConfig";
            // 
            // list_ThermostatNightSetback
            // 
            this.list_ThermostatNightSetback.BackColor = System.Drawing.SystemColors.Window;
            this.list_ThermostatNightSetback.ContextMenuStrip = this.PopUpMenu;
            this.list_ThermostatNightSetback.FormattingEnabled = true;
            this.list_ThermostatNightSetback.Location = new System.Drawing.Point(12, 86);
            this.list_ThermostatNightSetback.Name = "list_ThermostatNightSetback";
            this.list_ThermostatNightSetback.Size = new System.Drawing.Size(360, 17);
            this.list_ThermostatNightSetback.TabIndex = 1;
            this.list_ThermostatNightSetback.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ThermostatNightSetback.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_ThermostatNightSetback.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ThermostatNightSetback.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_ThermostatNightSetback.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_ThermostatNightSetback.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // L_ThermostatNightSetback
            // 
            this.L_ThermostatNightSetback.AutoSize = true;
            this.L_ThermostatNightSetback.BackColor = System.Drawing.Color.Transparent;
            this.L_ThermostatNightSetback.Location = new System.Drawing.Point(12, 70);
            this.L_ThermostatNightSetback.Name = "L_ThermostatNightSetback";
            this.L_ThermostatNightSetback.Size = new System.Drawing.Size(75, 13);
            this.L_ThermostatNightSetback.TabIndex = 7;
            this.L_ThermostatNightSetback.Text = "L_NightSetbat";
            // 
            // list_ThermostatInput
            // 
            this.list_ThermostatInput.BackColor = System.Drawing.SystemColors.Window;
            this.list_ThermostatInput.ContextMenuStrip = this.PopUpMenu;
            this.list_ThermostatInput.FormattingEnabled = true;
            this.list_ThermostatInput.Location = new System.Drawing.Point(12, 36);
            this.list_ThermostatInput.Name = "list_ThermostatInput";
            this.list_ThermostatInput.Size = new System.Drawing.Size(360, 17);
            this.list_ThermostatInput.TabIndex = 0;
            this.list_ThermostatInput.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ThermostatInput.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_ThermostatInput.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_ThermostatInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_ThermostatInput.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_ThermostatInput.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // L_ThermostatInput
            // 
            this.L_ThermostatInput.AutoSize = true;
            this.L_ThermostatInput.BackColor = System.Drawing.Color.Transparent;
            this.L_ThermostatInput.Location = new System.Drawing.Point(12, 20);
            this.L_ThermostatInput.Name = "L_ThermostatInput";
            this.L_ThermostatInput.Size = new System.Drawing.Size(72, 13);
            this.L_ThermostatInput.TabIndex = 5;
            this.L_ThermostatInput.Text = "L_Thermostat";
            // 
            // Group_Output
            // 
            this.Group_Output.Controls.Add(this.list_HeatOutputs);
            this.Group_Output.Controls.Add(this.L_HeatOutputs);
            this.Group_Output.Controls.Add(this.L_StopInputs);
            this.Group_Output.Controls.Add(this.list_StopInputs);
            this.Group_Output.Location = new System.Drawing.Point(3, 291);
            this.Group_Output.Name = "Group_Output";
            this.Group_Output.Size = new System.Drawing.Size(394, 242);
            this.Group_Output.TabIndex = 2;
            this.Group_Output.TabStop = false;
            this.Group_Output.Text = "group_Output";
            // 
            // list_HeatOutputs
            // 
            this.list_HeatOutputs.BackColor = System.Drawing.SystemColors.Window;
            this.list_HeatOutputs.ContextMenuStrip = this.PopUpMenu;
            this.list_HeatOutputs.FormattingEnabled = true;
            this.list_HeatOutputs.Location = new System.Drawing.Point(12, 149);
            this.list_HeatOutputs.Name = "list_HeatOutputs";
            this.list_HeatOutputs.Size = new System.Drawing.Size(360, 82);
            this.list_HeatOutputs.TabIndex = 1;
            this.list_HeatOutputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatOutputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_HeatOutputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_HeatOutputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_HeatOutputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_HeatOutputs_KeyUp);
            this.list_HeatOutputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_HeatOutputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // L_HeatOutputs
            // 
            this.L_HeatOutputs.AutoSize = true;
            this.L_HeatOutputs.BackColor = System.Drawing.Color.Transparent;
            this.L_HeatOutputs.Location = new System.Drawing.Point(12, 133);
            this.L_HeatOutputs.Name = "L_HeatOutputs";
            this.L_HeatOutputs.Size = new System.Drawing.Size(51, 13);
            this.L_HeatOutputs.TabIndex = 23;
            this.L_HeatOutputs.Text = "L_Output";
            // 
            // L_StopInputs
            // 
            this.L_StopInputs.AutoSize = true;
            this.L_StopInputs.BackColor = System.Drawing.Color.Transparent;
            this.L_StopInputs.Location = new System.Drawing.Point(12, 22);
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
            this.list_StopInputs.Location = new System.Drawing.Point(12, 38);
            this.list_StopInputs.Name = "list_StopInputs";
            this.list_StopInputs.Size = new System.Drawing.Size(360, 82);
            this.list_StopInputs.TabIndex = 0;
            this.list_StopInputs.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StopInputs.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StopInputs.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StopInputs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_StopInputs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StopInputs_KeyUp);
            this.list_StopInputs.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_StopInputs.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // UC_ThermostatButtonDetails
            // 
            this.UC_ThermostatButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_ThermostatButtonDetails.BackgroundImage")));
            this.UC_ThermostatButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_ThermostatButtonDetails.Enabled = false;
            this.UC_ThermostatButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_ThermostatButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_ThermostatButtonDetails.Name = "UC_ThermostatButtonDetails";
            this.UC_ThermostatButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_ThermostatButtonDetails.TabIndex = 44;
            this.UC_ThermostatButtonDetails.UseVisualStyleBackColor = true;
            this.UC_ThermostatButtonDetails.Click += new System.EventHandler(this.UC_ThermostatClickEventDetails);
            // 
            // UC_Thermostat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_ThermostatButtonDetails);
            this.Controls.Add(this.Group_ModuleConfig);
            this.Controls.Add(this.Group_Output);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_RealTimeSignals);
            this.Controls.Add(this.Group_Info);
            this.Name = "UC_Thermostat";
            this.Size = new System.Drawing.Size(400, 650);
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.G_RealTimeSignals.ResumeLayout(false);
            this.PopUpMenu.ResumeLayout(false);
            this.Group_ModuleConfig.ResumeLayout(false);
            this.Group_ModuleConfig.PerformLayout();
            this.Group_Output.ResumeLayout(false);
            this.Group_Output.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoThermostat;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.GroupBox G_RealTimeSignals;
        private System.Windows.Forms.ListBox list_RealTimeSignals;
        private System.Windows.Forms.GroupBox Group_ModuleConfig;
        private System.Windows.Forms.ListBox list_ThermostatNightSetback;
        private System.Windows.Forms.Label L_ThermostatNightSetback;
        private System.Windows.Forms.ListBox list_ThermostatInput;
        private System.Windows.Forms.Label L_ThermostatInput;
        private System.Windows.Forms.GroupBox Group_Output;
        private System.Windows.Forms.ListBox list_HeatOutputs;
        private System.Windows.Forms.Label L_HeatOutputs;
        private System.Windows.Forms.Label L_StopInputs;
        private System.Windows.Forms.ListBox list_StopInputs;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Button UC_ThermostatButtonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
