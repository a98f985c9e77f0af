using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ConfigLoader;
using LanguageDataLoader;
using ZendeZo.Communication;
using Common;

namespace ZendeZo
{
    public partial class System_Setup : Form
    {
        ProgramUserSettings CurrentInf = StartForm.myProgramUserSettings;   //  The global project settings
        /// <summary>
        /// Set in the constructor from LanguageLoader.GetInstance with the file named by
        /// CurrentInf, then switched to the user's selected language.
        /// </summary>
        private LanguageDataLoader.LanguageLoader LanguageHolder;
        private bool projectOpen;
        /// <summary>
        /// Public so other code can set it before a manual time request; StartForm_ComReply reads
        /// it on the next Set_TimeDate result and clears it, so only that one reply goes to the
        /// manual label.
        /// </summary>
        public bool setManualTimeLabel;
        private SignalConfig mySignals = SignalConfig.GetInstance();
        private ComCommandCenter myCommands = StartForm.myCommands;
        BusIoHandler myBusIos = BusIoHandler.GetInstance();
        GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
        private ModuleConfig myModules = ModuleConfig.GetInstance();

        private bool GlobalSettingsChanged = false;
        /// <summary>
        /// Parallel with webServerLanguagesShort: entry i here is the display name for entry i
        /// there, so both arrays hold nine entries and must be edited together in the same order.
        /// </summary>
        private string[] webServerLanguages = { "Dansk", "English", "Español", "Français", "Italiano", "Nederlands", "Norsk", "Svenska" , "Suomi"}; 
        /// <summary>
        /// Short codes matched by index to webServerLanguages; for example index 1 pairs "English"
        /// with "eng".
        /// </summary>
        private string[] webServerLanguagesShort = { "dan", "eng", "es", "fra", "it", "ol", "no", "sv"  , "fi"}; 
        private bool LokalNewProject;
        private bool Project_Changed = false;
        private bool ModBus_Changed = false;
        private bool Touch_Changed = false;
        private bool UserWeb_Changed = false;
        private bool FtpServer_Changed = false;
        private bool PasswordWeb_Changed = false;
        private bool FunctionWeb_Changed = false;
        private bool ModuleTag_Canged = false;
        private bool DateTimeSegulation_Changed = false;
        private bool FunctionWebLanguage_Changed = false;
        private bool FilterOption_Changed = false;
        private bool ProgramsettingChanged = false;
        private bool UserInfoChanged = false;
        private bool InstallerInfoChanged = false;
        private bool UserLocationsChanged = false;
        private int pModbusId0;
        private int pModbusId1;
        private int pModbusId2;
        private int pModbusId3;
        private HelpReguest ao;
        private string s_GroupBoxUser;
        private string s_GroupBoxInstaller;
        private string busString;
        private const int DefaulDataLinkSynk = 9;
        private const int DefaultLightSynk = 8;
        private string[] supportedLanguages;
        private string[] ShortLang;
        private string[] supportedLanguagesWs;
        private const string ThisFormName = "Pu_Setup";
        private const string PrjSetHelp = "Pu_ProjSetup";
        private const string PrjToolHelp = "Pu_Tools";
        private const string FileFilter = "zendezo firmware|*.bin";
        /// <summary>
        /// Sixteen single letters, A to P, in order; arrayToValidate also holds sixteen entries.
        /// </summary>
        private string[] channelCharapter = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P" };
        private int chanelChanged = 128;
        private bool webServerDataToValidate = true;
        private ToDo Action = ToDo.Nothing;
        /// <summary>
        /// True while the form is being built; the constructor sets it to false only after the
        /// language captions are applied, so code that checks it can tell construction apart from
        /// user edits.
        /// </summary>
        private bool UpdateinProgress = true;
        private string NewInf_CurrentLanguage="";
        private string NewInf_ProjectFolder = "";
        private Color EnterColor = Color.Bisque;            // Feltfarve når musen er på felt
        private Color LeaveColor = Color.Transparent;       // Feltfarve når musen ikke er på felt.
        private string Firmwarefile = "";
        private string BootFile = "";
        private string LogFileName = "";
        private string sTimeSetOk = "";
        private string sTimeSetFailed = "";
        private string sFwVersion = "";
        private string sBootVersion = "";
        private string sBootLoadedOk = "";
        private string sBootLoadedError = "";
        private string sFwLoadedOk = "";
        private string sFwLoadedError = "";
        private string sBasicSetting = "";
        private string sDebugTool = "";
        private string sToolVersion = "";
        /// <summary>
        /// Sixteen slots, one for each letter in channelCharapter.
        /// </summary>
        private int[] arrayToValidate = new int[16];

