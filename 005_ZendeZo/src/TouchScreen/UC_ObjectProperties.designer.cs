namespace ZendeZo.TouchScreen {
	partial class UC_ObjectProperties {
		#region Component Designer generated code
		protected override void Dispose(bool disposing)	{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_ObjectProperties));
            this.group_Properties = new System.Windows.Forms.GroupBox();
            this.Lbl_set = new System.Windows.Forms.Label();
            this.cbo_Set = new System.Windows.Forms.ComboBox();
            this.lbl_OnImage = new System.Windows.Forms.Label();
            this.lbl_OffImage = new System.Windows.Forms.Label();
            this.rb_FlashOff = new System.Windows.Forms.CheckBox();
            this.rb_FlashOn = new System.Windows.Forms.CheckBox();
            this.lb_TextStyles = new System.Windows.Forms.ComboBox();
            this.btn_ImageOn = new System.Windows.Forms.Button();
            this.btn_Image = new System.Windows.Forms.Button();
            this.txt_Off = new System.Windows.Forms.TextBox();
            this.txt_On = new System.Windows.Forms.TextBox();
            this.lbl_OffText = new System.Windows.Forms.Label();
            this.lbl_OnText = new System.Windows.Forms.Label();
            this.chk_NoFill = new System.Windows.Forms.CheckBox();
            this.cbo_TargetSignal = new System.Windows.Forms.ComboBox();
            this.lbl_TargetSignal = new System.Windows.Forms.Label();
            this.cbo_SourceSignal = new System.Windows.Forms.ComboBox();
            this.lbl_SourceSignal = new System.Windows.Forms.Label();
            this.lbl_FlashColor = new System.Windows.Forms.Label();
            this.lbl_ForColor = new System.Windows.Forms.Label();
            this.lbl_fill = new System.Windows.Forms.Label();
            this.lbl_TxtStyle = new System.Windows.Forms.Label();
            this.lbl_TextSize = new System.Windows.Forms.Label();
            this.num_TextSize = new System.Windows.Forms.NumericUpDown();
            this.btn_FlashColor = new System.Windows.Forms.Button();
            this.btn_FillColor = new System.Windows.Forms.Button();
            this.btn_Forecolor = new System.Windows.Forms.Button();
            this.cbo_ParamNo = new System.Windows.Forms.ComboBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.pan_solidColor = new System.Windows.Forms.Panel();
            this.pan_transp = new System.Windows.Forms.Panel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.pan_NoImage = new System.Windows.Forms.Panel();
            this.group_Properties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_TextSize)).BeginInit();
            this.SuspendLayout();
            // 
            // group_Properties
            // 
            this.group_Properties.Controls.Add(this.Lbl_set);
            this.group_Properties.Controls.Add(this.cbo_Set);
            this.group_Properties.Controls.Add(this.lbl_OnImage);
            this.group_Properties.Controls.Add(this.lbl_OffImage);
            this.group_Properties.Controls.Add(this.rb_FlashOff);
            this.group_Properties.Controls.Add(this.rb_FlashOn);
            this.group_Properties.Controls.Add(this.lb_TextStyles);
            this.group_Properties.Controls.Add(this.btn_ImageOn);
            this.group_Properties.Controls.Add(this.btn_Image);
            this.group_Properties.Controls.Add(this.txt_Off);
            this.group_Properties.Controls.Add(this.txt_On);
            this.group_Properties.Controls.Add(this.lbl_OffText);
            this.group_Properties.Controls.Add(this.lbl_OnText);
            this.group_Properties.Controls.Add(this.chk_NoFill);
            this.group_Properties.Controls.Add(this.cbo_TargetSignal);
            this.group_Properties.Controls.Add(this.lbl_TargetSignal);
            this.group_Properties.Controls.Add(this.cbo_SourceSignal);
            this.group_Properties.Controls.Add(this.lbl_SourceSignal);
            this.group_Properties.Controls.Add(this.lbl_FlashColor);
            this.group_Properties.Controls.Add(this.lbl_ForColor);
            this.group_Properties.Controls.Add(this.lbl_fill);
            this.group_Properties.Controls.Add(this.lbl_TxtStyle);
            this.group_Properties.Controls.Add(this.lbl_TextSize);
            this.group_Properties.Controls.Add(this.num_TextSize);
            this.group_Properties.Controls.Add(this.btn_FlashColor);
            this.group_Properties.Controls.Add(this.btn_FillColor);
            this.group_Properties.Controls.Add(this.btn_Forecolor);
            this.group_Properties.Controls.Add(this.cbo_ParamNo);
            this.group_Properties.Location = new System.Drawing.Point(3, 3);
            this.group_Properties.Name = "group_Properties";
            this.group_Properties.Size = new System.Drawing.Size(219, 488);
            this.group_Properties.TabIndex = 0;
            this.group_Properties.TabStop = false;
            this.group_Properties.Text = "Properties";
            // 
            // Lbl_set
            // 
            this.Lbl_set.AutoSize = true;
            this.Lbl_set.Location = new System.Drawing.Point(9, 344);
            this.Lbl_set.Name = "Lbl_set";
            this.Lbl_set.Size = new System.Drawing.Size(41, 13);
            this.Lbl_set.TabIndex = 31;
            this.Lbl_set.Text = "Lbl_set";
            // 
            // cbo_Set
            // 
            this.cbo_Set.DropDownHeight = 204;
            this.cbo_Set.DropDownWidth = 150;
            this.cbo_Set.FormattingEnabled = true;
            this.cbo_Set.IntegralHeight = false;
            this.cbo_Set.Location = new System.Drawing.Point(8, 360);
            this.cbo_Set.Name = "cbo_Set";
            this.cbo_Set.Size = new System.Drawing.Size(204, 21);
            this.cbo_Set.TabIndex = 30;
            this.cbo_Set.Visible = false;
            this.cbo_Set.SelectedIndexChanged += new System.EventHandler(this.cbo_Set_SelectedIndexChanged);
            // 
            // lbl_OnImage
            // 
            this.lbl_OnImage.AutoSize = true;
            this.lbl_OnImage.Location = new System.Drawing.Point(140, 400);
            this.lbl_OnImage.Name = "lbl_OnImage";
            this.lbl_OnImage.Size = new System.Drawing.Size(35, 13);
            this.lbl_OnImage.TabIndex = 27;
            this.lbl_OnImage.Text = "label1";
            // 
            // lbl_OffImage
            // 
            this.lbl_OffImage.AutoSize = true;
            this.lbl_OffImage.Location = new System.Drawing.Point(9, 400);
            this.lbl_OffImage.Name = "lbl_OffImage";
            this.lbl_OffImage.Size = new System.Drawing.Size(35, 13);
            this.lbl_OffImage.TabIndex = 26;
            this.lbl_OffImage.Text = "label1";
            // 
            // rb_FlashOff
            // 
            this.rb_FlashOff.AutoSize = true;
            this.rb_FlashOff.Location = new System.Drawing.Point(113, 211);
            this.rb_FlashOff.Name = "rb_FlashOff";
            this.rb_FlashOff.Size = new System.Drawing.Size(80, 17);
            this.rb_FlashOff.TabIndex = 25;
            this.rb_FlashOff.Text = "checkBox1";
            this.rb_FlashOff.UseVisualStyleBackColor = true;
            this.rb_FlashOff.CheckedChanged += new System.EventHandler(this.rb_FlashOff_CheckedChanged);
            // 
            // rb_FlashOn
            // 
            this.rb_FlashOn.AutoSize = true;
            this.rb_FlashOn.Location = new System.Drawing.Point(113, 165);
            this.rb_FlashOn.Name = "rb_FlashOn";
            this.rb_FlashOn.Size = new System.Drawing.Size(80, 17);
            this.rb_FlashOn.TabIndex = 24;
            this.rb_FlashOn.Text = "checkBox1";
            this.rb_FlashOn.UseVisualStyleBackColor = true;
            this.rb_FlashOn.CheckedChanged += new System.EventHandler(this.rb_FlashOn_CheckedChanged);
            // 
            // lb_TextStyles
            // 
            this.lb_TextStyles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lb_TextStyles.FormattingEnabled = true;
            this.lb_TextStyles.Location = new System.Drawing.Point(113, 135);
            this.lb_TextStyles.Name = "lb_TextStyles";
            this.lb_TextStyles.Size = new System.Drawing.Size(100, 21);
            this.lb_TextStyles.TabIndex = 23;
            this.lb_TextStyles.SelectedIndexChanged += new System.EventHandler(this.lb_TextStyles_SelectedIndexChanged);
            // 
            // btn_ImageOn
            // 
            this.btn_ImageOn.BackColor = System.Drawing.Color.Transparent;
            this.btn_ImageOn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ImageOn.Location = new System.Drawing.Point(133, 416);
            this.btn_ImageOn.Name = "btn_ImageOn";
            this.btn_ImageOn.Padding = new System.Windows.Forms.Padding(1);
            this.btn_ImageOn.Size = new System.Drawing.Size(80, 60);
            this.btn_ImageOn.TabIndex = 22;
            this.btn_ImageOn.UseVisualStyleBackColor = false;
            this.btn_ImageOn.Click += new System.EventHandler(this.btn_ImageOn_Click);
            // 
            // btn_Image
            // 
            this.btn_Image.BackColor = System.Drawing.Color.Transparent;
            this.btn_Image.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btn_Image.Location = new System.Drawing.Point(9, 416);
            this.btn_Image.Name = "btn_Image";
            this.btn_Image.Padding = new System.Windows.Forms.Padding(1);
            this.btn_Image.Size = new System.Drawing.Size(80, 60);
            this.btn_Image.TabIndex = 21;
            this.btn_Image.UseVisualStyleBackColor = false;
            this.btn_Image.Click += new System.EventHandler(this.btn_Image_Click);
            // 
            // txt_Off
            // 
            this.txt_Off.Location = new System.Drawing.Point(9, 231);
            this.txt_Off.Name = "txt_Off";
            this.txt_Off.Size = new System.Drawing.Size(204, 20);
            this.txt_Off.TabIndex = 18;
            this.txt_Off.TextChanged += new System.EventHandler(this.txt_Off_TextChanged);
            this.txt_Off.Enter += new System.EventHandler(this.txt_Off_Enter);
            this.txt_Off.Leave += new System.EventHandler(this.txt_Off_Leave);
            // 
            // txt_On
            // 
            this.txt_On.Location = new System.Drawing.Point(9, 185);
            this.txt_On.Name = "txt_On";
            this.txt_On.Size = new System.Drawing.Size(204, 20);
            this.txt_On.TabIndex = 17;
            this.txt_On.TextChanged += new System.EventHandler(this.txt_On_TextChanged);
            this.txt_On.Enter += new System.EventHandler(this.txt_On_Enter);
            this.txt_On.Leave += new System.EventHandler(this.txt_On_Leave);
            // 
            // lbl_OffText
            // 
            this.lbl_OffText.AutoSize = true;
            this.lbl_OffText.Location = new System.Drawing.Point(9, 215);
            this.lbl_OffText.Name = "lbl_OffText";
            this.lbl_OffText.Size = new System.Drawing.Size(45, 13);
            this.lbl_OffText.TabIndex = 16;
            this.lbl_OffText.Text = "Off Text";
            // 
            // lbl_OnText
            // 
            this.lbl_OnText.AutoSize = true;
            this.lbl_OnText.Location = new System.Drawing.Point(9, 169);
            this.lbl_OnText.Name = "lbl_OnText";
            this.lbl_OnText.Size = new System.Drawing.Size(45, 13);
            this.lbl_OnText.TabIndex = 15;
            this.lbl_OnText.Text = "On Text";
            // 
            // chk_NoFill
            // 
            this.chk_NoFill.AutoSize = true;
            this.chk_NoFill.Location = new System.Drawing.Point(9, 86);
            this.chk_NoFill.Name = "chk_NoFill";
            this.chk_NoFill.Size = new System.Drawing.Size(55, 17);
            this.chk_NoFill.TabIndex = 14;
            this.chk_NoFill.Text = "No Fill";
            this.chk_NoFill.UseVisualStyleBackColor = true;
            this.chk_NoFill.CheckedChanged += new System.EventHandler(this.chk_NoFill_CheckedChanged);
            // 
            // cbo_TargetSignal
            // 
            this.cbo_TargetSignal.DropDownHeight = 250;
            this.cbo_TargetSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_TargetSignal.DropDownWidth = 350;
            this.cbo_TargetSignal.FormattingEnabled = true;
            this.cbo_TargetSignal.IntegralHeight = false;
            this.cbo_TargetSignal.Location = new System.Drawing.Point(9, 316);
            this.cbo_TargetSignal.Name = "cbo_TargetSignal";
            this.cbo_TargetSignal.Size = new System.Drawing.Size(204, 21);
            this.cbo_TargetSignal.TabIndex = 13;
            this.cbo_TargetSignal.SelectedIndexChanged += new System.EventHandler(this.cbo_TargetSignal_SelectedIndexChanged);
            // 
            // lbl_TargetSignal
            // 
            this.lbl_TargetSignal.AutoSize = true;
            this.lbl_TargetSignal.Location = new System.Drawing.Point(9, 300);
            this.lbl_TargetSignal.Name = "lbl_TargetSignal";
            this.lbl_TargetSignal.Size = new System.Drawing.Size(70, 13);
            this.lbl_TargetSignal.TabIndex = 12;
            this.lbl_TargetSignal.Text = "Target Signal";
            // 
            // cbo_SourceSignal
            // 
            this.cbo_SourceSignal.DropDownHeight = 250;
            this.cbo_SourceSignal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_SourceSignal.DropDownWidth = 350;
            this.cbo_SourceSignal.FormattingEnabled = true;
            this.cbo_SourceSignal.IntegralHeight = false;
            this.cbo_SourceSignal.Location = new System.Drawing.Point(9, 272);
            this.cbo_SourceSignal.Name = "cbo_SourceSignal";
            this.cbo_SourceSignal.Size = new System.Drawing.Size(204, 21);
            this.cbo_SourceSignal.TabIndex = 11;
            this.cbo_SourceSignal.SelectedIndexChanged += new System.EventHandler(this.cbo_SourceSignal_SelectedIndexChanged);
            // 
            // lbl_SourceSignal
            // 
            this.lbl_SourceSignal.AutoSize = true;
            this.lbl_SourceSignal.Location = new System.Drawing.Point(9, 256);
            this.lbl_SourceSignal.Name = "lbl_SourceSignal";
            this.lbl_SourceSignal.Size = new System.Drawing.Size(73, 13);
            this.lbl_SourceSignal.TabIndex = 10;
            this.lbl_SourceSignal.Text = "Signal Source";
            // 
            // lbl_FlashColor
            // 
            this.lbl_FlashColor.AutoSize = true;
            this.lbl_FlashColor.Location = new System.Drawing.Point(139, 22);
            this.lbl_FlashColor.Name = "lbl_FlashColor";
            this.lbl_FlashColor.Size = new System.Drawing.Size(55, 13);
            this.lbl_FlashColor.TabIndex = 9;
            this.lbl_FlashColor.Text = "Flashcolor";
            // 
            // lbl_ForColor
            // 
            this.lbl_ForColor.AutoSize = true;
            this.lbl_ForColor.Location = new System.Drawing.Point(74, 22);
            this.lbl_ForColor.Name = "lbl_ForColor";
            this.lbl_ForColor.Size = new System.Drawing.Size(51, 13);
            this.lbl_ForColor.TabIndex = 8;
            this.lbl_ForColor.Text = "Forecolor";
            // 
            // lbl_fill
            // 
            this.lbl_fill.AutoSize = true;
            this.lbl_fill.Location = new System.Drawing.Point(9, 22);
            this.lbl_fill.Name = "lbl_fill";
            this.lbl_fill.Size = new System.Drawing.Size(42, 13);
            this.lbl_fill.TabIndex = 7;
            this.lbl_fill.Text = "Fillcolor";
            // 
            // lbl_TxtStyle
            // 
            this.lbl_TxtStyle.AutoSize = true;
            this.lbl_TxtStyle.Location = new System.Drawing.Point(117, 119);
            this.lbl_TxtStyle.Name = "lbl_TxtStyle";
            this.lbl_TxtStyle.Size = new System.Drawing.Size(50, 13);
            this.lbl_TxtStyle.TabIndex = 5;
            this.lbl_TxtStyle.Text = "text Style";
            // 
            // lbl_TextSize
            // 
            this.lbl_TextSize.AutoSize = true;
            this.lbl_TextSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_TextSize.Location = new System.Drawing.Point(9, 119);
            this.lbl_TextSize.Name = "lbl_TextSize";
            this.lbl_TextSize.Size = new System.Drawing.Size(45, 13);
            this.lbl_TextSize.TabIndex = 4;
            this.lbl_TextSize.Text = "text size";
            // 
            // num_TextSize
            // 
            this.num_TextSize.Location = new System.Drawing.Point(9, 135);
            this.num_TextSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.num_TextSize.Name = "num_TextSize";
            this.num_TextSize.Size = new System.Drawing.Size(41, 20);
            this.num_TextSize.TabIndex = 3;
            this.num_TextSize.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.num_TextSize.ValueChanged += new System.EventHandler(this.num_TextSize_ValueChanged);
            // 
            // btn_FlashColor
            // 
            this.btn_FlashColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_FlashColor.BackgroundImage")));
            this.btn_FlashColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_FlashColor.Location = new System.Drawing.Point(142, 38);
            this.btn_FlashColor.Name = "btn_FlashColor";
            this.btn_FlashColor.Size = new System.Drawing.Size(41, 42);
            this.btn_FlashColor.TabIndex = 2;
            this.btn_FlashColor.UseVisualStyleBackColor = true;
            this.btn_FlashColor.Click += new System.EventHandler(this.btn_FlashColor_Click);
            // 
            // btn_FillColor
            // 
            this.btn_FillColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_FillColor.BackgroundImage")));
            this.btn_FillColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_FillColor.Location = new System.Drawing.Point(9, 38);
            this.btn_FillColor.Name = "btn_FillColor";
            this.btn_FillColor.Size = new System.Drawing.Size(41, 42);
            this.btn_FillColor.TabIndex = 2;
            this.btn_FillColor.UseVisualStyleBackColor = true;
            this.btn_FillColor.Click += new System.EventHandler(this.btn_BackColor_Click);
            // 
            // btn_Forecolor
            // 
            this.btn_Forecolor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Forecolor.BackgroundImage")));
            this.btn_Forecolor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btn_Forecolor.Location = new System.Drawing.Point(77, 38);
            this.btn_Forecolor.Name = "btn_Forecolor";
            this.btn_Forecolor.Size = new System.Drawing.Size(41, 42);
            this.btn_Forecolor.TabIndex = 1;
            this.btn_Forecolor.UseVisualStyleBackColor = true;
            this.btn_Forecolor.Click += new System.EventHandler(this.btn_Forecolor_Click);
            // 
            // cbo_ParamNo
            // 
            this.cbo_ParamNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_ParamNo.FormattingEnabled = true;
            this.cbo_ParamNo.Location = new System.Drawing.Point(8, 360);
            this.cbo_ParamNo.Name = "cbo_ParamNo";
            this.cbo_ParamNo.Size = new System.Drawing.Size(205, 21);
            this.cbo_ParamNo.TabIndex = 30;
            this.cbo_ParamNo.Visible = false;
            // 
            // pan_solidColor
            // 
            this.pan_solidColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pan_solidColor.BackgroundImage")));
            this.pan_solidColor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pan_solidColor.Location = new System.Drawing.Point(13, 536);
            this.pan_solidColor.Name = "pan_solidColor";
            this.pan_solidColor.Size = new System.Drawing.Size(54, 30);
            this.pan_solidColor.TabIndex = 5;
            // 
            // pan_transp
            // 
            this.pan_transp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pan_transp.BackgroundImage")));
            this.pan_transp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pan_transp.Location = new System.Drawing.Point(73, 533);
            this.pan_transp.Name = "pan_transp";
            this.pan_transp.Size = new System.Drawing.Size(52, 33);
            this.pan_transp.TabIndex = 4;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // pan_NoImage
            // 
            this.pan_NoImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pan_NoImage.BackgroundImage")));
            this.pan_NoImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pan_NoImage.Location = new System.Drawing.Point(134, 533);
            this.pan_NoImage.Name = "pan_NoImage";
            this.pan_NoImage.Size = new System.Drawing.Size(44, 34);
            this.pan_NoImage.TabIndex = 6;
            // 
            // UC_ObjectProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Tan;
            this.Controls.Add(this.pan_NoImage);
            this.Controls.Add(this.pan_solidColor);
            this.Controls.Add(this.pan_transp);
            this.Controls.Add(this.group_Properties);
            this.Name = "UC_ObjectProperties";
            this.Size = new System.Drawing.Size(225, 565);
            this.Load += new System.EventHandler(this.UC_ObjectProperties_Load);
            this.group_Properties.ResumeLayout(false);
            this.group_Properties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_TextSize)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox group_Properties;
		private System.Windows.Forms.Button btn_Forecolor;
		private System.Windows.Forms.Button btn_FillColor;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Button btn_FlashColor;
		private System.Windows.Forms.Label lbl_TextSize;
		private System.Windows.Forms.NumericUpDown num_TextSize;
		private System.Windows.Forms.Label lbl_TxtStyle;
		private System.Windows.Forms.Label lbl_fill;
		private System.Windows.Forms.Label lbl_ForColor;
		private System.Windows.Forms.Label lbl_FlashColor;
		private System.Windows.Forms.Label lbl_SourceSignal;
		private System.Windows.Forms.ComboBox cbo_SourceSignal;
		private System.Windows.Forms.Label lbl_TargetSignal;
		private System.Windows.Forms.ComboBox cbo_TargetSignal;
		private System.Windows.Forms.CheckBox chk_NoFill;
		private System.Windows.Forms.Panel pan_solidColor;
        private System.Windows.Forms.Panel pan_transp;
		private System.Windows.Forms.TextBox txt_Off;
		private System.Windows.Forms.TextBox txt_On;
		private System.Windows.Forms.Label lbl_OffText;
		private System.Windows.Forms.Label lbl_OnText;
		private System.Windows.Forms.Button btn_ImageOn;
		private System.Windows.Forms.Button btn_Image;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel pan_NoImage;
		private System.Windows.Forms.ComboBox lb_TextStyles;
		private System.Windows.Forms.CheckBox rb_FlashOff;
		private System.Windows.Forms.CheckBox rb_FlashOn;
		private System.Windows.Forms.Label lbl_OnImage;
		private System.Windows.Forms.Label lbl_OffImage;
		private System.Windows.Forms.Label Lbl_set;
		private System.Windows.Forms.ComboBox cbo_Set;
		private System.Windows.Forms.ComboBox cbo_ParamNo;
	} // class UC_ObjectProperties 
}
