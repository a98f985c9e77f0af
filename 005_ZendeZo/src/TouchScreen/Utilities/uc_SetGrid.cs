/*
 * Provides a small control, hidden at creation, for turning snap-to-grid on or off and choosing a
 * grid size from 1 to 25. setConfig seeds the captions, the controls and both copies of each
 * setting. The check box and number box handlers update the new values, and sendChanges raises
 * GridSettingChanged with a ChangeInfo only when those values differ from the last reported ones,
 * then records them as reported. RaiseEvent lets outside code fire the same event directly,
 * skipping that comparison.
 */
using System;
using System.Windows.Forms;

namespace ZendeZo.TouchScreen.Utilities
{
    public class uc_SetGrid : UserControl
    {
        /// <summary>
        /// delegate is the event (i.e. like an deferred function pointer but in this context, it's a prototype)
        /// </summary>
        /// <param name="a">sender</param>
        /// <param name="info">event argument</param>
        public delegate void changeHandler(object a, ChangeInfo info);

        //Local variables
        private int oldSize;
        /// <summary>
        /// The old fields hold the last configured or reported values, and the new fields hold what
        /// the controls show now; sendChanges compares the two pairs.
        /// </summary>
        private int newSize;
        private bool oldSnap;
        private bool newSnap;

        /// <summary>
        /// Null while there are no subscribers; OnModuleChange checks for that before invoking it.
        /// </summary>
        public event changeHandler GridSettingChanged;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox chk_SnapToGrid;
        private System.Windows.Forms.Label lbl_GridSize;
        private System.Windows.Forms.NumericUpDown nud_Size;
        private System.Windows.Forms.GroupBox group_Grid;

        /// <summary>
        /// Constructor
        /// </summary>
        public uc_SetGrid()
        {
            InitializeComponent();
            // Sized to fit group_Grid, which is 200 by 100 placed at 3,3.
            this.Visible = false;
            this.Width = 205;
            this.Height = 110;
        }

        /// <summary>
        /// properties
        /// </summary>
        /// <param name="tgroup">Text of group name</param>
        /// <param name="tchk">Text of Snap to Grid</param>
        /// <param name="tlabel">Text for Grid Size</param>
        public void setConfig(bool Snap, int GridSize, String tgroup, String tchk, String tlabel)
        {
            // Old and new values are set equal first, so handlers fired by the control assignments
            // below find no difference and raise nothing; a GridSize outside 1 to 25 makes the
            // NumericUpDown throw.
            oldSize = newSize = GridSize;
            oldSnap = newSnap = Snap;
            group_Grid.Text = tgroup;
            chk_SnapToGrid.Text = tchk;
            lbl_GridSize.Text = tlabel;
            chk_SnapToGrid.Checked = Snap;
            nud_Size.Value = Convert.ToDecimal(GridSize);
            nud_Size.Enabled = Snap;
        }

        /// <summary>
        /// pass changes onto the main program
        /// </summary>
        private void sendChanges()
        {
            // check if values have changed
            if (newSnap != oldSnap ||
                newSize != oldSize)
            {
                // set up new values
                oldSnap = newSnap;
                oldSize = newSize;
                // Example: with (true, 5) last reported, changing the size to 6 raises (true, 6),
                // which then becomes the reported pair.
                RaiseEvent(newSnap, newSize);
            }
        }

        public void OnModuleChange(Object a, ChangeInfo EventArg)
        {
            if (GridSettingChanged != null)
                GridSettingChanged(a, (ChangeInfo)EventArg);
        }

        /// <summary>
        /// Added the option to raise the event from outside the object (hence Public)
        /// </summary>
        public void RaiseEvent(bool Snap, int Size)
        {
            ChangeInfo e = new ChangeInfo(Snap, Size);
            OnModuleChange(this, e);
        }

        #region event handlers
        /// <summary>
        /// Snap toggle is turned on or off
        /// </summary>
        /// <param name="sender">checkbox</param>
        /// <param name="e">empty</param>
        private void chk_SnapToGrid_CheckedChanged(object sender, EventArgs e)
        {
            newSnap = chk_SnapToGrid.Checked;
            // Turning snap off only disables the size box; its value is kept and still sent with
            // the event.
            nud_Size.Enabled = newSnap;
            sendChanges();
        }