        private IContainer components;
        private TreeView treeView1;
        private GroupBox G_ProgramProperties;
        private Label label_ProjetctFileFolder;
        private CheckBox chk_ReloadFileOnStart;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label label_projectFolder;
        private Button button_Browse;
        private CheckBox chk_ShowWelcome;
        private Button button_Ok;
        private GroupBox Group_User;
        private TextBox textBox_Contact;
        private Label label_ContactPerson;
        private TextBox textBox_WWW;
        private Label label_webpage;
        private TextBox textBox_eMail;
        private Label label_email;
        private TextBox textBox_City;
        private Label label_city;
        private TextBox textBox_Phone;
        private Label label_Phone;
        private TextBox textBox_Country;
        private Label label_Country;
        private TextBox textBox_Postal;
        private Label label_postal;
        private TextBox textBox_address;
        private Label label_address;
        private TextBox textBox_Name;
        private Label Label_name;
        private Button button_help;
        private ComboBox combo_Language;
        private Label label_SetLanguage;
        private CheckBox chk_ViewGrapic;
        private Label label_LanguageIssues;
        private Label label_PhoneRequired;
        private Label label_NameRequired;
        private Label label_requiredInfo;
        private GroupBox g_ProjectSettings;
        private Button button_Cancel;
        private GroupBox G_ControllerTools;
        private Label LabelFirmware;
        private Label label_Time;
        private Label label_Firmwarefolder;
        private Button btn_Firmware;
        private Button btn_BootLoader;
        private Button btn_SetTime;
        private OpenFileDialog openFileDialog1;
        private Label label_MgTime;
        private Label Label_FwVersion;
        private Label label_BootVersion;
        private Button btn_ProgFw;
        private Button btn_ProgBoot;
        private GroupBox group_log;
        private TextBox txt_Log;
        private Button btn_GetLog;
        private Button btn_SaveLogAs;
        private SaveFileDialog saveFileDialog1;
        private Button btn_GetCfg;
        private GroupBox group_installer;
        private Label L_Iexplain;
        private Label label6;
        private Label label7;
        private TextBox txt_installer_Contact;
        private Label L_Icontact;
        private TextBox txt_installer_www;
        private Label L_Iwww;
        private TextBox txt_installer_eMail;
        private Label L_Iemail;
        private TextBox txt_installer_City;
        private Label L_Icity;
        private TextBox txt_installer_Phone;
        private Label L_Iphone;
        private TextBox txt_installer_Country;
        private Label L_Icountry;
        private TextBox txt_installer_Postal;
        private Label L_Ipostal;
        private TextBox txt_installer_Address;
        private Label L_Iadress;
        private TextBox txt_installer_Name;
        private Label L_Iname;
        private GroupBox G_ComSettings;
        private Label L_TimeOut;
        private Label L_ComTimeOut;
        private Label L_Baudrate;
        private Label L_ModbusId;
        private ComboBox cbo_Baudrate;
        private NumericUpDown num_ModbusId0;
        private NumericUpDown num_TimeOut;
        private CheckBox chk_EraseOnTimeout;
        private GroupBox G_RoomLocations;
        private Label L_LocationList;
        private Label L_RoomList;
        private TextBox txt_Locations;
        private TextBox txt_Rooms;
        private Label L_RoomLocInfo;
        private Label L_IdBus1;
        private Label L_IdBus0;
        private NumericUpDown num_ModbusId3;
        private NumericUpDown num_ModbusId2;
        private NumericUpDown num_ModbusId1;
        private Label L_IdBus3;
        private Label L_IdBus2;
        private Label L_IdInfo;
        private GroupBox G_touch;
        private Label lbl_TouchInfo;
        private CheckBox Chk_StoreOnSd;
        private GroupBox G_IpSettings;
        private Label L_PortNumber;
        private CheckBox chk_TPCEnable;
        private CheckBox chk_232Enable;
        private GroupBox G_RS232setting;
        private Label L_TouscStart;
        private Label L_StartPortInfo;
        private MaskedTextBox txt_TouchIpStart;
        private MaskedTextBox txt_IpPortNo;
        private CheckBox chk_VistaRender;
        private Label chk_Fw;
        private Label chk_Boot;
        private CheckBox chk_UseReference;
        private Button btn_GetDebugLog;
        private GroupBox G_WebServer;
        private TextBox textBox_password;
        private TextBox textBox_username;
        private Label label20;
        private Label label19;
        private CheckedListBox chkList_Functions;
        private Label label5;
        private Label label9;
        private Label label8;
        private Button btnSelAllWeb;
        private Button btnSelNoneWeb;
        private Label ws_Language;
        private ComboBox comboBoxWsLanguage;
        private GroupBox WebServerIPForm;
        private TextBox IPTextBox1;
        private Label WebServerNetMaskLabel;
        private Label WebServerIPLabel;
        private Label WebServerGatewayLabel;
        private Label WebSErverDNSLabel;
        private CheckBox EnableDHCPcheckBox;
        private Label label12;
        private Label label11;
        private Label label10;
        private TextBox IPTextBox2;
        private TextBox IPTextBox4;
        private TextBox IPTextBox3;
        private Label label16;
        private Label label17;
        private Label label18;
        private TextBox DNSTextBox2;
        private TextBox DNSTextBox4;
        private TextBox DNSTextBox3;
        private TextBox DNSTextBox1;
        private Label label21;
        private Label label22;
        private Label label23;
        private TextBox GatewayTextBox2;
        private TextBox GatewayTextBox4;
        private TextBox GatewayTextBox3;
        private TextBox GatewayTextBox1;
        private Label label13;
        private Label label14;
        private Label label15;
        private TextBox NetMaskTextBox2;
        private TextBox NetMaskTextBox4;
        private TextBox NetMaskTextBox3;
        private TextBox NetMaskTextBox1;
        private Button BrnCreateContrConfigFile;
        private SaveFileDialog saveFileDialog2;
        private Label label24;
        private Label chk_TimeSet;
        private GroupBox groupBoxSyncDataTime;
        private GroupBox groupBoxManualDateTime;
        private Label ManualTimeLabel;
        private DateTimePicker dateTimePicker1;
        public NumericUpDown MinuteDataTime;
        private NumericUpDown HourDataTime;
        private Label label25;
        private Button ManualSetControllerTime;
        private GroupBox groupBoxFirmware;
        private GroupBox groupBoxBootLoader;
        private Label chk_ManualTimeSet;
        private GroupBox HeadFrame;
        private RadioButton RB_Building;
        private RadioButton RB_House;
        private Label Ldescription;
        private CheckBox chk_AutoAdressModules;
        private Panel p_ManuelAdressing;
        private CheckBox chk_DataLinkSynch;
        private Label label4;
        private CheckBox chk_LightSynch;
        private ComboBox cbo_LightS_3;
        private Label label3;
        private ComboBox cbo_DataL3;
        private ComboBox cbo_DataL0;
        private Label label2;
        private ComboBox cbo_LightS_0;
        private ComboBox cbo_LightS_2;
        private Label label1;
        private ComboBox cbo_DataL2;
        private ComboBox cbo_DataL1;
        private ComboBox cbo_LightS_1;
        private TextBox T_ProjectDescription;
        private Label L_ProjectDescription;
        private CheckBox chk_DayLightSave;
        private RadioButton Rb_AdrModeManuel;
        private RadioButton Rb_AdrModeAuto;
        private Label L_NoExtBusModules;
        private ComboBox cbo_NoExtBus;
        private CheckBox chk_GSM;
        private ComboBox cbo_NoBusIo;
        private Label L_NoBusIo;
        private Label labelErrorTcpPort;
        private Label labelErrorTouchIP;
        private Label TcpModbusLabel;
        private Label TouchPanelPcLabel;
        private GroupBox G_FilterSettings;
        private TabControl FilterTabControl;
        private TabPage tabButInt;
        private TabPage tabBus1;
        private TabPage tabBus2;
        private TabPage tabBus3;
        private CheckedListBox checkedListBox0;
        private CheckedListBox checkedListBox1;
        private CheckedListBox checkedListBox2;
        private CheckedListBox checkedListBox3;
        private ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;
        private Button btnLoadOldSettings;
        private GroupBox G_FTPServer;
        private Button btnGenDownKey;
        private Label KeyErrorImg;
        private TextBox FTPServerKey;
        private Label label31;
        private Label label26;
        private Button btnGenUpKey;
        private CheckBox ckBoxBus1;
        private CheckBox ckBoxBus2;
        private CheckBox ckBoxBus3;
        private CheckBox ckBoxIntBus;
        private CheckBox chk_AutoAdressAll;
        private TextBox textBox_Order;
        private Label label_orderInfo;
        private TextBox txt_installer_OrderInfo;
        private Label l_OrderInfo;
        private GroupBox g_ModulesTags;
        private Panel panelModuleTagSetup;
        private TextBox textBoxModule27;
        private Label lModule27;
        private TextBox textBoxModule26;
        private Label lModule26;
        private TextBox textBoxModule25;
        private Label lModule25;
        private TextBox textBoxModule24;
        private Label lModule24;
        private TextBox textBoxModule23;
        private Label lModule23;
        private TextBox textBoxModule22;
        private Label lModule22;
        private TextBox textBoxModule21;
        private Label lModule21;
        private TextBox textBoxModule20;
        private Label lModule20;
        private TextBox textBoxModule19;
        private Label lModule19;
        private TextBox textBoxModule18;
        private Label lModule18;
        private TextBox textBoxModule17;
        private Label lModule17;
        private TextBox textBoxModule16;
        private Label lModule16;
        private TextBox textBoxModule15;
        private Label lModule15;
        private TextBox textBoxModule14;
        private Label lModule14;
        private TextBox textBoxModule13;
        private Label lModule13;
        private TextBox textBoxModule12;
        private Label lModule12;
        private TextBox textBoxModule11;
        private Label lModule11;
        private TextBox textBoxModule10;
        private Label lModule10;
        private TextBox textBoxModule9;
        private Label lModule9;
        private TextBox textBoxModule8;
        private Label lModule8;
        private TextBox textBoxModule7;
        private Label lModule7;
        private TextBox textBoxModule6;
        private Label lModule6;
        private TextBox textBoxModule5;
        private Label lModule5;
        private TextBox textBoxModule4;
        private Label lModule4;
        private TextBox textBoxModule3;
        private Label lModule3;
        private TextBox textBoxModule2;
        private Label lModule2;
        private TextBox textBoxModule1;
        private Label lModule1;
        private TextBox textBoxModule28;
        private Label lModule28;
        private Button buttonShowStyle;
        private TextBox textBoxWebStyle;
        private Label labelWebStyle;
        private CheckBox checkBoxInternetDateSync;
        private ComboBox comboBoxSelectCountryInternet;

