namespace ZendeZo.UserControls.LogControls
{
    partial class LogSignalAddForm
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
            this.list_Signals = new System.Windows.Forms.ListView();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_Type = new System.Windows.Forms.ColumnHeader();
            this.pan_Buttons = new System.Windows.Forms.Panel();
            this.btn_Add = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.pan_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // list_Signals
            // 
            this.list_Signals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Name,
            this.col_Type});
            this.list_Signals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list_Signals.FullRowSelect = true;
            this.list_Signals.HideSelection = false;
            this.list_Signals.Location = new System.Drawing.Point(0, 0);
            this.list_Signals.MultiSelect = false;
            this.list_Signals.Name = "list_Signals";
            this.list_Signals.Size = new System.Drawing.Size(414, 361);
            this.list_Signals.TabIndex = 0;
            this.list_Signals.UseCompatibleStateImageBehavior = false;
            this.list_Signals.View = System.Windows.Forms.View.Details;
            this.list_Signals.SelectedIndexChanged += new System.EventHandler(this.list_Signals_SelectedIndexChanged);
            this.list_Signals.DoubleClick += new System.EventHandler(this.btn_Add_Click);
            // 
            // col_Name
            // 
            this.col_Name.Text = "Signal name";
            this.col_Name.Width = 280;
            // 
            // col_Type
            // 
            this.col_Type.Text = "Log type";
            this.col_Type.Width = 110;
            // 
            // pan_Buttons
            // 
            this.pan_Buttons.Controls.Add(this.btn_Add);
            this.pan_Buttons.Controls.Add(this.btn_Close);
            this.pan_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pan_Buttons.Location = new System.Drawing.Point(0, 361);
            this.pan_Buttons.Name = "pan_Buttons";
            this.pan_Buttons.Size = new System.Drawing.Size(414, 40);
            this.pan_Buttons.TabIndex = 1;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(12, 8);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(81, 23);
            this.btn_Add.TabIndex = 1;
            this.btn_Add.Text = "Add";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.Location = new System.Drawing.Point(321, 8);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(81, 23);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // LogSignalAddForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(414, 401);
            this.Controls.Add(this.list_Signals);
            this.Controls.Add(this.pan_Buttons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogSignalAddForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add signal to log";
            this.pan_Buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView list_Signals;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_Type;
        private System.Windows.Forms.Panel pan_Buttons;
        private System.Windows.Forms.Button btn_Add;
        private System.Windows.Forms.Button btn_Close;
    }
}
