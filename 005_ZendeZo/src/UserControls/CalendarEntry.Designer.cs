namespace ZendeZo.UserControls
{
  partial class CalendarEntry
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

      private void InitializeComponent()
      {
          this.cbo_BgnMonth = new System.Windows.Forms.ComboBox();
          this.cbo_EndMonth = new System.Windows.Forms.ComboBox();
          this.button_ok = new System.Windows.Forms.Button();
          this.button_cancel = new System.Windows.Forms.Button();
          this.cbo_BgnDate = new System.Windows.Forms.ComboBox();
          this.cbo_EndDate = new System.Windows.Forms.ComboBox();
          this.L_From = new System.Windows.Forms.Label();
          this.L_To = new System.Windows.Forms.Label();
          this.L_Month = new System.Windows.Forms.Label();
          this.L_Date = new System.Windows.Forms.Label();
          this.labelWarning = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // cbo_BgnMonth
          // 
          this.cbo_BgnMonth.AutoCompleteCustomSource.AddRange(new string[] {
          "Januar",
          "februar",
          "Marts",
          "April",
          "Maj",
          "Juni",
          "Juli",
          "August",
          "September",
          "Oktober",
          "November",
          "December"});
          this.cbo_BgnMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbo_BgnMonth.FormattingEnabled = true;
          this.cbo_BgnMonth.Items.AddRange(new object[] {
          "Januar",
          "februar",
          "Marts",
          "April",
          "Maj",
          "Juni",
          "Juli",
          "August",
          "September",
          "Oktober",
          "November",
          "December"});
          this.cbo_BgnMonth.Location = new System.Drawing.Point(50, 25);
          this.cbo_BgnMonth.MaxDropDownItems = 12;
          this.cbo_BgnMonth.Name = "cbo_BgnMonth";
          this.cbo_BgnMonth.Size = new System.Drawing.Size(100, 21);
          this.cbo_BgnMonth.TabIndex = 0;
          this.cbo_BgnMonth.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnMonth_SelectedIndexChanged);
          this.cbo_BgnMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_BgnMonth_KeyDown);
          this.cbo_BgnMonth.Leave += new System.EventHandler(this.cbo_BgnMonth_Leave);
          this.cbo_BgnMonth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // cbo_EndMonth
          // 
          this.cbo_EndMonth.AutoCompleteCustomSource.AddRange(new string[] {
          "Januar",
          "februar",
          "Marts",
          "April",
          "Maj",
          "Juni",
          "Juli",
          "August",
          "September",
          "Oktober",
          "November",
          "December"});
          this.cbo_EndMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbo_EndMonth.FormattingEnabled = true;
          this.cbo_EndMonth.Items.AddRange(new object[] {
          "Januar",
          "februar",
          "Marts",
          "April",
          "Maj",
          "Juni",
          "Juli",
          "August",
          "September",
          "Oktober",
          "November",
          "December"});
          this.cbo_EndMonth.Location = new System.Drawing.Point(50, 52);
          this.cbo_EndMonth.MaxDropDownItems = 12;
          this.cbo_EndMonth.Name = "cbo_EndMonth";
          this.cbo_EndMonth.Size = new System.Drawing.Size(100, 21);
          this.cbo_EndMonth.TabIndex = 2;
          this.cbo_EndMonth.SelectedIndexChanged += new System.EventHandler(this.cbo_EndMonth_SelectedIndexChanged);
          this.cbo_EndMonth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_EndMonth_KeyDown);
          this.cbo_EndMonth.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // button_ok
          // 
          this.button_ok.Location = new System.Drawing.Point(8, 115);
          this.button_ok.Name = "button_ok";
          this.button_ok.Size = new System.Drawing.Size(81, 23);
          this.button_ok.TabIndex = 4;
          this.button_ok.Text = "Ok";
          this.button_ok.UseVisualStyleBackColor = true;
          this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
          this.button_ok.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // button_cancel
          // 
          this.button_cancel.Location = new System.Drawing.Point(172, 115);
          this.button_cancel.Name = "button_cancel";
          this.button_cancel.Size = new System.Drawing.Size(81, 23);
          this.button_cancel.TabIndex = 5;
          this.button_cancel.Text = "Cancel";
          this.button_cancel.UseVisualStyleBackColor = true;
          this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
          this.button_cancel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // cbo_BgnDate
          // 
          this.cbo_BgnDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbo_BgnDate.FormattingEnabled = true;
          this.cbo_BgnDate.Location = new System.Drawing.Point(180, 25);
          this.cbo_BgnDate.MaxDropDownItems = 31;
          this.cbo_BgnDate.Name = "cbo_BgnDate";
          this.cbo_BgnDate.Size = new System.Drawing.Size(45, 21);
          this.cbo_BgnDate.TabIndex = 1;
          this.cbo_BgnDate.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnDate_SelectedIndexChanged);
          this.cbo_BgnDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_BgnDate_KeyDown);
          this.cbo_BgnDate.Leave += new System.EventHandler(this.cbo_BgnDate_Leave);
          this.cbo_BgnDate.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // cbo_EndDate
          // 
          this.cbo_EndDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.cbo_EndDate.FormattingEnabled = true;
          this.cbo_EndDate.Location = new System.Drawing.Point(180, 52);
          this.cbo_EndDate.MaxDropDownItems = 31;
          this.cbo_EndDate.Name = "cbo_EndDate";
          this.cbo_EndDate.Size = new System.Drawing.Size(45, 21);
          this.cbo_EndDate.TabIndex = 3;
          this.cbo_EndDate.SelectedIndexChanged += new System.EventHandler(this.cbo_BgnDate_SelectedIndexChanged);
          this.cbo_EndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_EndDate_KeyDown);
          this.cbo_EndDate.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          // 
          // L_From
          // 
          this.L_From.AutoSize = true;
          this.L_From.Location = new System.Drawing.Point(5, 28);
          this.L_From.Name = "L_From";
          this.L_From.Size = new System.Drawing.Size(30, 13);
          this.L_From.TabIndex = 105;
          this.L_From.Text = "From";
          // 
          // L_To
          // 
          this.L_To.AutoSize = true;
          this.L_To.Location = new System.Drawing.Point(5, 55);
          this.L_To.Name = "L_To";
          this.L_To.Size = new System.Drawing.Size(20, 13);
          this.L_To.TabIndex = 106;
          this.L_To.Text = "To";
          // 
          // L_Month
          // 
          this.L_Month.AutoSize = true;
          this.L_Month.Location = new System.Drawing.Point(50, 9);
          this.L_Month.Name = "L_Month";
          this.L_Month.Size = new System.Drawing.Size(37, 13);
          this.L_Month.TabIndex = 107;
          this.L_Month.Text = "Month";
          // 
          // L_Date
          // 
          this.L_Date.AutoSize = true;
          this.L_Date.Location = new System.Drawing.Point(177, 9);
          this.L_Date.Name = "L_Date";
          this.L_Date.Size = new System.Drawing.Size(30, 13);
          this.L_Date.TabIndex = 108;
          this.L_Date.Text = "Date";
          // 
          // labelWarning
          // 
          this.labelWarning.AutoSize = true;
          this.labelWarning.ForeColor = System.Drawing.Color.Red;
          this.labelWarning.Location = new System.Drawing.Point(10, 87);
          this.labelWarning.Name = "labelWarning";
          this.labelWarning.Size = new System.Drawing.Size(199, 13);
          this.labelWarning.TabIndex = 118;
          this.labelWarning.Text = "The beginning date is after the end date.";
          this.labelWarning.Visible = false;
          // 
          // CalendarEntry
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackColor = System.Drawing.Color.PapayaWhip;
          this.ClientSize = new System.Drawing.Size(262, 146);
          this.Controls.Add(this.labelWarning);
          this.Controls.Add(this.L_Date);
          this.Controls.Add(this.L_Month);
          this.Controls.Add(this.L_To);
          this.Controls.Add(this.L_From);
          this.Controls.Add(this.cbo_EndDate);
          this.Controls.Add(this.cbo_BgnDate);
          this.Controls.Add(this.button_ok);
          this.Controls.Add(this.button_cancel);
          this.Controls.Add(this.cbo_EndMonth);
          this.Controls.Add(this.cbo_BgnMonth);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
          this.MaximizeBox = false;
          this.MaximumSize = new System.Drawing.Size(268, 170);
          this.MinimizeBox = false;
          this.Name = "CalendarEntry";
          this.ShowInTaskbar = false;
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
          this.Text = "CalendarEntry";
          this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalendarEntry_FormClosing);
          this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.CommonControls_PreviewKeyDown);
          this.ResumeLayout(false);
          this.PerformLayout();
      }

      private System.Windows.Forms.ComboBox cbo_BgnMonth;
      private System.Windows.Forms.ComboBox cbo_EndMonth;
      private System.Windows.Forms.Button button_ok;
      private System.Windows.Forms.Button button_cancel;
      private System.Windows.Forms.ComboBox cbo_BgnDate;
      private System.Windows.Forms.ComboBox cbo_EndDate;
      private System.Windows.Forms.Label L_From;
      private System.Windows.Forms.Label L_To;
      private System.Windows.Forms.Label L_Month;
      private System.Windows.Forms.Label L_Date;
      private System.Windows.Forms.Label labelWarning;
  }
}
