using System.ComponentModel;
using System.Windows.Forms;
namespace ZendeZo
{
    partial class UserControl_SignalList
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
            this.textBox_Search = new System.Windows.Forms.TextBox();
            this.button_help = new System.Windows.Forms.Button();
            this.L_Place = new System.Windows.Forms.Label();
            this.cbo_Place = new System.Windows.Forms.ComboBox();
            this.L_Bus = new System.Windows.Forms.Label();
            this.cbo_Bus = new System.Windows.Forms.ComboBox();
            this.L_Show = new System.Windows.Forms.Label();
            this.cbo_Show = new System.Windows.Forms.ComboBox();
            this.G_Signal = new System.Windows.Forms.GroupBox();
            this.L_SignalInfo = new System.Windows.Forms.Label();
            this.button_Name = new System.Windows.Forms.Button();
            this.button_LongPress = new System.Windows.Forms.Button();
            this.button_Remove = new System.Windows.Forms.Button();
            this.SignalTree = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.G_Signal.SuspendLayout();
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
            this.L_Header.Text = "Signals";
            // 
            // textBox_Search
            // 
            this.textBox_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Search.Location = new System.Drawing.Point(276, 4);
            this.textBox_Search.Name = "textBox_Search";
            this.textBox_Search.Size = new System.Drawing.Size(90, 20);
            this.textBox_Search.TabIndex = 1;
            this.textBox_Search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Search_KeyDown);
            // 
            // button_help
            // 
            this.button_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_help.Location = new System.Drawing.Point(372, 3);
            this.button_help.Name = "button_help";
            this.button_help.Size = new System.Drawing.Size(24, 22);
            this.button_help.TabIndex = 2;
            this.button_help.Text = "?";
            this.button_help.UseVisualStyleBackColor = true;
            this.button_help.Click += new System.EventHandler(this.button_help_Click);
            // 
            // L_Place
            // 
            this.L_Place.AutoSize = true;
            this.L_Place.Location = new System.Drawing.Point(3, 34);
            this.L_Place.Name = "L_Place";
            this.L_Place.Size = new System.Drawing.Size(34, 13);
            this.L_Place.TabIndex = 3;
            this.L_Place.Text = "Place";
            // 
            // cbo_Place
            // 
            this.cbo_Place.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_Place.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Place.FormattingEnabled = true;
            this.cbo_Place.Location = new System.Drawing.Point(90, 31);
            this.cbo_Place.Name = "cbo_Place";
            this.cbo_Place.Size = new System.Drawing.Size(306, 21);
            this.cbo_Place.TabIndex = 4;
            this.cbo_Place.SelectedIndexChanged += new System.EventHandler(this.cbo_Filter_SelectedIndexChanged);
            // 
            // L_Bus
            // 
            this.L_Bus.AutoSize = true;
            this.L_Bus.Location = new System.Drawing.Point(3, 61);
            this.L_Bus.Name = "L_Bus";
            this.L_Bus.Size = new System.Drawing.Size(25, 13);
            this.L_Bus.TabIndex = 5;
            this.L_Bus.Text = "Bus";
            // 
            // cbo_Bus
            // 
            this.cbo_Bus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_Bus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Bus.FormattingEnabled = true;
            this.cbo_Bus.Location = new System.Drawing.Point(90, 58);
            this.cbo_Bus.Name = "cbo_Bus";
            this.cbo_Bus.Size = new System.Drawing.Size(306, 21);
            this.cbo_Bus.TabIndex = 6;
            this.cbo_Bus.SelectedIndexChanged += new System.EventHandler(this.cbo_Filter_SelectedIndexChanged);
            // 
            // L_Show
            // 
            this.L_Show.AutoSize = true;
            this.L_Show.Location = new System.Drawing.Point(3, 88);
            this.L_Show.Name = "L_Show";
            this.L_Show.Size = new System.Drawing.Size(34, 13);
            this.L_Show.TabIndex = 7;
            this.L_Show.Text = "Show";
            // 
            // cbo_Show
            // 
            this.cbo_Show.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbo_Show.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Show.FormattingEnabled = true;
            this.cbo_Show.Location = new System.Drawing.Point(90, 85);
            this.cbo_Show.Name = "cbo_Show";
            this.cbo_Show.Size = new System.Drawing.Size(306, 21);
            this.cbo_Show.TabIndex = 8;
            this.cbo_Show.SelectedIndexChanged += new System.EventHandler(this.cbo_Filter_SelectedIndexChanged);
            // 
            // G_Signal
            // 
            this.G_Signal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.G_Signal.Controls.Add(this.L_SignalInfo);
            this.G_Signal.Controls.Add(this.button_Name);
            this.G_Signal.Controls.Add(this.button_LongPress);
            this.G_Signal.Controls.Add(this.button_Remove);
            this.G_Signal.Location = new System.Drawing.Point(3, 110);
            this.G_Signal.Name = "G_Signal";
            this.G_Signal.Size = new System.Drawing.Size(393, 58);
            this.G_Signal.TabIndex = 9;
            this.G_Signal.TabStop = false;
            this.G_Signal.Text = "Signal";
            // 
            // L_SignalInfo
            // 
            this.L_SignalInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.L_SignalInfo.Location = new System.Drawing.Point(6, 16);
            this.L_SignalInfo.Name = "L_SignalInfo";
            this.L_SignalInfo.Size = new System.Drawing.Size(381, 14);
            this.L_SignalInfo.TabIndex = 0;
            this.L_SignalInfo.Text = "";
            // 
            // button_Name
            // 
            this.button_Name.Enabled = false;
            this.button_Name.Location = new System.Drawing.Point(6, 31);
            this.button_Name.Name = "button_Name";
            this.button_Name.Size = new System.Drawing.Size(110, 23);
            this.button_Name.TabIndex = 1;
            this.button_Name.Text = "Name signal";
            this.button_Name.UseVisualStyleBackColor = true;
            this.button_Name.Click += new System.EventHandler(this.button_Name_Click);
            // 
            // button_LongPress
            // 
            this.button_LongPress.Enabled = false;
            this.button_LongPress.Location = new System.Drawing.Point(122, 31);
            this.button_LongPress.Name = "button_LongPress";
            this.button_LongPress.Size = new System.Drawing.Size(110, 23);
            this.button_LongPress.TabIndex = 2;
            this.button_LongPress.Text = "Long press";
            this.button_LongPress.UseVisualStyleBackColor = true;
            this.button_LongPress.Click += new System.EventHandler(this.button_LongPress_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.Enabled = false;
            this.button_Remove.Location = new System.Drawing.Point(238, 31);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.Size = new System.Drawing.Size(110, 23);
            this.button_Remove.TabIndex = 3;
            this.button_Remove.Text = "Remove";
            this.button_Remove.UseVisualStyleBackColor = true;
            this.button_Remove.Click += new System.EventHandler(this.button_Remove_Click);
            // 
            // SignalTree
            // 
            this.SignalTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SignalTree.HideSelection = false;
            this.SignalTree.Location = new System.Drawing.Point(3, 172);
            this.SignalTree.Name = "SignalTree";
            this.SignalTree.Size = new System.Drawing.Size(393, 180);
            this.SignalTree.TabIndex = 10;
            this.SignalTree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.SignalTree_AfterExpandCollapse);
            this.SignalTree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.SignalTree_AfterExpandCollapse);
            this.SignalTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SignalTree_AfterSelect);
            this.SignalTree.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.SignalTree_NodeMouseDoubleClick);
            // 
            // UserControl_SignalList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Wheat;
            this.Controls.Add(this.SignalTree);
            this.Controls.Add(this.G_Signal);
            this.Controls.Add(this.cbo_Show);
            this.Controls.Add(this.L_Show);
            this.Controls.Add(this.cbo_Bus);
            this.Controls.Add(this.L_Bus);
            this.Controls.Add(this.cbo_Place);
            this.Controls.Add(this.L_Place);
            this.Controls.Add(this.button_help);
            this.Controls.Add(this.textBox_Search);
            this.Controls.Add(this.L_Header);
            this.Name = "UserControl_SignalList";
            this.Size = new System.Drawing.Size(400, 358);
            this.G_Signal.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label L_Header;
        private System.Windows.Forms.TextBox textBox_Search;
        private System.Windows.Forms.Button button_help;
        private System.Windows.Forms.Label L_Place;
        private System.Windows.Forms.ComboBox cbo_Place;
        private System.Windows.Forms.Label L_Bus;
        private System.Windows.Forms.ComboBox cbo_Bus;
        private System.Windows.Forms.Label L_Show;
        private System.Windows.Forms.ComboBox cbo_Show;
        private System.Windows.Forms.GroupBox G_Signal;
        private System.Windows.Forms.Label L_SignalInfo;
        private System.Windows.Forms.Button button_Name;
        private System.Windows.Forms.Button button_LongPress;
        private System.Windows.Forms.Button button_Remove;
        public System.Windows.Forms.TreeView SignalTree;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
