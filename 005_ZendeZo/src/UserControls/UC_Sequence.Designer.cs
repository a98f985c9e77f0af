namespace ZendeZo.UserControls
{
    partial class UC_Sequence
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Sequence));
            this.G_Sequence = new System.Windows.Forms.GroupBox();
            this.chk_AutoCycle = new System.Windows.Forms.CheckBox();
            this.L_InfoSequence = new System.Windows.Forms.Label();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.Txt_Name = new System.Windows.Forms.TextBox();
            this.button_help = new System.Windows.Forms.Button();
            this.G_ControlInputs = new System.Windows.Forms.GroupBox();
            this.L_StopSignals = new System.Windows.Forms.Label();
            this.list_StopSignals = new System.Windows.Forms.ListBox();
            this.contextMenuStrip_Light = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.m_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_AddAllon = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddAlloff = new System.Windows.Forms.ToolStripMenuItem();
            this.list_StartSignals = new System.Windows.Forms.ListBox();
            this.L_StartSignals = new System.Windows.Forms.Label();
            this.L_Sequences = new System.Windows.Forms.Label();
            this.list_SequenceOutPuts = new System.Windows.Forms.ListBox();
            this.G_SeqFunctions = new System.Windows.Forms.GroupBox();
            this.L_Total = new System.Windows.Forms.Label();
            this.btn_Down = new System.Windows.Forms.Button();
            this.btn_Up = new System.Windows.Forms.Button();
            this.UC_SequenceButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxRetriggedStart = new System.Windows.Forms.CheckBox();
            this.G_Sequence.SuspendLayout();
            this.G_ControlInputs.SuspendLayout();
            this.contextMenuStrip_Light.SuspendLayout();
            this.G_SeqFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // G_Sequence
            // 
            this.G_Sequence.BackColor = System.Drawing.Color.Transparent;
            this.G_Sequence.Controls.Add(this.chk_AutoCycle);
            this.G_Sequence.Controls.Add(this.L_InfoSequence);
            this.G_Sequence.Controls.Add(this.L_FunctionName);
            this.G_Sequence.Controls.Add(this.Txt_Name);
            this.G_Sequence.Location = new System.Drawing.Point(3, 6);
            this.G_Sequence.Name = "G_Sequence";
            this.G_Sequence.Size = new System.Drawing.Size(394, 112);
            this.G_Sequence.TabIndex = 0;
            this.G_Sequence.TabStop = false;
            this.G_Sequence.Text = "uc_Sequence";
            // 
            // chk_AutoCycle
            // 
            this.chk_AutoCycle.Location = new System.Drawing.Point(209, 64);
            this.chk_AutoCycle.Name = "chk_AutoCycle";
            this.chk_AutoCycle.Size = new System.Drawing.Size(177, 34);
            this.chk_AutoCycle.TabIndex = 1;
            this.chk_AutoCycle.Text = "chk_AutoCycle";
            this.chk_AutoCycle.UseVisualStyleBackColor = true;
            this.chk_AutoCycle.CheckedChanged += new System.EventHandler(this.chk_AutoCycle_CheckedChanged);
            this.chk_AutoCycle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            // 
            // L_InfoSequence
            // 
            this.L_InfoSequence.ImageIndex = 0;
            this.L_InfoSequence.Location = new System.Drawing.Point(6, 16);
            this.L_InfoSequence.Name = "L_InfoSequence";
            this.L_InfoSequence.Size = new System.Drawing.Size(181, 82);
            this.L_InfoSequence.TabIndex = 6;
            this.L_InfoSequence.Text = "L_Info";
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
            this.Txt_Name.Click += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.TextChanged += new System.EventHandler(this.Txt_Name_TextChanged);
            this.Txt_Name.Enter += new System.EventHandler(this.Txt_Name_Enter);
            this.Txt_Name.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.Txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Name_KeyPress);
            this.Txt_Name.Leave += new System.EventHandler(this.Txt_Name_Leave);
            this.Txt_Name.MouseHover += new System.EventHandler(this.Txt_Name_Enter);
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 31;
            this.button_help.TabStop = false;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // G_ControlInputs
            // 
            this.G_ControlInputs.BackColor = System.Drawing.Color.Transparent;
            this.G_ControlInputs.Controls.Add(this.checkBoxRetriggedStart);
            this.G_ControlInputs.Controls.Add(this.L_StopSignals);
            this.G_ControlInputs.Controls.Add(this.list_StopSignals);
            this.G_ControlInputs.Controls.Add(this.list_StartSignals);
            this.G_ControlInputs.Controls.Add(this.L_StartSignals);
            this.G_ControlInputs.Location = new System.Drawing.Point(3, 145);
            this.G_ControlInputs.Name = "G_ControlInputs";
            this.G_ControlInputs.Size = new System.Drawing.Size(394, 258);
            this.G_ControlInputs.TabIndex = 1;
            this.G_ControlInputs.TabStop = false;
            this.G_ControlInputs.Text = "Group_InOut";
            // 
            // L_StopSignals
            // 
            this.L_StopSignals.AutoSize = true;
            this.L_StopSignals.Location = new System.Drawing.Point(12, 133);
            this.L_StopSignals.Name = "L_StopSignals";
            this.L_StopSignals.Size = new System.Drawing.Size(35, 13);
            this.L_StopSignals.TabIndex = 4;
            this.L_StopSignals.Text = "label1";
            // 
            // list_StopSignals
            // 
            this.list_StopSignals.ContextMenuStrip = this.contextMenuStrip_Light;
            this.list_StopSignals.FormattingEnabled = true;
            this.list_StopSignals.Location = new System.Drawing.Point(12, 149);
            this.list_StopSignals.Name = "list_StopSignals";
            this.list_StopSignals.Size = new System.Drawing.Size(360, 82);
            this.list_StopSignals.TabIndex = 1;
            this.list_StopSignals.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StopSignals.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StopSignals.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StopSignals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_StopSignals.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StopSignals_KeyUp);
            this.list_StopSignals.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_StopSignals.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // contextMenuStrip_Light
            // 
            this.contextMenuStrip_Light.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Add,
            this.m_edit,
            this.m_Remove,
            this.toolStripSeparator1,
            this.m_AddAllon,
            this.m_AddAlloff});
            this.contextMenuStrip_Light.Name = "contextMenuStrip1";
            this.contextMenuStrip_Light.Size = new System.Drawing.Size(184, 120);
            // 
            // m_Add
            // 
            this.m_Add.Image = ((System.Drawing.Image)(resources.GetObject("m_Add.Image")));
            this.m_Add.Name = "m_Add";
            this.m_Add.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_Add.Size = new System.Drawing.Size(184, 22);
            this.m_Add.Text = "Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_edit
            // 
            this.m_edit.Name = "m_edit";
            this.m_edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_edit.Size = new System.Drawing.Size(183, 22);
            this.m_edit.Text = "Edit";
            this.m_edit.Click += new System.EventHandler(this.m_edit_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_Remove.Size = new System.Drawing.Size(183, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(180, 6);
            // 
            // m_AddAllon
            // 
            this.m_AddAllon.Name = "m_AddAllon";
            this.m_AddAllon.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)));
            this.m_AddAllon.Size = new System.Drawing.Size(183, 22);
            this.m_AddAllon.Text = "m_Add_Allon";
            this.m_AddAllon.Click += new System.EventHandler(this.m_AddAllon_Click);
            // 
            // m_AddAlloff
            // 
            this.m_AddAlloff.Name = "m_AddAlloff";
            this.m_AddAlloff.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F)));
            this.m_AddAlloff.Size = new System.Drawing.Size(183, 22);
            this.m_AddAlloff.Text = "m_Add_Alloff";
            this.m_AddAlloff.Click += new System.EventHandler(this.m_AddAlloff_Click);
            // 
            // list_StartSignals
            // 
            this.list_StartSignals.BackColor = System.Drawing.SystemColors.Window;
            this.list_StartSignals.ContextMenuStrip = this.contextMenuStrip_Light;
            this.list_StartSignals.FormattingEnabled = true;
            this.list_StartSignals.Location = new System.Drawing.Point(12, 36);
            this.list_StartSignals.Name = "list_StartSignals";
            this.list_StartSignals.Size = new System.Drawing.Size(360, 82);
            this.list_StartSignals.TabIndex = 0;
            this.list_StartSignals.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StartSignals.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_StartSignals.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_StartSignals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_StartSignals.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_StartSignals_KeyUp);
            this.list_StartSignals.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_StartSignals.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // L_StartSignals
            // 
            this.L_StartSignals.AutoSize = true;
            this.L_StartSignals.BackColor = System.Drawing.Color.Transparent;
            this.L_StartSignals.Location = new System.Drawing.Point(12, 20);
            this.L_StartSignals.Name = "L_StartSignals";
            this.L_StartSignals.Size = new System.Drawing.Size(104, 13);
            this.L_StartSignals.TabIndex = 2;
            this.L_StartSignals.Text = "Tænd/Sluk  signaler";
            // 
            // L_Sequences
            // 
            this.L_Sequences.AutoSize = true;
            this.L_Sequences.BackColor = System.Drawing.Color.Transparent;
            this.L_Sequences.Location = new System.Drawing.Point(12, 20);
            this.L_Sequences.Name = "L_Sequences";
            this.L_Sequences.Size = new System.Drawing.Size(56, 13);
            this.L_Sequences.TabIndex = 3;
            this.L_Sequences.Text = "L_Outputs";
            // 
            // list_SequenceOutPuts
            // 
            this.list_SequenceOutPuts.BackColor = System.Drawing.SystemColors.Window;
            this.list_SequenceOutPuts.ContextMenuStrip = this.contextMenuStrip_Light;
            this.list_SequenceOutPuts.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_SequenceOutPuts.FormattingEnabled = true;
            this.list_SequenceOutPuts.HorizontalScrollbar = true;
            this.list_SequenceOutPuts.ItemHeight = 11;
            this.list_SequenceOutPuts.Location = new System.Drawing.Point(12, 36);
            this.list_SequenceOutPuts.Name = "list_SequenceOutPuts";
            this.list_SequenceOutPuts.Size = new System.Drawing.Size(346, 180);
            this.list_SequenceOutPuts.TabIndex = 0;
            this.list_SequenceOutPuts.Click += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_SequenceOutPuts.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_SequenceOutPuts.Enter += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            this.list_SequenceOutPuts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_Name_KeyDown);
            this.list_SequenceOutPuts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_SequenceOutPuts_KeyUp);
            this.list_SequenceOutPuts.Leave += new System.EventHandler(this.Common_ListBoxLeave);
            this.list_SequenceOutPuts.MouseHover += new System.EventHandler(this.CommonList_Click_Enter_Hover);
            // 
            // G_SeqFunctions
            // 
            this.G_SeqFunctions.BackColor = System.Drawing.Color.Transparent;
            this.G_SeqFunctions.Controls.Add(this.L_Total);
            this.G_SeqFunctions.Controls.Add(this.btn_Down);
            this.G_SeqFunctions.Controls.Add(this.btn_Up);
            this.G_SeqFunctions.Controls.Add(this.list_SequenceOutPuts);
            this.G_SeqFunctions.Controls.Add(this.L_Sequences);
            this.G_SeqFunctions.Location = new System.Drawing.Point(3, 406);
            this.G_SeqFunctions.Name = "G_SeqFunctions";
            this.G_SeqFunctions.Size = new System.Drawing.Size(394, 241);
            this.G_SeqFunctions.TabIndex = 2;
            this.G_SeqFunctions.TabStop = false;
            this.G_SeqFunctions.Text = "Group_Sequence";
            // 
            // L_Total
            // 
            this.L_Total.AutoSize = true;
            this.L_Total.Location = new System.Drawing.Point(12, 220);
            this.L_Total.Name = "L_Total";
            this.L_Total.Size = new System.Drawing.Size(43, 13);
            this.L_Total.TabIndex = 35;
            this.L_Total.Text = "L_Total";
            // 
            // btn_Down
            // 
            this.btn_Down.Enabled = false;
            this.btn_Down.Image = ((System.Drawing.Image)(resources.GetObject("btn_Down.Image")));
            this.btn_Down.Location = new System.Drawing.Point(364, 126);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(24, 39);
            this.btn_Down.TabIndex = 2;
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // btn_Up
            // 
            this.btn_Up.Enabled = false;
            this.btn_Up.Image = ((System.Drawing.Image)(resources.GetObject("btn_Up.Image")));
            this.btn_Up.Location = new System.Drawing.Point(364, 70);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.Size = new System.Drawing.Size(22, 39);
            this.btn_Up.TabIndex = 1;
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            // 
            // UC_SequenceButtonDetails
            // 
            this.UC_SequenceButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_SequenceButtonDetails.BackgroundImage")));
            this.UC_SequenceButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_SequenceButtonDetails.Enabled = false;
            this.UC_SequenceButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_SequenceButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_SequenceButtonDetails.Name = "UC_SequenceButtonDetails";
            this.UC_SequenceButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_SequenceButtonDetails.TabIndex = 43;
            this.UC_SequenceButtonDetails.UseVisualStyleBackColor = true;
            this.UC_SequenceButtonDetails.Click += new System.EventHandler(this.UC_SequenceClickEventDetails);
            // 
            // checkBoxRetriggedStart
            // 
            this.checkBoxRetriggedStart.AutoSize = true;
            this.checkBoxRetriggedStart.Location = new System.Drawing.Point(19, 235);
            this.checkBoxRetriggedStart.Name = "checkBoxRetriggedStart";
            this.checkBoxRetriggedStart.Size = new System.Drawing.Size(131, 17);
            this.checkBoxRetriggedStart.TabIndex = 5;
            this.checkBoxRetriggedStart.Text = "Retrig Start Sequence";
            this.checkBoxRetriggedStart.UseVisualStyleBackColor = true;
            this.checkBoxRetriggedStart.CheckedChanged += new System.EventHandler(this.checkBoxRetriggedStart_CheckedChanged);
            // 
            // UC_Sequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.UC_SequenceButtonDetails);
            this.Controls.Add(this.G_ControlInputs);
            this.Controls.Add(this.G_SeqFunctions);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_Sequence);
            this.Name = "UC_Sequence";
            this.Size = new System.Drawing.Size(400, 650);
            this.G_Sequence.ResumeLayout(false);
            this.G_Sequence.PerformLayout();
            this.G_ControlInputs.ResumeLayout(false);
            this.G_ControlInputs.PerformLayout();
            this.contextMenuStrip_Light.ResumeLayout(false);
            this.G_SeqFunctions.ResumeLayout(false);
            this.G_SeqFunctions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox G_Sequence;
        private System.Windows.Forms.Label L_InfoSequence;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.TextBox Txt_Name;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox G_ControlInputs;
        private System.Windows.Forms.ListBox list_StartSignals;
        private System.Windows.Forms.Label L_StartSignals;
        private System.Windows.Forms.Label L_Sequences;
        private System.Windows.Forms.ListBox list_SequenceOutPuts;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Light;
        private System.Windows.Forms.ToolStripMenuItem m_Add;
        private System.Windows.Forms.ToolStripMenuItem m_edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.GroupBox G_SeqFunctions;
        private System.Windows.Forms.Button btn_Down;
        private System.Windows.Forms.Button btn_Up;
        private System.Windows.Forms.Label L_Total;
        private System.Windows.Forms.Label L_StopSignals;
        private System.Windows.Forms.ListBox list_StopSignals;
        private System.Windows.Forms.CheckBox chk_AutoCycle;
        private System.Windows.Forms.ToolStripMenuItem m_AddAllon;
        private System.Windows.Forms.ToolStripMenuItem m_AddAlloff;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button UC_SequenceButtonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxRetriggedStart;
    }
}