        /// <summary>
        /// grid size changed by clicking the nud buttons
        /// </summary>
        /// <param name="sender">nud</param>
        /// <param name="e">empty</param>
        private void nud_Size_ValueChanged(object sender, EventArgs e)
        {
            newSize = (int)nud_Size.Value;
            sendChanges();
        }

        /// <summary>
        /// grid size changed manually - to see entered number (forced back as not confirmed)
        /// </summary>
        /// <param name="sender">nud</param>
        /// <param name="e">empty</param>
        private void nud_Size_KeyDown(object sender, KeyEventArgs e)
        {
            // Value holds the last committed number rather than the digits being typed, so this
            // raises an event only if that number differs from the last reported size.
            newSize = (int)nud_Size.Value;
            sendChanges();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chk_SnapToGrid = new System.Windows.Forms.CheckBox();
            this.lbl_GridSize = new System.Windows.Forms.Label();
            this.nud_Size = new System.Windows.Forms.NumericUpDown();
            this.group_Grid = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.nud_Size)).BeginInit();
            this.group_Grid.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_SnapToGrid
            // 
            this.chk_SnapToGrid.AutoSize = true;
            this.chk_SnapToGrid.Location = new System.Drawing.Point(6, 35);
            this.chk_SnapToGrid.Name = "chk_SnapToGrid";
            this.chk_SnapToGrid.Size = new System.Drawing.Size(89, 17);
            this.chk_SnapToGrid.TabIndex = 0;
            this.chk_SnapToGrid.Text = "Snap To Grid";
            this.chk_SnapToGrid.UseVisualStyleBackColor = true;
            this.chk_SnapToGrid.CheckedChanged += new System.EventHandler(this.chk_SnapToGrid_CheckedChanged);
            // 
            // lbl_GridSize
            // 
            this.lbl_GridSize.AutoSize = true;
            this.lbl_GridSize.Location = new System.Drawing.Point(116, 35);
            this.lbl_GridSize.Name = "lbl_GridSize";
            this.lbl_GridSize.Size = new System.Drawing.Size(49, 13);
            this.lbl_GridSize.TabIndex = 2;
            this.lbl_GridSize.Text = "Grid Size";
            // 
            // nud_Size
            // 
            this.nud_Size.Location = new System.Drawing.Point(119, 51);
            this.nud_Size.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.nud_Size.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nud_Size.Name = "nud_Size";
            this.nud_Size.Size = new System.Drawing.Size(46, 20);
            this.nud_Size.TabIndex = 3;
            this.nud_Size.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nud_Size.ValueChanged += new System.EventHandler(this.nud_Size_ValueChanged);
            this.nud_Size.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nud_Size_KeyDown);
            // 
            // group_Grid
            // 
            this.group_Grid.Controls.Add(this.chk_SnapToGrid);
            this.group_Grid.Controls.Add(this.nud_Size);
            this.group_Grid.Controls.Add(this.lbl_GridSize);
            this.group_Grid.Location = new System.Drawing.Point(3, 3);
            this.group_Grid.Name = "group_Grid";
            this.group_Grid.Size = new System.Drawing.Size(200, 100);
            this.group_Grid.TabIndex = 4;
            this.group_Grid.TabStop = false;
            this.group_Grid.Text = "groupBox1";
            // 
            // uc_SetGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Tan;
            this.Controls.Add(this.group_Grid);
            this.Name = "uc_SetGrid";
            this.Size = new System.Drawing.Size(205, 110);
            ((System.ComponentModel.ISupportInitialize)(this.nud_Size)).EndInit();
            this.group_Grid.ResumeLayout(false);
            this.group_Grid.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Structure needed to share the events with the rest of the system
        /// </summary>
        public class ChangeInfo : EventArgs
        {
            /// <summary>
            /// Both fields are set once by the constructor and cannot change afterwards.
            /// </summary>
            public readonly bool SnapGrid;
            public readonly int GridSize;

            public ChangeInfo(bool Snap, int Size)
            {
                SnapGrid = Snap;
                GridSize = Size;
            }
        }
    }
}
