namespace ZendeZo.TouchScreen
{
    partial class UC_TouchPanelConfig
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
            this.lbl_Width = new System.Windows.Forms.Label();
            this.lbl_Height = new System.Windows.Forms.Label();
            this.chk_TabbedPages = new System.Windows.Forms.CheckBox();
            this.chk_OtherPanelSize = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbl_info = new System.Windows.Forms.Label();
            this.lbl_pixels = new System.Windows.Forms.Label();
            this.mtxt_Width = new System.Windows.Forms.MaskedTextBox();
            this.mtxt_Height = new System.Windows.Forms.MaskedTextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_Width
            // 
            this.lbl_Width.AutoSize = true;
            this.lbl_Width.Location = new System.Drawing.Point(10, 69);
            this.lbl_Width.Name = "lbl_Width";
            this.lbl_Width.Size = new System.Drawing.Size(35, 13);
            this.lbl_Width.TabIndex = 4;
            this.lbl_Width.Text = "Width";
            // 
            // lbl_Height
            // 
            this.lbl_Height.AutoSize = true;
            this.lbl_Height.Location = new System.Drawing.Point(67, 69);
            this.lbl_Height.Name = "lbl_Height";
            this.lbl_Height.Size = new System.Drawing.Size(38, 13);
            this.lbl_Height.TabIndex = 3;
            this.lbl_Height.Text = "Height";
            // 
            // chk_TabbedPages
            // 
            this.chk_TabbedPages.AutoSize = true;
            this.chk_TabbedPages.Location = new System.Drawing.Point(9, 23);
            this.chk_TabbedPages.Name = "chk_TabbedPages";
            this.chk_TabbedPages.Size = new System.Drawing.Size(96, 17);
            this.chk_TabbedPages.TabIndex = 1;
            this.chk_TabbedPages.Text = "Tabbed Pages";
            this.chk_TabbedPages.UseVisualStyleBackColor = true;
            this.chk_TabbedPages.CheckedChanged += new System.EventHandler(this.chk_TabbedPages_CheckedChanged);
            this.chk_TabbedPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Commom_KeyDown);
            // 
            // chk_OtherPanelSize
            // 
            this.chk_OtherPanelSize.AutoSize = true;
            this.chk_OtherPanelSize.Location = new System.Drawing.Point(9, 46);
            this.chk_OtherPanelSize.Name = "chk_OtherPanelSize";
            this.chk_OtherPanelSize.Size = new System.Drawing.Size(105, 17);
            this.chk_OtherPanelSize.TabIndex = 2;
            this.chk_OtherPanelSize.Text = "Other Panel Size";
            this.chk_OtherPanelSize.UseVisualStyleBackColor = true;
            this.chk_OtherPanelSize.CheckedChanged += new System.EventHandler(this.chk_OtherPanelSize_CheckedChanged);
            this.chk_OtherPanelSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Commom_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Tan;
            this.groupBox1.Controls.Add(this.lbl_info);
            this.groupBox1.Controls.Add(this.lbl_pixels);
            this.groupBox1.Controls.Add(this.chk_OtherPanelSize);
            this.groupBox1.Controls.Add(this.mtxt_Width);
            this.groupBox1.Controls.Add(this.mtxt_Height);
            this.groupBox1.Controls.Add(this.chk_TabbedPages);
            this.groupBox1.Controls.Add(this.lbl_Width);
            this.groupBox1.Controls.Add(this.lbl_Height);
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(216, 184);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Touch Panel Setup";
            // 
            // lbl_info
            // 
            this.lbl_info.Location = new System.Drawing.Point(9, 121);
            this.lbl_info.Name = "lbl_info";
            this.lbl_info.Size = new System.Drawing.Size(180, 46);
            this.lbl_info.TabIndex = 6;
            this.lbl_info.Text = "label1";
            // 
            // lbl_pixels
            // 
            this.lbl_pixels.AutoSize = true;
            this.lbl_pixels.Location = new System.Drawing.Point(130, 90);
            this.lbl_pixels.Name = "lbl_pixels";
            this.lbl_pixels.Size = new System.Drawing.Size(20, 13);
            this.lbl_pixels.TabIndex = 5;
            this.lbl_pixels.Text = "pix";
            // 
            // mtxt_Width
            // 
            this.mtxt_Width.AllowPromptAsInput = false;
            this.mtxt_Width.AsciiOnly = true;
            this.mtxt_Width.HidePromptOnLeave = true;
            this.mtxt_Width.Location = new System.Drawing.Point(9, 87);
            this.mtxt_Width.Mask = "0000";
            this.mtxt_Width.Name = "mtxt_Width";
            this.mtxt_Width.Size = new System.Drawing.Size(36, 20);
            this.mtxt_Width.TabIndex = 3;
            this.mtxt_Width.LocationChanged += new System.EventHandler(this.mtxt_Height_LocationChanged);
            this.mtxt_Width.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Commom_KeyDown);
            this.mtxt_Width.Leave += new System.EventHandler(this.mtxt_Width_Leave);
            // 
            // mtxt_Height
            // 
            this.mtxt_Height.AllowPromptAsInput = false;
            this.mtxt_Height.AsciiOnly = true;
            this.mtxt_Height.HidePromptOnLeave = true;
            this.mtxt_Height.Location = new System.Drawing.Point(69, 87);
            this.mtxt_Height.Mask = "0000";
            this.mtxt_Height.Name = "mtxt_Height";
            this.mtxt_Height.Size = new System.Drawing.Size(36, 20);
            this.mtxt_Height.TabIndex = 5;
            this.mtxt_Height.ValidatingType = typeof(int);
            this.mtxt_Height.LocationChanged += new System.EventHandler(this.mtxt_Height_LocationChanged);
            this.mtxt_Height.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Commom_KeyDown);
            this.mtxt_Height.Leave += new System.EventHandler(this.mtxt_Height_Leave);
            // 
            // UC_TouchPanelConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Tan;
            this.Controls.Add(this.groupBox1);
            this.Name = "UC_TouchPanelConfig";
            this.Size = new System.Drawing.Size(225, 198);
            this.Load += new System.EventHandler(this.UC_TouchPanelConfig_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbl_Width;
        private System.Windows.Forms.Label lbl_Height;
        private System.Windows.Forms.CheckBox chk_TabbedPages;
        private System.Windows.Forms.CheckBox chk_OtherPanelSize;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MaskedTextBox mtxt_Height;
        private System.Windows.Forms.MaskedTextBox mtxt_Width;
        private System.Windows.Forms.Label lbl_pixels;
        private System.Windows.Forms.Label lbl_info;
    }
}
