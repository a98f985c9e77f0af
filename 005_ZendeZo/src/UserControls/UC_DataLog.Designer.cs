using System.ComponentModel;
using System.Windows.Forms;
namespace ZendeZo.UserControls
{
    partial class UC_DataLog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_DataLog));
            this.pan_Logs = new System.Windows.Forms.Panel();
            this.contextMenuStrip_fx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.lbl_SignalName = new System.Windows.Forms.Label();
            this.G_DataLog = new System.Windows.Forms.GroupBox();
            this.L_InfoDataLog = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.lbl_Event = new System.Windows.Forms.Label();
            this.lbl_Delta = new System.Windows.Forms.Label();
            this.lbl_Loginterval = new System.Windows.Forms.Label();
            this.lbl_LogTime = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_fx.SuspendLayout();
            this.G_DataLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_Logs
            // 
            this.pan_Logs.AutoScroll = true;
            this.pan_Logs.BackColor = System.Drawing.SystemColors.Control;
            this.pan_Logs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pan_Logs.ContextMenuStrip = this.contextMenuStrip_fx;
            this.pan_Logs.Location = new System.Drawing.Point(3, 169);
            this.pan_Logs.Name = "pan_Logs";
            this.pan_Logs.Size = new System.Drawing.Size(390, 478);
            this.pan_Logs.TabIndex = 6;
            // 
            // contextMenuStrip_fx
            // 
            this.contextMenuStrip_fx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddSignal,
            this.m_Remove});
            this.contextMenuStrip_fx.Name = "contextMenuStrip1";
            this.contextMenuStrip_fx.Size = new System.Drawing.Size(153, 70);
            // 
            // m_AddSignal
            // 
            this.m_AddSignal.Name = "m_AddSignal";
            this.m_AddSignal.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_AddSignal.Size = new System.Drawing.Size(152, 22);
            this.m_AddSignal.Text = "Add";
            this.m_AddSignal.Click += new System.EventHandler(this.m_AddSignal_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Image = ((System.Drawing.Image)(resources.GetObject("m_Remove.Image")));
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_Remove.Size = new System.Drawing.Size(152, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // lbl_SignalName
            // 
            this.lbl_SignalName.AutoSize = true;
            this.lbl_SignalName.Location = new System.Drawing.Point(9, 153);
            this.lbl_SignalName.Name = "lbl_SignalName";
            this.lbl_SignalName.Size = new System.Drawing.Size(36, 13);
            this.lbl_SignalName.TabIndex = 1;
            this.lbl_SignalName.Text = "Signal";
            // 
            // G_DataLog
            // 
            this.G_DataLog.BackColor = System.Drawing.Color.Transparent;
            this.G_DataLog.Controls.Add(this.L_InfoDataLog);
            this.G_DataLog.Location = new System.Drawing.Point(3, 3);
            this.G_DataLog.Name = "G_DataLog";
            this.G_DataLog.Size = new System.Drawing.Size(394, 112);
            this.G_DataLog.TabIndex = 2;
            this.G_DataLog.TabStop = false;
            this.G_DataLog.Text = "Datalogging";
            // 
            // L_InfoDataLog
            // 
            this.L_InfoDataLog.Location = new System.Drawing.Point(6, 16);
            this.L_InfoDataLog.Name = "L_InfoDataLog";
            this.L_InfoDataLog.Size = new System.Drawing.Size(181, 82);
            this.L_InfoDataLog.TabIndex = 6;
            this.L_InfoDataLog.Text = "L_Info";
            // 
            // button_help
            // 
            this.button_help.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_help.Location = new System.Drawing.Point(372, 120);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 24);
            this.button_help.TabIndex = 3;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            // 
            // lbl_Event
            // 
            this.lbl_Event.Location = new System.Drawing.Point(133, 153);
            this.lbl_Event.Name = "lbl_Event";
            this.lbl_Event.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_Event.Size = new System.Drawing.Size(70, 13);
            this.lbl_Event.TabIndex = 7;
            this.lbl_Event.Text = "Event";
            // 
            // lbl_Delta
            // 
            this.lbl_Delta.AutoSize = true;
            this.lbl_Delta.Location = new System.Drawing.Point(207, 153);
            this.lbl_Delta.Name = "lbl_Delta";
            this.lbl_Delta.Size = new System.Drawing.Size(32, 13);
            this.lbl_Delta.TabIndex = 8;
            this.lbl_Delta.Text = "Delta";
            // 
            // lbl_Loginterval
            // 
            this.lbl_Loginterval.Location = new System.Drawing.Point(250, 153);
            this.lbl_Loginterval.Name = "lbl_Loginterval";
            this.lbl_Loginterval.Size = new System.Drawing.Size(71, 13);
            this.lbl_Loginterval.TabIndex = 9;
            this.lbl_Loginterval.Text = "Interval";
            this.lbl_Loginterval.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbl_LogTime
            // 
            this.lbl_LogTime.AutoSize = true;
            this.lbl_LogTime.Location = new System.Drawing.Point(322, 153);
            this.lbl_LogTime.Name = "lbl_LogTime";
            this.lbl_LogTime.Size = new System.Drawing.Size(30, 13);
            this.lbl_LogTime.TabIndex = 10;
            this.lbl_LogTime.Text = "Time";
            // 
            // UC_DataLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_LogTime);
            this.Controls.Add(this.lbl_Loginterval);
            this.Controls.Add(this.lbl_Delta);
            this.Controls.Add(this.lbl_Event);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.G_DataLog);
            this.Controls.Add(this.pan_Logs);
            this.Controls.Add(this.lbl_SignalName);
            this.Name = "UC_DataLog";
            this.Size = new System.Drawing.Size(400, 650);
            this.contextMenuStrip_fx.ResumeLayout(false);
            this.G_DataLog.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private Panel pan_Logs;
        private GroupBox G_DataLog;
        private Label L_InfoDataLog;
        private Button button_help;
        private ContextMenuStrip contextMenuStrip_fx;
        private ToolStripMenuItem m_AddSignal;
        private ToolStripMenuItem m_Remove;
        private Label lbl_SignalName;
        private Label lbl_Event;
        private Label lbl_Delta;
        private Label lbl_Loginterval;
        private Label lbl_LogTime;
        private ToolTip toolTip1;
    }
}
