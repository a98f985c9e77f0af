namespace ZendeZo
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Threading;
    using System.Collections.Generic;
    using System.Drawing;
    using System.ComponentModel;
    using System.Reflection;

    using LanguageDataLoader;

    public partial class System_Setup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every page group starts hidden; address and tag boxes write to settings on each edit.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            TreeNode treeNode1 = new TreeNode("General");
            TreeNode treeNode2 = new TreeNode("User Information");
            TreeNode treeNode3 = new TreeNode("Installer Information");
            TreeNode treeNode4 = new TreeNode("Password Setup");
            TreeNode treeNode5 = new TreeNode("FTP Server Key");
            TreeNode treeNode6 = new TreeNode("Controller IP Setup");
            TreeNode treeNode7 = new TreeNode("Modules Tag Setup");
            treeView1 = new TreeView();
            G_ProgramProperties = new GroupBox();
            chk_UseReference = new CheckBox();
            chk_VistaRender = new CheckBox();
            label_ProjetctFileFolder = new Label();
            label_LanguageIssues = new Label();
            chk_ViewGrapic = new CheckBox();
            label_SetLanguage = new Label();
            combo_Language = new ComboBox();
            chk_ShowWelcome = new CheckBox();
            label_projectFolder = new Label();
            button_Browse = new Button();
            chk_ReloadFileOnStart = new CheckBox();
            folderBrowserDialog1 = new FolderBrowserDialog();
            button_Ok = new Button();
            Group_User = new GroupBox();
            textBox_Order = new TextBox();
            label_orderInfo = new Label();
            label_requiredInfo = new Label();
            label_PhoneRequired = new Label();
            label_NameRequired = new Label();
            textBox_Contact = new TextBox();
            label_ContactPerson = new Label();
            textBox_WWW = new TextBox();
            label_webpage = new Label();
            textBox_eMail = new TextBox();
            label_email = new Label();
            textBox_City = new TextBox();
            label_city = new Label();
            textBox_Phone = new TextBox();
            label_Phone = new Label();
            textBox_Country = new TextBox();
            label_Country = new Label();
            textBox_Postal = new TextBox();
            label_postal = new Label();
            textBox_address = new TextBox();
            label_address = new Label();
            textBox_Name = new TextBox();
            Label_name = new Label();
            button_help = new Button();
            g_ProjectSettings = new GroupBox();
            comboBoxSelectCountryInternet = new ComboBox();
            checkBoxInternetDateSync = new CheckBox();
            chk_AutoAdressAll = new CheckBox();
            HeadFrame = new GroupBox();
            RB_Building = new RadioButton();
            RB_House = new RadioButton();
            Ldescription = new Label();
            chk_AutoAdressModules = new CheckBox();
            p_ManuelAdressing = new Panel();
            chk_DataLinkSynch = new CheckBox();
            label4 = new Label();
            chk_LightSynch = new CheckBox();
            cbo_LightS_3 = new ComboBox();
            label3 = new Label();
            cbo_DataL3 = new ComboBox();
            cbo_DataL0 = new ComboBox();
            label2 = new Label();
            cbo_LightS_0 = new ComboBox();
            cbo_LightS_2 = new ComboBox();
            label1 = new Label();
            cbo_DataL2 = new ComboBox();
            cbo_DataL1 = new ComboBox();
            cbo_LightS_1 = new ComboBox();
            T_ProjectDescription = new TextBox();
            L_ProjectDescription = new Label();
            chk_DayLightSave = new CheckBox();
            Rb_AdrModeManuel = new RadioButton();
            Rb_AdrModeAuto = new RadioButton();
            L_NoExtBusModules = new Label();
            cbo_NoExtBus = new ComboBox();
            chk_GSM = new CheckBox();
            cbo_NoBusIo = new ComboBox();
            L_NoBusIo = new Label();
            G_ComSettings = new GroupBox();
            TcpModbusLabel = new Label();
            G_RS232setting = new GroupBox();
            L_Baudrate = new Label();
            cbo_Baudrate = new ComboBox();
            chk_EraseOnTimeout = new CheckBox();
            L_ComTimeOut = new Label();
            L_TimeOut = new Label();
            num_TimeOut = new NumericUpDown();
            chk_232Enable = new CheckBox();
            chk_TPCEnable = new CheckBox();
            G_IpSettings = new GroupBox();
            labelErrorTcpPort = new Label();
            txt_IpPortNo = new MaskedTextBox();
            L_PortNumber = new Label();
            L_IdInfo = new Label();
            L_IdBus3 = new Label();
            L_IdBus2 = new Label();
            L_IdBus1 = new Label();
            L_IdBus0 = new Label();
            num_ModbusId3 = new NumericUpDown();
            num_ModbusId2 = new NumericUpDown();
            num_ModbusId1 = new NumericUpDown();
            num_ModbusId0 = new NumericUpDown();
            L_ModbusId = new Label();
            button_Cancel = new Button();
            G_ControllerTools = new GroupBox();
            groupBoxBootLoader = new GroupBox();
            btn_BootLoader = new Button();
            label_BootVersion = new Label();
            chk_Boot = new Label();
            btn_ProgBoot = new Button();
            groupBoxFirmware = new GroupBox();
            btn_Firmware = new Button();
            Label_FwVersion = new Label();
            btn_ProgFw = new Button();
            chk_Fw = new Label();
            groupBoxManualDateTime = new GroupBox();
            chk_ManualTimeSet = new Label();
            ManualTimeLabel = new Label();
            dateTimePicker1 = new DateTimePicker();
            MinuteDataTime = new NumericUpDown();
            HourDataTime = new NumericUpDown();
            label25 = new Label();
            ManualSetControllerTime = new Button();
            groupBoxSyncDataTime = new GroupBox();
            btn_SetTime = new Button();
            label_MgTime = new Label();
            label_Time = new Label();
            chk_TimeSet = new Label();
            LabelFirmware = new Label();
            label_Firmwarefolder = new Label();
            openFileDialog1 = new OpenFileDialog();
            group_log = new GroupBox();
            btn_GetDebugLog = new Button();
            btn_GetCfg = new Button();
            txt_Log = new TextBox();
            btn_GetLog = new Button();
            btn_SaveLogAs = new Button();
            saveFileDialog1 = new SaveFileDialog();
            group_installer = new GroupBox();
            txt_installer_OrderInfo = new TextBox();
            l_OrderInfo = new Label();
            L_Iexplain = new Label();
            label6 = new Label();
            label7 = new Label();
            txt_installer_Contact = new TextBox();
            L_Icontact = new Label();
            txt_installer_www = new TextBox();
            L_Iwww = new Label();
            txt_installer_eMail = new TextBox();
            L_Iemail = new Label();
            txt_installer_City = new TextBox();
            L_Icity = new Label();
            txt_installer_Phone = new TextBox();
            L_Iphone = new Label();
            txt_installer_Country = new TextBox();
            L_Icountry = new Label();
            txt_installer_Postal = new TextBox();
            L_Ipostal = new Label();
            txt_installer_Address = new TextBox();
            L_Iadress = new Label();
            txt_installer_Name = new TextBox();
            L_Iname = new Label();
            G_RoomLocations = new GroupBox();
            L_RoomLocInfo = new Label();
            txt_Locations = new TextBox();
            txt_Rooms = new TextBox();
            L_LocationList = new Label();
            L_RoomList = new Label();
            G_touch = new GroupBox();
            TouchPanelPcLabel = new Label();
            labelErrorTouchIP = new Label();
            txt_TouchIpStart = new MaskedTextBox();
            L_StartPortInfo = new Label();
            L_TouscStart = new Label();
            lbl_TouchInfo = new Label();
            Chk_StoreOnSd = new CheckBox();
            G_WebServer = new GroupBox();
            buttonShowStyle = new Button();
            textBoxWebStyle = new TextBox();
            labelWebStyle = new Label();
            comboBoxWsLanguage = new ComboBox();
            ws_Language = new Label();
            btnSelAllWeb = new Button();
            btnSelNoneWeb = new Button();
            label9 = new Label();
            label8 = new Label();
            label5 = new Label();
            chkList_Functions = new CheckedListBox();
            textBox_password = new TextBox();
            textBox_username = new TextBox();
            label20 = new Label();
            label19 = new Label();
            WebServerIPForm = new GroupBox();
            label24 = new Label();
            BrnCreateContrConfigFile = new Button();
            label16 = new Label();
            label17 = new Label();
            label18 = new Label();
            DNSTextBox2 = new TextBox();
            DNSTextBox4 = new TextBox();
            DNSTextBox3 = new TextBox();
            DNSTextBox1 = new TextBox();
            label21 = new Label();
            label22 = new Label();
            label23 = new Label();
            GatewayTextBox2 = new TextBox();
            GatewayTextBox4 = new TextBox();
            GatewayTextBox3 = new TextBox();
            GatewayTextBox1 = new TextBox();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            NetMaskTextBox2 = new TextBox();
            NetMaskTextBox4 = new TextBox();
            NetMaskTextBox3 = new TextBox();
            NetMaskTextBox1 = new TextBox();
            label12 = new Label();
            label11 = new Label();
            label10 = new Label();
            IPTextBox2 = new TextBox();
            IPTextBox4 = new TextBox();
            IPTextBox3 = new TextBox();
            EnableDHCPcheckBox = new CheckBox();
            WebServerGatewayLabel = new Label();
            WebSErverDNSLabel = new Label();
            IPTextBox1 = new TextBox();
            WebServerNetMaskLabel = new Label();
            WebServerIPLabel = new Label();
            saveFileDialog2 = new SaveFileDialog();
            G_FilterSettings = new GroupBox();
            ckBoxBus1 = new CheckBox();
            ckBoxBus2 = new CheckBox();
            ckBoxBus3 = new CheckBox();
            ckBoxIntBus = new CheckBox();
            FilterTabControl = new TabControl();
            tabButInt = new TabPage();
            checkedListBox0 = new CheckedListBox();
            tabBus1 = new TabPage();
            checkedListBox1 = new CheckedListBox();
            tabBus2 = new TabPage();
            checkedListBox2 = new CheckedListBox();
            tabBus3 = new TabPage();
            checkedListBox3 = new CheckedListBox();
            toolTip1 = new ToolTip(components);
            timer1 = new System.Windows.Forms.Timer(components);
            btnLoadOldSettings = new Button();
            G_FTPServer = new GroupBox();
            btnGenUpKey = new Button();
            label26 = new Label();
            btnGenDownKey = new Button();
            KeyErrorImg = new Label();
            FTPServerKey = new TextBox();
            label31 = new Label();
            g_ModulesTags = new GroupBox();
            panelModuleTagSetup = new Panel();
            textBoxModule28 = new TextBox();
            lModule28 = new Label();
            textBoxModule27 = new TextBox();
            lModule27 = new Label();
            textBoxModule26 = new TextBox();
            lModule26 = new Label();
            textBoxModule25 = new TextBox();
            lModule25 = new Label();
            textBoxModule24 = new TextBox();
            lModule24 = new Label();
            textBoxModule23 = new TextBox();
            lModule23 = new Label();
            textBoxModule22 = new TextBox();
            lModule22 = new Label();
            textBoxModule21 = new TextBox();
            lModule21 = new Label();
            textBoxModule20 = new TextBox();
            lModule20 = new Label();
            textBoxModule19 = new TextBox();
            lModule19 = new Label();
            textBoxModule18 = new TextBox();
            lModule18 = new Label();
            textBoxModule17 = new TextBox();
            lModule17 = new Label();
            textBoxModule16 = new TextBox();
            lModule16 = new Label();
            textBoxModule15 = new TextBox();
            lModule15 = new Label();
            textBoxModule14 = new TextBox();
            lModule14 = new Label();
            textBoxModule13 = new TextBox();
            lModule13 = new Label();
            textBoxModule12 = new TextBox();
            lModule12 = new Label();
            textBoxModule11 = new TextBox();
            lModule11 = new Label();
            textBoxModule10 = new TextBox();
            lModule10 = new Label();
            textBoxModule9 = new TextBox();
            lModule9 = new Label();
            textBoxModule8 = new TextBox();
            lModule8 = new Label();
            textBoxModule7 = new TextBox();
            lModule7 = new Label();
            textBoxModule6 = new TextBox();
            lModule6 = new Label();
            textBoxModule5 = new TextBox();
            lModule5 = new Label();
            textBoxModule4 = new TextBox();
            lModule4 = new Label();
            textBoxModule3 = new TextBox();
            lModule3 = new Label();
            textBoxModule2 = new TextBox();
            lModule2 = new Label();
            textBoxModule1 = new TextBox();
            lModule1 = new Label();
            G_ProgramProperties.SuspendLayout();
            Group_User.SuspendLayout();
            g_ProjectSettings.SuspendLayout();
            HeadFrame.SuspendLayout();
            p_ManuelAdressing.SuspendLayout();
            G_ComSettings.SuspendLayout();
            G_RS232setting.SuspendLayout();
            ((ISupportInitialize)num_TimeOut).BeginInit();
            G_IpSettings.SuspendLayout();
            ((ISupportInitialize)num_ModbusId3).BeginInit();
            ((ISupportInitialize)num_ModbusId2).BeginInit();
            ((ISupportInitialize)num_ModbusId1).BeginInit();
            ((ISupportInitialize)num_ModbusId0).BeginInit();
            G_ControllerTools.SuspendLayout();
            groupBoxBootLoader.SuspendLayout();
            groupBoxFirmware.SuspendLayout();
            groupBoxManualDateTime.SuspendLayout();
            ((ISupportInitialize)MinuteDataTime).BeginInit();
            ((ISupportInitialize)HourDataTime).BeginInit();
            groupBoxSyncDataTime.SuspendLayout();
            group_log.SuspendLayout();
            group_installer.SuspendLayout();
            G_RoomLocations.SuspendLayout();
            G_touch.SuspendLayout();
            G_WebServer.SuspendLayout();
            WebServerIPForm.SuspendLayout();
            G_FilterSettings.SuspendLayout();
            FilterTabControl.SuspendLayout();
            tabButInt.SuspendLayout();
            tabBus1.SuspendLayout();
            tabBus2.SuspendLayout();
            tabBus3.SuspendLayout();
            G_FTPServer.SuspendLayout();
            g_ModulesTags.SuspendLayout();
            panelModuleTagSetup.SuspendLayout();
            SuspendLayout();
            // 
            // treeView1
            // 
            treeView1.Dock = DockStyle.Left;
            treeView1.Location = new Point(0, 0);
            treeView1.Name = "treeView1";
            treeNode1.Checked = true;
            treeNode1.Name = "Node0";
            treeNode1.Tag = "";
            treeNode1.Text = "General";
            treeNode2.Name = "Node1";
            treeNode2.Tag = "";
            treeNode2.Text = "User Information";
            treeNode3.Name = "Node2";
            treeNode3.Tag = "";
            treeNode3.Text = "Installer Information";
            treeNode4.Name = "Node3";
            treeNode4.Text = "Password Setup";
            treeNode5.Name = "Node5";
            treeNode5.Text = "FTP Server Key";
            treeNode6.Name = "Node4";
            treeNode6.Text = "Controller IP Setup";
            treeNode7.Name = "Node5";
            treeNode7.Text = "Modules Tag Setup";
            treeView1.Nodes.AddRange(new TreeNode[] {
                treeNode1,
                treeNode2,
                treeNode3,
                treeNode4,
                treeNode5,
                treeNode6,
                treeNode7});
            treeView1.Size = new Size(201, 767);
            treeView1.TabIndex = 0;
            treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            treeView1.KeyDown += new KeyEventHandler(treeView1_KeyDown);
            // 
            // G_ProgramProperties
            // 
            G_ProgramProperties.BackColor = Color.PapayaWhip;
            G_ProgramProperties.Controls.Add(chk_UseReference);
            G_ProgramProperties.Controls.Add(chk_VistaRender);
            G_ProgramProperties.Controls.Add(label_ProjetctFileFolder);
            G_ProgramProperties.Controls.Add(label_LanguageIssues);
            G_ProgramProperties.Controls.Add(chk_ViewGrapic);
            G_ProgramProperties.Controls.Add(label_SetLanguage);
            G_ProgramProperties.Controls.Add(combo_Language);
            G_ProgramProperties.Controls.Add(chk_ShowWelcome);
            G_ProgramProperties.Controls.Add(label_projectFolder);
            G_ProgramProperties.Controls.Add(button_Browse);
            G_ProgramProperties.Controls.Add(chk_ReloadFileOnStart);
            G_ProgramProperties.FlatStyle = FlatStyle.Flat;
            G_ProgramProperties.Location = new Point(218, 256);
            G_ProgramProperties.Name = "G_ProgramProperties";
            G_ProgramProperties.Size = new Size(115, 90);
            G_ProgramProperties.TabIndex = 2;
            G_ProgramProperties.TabStop = false;
            G_ProgramProperties.Text = "ProgramProperties";
            G_ProgramProperties.Visible = false;
            // 
            // chk_UseReference
            // 
            chk_UseReference.AutoSize = true;
            chk_UseReference.Location = new Point(6, 247);
            chk_UseReference.Name = "chk_UseReference";
            chk_UseReference.Size = new Size(121, 17);
            chk_UseReference.TabIndex = 4;
            chk_UseReference.Text = "Enforce Module Ref";
            chk_UseReference.UseVisualStyleBackColor = true;
            chk_UseReference.CheckedChanged += new EventHandler(chk_UseReference_CheckedChanged);
            chk_UseReference.Enter += new EventHandler(Commen_Enter);
            chk_UseReference.KeyDown += new KeyEventHandler(project_KeyDown);
            chk_UseReference.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_VistaRender
            // 
            chk_VistaRender.AutoSize = true;
            chk_VistaRender.Location = new Point(216, 223);
            chk_VistaRender.Name = "chk_VistaRender";
            chk_VistaRender.Size = new Size(101, 17);
            chk_VistaRender.TabIndex = 11;
            chk_VistaRender.Text = "Apply Vista look";
            chk_VistaRender.UseVisualStyleBackColor = true;
            chk_VistaRender.Visible = false;
            chk_VistaRender.CheckedChanged += new EventHandler(checkBox_ReloadFileOnStart_CheckedChanged);
            // 
            // label_ProjetctFileFolder
            // 
            label_ProjetctFileFolder.BackColor = Color.Wheat;
            label_ProjetctFileFolder.BorderStyle = BorderStyle.FixedSingle;
            label_ProjetctFileFolder.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_ProjetctFileFolder.Location = new Point(6, 172);
            label_ProjetctFileFolder.Name = "label_ProjetctFileFolder";
            label_ProjetctFileFolder.Size = new Size(311, 23);
            label_ProjetctFileFolder.TabIndex = 6;
            label_ProjetctFileFolder.MouseHover += new EventHandler(label_ProjetctFileFolder_MouseHover);
            // 
            // label_LanguageIssues
            // 
            label_LanguageIssues.BackColor = Color.PapayaWhip;
            label_LanguageIssues.Location = new Point(141, 58);
            label_LanguageIssues.Name = "label_LanguageIssues";
            label_LanguageIssues.Size = new Size(262, 63);
            label_LanguageIssues.TabIndex = 10;
            label_LanguageIssues.Text = "label1";
            // 
            // chk_ViewGrapic
            // 
            chk_ViewGrapic.AutoSize = true;
            chk_ViewGrapic.Location = new Point(6, 221);
            chk_ViewGrapic.Name = "chk_ViewGrapic";
            chk_ViewGrapic.Size = new Size(173, 17);
            chk_ViewGrapic.TabIndex = 3;
            chk_ViewGrapic.Text = "Show Module and Signal Icons";
            chk_ViewGrapic.UseVisualStyleBackColor = true;
            chk_ViewGrapic.CheckedChanged += new EventHandler(checkBox_ReloadFileOnStart_CheckedChanged);
            chk_ViewGrapic.Enter += new EventHandler(Commen_Enter);
            chk_ViewGrapic.KeyDown += new KeyEventHandler(checkBox_ViewGrapic_KeyDown);
            chk_ViewGrapic.Leave += new EventHandler(Commen_Leave);
            // 
            // label_SetLanguage
            // 
            label_SetLanguage.AutoSize = true;
            label_SetLanguage.Location = new Point(6, 58);
            label_SetLanguage.Name = "label_SetLanguage";
            label_SetLanguage.Size = new Size(88, 13);
            label_SetLanguage.TabIndex = 8;
            label_SetLanguage.Text = "Select Language";
            // 
            // combo_Language
            // 
            combo_Language.DropDownStyle = ComboBoxStyle.DropDownList;
            combo_Language.FormattingEnabled = true;
            combo_Language.Location = new Point(6, 73);
            combo_Language.Name = "combo_Language";
            combo_Language.Size = new Size(116, 21);
            combo_Language.TabIndex = 1;
            combo_Language.SelectedIndexChanged += new EventHandler(checkBox_ReloadFileOnStart_CheckedChanged);
            combo_Language.Enter += new EventHandler(Commen_Enter);
            combo_Language.KeyDown += new KeyEventHandler(combo_Language_KeyDown);
            combo_Language.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_ShowWelcome
            // 
            chk_ShowWelcome.AutoSize = true;
            chk_ShowWelcome.Location = new Point(6, 271);
            chk_ShowWelcome.Name = "chk_ShowWelcome";
            chk_ShowWelcome.Size = new Size(133, 17);
            chk_ShowWelcome.TabIndex = 4;
            chk_ShowWelcome.Text = "Show welcome screen";
            chk_ShowWelcome.UseVisualStyleBackColor = true;
            chk_ShowWelcome.CheckedChanged += new EventHandler(checkBox_ReloadFileOnStart_CheckedChanged);
            chk_ShowWelcome.Enter += new EventHandler(Commen_Enter);
            chk_ShowWelcome.KeyDown += new KeyEventHandler(checkBox_ShowWelcome_KeyDown);
            chk_ShowWelcome.Leave += new EventHandler(Commen_Leave);
            // 
            // label_projectFolder
            // 
            label_projectFolder.AutoSize = true;
            label_projectFolder.Location = new Point(3, 155);
            label_projectFolder.Name = "label_projectFolder";
            label_projectFolder.Size = new Size(85, 13);
            label_projectFolder.TabIndex = 8;
            label_projectFolder.Text = "Project file folder";
            // 
            // button_Browse
            // 
            button_Browse.Location = new Point(323, 172);
            button_Browse.Name = "button_Browse";
            button_Browse.Size = new Size(80, 24);
            button_Browse.TabIndex = 2;
            button_Browse.Text = "Browse";
            button_Browse.UseVisualStyleBackColor = true;
            button_Browse.Click += new EventHandler(button_Browse_Click);
            // 
            // chk_ReloadFileOnStart
            // 
            chk_ReloadFileOnStart.AutoSize = true;
            chk_ReloadFileOnStart.Location = new Point(6, 28);
            chk_ReloadFileOnStart.Name = "chk_ReloadFileOnStart";
            chk_ReloadFileOnStart.Size = new Size(219, 17);
            chk_ReloadFileOnStart.TabIndex = 0;
            chk_ReloadFileOnStart.Text = "Automatically Load last project on startup";
            chk_ReloadFileOnStart.UseVisualStyleBackColor = true;
            chk_ReloadFileOnStart.CheckedChanged += new EventHandler(checkBox_ReloadFileOnStart_CheckedChanged);
            chk_ReloadFileOnStart.Enter += new EventHandler(Commen_Enter);
            chk_ReloadFileOnStart.KeyDown += new KeyEventHandler(checkBox_ReloadFileOnStart_KeyDown);
            chk_ReloadFileOnStart.Leave += new EventHandler(Commen_Leave);
            // 
            // button_Ok
            // 
            button_Ok.Location = new Point(207, 382);
            button_Ok.Name = "button_Ok";
            button_Ok.Size = new Size(122, 25);
            button_Ok.TabIndex = 999;
            button_Ok.Text = "Ok";
            button_Ok.UseVisualStyleBackColor = true;
            button_Ok.Click += new EventHandler(button_Ok_Click);
            button_Ok.KeyDown += new KeyEventHandler(button_Ok_KeyDown);
            // 
            // Group_User
            // 
            Group_User.BackColor = Color.PapayaWhip;
            Group_User.Controls.Add(textBox_Order);
            Group_User.Controls.Add(label_orderInfo);
            Group_User.Controls.Add(label_requiredInfo);
            Group_User.Controls.Add(label_PhoneRequired);
            Group_User.Controls.Add(label_NameRequired);
            Group_User.Controls.Add(textBox_Contact);
            Group_User.Controls.Add(label_ContactPerson);
            Group_User.Controls.Add(textBox_WWW);
            Group_User.Controls.Add(label_webpage);
            Group_User.Controls.Add(textBox_eMail);
            Group_User.Controls.Add(label_email);
            Group_User.Controls.Add(textBox_City);
            Group_User.Controls.Add(label_city);
            Group_User.Controls.Add(textBox_Phone);
            Group_User.Controls.Add(label_Phone);
            Group_User.Controls.Add(textBox_Country);
            Group_User.Controls.Add(label_Country);
            Group_User.Controls.Add(textBox_Postal);
            Group_User.Controls.Add(label_postal);
            Group_User.Controls.Add(textBox_address);
            Group_User.Controls.Add(label_address);
            Group_User.Controls.Add(textBox_Name);
            Group_User.Controls.Add(Label_name);
            Group_User.FlatStyle = FlatStyle.Flat;
            Group_User.Location = new Point(498, 13);
            Group_User.Name = "Group_User";
            Group_User.Size = new Size(95, 72);
            Group_User.TabIndex = 4;
            Group_User.TabStop = false;
            Group_User.Text = "User Information";
            Group_User.Visible = false;
            // 
            // textBox_Order
            // 
            textBox_Order.Location = new Point(140, 265);
            textBox_Order.Name = "textBox_Order";
            textBox_Order.Size = new Size(221, 20);
            textBox_Order.TabIndex = 21;
            textBox_Order.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Order.Enter += new EventHandler(Commen_Enter);
            textBox_Order.KeyDown += new KeyEventHandler(textBox_Contact_KeyDown);
            textBox_Order.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Order.Leave += new EventHandler(Commen_Leave);
            // 
            // label_orderInfo
            // 
            label_orderInfo.AutoSize = true;
            label_orderInfo.Location = new Point(18, 268);
            label_orderInfo.Name = "label_orderInfo";
            label_orderInfo.Size = new Size(93, 13);
            label_orderInfo.TabIndex = 22;
            label_orderInfo.Text = "Order Informations";
            // 
            // label_requiredInfo
            // 
            label_requiredInfo.ForeColor = Color.SteelBlue;
            label_requiredInfo.Location = new Point(18, 299);
            label_requiredInfo.Name = "label_requiredInfo";
            label_requiredInfo.Size = new Size(363, 42);
            label_requiredInfo.TabIndex = 20;
            label_requiredInfo.Text = "label1";
            // 
            // label_PhoneRequired
            // 
            label_PhoneRequired.AutoSize = true;
            label_PhoneRequired.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_PhoneRequired.Location = new Point(368, 135);
            label_PhoneRequired.Name = "label_PhoneRequired";
            label_PhoneRequired.Size = new Size(13, 16);
            label_PhoneRequired.TabIndex = 19;
            label_PhoneRequired.Text = "*";
            // 
            // label_NameRequired
            // 
            label_NameRequired.AutoSize = true;
            label_NameRequired.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label_NameRequired.Location = new Point(368, 27);
            label_NameRequired.Name = "label_NameRequired";
            label_NameRequired.Size = new Size(13, 16);
            label_NameRequired.TabIndex = 18;
            label_NameRequired.Text = "*";
            // 
            // textBox_Contact
            // 
            textBox_Contact.Location = new Point(123, 230);
            textBox_Contact.Name = "textBox_Contact";
            textBox_Contact.Size = new Size(238, 20);
            textBox_Contact.TabIndex = 9;
            textBox_Contact.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Contact.Enter += new EventHandler(Commen_Enter);
            textBox_Contact.KeyDown += new KeyEventHandler(textBox_Contact_KeyDown);
            textBox_Contact.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Contact.Leave += new EventHandler(Commen_Leave);
            // 
            // label_ContactPerson
            // 
            label_ContactPerson.AutoSize = true;
            label_ContactPerson.Location = new Point(18, 233);
            label_ContactPerson.Name = "label_ContactPerson";
            label_ContactPerson.Size = new Size(80, 13);
            label_ContactPerson.TabIndex = 16;
            label_ContactPerson.Text = "Contact Person";
            // 
            // textBox_WWW
            // 
            textBox_WWW.Location = new Point(89, 198);
            textBox_WWW.Name = "textBox_WWW";
            textBox_WWW.Size = new Size(272, 20);
            textBox_WWW.TabIndex = 8;
            textBox_WWW.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_WWW.Enter += new EventHandler(Commen_Enter);
            textBox_WWW.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_WWW.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_WWW.Leave += new EventHandler(Commen_Leave);
            // 
            // label_webpage
            // 
            label_webpage.AutoSize = true;
            label_webpage.Location = new Point(19, 201);
            label_webpage.Name = "label_webpage";
            label_webpage.Size = new Size(40, 13);
            label_webpage.TabIndex = 14;
            label_webpage.Text = "WWW";
            // 
            // textBox_eMail
            // 
            textBox_eMail.Location = new Point(89, 163);
            textBox_eMail.Name = "textBox_eMail";
            textBox_eMail.Size = new Size(272, 20);
            textBox_eMail.TabIndex = 7;
            textBox_eMail.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_eMail.Enter += new EventHandler(Commen_Enter);
            textBox_eMail.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_eMail.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_eMail.Leave += new EventHandler(Commen_Leave);
            // 
            // label_email
            // 
            label_email.AutoSize = true;
            label_email.Location = new Point(19, 166);
            label_email.Name = "label_email";
            label_email.Size = new Size(31, 13);
            label_email.TabIndex = 12;
            label_email.Text = "email";
            // 
            // textBox_City
            // 
            textBox_City.Location = new Point(254, 97);
            textBox_City.Name = "textBox_City";
            textBox_City.Size = new Size(107, 20);
            textBox_City.TabIndex = 4;
            textBox_City.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_City.Enter += new EventHandler(Commen_Enter);
            textBox_City.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_City.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_City.Leave += new EventHandler(Commen_Leave);
            // 
            // label_city
            // 
            label_city.AutoSize = true;
            label_city.Location = new Point(184, 100);
            label_city.Name = "label_city";
            label_city.Size = new Size(24, 13);
            label_city.TabIndex = 10;
            label_city.Text = "City";
            // 
            // textBox_Phone
            // 
            textBox_Phone.Location = new Point(254, 128);
            textBox_Phone.Name = "textBox_Phone";
            textBox_Phone.Size = new Size(107, 20);
            textBox_Phone.TabIndex = 6;
            textBox_Phone.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Phone.Enter += new EventHandler(Commen_Enter);
            textBox_Phone.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_Phone.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Phone.Leave += new EventHandler(Commen_Leave);
            // 
            // label_Phone
            // 
            label_Phone.AutoSize = true;
            label_Phone.Location = new Point(184, 135);
            label_Phone.Name = "label_Phone";
            label_Phone.Size = new Size(38, 13);
            label_Phone.TabIndex = 8;
            label_Phone.Text = "Phone";
            // 
            // textBox_Country
            // 
            textBox_Country.Location = new Point(89, 128);
            textBox_Country.Name = "textBox_Country";
            textBox_Country.Size = new Size(84, 20);
            textBox_Country.TabIndex = 5;
            textBox_Country.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Country.Enter += new EventHandler(Commen_Enter);
            textBox_Country.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_Country.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Country.Leave += new EventHandler(Commen_Leave);
            // 
            // label_Country
            // 
            label_Country.AutoSize = true;
            label_Country.Location = new Point(19, 131);
            label_Country.Name = "label_Country";
            label_Country.Size = new Size(43, 13);
            label_Country.TabIndex = 6;
            label_Country.Text = "Country";
            // 
            // textBox_Postal
            // 
            textBox_Postal.Location = new Point(89, 97);
            textBox_Postal.Name = "textBox_Postal";
            textBox_Postal.Size = new Size(84, 20);
            textBox_Postal.TabIndex = 3;
            textBox_Postal.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Postal.Enter += new EventHandler(Commen_Enter);
            textBox_Postal.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_Postal.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Postal.Leave += new EventHandler(Commen_Leave);
            // 
            // label_postal
            // 
            label_postal.AutoSize = true;
            label_postal.Location = new Point(19, 100);
            label_postal.Name = "label_postal";
            label_postal.Size = new Size(36, 13);
            label_postal.TabIndex = 4;
            label_postal.Text = "Postal";
            // 
            // textBox_address
            // 
            textBox_address.Location = new Point(89, 62);
            textBox_address.Name = "textBox_address";
            textBox_address.Size = new Size(272, 20);
            textBox_address.TabIndex = 2;
            textBox_address.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_address.Enter += new EventHandler(Commen_Enter);
            textBox_address.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_address.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_address.Leave += new EventHandler(Commen_Leave);
            // 
            // label_address
            // 
            label_address.AutoSize = true;
            label_address.Location = new Point(18, 65);
            label_address.Name = "label_address";
            label_address.Size = new Size(45, 13);
            label_address.TabIndex = 2;
            label_address.Text = "Address";
            // 
            // textBox_Name
            // 
            textBox_Name.Location = new Point(89, 27);
            textBox_Name.Name = "textBox_Name";
            textBox_Name.Size = new Size(272, 20);
            textBox_Name.TabIndex = 1;
            textBox_Name.TextChanged += new EventHandler(textBox_Name_TextChanged);
            textBox_Name.Enter += new EventHandler(Commen_Enter);
            textBox_Name.KeyDown += new KeyEventHandler(UserInfo_KeyDown);
            textBox_Name.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            textBox_Name.Leave += new EventHandler(Commen_Leave);
            // 
            // Label_name
            // 
            Label_name.AutoSize = true;
            Label_name.Location = new Point(18, 30);
            Label_name.Name = "Label_name";
            Label_name.Size = new Size(35, 13);
            Label_name.TabIndex = 0;
            Label_name.Text = "Name";
            // 
            // button_help
            // 
            button_help.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button_help.Location = new Point(655, 382);
            button_help.Name = "button_help";
            button_help.Size = new Size(24, 25);
            button_help.TabIndex = 1001;
            button_help.Text = "?";
            button_help.UseVisualStyleBackColor = true;
            button_help.Click += new EventHandler(button_help_Click);
            // 
            // g_ProjectSettings
            // 
            g_ProjectSettings.BackColor = Color.PapayaWhip;
            g_ProjectSettings.Controls.Add(comboBoxSelectCountryInternet);
            g_ProjectSettings.Controls.Add(checkBoxInternetDateSync);
            g_ProjectSettings.Controls.Add(chk_AutoAdressAll);
            g_ProjectSettings.Controls.Add(HeadFrame);
            g_ProjectSettings.Controls.Add(chk_AutoAdressModules);
            g_ProjectSettings.Controls.Add(p_ManuelAdressing);
            g_ProjectSettings.Controls.Add(T_ProjectDescription);
            g_ProjectSettings.Controls.Add(L_ProjectDescription);
            g_ProjectSettings.Controls.Add(chk_DayLightSave);
            g_ProjectSettings.Controls.Add(Rb_AdrModeManuel);
            g_ProjectSettings.Controls.Add(Rb_AdrModeAuto);
            g_ProjectSettings.Controls.Add(L_NoExtBusModules);
            g_ProjectSettings.Controls.Add(cbo_NoExtBus);
            g_ProjectSettings.Controls.Add(chk_GSM);
            g_ProjectSettings.Controls.Add(cbo_NoBusIo);
            g_ProjectSettings.Controls.Add(L_NoBusIo);
            g_ProjectSettings.Location = new Point(837, 361);
            g_ProjectSettings.Name = "g_ProjectSettings";
            g_ProjectSettings.Size = new Size(111, 127);
            g_ProjectSettings.TabIndex = 1;
            g_ProjectSettings.TabStop = false;
            g_ProjectSettings.Text = "Project Settings";
            g_ProjectSettings.Visible = false;
            // 
            // comboBoxSelectCountryInternet
            // 
            comboBoxSelectCountryInternet.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSelectCountryInternet.FormattingEnabled = true;
            comboBoxSelectCountryInternet.Items.AddRange(new object[] {
                "GMT -12 Eniwetok",
                "GMT -11 Samoa",
                "GMT -10 Hawaii",
                "GMT -9 Alaska",
                "GMT -8 PST, PAcific US",
                "GMT -7 MST, Mountatin US",
                "GMT -6 CST, Central US",
                "GMT -5 EST, Eastern US",
                "GMT -4 Atlantic, Canada",
                "GMT -3 Brasil, Buonos Aries",
                "GMT -2 Mid - Atlantic",
                "GMT -1 Cape Verdes",
                "GMT +0 Greenwich Mean Time, Dublin",
                "GMT +1 Berlin, Rome, Copenhagen, Stockholm, Oslo",
                "GMT +2 Israel,Cairo",
                "GMT +3 Moscow, Kuwait",
                "GMT +4 Abu Dhabi, Muscat",
                "GMT +5 Islamabad, Karachi",
                "GMT +6 Almaty, Dhaka",
                "GMT +7 Bangkok, Jakarta",
                "GMT +8 Hong Kong, Beijing",
                "GMT +9 Tokyo, Osaka",
                "GMT +10 Sydney, Melbourne, Guam",
                "GMT +11 Magadan, Soloman Is.",
                "GMT +12 Fiji, Wellington, Auckland"});
            comboBoxSelectCountryInternet.Location = new Point(35, 199);
            comboBoxSelectCountryInternet.Name = "comboBoxSelectCountryInternet";
            comboBoxSelectCountryInternet.Size = new Size(291, 21);
            comboBoxSelectCountryInternet.TabIndex = 48;
            comboBoxSelectCountryInternet.Visible = false;
            comboBoxSelectCountryInternet.SelectedIndexChanged += new EventHandler(comboBoxSelectCountryInternet_SelectedIndexChanged);
            // 
            // checkBoxInternetDateSync
            // 
            checkBoxInternetDateSync.AutoSize = true;
            checkBoxInternetDateSync.Location = new Point(17, 177);
            checkBoxInternetDateSync.Name = "checkBoxInternetDateSync";
            checkBoxInternetDateSync.Size = new Size(244, 17);
            checkBoxInternetDateSync.TabIndex = 47;
            checkBoxInternetDateSync.Text = "Update Controller Date and Time over Internet";
            checkBoxInternetDateSync.UseVisualStyleBackColor = true;
            checkBoxInternetDateSync.CheckedChanged += new EventHandler(checkBoxInternetDateSync_CheckedChanged);
            // 
            // chk_AutoAdressAll
            // 
            chk_AutoAdressAll.AutoSize = true;
            chk_AutoAdressAll.Location = new Point(17, 158);
            chk_AutoAdressAll.Name = "chk_AutoAdressAll";
            chk_AutoAdressAll.Size = new Size(132, 17);
            chk_AutoAdressAll.TabIndex = 46;
            chk_AutoAdressAll.Text = "Auto Address Modules";
            chk_AutoAdressAll.UseVisualStyleBackColor = true;
            chk_AutoAdressAll.CheckedChanged += new EventHandler(chk_AutoAdressAll_CheckedChanged);
            // 
            // HeadFrame
            // 
            HeadFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            HeadFrame.Controls.Add(RB_Building);
            HeadFrame.Controls.Add(RB_House);
            HeadFrame.Controls.Add(Ldescription);
            HeadFrame.Location = new Point(9, 226);
            HeadFrame.Name = "HeadFrame";
            HeadFrame.Size = new Size(53, 112);
            HeadFrame.TabIndex = 45;
            HeadFrame.TabStop = false;
            HeadFrame.Text = "Oplysning om huset";
            // 
            // RB_Building
            // 
            RB_Building.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            RB_Building.Location = new Point(-93, 50);
            RB_Building.Name = "RB_Building";
            RB_Building.Size = new Size(138, 17);
            RB_Building.TabIndex = 2;
            RB_Building.Text = "Flere";
            RB_Building.UseVisualStyleBackColor = true;
            RB_Building.CheckedChanged += new EventHandler(radioButton_Building_CheckedChanged);
            // 
            // RB_House
            // 
            RB_House.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            RB_House.Checked = true;
            RB_House.Location = new Point(-93, 27);
            RB_House.Name = "RB_House";
            RB_House.Size = new Size(138, 17);
            RB_House.TabIndex = 1;
            RB_House.TabStop = true;
            RB_House.Text = "Et";
            RB_House.UseVisualStyleBackColor = true;
            RB_House.CheckedChanged += new EventHandler(radioButton_House_CheckedChanged);
            // 
            // Ldescription
            // 
            Ldescription.Location = new Point(6, 18);
            Ldescription.Name = "Ldescription";
            Ldescription.Size = new Size(232, 79);
            Ldescription.TabIndex = 0;
            Ldescription.Text = "Er der tale om et hus i et, ";
            // 
            // chk_AutoAdressModules
            // 
            chk_AutoAdressModules.AutoSize = true;
            chk_AutoAdressModules.Location = new Point(17, 138);
            chk_AutoAdressModules.Name = "chk_AutoAdressModules";
            chk_AutoAdressModules.Size = new Size(133, 17);
            chk_AutoAdressModules.TabIndex = 41;
            chk_AutoAdressModules.Text = "Auto Address Cabinets";
            chk_AutoAdressModules.UseVisualStyleBackColor = true;
            chk_AutoAdressModules.CheckedChanged += new EventHandler(ProjectSettings_CheckedChanged);
            // 
            // p_ManuelAdressing
            // 
            p_ManuelAdressing.BackColor = Color.Wheat;
            p_ManuelAdressing.Controls.Add(chk_DataLinkSynch);
            p_ManuelAdressing.Controls.Add(label4);
            p_ManuelAdressing.Controls.Add(chk_LightSynch);
            p_ManuelAdressing.Controls.Add(cbo_LightS_3);
            p_ManuelAdressing.Controls.Add(label3);
            p_ManuelAdressing.Controls.Add(cbo_DataL3);
            p_ManuelAdressing.Controls.Add(cbo_DataL0);
            p_ManuelAdressing.Controls.Add(label2);
            p_ManuelAdressing.Controls.Add(cbo_LightS_0);
            p_ManuelAdressing.Controls.Add(cbo_LightS_2);
            p_ManuelAdressing.Controls.Add(label1);
            p_ManuelAdressing.Controls.Add(cbo_DataL2);
            p_ManuelAdressing.Controls.Add(cbo_DataL1);
            p_ManuelAdressing.Controls.Add(cbo_LightS_1);
            p_ManuelAdressing.Location = new Point(409, 320);
            p_ManuelAdressing.Name = "p_ManuelAdressing";
            p_ManuelAdressing.Size = new Size(11, 15);
            p_ManuelAdressing.TabIndex = 44;
            p_ManuelAdressing.Visible = false;
            // 
            // chk_DataLinkSynch
            // 
            chk_DataLinkSynch.AutoSize = true;
            chk_DataLinkSynch.Location = new Point(9, 22);
            chk_DataLinkSynch.Name = "chk_DataLinkSynch";
            chk_DataLinkSynch.Size = new Size(105, 17);
            chk_DataLinkSynch.TabIndex = 7;
            chk_DataLinkSynch.Text = "Data Link Synch";
            chk_DataLinkSynch.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(308, 9);
            label4.Name = "label4";
            label4.Size = new Size(34, 13);
            label4.TabIndex = 30;
            label4.Text = "Bus 3";
            // 
            // chk_LightSynch
            // 
            chk_LightSynch.AutoSize = true;
            chk_LightSynch.Location = new Point(9, 52);
            chk_LightSynch.Name = "chk_LightSynch";
            chk_LightSynch.Size = new Size(97, 17);
            chk_LightSynch.TabIndex = 12;
            chk_LightSynch.Text = "Daylight Synch";
            chk_LightSynch.UseVisualStyleBackColor = true;
            // 
            // cbo_LightS_3
            // 
            cbo_LightS_3.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_LightS_3.Enabled = false;
            cbo_LightS_3.FormattingEnabled = true;
            cbo_LightS_3.Location = new Point(310, 53);
            cbo_LightS_3.Name = "cbo_LightS_3";
            cbo_LightS_3.Size = new Size(47, 21);
            cbo_LightS_3.TabIndex = 16;
            cbo_LightS_3.Tag = "13";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(252, 9);
            label3.Name = "label3";
            label3.Size = new Size(34, 13);
            label3.TabIndex = 29;
            label3.Text = "Bus 2";
            // 
            // cbo_DataL3
            // 
            cbo_DataL3.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_DataL3.Enabled = false;
            cbo_DataL3.FormattingEnabled = true;
            cbo_DataL3.Location = new Point(310, 23);
            cbo_DataL3.Name = "cbo_DataL3";
            cbo_DataL3.Size = new Size(47, 21);
            cbo_DataL3.TabIndex = 11;
            cbo_DataL3.Tag = "3";
            // 
            // cbo_DataL0
            // 
            cbo_DataL0.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_DataL0.Enabled = false;
            cbo_DataL0.FormattingEnabled = true;
            cbo_DataL0.Location = new Point(143, 22);
            cbo_DataL0.Name = "cbo_DataL0";
            cbo_DataL0.Size = new Size(47, 21);
            cbo_DataL0.TabIndex = 8;
            cbo_DataL0.Tag = "0";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(196, 9);
            label2.Name = "label2";
            label2.Size = new Size(34, 13);
            label2.TabIndex = 28;
            label2.Text = "Bus 1";
            // 
            // cbo_LightS_0
            // 
            cbo_LightS_0.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_LightS_0.Enabled = false;
            cbo_LightS_0.FormattingEnabled = true;
            cbo_LightS_0.Location = new Point(143, 53);
            cbo_LightS_0.Name = "cbo_LightS_0";
            cbo_LightS_0.Size = new Size(47, 21);
            cbo_LightS_0.TabIndex = 13;
            cbo_LightS_0.Tag = "10";
            // 
            // cbo_LightS_2
            // 
            cbo_LightS_2.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_LightS_2.Enabled = false;
            cbo_LightS_2.FormattingEnabled = true;
            cbo_LightS_2.Location = new Point(255, 53);
            cbo_LightS_2.Name = "cbo_LightS_2";
            cbo_LightS_2.Size = new Size(47, 21);
            cbo_LightS_2.TabIndex = 15;
            cbo_LightS_2.Tag = "12";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(140, 8);
            label1.Name = "label1";
            label1.Size = new Size(34, 13);
            label1.TabIndex = 27;
            label1.Text = "Bus 0";
            // 
            // cbo_DataL2
            // 
            cbo_DataL2.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_DataL2.Enabled = false;
            cbo_DataL2.FormattingEnabled = true;
            cbo_DataL2.Location = new Point(255, 23);
            cbo_DataL2.Name = "cbo_DataL2";
            cbo_DataL2.Size = new Size(47, 21);
            cbo_DataL2.TabIndex = 10;
            cbo_DataL2.Tag = "2";
            // 
            // cbo_DataL1
            // 
            cbo_DataL1.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_DataL1.Enabled = false;
            cbo_DataL1.FormattingEnabled = true;
            cbo_DataL1.Location = new Point(199, 22);
            cbo_DataL1.Name = "cbo_DataL1";
            cbo_DataL1.Size = new Size(47, 21);
            cbo_DataL1.TabIndex = 9;
            cbo_DataL1.Tag = "1";
            // 
            // cbo_LightS_1
            // 
            cbo_LightS_1.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_LightS_1.Enabled = false;
            cbo_LightS_1.FormattingEnabled = true;
            cbo_LightS_1.Location = new Point(199, 53);
            cbo_LightS_1.Name = "cbo_LightS_1";
            cbo_LightS_1.Size = new Size(47, 21);
            cbo_LightS_1.TabIndex = 14;
            cbo_LightS_1.Tag = "11";
            // 
            // T_ProjectDescription
            // 
            T_ProjectDescription.Location = new Point(19, 110);
            T_ProjectDescription.Name = "T_ProjectDescription";
            T_ProjectDescription.Size = new Size(416, 20);
            T_ProjectDescription.TabIndex = 37;
            T_ProjectDescription.TextChanged += new EventHandler(T_ProjectDescription_TextChanged);
            T_ProjectDescription.Enter += new EventHandler(Commen_Enter);
            T_ProjectDescription.KeyDown += new KeyEventHandler(T_ProjectDescription_KeyDown);
            T_ProjectDescription.KeyPress += new KeyPressEventHandler(T_ProjectDescription_KeyPress);
            T_ProjectDescription.Leave += new EventHandler(Commen_Leave);
            // 
            // L_ProjectDescription
            // 
            L_ProjectDescription.AutoSize = true;
            L_ProjectDescription.Location = new Point(14, 94);
            L_ProjectDescription.Name = "L_ProjectDescription";
            L_ProjectDescription.Size = new Size(35, 13);
            L_ProjectDescription.TabIndex = 43;
            L_ProjectDescription.Text = "label1";
            // 
            // chk_DayLightSave
            // 
            chk_DayLightSave.AutoSize = true;
            chk_DayLightSave.Location = new Point(181, 71);
            chk_DayLightSave.Name = "chk_DayLightSave";
            chk_DayLightSave.Size = new Size(152, 17);
            chk_DayLightSave.TabIndex = 36;
            chk_DayLightSave.Text = "Automatic DayLight saving";
            chk_DayLightSave.UseVisualStyleBackColor = true;
            chk_DayLightSave.CheckedChanged += new EventHandler(ProjectSettings_CheckedChanged);
            // 
            // Rb_AdrModeManuel
            // 
            Rb_AdrModeManuel.AutoSize = true;
            Rb_AdrModeManuel.Location = new Point(45, 342);
            Rb_AdrModeManuel.Name = "Rb_AdrModeManuel";
            Rb_AdrModeManuel.Size = new Size(60, 17);
            Rb_AdrModeManuel.TabIndex = 39;
            Rb_AdrModeManuel.TabStop = true;
            Rb_AdrModeManuel.Text = "Manuel";
            Rb_AdrModeManuel.UseVisualStyleBackColor = true;
            Rb_AdrModeManuel.Visible = false;
            // 
            // Rb_AdrModeAuto
            // 
            Rb_AdrModeAuto.AutoSize = true;
            Rb_AdrModeAuto.Location = new Point(121, 342);
            Rb_AdrModeAuto.Name = "Rb_AdrModeAuto";
            Rb_AdrModeAuto.Size = new Size(72, 17);
            Rb_AdrModeAuto.TabIndex = 38;
            Rb_AdrModeAuto.TabStop = true;
            Rb_AdrModeAuto.Text = "Automatic";
            Rb_AdrModeAuto.UseVisualStyleBackColor = true;
            Rb_AdrModeAuto.Visible = false;
            // 
            // L_NoExtBusModules
            // 
            L_NoExtBusModules.AutoSize = true;
            L_NoExtBusModules.Location = new Point(16, 21);
            L_NoExtBusModules.Name = "L_NoExtBusModules";
            L_NoExtBusModules.Size = new Size(136, 13);
            L_NoExtBusModules.TabIndex = 40;
            L_NoExtBusModules.Text = "No of external Bus modules";
            // 
            // cbo_NoExtBus
            // 
            cbo_NoExtBus.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_NoExtBus.FormattingEnabled = true;
            cbo_NoExtBus.Items.AddRange(new object[] {
                "0",
                "1",
                "2",
                "3"});
            cbo_NoExtBus.Location = new Point(19, 40);
            cbo_NoExtBus.Name = "cbo_NoExtBus";
            cbo_NoExtBus.Size = new Size(43, 21);
            cbo_NoExtBus.TabIndex = 33;
            cbo_NoExtBus.SelectedIndexChanged += new EventHandler(cbo_NoExtBus_SelectedIndexChanged);
            cbo_NoExtBus.Enter += new EventHandler(Commen_Enter);
            cbo_NoExtBus.KeyDown += new KeyEventHandler(project_KeyDown);
            cbo_NoExtBus.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_GSM
            // 
            chk_GSM.AutoSize = true;
            chk_GSM.Location = new Point(19, 71);
            chk_GSM.Name = "chk_GSM";
            chk_GSM.Size = new Size(130, 17);
            chk_GSM.TabIndex = 35;
            chk_GSM.Text = "GSM module included";
            chk_GSM.UseVisualStyleBackColor = true;
            chk_GSM.CheckedChanged += new EventHandler(ProjectSettings_CheckedChanged);
            // 
            // cbo_NoBusIo
            // 
            cbo_NoBusIo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbo_NoBusIo.FormattingEnabled = true;
            cbo_NoBusIo.Items.AddRange(new object[] {
                "16",
                "32",
                "48",
                "64",
                "80",
                "96",
                "128"});
            cbo_NoBusIo.Location = new Point(181, 41);
            cbo_NoBusIo.Name = "cbo_NoBusIo";
            cbo_NoBusIo.Size = new Size(51, 21);
            cbo_NoBusIo.TabIndex = 34;
            cbo_NoBusIo.SelectedIndexChanged += new EventHandler(cbo_NoBusIo_SelectedIndexChanged);
            cbo_NoBusIo.Enter += new EventHandler(Commen_Enter);
            cbo_NoBusIo.KeyDown += new KeyEventHandler(project_KeyDown);
            cbo_NoBusIo.Leave += new EventHandler(Commen_Leave);
            // 
            // L_NoBusIo
            // 
            L_NoBusIo.AutoSize = true;
            L_NoBusIo.Location = new Point(178, 21);
            L_NoBusIo.Name = "L_NoBusIo";
            L_NoBusIo.Size = new Size(106, 13);
            L_NoBusIo.TabIndex = 42;
            L_NoBusIo.Text = "No of Bus Addresses";
            // 
            // G_ComSettings
            // 
            G_ComSettings.BackColor = Color.PapayaWhip;
            G_ComSettings.Controls.Add(TcpModbusLabel);
            G_ComSettings.Controls.Add(G_RS232setting);
            G_ComSettings.Controls.Add(chk_232Enable);
            G_ComSettings.Controls.Add(chk_TPCEnable);
            G_ComSettings.Controls.Add(G_IpSettings);
            G_ComSettings.Controls.Add(L_IdInfo);
            G_ComSettings.Controls.Add(L_IdBus3);
            G_ComSettings.Controls.Add(L_IdBus2);
            G_ComSettings.Controls.Add(L_IdBus1);
            G_ComSettings.Controls.Add(L_IdBus0);
            G_ComSettings.Controls.Add(num_ModbusId3);
            G_ComSettings.Controls.Add(num_ModbusId2);
            G_ComSettings.Controls.Add(num_ModbusId1);
            G_ComSettings.Controls.Add(num_ModbusId0);
            G_ComSettings.Controls.Add(L_ModbusId);
            G_ComSettings.FlatStyle = FlatStyle.Flat;
            G_ComSettings.Location = new Point(681, 14);
            G_ComSettings.Name = "G_ComSettings";
            G_ComSettings.Size = new Size(267, 295);
            G_ComSettings.TabIndex = 5;
            G_ComSettings.TabStop = false;
            G_ComSettings.Text = "Group_ModBus";
            G_ComSettings.Visible = false;
            // 
            // TcpModbusLabel
            // 
            TcpModbusLabel.AutoSize = true;
            TcpModbusLabel.ForeColor = Color.Red;
            TcpModbusLabel.Location = new Point(18, 306);
            TcpModbusLabel.Name = "TcpModbusLabel";
            TcpModbusLabel.Size = new Size(88, 13);
            TcpModbusLabel.TabIndex = 30;
            TcpModbusLabel.Text = "Unavailable Port.";
            TcpModbusLabel.Visible = false;
            // 
            // G_RS232setting
            // 
            G_RS232setting.Controls.Add(L_Baudrate);
            G_RS232setting.Controls.Add(cbo_Baudrate);
            G_RS232setting.Controls.Add(chk_EraseOnTimeout);
            G_RS232setting.Controls.Add(L_ComTimeOut);
            G_RS232setting.Controls.Add(L_TimeOut);
            G_RS232setting.Controls.Add(num_TimeOut);
            G_RS232setting.Enabled = false;
            G_RS232setting.Location = new Point(171, 146);
            G_RS232setting.Name = "G_RS232setting";
            G_RS232setting.Size = new Size(226, 153);
            G_RS232setting.TabIndex = 8;
            G_RS232setting.TabStop = false;
            G_RS232setting.Text = "groupBox1";
            // 
            // L_Baudrate
            // 
            L_Baudrate.AutoSize = true;
            L_Baudrate.Location = new Point(13, 22);
            L_Baudrate.Name = "L_Baudrate";
            L_Baudrate.Size = new Size(62, 13);
            L_Baudrate.TabIndex = 0;
            L_Baudrate.Text = "L_Baudrate";
            // 
            // cbo_Baudrate
            // 
            cbo_Baudrate.AutoCompleteCustomSource.AddRange(new string[] {
                "9600",
                "19200",
                "38400",
                "57800",
                "115200",
                "230400",
                "Ethernet"});
            cbo_Baudrate.FormattingEnabled = true;
            cbo_Baudrate.Items.AddRange(new object[] {
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"});
            cbo_Baudrate.Location = new Point(15, 38);
            cbo_Baudrate.Name = "cbo_Baudrate";
            cbo_Baudrate.Size = new Size(77, 21);
            cbo_Baudrate.TabIndex = 0;
            cbo_Baudrate.SelectedIndexChanged += new EventHandler(cbo_Baudrate_SelectedIndexChanged);
            cbo_Baudrate.Enter += new EventHandler(Commen_Enter);
            cbo_Baudrate.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            cbo_Baudrate.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_EraseOnTimeout
            // 
            chk_EraseOnTimeout.AutoSize = true;
            chk_EraseOnTimeout.Location = new Point(16, 75);
            chk_EraseOnTimeout.Name = "chk_EraseOnTimeout";
            chk_EraseOnTimeout.Size = new Size(129, 17);
            chk_EraseOnTimeout.TabIndex = 1;
            chk_EraseOnTimeout.Text = "chk_EraseOnTimeout";
            chk_EraseOnTimeout.UseVisualStyleBackColor = true;
            chk_EraseOnTimeout.CheckedChanged += new EventHandler(chk_EraseOnTimeout_CheckedChanged);
            chk_EraseOnTimeout.Enter += new EventHandler(Commen_Enter);
            chk_EraseOnTimeout.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            chk_EraseOnTimeout.Leave += new EventHandler(Commen_Leave);
            // 
            // L_ComTimeOut
            // 
            L_ComTimeOut.AutoSize = true;
            L_ComTimeOut.Location = new Point(13, 107);
            L_ComTimeOut.Name = "L_ComTimeOut";
            L_ComTimeOut.Size = new Size(80, 13);
            L_ComTimeOut.TabIndex = 4;
            L_ComTimeOut.Text = "L_ComTimeOut";
            // 
            // L_TimeOut
            // 
            L_TimeOut.AutoSize = true;
            L_TimeOut.Location = new Point(87, 130);
            L_TimeOut.Name = "L_TimeOut";
            L_TimeOut.Size = new Size(59, 13);
            L_TimeOut.TabIndex = 10;
            L_TimeOut.Text = "L_TimeOut";
            // 
            // num_TimeOut
            // 
            num_TimeOut.Location = new Point(16, 124);
            num_TimeOut.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            num_TimeOut.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            num_TimeOut.Name = "num_TimeOut";
            num_TimeOut.Size = new Size(65, 20);
            num_TimeOut.TabIndex = 2;
            num_TimeOut.Value = new decimal(new int[] { 1, 0, 0, 0 });
            num_TimeOut.ValueChanged += new EventHandler(num_TimeOut_ValueChanged);
            num_TimeOut.Enter += new EventHandler(Commen_Enter);
            num_TimeOut.KeyDown += new KeyEventHandler(num_TimeOut_KeyDown);
            num_TimeOut.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_232Enable
            // 
            chk_232Enable.AutoSize = true;
            chk_232Enable.BackColor = Color.Transparent;
            chk_232Enable.Location = new Point(18, 142);
            chk_232Enable.Name = "chk_232Enable";
            chk_232Enable.Size = new Size(95, 17);
            chk_232Enable.TabIndex = 4;
            chk_232Enable.Text = "Enable RS232";
            chk_232Enable.UseVisualStyleBackColor = false;
            chk_232Enable.CheckedChanged += new EventHandler(chk_232Enable_CheckedChanged);
            chk_232Enable.Enter += new EventHandler(Commen_Enter);
            chk_232Enable.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            chk_232Enable.Leave += new EventHandler(Commen_Leave);
            // 
            // chk_TPCEnable
            // 
            chk_TPCEnable.AutoSize = true;
            chk_TPCEnable.Location = new Point(18, 164);
            chk_TPCEnable.Name = "chk_TPCEnable";
            chk_TPCEnable.Size = new Size(83, 17);
            chk_TPCEnable.TabIndex = 5;
            chk_TPCEnable.Text = "Enable TCP";
            chk_TPCEnable.UseVisualStyleBackColor = true;
            chk_TPCEnable.CheckedChanged += new EventHandler(chk_TPCEnable_CheckedChanged);
            chk_TPCEnable.Enter += new EventHandler(Commen_Enter);
            chk_TPCEnable.KeyDown += new KeyEventHandler(chk_TPCEnable_KeyDown);
            chk_TPCEnable.Leave += new EventHandler(Commen_Leave);
            // 
            // G_IpSettings
            // 
            G_IpSettings.Controls.Add(labelErrorTcpPort);
            G_IpSettings.Controls.Add(txt_IpPortNo);
            G_IpSettings.Controls.Add(L_PortNumber);
            G_IpSettings.Enabled = false;
            G_IpSettings.Location = new Point(20, 212);
            G_IpSettings.Name = "G_IpSettings";
            G_IpSettings.Size = new Size(134, 86);
            G_IpSettings.TabIndex = 6;
            G_IpSettings.TabStop = false;
            G_IpSettings.Text = "Network";
            // 
            // labelErrorTcpPort
            // 
            labelErrorTcpPort.AutoSize = true;
            labelErrorTcpPort.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErrorTcpPort.ForeColor = Color.Red;
            labelErrorTcpPort.Location = new Point(96, 53);
            labelErrorTcpPort.Name = "labelErrorTcpPort";
            labelErrorTcpPort.Size = new Size(16, 24);
            labelErrorTcpPort.TabIndex = 7;
            labelErrorTcpPort.Text = "!";
            labelErrorTcpPort.Visible = false;
            // 
            // txt_IpPortNo
            // 
            txt_IpPortNo.Location = new Point(9, 56);
            txt_IpPortNo.Mask = "00000";
            txt_IpPortNo.Name = "txt_IpPortNo";
            txt_IpPortNo.Size = new Size(83, 20);
            txt_IpPortNo.TabIndex = 0;
            txt_IpPortNo.ValidatingType = typeof(int);
            txt_IpPortNo.TextChanged += new EventHandler(txt_IpPortNo_TextChanged);
            txt_IpPortNo.Enter += new EventHandler(Commen_Enter);
            txt_IpPortNo.KeyDown += new KeyEventHandler(txt_IpPortNo_KeyDown);
            txt_IpPortNo.Leave += new EventHandler(Commen_Leave);
            // 
            // L_PortNumber
            // 
            L_PortNumber.AutoSize = true;
            L_PortNumber.Location = new Point(7, 34);
            L_PortNumber.Name = "L_PortNumber";
            L_PortNumber.Size = new Size(40, 13);
            L_PortNumber.TabIndex = 1;
            L_PortNumber.Text = "PortNo";
            // 
            // L_IdInfo
            // 
            L_IdInfo.BackColor = Color.Transparent;
            L_IdInfo.Location = new Point(14, 87);
            L_IdInfo.Name = "L_IdInfo";
            L_IdInfo.Size = new Size(379, 49);
            L_IdInfo.TabIndex = 29;
            L_IdInfo.Text = "L_IdInfo";
            // 
            // L_IdBus3
            // 
            L_IdBus3.AutoSize = true;
            L_IdBus3.Location = new Point(267, 42);
            L_IdBus3.Name = "L_IdBus3";
            L_IdBus3.Size = new Size(52, 13);
            L_IdBus3.TabIndex = 28;
            L_IdBus3.Text = "L_IdBus3";
            // 
            // L_IdBus2
            // 
            L_IdBus2.AutoSize = true;
            L_IdBus2.Location = new Point(186, 42);
            L_IdBus2.Name = "L_IdBus2";
            L_IdBus2.Size = new Size(52, 13);
            L_IdBus2.TabIndex = 27;
            L_IdBus2.Text = "L_IdBus2";
            // 
            // L_IdBus1
            // 
            L_IdBus1.AutoSize = true;
            L_IdBus1.Location = new Point(100, 42);
            L_IdBus1.Name = "L_IdBus1";
            L_IdBus1.Size = new Size(52, 13);
            L_IdBus1.TabIndex = 26;
            L_IdBus1.Text = "L_IdBus1";
            // 
            // L_IdBus0
            // 
            L_IdBus0.AutoSize = true;
            L_IdBus0.Location = new Point(15, 42);
            L_IdBus0.Name = "L_IdBus0";
            L_IdBus0.Size = new Size(52, 13);
            L_IdBus0.TabIndex = 0;
            L_IdBus0.Text = "L_IdBus0";
            // 
            // num_ModbusId3
            // 
            num_ModbusId3.Enabled = false;
            num_ModbusId3.Location = new Point(267, 58);
            num_ModbusId3.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            num_ModbusId3.Name = "num_ModbusId3";
            num_ModbusId3.Size = new Size(40, 20);
            num_ModbusId3.TabIndex = 3;
            num_ModbusId3.Tag = "";
            num_ModbusId3.Value = new decimal(new int[] { 1, 0, 0, 0 });
            num_ModbusId3.ValueChanged += new EventHandler(num_ModbusId3_ValueChanged);
            num_ModbusId3.Enter += new EventHandler(Commen_Enter);
            num_ModbusId3.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            num_ModbusId3.Leave += new EventHandler(Commen_Leave);
            // 
            // num_ModbusId2
            // 
            num_ModbusId2.Enabled = false;
            num_ModbusId2.Location = new Point(185, 58);
            num_ModbusId2.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            num_ModbusId2.Name = "num_ModbusId2";
            num_ModbusId2.Size = new Size(40, 20);
            num_ModbusId2.TabIndex = 2;
            num_ModbusId2.Value = new decimal(new int[] { 1, 0, 0, 0 });
            num_ModbusId2.ValueChanged += new EventHandler(num_ModbusId2_ValueChanged);
            num_ModbusId2.Enter += new EventHandler(Commen_Enter);
            num_ModbusId2.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            num_ModbusId2.Leave += new EventHandler(Commen_Leave);
            // 
            // num_ModbusId1
            // 
            num_ModbusId1.Enabled = false;
            num_ModbusId1.Location = new Point(102, 58);
            num_ModbusId1.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            num_ModbusId1.Name = "num_ModbusId1";
            num_ModbusId1.Size = new Size(40, 20);
            num_ModbusId1.TabIndex = 1;
            num_ModbusId1.Value = new decimal(new int[] { 1, 0, 0, 0 });
            num_ModbusId1.ValueChanged += new EventHandler(num_ModbusId1_ValueChanged);
            num_ModbusId1.Enter += new EventHandler(Commen_Enter);
            num_ModbusId1.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            num_ModbusId1.Leave += new EventHandler(Commen_Leave);
            // 
            // num_ModbusId0
            // 
            num_ModbusId0.Location = new Point(18, 58);
            num_ModbusId0.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            num_ModbusId0.Name = "num_ModbusId0";
            num_ModbusId0.Size = new Size(40, 20);
            num_ModbusId0.TabIndex = 0;
            num_ModbusId0.Value = new decimal(new int[] { 1, 0, 0, 0 });
            num_ModbusId0.ValueChanged += new EventHandler(num_ModbusId0_ValueChanged);
            num_ModbusId0.Enter += new EventHandler(Commen_Enter);
            num_ModbusId0.KeyDown += new KeyEventHandler(Modbus_KeyDown);
            num_ModbusId0.Leave += new EventHandler(Commen_Leave);
            // 
            // L_ModbusId
            // 
            L_ModbusId.AutoSize = true;
            L_ModbusId.Location = new Point(17, 24);
            L_ModbusId.Name = "L_ModbusId";
            L_ModbusId.Size = new Size(66, 13);
            L_ModbusId.TabIndex = 0;
            L_ModbusId.Text = "L_ModbusId";
            // 
            // button_Cancel
            // 
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Location = new Point(337, 382);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(120, 25);
            button_Cancel.TabIndex = 1000;
            button_Cancel.Text = "Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            button_Cancel.Click += new EventHandler(button_Cancel_Click);
            // 
            // G_ControllerTools
            // 
            G_ControllerTools.BackColor = Color.PapayaWhip;
            G_ControllerTools.Controls.Add(groupBoxBootLoader);
            G_ControllerTools.Controls.Add(groupBoxFirmware);
            G_ControllerTools.Controls.Add(groupBoxManualDateTime);
            G_ControllerTools.Controls.Add(groupBoxSyncDataTime);
            G_ControllerTools.Controls.Add(LabelFirmware);
            G_ControllerTools.Controls.Add(label_Firmwarefolder);
            G_ControllerTools.FlatStyle = FlatStyle.Flat;
            G_ControllerTools.Location = new Point(384, 446);
            G_ControllerTools.Name = "G_ControllerTools";
            G_ControllerTools.Size = new Size(98, 80);
            G_ControllerTools.TabIndex = 5;
            G_ControllerTools.TabStop = false;
            G_ControllerTools.Text = "Controller settings";
            G_ControllerTools.Visible = false;
            // 
            // groupBoxBootLoader
            // 
            groupBoxBootLoader.Controls.Add(btn_BootLoader);
            groupBoxBootLoader.Controls.Add(label_BootVersion);
            groupBoxBootLoader.Controls.Add(chk_Boot);
            groupBoxBootLoader.Controls.Add(btn_ProgBoot);
            groupBoxBootLoader.Location = new Point(447, 334);
            groupBoxBootLoader.Name = "groupBoxBootLoader";
            groupBoxBootLoader.Size = new Size(20, 23);
            groupBoxBootLoader.TabIndex = 40;
            groupBoxBootLoader.TabStop = false;
            groupBoxBootLoader.Text = "Set Boot Loader";
            groupBoxBootLoader.Visible = false;
            // 
            // btn_BootLoader
            // 
            btn_BootLoader.Location = new Point(6, 19);
            btn_BootLoader.Name = "btn_BootLoader";
            btn_BootLoader.Size = new Size(153, 24);
            btn_BootLoader.TabIndex = 3;
            btn_BootLoader.Text = "Controller Bootloader";
            btn_BootLoader.UseVisualStyleBackColor = true;
            btn_BootLoader.Click += new EventHandler(btn_BootLoader_Click);
            // 
            // label_BootVersion
            // 
            label_BootVersion.AutoSize = true;
            label_BootVersion.Location = new Point(191, 25);
            label_BootVersion.Name = "label_BootVersion";
            label_BootVersion.Size = new Size(67, 13);
            label_BootVersion.TabIndex = 18;
            label_BootVersion.Text = "Boot Version";
            // 
            // chk_Boot
            // 
            chk_Boot.BorderStyle = BorderStyle.FixedSingle;
            chk_Boot.Location = new Point(193, 55);
            chk_Boot.Name = "chk_Boot";
            chk_Boot.Size = new Size(200, 15);
            chk_Boot.TabIndex = 20;
            chk_Boot.Text = "label5";
            chk_Boot.Visible = false;
            // 
            // btn_ProgBoot
            // 
            btn_ProgBoot.Enabled = false;
            btn_ProgBoot.Location = new Point(6, 47);
            btn_ProgBoot.Name = "btn_ProgBoot";
            btn_ProgBoot.Size = new Size(153, 24);
            btn_ProgBoot.TabIndex = 4;
            btn_ProgBoot.Text = "pgmBoot";
            btn_ProgBoot.UseVisualStyleBackColor = true;
            btn_ProgBoot.Click += new EventHandler(btn_ProgBoot_Click);
            // 
            // groupBoxFirmware
            // 
            groupBoxFirmware.Controls.Add(btn_Firmware);
            groupBoxFirmware.Controls.Add(Label_FwVersion);
            groupBoxFirmware.Controls.Add(btn_ProgFw);
            groupBoxFirmware.Controls.Add(chk_Fw);
            groupBoxFirmware.Location = new Point(12, 197);
            groupBoxFirmware.Name = "groupBoxFirmware";
            groupBoxFirmware.Size = new Size(444, 95);
            groupBoxFirmware.TabIndex = 39;
            groupBoxFirmware.TabStop = false;
            groupBoxFirmware.Text = "Firmware";
            // 
            // btn_Firmware
            // 
            btn_Firmware.Location = new Point(6, 19);
            btn_Firmware.Name = "btn_Firmware";
            btn_Firmware.Size = new Size(153, 24);
            btn_Firmware.TabIndex = 1;
            btn_Firmware.Text = "Controller firmware";
            btn_Firmware.UseVisualStyleBackColor = true;
            btn_Firmware.Click += new EventHandler(btn_Firmware_Click);
            // 
            // Label_FwVersion
            // 
            Label_FwVersion.AutoSize = true;
            Label_FwVersion.Location = new Point(191, 25);
            Label_FwVersion.Name = "Label_FwVersion";
            Label_FwVersion.Size = new Size(86, 13);
            Label_FwVersion.TabIndex = 15;
            Label_FwVersion.Text = "Firmware version";
            // 
            // btn_ProgFw
            // 
            btn_ProgFw.Enabled = false;
            btn_ProgFw.Location = new Point(6, 54);
            btn_ProgFw.Name = "btn_ProgFw";
            btn_ProgFw.Size = new Size(153, 24);
            btn_ProgFw.TabIndex = 2;
            btn_ProgFw.Text = "pgmFirmware";
            btn_ProgFw.UseVisualStyleBackColor = true;
            btn_ProgFw.Click += new EventHandler(btn_ProgFw_Click);
            // 
            // chk_Fw
            // 
            chk_Fw.BorderStyle = BorderStyle.FixedSingle;
            chk_Fw.Location = new Point(193, 53);
            chk_Fw.Name = "chk_Fw";
            chk_Fw.Size = new Size(200, 25);
            chk_Fw.TabIndex = 21;
            chk_Fw.Text = "label8";
            // 
            // groupBoxManualDateTime
            // 
            groupBoxManualDateTime.Controls.Add(chk_ManualTimeSet);
            groupBoxManualDateTime.Controls.Add(ManualTimeLabel);
            groupBoxManualDateTime.Controls.Add(dateTimePicker1);
            groupBoxManualDateTime.Controls.Add(MinuteDataTime);
            groupBoxManualDateTime.Controls.Add(HourDataTime);
            groupBoxManualDateTime.Controls.Add(label25);
            groupBoxManualDateTime.Controls.Add(ManualSetControllerTime);
            groupBoxManualDateTime.Location = new Point(12, 99);
            groupBoxManualDateTime.Name = "groupBoxManualDateTime";
            groupBoxManualDateTime.Size = new Size(444, 93);
            groupBoxManualDateTime.TabIndex = 38;
            groupBoxManualDateTime.TabStop = false;
            groupBoxManualDateTime.Text = "Set date and time";
            // 
            // chk_ManualTimeSet
            // 
            chk_ManualTimeSet.Location = new Point(9, 57);
            chk_ManualTimeSet.Name = "chk_ManualTimeSet";
            chk_ManualTimeSet.Size = new Size(145, 19);
            chk_ManualTimeSet.TabIndex = 38;
            chk_ManualTimeSet.Text = "label5";
            chk_ManualTimeSet.Visible = false;
            // 
            // ManualTimeLabel
            // 
            ManualTimeLabel.AutoSize = true;
            ManualTimeLabel.Location = new Point(191, 63);
            ManualTimeLabel.Name = "ManualTimeLabel";
            ManualTimeLabel.Size = new Size(30, 13);
            ManualTimeLabel.TabIndex = 37;
            ManualTimeLabel.Text = "Time";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(193, 23);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(200, 20);
            dateTimePicker1.TabIndex = 36;
            // 
            // MinuteDataTime
            // 
            MinuteDataTime.Location = new Point(303, 61);
            MinuteDataTime.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            MinuteDataTime.Name = "MinuteDataTime";
            MinuteDataTime.ReadOnly = true;
            MinuteDataTime.Size = new Size(38, 20);
            MinuteDataTime.TabIndex = 34;
            MinuteDataTime.Enter += new EventHandler(Commen_Enter);
            MinuteDataTime.Leave += new EventHandler(Commen_Leave);
            // 
            // HourDataTime
            // 
            HourDataTime.Location = new Point(243, 61);
            HourDataTime.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            HourDataTime.Name = "HourDataTime";
            HourDataTime.ReadOnly = true;
            HourDataTime.Size = new Size(38, 20);
            HourDataTime.TabIndex = 35;
            HourDataTime.Enter += new EventHandler(Commen_Enter);
            HourDataTime.Leave += new EventHandler(Commen_Leave);
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label25.Location = new Point(284, 57);
            label25.Name = "label25";
            label25.Size = new Size(16, 24);
            label25.TabIndex = 28;
            label25.Text = ":";
            // 
            // ManualSetControllerTime
            // 
            ManualSetControllerTime.Location = new Point(6, 21);
            ManualSetControllerTime.Name = "ManualSetControllerTime";
            ManualSetControllerTime.Size = new Size(153, 24);
            ManualSetControllerTime.TabIndex = 22;
            ManualSetControllerTime.Text = "Set Manual Time";
            ManualSetControllerTime.UseVisualStyleBackColor = true;
            ManualSetControllerTime.Click += new EventHandler(SetManualDateTime);
            // 
            // groupBoxSyncDataTime
            // 
            groupBoxSyncDataTime.Controls.Add(btn_SetTime);
            groupBoxSyncDataTime.Controls.Add(label_MgTime);
            groupBoxSyncDataTime.Controls.Add(label_Time);
            groupBoxSyncDataTime.Controls.Add(chk_TimeSet);
            groupBoxSyncDataTime.Location = new Point(12, 16);
            groupBoxSyncDataTime.Name = "groupBoxSyncDataTime";
            groupBoxSyncDataTime.Size = new Size(444, 80);
            groupBoxSyncDataTime.TabIndex = 22;
            groupBoxSyncDataTime.TabStop = false;
            groupBoxSyncDataTime.Text = "Syncronize Date and Time";
            // 
            // btn_SetTime
            // 
            btn_SetTime.Location = new Point(6, 22);
            btn_SetTime.Name = "btn_SetTime";
            btn_SetTime.Size = new Size(153, 24);
            btn_SetTime.TabIndex = 0;
            btn_SetTime.Text = "Set Time";
            btn_SetTime.UseVisualStyleBackColor = true;
            btn_SetTime.Click += new EventHandler(btn_SetTime_Click);
            // 
            // label_MgTime
            // 
            label_MgTime.AutoSize = true;
            label_MgTime.Location = new Point(190, 26);
            label_MgTime.Name = "label_MgTime";
            label_MgTime.Size = new Size(109, 13);
            label_MgTime.TabIndex = 13;
            label_MgTime.Text = "Controller current time";
            // 
            // label_Time
            // 
            label_Time.BackColor = Color.PapayaWhip;
            label_Time.Location = new Point(190, 52);
            label_Time.Name = "label_Time";
            label_Time.Size = new Size(159, 14);
            label_Time.TabIndex = 10;
            label_Time.Text = "label1";
            // 
            // chk_TimeSet
            // 
            chk_TimeSet.Location = new Point(9, 51);
            chk_TimeSet.Name = "chk_TimeSet";
            chk_TimeSet.Size = new Size(150, 16);
            chk_TimeSet.TabIndex = 19;
            chk_TimeSet.Text = "label5";
            chk_TimeSet.Visible = false;
            // 
            // LabelFirmware
            // 
            LabelFirmware.BackColor = Color.Wheat;
            LabelFirmware.BorderStyle = BorderStyle.FixedSingle;
            LabelFirmware.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LabelFirmware.Location = new Point(12, 325);
            LabelFirmware.Name = "LabelFirmware";
            LabelFirmware.Size = new Size(353, 23);
            LabelFirmware.TabIndex = 3;
            // 
            // label_Firmwarefolder
            // 
            label_Firmwarefolder.AutoSize = true;
            label_Firmwarefolder.Location = new Point(9, 300);
            label_Firmwarefolder.Name = "label_Firmwarefolder";
            label_Firmwarefolder.Size = new Size(75, 13);
            label_Firmwarefolder.TabIndex = 5;
            label_Firmwarefolder.Text = "Application file";
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            // 
            // group_log
            // 
            group_log.BackColor = Color.PapayaWhip;
            group_log.Controls.Add(btn_GetDebugLog);
            group_log.Controls.Add(btn_GetCfg);
            group_log.Controls.Add(txt_Log);
            group_log.Controls.Add(btn_GetLog);
            group_log.FlatStyle = FlatStyle.Flat;
            group_log.Location = new Point(225, 110);
            group_log.Name = "group_log";
            group_log.Size = new Size(95, 111);
            group_log.TabIndex = 1;
            group_log.TabStop = false;
            group_log.Text = "Controller Log";
            group_log.Visible = false;
            // 
            // btn_GetDebugLog
            // 
            btn_GetDebugLog.Location = new Point(270, 23);
            btn_GetDebugLog.Name = "btn_GetDebugLog";
            btn_GetDebugLog.Size = new Size(124, 24);
            btn_GetDebugLog.TabIndex = 13;
            btn_GetDebugLog.Text = "DebugLog";
            btn_GetDebugLog.UseVisualStyleBackColor = true;
            btn_GetDebugLog.Click += new EventHandler(btn_GetDebugLog_Click);
            // 
            // btn_GetCfg
            // 
            btn_GetCfg.Location = new Point(140, 23);
            btn_GetCfg.Name = "btn_GetCfg";
            btn_GetCfg.Size = new Size(124, 24);
            btn_GetCfg.TabIndex = 1;
            btn_GetCfg.Text = "Get Cfg";
            btn_GetCfg.UseVisualStyleBackColor = true;
            btn_GetCfg.Click += new EventHandler(btn_GetCfg_Click);
            // 
            // txt_Log
            // 
            txt_Log.Location = new Point(10, 63);
            txt_Log.Multiline = true;
            txt_Log.Name = "txt_Log";
            txt_Log.ScrollBars = ScrollBars.Both;
            txt_Log.Size = new Size(392, 238);
            txt_Log.TabIndex = 12;
            txt_Log.WordWrap = false;
            // 
            // btn_GetLog
            // 
            btn_GetLog.Location = new Point(10, 23);
            btn_GetLog.Name = "btn_GetLog";
            btn_GetLog.Size = new Size(124, 24);
            btn_GetLog.TabIndex = 0;
            btn_GetLog.Text = "GetLog";
            btn_GetLog.UseVisualStyleBackColor = true;
            btn_GetLog.Click += new EventHandler(btn_GetLog_Click);
            // 
            // btn_SaveLogAs
            // 
            btn_SaveLogAs.Location = new Point(465, 382);
            btn_SaveLogAs.Name = "btn_SaveLogAs";
            btn_SaveLogAs.Size = new Size(22, 25);
            btn_SaveLogAs.TabIndex = 2;
            btn_SaveLogAs.Text = "btn_SaveLogAs";
            btn_SaveLogAs.UseVisualStyleBackColor = true;
            btn_SaveLogAs.Visible = false;
            btn_SaveLogAs.Click += new EventHandler(btn_SaveLogAs_Click);
            // 
            // group_installer
            // 
            group_installer.BackColor = Color.PapayaWhip;
            group_installer.Controls.Add(txt_installer_OrderInfo);
            group_installer.Controls.Add(l_OrderInfo);
            group_installer.Controls.Add(L_Iexplain);
            group_installer.Controls.Add(label6);
            group_installer.Controls.Add(label7);
            group_installer.Controls.Add(txt_installer_Contact);
            group_installer.Controls.Add(L_Icontact);
            group_installer.Controls.Add(txt_installer_www);
            group_installer.Controls.Add(L_Iwww);
            group_installer.Controls.Add(txt_installer_eMail);
            group_installer.Controls.Add(L_Iemail);
            group_installer.Controls.Add(txt_installer_City);
            group_installer.Controls.Add(L_Icity);
            group_installer.Controls.Add(txt_installer_Phone);
            group_installer.Controls.Add(L_Iphone);
            group_installer.Controls.Add(txt_installer_Country);
            group_installer.Controls.Add(L_Icountry);
            group_installer.Controls.Add(txt_installer_Postal);
            group_installer.Controls.Add(L_Ipostal);
            group_installer.Controls.Add(txt_installer_Address);
            group_installer.Controls.Add(L_Iadress);
            group_installer.Controls.Add(txt_installer_Name);
            group_installer.Controls.Add(L_Iname);
            group_installer.FlatStyle = FlatStyle.Flat;
            group_installer.Location = new Point(357, 13);
            group_installer.Name = "group_installer";
            group_installer.Size = new Size(114, 55);
            group_installer.TabIndex = 3;
            group_installer.TabStop = false;
            group_installer.Text = "group_installer";
            group_installer.Visible = false;
            group_installer.Enter += new EventHandler(group_installer_Enter);
            // 
            // txt_installer_OrderInfo
            // 
            txt_installer_OrderInfo.Location = new Point(131, 265);
            txt_installer_OrderInfo.Name = "txt_installer_OrderInfo";
            txt_installer_OrderInfo.Size = new Size(221, 20);
            txt_installer_OrderInfo.TabIndex = 23;
            txt_installer_OrderInfo.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_OrderInfo.Enter += new EventHandler(Commen_Enter);
            txt_installer_OrderInfo.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_OrderInfo.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_OrderInfo.Leave += new EventHandler(Commen_Leave);
            // 
            // l_OrderInfo
            // 
            l_OrderInfo.AutoSize = true;
            l_OrderInfo.Location = new Point(17, 268);
            l_OrderInfo.Name = "l_OrderInfo";
            l_OrderInfo.Size = new Size(93, 13);
            l_OrderInfo.TabIndex = 24;
            l_OrderInfo.Text = "Order Informations";
            // 
            // L_Iexplain
            // 
            L_Iexplain.ForeColor = Color.SteelBlue;
            L_Iexplain.Location = new Point(16, 292);
            L_Iexplain.Name = "L_Iexplain";
            L_Iexplain.Size = new Size(363, 42);
            L_Iexplain.TabIndex = 20;
            L_Iexplain.Text = "label1";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(354, 129);
            label6.Name = "label6";
            label6.Size = new Size(13, 16);
            label6.TabIndex = 19;
            label6.Text = "*";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new Point(354, 28);
            label7.Name = "label7";
            label7.Size = new Size(13, 16);
            label7.TabIndex = 18;
            label7.Text = "*";
            // 
            // txt_installer_Contact
            // 
            txt_installer_Contact.Location = new Point(114, 230);
            txt_installer_Contact.Name = "txt_installer_Contact";
            txt_installer_Contact.Size = new Size(238, 20);
            txt_installer_Contact.TabIndex = 9;
            txt_installer_Contact.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Contact.Enter += new EventHandler(Commen_Enter);
            txt_installer_Contact.KeyDown += new KeyEventHandler(txt_installer_Contact_KeyDown);
            txt_installer_Contact.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Contact.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Icontact
            // 
            L_Icontact.AutoSize = true;
            L_Icontact.Location = new Point(16, 232);
            L_Icontact.Name = "L_Icontact";
            L_Icontact.Size = new Size(80, 13);
            L_Icontact.TabIndex = 16;
            L_Icontact.Text = "Contact Person";
            // 
            // txt_installer_www
            // 
            txt_installer_www.Location = new Point(88, 198);
            txt_installer_www.Name = "txt_installer_www";
            txt_installer_www.Size = new Size(264, 20);
            txt_installer_www.TabIndex = 8;
            txt_installer_www.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_www.Enter += new EventHandler(Commen_Enter);
            txt_installer_www.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_www.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_www.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Iwww
            // 
            L_Iwww.AutoSize = true;
            L_Iwww.Location = new Point(16, 201);
            L_Iwww.Name = "L_Iwww";
            L_Iwww.Size = new Size(40, 13);
            L_Iwww.TabIndex = 14;
            L_Iwww.Text = "WWW";
            // 
            // txt_installer_eMail
            // 
            txt_installer_eMail.Location = new Point(88, 163);
            txt_installer_eMail.Name = "txt_installer_eMail";
            txt_installer_eMail.Size = new Size(264, 20);
            txt_installer_eMail.TabIndex = 7;
            txt_installer_eMail.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_eMail.Enter += new EventHandler(Commen_Enter);
            txt_installer_eMail.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_eMail.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_eMail.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Iemail
            // 
            L_Iemail.AutoSize = true;
            L_Iemail.Location = new Point(17, 166);
            L_Iemail.Name = "L_Iemail";
            L_Iemail.Size = new Size(31, 13);
            L_Iemail.TabIndex = 12;
            L_Iemail.Text = "email";
            // 
            // txt_installer_City
            // 
            txt_installer_City.Location = new Point(245, 97);
            txt_installer_City.Name = "txt_installer_City";
            txt_installer_City.Size = new Size(107, 20);
            txt_installer_City.TabIndex = 4;
            txt_installer_City.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_City.Enter += new EventHandler(Commen_Enter);
            txt_installer_City.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_City.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_City.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Icity
            // 
            L_Icity.AutoSize = true;
            L_Icity.Location = new Point(182, 100);
            L_Icity.Name = "L_Icity";
            L_Icity.Size = new Size(24, 13);
            L_Icity.TabIndex = 10;
            L_Icity.Text = "City";
            // 
            // txt_installer_Phone
            // 
            txt_installer_Phone.Location = new Point(245, 128);
            txt_installer_Phone.Name = "txt_installer_Phone";
            txt_installer_Phone.Size = new Size(107, 20);
            txt_installer_Phone.TabIndex = 6;
            txt_installer_Phone.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Phone.Enter += new EventHandler(Commen_Enter);
            txt_installer_Phone.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_Phone.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Phone.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Iphone
            // 
            L_Iphone.AutoSize = true;
            L_Iphone.Location = new Point(182, 131);
            L_Iphone.Name = "L_Iphone";
            L_Iphone.Size = new Size(38, 13);
            L_Iphone.TabIndex = 8;
            L_Iphone.Text = "Phone";
            // 
            // txt_installer_Country
            // 
            txt_installer_Country.Location = new Point(88, 128);
            txt_installer_Country.Name = "txt_installer_Country";
            txt_installer_Country.Size = new Size(84, 20);
            txt_installer_Country.TabIndex = 5;
            txt_installer_Country.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Country.Enter += new EventHandler(Commen_Enter);
            txt_installer_Country.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_Country.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Country.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Icountry
            // 
            L_Icountry.AutoSize = true;
            L_Icountry.Location = new Point(16, 131);
            L_Icountry.Name = "L_Icountry";
            L_Icountry.Size = new Size(43, 13);
            L_Icountry.TabIndex = 6;
            L_Icountry.Text = "Country";
            // 
            // txt_installer_Postal
            // 
            txt_installer_Postal.Location = new Point(88, 97);
            txt_installer_Postal.Name = "txt_installer_Postal";
            txt_installer_Postal.Size = new Size(84, 20);
            txt_installer_Postal.TabIndex = 3;
            txt_installer_Postal.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Postal.Enter += new EventHandler(Commen_Enter);
            txt_installer_Postal.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_Postal.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Postal.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Ipostal
            // 
            L_Ipostal.AutoSize = true;
            L_Ipostal.Location = new Point(17, 100);
            L_Ipostal.Name = "L_Ipostal";
            L_Ipostal.Size = new Size(36, 13);
            L_Ipostal.TabIndex = 4;
            L_Ipostal.Text = "Postal";
            // 
            // txt_installer_Address
            // 
            txt_installer_Address.Location = new Point(88, 62);
            txt_installer_Address.Name = "txt_installer_Address";
            txt_installer_Address.Size = new Size(264, 20);
            txt_installer_Address.TabIndex = 2;
            txt_installer_Address.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Address.Enter += new EventHandler(Commen_Enter);
            txt_installer_Address.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_Address.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Address.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Iadress
            // 
            L_Iadress.AutoSize = true;
            L_Iadress.Location = new Point(17, 65);
            L_Iadress.Name = "L_Iadress";
            L_Iadress.Size = new Size(45, 13);
            L_Iadress.TabIndex = 2;
            L_Iadress.Text = "Address";
            // 
            // txt_installer_Name
            // 
            txt_installer_Name.Location = new Point(88, 27);
            txt_installer_Name.Name = "txt_installer_Name";
            txt_installer_Name.Size = new Size(264, 20);
            txt_installer_Name.TabIndex = 1;
            txt_installer_Name.TextChanged += new EventHandler(txt_installer_Name_TextChanged);
            txt_installer_Name.Enter += new EventHandler(Commen_Enter);
            txt_installer_Name.KeyDown += new KeyEventHandler(Installer_KeyDown);
            txt_installer_Name.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_installer_Name.Leave += new EventHandler(Commen_Leave);
            // 
            // L_Iname
            // 
            L_Iname.AutoSize = true;
            L_Iname.Location = new Point(17, 30);
            L_Iname.Name = "L_Iname";
            L_Iname.Size = new Size(35, 13);
            L_Iname.TabIndex = 0;
            L_Iname.Text = "Name";
            // 
            // G_RoomLocations
            // 
            G_RoomLocations.BackColor = Color.PapayaWhip;
            G_RoomLocations.Controls.Add(L_RoomLocInfo);
            G_RoomLocations.Controls.Add(txt_Locations);
            G_RoomLocations.Controls.Add(txt_Rooms);
            G_RoomLocations.Controls.Add(L_LocationList);
            G_RoomLocations.Controls.Add(L_RoomList);
            G_RoomLocations.FlatStyle = FlatStyle.Flat;
            G_RoomLocations.Location = new Point(343, 229);
            G_RoomLocations.Name = "G_RoomLocations";
            G_RoomLocations.Size = new Size(116, 91);
            G_RoomLocations.TabIndex = 1;
            G_RoomLocations.TabStop = false;
            G_RoomLocations.Text = "Group_RoomLocations";
            G_RoomLocations.Visible = false;
            // 
            // L_RoomLocInfo
            // 
            L_RoomLocInfo.Location = new Point(17, 251);
            L_RoomLocInfo.Name = "L_RoomLocInfo";
            L_RoomLocInfo.Size = new Size(379, 45);
            L_RoomLocInfo.TabIndex = 5;
            L_RoomLocInfo.Text = "label5";
            // 
            // txt_Locations
            // 
            txt_Locations.Location = new Point(180, 47);
            txt_Locations.Multiline = true;
            txt_Locations.Name = "txt_Locations";
            txt_Locations.Size = new Size(136, 197);
            txt_Locations.TabIndex = 1;
            txt_Locations.TextChanged += new EventHandler(txt_Rooms_TextChanged);
            txt_Locations.Enter += new EventHandler(Commen_Enter);
            txt_Locations.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_Locations.Leave += new EventHandler(Commen_Leave);
            // 
            // txt_Rooms
            // 
            txt_Rooms.Location = new Point(18, 48);
            txt_Rooms.Multiline = true;
            txt_Rooms.Name = "txt_Rooms";
            txt_Rooms.Size = new Size(136, 197);
            txt_Rooms.TabIndex = 0;
            txt_Rooms.TextChanged += new EventHandler(txt_Rooms_TextChanged);
            txt_Rooms.Enter += new EventHandler(Commen_Enter);
            txt_Rooms.KeyPress += new KeyPressEventHandler(CharCheck_KeyPress);
            txt_Rooms.Leave += new EventHandler(Commen_Leave);
            // 
            // L_LocationList
            // 
            L_LocationList.AutoSize = true;
            L_LocationList.Location = new Point(181, 33);
            L_LocationList.Name = "L_LocationList";
            L_LocationList.Size = new Size(76, 13);
            L_LocationList.TabIndex = 2;
            L_LocationList.Text = "L_LocationList";
            // 
            // L_RoomList
            // 
            L_RoomList.AutoSize = true;
            L_RoomList.Location = new Point(15, 34);
            L_RoomList.Name = "L_RoomList";
            L_RoomList.Size = new Size(63, 13);
            L_RoomList.TabIndex = 0;
            L_RoomList.Text = "L_RoomList";
            // 
            // G_touch
            // 
            G_touch.BackColor = Color.PapayaWhip;
            G_touch.Controls.Add(TouchPanelPcLabel);
            G_touch.Controls.Add(labelErrorTouchIP);
            G_touch.Controls.Add(txt_TouchIpStart);
            G_touch.Controls.Add(L_StartPortInfo);
            G_touch.Controls.Add(L_TouscStart);
            G_touch.Controls.Add(lbl_TouchInfo);
            G_touch.Controls.Add(Chk_StoreOnSd);
            G_touch.FlatStyle = FlatStyle.Flat;
            G_touch.Location = new Point(684, 446);
            G_touch.Name = "G_touch";
            G_touch.Size = new Size(130, 109);
            G_touch.TabIndex = 2;
            G_touch.TabStop = false;
            G_touch.Text = "Touch Setup";
            G_touch.Visible = false;
            // 
            // TouchPanelPcLabel
            // 
            TouchPanelPcLabel.AutoSize = true;
            TouchPanelPcLabel.ForeColor = Color.Red;
            TouchPanelPcLabel.Location = new Point(6, 342);
            TouchPanelPcLabel.Name = "TouchPanelPcLabel";
            TouchPanelPcLabel.Size = new Size(88, 13);
            TouchPanelPcLabel.TabIndex = 31;
            TouchPanelPcLabel.Text = "Unavailable Port.";
            TouchPanelPcLabel.Visible = false;
            // 
            // labelErrorTouchIP
            // 
            labelErrorTouchIP.AutoSize = true;
            labelErrorTouchIP.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelErrorTouchIP.ForeColor = Color.Red;
            labelErrorTouchIP.Location = new Point(73, 174);
            labelErrorTouchIP.Name = "labelErrorTouchIP";
            labelErrorTouchIP.Size = new Size(16, 24);
            labelErrorTouchIP.TabIndex = 13;
            labelErrorTouchIP.Text = "!";
            labelErrorTouchIP.Visible = false;
            // 
            // txt_TouchIpStart
            // 
            txt_TouchIpStart.Location = new Point(9, 177);
            txt_TouchIpStart.Mask = "00000";
            txt_TouchIpStart.Name = "txt_TouchIpStart";
            txt_TouchIpStart.Size = new Size(62, 20);
            txt_TouchIpStart.TabIndex = 1;
            txt_TouchIpStart.ValidatingType = typeof(int);
            txt_TouchIpStart.TextChanged += new EventHandler(txt_TouchIpStart_TextChanged);
            txt_TouchIpStart.Enter += new EventHandler(Commen_Enter);
            txt_TouchIpStart.KeyDown += new KeyEventHandler(txt_TouchIpStart_KeyDown);
            txt_TouchIpStart.Leave += new EventHandler(Commen_Leave);
            // 
            // L_StartPortInfo
            // 
            L_StartPortInfo.Location = new Point(6, 209);
            L_StartPortInfo.Name = "L_StartPortInfo";
            L_StartPortInfo.Size = new Size(397, 74);
            L_StartPortInfo.TabIndex = 12;
            L_StartPortInfo.Text = "label5";
            // 
            // L_TouscStart
            // 
            L_TouscStart.AutoSize = true;
            L_TouscStart.Location = new Point(6, 161);
            L_TouscStart.Name = "L_TouscStart";
            L_TouscStart.Size = new Size(35, 13);
            L_TouscStart.TabIndex = 11;
            L_TouscStart.Text = "label5";
            // 
            // lbl_TouchInfo
            // 
            lbl_TouchInfo.BackColor = Color.PapayaWhip;
            lbl_TouchInfo.Location = new Point(6, 33);
            lbl_TouchInfo.Name = "lbl_TouchInfo";
            lbl_TouchInfo.Size = new Size(397, 86);
            lbl_TouchInfo.TabIndex = 10;
            lbl_TouchInfo.Text = "label1";
            // 
            // Chk_StoreOnSd
            // 
            Chk_StoreOnSd.AutoSize = true;
            Chk_StoreOnSd.Location = new Point(9, 130);
            Chk_StoreOnSd.Name = "Chk_StoreOnSd";
            Chk_StoreOnSd.Size = new Size(69, 17);
            Chk_StoreOnSd.TabIndex = 0;
            Chk_StoreOnSd.Text = "Store SD";
            Chk_StoreOnSd.UseVisualStyleBackColor = true;
            Chk_StoreOnSd.CheckedChanged += new EventHandler(Chk_StoreOnSd_CheckedChanged);
            Chk_StoreOnSd.Enter += new EventHandler(Commen_Enter);
            Chk_StoreOnSd.KeyDown += new KeyEventHandler(Chk_StoreOnSd_KeyDown);
            Chk_StoreOnSd.Leave += new EventHandler(Commen_Leave);
            // 
            // G_WebServer
            // 
            G_WebServer.BackColor = Color.PapayaWhip;
            G_WebServer.Controls.Add(buttonShowStyle);
            G_WebServer.Controls.Add(textBoxWebStyle);
            G_WebServer.Controls.Add(labelWebStyle);
            G_WebServer.Controls.Add(comboBoxWsLanguage);
            G_WebServer.Controls.Add(ws_Language);
            G_WebServer.Controls.Add(btnSelAllWeb);
            G_WebServer.Controls.Add(btnSelNoneWeb);
            G_WebServer.Controls.Add(label9);
            G_WebServer.Controls.Add(label8);
            G_WebServer.Controls.Add(label5);
            G_WebServer.Controls.Add(chkList_Functions);
            G_WebServer.Controls.Add(textBox_password);
            G_WebServer.Controls.Add(textBox_username);
            G_WebServer.Controls.Add(label20);
            G_WebServer.Controls.Add(label19);
            G_WebServer.FlatStyle = FlatStyle.Flat;
            G_WebServer.Location = new Point(485, 94);
            G_WebServer.Name = "G_WebServer";
            G_WebServer.Size = new Size(144, 92);
            G_WebServer.TabIndex = 1003;
            G_WebServer.TabStop = false;
            G_WebServer.Text = "Web Server setup";
            G_WebServer.Visible = false;
            // 
            // buttonShowStyle
            // 
            buttonShowStyle.Location = new Point(237, 72);
            buttonShowStyle.Name = "buttonShowStyle";
            buttonShowStyle.Size = new Size(25, 23);
            buttonShowStyle.TabIndex = 14;
            buttonShowStyle.Text = "...";
            buttonShowStyle.UseVisualStyleBackColor = true;
            buttonShowStyle.Click += new EventHandler(buttonShowStyle_Click);
            // 
            // textBoxWebStyle
            // 
            textBoxWebStyle.BackColor = Color.White;
            textBoxWebStyle.Location = new Point(128, 73);
            textBoxWebStyle.Name = "textBoxWebStyle";
            textBoxWebStyle.ReadOnly = true;
            textBoxWebStyle.Size = new Size(106, 20);
            textBoxWebStyle.TabIndex = 13;
            textBoxWebStyle.TextAlign = HorizontalAlignment.Center;
            // 
            // labelWebStyle
            // 
            labelWebStyle.AutoSize = true;
            labelWebStyle.Location = new Point(17, 80);
            labelWebStyle.Name = "labelWebStyle";
            labelWebStyle.Size = new Size(56, 13);
            labelWebStyle.TabIndex = 12;
            labelWebStyle.Text = "Web Style";
            // 
            // comboBoxWsLanguage
            // 
            comboBoxWsLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxWsLanguage.DropDownWidth = 116;
            comboBoxWsLanguage.FormattingEnabled = true;
            comboBoxWsLanguage.Location = new Point(318, 38);
            comboBoxWsLanguage.Name = "comboBoxWsLanguage";
            comboBoxWsLanguage.Size = new Size(121, 21);
            comboBoxWsLanguage.TabIndex = 11;
            comboBoxWsLanguage.TextChanged += new EventHandler(cBoxLanguageChanged);
            // 
            // ws_Language
            // 
            ws_Language.AutoSize = true;
            ws_Language.Location = new Point(315, 18);
            ws_Language.Name = "ws_Language";
            ws_Language.Size = new Size(55, 13);
            ws_Language.TabIndex = 10;
            ws_Language.Text = "Language";
            // 
            // btnSelAllWeb
            // 
            btnSelAllWeb.Location = new Point(304, 99);
            btnSelAllWeb.Name = "btnSelAllWeb";
            btnSelAllWeb.Size = new Size(75, 23);
            btnSelAllWeb.TabIndex = 9;
            btnSelAllWeb.Text = "SelectAll";
            btnSelAllWeb.UseVisualStyleBackColor = true;
            btnSelAllWeb.Click += new EventHandler(clkSelectAllFunctions);
            // 
            // btnSelNoneWeb
            // 
            btnSelNoneWeb.Location = new Point(385, 99);
            btnSelNoneWeb.Name = "btnSelNoneWeb";
            btnSelNoneWeb.Size = new Size(75, 23);
            btnSelNoneWeb.TabIndex = 8;
            btnSelNoneWeb.Text = "Select None";
            btnSelNoneWeb.UseVisualStyleBackColor = true;
            btnSelNoneWeb.Click += new EventHandler(clkSelectNoneFunctions);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label9.ForeColor = Color.Red;
            label9.Location = new Point(252, 43);
            label9.Name = "label9";
            label9.Size = new Size(16, 24);
            label9.TabIndex = 7;
            label9.Text = "!";
            label9.Visible = false;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label8.ForeColor = Color.Red;
            label8.Location = new Point(252, 16);
            label8.Name = "label8";
            label8.Size = new Size(16, 24);
            label8.TabIndex = 6;
            label8.Text = "!";
            label8.Visible = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(19, 104);
            label5.Name = "label5";
            label5.Size = new Size(183, 13);
            label5.TabIndex = 5;
            label5.Text = "Available functions list for WebServer";
            // 
            // chkList_Functions
            // 
            chkList_Functions.CheckOnClick = true;
            chkList_Functions.FormattingEnabled = true;
            chkList_Functions.Location = new Point(19, 129);
            chkList_Functions.Name = "chkList_Functions";
            chkList_Functions.ScrollAlwaysVisible = true;
            chkList_Functions.Size = new Size(440, 214);
            chkList_Functions.Sorted = true;
            chkList_Functions.TabIndex = 4;
            chkList_Functions.SelectedIndexChanged += new EventHandler(chkList_FunctionsWeb);
            chkList_Functions.SelectedValueChanged += new EventHandler(chkList_FunctionsWeb);
            chkList_Functions.Enter += new EventHandler(Commen_Enter);
            chkList_Functions.Leave += new EventHandler(Commen_Leave);
            // 
            // textBox_password
            // 
            textBox_password.Location = new Point(128, 45);
            textBox_password.Name = "textBox_password";
            textBox_password.PasswordChar = '*';
            textBox_password.Size = new Size(107, 20);
            textBox_password.TabIndex = 3;
            textBox_password.TextChanged += new EventHandler(textBox_PasswordWeb);
            textBox_password.Enter += new EventHandler(Commen_Enter);
            textBox_password.KeyDown += new KeyEventHandler(PasswordWebserver_KeyDown);
            textBox_password.KeyPress += new KeyPressEventHandler(PasswordWebserver_KeyPress);
            textBox_password.Leave += new EventHandler(Commen_Leave);
            // 
            // textBox_username
            // 
            textBox_username.Location = new Point(128, 18);
            textBox_username.Name = "textBox_username";
            textBox_username.Size = new Size(107, 20);
            textBox_username.TabIndex = 2;
            textBox_username.TextChanged += new EventHandler(textBox_UsernameWeb);
            textBox_username.Enter += new EventHandler(Commen_Enter);
            textBox_username.KeyDown += new KeyEventHandler(UserWebserver_KeyDown);
            textBox_username.KeyPress += new KeyPressEventHandler(UserWebserver_KeyPress);
            textBox_username.Leave += new EventHandler(Commen_Leave);
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(17, 48);
            label20.Name = "label20";
            label20.Size = new Size(53, 13);
            label20.TabIndex = 1;
            label20.Text = "Password";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(17, 21);
            label19.Name = "label19";
            label19.Size = new Size(55, 13);
            label19.TabIndex = 0;
            label19.Text = "Username";
            // 
            // WebServerIPForm
            // 
            WebServerIPForm.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            WebServerIPForm.BackColor = Color.PapayaWhip;
            WebServerIPForm.Controls.Add(label24);
            WebServerIPForm.Controls.Add(BrnCreateContrConfigFile);
            WebServerIPForm.Controls.Add(label16);
            WebServerIPForm.Controls.Add(label17);
            WebServerIPForm.Controls.Add(label18);
            WebServerIPForm.Controls.Add(DNSTextBox2);
            WebServerIPForm.Controls.Add(DNSTextBox4);
            WebServerIPForm.Controls.Add(DNSTextBox3);
            WebServerIPForm.Controls.Add(DNSTextBox1);
            WebServerIPForm.Controls.Add(label21);
            WebServerIPForm.Controls.Add(label22);
            WebServerIPForm.Controls.Add(label23);
            WebServerIPForm.Controls.Add(GatewayTextBox2);
            WebServerIPForm.Controls.Add(GatewayTextBox4);
            WebServerIPForm.Controls.Add(GatewayTextBox3);
            WebServerIPForm.Controls.Add(GatewayTextBox1);
            WebServerIPForm.Controls.Add(label13);
            WebServerIPForm.Controls.Add(label14);
            WebServerIPForm.Controls.Add(label15);
            WebServerIPForm.Controls.Add(NetMaskTextBox2);
            WebServerIPForm.Controls.Add(NetMaskTextBox4);
            WebServerIPForm.Controls.Add(NetMaskTextBox3);
            WebServerIPForm.Controls.Add(NetMaskTextBox1);
            WebServerIPForm.Controls.Add(label12);
            WebServerIPForm.Controls.Add(label11);
            WebServerIPForm.Controls.Add(label10);
            WebServerIPForm.Controls.Add(IPTextBox2);
            WebServerIPForm.Controls.Add(IPTextBox4);
            WebServerIPForm.Controls.Add(IPTextBox3);
            WebServerIPForm.Controls.Add(EnableDHCPcheckBox);
            WebServerIPForm.Controls.Add(WebServerGatewayLabel);
            WebServerIPForm.Controls.Add(WebSErverDNSLabel);
            WebServerIPForm.Controls.Add(IPTextBox1);
            WebServerIPForm.Controls.Add(WebServerNetMaskLabel);
            WebServerIPForm.Controls.Add(WebServerIPLabel);
            WebServerIPForm.FlatStyle = FlatStyle.Flat;
            WebServerIPForm.Location = new Point(495, 251);
            WebServerIPForm.Name = "WebServerIPForm";
            WebServerIPForm.Size = new Size(81, 70);
            WebServerIPForm.TabIndex = 1004;
            WebServerIPForm.TabStop = false;
            WebServerIPForm.Text = "Controller IP Setup";
            WebServerIPForm.Visible = false;
            // 
            // label24
            // 
            label24.ForeColor = Color.DarkRed;
            label24.Location = new Point(8, 229);
            label24.Name = "label24";
            label24.Size = new Size(380, 40);
            label24.TabIndex = 39;
            label24.Text = "File \"IPSettings.txt\" created in ";
            label24.TextAlign = ContentAlignment.MiddleLeft;
            label24.Visible = false;
            // 
            // BrnCreateContrConfigFile
            // 
            BrnCreateContrConfigFile.Enabled = false;
            BrnCreateContrConfigFile.Location = new Point(178, 196);
            BrnCreateContrConfigFile.Name = "BrnCreateContrConfigFile";
            BrnCreateContrConfigFile.Size = new Size(162, 23);
            BrnCreateContrConfigFile.TabIndex = 38;
            BrnCreateContrConfigFile.Text = "Create Config. File";
            BrnCreateContrConfigFile.UseVisualStyleBackColor = true;
            BrnCreateContrConfigFile.Click += new EventHandler(BrnCreateContrConfigFile_Click);
            // 
            // label16
            // 
            label16.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label16.Location = new Point(298, 160);
            label16.Name = "label16";
            label16.Size = new Size(11, 20);
            label16.TabIndex = 37;
            label16.Text = ".";
            label16.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label17
            // 
            label17.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label17.Location = new Point(255, 160);
            label17.Name = "label17";
            label17.Size = new Size(11, 20);
            label17.TabIndex = 36;
            label17.Text = ".";
            label17.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label18
            // 
            label18.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label18.Location = new Point(211, 160);
            label18.Name = "label18";
            label18.Size = new Size(11, 20);
            label18.TabIndex = 35;
            label18.Text = ".";
            label18.TextAlign = ContentAlignment.BottomCenter;
            // 
            // DNSTextBox2
            // 
            DNSTextBox2.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_DNS2", true, DataSourceUpdateMode.OnPropertyChanged));
            DNSTextBox2.Location = new Point(223, 159);
            DNSTextBox2.MaxLength = 3;
            DNSTextBox2.Name = "DNSTextBox2";
            DNSTextBox2.Size = new Size(30, 20);
            DNSTextBox2.TabIndex = 13;
            DNSTextBox2.Text = Properties.Settings.Default.s_DNS2;
            DNSTextBox2.TextAlign = HorizontalAlignment.Center;
            DNSTextBox2.TextChanged += new EventHandler(textBox_ValidateData);
            DNSTextBox2.Enter += new EventHandler(Commen_Enter);
            DNSTextBox2.KeyDown += new KeyEventHandler(DNS2AddressWS_KeyDown);
            DNSTextBox2.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            DNSTextBox2.Leave += new EventHandler(Commen_Leave);
            // 
            // DNSTextBox4
            // 
            DNSTextBox4.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_DNS4", true, DataSourceUpdateMode.OnPropertyChanged));
            DNSTextBox4.Location = new Point(310, 159);
            DNSTextBox4.MaxLength = 3;
            DNSTextBox4.Name = "DNSTextBox4";
            DNSTextBox4.Size = new Size(30, 20);
            DNSTextBox4.TabIndex = 15;
            DNSTextBox4.Text = Properties.Settings.Default.s_DNS4;
            DNSTextBox4.TextAlign = HorizontalAlignment.Center;
            DNSTextBox4.TextChanged += new EventHandler(textBox_ValidateData);
            DNSTextBox4.Enter += new EventHandler(Commen_Enter);
            DNSTextBox4.KeyDown += new KeyEventHandler(DNS4AddressWS_KeyDown);
            DNSTextBox4.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            DNSTextBox4.Leave += new EventHandler(Commen_Leave);
            // 
            // DNSTextBox3
            // 
            DNSTextBox3.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_DNS3", true, DataSourceUpdateMode.OnPropertyChanged));
            DNSTextBox3.Location = new Point(267, 159);
            DNSTextBox3.MaxLength = 3;
            DNSTextBox3.Name = "DNSTextBox3";
            DNSTextBox3.Size = new Size(30, 20);
            DNSTextBox3.TabIndex = 14;
            DNSTextBox3.Text = Properties.Settings.Default.s_DNS3;
            DNSTextBox3.TextAlign = HorizontalAlignment.Center;
            DNSTextBox3.TextChanged += new EventHandler(textBox_ValidateData);
            DNSTextBox3.Enter += new EventHandler(Commen_Enter);
            DNSTextBox3.KeyDown += new KeyEventHandler(DNS3AddressWS_KeyDown);
            DNSTextBox3.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            DNSTextBox3.Leave += new EventHandler(Commen_Leave);
            // 
            // DNSTextBox1
            // 
            DNSTextBox1.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_DNS1", true, DataSourceUpdateMode.OnPropertyChanged));
            DNSTextBox1.Location = new Point(178, 159);
            DNSTextBox1.MaxLength = 3;
            DNSTextBox1.Name = "DNSTextBox1";
            DNSTextBox1.Size = new Size(30, 20);
            DNSTextBox1.TabIndex = 12;
            DNSTextBox1.Text = Properties.Settings.Default.s_DNS1;
            DNSTextBox1.TextAlign = HorizontalAlignment.Center;
            DNSTextBox1.TextChanged += new EventHandler(textBox_ValidateData);
            DNSTextBox1.Enter += new EventHandler(Commen_Enter);
            DNSTextBox1.KeyDown += new KeyEventHandler(DNS1AddressWS_KeyDown);
            DNSTextBox1.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            DNSTextBox1.Leave += new EventHandler(Commen_Leave);
            // 
            // label21
            // 
            label21.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label21.Location = new Point(298, 132);
            label21.Name = "label21";
            label21.Size = new Size(11, 20);
            label21.TabIndex = 30;
            label21.Text = ".";
            label21.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label22
            // 
            label22.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label22.Location = new Point(255, 132);
            label22.Name = "label22";
            label22.Size = new Size(11, 20);
            label22.TabIndex = 29;
            label22.Text = ".";
            label22.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label23
            // 
            label23.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label23.Location = new Point(211, 132);
            label23.Name = "label23";
            label23.Size = new Size(11, 20);
            label23.TabIndex = 28;
            label23.Text = ".";
            label23.TextAlign = ContentAlignment.BottomCenter;
            // 
            // GatewayTextBox2
            // 
            GatewayTextBox2.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_gw2", true, DataSourceUpdateMode.OnPropertyChanged));
            GatewayTextBox2.Location = new Point(223, 131);
            GatewayTextBox2.MaxLength = 3;
            GatewayTextBox2.Name = "GatewayTextBox2";
            GatewayTextBox2.Size = new Size(30, 20);
            GatewayTextBox2.TabIndex = 9;
            GatewayTextBox2.Text = Properties.Settings.Default.s_gw2;
            GatewayTextBox2.TextAlign = HorizontalAlignment.Center;
            GatewayTextBox2.TextChanged += new EventHandler(textBox_ValidateData);
            GatewayTextBox2.Enter += new EventHandler(Commen_Enter);
            GatewayTextBox2.KeyDown += new KeyEventHandler(GW2AddressWS_KeyDown);
            GatewayTextBox2.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            GatewayTextBox2.Leave += new EventHandler(Commen_Leave);
            // 
            // GatewayTextBox4
            // 
            GatewayTextBox4.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_gw4", true, DataSourceUpdateMode.OnPropertyChanged));
            GatewayTextBox4.Location = new Point(310, 131);
            GatewayTextBox4.MaxLength = 3;
            GatewayTextBox4.Name = "GatewayTextBox4";
            GatewayTextBox4.Size = new Size(30, 20);
            GatewayTextBox4.TabIndex = 11;
            GatewayTextBox4.Text = Properties.Settings.Default.s_gw4;
            GatewayTextBox4.TextAlign = HorizontalAlignment.Center;
            GatewayTextBox4.TextChanged += new EventHandler(textBox_ValidateData);
            GatewayTextBox4.Enter += new EventHandler(Commen_Enter);
            GatewayTextBox4.KeyDown += new KeyEventHandler(GW4AddressWS_KeyDown);
            GatewayTextBox4.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            GatewayTextBox4.Leave += new EventHandler(Commen_Leave);
            // 
            // GatewayTextBox3
            // 
            GatewayTextBox3.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_gw3", true, DataSourceUpdateMode.OnPropertyChanged));
            GatewayTextBox3.Location = new Point(267, 131);
            GatewayTextBox3.MaxLength = 3;
            GatewayTextBox3.Name = "GatewayTextBox3";
            GatewayTextBox3.Size = new Size(30, 20);
            GatewayTextBox3.TabIndex = 10;
            GatewayTextBox3.Text = Properties.Settings.Default.s_gw3;
            GatewayTextBox3.TextAlign = HorizontalAlignment.Center;
            GatewayTextBox3.TextChanged += new EventHandler(textBox_ValidateData);
            GatewayTextBox3.Enter += new EventHandler(Commen_Enter);
            GatewayTextBox3.KeyDown += new KeyEventHandler(GW3AddressWS_KeyDown);
            GatewayTextBox3.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            GatewayTextBox3.Leave += new EventHandler(Commen_Leave);
            // 
            // GatewayTextBox1
            // 
            GatewayTextBox1.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_gw1", true, DataSourceUpdateMode.OnPropertyChanged));
            GatewayTextBox1.Location = new Point(178, 131);
            GatewayTextBox1.MaxLength = 3;
            GatewayTextBox1.Name = "GatewayTextBox1";
            GatewayTextBox1.Size = new Size(30, 20);
            GatewayTextBox1.TabIndex = 8;
            GatewayTextBox1.Text = Properties.Settings.Default.s_gw1;
            GatewayTextBox1.TextAlign = HorizontalAlignment.Center;
            GatewayTextBox1.TextChanged += new EventHandler(textBox_ValidateData);
            GatewayTextBox1.Enter += new EventHandler(Commen_Enter);
            GatewayTextBox1.KeyDown += new KeyEventHandler(GW1AddressWS_KeyDown);
            GatewayTextBox1.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            GatewayTextBox1.Leave += new EventHandler(Commen_Leave);
            // 
            // label13
            // 
            label13.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label13.Location = new Point(298, 104);
            label13.Name = "label13";
            label13.Size = new Size(11, 20);
            label13.TabIndex = 21;
            label13.Text = ".";
            label13.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label14
            // 
            label14.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label14.Location = new Point(255, 104);
            label14.Name = "label14";
            label14.Size = new Size(11, 20);
            label14.TabIndex = 20;
            label14.Text = ".";
            label14.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label15
            // 
            label15.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label15.Location = new Point(211, 104);
            label15.Name = "label15";
            label15.Size = new Size(11, 20);
            label15.TabIndex = 19;
            label15.Text = ".";
            label15.TextAlign = ContentAlignment.BottomCenter;
            // 
            // NetMaskTextBox2
            // 
            NetMaskTextBox2.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_nm2", true, DataSourceUpdateMode.OnPropertyChanged));
            NetMaskTextBox2.Location = new Point(223, 103);
            NetMaskTextBox2.MaxLength = 3;
            NetMaskTextBox2.Name = "NetMaskTextBox2";
            NetMaskTextBox2.Size = new Size(30, 20);
            NetMaskTextBox2.TabIndex = 5;
            NetMaskTextBox2.Text = Properties.Settings.Default.s_nm2;
            NetMaskTextBox2.TextAlign = HorizontalAlignment.Center;
            NetMaskTextBox2.TextChanged += new EventHandler(textBox_ValidateData);
            NetMaskTextBox2.Enter += new EventHandler(Commen_Enter);
            NetMaskTextBox2.KeyDown += new KeyEventHandler(NM2AddressWS_KeyDown);
            NetMaskTextBox2.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            NetMaskTextBox2.Leave += new EventHandler(Commen_Leave);
            // 
            // NetMaskTextBox4
            // 
            NetMaskTextBox4.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_nm4", true, DataSourceUpdateMode.OnPropertyChanged));
            NetMaskTextBox4.Location = new Point(310, 103);
            NetMaskTextBox4.MaxLength = 3;
            NetMaskTextBox4.Name = "NetMaskTextBox4";
            NetMaskTextBox4.Size = new Size(30, 20);
            NetMaskTextBox4.TabIndex = 7;
            NetMaskTextBox4.Text = Properties.Settings.Default.s_nm4;
            NetMaskTextBox4.TextAlign = HorizontalAlignment.Center;
            NetMaskTextBox4.TextChanged += new EventHandler(textBox_ValidateData);
            NetMaskTextBox4.Enter += new EventHandler(Commen_Enter);
            NetMaskTextBox4.KeyDown += new KeyEventHandler(NM4AddressWS_KeyDown);
            NetMaskTextBox4.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            NetMaskTextBox4.Leave += new EventHandler(Commen_Leave);
            // 
            // NetMaskTextBox3
            // 
            NetMaskTextBox3.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_nm3", true, DataSourceUpdateMode.OnPropertyChanged));
            NetMaskTextBox3.Location = new Point(267, 103);
            NetMaskTextBox3.MaxLength = 3;
            NetMaskTextBox3.Name = "NetMaskTextBox3";
            NetMaskTextBox3.Size = new Size(30, 20);
            NetMaskTextBox3.TabIndex = 6;
            NetMaskTextBox3.Text = Properties.Settings.Default.s_nm3;
            NetMaskTextBox3.TextAlign = HorizontalAlignment.Center;
            NetMaskTextBox3.TextChanged += new EventHandler(textBox_ValidateData);
            NetMaskTextBox3.Enter += new EventHandler(Commen_Enter);
            NetMaskTextBox3.KeyDown += new KeyEventHandler(NM3AddressWS_KeyDown);
            NetMaskTextBox3.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            NetMaskTextBox3.Leave += new EventHandler(Commen_Leave);
            // 
            // NetMaskTextBox1
            // 
            NetMaskTextBox1.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_nm1", true, DataSourceUpdateMode.OnPropertyChanged));
            NetMaskTextBox1.Location = new Point(178, 103);
            NetMaskTextBox1.MaxLength = 3;
            NetMaskTextBox1.Name = "NetMaskTextBox1";
            NetMaskTextBox1.Size = new Size(30, 20);
            NetMaskTextBox1.TabIndex = 4;
            NetMaskTextBox1.Text = Properties.Settings.Default.s_nm1;
            NetMaskTextBox1.TextAlign = HorizontalAlignment.Center;
            NetMaskTextBox1.TextChanged += new EventHandler(textBox_ValidateData);
            NetMaskTextBox1.Enter += new EventHandler(Commen_Enter);
            NetMaskTextBox1.KeyDown += new KeyEventHandler(NM1AddressWS_KeyDown);
            NetMaskTextBox1.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            NetMaskTextBox1.Leave += new EventHandler(Commen_Leave);
            // 
            // label12
            // 
            label12.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label12.Location = new Point(298, 76);
            label12.Name = "label12";
            label12.Size = new Size(11, 20);
            label12.TabIndex = 14;
            label12.Text = ".";
            label12.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label11
            // 
            label11.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label11.Location = new Point(255, 76);
            label11.Name = "label11";
            label11.Size = new Size(11, 20);
            label11.TabIndex = 1;
            label11.Text = ".";
            label11.TextAlign = ContentAlignment.BottomCenter;
            // 
            // label10
            // 
            label10.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label10.Location = new Point(211, 76);
            label10.Name = "label10";
            label10.Size = new Size(11, 20);
            label10.TabIndex = 12;
            label10.Text = ".";
            label10.TextAlign = ContentAlignment.BottomCenter;
            // 
            // IPTextBox2
            // 
            IPTextBox2.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_ip2", true, DataSourceUpdateMode.OnPropertyChanged));
            IPTextBox2.Location = new Point(223, 75);
            IPTextBox2.MaxLength = 3;
            IPTextBox2.Name = "IPTextBox2";
            IPTextBox2.Size = new Size(30, 20);
            IPTextBox2.TabIndex = 1;
            IPTextBox2.Text = Properties.Settings.Default.s_ip2;
            IPTextBox2.TextAlign = HorizontalAlignment.Center;
            IPTextBox2.TextChanged += new EventHandler(textBox_ValidateData);
            IPTextBox2.Enter += new EventHandler(Commen_Enter);
            IPTextBox2.KeyDown += new KeyEventHandler(IP2AddressWS_KeyDown);
            IPTextBox2.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            IPTextBox2.Leave += new EventHandler(Commen_Leave);
            // 
            // IPTextBox4
            // 
            IPTextBox4.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_ip4", true, DataSourceUpdateMode.OnPropertyChanged));
            IPTextBox4.Location = new Point(310, 75);
            IPTextBox4.MaxLength = 3;
            IPTextBox4.Name = "IPTextBox4";
            IPTextBox4.Size = new Size(30, 20);
            IPTextBox4.TabIndex = 3;
            IPTextBox4.Text = Properties.Settings.Default.s_ip4;
            IPTextBox4.TextAlign = HorizontalAlignment.Center;
            IPTextBox4.TextChanged += new EventHandler(textBox_ValidateData);
            IPTextBox4.Enter += new EventHandler(Commen_Enter);
            IPTextBox4.KeyDown += new KeyEventHandler(IP4AddressWS_KeyDown);
            IPTextBox4.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            IPTextBox4.Leave += new EventHandler(Commen_Leave);
            // 
            // IPTextBox3
            // 
            IPTextBox3.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_ip3", true, DataSourceUpdateMode.OnPropertyChanged));
            IPTextBox3.Location = new Point(267, 75);
            IPTextBox3.MaxLength = 3;
            IPTextBox3.Name = "IPTextBox3";
            IPTextBox3.Size = new Size(30, 20);
            IPTextBox3.TabIndex = 2;
            IPTextBox3.Text = Properties.Settings.Default.s_ip3;
            IPTextBox3.TextAlign = HorizontalAlignment.Center;
            IPTextBox3.TextChanged += new EventHandler(textBox_ValidateData);
            IPTextBox3.Enter += new EventHandler(Commen_Enter);
            IPTextBox3.KeyDown += new KeyEventHandler(IP3AddressWS_KeyDown);
            IPTextBox3.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            IPTextBox3.Leave += new EventHandler(Commen_Leave);
            // 
            // EnableDHCPcheckBox
            // 
            EnableDHCPcheckBox.AutoSize = true;
            EnableDHCPcheckBox.Location = new Point(178, 36);
            EnableDHCPcheckBox.Name = "EnableDHCPcheckBox";
            EnableDHCPcheckBox.Size = new Size(92, 17);
            EnableDHCPcheckBox.TabIndex = 16;
            EnableDHCPcheckBox.Text = "Enable DHCP";
            EnableDHCPcheckBox.UseVisualStyleBackColor = true;
            EnableDHCPcheckBox.CheckedChanged += new EventHandler(CheckedDHCPChanced);
            EnableDHCPcheckBox.CheckStateChanged += new EventHandler(textBox_ValidateData);
            // 
            // WebServerGatewayLabel
            // 
            WebServerGatewayLabel.AutoSize = true;
            WebServerGatewayLabel.Location = new Point(49, 138);
            WebServerGatewayLabel.Name = "WebServerGatewayLabel";
            WebServerGatewayLabel.Size = new Size(90, 13);
            WebServerGatewayLabel.TabIndex = 7;
            WebServerGatewayLabel.Text = "Gateway Address";
            // 
            // WebSErverDNSLabel
            // 
            WebSErverDNSLabel.AutoSize = true;
            WebSErverDNSLabel.Location = new Point(49, 168);
            WebSErverDNSLabel.Name = "WebSErverDNSLabel";
            WebSErverDNSLabel.Size = new Size(71, 13);
            WebSErverDNSLabel.TabIndex = 6;
            WebSErverDNSLabel.Text = "DNS Address";
            // 
            // IPTextBox1
            // 
            IPTextBox1.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "s_ip1", true, DataSourceUpdateMode.OnPropertyChanged));
            IPTextBox1.Location = new Point(178, 75);
            IPTextBox1.MaxLength = 3;
            IPTextBox1.Name = "IPTextBox1";
            IPTextBox1.Size = new Size(30, 20);
            IPTextBox1.TabIndex = 0;
            IPTextBox1.Text = Properties.Settings.Default.s_ip1;
            IPTextBox1.TextAlign = HorizontalAlignment.Center;
            IPTextBox1.TextChanged += new EventHandler(textBox_ValidateData);
            IPTextBox1.Enter += new EventHandler(Commen_Enter);
            IPTextBox1.KeyDown += new KeyEventHandler(IP1AddressWS_KeyDown);
            IPTextBox1.KeyPress += new KeyPressEventHandler(AddressWebserver_KeyPress);
            IPTextBox1.Leave += new EventHandler(Commen_Leave);
            // 
            // WebServerNetMaskLabel
            // 
            WebServerNetMaskLabel.AutoSize = true;
            WebServerNetMaskLabel.Location = new Point(49, 108);
            WebServerNetMaskLabel.Name = "WebServerNetMaskLabel";
            WebServerNetMaskLabel.Size = new Size(90, 13);
            WebServerNetMaskLabel.TabIndex = 1;
            WebServerNetMaskLabel.Text = "Netmask Address";
            // 
            // WebServerIPLabel
            // 
            WebServerIPLabel.AutoSize = true;
            WebServerIPLabel.Location = new Point(49, 78);
            WebServerIPLabel.Name = "WebServerIPLabel";
            WebServerIPLabel.Size = new Size(58, 13);
            WebServerIPLabel.TabIndex = 0;
            WebServerIPLabel.Text = "IP Address";
            // 
            // G_FilterSettings
            // 
            G_FilterSettings.BackColor = Color.PapayaWhip;
            G_FilterSettings.Controls.Add(ckBoxBus1);
            G_FilterSettings.Controls.Add(ckBoxBus2);
            G_FilterSettings.Controls.Add(ckBoxBus3);
            G_FilterSettings.Controls.Add(ckBoxIntBus);
            G_FilterSettings.Controls.Add(FilterTabControl);
            G_FilterSettings.FlatStyle = FlatStyle.Flat;
            G_FilterSettings.Location = new Point(339, 101);
            G_FilterSettings.Name = "G_FilterSettings";
            G_FilterSettings.Size = new Size(96, 85);
            G_FilterSettings.TabIndex = 1005;
            G_FilterSettings.TabStop = false;
            G_FilterSettings.Text = "Advanced Filter Settings";
            G_FilterSettings.Visible = false;
            // 
            // ckBoxBus1
            // 
            ckBoxBus1.AutoSize = true;
            ckBoxBus1.Location = new Point(48, 90);
            ckBoxBus1.Name = "ckBoxBus1";
            ckBoxBus1.Size = new Size(53, 17);
            ckBoxBus1.TabIndex = 4;
            ckBoxBus1.Text = "Bus 1";
            ckBoxBus1.UseVisualStyleBackColor = true;
            ckBoxBus1.CheckedChanged += new EventHandler(ckBoxBus1_CheckedChanged);
            // 
            // ckBoxBus2
            // 
            ckBoxBus2.AutoSize = true;
            ckBoxBus2.Location = new Point(48, 140);
            ckBoxBus2.Name = "ckBoxBus2";
            ckBoxBus2.Size = new Size(53, 17);
            ckBoxBus2.TabIndex = 3;
            ckBoxBus2.Text = "Bus 2";
            ckBoxBus2.UseVisualStyleBackColor = true;
            ckBoxBus2.CheckedChanged += new EventHandler(ckBoxBus2_CheckedChanged);
            // 
            // ckBoxBus3
            // 
            ckBoxBus3.AutoSize = true;
            ckBoxBus3.Location = new Point(48, 190);
            ckBoxBus3.Name = "ckBoxBus3";
            ckBoxBus3.Size = new Size(53, 17);
            ckBoxBus3.TabIndex = 2;
            ckBoxBus3.Text = "Bus 3";
            ckBoxBus3.UseVisualStyleBackColor = true;
            ckBoxBus3.CheckedChanged += new EventHandler(ckBoxBus3_CheckedChanged);
            // 
            // ckBoxIntBus
            // 
            ckBoxIntBus.AutoSize = true;
            ckBoxIntBus.Location = new Point(48, 40);
            ckBoxIntBus.Name = "ckBoxIntBus";
            ckBoxIntBus.Size = new Size(59, 17);
            ckBoxIntBus.TabIndex = 1;
            ckBoxIntBus.Text = "Int Bus";
            ckBoxIntBus.UseVisualStyleBackColor = true;
            ckBoxIntBus.CheckedChanged += new EventHandler(ckBoxIntBus_CheckedChanged);
            // 
            // FilterTabControl
            // 
            FilterTabControl.Controls.Add(tabButInt);
            FilterTabControl.Controls.Add(tabBus1);
            FilterTabControl.Controls.Add(tabBus2);
            FilterTabControl.Controls.Add(tabBus3);
            FilterTabControl.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FilterTabControl.Location = new Point(39, 244);
            FilterTabControl.Name = "FilterTabControl";
            FilterTabControl.SelectedIndex = 0;
            FilterTabControl.Size = new Size(159, 80);
            FilterTabControl.TabIndex = 0;
            FilterTabControl.Visible = false;
            // 
            // tabButInt
            // 
            tabButInt.Controls.Add(checkedListBox0);
            tabButInt.Location = new Point(4, 24);
            tabButInt.Name = "tabButInt";
            tabButInt.Padding = new Padding(3);
            tabButInt.Size = new Size(151, 52);
            tabButInt.TabIndex = 0;
            tabButInt.Text = "Bus Int";
            tabButInt.UseVisualStyleBackColor = true;
            // 
            // checkedListBox0
            // 
            checkedListBox0.CheckOnClick = true;
            checkedListBox0.ColumnWidth = 52;
            checkedListBox0.FormattingEnabled = true;
            checkedListBox0.Location = new Point(4, 6);
            checkedListBox0.MultiColumn = true;
            checkedListBox0.Name = "checkedListBox0";
            checkedListBox0.Size = new Size(431, 260);
            checkedListBox0.TabIndex = 0;
            checkedListBox0.SelectedIndexChanged += new EventHandler(chkList_Filterchanged);
            checkedListBox0.SelectedValueChanged += new EventHandler(chkList_Filterchanged0);
            checkedListBox0.DoubleClick += new EventHandler(checkedListBox0_DoubleClick);
            checkedListBox0.Enter += new EventHandler(Commen_Enter);
            checkedListBox0.Leave += new EventHandler(Commen_Leave);
            // 
            // tabBus1
            // 
            tabBus1.Controls.Add(checkedListBox1);
            tabBus1.Location = new Point(4, 24);
            tabBus1.Name = "tabBus1";
            tabBus1.Padding = new Padding(3);
            tabBus1.Size = new Size(151, 52);
            tabBus1.TabIndex = 1;
            tabBus1.Text = "Bus 1";
            tabBus1.UseVisualStyleBackColor = true;
            // 
            // checkedListBox1
            // 
            checkedListBox1.CheckOnClick = true;
            checkedListBox1.ColumnWidth = 52;
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Location = new Point(4, 6);
            checkedListBox1.MultiColumn = true;
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new Size(431, 260);
            checkedListBox1.TabIndex = 0;
            checkedListBox1.SelectedIndexChanged += new EventHandler(chkList_Filterchanged);
            checkedListBox1.SelectedValueChanged += new EventHandler(chkList_Filterchanged1);
            checkedListBox1.DoubleClick += new EventHandler(checkedListBox1_DoubleClick);
            checkedListBox1.Enter += new EventHandler(Commen_Enter);
            checkedListBox1.Leave += new EventHandler(Commen_Leave);
            // 
            // tabBus2
            // 
            tabBus2.Controls.Add(checkedListBox2);
            tabBus2.Location = new Point(4, 24);
            tabBus2.Name = "tabBus2";
            tabBus2.Padding = new Padding(3);
            tabBus2.Size = new Size(151, 52);
            tabBus2.TabIndex = 2;
            tabBus2.Text = "Bus 2";
            tabBus2.UseVisualStyleBackColor = true;
            // 
            // checkedListBox2
            // 
            checkedListBox2.CheckOnClick = true;
            checkedListBox2.ColumnWidth = 52;
            checkedListBox2.FormattingEnabled = true;
            checkedListBox2.Location = new Point(4, 6);
            checkedListBox2.MultiColumn = true;
            checkedListBox2.Name = "checkedListBox2";
            checkedListBox2.Size = new Size(431, 260);
            checkedListBox2.TabIndex = 0;
            checkedListBox2.SelectedIndexChanged += new EventHandler(chkList_Filterchanged);
            checkedListBox2.SelectedValueChanged += new EventHandler(chkList_FilterchangedchkList_Filterchanged2);
            checkedListBox2.DoubleClick += new EventHandler(checkedListBox2_DoubleClick);
            checkedListBox2.Enter += new EventHandler(Commen_Enter);
            checkedListBox2.Leave += new EventHandler(Commen_Leave);
            // 
            // tabBus3
            // 
            tabBus3.Controls.Add(checkedListBox3);
            tabBus3.Location = new Point(4, 24);
            tabBus3.Name = "tabBus3";
            tabBus3.Padding = new Padding(3);
            tabBus3.Size = new Size(151, 52);
            tabBus3.TabIndex = 3;
            tabBus3.Text = "Bus 3";
            tabBus3.UseVisualStyleBackColor = true;
            // 
            // checkedListBox3
            // 
            checkedListBox3.CheckOnClick = true;
            checkedListBox3.ColumnWidth = 52;
            checkedListBox3.FormattingEnabled = true;
            checkedListBox3.Location = new Point(4, 6);
            checkedListBox3.MultiColumn = true;
            checkedListBox3.Name = "checkedListBox3";
            checkedListBox3.Size = new Size(431, 260);
            checkedListBox3.TabIndex = 0;
            checkedListBox3.SelectedIndexChanged += new EventHandler(chkList_Filterchanged);
            checkedListBox3.SelectedValueChanged += new EventHandler(hkList_FilterchangedchkList_Filterchanged3);
            checkedListBox3.DoubleClick += new EventHandler(checkedListBox3_DoubleClick);
            checkedListBox3.Enter += new EventHandler(Commen_Enter);
            checkedListBox3.Leave += new EventHandler(Commen_Leave);
            // 
            // timer1
            // 
            timer1.Interval = 5000;
            timer1.Tick += new EventHandler(timerDisableLabel);
            // 
            // btnLoadOldSettings
            // 
            btnLoadOldSettings.Location = new Point(516, 382);
            btnLoadOldSettings.Name = "btnLoadOldSettings";
            btnLoadOldSettings.Size = new Size(133, 25);
            btnLoadOldSettings.TabIndex = 1006;
            btnLoadOldSettings.Text = "Load Settings";
            btnLoadOldSettings.UseVisualStyleBackColor = true;
            btnLoadOldSettings.Click += new EventHandler(btnLoadOldSettings_Click);
            // 
            // G_FTPServer
            // 
            G_FTPServer.BackColor = Color.PapayaWhip;
            G_FTPServer.Controls.Add(btnGenUpKey);
            G_FTPServer.Controls.Add(label26);
            G_FTPServer.Controls.Add(btnGenDownKey);
            G_FTPServer.Controls.Add(KeyErrorImg);
            G_FTPServer.Controls.Add(FTPServerKey);
            G_FTPServer.Controls.Add(label31);
            G_FTPServer.FlatStyle = FlatStyle.Flat;
            G_FTPServer.Location = new Point(218, 438);
            G_FTPServer.Name = "G_FTPServer";
            G_FTPServer.Size = new Size(123, 77);
            G_FTPServer.TabIndex = 1004;
            G_FTPServer.TabStop = false;
            G_FTPServer.Text = "FTP Server setup";
            G_FTPServer.Visible = false;
            // 
            // btnGenUpKey
            // 
            btnGenUpKey.Location = new Point(270, 57);
            btnGenUpKey.Name = "btnGenUpKey";
            btnGenUpKey.Size = new Size(160, 23);
            btnGenUpKey.TabIndex = 14;
            btnGenUpKey.Text = "Save Upload Key";
            btnGenUpKey.UseVisualStyleBackColor = true;
            btnGenUpKey.Click += new EventHandler(btnGenUpKey_Click);
            // 
            // label26
            // 
            label26.ForeColor = Color.DarkRed;
            label26.Location = new Point(39, 124);
            label26.Name = "label26";
            label26.Size = new Size(380, 40);
            label26.TabIndex = 13;
            label26.Text = "label26";
            label26.Visible = false;
            // 
            // btnGenDownKey
            // 
            btnGenDownKey.Location = new Point(270, 86);
            btnGenDownKey.Name = "btnGenDownKey";
            btnGenDownKey.Size = new Size(160, 23);
            btnGenDownKey.TabIndex = 12;
            btnGenDownKey.Text = "Save Download Key";
            btnGenDownKey.UseVisualStyleBackColor = true;
            btnGenDownKey.Click += new EventHandler(btnGenKey_Click);
            // 
            // KeyErrorImg
            // 
            KeyErrorImg.AutoSize = true;
            KeyErrorImg.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            KeyErrorImg.ForeColor = Color.Red;
            KeyErrorImg.Location = new Point(238, 55);
            KeyErrorImg.Name = "KeyErrorImg";
            KeyErrorImg.Size = new Size(16, 24);
            KeyErrorImg.TabIndex = 6;
            KeyErrorImg.Text = "!";
            KeyErrorImg.Visible = false;
            // 
            // FTPServerKey
            // 
            FTPServerKey.Location = new Point(101, 58);
            FTPServerKey.Name = "FTPServerKey";
            FTPServerKey.Size = new Size(135, 20);
            FTPServerKey.TabIndex = 2;
            FTPServerKey.TextChanged += new EventHandler(FTPServerKey_TextChanged);
            FTPServerKey.Enter += new EventHandler(Commen_Enter);
            FTPServerKey.KeyDown += new KeyEventHandler(FTPServerKey_KeyDown);
            FTPServerKey.KeyPress += new KeyPressEventHandler(FTPServerKey_KeyPress);
            FTPServerKey.Leave += new EventHandler(Commen_Leave);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new Point(30, 61);
            label31.Name = "label31";
            label31.Size = new Size(25, 13);
            label31.TabIndex = 0;
            label31.Text = "Key";
            // 
            // g_ModulesTags
            // 
            g_ModulesTags.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            g_ModulesTags.BackColor = Color.PapayaWhip;
            g_ModulesTags.Controls.Add(panelModuleTagSetup);
            g_ModulesTags.FlatStyle = FlatStyle.Flat;
            g_ModulesTags.Location = new Point(615, 268);
            g_ModulesTags.Name = "g_ModulesTags";
            g_ModulesTags.Size = new Size(78, 63);
            g_ModulesTags.TabIndex = 1007;
            g_ModulesTags.TabStop = false;
            g_ModulesTags.Text = "Modules tag setup";
            g_ModulesTags.Visible = false;
            // 
            // panelModuleTagSetup
            // 
            panelModuleTagSetup.AutoScroll = true;
            panelModuleTagSetup.BackColor = Color.PapayaWhip;
            panelModuleTagSetup.Controls.Add(textBoxModule28);
            panelModuleTagSetup.Controls.Add(lModule28);
            panelModuleTagSetup.Controls.Add(textBoxModule27);
            panelModuleTagSetup.Controls.Add(lModule27);
            panelModuleTagSetup.Controls.Add(textBoxModule26);
            panelModuleTagSetup.Controls.Add(lModule26);
            panelModuleTagSetup.Controls.Add(textBoxModule25);
            panelModuleTagSetup.Controls.Add(lModule25);
            panelModuleTagSetup.Controls.Add(textBoxModule24);
            panelModuleTagSetup.Controls.Add(lModule24);
            panelModuleTagSetup.Controls.Add(textBoxModule23);
            panelModuleTagSetup.Controls.Add(lModule23);
            panelModuleTagSetup.Controls.Add(textBoxModule22);
            panelModuleTagSetup.Controls.Add(lModule22);
            panelModuleTagSetup.Controls.Add(textBoxModule21);
            panelModuleTagSetup.Controls.Add(lModule21);
            panelModuleTagSetup.Controls.Add(textBoxModule20);
            panelModuleTagSetup.Controls.Add(lModule20);
            panelModuleTagSetup.Controls.Add(textBoxModule19);
            panelModuleTagSetup.Controls.Add(lModule19);
            panelModuleTagSetup.Controls.Add(textBoxModule18);
            panelModuleTagSetup.Controls.Add(lModule18);
            panelModuleTagSetup.Controls.Add(textBoxModule17);
            panelModuleTagSetup.Controls.Add(lModule17);
            panelModuleTagSetup.Controls.Add(textBoxModule16);
            panelModuleTagSetup.Controls.Add(lModule16);
            panelModuleTagSetup.Controls.Add(textBoxModule15);
            panelModuleTagSetup.Controls.Add(lModule15);
            panelModuleTagSetup.Controls.Add(textBoxModule14);
            panelModuleTagSetup.Controls.Add(lModule14);
            panelModuleTagSetup.Controls.Add(textBoxModule13);
            panelModuleTagSetup.Controls.Add(lModule13);
            panelModuleTagSetup.Controls.Add(textBoxModule12);
            panelModuleTagSetup.Controls.Add(lModule12);
            panelModuleTagSetup.Controls.Add(textBoxModule11);
            panelModuleTagSetup.Controls.Add(lModule11);
            panelModuleTagSetup.Controls.Add(textBoxModule10);
            panelModuleTagSetup.Controls.Add(lModule10);
            panelModuleTagSetup.Controls.Add(textBoxModule9);
            panelModuleTagSetup.Controls.Add(lModule9);
            panelModuleTagSetup.Controls.Add(textBoxModule8);
            panelModuleTagSetup.Controls.Add(lModule8);
            panelModuleTagSetup.Controls.Add(textBoxModule7);
            panelModuleTagSetup.Controls.Add(lModule7);
            panelModuleTagSetup.Controls.Add(textBoxModule6);
            panelModuleTagSetup.Controls.Add(lModule6);
            panelModuleTagSetup.Controls.Add(textBoxModule5);
            panelModuleTagSetup.Controls.Add(lModule5);
            panelModuleTagSetup.Controls.Add(textBoxModule4);
            panelModuleTagSetup.Controls.Add(lModule4);
            panelModuleTagSetup.Controls.Add(textBoxModule3);
            panelModuleTagSetup.Controls.Add(lModule3);
            panelModuleTagSetup.Controls.Add(textBoxModule2);
            panelModuleTagSetup.Controls.Add(lModule2);
            panelModuleTagSetup.Controls.Add(textBoxModule1);
            panelModuleTagSetup.Controls.Add(lModule1);
            panelModuleTagSetup.Location = new Point(6, 19);
            panelModuleTagSetup.Name = "panelModuleTagSetup";
            panelModuleTagSetup.Size = new Size(474, 382);
            panelModuleTagSetup.TabIndex = 0;
            // 
            // textBoxModule28
            // 
            textBoxModule28.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "WindSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule28.Location = new Point(385, 292);
            textBoxModule28.MaxLength = 5;
            textBoxModule28.Name = "textBoxModule28";
            textBoxModule28.Size = new Size(46, 20);
            textBoxModule28.TabIndex = 53;
            textBoxModule28.Text = Properties.Settings.Default.WindSensor;
            textBoxModule28.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule28.Enter += new EventHandler(Commen_Enter);
            textBoxModule28.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule28.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule28
            // 
            lModule28.BackColor = Color.PapayaWhip;
            lModule28.Location = new Point(230, 293);
            lModule28.Name = "lModule28";
            lModule28.Size = new Size(154, 17);
            lModule28.TabIndex = 54;
            lModule28.Text = "Wind sensor";
            lModule28.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule27
            // 
            textBoxModule27.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Touchscreen", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule27.Location = new Point(385, 316);
            textBoxModule27.MaxLength = 5;
            textBoxModule27.Name = "textBoxModule27";
            textBoxModule27.Size = new Size(46, 20);
            textBoxModule27.TabIndex = 54;
            textBoxModule27.Text = Properties.Settings.Default.Touchscreen;
            textBoxModule27.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule27.Enter += new EventHandler(Commen_Enter);
            textBoxModule27.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule27.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule27
            // 
            lModule27.BackColor = Color.PapayaWhip;
            lModule27.Location = new Point(230, 317);
            lModule27.Name = "lModule27";
            lModule27.Size = new Size(154, 17);
            lModule27.TabIndex = 52;
            lModule27.Text = "Touchscreen";
            lModule27.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule26
            // 
            textBoxModule26.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "WirelessBase", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule26.Location = new Point(385, 268);
            textBoxModule26.MaxLength = 5;
            textBoxModule26.Name = "textBoxModule26";
            textBoxModule26.Size = new Size(46, 20);
            textBoxModule26.TabIndex = 51;
            textBoxModule26.Text = Properties.Settings.Default.WirelessBase;
            textBoxModule26.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule26.Enter += new EventHandler(Commen_Enter);
            textBoxModule26.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule26.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule26
            // 
            lModule26.BackColor = Color.PapayaWhip;
            lModule26.Location = new Point(230, 269);
            lModule26.Name = "lModule26";
            lModule26.Size = new Size(154, 17);
            lModule26.TabIndex = 50;
            lModule26.Text = "Wireless base";
            lModule26.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule25
            // 
            textBoxModule25.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Dimmer110", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule25.Location = new Point(385, 244);
            textBoxModule25.MaxLength = 5;
            textBoxModule25.Name = "textBoxModule25";
            textBoxModule25.Size = new Size(46, 20);
            textBoxModule25.TabIndex = 49;
            textBoxModule25.Text = Properties.Settings.Default.Dimmer110;
            textBoxModule25.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule25.Enter += new EventHandler(Commen_Enter);
            textBoxModule25.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule25.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule25
            // 
            lModule25.BackColor = Color.PapayaWhip;
            lModule25.Location = new Point(230, 245);
            lModule25.Name = "lModule25";
            lModule25.Size = new Size(154, 17);
            lModule25.TabIndex = 48;
            lModule25.Text = "Dimmer 1-10";
            lModule25.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule24
            // 
            textBoxModule24.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "ConstLightDimmer", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule24.Location = new Point(385, 220);
            textBoxModule24.MaxLength = 5;
            textBoxModule24.Name = "textBoxModule24";
            textBoxModule24.Size = new Size(46, 20);
            textBoxModule24.TabIndex = 47;
            textBoxModule24.Text = Properties.Settings.Default.ConstLightDimmer;
            textBoxModule24.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule24.Enter += new EventHandler(Commen_Enter);
            textBoxModule24.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule24.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule24
            // 
            lModule24.BackColor = Color.PapayaWhip;
            lModule24.Location = new Point(230, 221);
            lModule24.Name = "lModule24";
            lModule24.Size = new Size(154, 17);
            lModule24.TabIndex = 46;
            lModule24.Text = "Const light dimmer";
            lModule24.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule23
            // 
            textBoxModule23.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "TriacModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule23.Location = new Point(385, 196);
            textBoxModule23.MaxLength = 5;
            textBoxModule23.Name = "textBoxModule23";
            textBoxModule23.Size = new Size(46, 20);
            textBoxModule23.TabIndex = 45;
            textBoxModule23.Text = Properties.Settings.Default.TriacModule;
            textBoxModule23.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule23.Enter += new EventHandler(Commen_Enter);
            textBoxModule23.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule23.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule23
            // 
            lModule23.BackColor = Color.PapayaWhip;
            lModule23.Location = new Point(230, 197);
            lModule23.Name = "lModule23";
            lModule23.Size = new Size(154, 17);
            lModule23.TabIndex = 44;
            lModule23.Text = "Triac module";
            lModule23.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule22
            // 
            textBoxModule22.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Dimmer", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule22.Location = new Point(385, 172);
            textBoxModule22.MaxLength = 5;
            textBoxModule22.Name = "textBoxModule22";
            textBoxModule22.Size = new Size(46, 20);
            textBoxModule22.TabIndex = 43;
            textBoxModule22.Text = Properties.Settings.Default.Dimmer;
            textBoxModule22.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule22.Enter += new EventHandler(Commen_Enter);
            textBoxModule22.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule22.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule22
            // 
            lModule22.BackColor = Color.PapayaWhip;
            lModule22.Location = new Point(230, 173);
            lModule22.Name = "lModule22";
            lModule22.Size = new Size(154, 17);
            lModule22.TabIndex = 42;
            lModule22.Text = "Dimmer";
            lModule22.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule21
            // 
            textBoxModule21.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "RollerblindModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule21.Location = new Point(385, 148);
            textBoxModule21.MaxLength = 5;
            textBoxModule21.Name = "textBoxModule21";
            textBoxModule21.Size = new Size(46, 20);
            textBoxModule21.TabIndex = 41;
            textBoxModule21.Text = Properties.Settings.Default.RollerblindModule;
            textBoxModule21.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule21.Enter += new EventHandler(Commen_Enter);
            textBoxModule21.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule21.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule21
            // 
            lModule21.BackColor = Color.PapayaWhip;
            lModule21.Location = new Point(230, 149);
            lModule21.Name = "lModule21";
            lModule21.Size = new Size(154, 17);
            lModule21.TabIndex = 40;
            lModule21.Text = "Rollerblind module";
            lModule21.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule20
            // 
            textBoxModule20.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "IOModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule20.Location = new Point(385, 124);
            textBoxModule20.MaxLength = 5;
            textBoxModule20.Name = "textBoxModule20";
            textBoxModule20.Size = new Size(46, 20);
            textBoxModule20.TabIndex = 39;
            textBoxModule20.Text = Properties.Settings.Default.IOModule;
            textBoxModule20.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule20.Enter += new EventHandler(Commen_Enter);
            textBoxModule20.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule20.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule20
            // 
            lModule20.BackColor = Color.PapayaWhip;
            lModule20.Location = new Point(230, 125);
            lModule20.Name = "lModule20";
            lModule20.Size = new Size(154, 17);
            lModule20.TabIndex = 38;
            lModule20.Text = "I/O module";
            lModule20.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule19
            // 
            textBoxModule19.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "InputModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule19.Location = new Point(385, 100);
            textBoxModule19.MaxLength = 5;
            textBoxModule19.Name = "textBoxModule19";
            textBoxModule19.Size = new Size(46, 20);
            textBoxModule19.TabIndex = 37;
            textBoxModule19.Text = Properties.Settings.Default.InputModule;
            textBoxModule19.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule19.Enter += new EventHandler(Commen_Enter);
            textBoxModule19.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule19.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule19
            // 
            lModule19.BackColor = Color.PapayaWhip;
            lModule19.Location = new Point(230, 101);
            lModule19.Name = "lModule19";
            lModule19.Size = new Size(154, 17);
            lModule19.TabIndex = 36;
            lModule19.Text = "Input module";
            lModule19.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule18
            // 
            textBoxModule18.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "FingerModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule18.Location = new Point(385, 76);
            textBoxModule18.MaxLength = 5;
            textBoxModule18.Name = "textBoxModule18";
            textBoxModule18.Size = new Size(46, 20);
            textBoxModule18.TabIndex = 35;
            textBoxModule18.Text = Properties.Settings.Default.FingerModule;
            textBoxModule18.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule18.Enter += new EventHandler(Commen_Enter);
            textBoxModule18.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule18.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule18
            // 
            lModule18.BackColor = Color.PapayaWhip;
            lModule18.Location = new Point(230, 77);
            lModule18.Name = "lModule18";
            lModule18.Size = new Size(154, 17);
            lModule18.TabIndex = 34;
            lModule18.Text = "Finger module";
            lModule18.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule17
            // 
            textBoxModule17.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "RelayModule", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule17.Location = new Point(385, 53);
            textBoxModule17.MaxLength = 5;
            textBoxModule17.Name = "textBoxModule17";
            textBoxModule17.Size = new Size(46, 20);
            textBoxModule17.TabIndex = 33;
            textBoxModule17.Text = Properties.Settings.Default.RelayModule;
            textBoxModule17.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule17.Enter += new EventHandler(Commen_Enter);
            textBoxModule17.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule17.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule17
            // 
            lModule17.BackColor = Color.PapayaWhip;
            lModule17.Location = new Point(230, 54);
            lModule17.Name = "lModule17";
            lModule17.Size = new Size(154, 17);
            lModule17.TabIndex = 32;
            lModule17.Text = "Relay module";
            lModule17.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule16
            // 
            textBoxModule16.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "AlarmTransmitter", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule16.Location = new Point(385, 30);
            textBoxModule16.MaxLength = 5;
            textBoxModule16.Name = "textBoxModule16";
            textBoxModule16.Size = new Size(46, 20);
            textBoxModule16.TabIndex = 31;
            textBoxModule16.Text = Properties.Settings.Default.AlarmTransmitter;
            textBoxModule16.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule16.Enter += new EventHandler(Commen_Enter);
            textBoxModule16.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule16.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule16
            // 
            lModule16.BackColor = Color.PapayaWhip;
            lModule16.Location = new Point(230, 31);
            lModule16.Name = "lModule16";
            lModule16.Size = new Size(154, 17);
            lModule16.TabIndex = 30;
            lModule16.Text = "Alarm transmitter";
            lModule16.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule15
            // 
            textBoxModule15.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "InductiveSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule15.Location = new Point(385, 6);
            textBoxModule15.MaxLength = 5;
            textBoxModule15.Name = "textBoxModule15";
            textBoxModule15.Size = new Size(46, 20);
            textBoxModule15.TabIndex = 29;
            textBoxModule15.Text = Properties.Settings.Default.InductiveSensor;
            textBoxModule15.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule15.Enter += new EventHandler(Commen_Enter);
            textBoxModule15.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule15.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule15
            // 
            lModule15.BackColor = Color.PapayaWhip;
            lModule15.Location = new Point(230, 7);
            lModule15.Name = "lModule15";
            lModule15.Size = new Size(154, 17);
            lModule15.TabIndex = 28;
            lModule15.Text = "Inductive sensor";
            lModule15.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule14
            // 
            textBoxModule14.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "MegnetSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule14.Location = new Point(164, 316);
            textBoxModule14.MaxLength = 5;
            textBoxModule14.Name = "textBoxModule14";
            textBoxModule14.Size = new Size(46, 20);
            textBoxModule14.TabIndex = 27;
            textBoxModule14.Text = Properties.Settings.Default.MegnetSensor;
            textBoxModule14.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule14.Enter += new EventHandler(Commen_Enter);
            textBoxModule14.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule14.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule14
            // 
            lModule14.BackColor = Color.PapayaWhip;
            lModule14.Location = new Point(9, 317);
            lModule14.Name = "lModule14";
            lModule14.Size = new Size(154, 17);
            lModule14.TabIndex = 26;
            lModule14.Text = "Magnet sensor";
            lModule14.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule13
            // 
            textBoxModule13.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "WaterSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule13.Location = new Point(164, 292);
            textBoxModule13.MaxLength = 5;
            textBoxModule13.Name = "textBoxModule13";
            textBoxModule13.Size = new Size(46, 20);
            textBoxModule13.TabIndex = 25;
            textBoxModule13.Text = Properties.Settings.Default.WaterSensor;
            textBoxModule13.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule13.Enter += new EventHandler(Commen_Enter);
            textBoxModule13.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule13.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule13
            // 
            lModule13.BackColor = Color.PapayaWhip;
            lModule13.Location = new Point(9, 293);
            lModule13.Name = "lModule13";
            lModule13.Size = new Size(154, 17);
            lModule13.TabIndex = 24;
            lModule13.Text = "Water sensor";
            lModule13.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule12
            // 
            textBoxModule12.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "SmokeDetector", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule12.Location = new Point(164, 268);
            textBoxModule12.MaxLength = 5;
            textBoxModule12.Name = "textBoxModule12";
            textBoxModule12.Size = new Size(46, 20);
            textBoxModule12.TabIndex = 23;
            textBoxModule12.Text = Properties.Settings.Default.SmokeDetector;
            textBoxModule12.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule12.Enter += new EventHandler(Commen_Enter);
            textBoxModule12.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule12.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule12
            // 
            lModule12.BackColor = Color.PapayaWhip;
            lModule12.Location = new Point(9, 269);
            lModule12.Name = "lModule12";
            lModule12.Size = new Size(154, 17);
            lModule12.TabIndex = 22;
            lModule12.Text = "Bus Separator";
            lModule12.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule11
            // 
            textBoxModule11.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "SmokeSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule11.Location = new Point(164, 244);
            textBoxModule11.MaxLength = 5;
            textBoxModule11.Name = "textBoxModule11";
            textBoxModule11.Size = new Size(46, 20);
            textBoxModule11.TabIndex = 21;
            textBoxModule11.Text = Properties.Settings.Default.SmokeSensor;
            textBoxModule11.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule11.Enter += new EventHandler(Commen_Enter);
            textBoxModule11.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule11.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule11
            // 
            lModule11.BackColor = Color.PapayaWhip;
            lModule11.Location = new Point(9, 245);
            lModule11.Name = "lModule11";
            lModule11.Size = new Size(154, 17);
            lModule11.TabIndex = 20;
            lModule11.Text = "Smoke sensor";
            lModule11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule10
            // 
            textBoxModule10.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Keypad", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule10.Location = new Point(164, 220);
            textBoxModule10.MaxLength = 5;
            textBoxModule10.Name = "textBoxModule10";
            textBoxModule10.Size = new Size(46, 20);
            textBoxModule10.TabIndex = 19;
            textBoxModule10.Text = Properties.Settings.Default.Keypad;
            textBoxModule10.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule10.Enter += new EventHandler(Commen_Enter);
            textBoxModule10.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule10.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule10
            // 
            lModule10.BackColor = Color.PapayaWhip;
            lModule10.Location = new Point(9, 221);
            lModule10.Name = "lModule10";
            lModule10.Size = new Size(154, 17);
            lModule10.TabIndex = 18;
            lModule10.Text = "Keypad";
            lModule10.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule9
            // 
            textBoxModule9.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "LuxSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule9.Location = new Point(164, 196);
            textBoxModule9.MaxLength = 5;
            textBoxModule9.Name = "textBoxModule9";
            textBoxModule9.Size = new Size(46, 20);
            textBoxModule9.TabIndex = 17;
            textBoxModule9.Text = Properties.Settings.Default.LuxSensor;
            textBoxModule9.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule9.Enter += new EventHandler(Commen_Enter);
            textBoxModule9.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule9.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule9
            // 
            lModule9.BackColor = Color.PapayaWhip;
            lModule9.Location = new Point(9, 197);
            lModule9.Name = "lModule9";
            lModule9.Size = new Size(154, 17);
            lModule9.TabIndex = 16;
            lModule9.Text = "Lux sensor";
            lModule9.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule8
            // 
            textBoxModule8.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "HumSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule8.Location = new Point(164, 172);
            textBoxModule8.MaxLength = 5;
            textBoxModule8.Name = "textBoxModule8";
            textBoxModule8.Size = new Size(46, 20);
            textBoxModule8.TabIndex = 15;
            textBoxModule8.Text = Properties.Settings.Default.HumSensor;
            textBoxModule8.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule8.Enter += new EventHandler(Commen_Enter);
            textBoxModule8.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule8.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule8
            // 
            lModule8.BackColor = Color.PapayaWhip;
            lModule8.Location = new Point(9, 173);
            lModule8.Name = "lModule8";
            lModule8.Size = new Size(154, 17);
            lModule8.TabIndex = 14;
            lModule8.Text = "Hum sensor";
            lModule8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule7
            // 
            textBoxModule7.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Thermostat", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule7.Location = new Point(164, 148);
            textBoxModule7.MaxLength = 5;
            textBoxModule7.Name = "textBoxModule7";
            textBoxModule7.Size = new Size(46, 20);
            textBoxModule7.TabIndex = 13;
            textBoxModule7.Text = Properties.Settings.Default.Thermostat;
            textBoxModule7.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule7.Enter += new EventHandler(Commen_Enter);
            textBoxModule7.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule7.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule7
            // 
            lModule7.BackColor = Color.PapayaWhip;
            lModule7.Location = new Point(9, 149);
            lModule7.Name = "lModule7";
            lModule7.Size = new Size(154, 17);
            lModule7.TabIndex = 12;
            lModule7.Text = "Thermostat";
            lModule7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule6
            // 
            textBoxModule6.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "TempSensor", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule6.Location = new Point(164, 124);
            textBoxModule6.MaxLength = 5;
            textBoxModule6.Name = "textBoxModule6";
            textBoxModule6.Size = new Size(46, 20);
            textBoxModule6.TabIndex = 11;
            textBoxModule6.Text = Properties.Settings.Default.TempSensor;
            textBoxModule6.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule6.Enter += new EventHandler(Commen_Enter);
            textBoxModule6.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule6.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule6
            // 
            lModule6.BackColor = Color.PapayaWhip;
            lModule6.Location = new Point(9, 125);
            lModule6.Name = "lModule6";
            lModule6.Size = new Size(154, 17);
            lModule6.TabIndex = 10;
            lModule6.Text = "Temp sensor";
            lModule6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule5
            // 
            textBoxModule5.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "TempDisplay", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule5.Location = new Point(164, 100);
            textBoxModule5.MaxLength = 5;
            textBoxModule5.Name = "textBoxModule5";
            textBoxModule5.Size = new Size(46, 20);
            textBoxModule5.TabIndex = 9;
            textBoxModule5.Text = Properties.Settings.Default.TempDisplay;
            textBoxModule5.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule5.Enter += new EventHandler(Commen_Enter);
            textBoxModule5.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule5.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule5
            // 
            lModule5.BackColor = Color.PapayaWhip;
            lModule5.Location = new Point(9, 101);
            lModule5.Name = "lModule5";
            lModule5.Size = new Size(154, 17);
            lModule5.TabIndex = 8;
            lModule5.Text = "Temp Display";
            lModule5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule4
            // 
            textBoxModule4.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Ir", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule4.Location = new Point(164, 76);
            textBoxModule4.MaxLength = 5;
            textBoxModule4.Name = "textBoxModule4";
            textBoxModule4.Size = new Size(46, 20);
            textBoxModule4.TabIndex = 7;
            textBoxModule4.Text = Properties.Settings.Default.Ir;
            textBoxModule4.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule4.Enter += new EventHandler(Commen_Enter);
            textBoxModule4.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule4.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule4
            // 
            lModule4.BackColor = Color.PapayaWhip;
            lModule4.Location = new Point(9, 77);
            lModule4.Name = "lModule4";
            lModule4.Size = new Size(154, 17);
            lModule4.TabIndex = 6;
            lModule4.Text = "IR";
            lModule4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule3
            // 
            textBoxModule3.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Remote", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule3.Location = new Point(164, 53);
            textBoxModule3.MaxLength = 5;
            textBoxModule3.Name = "textBoxModule3";
            textBoxModule3.Size = new Size(46, 20);
            textBoxModule3.TabIndex = 5;
            textBoxModule3.Text = Properties.Settings.Default.Remote;
            textBoxModule3.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule3.Enter += new EventHandler(Commen_Enter);
            textBoxModule3.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule3.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule3
            // 
            lModule3.BackColor = Color.PapayaWhip;
            lModule3.Location = new Point(9, 54);
            lModule3.Name = "lModule3";
            lModule3.Size = new Size(154, 17);
            lModule3.TabIndex = 4;
            lModule3.Text = "Remote";
            lModule3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule2
            // 
            textBoxModule2.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Pir", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule2.Location = new Point(164, 30);
            textBoxModule2.MaxLength = 5;
            textBoxModule2.Name = "textBoxModule2";
            textBoxModule2.Size = new Size(46, 20);
            textBoxModule2.TabIndex = 3;
            textBoxModule2.Text = Properties.Settings.Default.Pir;
            textBoxModule2.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule2.Enter += new EventHandler(Commen_Enter);
            textBoxModule2.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule2.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule2
            // 
            lModule2.BackColor = Color.PapayaWhip;
            lModule2.Location = new Point(9, 31);
            lModule2.Name = "lModule2";
            lModule2.Size = new Size(154, 17);
            lModule2.TabIndex = 2;
            lModule2.Text = "PIR";
            lModule2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxModule1
            // 
            textBoxModule1.DataBindings.Add(new Binding("Text", Properties.Settings.Default, "Switch", true, DataSourceUpdateMode.OnPropertyChanged));
            textBoxModule1.Location = new Point(164, 6);
            textBoxModule1.MaxLength = 5;
            textBoxModule1.Name = "textBoxModule1";
            textBoxModule1.Size = new Size(46, 20);
            textBoxModule1.TabIndex = 1;
            textBoxModule1.Text = Properties.Settings.Default.Switch;
            textBoxModule1.TextChanged += new EventHandler(txt_ModuleChanged);
            textBoxModule1.Enter += new EventHandler(Commen_Enter);
            textBoxModule1.KeyPress += new KeyPressEventHandler(textBoxModule1_KeyPress);
            textBoxModule1.Leave += new EventHandler(Commen_Leave);
            // 
            // lModule1
            // 
            lModule1.BackColor = Color.PapayaWhip;
            lModule1.Location = new Point(9, 7);
            lModule1.Name = "lModule1";
            lModule1.Size = new Size(154, 17);
            lModule1.TabIndex = 0;
            lModule1.Text = "Switch";
            lModule1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // System_Setup
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.OldLace;
            CancelButton = button_Cancel;
            ClientSize = new Size(1057, 767);
            Controls.Add(g_ModulesTags);
            Controls.Add(G_FTPServer);
            Controls.Add(btnLoadOldSettings);
            Controls.Add(G_FilterSettings);
            Controls.Add(g_ProjectSettings);
            Controls.Add(G_ControllerTools);
            Controls.Add(G_ComSettings);
            Controls.Add(Group_User);
            Controls.Add(group_installer);
            Controls.Add(G_WebServer);
            Controls.Add(WebServerIPForm);
            Controls.Add(G_touch);
            Controls.Add(btn_SaveLogAs);
            Controls.Add(G_ProgramProperties);
            Controls.Add(group_log);
            Controls.Add(G_RoomLocations);
            Controls.Add(button_Cancel);
            Controls.Add(button_help);
            Controls.Add(button_Ok);
            Controls.Add(treeView1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(635, 400);
            Name = "System_Setup";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "EnviromentSettings";
            G_ProgramProperties.ResumeLayout(false);
            G_ProgramProperties.PerformLayout();
            Group_User.ResumeLayout(false);
            Group_User.PerformLayout();
            g_ProjectSettings.ResumeLayout(false);
            g_ProjectSettings.PerformLayout();
            HeadFrame.ResumeLayout(false);
            p_ManuelAdressing.ResumeLayout(false);
            p_ManuelAdressing.PerformLayout();
            G_ComSettings.ResumeLayout(false);
            G_ComSettings.PerformLayout();
            G_RS232setting.ResumeLayout(false);
            G_RS232setting.PerformLayout();
            ((ISupportInitialize)num_TimeOut).EndInit();
            G_IpSettings.ResumeLayout(false);
            G_IpSettings.PerformLayout();
            ((ISupportInitialize)num_ModbusId3).EndInit();
            ((ISupportInitialize)num_ModbusId2).EndInit();
            ((ISupportInitialize)num_ModbusId1).EndInit();
            ((ISupportInitialize)num_ModbusId0).EndInit();
            G_ControllerTools.ResumeLayout(false);
            G_ControllerTools.PerformLayout();
            groupBoxBootLoader.ResumeLayout(false);
            groupBoxBootLoader.PerformLayout();
            groupBoxFirmware.ResumeLayout(false);
            groupBoxFirmware.PerformLayout();
            groupBoxManualDateTime.ResumeLayout(false);
            groupBoxManualDateTime.PerformLayout();
            ((ISupportInitialize)MinuteDataTime).EndInit();
            ((ISupportInitialize)HourDataTime).EndInit();
            groupBoxSyncDataTime.ResumeLayout(false);
            groupBoxSyncDataTime.PerformLayout();
            group_log.ResumeLayout(false);
            group_log.PerformLayout();
            group_installer.ResumeLayout(false);
            group_installer.PerformLayout();
            G_RoomLocations.ResumeLayout(false);
            G_RoomLocations.PerformLayout();
            G_touch.ResumeLayout(false);
            G_touch.PerformLayout();
            G_WebServer.ResumeLayout(false);
            G_WebServer.PerformLayout();
            WebServerIPForm.ResumeLayout(false);
            WebServerIPForm.PerformLayout();
            G_FilterSettings.ResumeLayout(false);
            G_FilterSettings.PerformLayout();
            FilterTabControl.ResumeLayout(false);
            tabButInt.ResumeLayout(false);
            tabBus1.ResumeLayout(false);
            tabBus2.ResumeLayout(false);
            tabBus3.ResumeLayout(false);
            G_FTPServer.ResumeLayout(false);
            G_FTPServer.PerformLayout();
            g_ModulesTags.ResumeLayout(false);
            panelModuleTagSetup.ResumeLayout(false);
            panelModuleTagSetup.PerformLayout();
            ResumeLayout(false);
        }
    }
}