        public System_Setup()
        {
            // Raised before any control exists and lowered at the end of the constructor, so the
            // whole build runs with the flag set.
            UpdateinProgress = true;                                    // Forms are not loaded.
            // Minimum and maximum are the same size, so the user cannot resize the window.
            Size sizeFormLim = new Size(700, 450);
            this.MaximumSize = sizeFormLim;                             // Set the maximum for this window to avoid resize problems
            this.MinimumSize = sizeFormLim;                             // Set the minimum for this window to avoid resize problems

            // Taken before InitializeComponent, so the starting action is known before any control
            // is created.
            Action = this.WhatToDo;                                     // Set the action
            this.Width = 690;
            this.Height = 450;
            // Every control field is null until this call, so all control access below must come
            // after it.
            InitializeComponent();

            // StartForm_ComReply only changes this button's Enabled state, so it stays hidden
            // unless Visible is set to true again.
            btn_SaveLogAs.Visible = false;
            HideAllGroups();
            // Both the language file name and the selected language come from the shared
            // ProgramUserSettings held by StartForm.
            string Filename = CurrentInf.GetLanguageFile;           // Find the language file
            string SelectedLanguage = CurrentInf.SelectedLanguage;
            LanguageHolder = LanguageLoader.GetInstance(Filename);
            // Must come before setLanguageCaptions, which reads its text through LanguageHolder.
            LanguageHolder.SetLanguage(SelectedLanguage);           // Set the desired language

            setLanguageCaptions();                                  // Set the captions from the languagekey
            UpdateinProgress = false;                               // Forms are loaded.
            // Subscribed last, after the controls exist and the language is set, so no controller
            // reply can reach this form while it is still being built. StartForm.ComReply is
            // reached through the type name, so the handler stays attached until it is removed
            // with -=.
            StartForm.ComReply += StartForm_ComReply;
        }


