namespace ZendeZo.UserControls
{
    partial class Mf_RecordPlayBack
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mf_RecordPlayBack));
            this.G_Simulated = new System.Windows.Forms.GroupBox();
            this.L_InfoSimulated = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.G_RecPlay = new System.Windows.Forms.GroupBox();
            this.list_RecordStart = new System.Windows.Forms.ListBox();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.m_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.L_StartPlay = new System.Windows.Forms.Label();
            this.L_RecordSignals = new System.Windows.Forms.Label();
            this.list_SignalToRecord = new System.Windows.Forms.ListBox();
            this.UC_RecordPlayBackButtonDetails = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_Simulated.SuspendLayout();
            this.G_RecPlay.SuspendLayout();
            this.PopUpMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // G_Simulated
            // 
            this.G_Simulated.Controls.Add(this.L_InfoSimulated);
            this.G_Simulated.Location = new System.Drawing.Point(3, 3);
            this.G_Simulated.Name = "G_Simulated";
            this.G_Simulated.Size = new System.Drawing.Size(394, 112);
            this.G_Simulated.TabIndex = 1;
            this.G_Simulated.TabStop = false;
            this.G_Simulated.Text = "Group_Info";
            this.G_Simulated.VisibleChanged += new System.EventHandler(this.Group_Info_VisibleChanged);
            // 
            // L_InfoSimulated
            // 
            this.L_InfoSimulated.Location = new System.Drawing.Point(6, 16);
            this.L_InfoSimulated.Name = "L_InfoSimulated";
            this.L_InfoSimulated.Size = new System.Drawing.Size(201, 82);
            this.L_InfoSimulated.TabIndex = 6;
            this.L_InfoSimulated.Text = "L_Info";
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 31;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // G_RecPlay
            // 
            this.G_RecPlay.BackColor = System.Drawing.Color.Wheat;
            this.G_RecPlay.Controls.Add(this.list_RecordStart);
            this.G_RecPlay.Controls.Add(this.L_StartPlay);
            this.G_RecPlay.Controls.Add(this.L_RecordSignals);
            this.G_RecPlay.Controls.Add(this.list_SignalToRecord);
            this.G_RecPlay.Location = new System.Drawing.Point(3, 145);
            this.G_RecPlay.Name = "G_RecPlay";
            this.G_RecPlay.Size = new System.Drawing.Size(394, 502);
            this.G_RecPlay.TabIndex = 32;
            this.G_RecPlay.TabStop = false;
            this.G_RecPlay.Text = "Group_InOut";
            // 
            // list_RecordStart
            // 
            this.list_RecordStart.BackColor = System.Drawing.SystemColors.Window;
            this.list_RecordStart.ContextMenuStrip = this.PopUpMenu;
            this.list_RecordStart.FormattingEnabled = true;
            this.list_RecordStart.Location = new System.Drawing.Point(12, 47);
            this.list_RecordStart.Name = "list_RecordStart";
            this.list_RecordStart.Size = new System.Drawing.Size(360, 82);
            this.list_RecordStart.TabIndex = 0;
            this.list_RecordStart.Click += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_RecordStart.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_RecordStart.Enter += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_RecordStart.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Start_KeyDown);
            this.list_RecordStart.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_RecordStart_KeyUp);
            this.list_RecordStart.Leave += new System.EventHandler(this.common_List_leave);
            this.list_RecordStart.MouseHover += new System.EventHandler(this.common_List_Click_Enter_Hover);
            // 
            // PopUpMenu
            // 
            this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Add,
            this.m_edit,
            this.m_Remove});
            this.PopUpMenu.Name = "contextMenuStrip1";
            this.PopUpMenu.Size = new System.Drawing.Size(153, 92);
            // 
            // m_Add
            // 
            this.m_Add.Image = ((System.Drawing.Image)(resources.GetObject("m_Add.Image")));
            this.m_Add.Name = "m_Add";
            this.m_Add.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_Add.Size = new System.Drawing.Size(152, 22);
            this.m_Add.Text = "Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_edit
            // 
            this.m_edit.Name = "m_edit";
            this.m_edit.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_edit.Size = new System.Drawing.Size(152, 22);
            this.m_edit.Text = "Edit";
            this.m_edit.Click += new System.EventHandler(this.m_edit_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_Remove.Size = new System.Drawing.Size(152, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // L_StartPlay
            // 
            this.L_StartPlay.AutoSize = true;
            this.L_StartPlay.BackColor = System.Drawing.Color.Transparent;
            this.L_StartPlay.Location = new System.Drawing.Point(12, 31);
            this.L_StartPlay.Name = "L_StartPlay";
            this.L_StartPlay.Size = new System.Drawing.Size(48, 13);
            this.L_StartPlay.TabIndex = 2;
            this.L_StartPlay.Text = "L_Inputs";
            // 
            // L_RecordSignals
            // 
            this.L_RecordSignals.AutoSize = true;
            this.L_RecordSignals.BackColor = System.Drawing.Color.Transparent;
            this.L_RecordSignals.Location = new System.Drawing.Point(12, 153);
            this.L_RecordSignals.Name = "L_RecordSignals";
            this.L_RecordSignals.Size = new System.Drawing.Size(56, 13);
            this.L_RecordSignals.TabIndex = 3;
            this.L_RecordSignals.Text = "L_Outputs";
            // 
            // list_SignalToRecord
            // 
            this.list_SignalToRecord.BackColor = System.Drawing.SystemColors.Window;
            this.list_SignalToRecord.ContextMenuStrip = this.PopUpMenu;
            this.list_SignalToRecord.FormattingEnabled = true;
            this.list_SignalToRecord.Location = new System.Drawing.Point(12, 169);
            this.list_SignalToRecord.Name = "list_SignalToRecord";
            this.list_SignalToRecord.Size = new System.Drawing.Size(360, 316);
            this.list_SignalToRecord.TabIndex = 1;
            this.list_SignalToRecord.Click += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_SignalToRecord.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_SignalToRecord.Enter += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_SignalToRecord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Record_KeyDown);
            this.list_SignalToRecord.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_SignalToRecord_KeyUp);
            this.list_SignalToRecord.Leave += new System.EventHandler(this.common_List_leave);
            this.list_SignalToRecord.MouseHover += new System.EventHandler(this.common_List_Click_Enter_Hover);
            // 
            // UC_RecordPlayBackButtonDetails
            // 
            this.UC_RecordPlayBackButtonDetails.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UC_RecordPlayBackButtonDetails.BackgroundImage")));
            this.UC_RecordPlayBackButtonDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.UC_RecordPlayBackButtonDetails.Enabled = false;
            this.UC_RecordPlayBackButtonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UC_RecordPlayBackButtonDetails.Location = new System.Drawing.Point(344, 120);
            this.UC_RecordPlayBackButtonDetails.Name = "UC_RecordPlayBackButtonDetails";
            this.UC_RecordPlayBackButtonDetails.Size = new System.Drawing.Size(24, 24);
            this.UC_RecordPlayBackButtonDetails.TabIndex = 41;
            this.UC_RecordPlayBackButtonDetails.UseVisualStyleBackColor = true;
            this.UC_RecordPlayBackButtonDetails.Click += new System.EventHandler(this.UC_RecordPlayBackClickEventDetails);
            // 
            // Mf_RecordPlayBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.UC_RecordPlayBackButtonDetails);
            this.Controls.Add(this.G_RecPlay);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_Simulated);
            this.Name = "Mf_RecordPlayBack";
            this.Size = new System.Drawing.Size(400, 650);
            this.G_Simulated.ResumeLayout(false);
            this.G_RecPlay.ResumeLayout(false);
            this.G_RecPlay.PerformLayout();
            this.PopUpMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox G_Simulated;
        private System.Windows.Forms.Label L_InfoSimulated;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox G_RecPlay;
        private System.Windows.Forms.ListBox list_RecordStart;
        private System.Windows.Forms.Label L_StartPlay;
        private System.Windows.Forms.Label L_RecordSignals;
        private System.Windows.Forms.ListBox list_SignalToRecord;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_Add;
        private System.Windows.Forms.ToolStripMenuItem m_edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Button UC_RecordPlayBackButtonDetails;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
