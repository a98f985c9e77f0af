using System.ComponentModel;
using System.Windows.Forms;
namespace ZendeZo
{
    partial class UserControl_ModulePlace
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
            this.L_Header = new System.Windows.Forms.Label();
            this.L_BusConsumption = new System.Windows.Forms.Label();
            this.button_help = new System.Windows.Forms.Button();
            this.textBox_Search = new System.Windows.Forms.TextBox();
            this.cbo_Type = new System.Windows.Forms.ComboBox();
            this.cbo_Bus = new System.Windows.Forms.ComboBox();
            this.button_Add = new System.Windows.Forms.Button();
            this.treeView_Places = new System.Windows.Forms.TreeView();
            this.contextMenuStrip_Places = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_AddBuilding = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddFloor = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddRoom = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddLocation = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AddCabinet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_AddItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Rename = new System.Windows.Forms.ToolStripMenuItem();
            this.m_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CopyTouch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip_Places.SuspendLayout();
            this.SuspendLayout();
            // 
            // L_Header
            // 
            this.L_Header.AutoSize = true;
            this.L_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.L_Header.Location = new System.Drawing.Point(3, 6);
            this.L_Header.Name = "L_Header";
            this.L_Header.Size = new System.Drawing.Size(60, 16);
            this.L_Header.TabIndex = 0;
            this.L_Header.Text = "Modules";
            // 
            // L_BusConsumption
            // 
            this.L_BusConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.L_BusConsumption.Location = new System.Drawing.Point(110, 7);
            this.L_BusConsumption.Name = "L_BusConsumption";
            this.L_BusConsumption.Size = new System.Drawing.Size(160, 16);
            this.L_BusConsumption.TabIndex = 1;
            this.L_BusConsumption.Text = "";
            // 
            // textBox_Search
            // 
            this.textBox_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Search.Location = new System.Drawing.Point(276, 4);
            this.textBox_Search.Name = "textBox_Search";
            this.textBox_Search.Size = new System.Drawing.Size(90, 20);
            this.textBox_Search.TabIndex = 2;
            this.textBox_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Search_KeyDown);
            // 
            // button_help
            // 
            this.button_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_help.Location = new System.Drawing.Point(372, 3);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 22);
            this.button_help.TabIndex = 3;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // cbo_Type
            // 
            this.cbo_Type.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Type.FormattingEnabled = true;
            this.cbo_Type.Location = new System.Drawing.Point(3, 31);
            this.cbo_Type.Name = "cbo_Type";
            this.cbo_Type.Size = new System.Drawing.Size(243, 21);
            this.cbo_Type.TabIndex = 4;
            // 
            // cbo_Bus
            // 
            this.cbo_Bus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_Bus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Bus.FormattingEnabled = true;
            this.cbo_Bus.Location = new System.Drawing.Point(252, 31);
            this.cbo_Bus.Name = "cbo_Bus";
            this.cbo_Bus.Size = new System.Drawing.Size(64, 21);
            this.cbo_Bus.TabIndex = 5;
            // 
            // button_Add
            // 
            this.button_Add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Add.Location = new System.Drawing.Point(322, 30);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(74, 23);
            this.button_Add.TabIndex = 6;
            this.button_Add.Text = "Add";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // treeView_Places
            // 
            this.treeView_Places.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView_Places.ContextMenuStrip = this.contextMenuStrip_Places;
            this.treeView_Places.HideSelection = false;
            this.treeView_Places.Location = new System.Drawing.Point(3, 60);
            this.treeView_Places.Name = "treeView_Places";
            this.treeView_Places.Size = new System.Drawing.Size(393, 125);
            this.treeView_Places.TabIndex = 7;
            this.treeView_Places.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Places_AfterExpandCollapse);
            this.treeView_Places.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Places_AfterExpandCollapse);
            this.treeView_Places.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_Places_AfterSelect);
            this.treeView_Places.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_Places_NodeMouseClick);
            // 
            // contextMenuStrip_Places
            // 
            this.contextMenuStrip_Places.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_AddBuilding,
            this.m_AddFloor,
            this.m_AddRoom,
            this.m_AddLocation,
            this.m_AddCabinet,
            this.toolStripSeparator1,
            this.m_AddItem,
            this.m_Rename,
            this.m_Remove,
            this.toolStripSeparator2,
            this.m_CopyTouch});
            this.contextMenuStrip_Places.Name = "contextMenuStrip_Places";
            this.contextMenuStrip_Places.Size = new System.Drawing.Size(200, 214);
            this.contextMenuStrip_Places.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Places_Opening);
            // 
            // m_AddBuilding
            // 
            this.m_AddBuilding.Name = "m_AddBuilding";
            this.m_AddBuilding.Size = new System.Drawing.Size(199, 22);
            this.m_AddBuilding.Text = "Add building";
            this.m_AddBuilding.Click += new System.EventHandler(this.m_AddBuilding_Click);
            // 
            // m_AddFloor
            // 
            this.m_AddFloor.Name = "m_AddFloor";
            this.m_AddFloor.Size = new System.Drawing.Size(199, 22);
            this.m_AddFloor.Text = "Add floor";
            this.m_AddFloor.Click += new System.EventHandler(this.m_AddFloor_Click);
            // 
            // m_AddRoom
            // 
            this.m_AddRoom.Name = "m_AddRoom";
            this.m_AddRoom.Size = new System.Drawing.Size(199, 22);
            this.m_AddRoom.Text = "Add room";
            this.m_AddRoom.Click += new System.EventHandler(this.m_AddRoom_Click);
            // 
            // m_AddLocation
            // 
            this.m_AddLocation.Name = "m_AddLocation";
            this.m_AddLocation.Size = new System.Drawing.Size(199, 22);
            this.m_AddLocation.Text = "Add location";
            this.m_AddLocation.Click += new System.EventHandler(this.m_AddLocation_Click);
            // 
            // m_AddCabinet
            // 
            this.m_AddCabinet.Name = "m_AddCabinet";
            this.m_AddCabinet.Size = new System.Drawing.Size(199, 22);
            this.m_AddCabinet.Text = "Add cabinet";
            this.m_AddCabinet.Click += new System.EventHandler(this.m_AddCabinet_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
            // 
            // m_AddItem
            // 
            this.m_AddItem.Name = "m_AddItem";
            this.m_AddItem.Size = new System.Drawing.Size(199, 22);
            this.m_AddItem.Text = "Add module";
            this.m_AddItem.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // m_Rename
            // 
            this.m_Rename.Name = "m_Rename";
            this.m_Rename.Size = new System.Drawing.Size(199, 22);
            this.m_Rename.Text = "Rename";
            this.m_Rename.Click += new System.EventHandler(this.m_Rename_Click);
            // 
            // m_Remove
            // 
            this.m_Remove.Name = "m_Remove";
            this.m_Remove.Size = new System.Drawing.Size(199, 22);
            this.m_Remove.Text = "Remove";
            this.m_Remove.Click += new System.EventHandler(this.m_Remove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
            // 
            // m_CopyTouch
            // 
            this.m_CopyTouch.Name = "m_CopyTouch";
            this.m_CopyTouch.Size = new System.Drawing.Size(199, 22);
            this.m_CopyTouch.Text = "Copy touch screen setup";
            this.m_CopyTouch.Click += new System.EventHandler(this.m_CopyTouch_Click);
            // 
            // UserControl_ModulePlace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Moccasin;
            this.Controls.Add(this.treeView_Places);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.cbo_Bus);
            this.Controls.Add(this.cbo_Type);
            this.Controls.Add(this.textBox_Search);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.L_BusConsumption);
            this.Controls.Add(this.L_Header);
            this.Name = "UserControl_ModulePlace";
            this.Size = new System.Drawing.Size(400, 192);
            this.contextMenuStrip_Places.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label L_Header;
        private System.Windows.Forms.Label L_BusConsumption;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.TextBox textBox_Search;
        private System.Windows.Forms.ComboBox cbo_Type;
        private System.Windows.Forms.ComboBox cbo_Bus;
        private System.Windows.Forms.Button button_Add;
        public System.Windows.Forms.TreeView treeView_Places;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Places;
        private System.Windows.Forms.ToolStripMenuItem m_AddBuilding;
        private System.Windows.Forms.ToolStripMenuItem m_AddFloor;
        private System.Windows.Forms.ToolStripMenuItem m_AddRoom;
        private System.Windows.Forms.ToolStripMenuItem m_AddLocation;
        private System.Windows.Forms.ToolStripMenuItem m_AddCabinet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem m_AddItem;
        private System.Windows.Forms.ToolStripMenuItem m_Rename;
        private System.Windows.Forms.ToolStripMenuItem m_Remove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_CopyTouch;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