        /// <summary>
        /// Filled once, on the first OnLoad, from CustomDispatcher.GetInstance.
        /// </summary>
        private CustomDispatcher _cDisp;
        protected override void OnLoad(EventArgs e)
        {
            // The base call raises the Load event first; the dispatcher is fetched afterwards.
            base.OnLoad(e);

            // The null check makes the fetch happen once, even if OnLoad runs again.
            if (_cDisp == null)
            {
                _cDisp = CustomDispatcher.GetInstance();
            }
        }

        #region G_ControllerTools
        /// <summary>
        /// Handles each controller reply: the ComEvent code is cast to ComStatus, and FileName
        /// carries that event's text, such as a version, the controller time or the log content.
        /// Most branches re-enable the button that started the request and reset the cursor to the
        /// default. A status with no case here changes nothing on the form.
        /// </summary>
        private void StartForm_ComReply(object a, StartForm.ComIrqInfo myMainComIrq)
        {
            switch ((ComStatus)myMainComIrq.ComEvent)
            {
                case ComStatus.Info_FirmwareRevision:
                    // The localized prefix and the reported revision are joined with " : ", for
                    // example a prefix "Firmware" and revision "2.1" give "Firmware : 2.1".
                    Label_FwVersion.Text = sFwVersion + " : " + myMainComIrq.FileName;
                    break;
                case ComStatus.Info_BootVersion:
                    label_BootVersion.Text = sBootVersion + " : " + myMainComIrq.FileName;
                    break;
                case ComStatus.Info_DateTime:
                    // A date and time reply shows that the controller answered, so the tools and
                    // log groups are enabled here and disabled again on Comm_Restarting.
                    G_ControllerTools.Enabled = true;
                    group_log.Enabled = true;
                    label_Time.Text = myMainComIrq.FileName;
                    btn_GetLog.Enabled = true;
                    btn_SaveLogAs.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                // On success the Save As button is enabled as well, and the text received from the
                // controller goes into txt_Log.
                case ComStatus.Upload_ConfigDup_Ok:
                    btn_GetCfg.Enabled = true;
                    btn_SaveLogAs.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                // On failure only the request button is re-enabled; Save As keeps its previous
                // state, and txt_Log shows whatever text the reply carried.
                case ComStatus.Upload_ConfigDup_Failed:
                    btn_GetCfg.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                // Same pattern as the configuration upload: both outcomes re-enable btn_GetLog and
                // fill txt_Log, and only success enables Save As.
                case ComStatus.Upload_EventLog_Ok:
                    btn_GetLog.Enabled = true;
                    btn_SaveLogAs.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                case ComStatus.Upload_EventLog_Failed:
                    btn_GetLog.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                // The debug log follows the same rule with btn_GetDebugLog: success also enables
                // Save As, failure does not.
                case ComStatus.Upload_DebugLog_Ok:
                    btn_GetDebugLog.Enabled = true;
                    btn_SaveLogAs.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                case ComStatus.Upload_DebugLog_Failed:
                    btn_GetDebugLog.Enabled = true;
                    txt_Log.Text = myMainComIrq.FileName;
                    this.Cursor = Cursors.Default;
                    break;
                // While communication restarts, the controller tools and log groups are disabled
                // until a new Info_DateTime reply enables them again.
                case ComStatus.Comm_Restarting:
                    G_ControllerTools.Enabled = false;
                    group_log.Enabled = false;
                    this.Cursor = Cursors.Default;
                    break;


                case ComStatus.Set_TimeDate_Ok:
                    // setManualTimeLabel chooses the target label; it is cleared only in the
                    // manual branch, so later replies go to chk_TimeSet unless the flag is set
                    // again.
                    if (setManualTimeLabel)
                    {
                        // timer1 is started in every time-set branch, success or failure, at the
                        // same moment the result label is made visible.
                        timer1.Start();
                        chk_ManualTimeSet.ForeColor = System.Drawing.Color.Green;
                        chk_ManualTimeSet.Visible = true;
                        chk_ManualTimeSet.Text = sTimeSetOk;
                        setManualTimeLabel = false;
                    }
                    else
                    {
                        timer1.Start();
                        chk_TimeSet.ForeColor = System.Drawing.Color.Green;
                        chk_TimeSet.Visible = true;
                        chk_TimeSet.Text = sTimeSetOk;
                    }
                    // Both time buttons are re-enabled whichever label got the result, so either
                    // way of setting the time can be used again.
                    btn_SetTime.Enabled = true;
                    ManualSetControllerTime.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                case ComStatus.Set_TimeDate_Failed:
                    // Mirrors the success case with red text and sTimeSetFailed; the manual flag
                    // is also cleared here, so one failed manual attempt does not redirect later
                    // results.
                    if (setManualTimeLabel)
                    {
                        timer1.Start();
                        chk_ManualTimeSet.ForeColor = System.Drawing.Color.Red;
                        chk_ManualTimeSet.Visible = true;
                        chk_ManualTimeSet.Text = sTimeSetFailed;
                        setManualTimeLabel = false;
                    }
                    else
                    {
                        timer1.Start();
                        chk_TimeSet.ForeColor = System.Drawing.Color.Red;
                        chk_TimeSet.Visible = true;
                        chk_TimeSet.Text = sTimeSetFailed;
                    }
                    btn_SetTime.Enabled = true;
                    ManualSetControllerTime.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                // The boot file result enables the boot loader file chooser and program button
                // again, whether the load worked or not.
                case ComStatus.Download_Bootfile_Ok:
                    chk_Boot.Visible = true;
                    // Success is shown in light gray and failure in red, on the same chk_Boot
                    // label.
                    chk_Boot.ForeColor = Color.LightGray;
                    chk_Boot.Text = sBootLoadedOk;
                    btn_BootLoader.Enabled = true;
                    btn_ProgBoot.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                case ComStatus.Download_Bootfile_Failed:
                    chk_Boot.Visible = true;
                    chk_Boot.ForeColor = Color.Red;
                    chk_Boot.Text = sBootLoadedError;
                    btn_BootLoader.Enabled = true;
                    btn_ProgBoot.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                // The firmware results follow the boot file rule: whether the load worked or not,
                // both the file chooser and the program button are enabled again, and chk_Fw shows
                // light gray for success or red for failure.
                case ComStatus.Download_FirmWare_Ok:
                    chk_Fw.Visible = true;
                    chk_Fw.ForeColor = Color.LightGray;
                    chk_Fw.Text = sFwLoadedOk;
                    btn_Firmware.Enabled = true;
                    btn_ProgFw.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
                case ComStatus.Download_FirmWare_Failed:
                    chk_Fw.Visible = true;
                    chk_Fw.ForeColor = Color.Red;
                    chk_Fw.Text = sFwLoadedError;
                    btn_Firmware.Enabled = true;
                    btn_ProgFw.Enabled = true;
                    this.Cursor = Cursors.Default;
                    break;
            }
        }
        #endregion
        #region labels
        /// <summary>
        /// Only the Return key acts; other keys are ignored, so moving through the tree alone does
        /// not change which group is shown.
        /// </summary>
        private void treeView1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                Action = (ToDo)treeView1.SelectedNode.Tag;           // Find the command for the selected item
                HideAllGroups();                                        // Hide all windows
                // Each case shows one group box and, for most, moves focus to its first input so
                // the user can type straight away.
                switch(Action)
                {
                    // No group box is shown for this action, so after HideAllGroups the settings
                    // area stays empty.
                    case ToDo.SetupNewProjectGlobals:
                        break;
                    case ToDo.SetUpComPorts:
                        G_ComSettings.Visible = true;
                        num_ModbusId0.Select();
                        break;
                    case ToDo.SetupTouch:
                        G_touch.Visible = true;
                        Chk_StoreOnSd.Select();
                        break;
                    case ToDo.WebServerSetup:
                        G_WebServer.Visible = true;
                        break;
                    case ToDo.FTPServerSetup:
                        G_FTPServer.Visible = true;
                        // label26 is hidden every time the FTP page opens, so an earlier display
                        // of it does not carry over to the next visit.
                        label26.Visible = false;
                        break;
                    case ToDo.FilterSetup:
                        G_FilterSettings.Visible = true;
                        break;
                    case ToDo.ProgramSetting:
                        G_ProgramProperties.Visible = true;
                        chk_ReloadFileOnStart.Select();
                        break;
                    case ToDo.EditUser:
                        Group_User.Visible = true;
                        textBox_Name.Select();
                        break;
                    case ToDo.EditInstaller:
                        group_installer.Visible = true;
                        txt_installer_Name.Select();
                        break;
                    case ToDo.Modify_GroupRoomLocations:
                        G_RoomLocations.Visible = true;
                        txt_Rooms.Select();
                        break;
                    case ToDo.ModuleTagSetup:
                        g_ModulesTags.Visible = true;
                        break;
                    case ToDo.Modify_GroupProject:
                        g_ProjectSettings.Visible = true;
                        cbo_NoExtBus.Select();
                        break;
                    // This action and ControllerLog show the same G_ControllerTools group with
                    // focus on btn_SetTime; the log controls live in group_log, whose Enabled
                    // state StartForm_ComReply controls.
                    case ToDo.ControllerTimeFirmware:
                        G_ControllerTools.Visible = true;
                        btn_SetTime.Select();
                        break;
                    case ToDo.WebServerIPSetup:
                        WebServerIPForm.Visible = true;
                        // label24 is hidden again each time the IP settings group opens.
                        label24.Visible = false;
                        break;
                    case ToDo.ControllerLog:
                        G_ControllerTools.Visible = true;
                        btn_SetTime.Select();
                        break;
                    // A Tag that matches no case leaves every group hidden.
                    default:
                        break;
                }

                
            }
        }

        
        #endregion
    }
}
