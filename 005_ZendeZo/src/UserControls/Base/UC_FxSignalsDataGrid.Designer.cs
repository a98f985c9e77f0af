namespace ZendeZo.UserControls.Base
{
  partial class UC_FxSignalsDataGrid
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_FxSignalsDataGrid));
      this.dtgSignals = new System.Windows.Forms.DataGridView();
      this.dsFxSignalsToShowBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.dsFxSignalsToShow = new dsFxSignalsToShow();
      this.pnlFilter = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnCancelText = new System.Windows.Forms.Button();
      this.pnlFilterLeft = new System.Windows.Forms.Panel();
      this.pnlFilterLeftCabinet = new System.Windows.Forms.Panel();
      this.lblCabinet = new System.Windows.Forms.Label();
      this.cmbCabinet = new System.Windows.Forms.ComboBox();
      this.pnlFilterLeftRoom = new System.Windows.Forms.Panel();
      this.lblRooms = new System.Windows.Forms.Label();
      this.cmbRooms = new System.Windows.Forms.ComboBox();
      this.pnlFilterLeftFloor = new System.Windows.Forms.Panel();
      this.lblFloors = new System.Windows.Forms.Label();
      this.cmbFloors = new System.Windows.Forms.ComboBox();
      this.chkShowSelected = new System.Windows.Forms.CheckBox();
      this.grpFunctions = new System.Windows.Forms.GroupBox();
      this.rbIsolate = new System.Windows.Forms.RadioButton();
      this.rbExclude = new System.Windows.Forms.RadioButton();
      this.rbInclude = new System.Windows.Forms.RadioButton();
      this.txtSearchInName = new System.Windows.Forms.TextBox();
      this.lblNome = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.pnlBottomContainer = new System.Windows.Forms.Panel();
      this.Pan_ArmTime_Pulses = new System.Windows.Forms.Panel();
      this.lblSignalNameForExtension = new System.Windows.Forms.Label();
      this.lbl_sek = new System.Windows.Forms.Label();
      this.num_PirPulses = new System.Windows.Forms.NumericUpDown();
      this.Num_DesarmTime = new System.Windows.Forms.NumericUpDown();
      this.Lbl_PirPulses = new System.Windows.Forms.Label();
      this.Lbl_DesarmTime = new System.Windows.Forms.Label();
      this.isSelectedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.signalNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Inverted = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.floorDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.roomDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.isFunctionDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.FunctionUsage = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.FunctionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cabinetDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.dtgSignals)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsFxSignalsToShowBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsFxSignalsToShow)).BeginInit();
      this.pnlFilter.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.pnlFilterLeft.SuspendLayout();
      this.pnlFilterLeftCabinet.SuspendLayout();
      this.pnlFilterLeftRoom.SuspendLayout();
      this.pnlFilterLeftFloor.SuspendLayout();
      this.grpFunctions.SuspendLayout();
      this.pnlBottomContainer.SuspendLayout();
      this.Pan_ArmTime_Pulses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.num_PirPulses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Num_DesarmTime)).BeginInit();
      this.SuspendLayout();
      // 
      // dtgSignals
      // 
      this.dtgSignals.AllowUserToAddRows = false;
      this.dtgSignals.AllowUserToDeleteRows = false;
      this.dtgSignals.AutoGenerateColumns = false;
      this.dtgSignals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dtgSignals.BackgroundColor = System.Drawing.Color.WhiteSmoke;
      this.dtgSignals.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dtgSignals.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dtgSignals.ColumnHeadersHeight = 28;
      this.dtgSignals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dtgSignals.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isSelectedDataGridViewCheckBoxColumn,
            this.signalNameDataGridViewTextBoxColumn,
            this.Inverted,
            this.floorDataGridViewTextBoxColumn,
            this.roomDataGridViewTextBoxColumn,
            this.isFunctionDataGridViewCheckBoxColumn,
            this.FunctionUsage,
            this.FunctionId,
            this.ID,
            this.cabinetDataGridViewTextBoxColumn});
      this.dtgSignals.DataMember = "dtFxSignal";
      this.dtgSignals.DataSource = this.dsFxSignalsToShowBindingSource;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dtgSignals.DefaultCellStyle = dataGridViewCellStyle2;
      this.dtgSignals.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dtgSignals.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
      this.dtgSignals.Location = new System.Drawing.Point(0, 137);
      this.dtgSignals.MultiSelect = false;
      this.dtgSignals.Name = "dtgSignals";
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSkyBlue;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dtgSignals.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.dtgSignals.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dtgSignals.Size = new System.Drawing.Size(812, 264);
      this.dtgSignals.TabIndex = 0;
      this.dtgSignals.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgSignals_CellContentClick);
      this.dtgSignals.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgSignals_CellEnter);
      this.dtgSignals.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dtgSignals_CellFormatting);
      this.dtgSignals.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dtgSignals_CellLeave);
      this.dtgSignals.CurrentCellChanged += new System.EventHandler(this.dtgSignals_CurrentCellChanged);
      this.dtgSignals.CurrentCellDirtyStateChanged += new System.EventHandler(this.dtgSignals_CurrentCellDirtyStateChanged);
      // 
      // dsFxSignalsToShowBindingSource
      // 
      this.dsFxSignalsToShowBindingSource.DataSource = this.dsFxSignalsToShow;
      this.dsFxSignalsToShowBindingSource.Position = 0;
      // 
      // dsFxSignalsToShow
      // 
      this.dsFxSignalsToShow.DataSetName = "dsFxSignalsToShow";
      this.dsFxSignalsToShow.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // pnlFilter
      // 
      this.pnlFilter.Controls.Add(this.groupBox1);
      this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlFilter.Location = new System.Drawing.Point(0, 0);
      this.pnlFilter.Name = "pnlFilter";
      this.pnlFilter.Size = new System.Drawing.Size(812, 137);
      this.pnlFilter.TabIndex = 1;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnCancelText);
      this.groupBox1.Controls.Add(this.pnlFilterLeft);
      this.groupBox1.Controls.Add(this.chkShowSelected);
      this.groupBox1.Controls.Add(this.grpFunctions);
      this.groupBox1.Controls.Add(this.txtSearchInName);
      this.groupBox1.Controls.Add(this.lblNome);
      this.groupBox1.Location = new System.Drawing.Point(2, 1);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(697, 133);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Filters";
      // 
      // btnCancelText
      // 
      this.btnCancelText.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancelText.BackgroundImage")));
      this.btnCancelText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnCancelText.Location = new System.Drawing.Point(465, 82);
      this.btnCancelText.Name = "btnCancelText";
      this.btnCancelText.Size = new System.Drawing.Size(21, 21);
      this.btnCancelText.TabIndex = 6;
      this.btnCancelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnCancelText.UseVisualStyleBackColor = true;
      this.btnCancelText.Visible = false;
      this.btnCancelText.Click += new System.EventHandler(this.btnCancelText_Click);
      // 
      // pnlFilterLeft
      // 
      this.pnlFilterLeft.Controls.Add(this.pnlFilterLeftCabinet);
      this.pnlFilterLeft.Controls.Add(this.pnlFilterLeftRoom);
      this.pnlFilterLeft.Controls.Add(this.pnlFilterLeftFloor);
      this.pnlFilterLeft.Location = new System.Drawing.Point(7, 16);
      this.pnlFilterLeft.Name = "pnlFilterLeft";
      this.pnlFilterLeft.Size = new System.Drawing.Size(453, 49);
      this.pnlFilterLeft.TabIndex = 5;
      // 
      // pnlFilterLeftCabinet
      // 
      this.pnlFilterLeftCabinet.Controls.Add(this.lblCabinet);
      this.pnlFilterLeftCabinet.Controls.Add(this.cmbCabinet);
      this.pnlFilterLeftCabinet.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlFilterLeftCabinet.Location = new System.Drawing.Point(302, 0);
      this.pnlFilterLeftCabinet.Name = "pnlFilterLeftCabinet";
      this.pnlFilterLeftCabinet.Size = new System.Drawing.Size(151, 49);
      this.pnlFilterLeftCabinet.TabIndex = 4;
      // 
      // lblCabinet
      // 
      this.lblCabinet.AutoSize = true;
      this.lblCabinet.Location = new System.Drawing.Point(3, 4);
      this.lblCabinet.Name = "lblCabinet";
      this.lblCabinet.Size = new System.Drawing.Size(43, 13);
      this.lblCabinet.TabIndex = 3;
      this.lblCabinet.Text = "Cabinet";
      // 
      // cmbCabinet
      // 
      this.cmbCabinet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbCabinet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCabinet.FormattingEnabled = true;
      this.cmbCabinet.Location = new System.Drawing.Point(5, 20);
      this.cmbCabinet.Name = "cmbCabinet";
      this.cmbCabinet.Size = new System.Drawing.Size(143, 21);
      this.cmbCabinet.TabIndex = 1;
      this.cmbCabinet.SelectedIndexChanged += new System.EventHandler(this.cmbCabinet_SelectionChangeCommitted);
      // 
      // pnlFilterLeftRoom
      // 
      this.pnlFilterLeftRoom.Controls.Add(this.lblRooms);
      this.pnlFilterLeftRoom.Controls.Add(this.cmbRooms);
      this.pnlFilterLeftRoom.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlFilterLeftRoom.Location = new System.Drawing.Point(151, 0);
      this.pnlFilterLeftRoom.Name = "pnlFilterLeftRoom";
      this.pnlFilterLeftRoom.Size = new System.Drawing.Size(151, 49);
      this.pnlFilterLeftRoom.TabIndex = 2;
      // 
      // lblRooms
      // 
      this.lblRooms.AutoSize = true;
      this.lblRooms.Location = new System.Drawing.Point(3, 4);
      this.lblRooms.Name = "lblRooms";
      this.lblRooms.Size = new System.Drawing.Size(40, 13);
      this.lblRooms.TabIndex = 3;
      this.lblRooms.Text = "Rooms";
      // 
      // cmbRooms
      // 
      this.cmbRooms.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbRooms.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbRooms.FormattingEnabled = true;
      this.cmbRooms.Location = new System.Drawing.Point(6, 20);
      this.cmbRooms.Name = "cmbRooms";
      this.cmbRooms.Size = new System.Drawing.Size(143, 21);
      this.cmbRooms.TabIndex = 1;
      this.cmbRooms.SelectedIndexChanged += new System.EventHandler(this.cmbRooms_SelectionChangeCommitted);
      // 
      // pnlFilterLeftFloor
      // 
      this.pnlFilterLeftFloor.Controls.Add(this.lblFloors);
      this.pnlFilterLeftFloor.Controls.Add(this.cmbFloors);
      this.pnlFilterLeftFloor.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnlFilterLeftFloor.Location = new System.Drawing.Point(0, 0);
      this.pnlFilterLeftFloor.Name = "pnlFilterLeftFloor";
      this.pnlFilterLeftFloor.Size = new System.Drawing.Size(151, 49);
      this.pnlFilterLeftFloor.TabIndex = 1;
      // 
      // lblFloors
      // 
      this.lblFloors.AutoSize = true;
      this.lblFloors.Location = new System.Drawing.Point(3, 4);
      this.lblFloors.Name = "lblFloors";
      this.lblFloors.Size = new System.Drawing.Size(35, 13);
      this.lblFloors.TabIndex = 2;
      this.lblFloors.Text = "Floors";
      // 
      // cmbFloors
      // 
      this.cmbFloors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbFloors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFloors.FormattingEnabled = true;
      this.cmbFloors.Location = new System.Drawing.Point(6, 20);
      this.cmbFloors.Name = "cmbFloors";
      this.cmbFloors.Size = new System.Drawing.Size(143, 21);
      this.cmbFloors.TabIndex = 1;
      this.cmbFloors.SelectedIndexChanged += new System.EventHandler(this.cmbFloors_SelectionChangeCommitted);
      // 
      // chkShowSelected
      // 
      this.chkShowSelected.AutoSize = true;
      this.chkShowSelected.Location = new System.Drawing.Point(12, 111);
      this.chkShowSelected.Name = "chkShowSelected";
      this.chkShowSelected.Size = new System.Drawing.Size(145, 17);
      this.chkShowSelected.TabIndex = 4;
      this.chkShowSelected.Text = "Show only selected items";
      this.chkShowSelected.UseVisualStyleBackColor = true;
      this.chkShowSelected.CheckedChanged += new System.EventHandler(this.chkShowSelected_CheckedChanged);
      // 
      // grpFunctions
      // 
      this.grpFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grpFunctions.Controls.Add(this.rbIsolate);
      this.grpFunctions.Controls.Add(this.rbExclude);
      this.grpFunctions.Controls.Add(this.rbInclude);
      this.grpFunctions.Location = new System.Drawing.Point(503, 11);
      this.grpFunctions.Name = "grpFunctions";
      this.grpFunctions.Size = new System.Drawing.Size(185, 99);
      this.grpFunctions.TabIndex = 1;
      this.grpFunctions.TabStop = false;
      this.grpFunctions.Text = "Functions";
      // 
      // rbIsolate
      // 
      this.rbIsolate.AutoSize = true;
      this.rbIsolate.Location = new System.Drawing.Point(7, 69);
      this.rbIsolate.Name = "rbIsolate";
      this.rbIsolate.Size = new System.Drawing.Size(56, 17);
      this.rbIsolate.TabIndex = 2;
      this.rbIsolate.Text = "Isolate";
      this.rbIsolate.UseVisualStyleBackColor = true;
      this.rbIsolate.CheckedChanged += new System.EventHandler(this.OnRadioButtonsCheckedChanged);
      // 
      // rbExclude
      // 
      this.rbExclude.AutoSize = true;
      this.rbExclude.Location = new System.Drawing.Point(7, 46);
      this.rbExclude.Name = "rbExclude";
      this.rbExclude.Size = new System.Drawing.Size(63, 17);
      this.rbExclude.TabIndex = 1;
      this.rbExclude.Text = "Exclude";
      this.rbExclude.UseVisualStyleBackColor = true;
      this.rbExclude.CheckedChanged += new System.EventHandler(this.OnRadioButtonsCheckedChanged);
      // 
      // rbInclude
      // 
      this.rbInclude.AutoSize = true;
      this.rbInclude.Checked = true;
      this.rbInclude.Location = new System.Drawing.Point(7, 23);
      this.rbInclude.Name = "rbInclude";
      this.rbInclude.Size = new System.Drawing.Size(60, 17);
      this.rbInclude.TabIndex = 0;
      this.rbInclude.TabStop = true;
      this.rbInclude.Text = "Include";
      this.rbInclude.UseVisualStyleBackColor = true;
      this.rbInclude.CheckedChanged += new System.EventHandler(this.OnRadioButtonsCheckedChanged);
      // 
      // txtSearchInName
      // 
      this.txtSearchInName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtSearchInName.Location = new System.Drawing.Point(12, 83);
      this.txtSearchInName.Name = "txtSearchInName";
      this.txtSearchInName.Size = new System.Drawing.Size(448, 20);
      this.txtSearchInName.TabIndex = 3;
      this.txtSearchInName.Click += new System.EventHandler(this.TxtMouseClickEvent);
      this.txtSearchInName.TextChanged += new System.EventHandler(this.txtSearchInName_TextChanged);
      this.txtSearchInName.Leave += new System.EventHandler(this.txtMouseLeaveEvent);
      // 
      // lblNome
      // 
      this.lblNome.AutoSize = true;
      this.lblNome.Location = new System.Drawing.Point(10, 67);
      this.lblNome.Name = "lblNome";
      this.lblNome.Size = new System.Drawing.Size(70, 13);
      this.lblNome.TabIndex = 2;
      this.lblNome.Text = "Find in name:";
      // 
      // pnlBottomContainer
      // 
      this.pnlBottomContainer.Controls.Add(this.Pan_ArmTime_Pulses);
      this.pnlBottomContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottomContainer.Location = new System.Drawing.Point(0, 401);
      this.pnlBottomContainer.Name = "pnlBottomContainer";
      this.pnlBottomContainer.Size = new System.Drawing.Size(812, 42);
      this.pnlBottomContainer.TabIndex = 2;
      // 
      // Pan_ArmTime_Pulses
      // 
      this.Pan_ArmTime_Pulses.Controls.Add(this.lblSignalNameForExtension);
      this.Pan_ArmTime_Pulses.Controls.Add(this.lbl_sek);
      this.Pan_ArmTime_Pulses.Controls.Add(this.num_PirPulses);
      this.Pan_ArmTime_Pulses.Controls.Add(this.Num_DesarmTime);
      this.Pan_ArmTime_Pulses.Controls.Add(this.Lbl_PirPulses);
      this.Pan_ArmTime_Pulses.Controls.Add(this.Lbl_DesarmTime);
      this.Pan_ArmTime_Pulses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.Pan_ArmTime_Pulses.Location = new System.Drawing.Point(0, 0);
      this.Pan_ArmTime_Pulses.Name = "Pan_ArmTime_Pulses";
      this.Pan_ArmTime_Pulses.Size = new System.Drawing.Size(812, 42);
      this.Pan_ArmTime_Pulses.TabIndex = 109;
      this.Pan_ArmTime_Pulses.Visible = false;
      // 
      // lblSignalNameForExtension
      // 
      this.lblSignalNameForExtension.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblSignalNameForExtension.AutoEllipsis = true;
      this.lblSignalNameForExtension.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSignalNameForExtension.Location = new System.Drawing.Point(4, 3);
      this.lblSignalNameForExtension.Name = "lblSignalNameForExtension";
      this.lblSignalNameForExtension.Size = new System.Drawing.Size(455, 39);
      this.lblSignalNameForExtension.TabIndex = 112;
      this.lblSignalNameForExtension.Text = "label1";
      this.lblSignalNameForExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lbl_sek
      // 
      this.lbl_sek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbl_sek.AutoSize = true;
      this.lbl_sek.Location = new System.Drawing.Point(516, 26);
      this.lbl_sek.Name = "lbl_sek";
      this.lbl_sek.Size = new System.Drawing.Size(36, 13);
      this.lbl_sek.TabIndex = 111;
      this.lbl_sek.Text = "L_sek";
      // 
      // num_PirPulses
      // 
      this.num_PirPulses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.num_PirPulses.Location = new System.Drawing.Point(624, 19);
      this.num_PirPulses.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.num_PirPulses.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num_PirPulses.Name = "num_PirPulses";
      this.num_PirPulses.Size = new System.Drawing.Size(52, 20);
      this.num_PirPulses.TabIndex = 110;
      this.num_PirPulses.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.num_PirPulses.ValueChanged += new System.EventHandler(this.num_PirPulses_ValueChanged);
      // 
      // Num_DesarmTime
      // 
      this.Num_DesarmTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.Num_DesarmTime.Location = new System.Drawing.Point(460, 19);
      this.Num_DesarmTime.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
      this.Num_DesarmTime.Name = "Num_DesarmTime";
      this.Num_DesarmTime.Size = new System.Drawing.Size(52, 20);
      this.Num_DesarmTime.TabIndex = 109;
      this.Num_DesarmTime.ValueChanged += new System.EventHandler(this.Num_DesarmTime_ValueChanged);
      // 
      // Lbl_PirPulses
      // 
      this.Lbl_PirPulses.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.Lbl_PirPulses.AutoSize = true;
      this.Lbl_PirPulses.Location = new System.Drawing.Point(627, 3);
      this.Lbl_PirPulses.Name = "Lbl_PirPulses";
      this.Lbl_PirPulses.Size = new System.Drawing.Size(35, 13);
      this.Lbl_PirPulses.TabIndex = 108;
      this.Lbl_PirPulses.Text = "label2";
      // 
      // Lbl_DesarmTime
      // 
      this.Lbl_DesarmTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.Lbl_DesarmTime.AutoSize = true;
      this.Lbl_DesarmTime.Location = new System.Drawing.Point(459, 3);
      this.Lbl_DesarmTime.Name = "Lbl_DesarmTime";
      this.Lbl_DesarmTime.Size = new System.Drawing.Size(52, 13);
      this.Lbl_DesarmTime.TabIndex = 107;
      this.Lbl_DesarmTime.Text = "Extended";
      // 
      // isSelectedDataGridViewCheckBoxColumn
      // 
      this.isSelectedDataGridViewCheckBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.isSelectedDataGridViewCheckBoxColumn.DataPropertyName = "IsSelected";
      this.isSelectedDataGridViewCheckBoxColumn.HeaderText = "Selected";
      this.isSelectedDataGridViewCheckBoxColumn.Name = "isSelectedDataGridViewCheckBoxColumn";
      this.isSelectedDataGridViewCheckBoxColumn.Width = 63;
      // 
      // signalNameDataGridViewTextBoxColumn
      // 
      this.signalNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.signalNameDataGridViewTextBoxColumn.DataPropertyName = "SignalName";
      this.signalNameDataGridViewTextBoxColumn.HeaderText = "Name";
      this.signalNameDataGridViewTextBoxColumn.Name = "signalNameDataGridViewTextBoxColumn";
      this.signalNameDataGridViewTextBoxColumn.ReadOnly = true;
      this.signalNameDataGridViewTextBoxColumn.Width = 65;
      // 
      // Inverted
      // 
      this.Inverted.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.Inverted.DataPropertyName = "Inverted";
      this.Inverted.FalseValue = "0";
      this.Inverted.HeaderText = "Inverted";
      this.Inverted.Name = "Inverted";
      this.Inverted.TrueValue = "1";
      this.Inverted.Width = 59;
      // 
      // floorDataGridViewTextBoxColumn
      // 
      this.floorDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.floorDataGridViewTextBoxColumn.DataPropertyName = "Floor";
      this.floorDataGridViewTextBoxColumn.HeaderText = "Floor";
      this.floorDataGridViewTextBoxColumn.Name = "floorDataGridViewTextBoxColumn";
      this.floorDataGridViewTextBoxColumn.ReadOnly = true;
      this.floorDataGridViewTextBoxColumn.Width = 60;
      // 
      // roomDataGridViewTextBoxColumn
      // 
      this.roomDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.roomDataGridViewTextBoxColumn.DataPropertyName = "Room";
      this.roomDataGridViewTextBoxColumn.HeaderText = "Room";
      this.roomDataGridViewTextBoxColumn.Name = "roomDataGridViewTextBoxColumn";
      this.roomDataGridViewTextBoxColumn.ReadOnly = true;
      this.roomDataGridViewTextBoxColumn.Width = 65;
      // 
      // isFunctionDataGridViewCheckBoxColumn
      // 
      this.isFunctionDataGridViewCheckBoxColumn.DataPropertyName = "IsFunction";
      this.isFunctionDataGridViewCheckBoxColumn.HeaderText = "IsFunction";
      this.isFunctionDataGridViewCheckBoxColumn.Name = "isFunctionDataGridViewCheckBoxColumn";
      this.isFunctionDataGridViewCheckBoxColumn.ReadOnly = true;
      this.isFunctionDataGridViewCheckBoxColumn.Visible = false;
      this.isFunctionDataGridViewCheckBoxColumn.Width = 71;
      // 
      // FunctionUsage
      // 
      this.FunctionUsage.DataPropertyName = "FunctionUsage";
      this.FunctionUsage.HeaderText = "FunctionUsage";
      this.FunctionUsage.Name = "FunctionUsage";
      this.FunctionUsage.ReadOnly = true;
      this.FunctionUsage.Visible = false;
      this.FunctionUsage.Width = 116;
      // 
      // FunctionId
      // 
      this.FunctionId.DataPropertyName = "FxId";
      this.FunctionId.HeaderText = "FxId";
      this.FunctionId.Name = "FunctionId";
      this.FunctionId.ReadOnly = true;
      this.FunctionId.Visible = false;
      this.FunctionId.Width = 55;
      // 
      // ID
      // 
      this.ID.DataPropertyName = "ID";
      this.ID.HeaderText = "ID";
      this.ID.Name = "ID";
      this.ID.ReadOnly = true;
      this.ID.Visible = false;
      this.ID.Width = 43;
      // 
      // cabinetDataGridViewTextBoxColumn
      // 
      this.cabinetDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.cabinetDataGridViewTextBoxColumn.DataPropertyName = "Cabinet";
      this.cabinetDataGridViewTextBoxColumn.HeaderText = "Cabinet";
      this.cabinetDataGridViewTextBoxColumn.Name = "cabinetDataGridViewTextBoxColumn";
      this.cabinetDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // UC_FxSignalsDataGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.dtgSignals);
      this.Controls.Add(this.pnlBottomContainer);
      this.Controls.Add(this.pnlFilter);
      this.Name = "UC_FxSignalsDataGrid";
      this.Size = new System.Drawing.Size(812, 443);
      ((System.ComponentModel.ISupportInitialize)(this.dtgSignals)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsFxSignalsToShowBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsFxSignalsToShow)).EndInit();
      this.pnlFilter.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.pnlFilterLeft.ResumeLayout(false);
      this.pnlFilterLeftCabinet.ResumeLayout(false);
      this.pnlFilterLeftCabinet.PerformLayout();
      this.pnlFilterLeftRoom.ResumeLayout(false);
      this.pnlFilterLeftRoom.PerformLayout();
      this.pnlFilterLeftFloor.ResumeLayout(false);
      this.pnlFilterLeftFloor.PerformLayout();
      this.grpFunctions.ResumeLayout(false);
      this.grpFunctions.PerformLayout();
      this.pnlBottomContainer.ResumeLayout(false);
      this.Pan_ArmTime_Pulses.ResumeLayout(false);
      this.Pan_ArmTime_Pulses.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.num_PirPulses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Num_DesarmTime)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView dtgSignals;
    private System.Windows.Forms.Panel pnlFilter;
    private System.Windows.Forms.BindingSource dsFxSignalsToShowBindingSource;
    private dsFxSignalsToShow dsFxSignalsToShow;
    private System.Windows.Forms.GroupBox grpFunctions;
    private System.Windows.Forms.RadioButton rbIsolate;
    private System.Windows.Forms.RadioButton rbExclude;
    private System.Windows.Forms.RadioButton rbInclude;
    private System.Windows.Forms.TextBox txtSearchInName;
    private System.Windows.Forms.Label lblNome;
    private System.Windows.Forms.CheckBox chkShowSelected;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Panel pnlBottomContainer;
    private System.Windows.Forms.Panel Pan_ArmTime_Pulses;
    private System.Windows.Forms.Label lblSignalNameForExtension;
    private System.Windows.Forms.Label lbl_sek;
    private System.Windows.Forms.NumericUpDown num_PirPulses;
    private System.Windows.Forms.NumericUpDown Num_DesarmTime;
    private System.Windows.Forms.Label Lbl_PirPulses;
    private System.Windows.Forms.Label Lbl_DesarmTime;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel pnlFilterLeft;
    private System.Windows.Forms.Panel pnlFilterLeftFloor;
    private System.Windows.Forms.Label lblFloors;
    private System.Windows.Forms.ComboBox cmbFloors;
    private System.Windows.Forms.Panel pnlFilterLeftRoom;
    private System.Windows.Forms.Label lblRooms;
    private System.Windows.Forms.ComboBox cmbRooms;
    private System.Windows.Forms.Button btnCancelText;
    private System.Windows.Forms.Panel pnlFilterLeftCabinet;
    private System.Windows.Forms.Label lblCabinet;
    private System.Windows.Forms.ComboBox cmbCabinet;
    private System.Windows.Forms.DataGridViewCheckBoxColumn isSelectedDataGridViewCheckBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn signalNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewCheckBoxColumn Inverted;
    private System.Windows.Forms.DataGridViewTextBoxColumn floorDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn roomDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewCheckBoxColumn isFunctionDataGridViewCheckBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn FunctionUsage;
    private System.Windows.Forms.DataGridViewTextBoxColumn FunctionId;
    private System.Windows.Forms.DataGridViewTextBoxColumn ID;
    private System.Windows.Forms.DataGridViewTextBoxColumn cabinetDataGridViewTextBoxColumn;
  }
}
