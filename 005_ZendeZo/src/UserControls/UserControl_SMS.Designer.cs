namespace ZendeZo.UserControls
{
    partial class UserControl_SMS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl_SMS));
            this.chk_EraseSim = new System.Windows.Forms.CheckBox();
            this.chk_makeCallFirst = new System.Windows.Forms.CheckBox();
            this.chk_UsePassWord = new System.Windows.Forms.CheckBox();
            this.txt_PassWord = new System.Windows.Forms.TextBox();
            this.L_LeadText = new System.Windows.Forms.Label();
            this.L_PassWord = new System.Windows.Forms.Label();
            this.L_Phonenumbers = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.G_SMSsetup = new System.Windows.Forms.GroupBox();
            this.L_SMSinfo = new System.Windows.Forms.Label();
            this.list_Phonenumbers = new System.Windows.Forms.ListBox();
            this.PopUpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.tab_SMSInOut = new System.Windows.Forms.TabControl();
            this.tp_GsmCongfig = new System.Windows.Forms.TabPage();
            this.txt_LeadText = new System.Windows.Forms.TextBox();
            this.tp_SendSMS = new System.Windows.Forms.TabPage();
            this.ViewOutGoing = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.L_ListOut = new System.Windows.Forms.Label();
            this.list_OutGoing = new System.Windows.Forms.ListBox();
            this.tp_ReceiveSMS = new System.Windows.Forms.TabPage();
            this.L_ListIn = new System.Windows.Forms.Label();
            this.list_Incomming = new System.Windows.Forms.ListBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_SMSsetup.SuspendLayout();
            this.PopUpMenu.SuspendLayout();
            this.tab_SMSInOut.SuspendLayout();
            this.tp_GsmCongfig.SuspendLayout();
            this.tp_SendSMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ViewOutGoing)).BeginInit();
            this.tp_ReceiveSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_EraseSim
            // 
            this.chk_EraseSim.AutoSize = true;
            this.chk_EraseSim.Checked = true;
            this.chk_EraseSim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_EraseSim.Location = new System.Drawing.Point(12, 16);
            this.chk_EraseSim.Name = "chk_EraseSim";
            this.chk_EraseSim.Size = new System.Drawing.Size(202, 17);
            this.chk_EraseSim.TabIndex = 0;
            this.chk_EraseSim.Text = "Erase SMS on SIM card on power-up";
            this.chk_EraseSim.UseVisualStyleBackColor = true;
            this.chk_EraseSim.CheckedChanged += new System.EventHandler(this.chk_EraseSim_CheckedChanged);
            this.chk_EraseSim.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_EraseSim_KeyDown);
            // 
            // chk_makeCallFirst
            // 
            this.chk_makeCallFirst.AutoSize = true;
            this.chk_makeCallFirst.Location = new System.Drawing.Point(12, 39);
            this.chk_makeCallFirst.Name = "chk_makeCallFirst";
            this.chk_makeCallFirst.Size = new System.Drawing.Size(215, 17);
            this.chk_makeCallFirst.TabIndex = 1;
            this.chk_makeCallFirst.Text = "Make a Voice Call, Before sending SMS";
            this.chk_makeCallFirst.UseVisualStyleBackColor = true;
            this.chk_makeCallFirst.CheckedChanged += new System.EventHandler(this.chk_makeCallFirst_CheckedChanged);
            this.chk_makeCallFirst.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_makeCallFirst_KeyDown);
            // 
            // chk_UsePassWord
            // 
            this.chk_UsePassWord.AutoSize = true;
            this.chk_UsePassWord.Location = new System.Drawing.Point(12, 129);
            this.chk_UsePassWord.Name = "chk_UsePassWord";
            this.chk_UsePassWord.Size = new System.Drawing.Size(200, 17);
            this.chk_UsePassWord.TabIndex = 3;
            this.chk_UsePassWord.Text = "Check incomming SMS for Password";
            this.chk_UsePassWord.UseVisualStyleBackColor = true;
            this.chk_UsePassWord.CheckedChanged += new System.EventHandler(this.chk_UsePassWord_CheckedChanged);
            this.chk_UsePassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_UsePassWord_KeyDown);
            // 
            // txt_PassWord
            // 
            this.txt_PassWord.Enabled = false;
            this.txt_PassWord.Location = new System.Drawing.Point(12, 165);
            this.txt_PassWord.MaxLength = 4;
            this.txt_PassWord.Name = "txt_PassWord";
            this.txt_PassWord.Size = new System.Drawing.Size(50, 20);
            this.txt_PassWord.TabIndex = 4;
            this.txt_PassWord.TextChanged += new System.EventHandler(this.txt_PassWord_TextChanged);
            this.txt_PassWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_PassWord_KeyDown);
            this.txt_PassWord.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_PassWord_KeyPress);
            // 
            // L_LeadText
            // 
            this.L_LeadText.AutoSize = true;
            this.L_LeadText.Location = new System.Drawing.Point(12, 76);
            this.L_LeadText.Name = "L_LeadText";
            this.L_LeadText.Size = new System.Drawing.Size(125, 13);
            this.L_LeadText.TabIndex = 5;
            this.L_LeadText.Text = "Lead text to identify SMS";
            // 
            // L_PassWord
            // 
            this.L_PassWord.AutoSize = true;
            this.L_PassWord.Location = new System.Drawing.Point(12, 149);
            this.L_PassWord.Name = "L_PassWord";
            this.L_PassWord.Size = new System.Drawing.Size(53, 13);
            this.L_PassWord.TabIndex = 18;
            this.L_PassWord.Text = "Password";
            // 
            // L_Phonenumbers
            // 
            this.L_Phonenumbers.AutoSize = true;
            this.L_Phonenumbers.Location = new System.Drawing.Point(12, 203);
            this.L_Phonenumbers.Name = "L_Phonenumbers";
            this.L_Phonenumbers.Size = new System.Drawing.Size(141, 13);
            this.L_Phonenumbers.TabIndex = 19;
            this.L_Phonenumbers.Text = "Allowed Incomming numbers";
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 30;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // G_SMSsetup
            // 
            this.G_SMSsetup.Controls.Add(this.L_SMSinfo);
            this.G_SMSsetup.Location = new System.Drawing.Point(3, 3);
            this.G_SMSsetup.Name = "G_SMSsetup";
            this.G_SMSsetup.Size = new System.Drawing.Size(397, 112);
            this.G_SMSsetup.TabIndex = 33;
            this.G_SMSsetup.TabStop = false;
            this.G_SMSsetup.Text = "SMS Indstillinger";
            // 
            // L_SMSinfo
            // 
            this.L_SMSinfo.Location = new System.Drawing.Point(6, 27);
            this.L_SMSinfo.Name = "L_SMSinfo";
            this.L_SMSinfo.Size = new System.Drawing.Size(232, 79);
            this.L_SMSinfo.TabIndex = 0;
            this.L_SMSinfo.Text = "Hvis der er tilkoblet et SMS modem";
            // 
            // list_Phonenumbers
            // 
            this.list_Phonenumbers.ContextMenuStrip = this.PopUpMenu;
            this.list_Phonenumbers.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Phonenumbers.FormattingEnabled = true;
            this.list_Phonenumbers.ItemHeight = 11;
            this.list_Phonenumbers.Location = new System.Drawing.Point(12, 218);
            this.list_Phonenumbers.Name = "list_Phonenumbers";
            this.list_Phonenumbers.Size = new System.Drawing.Size(155, 92);
            this.list_Phonenumbers.TabIndex = 5;
            this.list_Phonenumbers.Click += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_Phonenumbers.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Phonenumbers.Enter += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_Phonenumbers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.list_Phonenumbers_KeyDown);
            this.list_Phonenumbers.Leave += new System.EventHandler(this.common_List_leave);
            this.list_Phonenumbers.MouseHover += new System.EventHandler(this.common_List_Click_Enter_Hover);
            // 
            // PopUpMenu
            // 
            this.PopUpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_Add,
            this.m_Edit,
            this.m_Remove});
            this.PopUpMenu.Name = "contextMenuStrip1";
            this.PopUpMenu.Size = new System.Drawing.Size(147, 70);
            // 
            // m_Add
            // 
            this.m_Add.Image = ((System.Drawing.Image)(resources.GetObject("m_Add.Image")));
            this.m_Add.Name = "m_Add";
            this.m_Add.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_Add.Size = new System.Drawing.Size(146, 22);
            this.m_Add.Text = "Add";
            this.m_Add.Click += new System.EventHandler(this.m_Add_Click);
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
            // tab_SMSInOut
            // 
            this.tab_SMSInOut.Controls.Add(this.tp_GsmCongfig);
            this.tab_SMSInOut.Controls.Add(this.tp_SendSMS);
            this.tab_SMSInOut.Controls.Add(this.tp_ReceiveSMS);
            this.tab_SMSInOut.Location = new System.Drawing.Point(3, 151);
            this.tab_SMSInOut.Name = "tab_SMSInOut";
            this.tab_SMSInOut.SelectedIndex = 0;
            this.tab_SMSInOut.Size = new System.Drawing.Size(394, 496);
            this.tab_SMSInOut.TabIndex = 0;
            // 
            // tp_GsmCongfig
            // 
            this.tp_GsmCongfig.BackColor = System.Drawing.Color.OldLace;
            this.tp_GsmCongfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tp_GsmCongfig.Controls.Add(this.txt_LeadText);
            this.tp_GsmCongfig.Controls.Add(this.chk_makeCallFirst);
            this.tp_GsmCongfig.Controls.Add(this.chk_EraseSim);
            this.tp_GsmCongfig.Controls.Add(this.list_Phonenumbers);
            this.tp_GsmCongfig.Controls.Add(this.L_Phonenumbers);
            this.tp_GsmCongfig.Controls.Add(this.L_LeadText);
            this.tp_GsmCongfig.Controls.Add(this.chk_UsePassWord);
            this.tp_GsmCongfig.Controls.Add(this.L_PassWord);
            this.tp_GsmCongfig.Controls.Add(this.txt_PassWord);
            this.tp_GsmCongfig.Location = new System.Drawing.Point(4, 22);
            this.tp_GsmCongfig.Name = "tp_GsmCongfig";
            this.tp_GsmCongfig.Size = new System.Drawing.Size(386, 470);
            this.tp_GsmCongfig.TabIndex = 2;
            this.tp_GsmCongfig.Text = "General";
            // 
            // txt_LeadText
            // 
            this.txt_LeadText.Location = new System.Drawing.Point(12, 92);
            this.txt_LeadText.MaxLength = 32;
            this.txt_LeadText.Name = "txt_LeadText";
            this.txt_LeadText.Size = new System.Drawing.Size(298, 20);
            this.txt_LeadText.TabIndex = 2;
            this.txt_LeadText.TextChanged += new System.EventHandler(this.txt_LeadText_TextChanged);
            this.txt_LeadText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_LeadText_KeyDown);
            this.txt_LeadText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_LeadText_KeyPress);
            // 
            // tp_SendSMS
            // 
            this.tp_SendSMS.BackColor = System.Drawing.Color.OldLace;
            this.tp_SendSMS.Controls.Add(this.ViewOutGoing);
            this.tp_SendSMS.Controls.Add(this.L_ListOut);
            this.tp_SendSMS.Controls.Add(this.list_OutGoing);
            this.tp_SendSMS.Location = new System.Drawing.Point(4, 22);
            this.tp_SendSMS.Name = "tp_SendSMS";
            this.tp_SendSMS.Padding = new System.Windows.Forms.Padding(3);
            this.tp_SendSMS.Size = new System.Drawing.Size(386, 470);
            this.tp_SendSMS.TabIndex = 0;
            this.tp_SendSMS.Text = "Outgoing";
            // 
            // ViewOutGoing
            // 
            this.ViewOutGoing.AllowUserToAddRows = false;
            this.ViewOutGoing.AllowUserToDeleteRows = false;
            this.ViewOutGoing.AllowUserToResizeRows = false;
            this.ViewOutGoing.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.ViewOutGoing.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ViewOutGoing.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.ViewOutGoing.ContextMenuStrip = this.PopUpMenu;
            this.ViewOutGoing.Location = new System.Drawing.Point(6, 233);
            this.ViewOutGoing.MultiSelect = false;
            this.ViewOutGoing.Name = "ViewOutGoing";
            this.ViewOutGoing.ReadOnly = true;
            this.ViewOutGoing.RowHeadersVisible = false;
            this.ViewOutGoing.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ViewOutGoing.Size = new System.Drawing.Size(375, 180);
            this.ViewOutGoing.TabIndex = 5;
            this.ViewOutGoing.Visible = false;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 73;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.Column2.HeaderText = "Column2";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 73;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column3.HeaderText = "Column3";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 73;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column4.HeaderText = "Column4";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 73;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // L_ListOut
            // 
            this.L_ListOut.AutoSize = true;
            this.L_ListOut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.L_ListOut.Location = new System.Drawing.Point(12, 28);
            this.L_ListOut.Name = "L_ListOut";
            this.L_ListOut.Size = new System.Drawing.Size(52, 13);
            this.L_ListOut.TabIndex = 1;
            this.L_ListOut.Text = "L_ListOut";
            // 
            // list_OutGoing
            // 
            this.list_OutGoing.ContextMenuStrip = this.PopUpMenu;
            this.list_OutGoing.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_OutGoing.FormattingEnabled = true;
            this.list_OutGoing.HorizontalScrollbar = true;
            this.list_OutGoing.ItemHeight = 11;
            this.list_OutGoing.Location = new System.Drawing.Point(12, 45);
            this.list_OutGoing.Name = "list_OutGoing";
            this.list_OutGoing.Size = new System.Drawing.Size(360, 169);
            this.list_OutGoing.TabIndex = 0;
            this.list_OutGoing.Click += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_OutGoing.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_OutGoing.Enter += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_OutGoing.Leave += new System.EventHandler(this.common_List_leave);
            this.list_OutGoing.MouseHover += new System.EventHandler(this.common_List_Click_Enter_Hover);
            // 
            // tp_ReceiveSMS
            // 
            this.tp_ReceiveSMS.BackColor = System.Drawing.Color.OldLace;
            this.tp_ReceiveSMS.Controls.Add(this.L_ListIn);
            this.tp_ReceiveSMS.Controls.Add(this.list_Incomming);
            this.tp_ReceiveSMS.Location = new System.Drawing.Point(4, 22);
            this.tp_ReceiveSMS.Name = "tp_ReceiveSMS";
            this.tp_ReceiveSMS.Padding = new System.Windows.Forms.Padding(3);
            this.tp_ReceiveSMS.Size = new System.Drawing.Size(386, 470);
            this.tp_ReceiveSMS.TabIndex = 1;
            this.tp_ReceiveSMS.Text = "Incomming";
            // 
            // L_ListIn
            // 
            this.L_ListIn.AutoSize = true;
            this.L_ListIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.L_ListIn.Location = new System.Drawing.Point(12, 28);
            this.L_ListIn.Name = "L_ListIn";
            this.L_ListIn.Size = new System.Drawing.Size(44, 13);
            this.L_ListIn.TabIndex = 1;
            this.L_ListIn.Text = "L_ListIn";
            // 
            // list_Incomming
            // 
            this.list_Incomming.ContextMenuStrip = this.PopUpMenu;
            this.list_Incomming.Font = new System.Drawing.Font("Lucida Console", 8.25F);
            this.list_Incomming.FormattingEnabled = true;
            this.list_Incomming.HorizontalScrollbar = true;
            this.list_Incomming.ItemHeight = 11;
            this.list_Incomming.Location = new System.Drawing.Point(12, 45);
            this.list_Incomming.Name = "list_Incomming";
            this.list_Incomming.Size = new System.Drawing.Size(360, 169);
            this.list_Incomming.TabIndex = 0;
            this.list_Incomming.Click += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_Incomming.DoubleClick += new System.EventHandler(this.m_Add_Click);
            this.list_Incomming.Enter += new System.EventHandler(this.common_List_Click_Enter_Hover);
            this.list_Incomming.Leave += new System.EventHandler(this.common_List_leave);
            this.list_Incomming.MouseHover += new System.EventHandler(this.common_List_Click_Enter_Hover);
            // 
            // UserControl_SMS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.G_SMSsetup);
            this.Controls.Add(this.tab_SMSInOut);
            this.Controls.Add(this.button_help);
            this.Name = "UserControl_SMS";
            this.Size = new System.Drawing.Size(410, 650);
            this.VisibleChanged += new System.EventHandler(this.UserControl_SMS_VisibleChanged);
            this.G_SMSsetup.ResumeLayout(false);
            this.PopUpMenu.ResumeLayout(false);
            this.tab_SMSInOut.ResumeLayout(false);
            this.tp_GsmCongfig.ResumeLayout(false);
            this.tp_GsmCongfig.PerformLayout();
            this.tp_SendSMS.ResumeLayout(false);
            this.tp_SendSMS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ViewOutGoing)).EndInit();
            this.tp_ReceiveSMS.ResumeLayout(false);
            this.tp_ReceiveSMS.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chk_EraseSim;
        private System.Windows.Forms.CheckBox chk_makeCallFirst;
        private System.Windows.Forms.CheckBox chk_UsePassWord;
        private System.Windows.Forms.TextBox txt_LeadText;
        private System.Windows.Forms.TextBox txt_PassWord;
        private System.Windows.Forms.Label L_LeadText;
        private System.Windows.Forms.Label L_PassWord;
        private System.Windows.Forms.Label L_Phonenumbers;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.GroupBox G_SMSsetup;
        private System.Windows.Forms.Label L_SMSinfo;
        private System.Windows.Forms.ListBox list_Phonenumbers;
        private System.Windows.Forms.TabControl tab_SMSInOut;
        private System.Windows.Forms.TabPage tp_GsmCongfig;
        private System.Windows.Forms.TabPage tp_SendSMS;
        private System.Windows.Forms.ListBox list_OutGoing;
        private System.Windows.Forms.TabPage tp_ReceiveSMS;
        private System.Windows.Forms.ListBox list_Incomming;
        private System.Windows.Forms.ContextMenuStrip PopUpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_Add;
        private System.Windows.Forms.ToolStripMenuItem m_Edit;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.Label L_ListOut;
        private System.Windows.Forms.Label L_ListIn;
        private System.Windows.Forms.DataGridView ViewOutGoing;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
