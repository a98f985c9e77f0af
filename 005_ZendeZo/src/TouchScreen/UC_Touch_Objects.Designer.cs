namespace ZendeZo.TouchScreen
{
    partial class UC_Touch_Objects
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Touch_Objects));
            this.GroupAddObject = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_Images = new System.Windows.Forms.Label();
            this.btn_PassiveImage = new System.Windows.Forms.Button();
            this.btn_ActiveImage = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btn_ValueLabel = new System.Windows.Forms.Button();
            this.btn_TextLabel = new System.Windows.Forms.Button();
            this.btn_OnOffLabel = new System.Windows.Forms.Button();
            this.lbl_Labels = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btn_InternetUrl = new System.Windows.Forms.Button();
            this.btn_SetValue = new System.Windows.Forms.Button();
            this.btn_Signal = new System.Windows.Forms.Button();
            this.lbl_Buttons = new System.Windows.Forms.Label();
            this.btn_Goto = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GroupAddObject.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupAddObject
            // 
            this.GroupAddObject.BackColor = System.Drawing.Color.Tan;
            this.GroupAddObject.Controls.Add(this.panel1);
            this.GroupAddObject.Controls.Add(this.panel4);
            this.GroupAddObject.Controls.Add(this.panel3);
            this.GroupAddObject.Location = new System.Drawing.Point(3, 3);
            this.GroupAddObject.Name = "GroupAddObject";
            this.GroupAddObject.Size = new System.Drawing.Size(219, 385);
            this.GroupAddObject.TabIndex = 17;
            this.GroupAddObject.TabStop = false;
            this.GroupAddObject.Text = "Page Controls";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lbl_Images);
            this.panel1.Controls.Add(this.btn_PassiveImage);
            this.panel1.Controls.Add(this.btn_ActiveImage);
            this.panel1.Location = new System.Drawing.Point(6, 288);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(207, 91);
            this.panel1.TabIndex = 22;
            // 
            // lbl_Images
            // 
            this.lbl_Images.AutoSize = true;
            this.lbl_Images.Location = new System.Drawing.Point(0, 0);
            this.lbl_Images.Name = "lbl_Images";
            this.lbl_Images.Size = new System.Drawing.Size(40, 13);
            this.lbl_Images.TabIndex = 19;
            this.lbl_Images.Text = "Setting";
            // 
            // btn_PassiveImage
            // 
            this.btn_PassiveImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_PassiveImage.BackgroundImage")));
            this.btn_PassiveImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_PassiveImage.Location = new System.Drawing.Point(4, 20);
            this.btn_PassiveImage.Name = "btn_PassiveImage";
            this.btn_PassiveImage.Size = new System.Drawing.Size(48, 48);
            this.btn_PassiveImage.TabIndex = 2;
            this.btn_PassiveImage.Tag = "StaticImage";
            this.btn_PassiveImage.UseVisualStyleBackColor = true;
            this.btn_PassiveImage.Click += new System.EventHandler(this.Common_Click);
            // 
            // btn_ActiveImage
            // 
            this.btn_ActiveImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_ActiveImage.BackgroundImage")));
            this.btn_ActiveImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ActiveImage.Location = new System.Drawing.Point(54, 20);
            this.btn_ActiveImage.Name = "btn_ActiveImage";
            this.btn_ActiveImage.Size = new System.Drawing.Size(48, 48);
            this.btn_ActiveImage.TabIndex = 19;
            this.btn_ActiveImage.Tag = "SignalImage";
            this.btn_ActiveImage.UseVisualStyleBackColor = true;
            this.btn_ActiveImage.Click += new System.EventHandler(this.Common_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.btn_ValueLabel);
            this.panel4.Controls.Add(this.btn_TextLabel);
            this.panel4.Controls.Add(this.btn_OnOffLabel);
            this.panel4.Controls.Add(this.lbl_Labels);
            this.panel4.Location = new System.Drawing.Point(5, 176);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(208, 97);
            this.panel4.TabIndex = 20;
            // 
            // btn_ValueLabel
            // 
            this.btn_ValueLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_ValueLabel.BackgroundImage")));
            this.btn_ValueLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_ValueLabel.Location = new System.Drawing.Point(104, 20);
            this.btn_ValueLabel.Name = "btn_ValueLabel";
            this.btn_ValueLabel.Size = new System.Drawing.Size(48, 48);
            this.btn_ValueLabel.TabIndex = 15;
            this.btn_ValueLabel.Tag = "ValueLabel";
            this.btn_ValueLabel.UseVisualStyleBackColor = true;
            this.btn_ValueLabel.Click += new System.EventHandler(this.Common_Click);
            // 
            // btn_TextLabel
            // 
            this.btn_TextLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_TextLabel.BackgroundImage")));
            this.btn_TextLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_TextLabel.Location = new System.Drawing.Point(4, 20);
            this.btn_TextLabel.Name = "btn_TextLabel";
            this.btn_TextLabel.Size = new System.Drawing.Size(48, 48);
            this.btn_TextLabel.TabIndex = 3;
            this.btn_TextLabel.Tag = "Label";
            this.btn_TextLabel.UseVisualStyleBackColor = true;
            this.btn_TextLabel.Click += new System.EventHandler(this.Common_Click);
            // 
            // btn_OnOffLabel
            // 
            this.btn_OnOffLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_OnOffLabel.BackgroundImage")));
            this.btn_OnOffLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_OnOffLabel.Location = new System.Drawing.Point(54, 20);
            this.btn_OnOffLabel.Name = "btn_OnOffLabel";
            this.btn_OnOffLabel.Size = new System.Drawing.Size(48, 48);
            this.btn_OnOffLabel.TabIndex = 14;
            this.btn_OnOffLabel.Tag = "OnOffLabel";
            this.btn_OnOffLabel.UseVisualStyleBackColor = true;
            this.btn_OnOffLabel.Click += new System.EventHandler(this.Common_Click);
            // 
            // lbl_Labels
            // 
            this.lbl_Labels.AutoSize = true;
            this.lbl_Labels.Location = new System.Drawing.Point(-2, 0);
            this.lbl_Labels.Name = "lbl_Labels";
            this.lbl_Labels.Size = new System.Drawing.Size(55, 13);
            this.lbl_Labels.TabIndex = 5;
            this.lbl_Labels.Text = "Text fields";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.btn_InternetUrl);
            this.panel3.Controls.Add(this.btn_SetValue);
            this.panel3.Controls.Add(this.btn_Signal);
            this.panel3.Controls.Add(this.lbl_Buttons);
            this.panel3.Controls.Add(this.btn_Goto);
            this.panel3.Location = new System.Drawing.Point(7, 19);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(206, 140);
            this.panel3.TabIndex = 19;
            // 
            // btn_InternetUrl
            // 
            this.btn_InternetUrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_InternetUrl.BackgroundImage")));
            this.btn_InternetUrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_InternetUrl.Location = new System.Drawing.Point(4, 75);
            this.btn_InternetUrl.Name = "btn_InternetUrl";
            this.btn_InternetUrl.Size = new System.Drawing.Size(48, 49);
            this.btn_InternetUrl.TabIndex = 18;
            this.btn_InternetUrl.Tag = "ButtonInternetUrl";
            this.toolTip1.SetToolTip(this.btn_InternetUrl, "Value");
            this.btn_InternetUrl.UseVisualStyleBackColor = true;
            this.btn_InternetUrl.Click += new System.EventHandler(this.Common_Click);
            // 
            // btn_SetValue
            // 
            this.btn_SetValue.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_SetValue.BackgroundImage")));
            this.btn_SetValue.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_SetValue.Location = new System.Drawing.Point(104, 20);
            this.btn_SetValue.Name = "btn_SetValue";
            this.btn_SetValue.Size = new System.Drawing.Size(48, 49);
            this.btn_SetValue.TabIndex = 17;
            this.btn_SetValue.Tag = "ButtonSetting";
            this.toolTip1.SetToolTip(this.btn_SetValue, "Value");
            this.btn_SetValue.UseVisualStyleBackColor = true;
            this.btn_SetValue.Click += new System.EventHandler(this.Common_Click);
            // 
            // btn_Signal
            // 
            this.btn_Signal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Signal.BackgroundImage")));
            this.btn_Signal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Signal.Location = new System.Drawing.Point(54, 20);
            this.btn_Signal.Name = "btn_Signal";
            this.btn_Signal.Size = new System.Drawing.Size(48, 49);
            this.btn_Signal.TabIndex = 16;
            this.btn_Signal.Tag = "SignaButton";
            this.toolTip1.SetToolTip(this.btn_Signal, "Signal");
            this.btn_Signal.UseVisualStyleBackColor = true;
            this.btn_Signal.Click += new System.EventHandler(this.Common_Click);
            // 
            // lbl_Buttons
            // 
            this.lbl_Buttons.AutoSize = true;
            this.lbl_Buttons.Location = new System.Drawing.Point(0, 0);
            this.lbl_Buttons.Name = "lbl_Buttons";
            this.lbl_Buttons.Size = new System.Drawing.Size(43, 13);
            this.lbl_Buttons.TabIndex = 0;
            this.lbl_Buttons.Text = "Buttons";
            // 
            // btn_Goto
            // 
            this.btn_Goto.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_Goto.BackgroundImage")));
            this.btn_Goto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_Goto.Location = new System.Drawing.Point(4, 20);
            this.btn_Goto.Name = "btn_Goto";
            this.btn_Goto.Size = new System.Drawing.Size(48, 49);
            this.btn_Goto.TabIndex = 15;
            this.btn_Goto.Tag = "GotoButton";
            this.toolTip1.SetToolTip(this.btn_Goto, "Page");
            this.btn_Goto.UseVisualStyleBackColor = true;
            this.btn_Goto.Click += new System.EventHandler(this.Common_Click);
            // 
            // UC_Touch_Objects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Tan;
            this.Controls.Add(this.GroupAddObject);
            this.Name = "UC_Touch_Objects";
            this.Size = new System.Drawing.Size(227, 407);
            this.Load += new System.EventHandler(this.UC_Touch_Objects_Load);
            this.GroupAddObject.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupAddObject;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lbl_Labels;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbl_Buttons;
        private System.Windows.Forms.Button btn_Goto;
        private System.Windows.Forms.Button btn_OnOffLabel;
        private System.Windows.Forms.Button btn_ActiveImage;
        private System.Windows.Forms.Button btn_TextLabel;
        private System.Windows.Forms.Button btn_PassiveImage;
        private System.Windows.Forms.Button btn_Signal;
        private System.Windows.Forms.Button btn_ValueLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbl_Images;
        private System.Windows.Forms.Button btn_SetValue;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btn_InternetUrl;
    }
}
