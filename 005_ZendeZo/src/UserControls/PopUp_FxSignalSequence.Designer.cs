namespace ZendeZo.UserControls
{
    partial class PopUp_FxSignalSequence
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopUp_FxSignalSequence));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Pan_Buttons = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.fxSequenceGrid = new ZendeZo.UserControls.Base.UC_FxSequenceDataGrid();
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
            this.button_ok.Text = "Ok";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            this.button_ok.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_SignalList_KeyDown);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.Location = new System.Drawing.Point(668, 6);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(81, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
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
            this.Pan_Buttons.Controls.Add(this.button_cancel);
            this.Pan_Buttons.Controls.Add(this.button_ok);
            this.Pan_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Pan_Buttons.Location = new System.Drawing.Point(0, 429);
            this.Pan_Buttons.Name = "Pan_Buttons";
            this.Pan_Buttons.Size = new System.Drawing.Size(761, 37);
            this.Pan_Buttons.TabIndex = 109;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(761, 28);
            this.pnlTop.TabIndex = 111;
            // 
            // fxSequenceGrid
            // 
            this.fxSequenceGrid.AllowMultipleSelection = true;
            this.fxSequenceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fxSequenceGrid.Location = new System.Drawing.Point(0, 28);
            this.fxSequenceGrid.Name = "fxSequenceGrid";
            this.fxSequenceGrid.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.fxSequenceGrid.Size = new System.Drawing.Size(761, 401);
            this.fxSequenceGrid.TabIndex = 110;
            // 
            // PopUp_FxSignalSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PapayaWhip;
            this.ClientSize = new System.Drawing.Size(761, 466);
            this.Controls.Add(this.fxSequenceGrid);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.Pan_Buttons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(775, 500);
            this.Name = "PopUp_FxSignalSequence";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SignalSequence";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SignalSequence_FormClosing);
            this.Shown += new System.EventHandler(this.PopUp_FxSignalSequence_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbo_SignalList_KeyDown);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SignalSelector_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.PopUp_FxSignalSequence_Resize);
            this.Pan_Buttons.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Pan_Buttons;
        private ZendeZo.UserControls.Base.UC_FxSequenceDataGrid fxSequenceGrid;
        private System.Windows.Forms.Panel pnlTop;
    }
}
