namespace ZendeZo
{
    partial class Form_ModuleSelector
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pan_Top = new System.Windows.Forms.Panel();
            this.lbl_ProductGroup = new System.Windows.Forms.Label();
            this.cbo_ProductGroup = new System.Windows.Forms.ComboBox();
            this.list_Modules = new System.Windows.Forms.ListView();
            this.col_Type = new System.Windows.Forms.ColumnHeader();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_Description = new System.Windows.Forms.ColumnHeader();
            this.col_Housing = new System.Windows.Forms.ColumnHeader();
            this.col_Supply = new System.Windows.Forms.ColumnHeader();
            this.col_Consumption = new System.Windows.Forms.ColumnHeader();
            this.col_Inputs = new System.Windows.Forms.ColumnHeader();
            this.col_Outputs = new System.Windows.Forms.ColumnHeader();
            this.pic_Module = new System.Windows.Forms.PictureBox();
            this.pan_Buttons = new System.Windows.Forms.Panel();
            this.btn_Close = new System.Windows.Forms.Button();
            this.pan_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Module)).BeginInit();
            this.pan_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_Top
            // 
            this.pan_Top.Controls.Add(this.lbl_ProductGroup);
            this.pan_Top.Controls.Add(this.cbo_ProductGroup);
            this.pan_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan_Top.Location = new System.Drawing.Point(0, 0);
            this.pan_Top.Name = "pan_Top";
            this.pan_Top.Size = new System.Drawing.Size(884, 36);
            this.pan_Top.TabIndex = 0;
            // 
            // lbl_ProductGroup
            // 
            this.lbl_ProductGroup.AutoSize = true;
            this.lbl_ProductGroup.Location = new System.Drawing.Point(12, 11);
            this.lbl_ProductGroup.Name = "lbl_ProductGroup";
            this.lbl_ProductGroup.Size = new System.Drawing.Size(74, 13);
            this.lbl_ProductGroup.TabIndex = 0;
            this.lbl_ProductGroup.Text = "Product group";
            // 
            // cbo_ProductGroup
            // 
            this.cbo_ProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_ProductGroup.Location = new System.Drawing.Point(120, 8);
            this.cbo_ProductGroup.Name = "cbo_ProductGroup";
            this.cbo_ProductGroup.Size = new System.Drawing.Size(180, 21);
            this.cbo_ProductGroup.TabIndex = 1;
            this.cbo_ProductGroup.SelectedIndexChanged += new System.EventHandler(this.cbo_ProductGroup_SelectedIndexChanged);
            // 
            // list_Modules
            // 
            this.list_Modules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Type,
            this.col_Name,
            this.col_Description,
            this.col_Housing,
            this.col_Supply,
            this.col_Consumption,
            this.col_Inputs,
            this.col_Outputs});
            this.list_Modules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_Modules.FullRowSelect = true;
            this.list_Modules.HideSelection = false;
            this.list_Modules.Location = new System.Drawing.Point(0, 36);
            this.list_Modules.MultiSelect = false;
            this.list_Modules.Name = "list_Modules";
            this.list_Modules.Size = new System.Drawing.Size(724, 425);
            this.list_Modules.TabIndex = 2;
            this.list_Modules.UseCompatibleStateImageBehavior = false;
            this.list_Modules.View = System.Windows.Forms.View.Details;
            this.list_Modules.SelectedIndexChanged += new System.EventHandler(this.list_Modules_SelectedIndexChanged);
            // 
            // col_Type
            // 
            this.col_Type.Text = "Module Code";
            this.col_Type.Width = 110;
            // 
            // col_Name
            // 
            this.col_Name.Text = "Type";
            this.col_Name.Width = 110;
            // 
            // col_Description
            // 
            this.col_Description.Text = "Description";
            this.col_Description.Width = 220;
            // 
            // col_Housing
            // 
            this.col_Housing.Text = "Housing";
            this.col_Housing.Width = 70;
            // 
            // col_Supply
            // 
            this.col_Supply.Text = "Supply";
            this.col_Supply.Width = 70;
            // 
            // col_Consumption
            // 
            this.col_Consumption.Text = "Consumption";
            this.col_Consumption.Width = 50;
            // 
            // col_Inputs
            // 
            this.col_Inputs.Text = "Input";
            this.col_Inputs.Width = 45;
            // 
            // col_Outputs
            // 
            this.col_Outputs.Text = "Output";
            this.col_Outputs.Width = 45;
            // 
            // pic_Module
            // 
            this.pic_Module.BackColor = System.Drawing.Color.White;
            this.pic_Module.Dock = System.Windows.Forms.DockStyle.Right;
            this.pic_Module.Location = new System.Drawing.Point(724, 36);
            this.pic_Module.Name = "pic_Module";
            this.pic_Module.Size = new System.Drawing.Size(160, 425);
            this.pic_Module.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pic_Module.TabIndex = 3;
            this.pic_Module.TabStop = false;
            // 
            // pan_Buttons
            // 
            this.pan_Buttons.Controls.Add(this.btn_Close);
            this.pan_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pan_Buttons.Location = new System.Drawing.Point(0, 461);
            this.pan_Buttons.Name = "pan_Buttons";
            this.pan_Buttons.Size = new System.Drawing.Size(884, 40);
            this.pan_Buttons.TabIndex = 4;
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(791, 8);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(81, 23);
            this.btn_Close.TabIndex = 0;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // Form_ModuleSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(884, 501);
            this.Controls.Add(this.list_Modules);
            this.Controls.Add(this.pic_Module);
            this.Controls.Add(this.pan_Top);
            this.Controls.Add(this.pan_Buttons);
            this.MinimizeBox = false;
            this.Name = "Form_ModuleSelector";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Available modules";
            this.pan_Top.ResumeLayout(false);
            this.pan_Top.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Module)).EndInit();
            this.pan_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pan_Top;
        private System.Windows.Forms.Label lbl_ProductGroup;
        private System.Windows.Forms.ComboBox cbo_ProductGroup;
        private System.Windows.Forms.ListView list_Modules;
        private System.Windows.Forms.ColumnHeader col_Type;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_Description;
        private System.Windows.Forms.ColumnHeader col_Housing;
        private System.Windows.Forms.ColumnHeader col_Supply;
        private System.Windows.Forms.ColumnHeader col_Consumption;
        private System.Windows.Forms.ColumnHeader col_Inputs;
        private System.Windows.Forms.ColumnHeader col_Outputs;
        private System.Windows.Forms.PictureBox pic_Module;
        private System.Windows.Forms.Panel pan_Buttons;
        private System.Windows.Forms.Button btn_Close;
    }
}
