namespace ZendeZo
{
    partial class ComSelect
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
            this.lbl_Select = new System.Windows.Forms.Label();
            this.list_Controllers = new System.Windows.Forms.ListView();
            this.col_Ip = new System.Windows.Forms.ColumnHeader();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_Mac = new System.Windows.Forms.ColumnHeader();
            this.col_Firmware = new System.Windows.Forms.ColumnHeader();
            this.btn_Connect = new System.Windows.Forms.Button();
            this.btn_Refresh = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_Select
            // 
            this.lbl_Select.AutoSize = true;
            this.lbl_Select.Location = new System.Drawing.Point(12, 9);
            this.lbl_Select.Name = "lbl_Select";
            this.lbl_Select.Size = new System.Drawing.Size(220, 13);
            this.lbl_Select.TabIndex = 0;
            this.lbl_Select.Text = "Select one of the controllers on the list.";
            // 
            // list_Controllers
            // 
            this.list_Controllers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.list_Controllers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Ip,
            this.col_Name,
            this.col_Mac,
            this.col_Firmware});
            this.list_Controllers.FullRowSelect = true;
            this.list_Controllers.HideSelection = false;
            this.list_Controllers.Location = new System.Drawing.Point(12, 30);
            this.list_Controllers.MultiSelect = false;
            this.list_Controllers.Name = "list_Controllers";
            this.list_Controllers.Size = new System.Drawing.Size(460, 180);
            this.list_Controllers.TabIndex = 1;
            this.list_Controllers.UseCompatibleStateImageBehavior = false;
            this.list_Controllers.View = System.Windows.Forms.View.Details;
            this.list_Controllers.SelectedIndexChanged += new System.EventHandler(this.list_Controllers_SelectedIndexChanged);
            this.list_Controllers.DoubleClick += new System.EventHandler(this.btn_Connect_Click);
            // 
            // col_Ip
            // 
            this.col_Ip.Text = "IP Address";
            this.col_Ip.Width = 110;
            // 
            // col_Name
            // 
            this.col_Name.Text = "Name";
            this.col_Name.Width = 140;
            // 
            // col_Mac
            // 
            this.col_Mac.Text = "MAC";
            this.col_Mac.Width = 120;
            // 
            // col_Firmware
            // 
            this.col_Firmware.Text = "FW";
            this.col_Firmware.Width = 70;
            // 
            // btn_Connect
            // 
            this.btn_Connect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Connect.Location = new System.Drawing.Point(12, 221);
            this.btn_Connect.Name = "btn_Connect";
            this.btn_Connect.Size = new System.Drawing.Size(81, 23);
            this.btn_Connect.TabIndex = 2;
            this.btn_Connect.Text = "Connect";
            this.btn_Connect.UseVisualStyleBackColor = true;
            this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
            // 
            // btn_Refresh
            // 
            this.btn_Refresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Refresh.Location = new System.Drawing.Point(99, 221);
            this.btn_Refresh.Name = "btn_Refresh";
            this.btn_Refresh.Size = new System.Drawing.Size(81, 23);
            this.btn_Refresh.TabIndex = 3;
            this.btn_Refresh.Text = "Refresh";
            this.btn_Refresh.UseVisualStyleBackColor = true;
            this.btn_Refresh.Click += new System.EventHandler(this.btn_Refresh_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.Location = new System.Drawing.Point(391, 221);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(81, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // ComSelect
            // 
            this.AcceptButton = this.btn_Connect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(484, 256);
            this.Controls.Add(this.lbl_Select);
            this.Controls.Add(this.list_Controllers);
            this.Controls.Add(this.btn_Connect);
            this.Controls.Add(this.btn_Refresh);
            this.Controls.Add(this.btn_Cancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComSelect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Controllers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_Select;
        private System.Windows.Forms.ListView list_Controllers;
        private System.Windows.Forms.ColumnHeader col_Ip;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_Mac;
        private System.Windows.Forms.ColumnHeader col_Firmware;
        private System.Windows.Forms.Button btn_Connect;
        private System.Windows.Forms.Button btn_Refresh;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
