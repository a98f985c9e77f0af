namespace ZendeZo.UserControls.LogControls
{
    partial class CounterAnalogLog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CounterAnalogLog));
            this.lbl_SignalName = new System.Windows.Forms.Label();
            this.btn_Event = new System.Windows.Forms.Button();
            this.mnu_Analog_Events = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_None_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_EventDelta_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.cbo_LogInterval = new System.Windows.Forms.ComboBox();
            this.txt_LogTimeOfDayHours = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.num_Deltavalue = new System.Windows.Forms.NumericUpDown();
            this.txt_LogTimeOfDayMinutes = new System.Windows.Forms.TextBox();
            this.lbl_Colon = new System.Windows.Forms.Label();
            this.mnu_Digital_Events = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_Digital_None = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwitchOn_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_SwitchOff_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Change_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Analog_Events.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_Deltavalue)).BeginInit();
            this.mnu_Digital_Events.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_SignalName
            // 
            this.lbl_SignalName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_SignalName.Location = new System.Drawing.Point(0, 5);
            this.lbl_SignalName.Name = "lbl_SignalName";
            this.lbl_SignalName.Size = new System.Drawing.Size(177, 14);
            this.lbl_SignalName.TabIndex = 0;
            this.lbl_SignalName.Text = "Analog/CounterAnalog/Counter12";
            // 
            // btn_Event
            // 
            this.btn_Event.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Event.ContextMenuStrip = this.mnu_Analog_Events;
            this.btn_Event.Location = new System.Drawing.Point(175, 1);
            this.btn_Event.Name = "btn_Event";
            this.btn_Event.Size = new System.Drawing.Size(22, 22);
            this.btn_Event.TabIndex = 1;
            this.btn_Event.UseVisualStyleBackColor = true;
            // 
            // mnu_Analog_Events
            // 
            this.mnu_Analog_Events.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_None_0,
            this.mnu_EventDelta_4});
            this.mnu_Analog_Events.Name = "mnu_Digital_Events";
            this.mnu_Analog_Events.Size = new System.Drawing.Size(142, 48);
            // 
            // mnu_None_0
            // 
            this.mnu_None_0.Image = ((System.Drawing.Image)(resources.GetObject("mnu_None_0.Image")));
            this.mnu_None_0.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_None_0.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_None_0.Name = "mnu_None_0";
            this.mnu_None_0.Size = new System.Drawing.Size(141, 22);
            this.mnu_None_0.Text = "None";
            this.mnu_None_0.Click += new System.EventHandler(this.mnu_None_0_Click);
            // 
            // mnu_EventDelta_4
            // 
            this.mnu_EventDelta_4.Image = ((System.Drawing.Image)(resources.GetObject("mnu_EventDelta_4.Image")));
            this.mnu_EventDelta_4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_EventDelta_4.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_EventDelta_4.Name = "mnu_EventDelta_4";
            this.mnu_EventDelta_4.Size = new System.Drawing.Size(141, 22);
            this.mnu_EventDelta_4.Text = "Event Delta";
            this.mnu_EventDelta_4.Click += new System.EventHandler(this.mnu_EventDelta_4_Click);
            // 
            // cbo_LogInterval
            // 
            this.cbo_LogInterval.AutoCompleteCustomSource.AddRange(new string[] {
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "10 min",
            "15 min",
            "20 min",
            "30 min",
            "1 Hour",
            "2 Hour",
            "3 Hour",
            "4 Hour",
            "6 Hour",
            "8 Hour",
            "12 Hour",
            "1 Day",
            "2 Day",
            "3 Day",
            "4 Day",
            "5 Day",
            "6 Day",
            "7 Day"});
            this.cbo_LogInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_LogInterval.FormattingEnabled = true;
            this.cbo_LogInterval.Items.AddRange(new object[] {
            "0 min",
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "10 min",
            "15 min",
            "20 min",
            "30 min",
            "1 Hour",
            "2 Hour",
            "3 Hour",
            "4 Hour",
            "6 Hour",
            "8 Hour",
            "12 Hour",
            "1 Day",
            "2 Day",
            "3 Day",
            "4 Day",
            "5 Day",
            "6 Day",
            "7 Day"});
            this.cbo_LogInterval.Location = new System.Drawing.Point(244, 1);
            this.cbo_LogInterval.Name = "cbo_LogInterval";
            this.cbo_LogInterval.Size = new System.Drawing.Size(71, 21);
            this.cbo_LogInterval.TabIndex = 3;
            this.cbo_LogInterval.SelectedIndexChanged += new System.EventHandler(this.cbo_LogInterval_SelectedIndexChanged);
            // 
            // txt_LogTimeOfDayHours
            // 
            this.txt_LogTimeOfDayHours.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_LogTimeOfDayHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_LogTimeOfDayHours.Location = new System.Drawing.Point(320, 4);
            this.txt_LogTimeOfDayHours.MaxLength = 2;
            this.txt_LogTimeOfDayHours.Name = "txt_LogTimeOfDayHours";
            this.txt_LogTimeOfDayHours.Size = new System.Drawing.Size(16, 14);
            this.txt_LogTimeOfDayHours.TabIndex = 4;
            this.txt_LogTimeOfDayHours.Text = "00";
            // 
            // num_Deltavalue
            // 
            this.num_Deltavalue.Location = new System.Drawing.Point(199, 1);
            this.num_Deltavalue.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.num_Deltavalue.Name = "num_Deltavalue";
            this.num_Deltavalue.Size = new System.Drawing.Size(43, 20);
            this.num_Deltavalue.TabIndex = 2;
            // 
            // txt_LogTimeOfDayMinutes
            // 
            this.txt_LogTimeOfDayMinutes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt_LogTimeOfDayMinutes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_LogTimeOfDayMinutes.Location = new System.Drawing.Point(341, 4);
            this.txt_LogTimeOfDayMinutes.MaxLength = 2;
            this.txt_LogTimeOfDayMinutes.Name = "txt_LogTimeOfDayMinutes";
            this.txt_LogTimeOfDayMinutes.Size = new System.Drawing.Size(16, 14);
            this.txt_LogTimeOfDayMinutes.TabIndex = 5;
            this.txt_LogTimeOfDayMinutes.Text = "00";
            // 
            // lbl_Colon
            // 
            this.lbl_Colon.BackColor = System.Drawing.Color.White;
            this.lbl_Colon.Location = new System.Drawing.Point(318, 2);
            this.lbl_Colon.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_Colon.Name = "lbl_Colon";
            this.lbl_Colon.Size = new System.Drawing.Size(40, 20);
            this.lbl_Colon.TabIndex = 6;
            this.lbl_Colon.Text = ":";
            this.lbl_Colon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnu_Digital_Events
            // 
            this.mnu_Digital_Events.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Digital_None,
            this.mnu_SwitchOn_1,
            this.mnu_SwitchOff_2,
            this.mnu_Change_3});
            this.mnu_Digital_Events.Name = "mnu_Digital_Events";
            this.mnu_Digital_Events.Size = new System.Drawing.Size(132, 92);
            // 
            // mnu_Digital_None
            // 
            this.mnu_Digital_None.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Digital_None.Image")));
            this.mnu_Digital_None.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_Digital_None.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_Digital_None.Name = "mnu_Digital_None";
            this.mnu_Digital_None.Size = new System.Drawing.Size(131, 22);
            this.mnu_Digital_None.Text = "None";
            this.mnu_Digital_None.Click += new System.EventHandler(this.mnu_Digital_None_Click);
            // 
            // mnu_SwitchOn_1
            // 
            this.mnu_SwitchOn_1.Image = ((System.Drawing.Image)(resources.GetObject("mnu_SwitchOn_1.Image")));
            this.mnu_SwitchOn_1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_SwitchOn_1.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_SwitchOn_1.Name = "mnu_SwitchOn_1";
            this.mnu_SwitchOn_1.Size = new System.Drawing.Size(131, 22);
            this.mnu_SwitchOn_1.Text = "Going On";
            this.mnu_SwitchOn_1.Click += new System.EventHandler(this.mnu_SwitchOn_1_Click);
            // 
            // mnu_SwitchOff_2
            // 
            this.mnu_SwitchOff_2.Image = ((System.Drawing.Image)(resources.GetObject("mnu_SwitchOff_2.Image")));
            this.mnu_SwitchOff_2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_SwitchOff_2.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_SwitchOff_2.Name = "mnu_SwitchOff_2";
            this.mnu_SwitchOff_2.Size = new System.Drawing.Size(131, 22);
            this.mnu_SwitchOff_2.Text = "Going Off";
            this.mnu_SwitchOff_2.Click += new System.EventHandler(this.mnu_SwitchOff_2_Click);
            // 
            // mnu_Change_3
            // 
            this.mnu_Change_3.Image = ((System.Drawing.Image)(resources.GetObject("mnu_Change_3.Image")));
            this.mnu_Change_3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnu_Change_3.ImageTransparentColor = System.Drawing.Color.White;
            this.mnu_Change_3.Name = "mnu_Change_3";
            this.mnu_Change_3.Size = new System.Drawing.Size(131, 22);
            this.mnu_Change_3.Text = "Change";
            this.mnu_Change_3.Click += new System.EventHandler(this.mnu_Change_3_Click);
            // 
            // CounterAnalogLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Thistle;
            this.Controls.Add(this.txt_LogTimeOfDayMinutes);
            this.Controls.Add(this.txt_LogTimeOfDayHours);
            this.Controls.Add(this.lbl_Colon);
            this.Controls.Add(this.num_Deltavalue);
            this.Controls.Add(this.cbo_LogInterval);
            this.Controls.Add(this.btn_Event);
            this.Controls.Add(this.lbl_SignalName);
            this.Name = "CounterAnalogLog";
            this.Size = new System.Drawing.Size(366, 24);
            this.Leave += new System.EventHandler(this.CounterAnalogLog_Leave);
            this.Enter += new System.EventHandler(this.CounterAnalogLog_Enter);
            this.mnu_Analog_Events.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.num_Deltavalue)).EndInit();
            this.mnu_Digital_Events.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_SignalName;
        private System.Windows.Forms.Button btn_Event;
        private System.Windows.Forms.ContextMenuStrip mnu_Analog_Events;
        private System.Windows.Forms.ToolStripMenuItem mnu_None_0;
        private System.Windows.Forms.ToolStripMenuItem mnu_EventDelta_4;
        private System.Windows.Forms.ComboBox cbo_LogInterval;
        private System.Windows.Forms.TextBox txt_LogTimeOfDayHours;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.NumericUpDown num_Deltavalue;
        private System.Windows.Forms.TextBox txt_LogTimeOfDayMinutes;
        private System.Windows.Forms.Label lbl_Colon;
        private System.Windows.Forms.ContextMenuStrip mnu_Digital_Events;
        private System.Windows.Forms.ToolStripMenuItem mnu_Digital_None;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwitchOn_1;
        private System.Windows.Forms.ToolStripMenuItem mnu_SwitchOff_2;
        private System.Windows.Forms.ToolStripMenuItem mnu_Change_3;
    }
}
