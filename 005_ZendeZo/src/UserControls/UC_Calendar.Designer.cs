namespace ZendeZo.UserControls
{
    partial class UC_Calendar
    {
        /// <summary>
        /// Variable nødvendig til designeren.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Ryd alle brugte ressourcer.
        /// </summary>
        /// <param name="disposing">sand, hvis administrerede ressourcer skal bortskaffes; ellers falsk.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kode genereret af Komponentdesigner

        /// <summary>
        /// Metode nødvendig til designersupport. Indholdet af metoden må ikke ændres
        /// med kodeeditoren.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Calendar));
            this.button_help = new System.Windows.Forms.Button();
            this.L_CalendarSetting = new System.Windows.Forms.Label();
            this.list_HolidayIntervals = new System.Windows.Forms.ListBox();
            this.contextMenuStrip_Cal = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddHoliday = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditHoliday = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RemoveHoliday = new System.Windows.Forms.ToolStripMenuItem();
            this.G_CalendarCfg = new System.Windows.Forms.GroupBox();
            this.Txt_HolidayName = new System.Windows.Forms.TextBox();
            this.L_FunctionName = new System.Windows.Forms.Label();
            this.G_InfoCalendar = new System.Windows.Forms.GroupBox();
            this.L_InfoHoliday = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_Cal.SuspendLayout();
            this.G_CalendarCfg.SuspendLayout();
            this.G_InfoCalendar.SuspendLayout();
            this.SuspendLayout();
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
            // L_CalendarSetting
            // 
            this.L_CalendarSetting.AutoSize = true;
            this.L_CalendarSetting.Location = new System.Drawing.Point(12, 21);
            this.L_CalendarSetting.Name = "L_CalendarSetting";
            this.L_CalendarSetting.Size = new System.Drawing.Size(68, 13);
            this.L_CalendarSetting.TabIndex = 37;
            this.L_CalendarSetting.Text = "Ferie Interval";
            // 
            // list_HolidayIntervals
            // 
            this.list_HolidayIntervals.ContextMenuStrip = this.contextMenuStrip_Cal;
            this.list_HolidayIntervals.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_HolidayIntervals.FormattingEnabled = true;
            this.list_HolidayIntervals.ItemHeight = 11;
            this.list_HolidayIntervals.Items.AddRange(new object[] {
            "14.Juni kl. 12.45"});
            this.list_HolidayIntervals.Location = new System.Drawing.Point(12, 37);
            this.list_HolidayIntervals.Name = "list_HolidayIntervals";
            this.list_HolidayIntervals.Size = new System.Drawing.Size(225, 114);
            this.list_HolidayIntervals.TabIndex = 0;
            this.list_HolidayIntervals.Click += new System.EventHandler(this.Lst_HolidayInterval_Enter);
            this.list_HolidayIntervals.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_HolidayIntervals.Enter += new System.EventHandler(this.Lst_HolidayInterval_Enter);
            this.list_HolidayIntervals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Lst_HolidayInterval_KeyDown);
            this.list_HolidayIntervals.KeyUp += new System.Windows.Forms.KeyEventHandler(this.list_HolidayIntervals_KeyUp);
            this.list_HolidayIntervals.Leave += new System.EventHandler(this.Lst_HolidayInterval_Leave);
            this.list_HolidayIntervals.MouseHover += new System.EventHandler(this.Lst_HolidayInterval_Enter);
            // 
            // contextMenuStrip_Cal
            // 
            this.contextMenuStrip_Cal.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddHoliday,
            this.m_EditHoliday,
            this.m_RemoveHoliday});
            this.contextMenuStrip_Cal.Name = "contextMenuStrip1";
            this.contextMenuStrip_Cal.Size = new System.Drawing.Size(147, 70);
            // 
            // m_AddHoliday
            // 
            this.m_AddHoliday.Image = ((System.Drawing.Image)(resources.GetObject("m_AddHoliday.Image")));
            this.m_AddHoliday.Name = "m_AddHoliday";
            this.m_AddHoliday.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_AddHoliday.Size = new System.Drawing.Size(146, 22);
            this.m_AddHoliday.Text = "Add";
            this.m_AddHoliday.Click += new System.EventHandler(this.m_Add_Click);
            // 
            // m_EditHoliday
            // 
            this.m_EditHoliday.Name = "m_EditHoliday";
            this.m_EditHoliday.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.m_EditHoliday.Size = new System.Drawing.Size(146, 22);
            this.m_EditHoliday.Text = "Edit";
            this.m_EditHoliday.Click += new System.EventHandler(this.m_Edit_Click);
            // 
            // m_RemoveHoliday
            // 
            this.m_RemoveHoliday.Image = ((System.Drawing.Image)(resources.GetObject("m_RemoveHoliday.Image")));
            this.m_RemoveHoliday.Name = "m_RemoveHoliday";
            this.m_RemoveHoliday.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_RemoveHoliday.Size = new System.Drawing.Size(146, 22);
            this.m_RemoveHoliday.Text = "Remove";
            this.m_RemoveHoliday.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // G_CalendarCfg
            // 
            this.G_CalendarCfg.Controls.Add(this.list_HolidayIntervals);
            this.G_CalendarCfg.Controls.Add(this.L_CalendarSetting);
            this.G_CalendarCfg.Location = new System.Drawing.Point(3, 145);
            this.G_CalendarCfg.Name = "G_CalendarCfg";
            this.G_CalendarCfg.Size = new System.Drawing.Size(394, 172);
            this.G_CalendarCfg.TabIndex = 48;
            this.G_CalendarCfg.TabStop = false;
            this.G_CalendarCfg.Text = "Group_setup";
            // 
            // Txt_HolidayName
            // 
            this.Txt_HolidayName.Location = new System.Drawing.Point(209, 32);
            this.Txt_HolidayName.Name = "Txt_HolidayName";
            this.Txt_HolidayName.Size = new System.Drawing.Size(178, 20);
            this.Txt_HolidayName.TabIndex = 0;
            this.Txt_HolidayName.TextChanged += new System.EventHandler(this.Txt_HolidayName_TextChanged);
            this.Txt_HolidayName.Enter += new System.EventHandler(this.Txt_HolidayName_Enter);
            this.Txt_HolidayName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txt_HolidayName_KeyDown);
            this.Txt_HolidayName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_HolidayName_KeyPress);
            this.Txt_HolidayName.Leave += new System.EventHandler(this.Txt_HolidayName_Leave);
            this.Txt_HolidayName.MouseHover += new System.EventHandler(this.Txt_HolidayName_Enter);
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
            // G_InfoCalendar
            // 
            this.G_InfoCalendar.Controls.Add(this.L_InfoHoliday);
            this.G_InfoCalendar.Controls.Add(this.L_FunctionName);
            this.G_InfoCalendar.Controls.Add(this.Txt_HolidayName);
            this.G_InfoCalendar.Location = new System.Drawing.Point(3, 3);
            this.G_InfoCalendar.Name = "G_InfoCalendar";
            this.G_InfoCalendar.Size = new System.Drawing.Size(394, 112);
            this.G_InfoCalendar.TabIndex = 10;
            this.G_InfoCalendar.TabStop = false;
            this.G_InfoCalendar.Text = "Kalender";
            // 
            // L_InfoHoliday
            // 
            this.L_InfoHoliday.Location = new System.Drawing.Point(6, 16);
            this.L_InfoHoliday.Name = "L_InfoHoliday";
            this.L_InfoHoliday.Size = new System.Drawing.Size(181, 82);
            this.L_InfoHoliday.TabIndex = 5;
            this.L_InfoHoliday.Text = "L_Info";
            // 
            // UC_Calendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.G_CalendarCfg);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_InfoCalendar);
            this.Name = "UC_Calendar";
            this.Size = new System.Drawing.Size(400, 650);
            this.contextMenuStrip_Cal.ResumeLayout(false);
            this.G_CalendarCfg.ResumeLayout(false);
            this.G_CalendarCfg.PerformLayout();
            this.G_InfoCalendar.ResumeLayout(false);
            this.G_InfoCalendar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.Label L_CalendarSetting;
        private System.Windows.Forms.ListBox list_HolidayIntervals;
        private System.Windows.Forms.GroupBox G_CalendarCfg;
        private System.Windows.Forms.TextBox Txt_HolidayName;
        private System.Windows.Forms.Label L_FunctionName;
        private System.Windows.Forms.GroupBox G_InfoCalendar;
        private System.Windows.Forms.Label L_InfoHoliday;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Cal;
        private System.Windows.Forms.ToolStripMenuItem m_AddHoliday;
        private System.Windows.Forms.ToolStripMenuItem m_EditHoliday;
        private System.Windows.Forms.ToolStripMenuItem m_RemoveHoliday;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
