/*
 * Main window of the configuration tool. At construction it checks that product and language data
 * exist, lays out its user controls, starts the background communication worker and hooks the
 * change events of the shared configuration singletons. Once shown, it opens a project named on
 * the command line, or else the last saved one if the user setting asks for that, and otherwise
 * sets up the forms with no project. Module, signal and function changes all mark the project as
 * changed, and that flag decides whether closing asks to save.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using LanguageDataLoader;
using ConfigDataLoader;
using ProductDataLoader;
using ConfigLoader;
using ZendeZo.ErrorHandler;
using ZendeZo.Configuration;
using ZendeZo.Communication;
using ZendeZo.UserControls;
using Touch_DLL.Touch_Data;
using Common;

namespace ZendeZo
{
  public partial class StartForm : Form
  {
    /// <summary>
    /// Bounds for the width of the main user controls; ResizeUserForms clamps the computed width
    /// into this range, so it never drops below 400 or rises above 1100.
    /// </summary>
    private const int UcMinWidth = 400;
    private const int UcMaxWidth = 1100;
    private const string cThisFormName = "Mf_Main";
    private const string cSplash = "Mf_Splash";
    private const string cHelpStart = "Mf_HelpStart";
    private const string cManual = "Manual";
    /// <summary>
    /// Height that decides logo visibility: the logo shows only when the form is taller than this
    /// value.
    /// </summary>
    private const int FxControlsHeight = 650;
    private const int FxControlsWidth = 400;
    private const int ControlsTop = 10;
    private const int MainControlsLeft = 10;
    /// <summary>
    /// Left edge of the function controls, one minimum control width to the right of the main
    /// controls: 10 + 400 = 410.
    /// </summary>
    private const int FxControlsLeft = MainControlsLeft + UcMinWidth;
    private const string tab = "\t";
    private const string CrLf = "\r\n";
    /// <summary>
    /// Fixed HTML fragments: a head declaring a unicode charset, a style block for black 10pt
    /// sans-serif text on white, a horizontal rule, a table opener, and a closer for the table,
    /// body and html elements.
    /// </summary>
    private const string HtmlHead = "<html><head><meta http-equiv=Content-Type content=\"text/html; charset=unicode\"></head>";
    private const string HtmlStyle = "<STYLE TYPE=\"text/css\"> \r\n" +
                                      "                <!-- BODY   \r\n" +
                                      "                {   \r\n" +
                                      "                color:black;   \r\n" +
                                      "                background-color:white;   \r\n" +
                                      "                font-family:sans-serif;\r\n" +
                                      "                font-size:10pt;\r\n" +
                                      "                }\r\n" +
                                      "                \r\n" +
                                      "                -->\r\n" +
                                      "                </STYLE>\r\n" +
                                      "                ";
    private const string HtmlLine = "<HR WIDTH=\"100%\" SIZE=\"1\">";
    private const string HtmlTable = "<table border=\"0\" cellspacing=\"5\" cellpadding=\"4\" style=\"font-style:normal;font-size:12;\">";
    private const string HtmlTableEnd = "</table></body></html>";
    private const string cTmpFile = "HlpTmp";
    private const string cs_FileFilter = "zendezo config|*.scc";
    private const string cs_FileName = "*.scc";
    private const string cs_UnsavedProjectfile = "Project1.scc";      // Name of a not saved project

    /// <summary>
    /// Shared error log taken from ZendeZoErrors.GetErrorList; the constructor, StartComWorker and
    /// the splash code all append to it.
    /// </summary>
    private ZendeZoErrors myErrorLog = ZendeZoErrors.GetErrorList();

    /// properties form the configuration program

    private static LiveData_v2 liveData;
    /// <summary>
    /// Dispatcher subscription; it stays null until OnLoad, and the null check there keeps the
    /// handler from being added twice.
    /// </summary>
    private Common.CustomDispatcher _cDisp;

    /// <summary>
    /// Returns the AppLogger singleton afresh on every access rather than caching it in a field.
    /// </summary>
    public Common.AppLogger Logger
    {
      get { return Common.AppLogger.GetInstance(); }
    } 
    // Read/Write to config file

    string IPfileName = Application.UserAppDataPath + "\\Ipconfiguration.txt";

    /// <summary>
    /// Reader and writer for the config file, created with the form.
    /// </summary>
    Config_RW ConfigLoader = new Config_RW();
    /// <summary>
    /// Recomputed on every resize and kept between UcMinWidth and UcMaxWidth.
    /// </summary>
    int MainWidth = UcMinWidth;    // Sets the maximum width by installation

    /// This defines the colors on the UI
    Color PreferredMainBackColor = Color.Tan;
    /// <summary>
    /// Secondary colors kept beside PreferredMainBackColor for warnings and sub forms.
    /// </summary>
    Color MainWarnColor = Color.DarkSeaGreen;
    Color SubFormColor = Color.Wheat;

    /// Initial Values of forms heigh and width
    /// These values are set in ini-file later
    int FormHeight = 650;
    /// <summary>
    /// Starting size; ResizeUserForms only replaces FormHeight once the window is at least 765
    /// pixels tall, so smaller windows keep the last value.
    /// </summary>
    int FormWidth = 400;

    /// Commnication related variables
    List<string> ConnectStatus = new List<string>();
    /// <summary>
    /// Communication state: the list of status texts, the IP and port text for the status bar, and
    /// a USB flag that starts false.
    /// </summary>
    string TS_IpPortText = "";
    bool ConnectionByUSB = false;

    // Deklaration of ModuleData
    ConfigLoader.BusIoHandler myBusIos = global::ConfigLoader.BusIoHandler.GetInstance();

    /// <summary>
    /// Scratch project file and folder in the user data path. DefaultFiles deletes both at start-up
    /// and at close, and the constructor sets the folder as the default load directory for touch
    /// projects.
    /// </summary>
    string TestFile = Application.UserAppDataPath + "\\DefaultTestFileXXX.scc";
    string TestFolder = Application.UserAppDataPath + "\\DefaultTestFileXXX";

    string sUnusedI = "";
    string sUnusedO = "";

    //Deklaration of Language files and variables
    LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
    /// <summary>
    /// Caption and message texts all start empty. Any that are used before being filled show as
    /// empty text in dialogs and status labels.
    /// </summary>
    string ThisFormHeadLine = "";
    string ThisFormStatus = "";

    /// Init captions to messages strings
    string msg_FileNotFound = "";
    string msg_FileError = "";
    string msg_NoCfg = "";
    string msg_TouchNotFound = "";
    string msg_TouchRemoved = "";
    string sFileOpenTitle = "";
    string sFileSaveTitle = "";
    string sFileSaveAsTitle = "";
    string sFileIsChanged = "";
    string sFileSaveBeforeNew = "";
    string sFileSaveBeforeOpen = "";
    string sFileSaveBeforeClose = "";
    string sFileAskSave = "";
    string sUnSavedMark = "";

    string s_AutoAddressing = "";
    string s_ManualAddressing = "";
    string s_InternalBus = "";
    string sNote1 = "";
    string s_BusModule = "";

    string sZendeZoBusModule = "";
    string sController = "";

    string sGsmModem = "";

    string sControllerType = "";
    string sBusModuleType = "";
    string sGsmModemType = "";
    string s_SMSsetup = "";

    string s_SimulatedHab = "";
    string main_NoComm = "";
    string main_CommOk = "";
    string main_CommEstabish = "";
    string main_ComStopped = "";
    string s_Place = "";
    string s_StartSignals = "";
    string s_Recordfx = "";
    string s_FunctionType = "";
    string s_FunctionName = "";
    string s_FunctionSignals = "";
    string sFileSaveBeforeUpload = "";
    string sFileSaveBeforeDownLoad = "";
    string s_ControllersFound = "";
    string s_IpaddressLabel = "";
    string s_ControllerNameLabel = "";
    string s_WarnComm = "";
    string s_Connect = "";
    string s_Cancel = "";

    string s_SelectController = "";
    string s_Refresh = "";
    string s_TouchEditor = "";
    string s_ProjectNotSaved = "";
    string s_NoHelpFound = "";
    string s_MissingHelp = "";
    string s_FwConflict = "";
    string s_ToolConflict = "";

    /// Main Object to handle config settings to the Software
    MainConfig MajorConfig = MainConfig.GetConfiguration();
    /// <summary>
    /// Configuration singletons shared with the user controls; the form subscribes to the change
    /// events of the module, signal and function objects in its constructor.
    /// </summary>
    GlobalConfiguration myGlobalConfig = GlobalConfiguration.GetInstance();
    ModuleConfig myModules = ModuleConfig.GetInstance();
    FunctionConfig myFunctionConfig = FunctionConfig.GetInstance();
    SignalConfig mySignals = SignalConfig.GetInstance();
    BusIoHandler myBusses = BusIoHandler.GetInstance();
    RecordPlayback myRecordPLayback = RecordPlayback.GetInstance();
    GsmConfig myGsmSettings = GsmConfig.GetInstance();
    Main_TouchConfig myMainTouchConfig = Main_TouchConfig.GetInstance();
    Fx_DataLog myDataLog = Fx_DataLog.GetConfig();

    /// <summary>
    /// Communication object created in the constructor; it is a different object from the
    /// CommWorker BackgroundWorker field below.
    /// </summary>
    public CommWorker MyComm;
    Touch_Module myTouchPanel = new Touch_Module();

    /// <summary>
    /// Product loader singleton for the selected language and products root. The constructor throws
    /// if it reports zero modules.
    /// </summary>
    ProductDataLoader.ModuleLoader myProductData = ProductDataLoader.ModuleLoader.GetInstance(myProgramUserSettings.SelectedLanguage, myProgramUserSettings.ProductsRoot);

    /// <summary>
    /// Assigned at the end of the constructor. StartForm_Shown calls it through Invoke with a title
    /// and a message, so it must be set before the form is shown.
    /// </summary>
    public delegateErrorMessages m_ErrorMessageHandler;

    /// <summary>
    /// Five entries, all null unless filled, handed to the function configuration in the
    /// constructor.
    /// </summary>
    string[] subsignals = new string[5];    

    /// <summary>
    /// Controls the close prompt: when true, FormClosing asks whether to save the project.
    /// </summary>
    private bool CurrentFileIsChanged;
    private bool PreventDownLoad;
    private bool CommunicationIsOk;
    private bool MultipleControllersFound;
    /// <summary>
    /// Static so it can be read without a form instance; it is set from UC_Modules each time the
    /// dispatcher broadcasts UpdateTreeInfo.
    /// </summary>
    public static TreeView tree;
    private int NoTouchCfgToUpLoad;
    private int TcfgUploaded;
    private static int Editor_TopPos;
    private static int Editor_LeftPos;
    private static CommStatus comStatus;
    private int tik;
    private bool HideProgresbarOntik;
    private List<string> ListUnusedChannels;
    private int iUnusedI;
    private int iUnusedO;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.Timer timer_refresh;
    private System.Windows.Forms.ToolStripProgressBar TS_ProgressBar;
    private System.Windows.Forms.ToolStripStatusLabel main_WorkInfo;
    private System.Windows.Forms.ToolStripStatusLabel main_StatusInfo;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripStatusLabel TS_CommStatus;
    private ZendeZo.UserControls.UserControl_SMS uc_SMS;
    private System.Windows.Forms.Panel panel_Main;
    private System.Windows.Forms.Button btn_EditModuleSetup;
    private System.Windows.Forms.Button btn_Edit_SignalNames;
    private System.Windows.Forms.Panel panel1;
    private UserControl_ModulePlace UC_Modules;
    private ZendeZo.UserControls.UC_Calendar uc_Calendar;
    private System.Windows.Forms.Button btn_Edit_Functions;
    private UserControl_SignalList UC_signals;
    private ZendeZo.UserControls.UC_Light uc_LightFunction;
    private ZendeZo.UserControls.UC_Watch uc_RealTime;
    private System.Windows.Forms.ToolStripStatusLabel main_Time_Date;
    private System.Windows.Forms.ImageList imageList1;
    private ZendeZo.UserControls.UC_Timer uc_Delay;
    private ZendeZo.UserControls.UC_Alarm uc_Alarm;
    private ZendeZo.UserControls.UC_TempReg uc_TempReg;
    private ZendeZo.UserControls.UC_AnaLink uc_AnaLink;
    private ZendeZo.UserControls.UC_MultiGate uc_MultiGate;
    private ZendeZo.UserControls.UC_Dimmer uc_Dimmer;
    private ZendeZo.UserControls.UC_DataLog ucDataLog;
    private System.Windows.Forms.Label L_no3;
    private System.Windows.Forms.Label L_no2;
    private System.Windows.Forms.Label L_no1;
    private ZendeZo.UserControls.UC_Sequence uc_Sequence;
    private ZendeZo.UserControls.Mf_RecordPlayBack uc_RecordPlayBack;
    private System.Windows.Forms.Button Btn_Sms;
    private System.Windows.Forms.Button btn_RecPb;
    private System.Windows.Forms.Label L_noB;
    private System.Windows.Forms.Label L_noA;
    private ZendeZo.UserControls.UC_RollerBlind uc_RollerBlind;
    private ZendeZo.UserControls.UC_Thermostat uc_Thermostat;
    private System.Windows.Forms.ToolStripStatusLabel TS_CTRL_Time;
    private System.Windows.Forms.ToolStripStatusLabel TS_ComImg;
    private System.Windows.Forms.ToolStripStatusLabel TS_IpPort;
    public System.Windows.Forms.StatusStrip statusStrip1;
    private ZendeZo.UserControls.UC_ConstLight uC_ConstLight;
    private System.Windows.Forms.Button Btn_TouchScreen;
    private System.Windows.Forms.Label L_noC;
    private System.Windows.Forms.Label Lbl_logo;
    /// <summary>
    /// Background loop for communication. StartComWorker starts it with argument 1, and FormClosing
    /// asks it to cancel.
    /// </summary>
    public System.ComponentModel.BackgroundWorker CommWorker;
    private System.Windows.Forms.ListBox lb_Errors;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
    private System.Windows.Forms.Button btn_DataLog;
    private System.Windows.Forms.Label L_noD;
    private ZendeZo.UserControls.UC_EnergyMeter UC_Em24;
    public System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.Panel panel2;
    private ZendeZo.UserControls.UC_Toggle uc_ToggleFunction;
    private ZendeZo.UserControls.UC_Monostable uc_MonostableFunction;
    private System.Windows.Forms.ToolStripMenuItem mFile;
    private System.Windows.Forms.ToolStripMenuItem mFilenewProject;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem mFileOpenProject;
    private System.Windows.Forms.ToolStripMenuItem mFileSaveProject;
    private System.Windows.Forms.ToolStripMenuItem mFileSaveProjectAs;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem mFileReadController;
    private System.Windows.Forms.ToolStripMenuItem mFileWriteController;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem mFile_Print;
    private System.Windows.Forms.ToolStripMenuItem mPrint_CodingList;
    private System.Windows.Forms.ToolStripMenuItem mPrint_ModuleList;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
    private System.Windows.Forms.ToolStripMenuItem mPrint_Unused_IO;
    private System.Windows.Forms.ToolStripMenuItem mPrint_UnusedSignals;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
    private System.Windows.Forms.ToolStripMenuItem mPrint_Functions;
    private System.Windows.Forms.ToolStripMenuItem mPrint_SignalsWhereUsed;
    private System.Windows.Forms.ToolStripMenuItem tsView_FunctionInfo;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem mPrint_RecPb;
    private System.Windows.Forms.ToolStripMenuItem mPrint_DataLog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem mPrint_SMSconfig;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private System.Windows.Forms.ToolStripMenuItem mFile_Recent;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent1;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent2;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent3;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent4;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent5;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent6;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent7;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent8;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent9;
    private System.Windows.Forms.ToolStripMenuItem mFile_Resent10;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem mFileExit;
    private System.Windows.Forms.ToolStripMenuItem M_Edit;
    private System.Windows.Forms.ToolStripMenuItem mEdit_ModuleSetup;
    private System.Windows.Forms.ToolStripMenuItem mEdit_SignalNames;
    private System.Windows.Forms.ToolStripMenuItem mEdit_Funktioner;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem mEdit_RecordPb;
    private System.Windows.Forms.ToolStripMenuItem mEdit_UserFunctions;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem m_SMS_setup;
    private System.Windows.Forms.ToolStripMenuItem mEdit_WEB_signals;
    private System.Windows.Forms.ToolStripMenuItem mEdit_TOUCH_screen;
    private System.Windows.Forms.ToolStripMenuItem mEdit_DataLogger;
    private System.Windows.Forms.ToolStripMenuItem M_View;
    private System.Windows.Forms.ToolStripMenuItem mView_Coding;
    private System.Windows.Forms.ToolStripMenuItem mView_Modules;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
    private System.Windows.Forms.ToolStripMenuItem mView_UnUsed_IO;
    private System.Windows.Forms.ToolStripMenuItem mView_UnUsed_Signals;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripMenuItem mView_FunctionCoding;
    private System.Windows.Forms.ToolStripMenuItem mView_SignalsWhereUsed;
    private System.Windows.Forms.ToolStripMenuItem mView_FunctionInfo;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem m_View_RecordRb;
    private System.Windows.Forms.ToolStripMenuItem m_View_DataLog;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem m_View_SMSsetup;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem m_LiveData;
    private System.Windows.Forms.ToolStripMenuItem M_Project;
    private System.Windows.Forms.ToolStripMenuItem m_ProjectSetup;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem M_Tools;
    private System.Windows.Forms.ToolStripMenuItem mTools_ProgramProperties;
    private System.Windows.Forms.ToolStripMenuItem mTools_Controller;
    private System.Windows.Forms.ToolStripMenuItem mTools_RestartCom;
    private System.Windows.Forms.ToolStripMenuItem mHelp;
    private System.Windows.Forms.ToolStripMenuItem mHelp_About;
    private System.Windows.Forms.ToolStripMenuItem mHelp_Introduction;
    private System.Windows.Forms.ToolStripMenuItem m_HelpIndex;
    private System.Windows.Forms.ToolStripMenuItem ts_Upload;
    private System.Windows.Forms.ToolStripMenuItem ts_Download;
    private System.Windows.Forms.ToolStripMenuItem ts_Error;
    private System.Windows.Forms.ToolStripMenuItem ShortcutsMenu;
    private System.Windows.Forms.ToolStripMenuItem modulesShortcut;
    private System.Windows.Forms.ToolStripMenuItem signalsShortcut;
    private System.Windows.Forms.ToolStripMenuItem functionsShortcut;
    private System.Windows.Forms.ToolStripMenuItem RecordPlaybackShortcut;
    private System.Windows.Forms.ToolStripMenuItem SmsShortcut;
    private System.Windows.Forms.ToolStripMenuItem TouchShortcut;
    private System.Windows.Forms.ToolStripMenuItem DatalogShortcut;
    private System.Windows.Forms.ToolStripMenuItem PrintShortcuts;
    private System.Windows.Forms.ToolStripStatusLabel ControllerNameText;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem modemSignalStatusTooltip;
    private System.Windows.Forms.ToolStripMenuItem mView_CountItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
    private System.Windows.Forms.ToolStripMenuItem m_ComponentList;
    private ZendeZo.UserControls.UC_CarHeating uc_CarHeating;

    /// <summary>
    /// Construction order matters. The scratch files are cleared and the data checks run before the
    /// controls are sized, captions are read, the worker is started and the event handlers are
    /// hooked. Each failed check throws with a reinstall message, so the form is never built
    /// without product or language data.
    /// </summary>
    public StartForm()
    {
      InitializeComponent();
      // Removes scratch files left over from an earlier run before anything else can use them.
      DefaultFiles();
      myErrorLog.AddToLog("Zendezo Application Started", "");
      // Test if things can run


      if (myProductData.getNumberOfModules() == 0)
      {
        // An empty product database stops start-up here, before any controls are resized or events
        // are hooked.
        throw new Exception("Product database could not be found.\r\nPlease re-install application.");
      }
      // The null test comes first, so NoLanguagesFound is never called on a null loader.
      if (LanguageHolder == null || LanguageHolder.NoLanguagesFound() == 0)
      {
        throw new Exception("Language file could not be found.\r\nPlease re-install application.");
      }

      // Initialize first the forms

      ResizeUserForms();


      // Clean up the Function-signalconnect window
      Select_FxControl("");

      // Captions are read after the layout pass and before the recent-file list is built.
      ReadCaptions();
      SetMruList();


      string sDotNetVer = "";
      int iwait = 0;
      // Uses the runtime's major version. Any value below 2 throws, with the message built here.
      int majorver = System.Environment.Version.Major;

      if (majorver < 2)
      {

        sDotNetVer = "This tool requires that the .Net framework version 2,0 or higher\r\nPlease install the correct .Net framwork.\r\nThen restart this application";
        throw new Exception(sDotNetVer);
      }

      // Start communication

      MyComm = new CommWorker();

      // Points the default load folder for touch projects at the scratch TestFolder, which
      // DefaultFiles clears at start-up and at close.
      myGlobalConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori = TestFolder;

      // Add a few functions to within this class
      myModules.ModuleChanged += new ModuleConfig.changeHandler(HandleChangedModule);
      // Hooks module, signal, function and language changes so that edits elsewhere mark the
      // project as changed and update the menus.
      mySignals.SignalChanged += new SignalConfig.changeHandler(HandleChangedSignal);
      myFunctionConfig.FunctionChanged += new FunctionConfig.changeHandler(HandleChangedFunction);
      myProgramUserSettings.UserSetNewLanguage += new ProgramUserSettings.UserSettingDelegate(HandleChangedLanguage);

      // Lets the module placement control ask this form to open the editor for a function.
      UC_Modules.SelectFunction += new UserControl_ModulePlace.FxEditRequest(HandleSelectedFunction);

      EnableHelpHandler();
      // The worker starts only after the handlers are hooked, so change events raised from then on
      // reach this form.
      StartComWorker();

      if (myProgramUserSettings.ShowWelcomeScreen)
      {
        // Get_Help_File may return null, and both tests below check for that.
        string hlpFile = myProgramUserSettings.Get_Help_File(cSplash);
        // A delay is passed to the help form only when the file name contains the splash help
        // marker; any other help file gets 0.
        if (hlpFile != null && hlpFile.Contains("Mf_Splash Hlp"))
        {
          iwait = 2000;  // Wait 2 sec before close DK help
        }

        if (hlpFile != null)
        {
          // Shown modeless with this form as owner, so construction continues while the splash
          // help form stays open.
          Form_Help about = new Form_Help(hlpFile, this.Text, iwait);
          about.StartPosition = FormStartPosition.CenterParent;
          about.AutoSize = true;
          about.Show(this);
        }
        else
        {
          // A missing splash file is only logged, and start-up goes on.
          myErrorLog.AddToLog("Splash screen missing", "");
        }
      }

      // Hands the five-entry array to the function configuration.
      myFunctionConfig.SetSubSignalNames = subsignals;

      // Processes queued window messages, such as painting the splash form, before the constructor
      // returns.
      Application.DoEvents();

      // add error message event handler

      m_ErrorMessageHandler = new delegateErrorMessages(mErrorMessageHandler);

      } //End Sub New

    /// <summary>
    /// Subscribes to the custom dispatcher only on the first load; the null check keeps a later
    /// load from adding the handler a second time.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (_cDisp == null)
      {
        _cDisp = CustomDispatcher.GetInstance();
        _cDisp.CustomMessageBroadcasted += new EventHandler<CustomDispatchedMessage>(OnCustomMessageDispatched);
      }
    }

    private void OnCustomMessageDispatched(object sender, CustomDispatchedMessage e)
    {
      // Other message actions are ignored here.
      if (e.Action == CustomDispatchedMessage.CustomMessageActions.UpdateTreeInfo)
      {
        tree = UC_Modules.treeView_Places;
      }
    }

    /// <summary>
    /// Applies the Vista-style renderers to the menu and status strips. It clears the work text and
    /// hides the data-log label, button and menu items on every load, whatever the project
    /// contains.
    /// </summary>
    private void StartForm_Load(object sender, EventArgs e)
    {
      menuStrip1.Renderer = new Renderers.WindowsVistaRenderer();
      statusStrip1.Renderer = new Renderers.WindowsVistaRenderer();

      main_WorkInfo.Text = "";

      L_noD.Visible = false;
      btn_DataLog.Visible = false;
      mPrint_DataLog.Visible = false;
      m_View_DataLog.Visible = false;
      mEdit_DataLogger.Visible = false;
    }

    /// <summary>
    /// Any help request that reaches the form itself opens the introduction topic.
    /// </summary>
    private void Form1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      // This handles other help requests than globally in this class
      HandleHelpRequest("Help_Intro");
    }       //End sub

    /// <summary>
    /// Every resize recomputes the control sizes through ResizeUserForms.
    /// </summary>
    private void StartForm_Resize(object sender, EventArgs e)
    {
      ResizeUserForms();
    }

    /// <summary>
    /// Derives the control height and main width from the current window size. For example, a
    /// window 800 tall and 1200 wide gives FormHeight 800 - 125 = 675, and Remain 1200 - 624 = 576
    /// falls inside the range, so MainWidth is 576. At 2000 wide, Remain is 1376, which is clamped
    /// to 1100. At 900 wide, Remain is 276, which is raised to 400.
    /// </summary>
    private void ResizeUserForms()

    {
      int intFormHeight = this.Height;
      int intFormWidth = this.Width;

      // Below 765 pixels tall, FormHeight keeps its previous value, which starts at 650.
      if (intFormHeight >= 765)
      {
        FormHeight = intFormHeight - 125;
      }
      Lbl_logo.Visible = intFormHeight > FxControlsHeight;

      MainWidth = UcMinWidth;
      int Remain = intFormWidth - 624;

      if (Remain >= UcMaxWidth)
      { MainWidth = UcMaxWidth; }
      else if (Remain >= UcMinWidth)
      { MainWidth = Remain; }
      else
      {
        MainWidth = UcMinWidth;
      }

      // The main controls are sized first, then the function controls beside them.
      Resize_Main_UserControls(FormHeight, MainWidth);
      Resize_FxControls();

    }  // End sub

    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Application.Exit below closes the forms and raises this event again (under Mono every time,
      // until the stack overflows): that close is the one already under way.
      if (e.CloseReason == CloseReason.ApplicationExitCall) return;
      // With unsaved changes the user chooses Yes, No or Cancel. Choosing No runs none of the stop
      // sequence below; the form closes on its own, and only the trailing DefaultFiles call runs.
      if (CurrentFileIsChanged)
      {
        string msg = myGlobalConfig.SCC_file + "\r\n\r\n" + sFileIsChanged + "\r\n\r\n" + sFileAskSave;

        DialogResult res = MessageBox.Show(msg, sFileSaveBeforeClose, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

        // Cancel keeps the form open, and the temporary test files are kept while the program
        // keeps running.
        if (res == DialogResult.Cancel)  // Stop the program from closing down
        {
          e.Cancel = true;
        }
        if (res == DialogResult.Yes)   // Save file
        {
          // A save that fails or is dismissed cancels the close, so the unsaved project is not
          // lost.
          if (!Dialog_SaveFile(false))
          {
            e.Cancel = true;
            return;
          }
          // And continue to close the program
          timer_refresh.Enabled = false;

          myCommands.IssueCommand(ComandList.Stop, "", false);
          CommWorker.CancelAsync();
          DefaultFiles();
          Application.Exit();
        }

      }
      else    // File not modified
      {
        timer_refresh.Enabled = false;

        myCommands.IssueCommand(ComandList.Stop, "", false);
        CommWorker.CancelAsync();
        DefaultFiles();
        System.Windows.Forms.Application.Exit();
      }
      // This runs on every path except Cancel, so DefaultFiles can be called twice during one
      // close.
      if (!e.Cancel)
      {
        DefaultFiles();
      }
    }  // End Sub

    /// <summary>
    /// Deletes the scratch folder, recursively, and the scratch file. Errors such as locked files
    /// are swallowed, so start-up and close still go on.
    /// </summary>
    private void DefaultFiles()
    {
      if (Directory.Exists(TestFolder))
      {
        try
        {
          Directory.Delete(TestFolder,true);
        }
        catch { }
      }
      if (File.Exists(TestFile))
      {
        try
        {
          File.Delete(TestFile);
        }
        catch { }
      }
    } // End sub

    /// <summary>
    /// Picks the project to open. A command-line file wins over the reload-last setting, and an
    /// empty last-saved name counts as no project.
    /// </summary>
    private void StartForm_Shown(object sender, System.EventArgs e)
    {
      // Try to open file
      string sLastProject = "";
      bool LastProjectIsDefined = false;
      string sFileName = "";

      if (Program.LoadArgs != null && Program.LoadFileFromCommandline)
      {
        sLastProject = Program.StartUpFileName;
        LastProjectIsDefined = true;
      }
      else if (myProgramUserSettings.ReloadLastOnStart)
      {
        sLastProject = myProgramUserSettings.LastSavedProject;
        if (sLastProject != "")
        { LastProjectIsDefined = true; }
      }

      // OpenConfiguration runs only when a name is defined, because && short-circuits. Anything
      // other than LoadFileResult.Ok leads to the no-project setup.
      if ((LastProjectIsDefined) && (OpenConfiguration(sLastProject, ref sFileName))== LoadFileResult.Ok)
      {
        SetupFormsAfterLoad();
      }
      else
      {
        SetupFormsNoProject();
        // The error message appears only when a named project failed to load, not when none was
        // requested.
        if (LastProjectIsDefined)
        {
          string msg = msg_FileError + "\r\n\r\n" + sLastProject + "\r\n " + msg_FileNotFound;
          this.Invoke(m_ErrorMessageHandler, new object[] { sFileOpenTitle, msg });
        }
      }
      // Check if errors on loadup
      showLoadErrors(sLastProject);


    } // End sub

    /// <summary>
    /// Sets the no-communication state before starting the worker, so the status bar is correct
    /// until the loop reports in. If RunWorkerAsync throws, for example because the worker is
    /// already busy, the failure is only logged and communication stays marked as not OK.
    /// </summary>
    private void StartComWorker()
    {
      try
      {
        CommunicationIsOk = false;               // Not sure yet
        ShowComRelated("NoComm");
        TS_CommStatus.Text = main_NoComm;
        CommWorker.RunWorkerAsync(1);                       // Start communicationloop

        myErrorLog.AddToLog("Main", "Communication Thread started");
      }
      catch (Exception crap)
      {
        myErrorLog.AddToLog("Main", "Communication Thread Failed to start", crap.Message);
      }
    } // End sub

    /// <summary>
    /// Eventhandler for Changed module section
    /// Ä109 Allways called on module Remove !
    /// </summary>
    /// <param name="MitIrq"></param>
    /// <param name="myEventInfo"></param>
    private void HandleChangedModule(object MitIrq, ModuleConfig.ChangeInfo myEventInfo)
    {
      // Every module event marks the project as changed, whatever the reason; the switch then adds
      // the follow-up for each reason.
      MarkFileChanged(true);

      switch (myEventInfo.CourseOfEvent)
      {
        case ModuleConfig.EventReason.Place_Added:
          // Adding the first place is what enables the editing, saving and print controls.
          Enable_Menus_Buttons(true);
          break;

        case ModuleConfig.EventReason.Place_Changed:
          // Clears the function editor so it does not keep showing data for a place that has
          // changed.
          Select_FxControl("");
          break;

        case ModuleConfig.EventReason.Module_Removed:
          if (myEventInfo.ModuleId >= 0)   // Value set if and only just one module was removed (not all)
          {
            myMainTouchConfig.Remove_Panel(myEventInfo.ModuleId, myProgramUserSettings.Folder_Project);
          }
          // The touch editor controls follow whether any touch screen module is still present, so
          // removing the last one disables all three.
          TouchShortcut.Enabled = Btn_TouchScreen.Enabled = mEdit_TOUCH_screen.Enabled = myModules.TouchScreenExist();
          break;
        case ModuleConfig.EventReason.Module_Added:
          TouchShortcut.Enabled = Btn_TouchScreen.Enabled = mEdit_TOUCH_screen.Enabled = myModules.TouchScreenExist();
          break;
        case ModuleConfig.EventReason.TouchScreen_Added:
          {
            // A placed touch screen gets its panel, named as the module, and a Touch_<id> folder
            // with a default Touch.cfg of the screen size its product data gives.
            ModuleLocation touch = myModules.Get_ModulePlace(myEventInfo.ModuleId);
            ModuleBasic screen = ModuleLoader.GetInstance().getModuleInfo(touch.TypeNumber);
            myMainTouchConfig.Add_Panel(touch.FunctionName, myProgramUserSettings.Folder_Project, touch.ModuleId, screen.Xresolution, screen.Yresolution);
            break;
          }
      }
    } // End sub

    /// <summary>
    /// Enables or disables the project-dependent menus, buttons and shortcuts together. The SMS
    /// controls follow the GSM modem setting instead of the argument, so even a call with true
    /// leaves them disabled when no modem is configured.
    /// </summary>
    private void Enable_Menus_Buttons(bool SetEnable)
    {
      mEdit_Funktioner.Enabled = SetEnable;
      mEdit_ModuleSetup.Enabled = SetEnable;
      mEdit_SignalNames.Enabled = SetEnable;
      mEdit_RecordPb.Enabled = SetEnable;
      mEdit_DataLogger.Enabled = SetEnable;
      btn_DataLog.Enabled = SetEnable;
      btn_Edit_SignalNames.Enabled = SetEnable;
      btn_EditModuleSetup.Enabled = SetEnable;
      btn_Edit_Functions.Enabled = SetEnable;
      btn_RecPb.Enabled = SetEnable;
      RecordPlaybackShortcut.Enabled = SetEnable;
      mFileSaveProject.Enabled = SetEnable;
      mFileSaveProjectAs.Enabled = SetEnable;
      m_ProjectSetup.Enabled = SetEnable;
      PrintShortcuts.Enabled = SetEnable;
      functionsShortcut.Enabled = SetEnable;
      signalsShortcut.Enabled = SetEnable;
      modulesShortcut.Enabled = SetEnable;
      EnableSMS_Buttons_Menus(myGlobalConfig.GSMmodem);
    } // End sub

    private void EnableSMS_Buttons_Menus(bool SetEnable)
    {
      m_SMS_setup.Enabled = SetEnable;
      Btn_Sms.Enabled = SetEnable;
      m_View_SMSsetup.Enabled = SetEnable;
      mPrint_SMSconfig.Enabled = SetEnable;
      SmsShortcut.Enabled = SetEnable;
    } // End sub

    /// <summary>
    /// Eventhandler for the signalnames section changed
    /// </summary>
    /// <param name="MitIrq"></param>
    /// <param name="myEventInfo"></param>
    private void HandleChangedSignal(object MitIrq, SignalConfig.ChangeInfo myEventInfo)
    {
      // Only these five reasons mark the project as changed; any other reason is ignored.
      switch (myEventInfo.IrqReason)
      {
        case SignalConfig.EventReason.Signal_Added:
        case SignalConfig.EventReason.Signal_Changed:
        case SignalConfig.EventReason.Signal_Removed:
        case SignalConfig.EventReason.Signal_UsedByFunction:
        case SignalConfig.EventReason.Signal_NotUsed:
          MarkFileChanged(true);
          break;
      }
    }  //End Sub

    /// <summary>
    /// Eventhandler for the Function section changed
    /// </summary>
    /// <param name="myInterface"></param>
    /// <param name="EventInfo"></param>
    private void HandleChangedFunction(Object myInterface, FunctionConfig.FxInfo EventInfo)
    {
      // Added, removed, changed, data-changed and renamed functions mark the project as changed;
      // other reasons do nothing here.
      switch (EventInfo.IrqReason)
      {
        case FunctionConfig.FxChange.Function_Added:
        case FunctionConfig.FxChange.Function_Removed:
        case FunctionConfig.FxChange.Function_Changed:
        case FunctionConfig.FxChange.Function_DataChanged:
        case FunctionConfig.FxChange.Function_NameChanged:
          MarkFileChanged(true);
          break;
      }
    }  // End Sub


  } // End Class
} // End Namespace
