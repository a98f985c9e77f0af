namespace ZendeZo.UserControls
{
    partial class PopUp_FxSignalSequenceAdd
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopUp_FxSignalSequenceAdd));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Pan_Buttons = new System.Windows.Forms.Panel();
            this.LblAdded = new System.Windows.Forms.Label();
            this.btnAddFunction = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.fxSequenceAddGrid = new ZendeZo.UserControls.Base.UC_FxSequenceAddDataGrid();
            this.Pan_Buttons.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(12, 6);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(81, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "Close";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            this.button_ok.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_SignalList_KeyDown);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.Location = new System.Drawing.Point(721, 6);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Visible = false;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            this.button_cancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_SignalList_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 15);
            this.label1.TabIndex = 105;
            this.label1.Text = "label1";
            // 
            // Pan_Buttons
            // 
            this.Pan_Buttons.Controls.Add(this.LblAdded);
            this.Pan_Buttons.Controls.Add(this.btnAddFunction);
            this.Pan_Buttons.Controls.Add(this.button_cancel);
            this.Pan_Buttons.Controls.Add(this.button_ok);
            this.Pan_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pan_Buttons.Location = new System.Drawing.Point(0, 484);
            this.Pan_Buttons.Name = "Pan_Buttons";
            this.Pan_Buttons.Size = new System.Drawing.Size(814, 43);
            this.Pan_Buttons.TabIndex = 109;
            // 
            // LblAdded
            // 
            this.LblAdded.AutoSize = true;
            this.LblAdded.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblAdded.Location = new System.Drawing.Point(241, 11);
            this.LblAdded.Name = "LblAdded";
            this.LblAdded.Size = new System.Drawing.Size(41, 13);
            this.LblAdded.TabIndex = 5;
            this.LblAdded.Text = "label2";
            this.LblAdded.Visible = false;
            // 
            // btnAddFunction
            // 
            this.btnAddFunction.Enabled = false;
            this.btnAddFunction.Location = new System.Drawing.Point(113, 6);
            this.btnAddFunction.Name = "btnAddFunction";
            this.btnAddFunction.Size = new System.Drawing.Size(95, 23);
            this.btnAddFunction.TabIndex = 4;
            this.btnAddFunction.Text = "Add";
            this.btnAddFunction.UseVisualStyleBackColor = true;
            this.btnAddFunction.Click += new System.EventHandler(this.btnAddFunction_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(814, 28);
            this.pnlTop.TabIndex = 111;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // fxSequenceAddGrid
            // 
            this.fxSequenceAddGrid.AllowMultipleSelection = true;
            this.fxSequenceAddGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fxSequenceAddGrid.Location = new System.Drawing.Point(0, 28);
            this.fxSequenceAddGrid.Name = "fxSequenceAddGrid";
            this.fxSequenceAddGrid.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.fxSequenceAddGrid.Size = new System.Drawing.Size(814, 456);
            this.fxSequenceAddGrid.TabIndex = 110;
            this.fxSequenceAddGrid.UserSelectionChanged += new System.EventHandler<Common.UserSelectedEventArgs>(this.fxSequenceAddGrid_UserSelectionChanged);
            // 
            // PopUp_FxSignalSequenceAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(814, 527);
            this.Controls.Add(this.fxSequenceAddGrid);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.Pan_Buttons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(830, 550);
            this.Name = "PopUp_FxSignalSequenceAdd";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SignalSequence";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignalSequence_FormClosing);
            this.Shown += new System.EventHandler(this.PopUp_FxSignalSequenceAdd_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_SignalList_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SignalSelector_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.PopUp_FxSignalSequenceAdd_Resize);
            this.Pan_Buttons.ResumeLayout(false);
            this.Pan_Buttons.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Pan_Buttons;
        private ZendeZo.UserControls.Base.UC_FxSequenceAddDataGrid fxSequenceAddGrid;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnAddFunction;
        private System.Windows.Forms.Label LblAdded;
        private System.Windows.Forms.Timer timer1;
    }
}
