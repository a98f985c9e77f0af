namespace ZendeZo.UserControls
{
    partial class UC_EnergyMeter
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
            this.L_InfoEnergyMeter = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.UC_EnergyMeterButtonDetails = new System.Windows.Forms.Button();
            this.button_help = new System.Windows.Forms.Button();
            this.G_Meter = new System.Windows.Forms.GroupBox();
            this.L_DataChannel = new System.Windows.Forms.Label();
            this.list_DataChannel = new System.Windows.Forms.ListBox();
            this.L_LogSignals = new System.Windows.Forms.Label();
            this.list_LogSignals = new System.Windows.Forms.ListBox();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.Group_Info.SuspendLayout();
            this.G_Meter.SuspendLayout();
            this.PopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Info
            // 
            this.Group_Info.Controls.Add(this.L_InfoEnergyMeter);
            this.Group_Info.Controls.Add(this.L_FunctionName);
            this.Group_Info.Controls.Add(this.Txt_Name);
            this.Group_Info.Location = new System.Drawing.Point(3, 3);
            this.Group_Info.Name = "Group_Info";
            this.Group_Info.Size = new System.Drawing.Size(394, 112);
            this.Group_Info.TabIndex = 0;
            this.Group_Info.TabStop = false;
            this.Group_Info.Text = "Group_Info";
            // 
            // L_InfoEnergyMeter
            // 
            this.L_InfoEnergyMeter.Location = new System.Drawing.Point(6, 16);
            this.L_InfoEnergyMeter.Name = "L_InfoEnergyMeter";
            this.L_InfoEnergyMeter.Size = new System.Drawing.Size(181, 82);
            this.L_InfoEnergyMeter.Text = "L_InfoEnergyMeter";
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
            // UC_EnergyMeterButtonDetails
            // 
            this.UC_EnergyMeterButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_EnergyMeterButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_EnergyMeterButtonDetails.Name = "UC_EnergyMeterButtonDetails";
            this.UC_EnergyMeterButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_EnergyMeterButtonDetails.TabIndex = 2;
            this.UC_EnergyMeterButtonDetails.Text = "L";
            this.UC_EnergyMeterButtonDetails.UseVisualStyleBackColor = true;
            this.UC_EnergyMeterButtonDetails.Enabled = false;
            this.UC_EnergyMeterButtonDetails.Click += new System.EventHandler(this.UC_EnergyMeterClickEventDetails);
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
            // G_Meter
            // 
            this.G_Meter.Controls.Add(this.L_DataChannel);
            this.G_Meter.Controls.Add(this.list_DataChannel);
            this.G_Meter.Controls.Add(this.L_LogSignals);
            this.G_Meter.Controls.Add(this.list_LogSignals);
            this.G_Meter.Location = new System.Drawing.Point(3, 150);
            this.G_Meter.Name = "G_Meter";
            this.G_Meter.Size = new System.Drawing.Size(394, 300);
            this.G_Meter.TabIndex = 4;
            this.G_Meter.TabStop = false;
            this.G_Meter.Text = "G_Meter";
            // 
            // L_DataChannel
            // 
            this.L_DataChannel.Location = new System.Drawing.Point(6, 18);
            this.L_DataChannel.Name = "L_DataChannel";
            this.L_DataChannel.AutoSize = true;
            this.L_DataChannel.Text = "L_DataChannel";
            // 
            // list_DataChannel
            // 
            this.list_DataChannel.BackColor = System.Drawing.SystemColors.Window;
            this.list_DataChannel.ContextMenuStrip = this.PopUpMenu;
            this.list_DataChannel.FormattingEnabled = true;
            this.list_DataChannel.Location = new System.Drawing.Point(6, 34);
            this.list_DataChannel.Name = "list_DataChannel";
            this.list_DataChannel.Size = new System.Drawing.Size(380, 17);
            this.list_DataChannel.TabIndex = 5;
            this.list_DataChannel.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataChannel.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataChannel.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_DataChannel.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_DataChannel.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_DataChannel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.List_KeyDown);
            this.list_DataChannel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.List_KeyUp);
            // 
            // L_LogSignals
            // 
            this.L_LogSignals.Location = new System.Drawing.Point(6, 64);
            this.L_LogSignals.Name = "L_LogSignals";
            this.L_LogSignals.AutoSize = true;
            this.L_LogSignals.Text = "L_LogSignals";
            // 
            // list_LogSignals
            // 
            this.list_LogSignals.BackColor = System.Drawing.SystemColors.Window;
            this.list_LogSignals.FormattingEnabled = true;
            this.list_LogSignals.Location = new System.Drawing.Point(6, 80);
            this.list_LogSignals.Name = "list_LogSignals";
            this.list_LogSignals.Size = new System.Drawing.Size(380, 95);
            this.list_LogSignals.TabIndex = 6;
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
            // UC_EnergyMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.Group_Info);
            this.Controls.Add(this.UC_EnergyMeterButtonDetails);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_Meter);
            this.Name = "UC_EnergyMeter";
            this.Size = new System.Drawing.Size(407, 650);
            this.G_Meter.ResumeLayout(false);
            this.G_Meter.PerformLayout();
            this.Group_Info.ResumeLayout(false);
            this.Group_Info.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox Group_Info;
        private System.Windows.Forms.Label L_InfoEnergyMeter;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button UC_EnergyMeterButtonDetails;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox G_Meter;
        private System.Windows.Forms.Label L_DataChannel;
        private System.Windows.Forms.ListBox list_DataChannel;
        private System.Windows.Forms.Label L_LogSignals;
        private System.Windows.Forms.ListBox list_LogSignals;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_AddSignal;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
