namespace ZendeZo.Communication
{
    partial class LiveData_v2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveData_v2));
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblConnectionActivity = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblOnTool = new System.Windows.Forms.ToolStripStatusLabel();
            this.dtgSignals = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iOTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.signalNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.originDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rangeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dsLiveDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dsLiveData = new ZendeZo.Communication.BaseLiveData.dsLiveData();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnCancelText = new System.Windows.Forms.Button();
            this.txtSearchSignalName = new System.Windows.Forms.TextBox();
            this.lblSearchSignalName = new System.Windows.Forms.Label();
            this.Lbl_Sort = new System.Windows.Forms.Label();
            this.cmbSignalType = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBottom.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSignals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLiveDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLiveData)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.PapayaWhip;
            this.pnlBottom.Controls.Add(this.btn_ok);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 342);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(615, 28);
            this.pnlBottom.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_ok.Location = new System.Drawing.Point(537, 3);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(75, 21);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.PapayaWhip;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblConnectionActivity,
            this.lblOnTool});
            this.statusStrip1.Location = new System.Drawing.Point(0, 370);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(615, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblConnectionActivity
            // 
            this.lblConnectionActivity.Name = "lblConnectionActivity";
            this.lblConnectionActivity.Size = new System.Drawing.Size(25, 17);
            this.lblConnectionActivity.Text = "_^_";
            // 
            // lblOnTool
            // 
            this.lblOnTool.Name = "lblOnTool";
            this.lblOnTool.Size = new System.Drawing.Size(0, 17);
            // 
            // dtgSignals
            // 
            this.dtgSignals.AllowUserToAddRows = false;
            this.dtgSignals.AllowUserToDeleteRows = false;
            this.dtgSignals.AutoGenerateColumns = false;
            this.dtgSignals.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dtgSignals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dtgSignals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.iOTypeDataGridViewTextBoxColumn,
            this.signalNameDataGridViewTextBoxColumn,
            this.dataValueDataGridViewTextBoxColumn,
            this.originDataGridViewTextBoxColumn,
            this.rangeDataGridViewTextBoxColumn});
            this.dtgSignals.DataSource = this.dsLiveDataBindingSource;
            this.dtgSignals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgSignals.Location = new System.Drawing.Point(0, 59);
            this.dtgSignals.Name = "dtgSignals";
            this.dtgSignals.ReadOnly = true;
            this.dtgSignals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dtgSignals.Size = new System.Drawing.Size(615, 283);
            this.dtgSignals.TabIndex = 3;
            this.dtgSignals.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dtgSignals_RowPrePaint);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // iOTypeDataGridViewTextBoxColumn
            // 
            this.iOTypeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.iOTypeDataGridViewTextBoxColumn.FillWeight = 200F;
            this.iOTypeDataGridViewTextBoxColumn.HeaderText = "IOType";
            this.iOTypeDataGridViewTextBoxColumn.MinimumWidth = 100;
            this.iOTypeDataGridViewTextBoxColumn.Name = "iOTypeDataGridViewTextBoxColumn";
            this.iOTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.iOTypeDataGridViewTextBoxColumn.Visible = false;
            // 
            // signalNameDataGridViewTextBoxColumn
            // 
            this.signalNameDataGridViewTextBoxColumn.DataPropertyName = "SignalName";
            this.signalNameDataGridViewTextBoxColumn.FillWeight = 200F;
            this.signalNameDataGridViewTextBoxColumn.HeaderText = "SignalName";
            this.signalNameDataGridViewTextBoxColumn.Name = "signalNameDataGridViewTextBoxColumn";
            this.signalNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.signalNameDataGridViewTextBoxColumn.Width = 250;
            // 
            // dataValueDataGridViewTextBoxColumn
            // 
            this.dataValueDataGridViewTextBoxColumn.DataPropertyName = "DataValue";
            this.dataValueDataGridViewTextBoxColumn.HeaderText = "DataValue";
            this.dataValueDataGridViewTextBoxColumn.Name = "dataValueDataGridViewTextBoxColumn";
            this.dataValueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // originDataGridViewTextBoxColumn
            // 
            this.originDataGridViewTextBoxColumn.DataPropertyName = "Origin";
            this.originDataGridViewTextBoxColumn.HeaderText = "Origin";
            this.originDataGridViewTextBoxColumn.Name = "originDataGridViewTextBoxColumn";
            this.originDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // rangeDataGridViewTextBoxColumn
            // 
            this.rangeDataGridViewTextBoxColumn.DataPropertyName = "Range";
            this.rangeDataGridViewTextBoxColumn.HeaderText = "Range";
            this.rangeDataGridViewTextBoxColumn.Name = "rangeDataGridViewTextBoxColumn";
            this.rangeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // dsLiveDataBindingSource
            // 
            this.dsLiveDataBindingSource.DataMember = "dtData";
            this.dsLiveDataBindingSource.DataSource = this.dsLiveData;
            // 
            // dsLiveData
            // 
            this.dsLiveData.DataSetName = "dsLiveData";
            this.dsLiveData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.PapayaWhip;
            this.pnlTop.Controls.Add(this.btnCancelText);
            this.pnlTop.Controls.Add(this.txtSearchSignalName);
            this.pnlTop.Controls.Add(this.lblSearchSignalName);
            this.pnlTop.Controls.Add(this.Lbl_Sort);
            this.pnlTop.Controls.Add(this.cmbSignalType);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(615, 59);
            this.pnlTop.TabIndex = 4;
            // 
            // btnCancelText
            // 
            this.btnCancelText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancelText.BackgroundImage")));
            this.btnCancelText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancelText.ForeColor = System.Drawing.Color.White;
            this.btnCancelText.Location = new System.Drawing.Point(509, 25);
            this.btnCancelText.Name = "btnCancelText";
            this.btnCancelText.Size = new System.Drawing.Size(21, 21);
            this.btnCancelText.TabIndex = 8;
            this.btnCancelText.UseVisualStyleBackColor = true;
            this.btnCancelText.Visible = false;
            this.btnCancelText.Click += new System.EventHandler(this.btnCancelText_Click);
            // 
            // txtSearchSignalName
            // 
            this.txtSearchSignalName.Location = new System.Drawing.Point(285, 26);
            this.txtSearchSignalName.Name = "txtSearchSignalName";
            this.txtSearchSignalName.Size = new System.Drawing.Size(219, 20);
            this.txtSearchSignalName.TabIndex = 7;
            this.txtSearchSignalName.Click += new System.EventHandler(this.txtSearchSignalName_Click);
            this.txtSearchSignalName.TextChanged += new System.EventHandler(this.txtSearchSignalName_TextChanged);
            this.txtSearchSignalName.Leave += new System.EventHandler(this.txtSearchSignalName_Leave);
            // 
            // lblSearchSignalName
            // 
            this.lblSearchSignalName.AutoSize = true;
            this.lblSearchSignalName.Location = new System.Drawing.Point(282, 10);
            this.lblSearchSignalName.Name = "lblSearchSignalName";
            this.lblSearchSignalName.Size = new System.Drawing.Size(114, 13);
            this.lblSearchSignalName.TabIndex = 6;
            this.lblSearchSignalName.Text = "Search signal by name";
            // 
            // Lbl_Sort
            // 
            this.Lbl_Sort.AutoSize = true;
            this.Lbl_Sort.Location = new System.Drawing.Point(12, 10);
            this.Lbl_Sort.Name = "Lbl_Sort";
            this.Lbl_Sort.Size = new System.Drawing.Size(96, 13);
            this.Lbl_Sort.TabIndex = 5;
            this.Lbl_Sort.Text = "Sort By Signal type";
            // 
            // cmbSignalType
            // 
            this.cmbSignalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSignalType.FormattingEnabled = true;
            this.cmbSignalType.Items.AddRange(new object[] {
            "Digital Input Signals",
            "Digital Output Signals",
            "AnaLink values",
            ""});
            this.cmbSignalType.Location = new System.Drawing.Point(12, 26);
            this.cmbSignalType.Name = "cmbSignalType";
            this.cmbSignalType.Size = new System.Drawing.Size(211, 21);
            this.cmbSignalType.TabIndex = 4;
            this.cmbSignalType.SelectedIndexChanged += new System.EventHandler(this.cmbSignalType_SelectedIndexChanged);
            // 
            // LiveData_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(615, 392);
            this.Controls.Add(this.dtgSignals);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(540, 300);
            this.Name = "LiveData_v2";
            this.Text = "LiveData_v2";
            this.pnlBottom.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSignals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLiveDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLiveData)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblConnectionActivity;
        private System.Windows.Forms.ToolStripStatusLabel lblOnTool;
        private System.Windows.Forms.DataGridView dtgSignals;
        private System.Windows.Forms.BindingSource dsLiveDataBindingSource;
        private ZendeZo.Communication.BaseLiveData.dsLiveData dsLiveData;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label Lbl_Sort;
        private System.Windows.Forms.ComboBox cmbSignalType;
        private System.Windows.Forms.TextBox txtSearchSignalName;
        private System.Windows.Forms.Label lblSearchSignalName;
        private System.Windows.Forms.Button btnCancelText;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn iOTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn signalNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn originDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rangeDataGridViewTextBoxColumn;
    }
}
