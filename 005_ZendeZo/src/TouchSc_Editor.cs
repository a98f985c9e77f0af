/*
 * Edits touch-panel layouts: a panel's configuration (panel size, pages, and the objects on each
 * page) is loaded from the project folder, one page at a time is shown inside PagePanel as live
 * controls, and the user can place, resize, copy and configure those controls. Every toolbar item,
 * the page combo and the hidden tab strip report to ToolStrip_CommonEvent, which tells them apart
 * by their Tag strings. Selecting an object moves it out of PagePanel into the single OverLay
 * control (sendControlToSizer), and getControlFromSizer puts it back before most other actions
 * run. Any edit goes through setChanged, which clears TouchIsSaved, sets TouchCfgChanged and
 * enables the Save button; rebuilding a page's objects clears those flags, so callers that rebuild
 * save and restore them. Saving renumbers the pages, resolves navigate buttons from page names to
 * indexes and writes the configuration, while background and object images are written as JPEG
 * files next to it under m_Tpfile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using ConfigDataLoader;
using ConfigLoader;
using Renderers;
using ZendeZo.Communication;
using ZendeZo.ErrorHandler;
using ZendeZo.TouchScreen;
using ZendeZo.TouchScreen.Utilities;
using Touch_DLL.Touch_Data;
using Touch_DLL.Touch_Objects.Utilities;

namespace ZendeZo {
    /// <summary>
    /// Editor window for touch-panel layouts. Other code can subscribe to TouchInterrupt to receive
    /// command numbers: 1 after Transfer, and 2 before a Save when the project is uploaded from the
    /// controller. It can also read tcChanged or call setChanged to share the dirty state.
    /// </summary>
    public class TouchSc_Editor : Form {
        #region Local variables
        private const string cThisModuleName = "Mf_TouchEditor";

        /// <summary>
        /// Shared error list from ZendeZoErrors; each load, save or image failure in this form is
        /// added to it with "Touch Editor" as the source.
        /// </summary>
        private ZendeZoErrors Logger = ZendeZoErrors.GetErrorList();
        /// <summary>
        /// Set by LoadPanelConfig from the main touch configuration and passed to the config load
        /// and save calls. It is also the directory prefix for every image path (m_Tpfile + "\\" +
        /// name). While it is empty, SavePanelConfig, GetTpImage and both SaveTpImage overloads do
        /// nothing.
        /// </summary>
        private string m_Tpfile = "";       //Holds Touch-Panel config information
        /// <summary>
        /// False from the first edit until a save. FormClosing asks the save question only while it
        /// is false.
        /// </summary>
        private bool TouchIsSaved = true;   //Flag to signal if the current project is saved
        /// <summary>
        /// Returned by tcChanged. It is cleared by Transfer and by setObjectsOnPage, and set again
        /// by setChanged.
        /// </summary>
        private bool TouchCfgChanged;
        /// <summary>
        /// Folder prefixes joined with "\\" and an image name to build the On and Off paths passed
        /// to Touch_SignalImage.SetConfig.
        /// </summary>
        public static string TouchButtonPathOFF = "";
        public static string TouchButtonPathON = "";
        /// <summary>
        /// When false, the Delete key in touchScreenEditorKeyUP no longer removes the selected
        /// object. Ctrl+C and Ctrl+V still work.
        /// </summary>
        public static bool AllowCancKey = true;

        /// <summary>
        /// Offset of PagePanel inside panel2; setPageSizeTab adds TabPageHeight to the top offset
        /// when tabbed pages are on.
        /// </summary>
        const int c_ScrenAreaLeft = 20;
        const int c_ScrenAreaTop = 20;
        const int c_AbsScrenAreaTop = 60;
        /// <summary>
        /// Height in pixels of the tab strip line shown above PagePanel for tabbed panels. The same
        /// amount is taken off PagePanel's height so that page plus tabs fills the panel
        /// resolution.
        /// </summary>
        const int c_TabPageHeight = 21;
        /// <summary>
        /// Both constants are 15, so ControlTop, and with it the top of every side-panel user
        /// control, is the same whether pages are tabbed or not.
        /// </summary>
        const int c_ControlTop_NonTabbed = 15;
        const int c_ControlTop_Tabbed = 15;

        /// <summary>
        /// Copy state used by Paste: OldPageBeforeCopy receives the panel combo index and
        /// OldTouchBeforeCopy the page combo index. fromCopy is read once, by the next
        /// setPageSizeTab call, and then reset there.
        /// </summary>
        private int OldTouchBeforeCopy;
        private int OldPageBeforeCopy;
        private bool fromCopy;
        /// <summary>
        /// Page whose objects are shown in PagePanel and receive new or pasted objects. It is null
        /// when the panel has no pages, and every add path checks for that.
        /// </summary>
        private Touch_Page CurrentPage;
        /// <summary>
        /// Control last pressed, moved or handed to the overlay. setStatusStrip reports its
        /// position and size, and show_ObjectProperties passes it to the properties panel.
        /// </summary>
        private Control ControlToEdit;
        /// <summary>
        /// Either 0 or c_TabPageHeight, chosen in setPageSizeTab from the panel's tabbed-pages
        /// flag.
        /// </summary>
        private int TabPageHeight;


        #region menuControl and captions variables
        Main_TouchConfig myMainTouchConfig = Main_TouchConfig.GetInstance();
        private ProgramUserSettings myInf = StartForm.myProgramUserSettings;
        LanguageDataLoader.LanguageLoader LanguageHolder = LanguageDataLoader.LanguageLoader.GetInstance();
        ModuleConfig myModules = ModuleConfig.GetInstance();
        /// <summary>
        /// Panel being edited. It starts as an empty module and is replaced by LoadPanelConfig on
        /// every panel selection, so it becomes null when that load fails.
        /// </summary>
        Touch_Module CurrentTouchScreen = new Touch_Module();
        /// <summary>
        /// One sizing and moving control reused for whichever object is selected. The object sits
        /// in OverLay.ControlToZise while it is removed from PagePanel, so at most one object is
        /// selected at a time.
        /// </summary>
        UC_ControlSizeMove OverLay = new UC_ControlSizeMove();
        TouchUtils TpUtils = new TouchUtils();
        /// <summary>
        /// Index into CurrentTouchScreen.Panel_Pages of the shown page. It is -1 until a page is
        /// chosen, and setPageSelectors brings it back into range after pages are removed.
        /// </summary>
        int SelectedPageIndex = -1;
        /// <summary>
        /// Captions handed to the PU_PageName dialog. ReadCaptions fills slots 0 to 10, and the
        /// dialog reads them by position.
        /// </summary>
        string[] popuptxt = new string[30];
        /// <summary>
        /// Captions for the object-adder panel and the status-strip type label, indexed by
        /// CaptionsAddObject. The array has room for 20 entries and the enum uses 15.
        /// </summary>
        string[] AddObjCaptions = new string[20];
        /// <summary>
        /// Localised texts, empty until ReadCaptions runs from the Load handler. Message boxes and
        /// status-strip texts that use them show empty strings before that.
        /// </summary>
        private static string ts_Panelproperties = "";
        private static string ts_PanelName = "";
        private static string ts_AdjustPanelSize = "";
        private static string ts_Height = "";
        private static string ts_Width = "";
        private static string ts_TabbedPages = "";
        private static string ts_ScreenResolution = "";
        private static string ts_pixels = "";
        private static string ts_PanelInfo = "";
        private static string s_AddNewPage = "";
        private static string s_RemovePage = "";
        private static string ts_PageOrder = "";
        private static string ts_NewPage = "";
        private static string ts_ImageNotFound = "";
        private static string ts_OpenBackImage = "";
        private static string ts_TouchStreenEditorSave = "";
        private static string ts_RemovePageTitle = "";
        private static string ts_SaveConfigFile = "";
        private static string ts_FileSaveProject = "";
        private static string ts_PageProperties = "";
        private static string ts_PageName = "";
        private static string ts_PageBackground = "";
        private static string ts_Image = "";
        private static string ts_Color = "";
        private static string ts_NoImage = "";
        private static string ts_SelectBackCol = "";
        private static string s_Ok = "";
        private static string s_Cancel = "";
        private static string ts_Preview = "";

        private static string ts_Port = "";
        private static string Ts_WarnRemovePage = "";
        private static string ts_TpFileError = "";
        private static string ts_ErrorTPconfig = "";

        enum CaptionIndex {
            _thisTitle,
            _btn_Image,
            _btn_Color,
            _btn_ok,
            _btn_Cancel,
            _chk_NoColor,
            _chk_NoImage,
            _lbl_Pagename,
            _lbl_preview,
            _FileDialog,
            _NewPage
        }

        /// <summary>
        /// Order defines each caption's slot in AddObjCaptions, so adding or moving an entry shifts
        /// the texts that myObjectAdder and show_ObjectProperties read.
        /// </summary>
        enum CaptionsAddObject {
            GroupAddObject,
            lbl_Buttons,
            lbl_Labels,
            lbl_Images,
            lbl_setValue,
            lbl_AdjustVal,
            tt_GotoPage,
            tt_Signal,
            tt_SetValue,
            tt_TextLabel,
            tt_OnOffLabel,
            tt_ValueLabel,
            tt_Image,
            tt_ActiveImage,
            tt_UrlButton
        }

        /// <summary>
        /// Side-panel editors, all placed in UserControlPanel by the constructor. HideUserControls
        /// hides every one of them before the chosen one is made visible, so only one shows at a
        /// time.
        /// </summary>
        private UC_TouchPanelConfig myPanelConfig = new UC_TouchPanelConfig();
        private UC_ObjectProperties myObjectConfig = new UC_ObjectProperties();
        private UC_Touch_Objects myObjectAdder = new UC_Touch_Objects();
        private uc_SetGrid myGridControl = new uc_SetGrid();
        /// <summary>
        /// When true, SnapToGrid(Point) rounds drag positions to GridSize. It is changed only
        /// through the grid-setting control's event.
        /// </summary>
        private bool SetSnapToGrid = true;
        /// <summary>
        /// Grid spacing in pixels. The constructor, SnapToGrid() and GridSettingChanged all sync it
        /// with myInf.TouchGridSetting.
        /// </summary>
        private int GridSize = 20;
        /// <summary>
        /// Pixels moved per arrow-key press in OverLay_KeyUp.
        /// </summary>
        private int NudgeStep = 5;
        #endregion

        private string ts_Position = "";
        private string ts_SnapToGrid = "";
        private string ts_GridSize = "";
        private string s_GridSetting = "";
        private string ts_ObjCount = "";//Object count:
        private string ts_Size = "";//Size
        private string ts_Page = "";//Page

        private string s_NoHelpFound = "";
        private string s_MissingHelp = "";

        /// <summary>
        /// Position for the next added or pasted object. setNextStartPos steps it diagonally by 20
        /// and wraps each axis on its own back to 20, so new objects do not land exactly on top of
        /// each other.
        /// </summary>
        int startX = 20, startY = 20;
        int ControlTop = 15;
        #endregion

        #region Events
        /// <summary>
        /// Signature of TouchInterrupt; the integer command travels in a TouchChange.
        /// </summary>
        public delegate void TouchRequest(object a, TouchChange TouchCmd);

        /// <summary>
        /// Event arguments carrying only a command number. The codes raised here are 1 for Transfer
        /// and 2 for a Save while UploadProjectFromController is set.
        /// </summary>
        public class TouchChange : EventArgs {
            public readonly int Command;
            public TouchChange(int TouchCommand) {
                Command = TouchCommand;
            }
        }

        public event TouchRequest TouchInterrupt;

        /// <summary>
        /// Forwards to TouchInterrupt only when someone has subscribed, so raising with no listener
        /// is a no-op.
        /// </summary>
        public void OnModuleChange(object a, TouchChange IrqReason) {
            if (TouchInterrupt != null) {
                TouchInterrupt(a, IrqReason);
            }
        }

        /// <summary>
        /// Wraps a command number in TouchChange and raises it with this form as sender.
        /// </summary>
        public void RaiseEvent(int FunctionId) {
            TouchChange Request = new TouchChange(FunctionId);
            OnModuleChange(this, Request);
        }
        #endregion

        #region Global functions
        // Save the Touch-Panel configuration to file
        // param1 ; Current touch-panel config
        void SavePanelConfig(Touch_Module ModuleToSave) {
            // Saving needs a module and a known folder. Before writing, page numbers are reset to
            // list order, so page moves and removals are reflected in the saved numbers.
            if (ModuleToSave != null && m_Tpfile != "") {
                int length = 0;
                // Both arrays match the page count. PageIndexes[i] always equals i and is filled
                // alongside the names, so a name's position gives its page number.
                string[] PageNames = new string[ModuleToSave.Panel_Pages.Count];
                int[] PageIndexes = new int[ModuleToSave.Panel_Pages.Count];

                foreach (Touch_Page OnePage in ModuleToSave.Panel_Pages) {
                    PageIndexes[length] = length; //Page number 
                    PageNames[length] = OnePage.PageData.PageName;
                    OnePage.PageData.PageNumber = length;
                    length++;
                }
                //Now we can use the page-name as reference
                foreach (Touch_Page OnePage in ModuleToSave.Panel_Pages) {
                    foreach (object CurrentPageObject in OnePage.ObjectsOnPage) {
                        // Matches on the exact runtime type name, so only objects whose class is
                        // named Touch_NavigateButton are resolved here.
                        if (CurrentPageObject.GetType().Name == "Touch_NavigateButton") {
                            Touch_NavigateButton CurrentNavButton = (Touch_NavigateButton)CurrentPageObject;
                            //the Navigate-button is just storing the Page-name, and we
                            //need to set the numbers here
                            for (int i = 0; i < length; i++) {
                                if (PageNames[i] == CurrentNavButton.GotoPageName) {
                                    CurrentNavButton.NavigateTo = PageIndexes[i];
                                }
                            }
                        }
                    }
                }

                // A failed save is only logged; callers still mark the project as saved
                // afterwards.
                if (!ModuleToSave.SaveTouchConfig(m_Tpfile, ModuleToSave)) {
                    Logger.AddToLog("Touch Editor", "SavePanelConfig Failed", m_Tpfile);
                }
            }
        }

        /// <summary>
        /// Loads an image from the project folder by bare file name. It returns null for an empty
        /// name, an unknown folder or any load failure, which is logged; callers assign the result
        /// directly, so a failed load clears the page's background.
        /// </summary>
        Bitmap GetTpImage(string ImgFileName) {
            Bitmap ImgData = null;

            if (ImgFileName != "" && m_Tpfile != "") {
                try {
                    // The loaded image is wrapped in a new Bitmap, so the returned object is a
                    // Bitmap separate from the Image the helper produced.
                    ImgData = new Bitmap(Common.Utils.GetImageFromFile(m_Tpfile + "\\" + ImgFileName));
                } catch {
                    Logger.AddToLog("Touch Editor", "Getting Image Failed", ImgFileName);
                }
            }
            return ImgData;
        }



        /// <summary>
        /// Writes an image as JPEG into the project folder, creating or overwriting the file. A
        /// name with directories is cut to its last part, e.g. "D:\\pics\\logo.png" is written as
        /// "logo.png". Errors are logged and not rethrown.
        /// </summary>
        void SaveTpImage(Bitmap Img, string ImgFileName) {
            if (Img != null && m_Tpfile != "") {
                try {
                    string[] FileNameElements = null;
                    if (ImgFileName != null && ImgFileName.Split(new char[] { '\\' }).Length > 1) {
                        //This is a project not yet saved, and the image with patch is stored in the project, so make it relative
                        FileNameElements = ImgFileName.Split(new char[] { '\\' });
                        ImgFileName = FileNameElements[FileNameElements.Length - 1];
                    }
                    // Written through a file stream, whose path the runtime maps like every other
                    // file path here (a GDI+ file name is taken as it is).
                    using (System.IO.FileStream ImgFile = System.IO.File.Create(m_Tpfile + "\\" + ImgFileName)) Img.Save(ImgFile, ImageFormat.Jpeg);
                } catch {
                    Logger.AddToLog("Touch Editor", "Save Image Failed", ImgFileName);
                }
            }
        }

        /// <summary>
        /// Variant that first stretches the image to newWidth by newHeigth and then writes it as
        /// JPEG under the name given, with no directory stripping. Page backgrounds use it to store
        /// images at the panel's pixel size.
        /// </summary>
        void SaveTpImage(Bitmap Img, string ImgFileName, int newWidth, int newHeigth) {
            if (Img != null && m_Tpfile != "") {
                try {
                    // The Bitmap(Image, width, height) constructor scales to exactly the given
                    // size, so the aspect ratio is not kept; e.g. a 1024x768 photo saved for an
                    // 800x480 panel is squeezed vertically.
                    Bitmap Resized = new Bitmap(Img, newWidth, newHeigth);
                    using (System.IO.FileStream ImgFile = System.IO.File.Create(m_Tpfile + "\\" + ImgFileName)) Resized.Save(ImgFile, ImageFormat.Jpeg);
                } catch {
                    Logger.AddToLog("Touch Editor", "Save Image Failed", ImgFileName);
                }
            }
        }


        // Load the Touch-Panel configuration from file
        private Touch_Module LoadPanelConfig(string TpName) {
            // The folder lookup runs first and sets m_Tpfile even when the load then fails. Later
            // saves and image loads therefore use the newly selected panel's folder.
            var touchConfig = new Touch_Module();
            m_Tpfile = myMainTouchConfig.GetTouchCongfigPath(TpName,myInf.Folder_Project);
            touchConfig =  touchConfig.LoadTouchModuleConfig(m_Tpfile);
            // A null result means the configuration could not be read. SelectNewPanel checks for
            // null and shows the error message.
            if (touchConfig == null) {
                Logger.AddToLog("Touch Editor", "LoadPanelConfig is Empty",TpName);
            } else {
                foreach (Touch_Page CurPage in touchConfig.Panel_Pages) {
                    // A page whose background image fails to load is kept, with its image left
                    // unset; only a log entry records the failure.
                    if (CurPage.PageData.BackImageName != "") {
                        try {
                            CurPage.PageData.BackGroundImage = new Bitmap(Common.Utils.GetImageFromFile(m_Tpfile + "\\" + CurPage.PageData.BackImageName));
                        } catch {
                            Logger.AddToLog("Touch Editor", "Touch-Page Images not loaded",TpName);
                        }

                    }
                }
            }
            return (touchConfig);
        }

        string BitMapFileName(string ToFormat) {
            if (ToFormat != null) {
                string[] Format = ToFormat.Split(new char[] { '\\' });
                int PathSz = Format.Length - 1;
                return (Format[PathSz]);
            }
            return ("");
        }
        #endregion

        #region Form stuff
        /// <summary>
        /// Order matters: InitializeComponent must create the panels before the user controls are
        /// added. HideUserControls then hides and stacks them, and the menu stays disabled until a
        /// panel is loaded by the Load handler.
        /// </summary>
        public TouchSc_Editor() {

            InitializeComponent();

            ///Set up user controls on the form
            UserControlPanel.Controls.Add(myObjectConfig);
            UserControlPanel.Controls.Add(myPanelConfig);
            UserControlPanel.Controls.Add(myGridControl);
            UserControlPanel.Controls.Add(myObjectAdder);
            // Starts empty; setStatusStrip fills it with the port once a panel is selected.
            tss_IpPort.Text = "";
            HideUserControls();
            GridSize = myInf.TouchGridSetting;

            EnableMenuControls(false);
            ts_RemoveObject.Enabled = false;

            //Setting up the 'Handling area'
            OverLay.Click += new EventHandler(OverLay_Click);
            OverLay.MouseDoubleClick += new MouseEventHandler(OverLay_MouseDoubleClick);
            OverLay.MouseHover += new EventHandler(OverLay_MouseHover);
            OverLay.MouseDown += new MouseEventHandler(SizePanel_MouseDown);
            OverLay.MouseMove += new MouseEventHandler(SizePanel_MouseMove);
            OverLay.MouseUp += new MouseEventHandler(SizePanel_MouseUp);
            OverLay.Leave += new EventHandler(OverLay_Leave);
            OverLay.KeyUp += new KeyEventHandler(OverLay_KeyUp);

            // Events from the side panels: panel size or tab changes, a new object chosen in the
            // adder, grid changes, and property edits on the selected object.
            myPanelConfig.TouchConfigChanged += new UC_TouchPanelConfig.changeHandler(PanelSetupChanged);
            myObjectAdder.PageObjectAdded += new UC_Touch_Objects.changeHandler(AddNewPageObject);
            myGridControl.GridSettingChanged += new uc_SetGrid.changeHandler(GridSettingChanged);

            myObjectConfig.ChangedObjectData += new UC_ObjectProperties.ObjProperties(myObjectConfig_ChangedObjectData);
            // StartForm.ComReply is a static event, so it keeps a reference to this form until the
            // handler is removed in FormClosed.
            StartForm.ComReply += new StartForm.CommStatus(StartForm_ComReply);
        }

        /// <summary>
        /// Disposes designer-created components such as the image list along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl TabControl_Hidden;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel UserControlPanel;
        private System.Windows.Forms.ToolStripStatusLabel tss_Resolution;
        private System.Windows.Forms.ToolStripStatusLabel TSL_Seperator;
        private System.Windows.Forms.ToolStripStatusLabel tss_ObjectSize;
        private System.Windows.Forms.ToolStripStatusLabel tss_ObjectPos;
        private System.Windows.Forms.Panel PagePanel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton ts_PageSetup;
        private System.Windows.Forms.ToolStripButton ts_AddObjects;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox ts_SelectPanel;
        private System.Windows.Forms.ToolStripButton ts_PanelSetup;
        private System.Windows.Forms.ToolStripComboBox ts_SelectPage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton ts_hideOutline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton ts_SnapGrid;
        private System.Windows.Forms.ToolStripStatusLabel tss_IpPort;
        private System.Windows.Forms.ToolStripButton ts_AddNewPage;
        private System.Windows.Forms.ToolStripButton ts_RemovePage;
        private System.Windows.Forms.ToolStripButton ts_PageLeft;
        private System.Windows.Forms.ToolStripButton ts_PageRight;
        private System.Windows.Forms.ToolStripButton ts_RemoveObject;
        private System.Windows.Forms.ToolStripStatusLabel tss_MousePos;
        private System.Windows.Forms.ToolStripButton ts_Help;
        private System.Windows.Forms.ToolStripStatusLabel ts_ObjectType;
        private System.Windows.Forms.ToolStripButton ts_Transfer;
        private System.Windows.Forms.ToolStripButton ts_Copy;
        private System.Windows.Forms.ToolStripButton ts_Paste;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripSaveMenu;
        private System.Windows.Forms.ToolStripButton ts_showOutline;

        /// <summary>
        /// Designer layout. Every toolbar button, both combo boxes and the hidden TabControl report
        /// to ToolStrip_CommonEvent, which dispatches on each item's Tag string. KeyPreview lets
        /// touchScreenEditorKeyUP see Delete and Ctrl+C/V before the focused control does. Save and
        /// Transfer start disabled.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TouchSc_Editor));
            this.TabControl_Hidden = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tss_Resolution = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSL_Seperator = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss_IpPort = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss_ObjectPos = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss_ObjectSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.tss_MousePos = new System.Windows.Forms.ToolStripStatusLabel();
            this.ts_ObjectType = new System.Windows.Forms.ToolStripStatusLabel();
            this.PagePanel = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ts_SelectPanel = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_SelectPage = new System.Windows.Forms.ToolStripComboBox();
            this.ts_PanelSetup = new System.Windows.Forms.ToolStripButton();
            this.ts_PageSetup = new System.Windows.Forms.ToolStripButton();
            this.ts_AddNewPage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_RemovePage = new System.Windows.Forms.ToolStripButton();
            this.ts_PageLeft = new System.Windows.Forms.ToolStripButton();
            this.ts_PageRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ts_AddObjects = new System.Windows.Forms.ToolStripButton();
            this.ts_RemoveObject = new System.Windows.Forms.ToolStripButton();
            this.ts_SnapGrid = new System.Windows.Forms.ToolStripButton();
            this.ts_showOutline = new System.Windows.Forms.ToolStripButton();
            this.ts_hideOutline = new System.Windows.Forms.ToolStripButton();
            this.ts_Copy = new System.Windows.Forms.ToolStripButton();
            this.ts_Paste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSaveMenu = new System.Windows.Forms.ToolStripButton();
            this.ts_Transfer = new System.Windows.Forms.ToolStripButton();
            this.ts_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.UserControlPanel = new System.Windows.Forms.Panel();
            this.TabControl_Hidden.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControl_Hidden
            // 
            this.TabControl_Hidden.Controls.Add(this.tabPage1);
            this.TabControl_Hidden.Controls.Add(this.tabPage2);
            this.TabControl_Hidden.Location = new System.Drawing.Point(346, 20);
            this.TabControl_Hidden.Name = "TabControl_Hidden";
            this.TabControl_Hidden.SelectedIndex = 0;
            this.TabControl_Hidden.Size = new System.Drawing.Size(169, 40);
            this.TabControl_Hidden.TabIndex = 4;
            this.TabControl_Hidden.Tag = "SelectPage";
            this.TabControl_Hidden.Visible = false;
            this.TabControl_Hidden.SelectedIndexChanged += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // tabPage1
            // 
            this.tabPage1.AllowDrop = true;
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(161, 14);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(161, 14);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tss_Resolution,
            this.TSL_Seperator,
            this.tss_IpPort,
            this.tss_ObjectPos,
            this.tss_ObjectSize,
            this.tss_MousePos,
            this.ts_ObjectType});
            this.statusStrip1.Location = new System.Drawing.Point(0, 587);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1149, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tss_Resolution
            // 
            this.tss_Resolution.BackColor = System.Drawing.Color.Transparent;
            this.tss_Resolution.Name = "tss_Resolution";
            this.tss_Resolution.Size = new System.Drawing.Size(101, 17);
            this.tss_Resolution.Text = "Screen Resolution";
            this.tss_Resolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TSL_Seperator
            // 
            this.TSL_Seperator.BackColor = System.Drawing.Color.Transparent;
            this.TSL_Seperator.Name = "TSL_Seperator";
            this.TSL_Seperator.Size = new System.Drawing.Size(16, 17);
            this.TSL_Seperator.Text = "   ";
            // 
            // tss_IpPort
            // 
            this.tss_IpPort.Name = "tss_IpPort";
            this.tss_IpPort.Size = new System.Drawing.Size(53, 17);
            this.tss_IpPort.Text = "ts_IpPort";
            // 
            // tss_ObjectPos
            // 
            this.tss_ObjectPos.AutoSize = false;
            this.tss_ObjectPos.BackColor = System.Drawing.Color.Transparent;
            this.tss_ObjectPos.Name = "tss_ObjectPos";
            this.tss_ObjectPos.Size = new System.Drawing.Size(118, 17);
            this.tss_ObjectPos.Text = "Object Pos";
            this.tss_ObjectPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tss_ObjectSize
            // 
            this.tss_ObjectSize.AutoSize = false;
            this.tss_ObjectSize.BackColor = System.Drawing.Color.Transparent;
            this.tss_ObjectSize.Name = "tss_ObjectSize";
            this.tss_ObjectSize.Size = new System.Drawing.Size(118, 17);
            this.tss_ObjectSize.Text = "Object Size";
            this.tss_ObjectSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tss_MousePos
            // 
            this.tss_MousePos.Name = "tss_MousePos";
            this.tss_MousePos.Size = new System.Drawing.Size(12, 17);
            this.tss_MousePos.Text = "-";
            this.tss_MousePos.Visible = false;
            // 
            // ts_ObjectType
            // 
            this.ts_ObjectType.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
            this.ts_ObjectType.Name = "ts_ObjectType";
            this.ts_ObjectType.Size = new System.Drawing.Size(82, 17);
            this.ts_ObjectType.Text = "ts_ObjectType";
            // 
            // PagePanel
            // 
            this.PagePanel.AllowDrop = true;
            this.PagePanel.BackColor = System.Drawing.Color.Transparent;
            this.PagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.PagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PagePanel.Location = new System.Drawing.Point(20, 20);
            this.PagePanel.Name = "PagePanel";
            this.PagePanel.Size = new System.Drawing.Size(320, 240);
            this.PagePanel.TabIndex = 16;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "NoImageOff");
            this.imageList.Images.SetKeyName(1, "Check16");
            this.imageList.Images.SetKeyName(2, "NoImage");
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.AutoScroll = true;
            this.panel2.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.panel2.AutoScrollMinSize = new System.Drawing.Size(370, 400);
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Controls.Add(this.TabControl_Hidden);
            this.panel2.Controls.Add(this.PagePanel);
            this.panel2.Location = new System.Drawing.Point(259, 42);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(890, 532);
            this.panel2.TabIndex = 17;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ts_SelectPanel,
            this.toolStripSeparator1,
            this.ts_SelectPage,
            this.ts_PanelSetup,
            this.ts_PageSetup,
            this.ts_AddNewPage,
            this.toolStripSeparator2,
            this.ts_RemovePage,
            this.ts_PageLeft,
            this.ts_PageRight,
            this.toolStripSeparator3,
            this.ts_AddObjects,
            this.ts_RemoveObject,
            this.ts_SnapGrid,
            this.ts_showOutline,
            this.ts_hideOutline,
            this.ts_Copy,
            this.ts_Paste,
            this.toolStripSaveMenu,
            this.ts_Transfer,
            this.ts_Help,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1149, 39);
            this.toolStrip1.TabIndex = 18;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ts_SelectPanel
            // 
            this.ts_SelectPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ts_SelectPanel.Name = "ts_SelectPanel";
            this.ts_SelectPanel.Size = new System.Drawing.Size(180, 39);
            this.ts_SelectPanel.Tag = "SelectPanel";
            this.ts_SelectPanel.SelectedIndexChanged += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.BackColor = System.Drawing.Color.White;
            this.toolStripSeparator1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(8, 29);
            // 
            // ts_SelectPage
            // 
            this.ts_SelectPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ts_SelectPage.Name = "ts_SelectPage";
            this.ts_SelectPage.Size = new System.Drawing.Size(178, 39);
            this.ts_SelectPage.Tag = "SelectPage";
            this.ts_SelectPage.SelectedIndexChanged += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_PanelSetup
            // 
            this.ts_PanelSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_PanelSetup.Image = ((System.Drawing.Image)(resources.GetObject("ts_PanelSetup.Image")));
            this.ts_PanelSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_PanelSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_PanelSetup.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
            this.ts_PanelSetup.Name = "ts_PanelSetup";
            this.ts_PanelSetup.Size = new System.Drawing.Size(36, 36);
            this.ts_PanelSetup.Tag = "PanelSetup";
            this.ts_PanelSetup.Text = "toolStripButton1";
            this.ts_PanelSetup.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_PageSetup
            // 
            this.ts_PageSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_PageSetup.Image = ((System.Drawing.Image)(resources.GetObject("ts_PageSetup.Image")));
            this.ts_PageSetup.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_PageSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_PageSetup.Name = "ts_PageSetup";
            this.ts_PageSetup.Size = new System.Drawing.Size(36, 36);
            this.ts_PageSetup.Tag = "EditPageBackGround";
            this.ts_PageSetup.Text = "toolStripButton3";
            this.ts_PageSetup.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_AddNewPage
            // 
            this.ts_AddNewPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_AddNewPage.Image = ((System.Drawing.Image)(resources.GetObject("ts_AddNewPage.Image")));
            this.ts_AddNewPage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_AddNewPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_AddNewPage.Name = "ts_AddNewPage";
            this.ts_AddNewPage.Size = new System.Drawing.Size(36, 36);
            this.ts_AddNewPage.Tag = "AddNewPage";
            this.ts_AddNewPage.Text = "AddNewPage";
            this.ts_AddNewPage.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 39);
            // 
            // ts_RemovePage
            // 
            this.ts_RemovePage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_RemovePage.Image = ((System.Drawing.Image)(resources.GetObject("ts_RemovePage.Image")));
            this.ts_RemovePage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_RemovePage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_RemovePage.Name = "ts_RemovePage";
            this.ts_RemovePage.Size = new System.Drawing.Size(36, 36);
            this.ts_RemovePage.Tag = "RemovePage";
            this.ts_RemovePage.Text = "RemovePage";
            this.ts_RemovePage.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_PageLeft
            // 
            this.ts_PageLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_PageLeft.Image = ((System.Drawing.Image)(resources.GetObject("ts_PageLeft.Image")));
            this.ts_PageLeft.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_PageLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_PageLeft.Name = "ts_PageLeft";
            this.ts_PageLeft.Size = new System.Drawing.Size(23, 36);
            this.ts_PageLeft.Tag = "MovePageUpLeft";
            this.ts_PageLeft.Text = "MovePageUpLeft";
            this.ts_PageLeft.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_PageRight
            // 
            this.ts_PageRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_PageRight.Image = ((System.Drawing.Image)(resources.GetObject("ts_PageRight.Image")));
            this.ts_PageRight.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_PageRight.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_PageRight.Name = "ts_PageRight";
            this.ts_PageRight.Size = new System.Drawing.Size(23, 36);
            this.ts_PageRight.Tag = "MovePageDownRight";
            this.ts_PageRight.Text = "MovePageDownRight";
            this.ts_PageRight.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 10, 0);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 39);
            // 
            // ts_AddObjects
            // 
            this.ts_AddObjects.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_AddObjects.Image = ((System.Drawing.Image)(resources.GetObject("ts_AddObjects.Image")));
            this.ts_AddObjects.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_AddObjects.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_AddObjects.Name = "ts_AddObjects";
            this.ts_AddObjects.Size = new System.Drawing.Size(36, 36);
            this.ts_AddObjects.Tag = "AddObject";
            this.ts_AddObjects.Text = "toolStripButton2";
            this.ts_AddObjects.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_RemoveObject
            // 
            this.ts_RemoveObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_RemoveObject.Image = ((System.Drawing.Image)(resources.GetObject("ts_RemoveObject.Image")));
            this.ts_RemoveObject.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_RemoveObject.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_RemoveObject.Name = "ts_RemoveObject";
            this.ts_RemoveObject.Size = new System.Drawing.Size(36, 36);
            this.ts_RemoveObject.Tag = "RemoveObject";
            this.ts_RemoveObject.Text = "toolStripButton2";
            this.ts_RemoveObject.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_SnapGrid
            // 
            this.ts_SnapGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_SnapGrid.Image = ((System.Drawing.Image)(resources.GetObject("ts_SnapGrid.Image")));
            this.ts_SnapGrid.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_SnapGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_SnapGrid.Name = "ts_SnapGrid";
            this.ts_SnapGrid.Size = new System.Drawing.Size(36, 36);
            this.ts_SnapGrid.Tag = "SnapToGrid";
            this.ts_SnapGrid.Text = "toolStripButton1";
            this.ts_SnapGrid.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_showOutline
            // 
            this.ts_showOutline.BackColor = System.Drawing.Color.LightGray;
            this.ts_showOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_showOutline.Image = ((System.Drawing.Image)(resources.GetObject("ts_showOutline.Image")));
            this.ts_showOutline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_showOutline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_showOutline.Margin = new System.Windows.Forms.Padding(10, 4, 1, 2);
            this.ts_showOutline.Name = "ts_showOutline";
            this.ts_showOutline.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.ts_showOutline.Size = new System.Drawing.Size(44, 33);
            this.ts_showOutline.Tag = "ShowOutline";
            this.ts_showOutline.Text = "Locate objects";
            this.ts_showOutline.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_hideOutline
            // 
            this.ts_hideOutline.BackColor = System.Drawing.Color.LightGray;
            this.ts_hideOutline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_hideOutline.Image = ((System.Drawing.Image)(resources.GetObject("ts_hideOutline.Image")));
            this.ts_hideOutline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_hideOutline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_hideOutline.Margin = new System.Windows.Forms.Padding(10, 4, 1, 2);
            this.ts_hideOutline.Name = "ts_hideOutline";
            this.ts_hideOutline.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.ts_hideOutline.Size = new System.Drawing.Size(44, 33);
            this.ts_hideOutline.Tag = "HideOutline";
            this.ts_hideOutline.Text = "Locate objects";
            this.ts_hideOutline.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_Copy
            // 
            this.ts_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_Copy.Image = ((System.Drawing.Image)(resources.GetObject("ts_Copy.Image")));
            this.ts_Copy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Copy.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Copy.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.ts_Copy.Name = "ts_Copy";
            this.ts_Copy.Size = new System.Drawing.Size(36, 36);
            this.ts_Copy.Tag = "Copy";
            this.ts_Copy.Text = "Copy";
            this.ts_Copy.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_Paste
            // 
            this.ts_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_Paste.Image = ((System.Drawing.Image)(resources.GetObject("ts_Paste.Image")));
            this.ts_Paste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Paste.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Paste.Name = "ts_Paste";
            this.ts_Paste.Size = new System.Drawing.Size(36, 36);
            this.ts_Paste.Tag = "Paste";
            this.ts_Paste.Text = "Paste";
            this.ts_Paste.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // toolStripSaveMenu
            // 
            this.toolStripSaveMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSaveMenu.Enabled = false;
            this.toolStripSaveMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSaveMenu.Image")));
            this.toolStripSaveMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripSaveMenu.ImageTransparentColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripSaveMenu.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripSaveMenu.Name = "toolStripSaveMenu";
            this.toolStripSaveMenu.Size = new System.Drawing.Size(36, 39);
            this.toolStripSaveMenu.Tag = "Save";
            this.toolStripSaveMenu.Text = "Save";
            this.toolStripSaveMenu.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_Transfer
            // 
            this.ts_Transfer.AutoSize = false;
            this.ts_Transfer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ts_Transfer.Enabled = false;
            this.ts_Transfer.Image = ((System.Drawing.Image)(resources.GetObject("ts_Transfer.Image")));
            this.ts_Transfer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ts_Transfer.ImageTransparentColor = System.Drawing.Color.White;
            this.ts_Transfer.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.ts_Transfer.Name = "ts_Transfer";
            this.ts_Transfer.Size = new System.Drawing.Size(36, 36);
            this.ts_Transfer.Tag = "Transfer";
            this.ts_Transfer.Text = "toolStripButton1";
            this.ts_Transfer.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // ts_Help
            // 
            this.ts_Help.AutoSize = false;
            this.ts_Help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ts_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ts_Help.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.ts_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ts_Help.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.ts_Help.Name = "ts_Help";
            this.ts_Help.Size = new System.Drawing.Size(36, 36);
            this.ts_Help.Tag = "HelpTouchEditor";
            this.ts_Help.Text = "?";
            this.ts_Help.Click += new System.EventHandler(this.ToolStrip_CommonEvent);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Enabled = false;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Visible = false;
            // 
            // UserControlPanel
            // 
            this.UserControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.UserControlPanel.AutoScroll = true;
            this.UserControlPanel.BackColor = System.Drawing.Color.Transparent;
            this.UserControlPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UserControlPanel.BackgroundImage")));
            this.UserControlPanel.Location = new System.Drawing.Point(0, 42);
            this.UserControlPanel.Name = "UserControlPanel";
            this.UserControlPanel.Size = new System.Drawing.Size(253, 532);
            this.UserControlPanel.TabIndex = 1;
            // 
            // TouchSc_Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(1149, 609);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.UserControlPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TouchSc_Editor";
            this.Text = "TouchSc_Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TouchSc_Editor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TouchSc_Editor_FormClosed);
            this.Load += new System.EventHandler(this.TouchSc_Editor_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.touchScreenEditorKeyUP);
            this.TabControl_Hidden.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Follows the communication status shown by the main form: Info_DateTime enables Transfer
        /// and Comm_Restarting disables it. Every other status leaves the button as it is.
        /// </summary>
        private void StartForm_ComReply(object a, StartForm.ComIrqInfo ComInfoViaMain) {
            switch ((ComStatus)ComInfoViaMain.ComEvent) {
                case ComStatus.Info_DateTime: {
                        ts_Transfer.Enabled = true;
                        break;
                    }
                case ComStatus.Comm_Restarting: {
                        ts_Transfer.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies edits from the properties panel onto the control held by the overlay, casting by
        /// Info.TpType. That type must match the held control, or the cast throws. The dirty flags
        /// are set even when nothing is held.
        /// </summary>
        private void myObjectConfig_ChangedObjectData(TpObject Info) {
            if (OverLay.ControlToZise != null) {
                switch (Info.TpType) {
                    case TpObjType.Touch_Label: {
                            Touch_Label Pb = (Touch_Label)OverLay.ControlToZise;
                            Pb.Text = Info.TextOff;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            // The control is written back and DoRefresh called so the overlay
                            // redraws with the new look and size.
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_SignalLabel: {
                            Touch_SignalLabel Pb = (Touch_SignalLabel)OverLay.ControlToZise;
                            Pb.OnText = Info.TextOn;
                            Pb.OffText = Info.TextOff;
                            // The editor preview shows the On text; OnText and OffText are both
                            // stored for runtime use.
                            Pb.Text = Info.TextOn;
                            Pb.ForeColor = Pb.TextColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;

                            Pb.FlashColor = Info.FlashColor;
                            Pb.TargetPropertyNumber = Info.TargetPropertyNumber;
                            Pb.SetFxType = Info.SetFxType;
                            Pb.FlashWhenOff = Info.BlinkOff;
                            Pb.FlashWhenOn = Info.BlinkOn;
                            // Starts the preview from a non-flashing state whatever the new flash
                            // settings are.
                            Pb.FlashState = false;

                            Pb.Font = Info.ObjFont;
                            Pb.SignalSource = Info.SignalSource;
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_ValueLabel: {
                            Touch_ValueLabel Pb = (Touch_ValueLabel)OverLay.ControlToZise;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            Pb.SignalSource = Info.SignalSource;
                            Pb.MeasuringUnit = Info.EngUnit;
                            Pb.RangeMax = Info.MaxRange;
                            Pb.RangeMin = Info.MinRange;
                            Pb.ScaleFactor = Info.Scalef;
                            // Same preview value that AddObjToPagePanel gives value labels, so an
                            // edited label looks the same as a freshly placed one.
                            Pb.SignalValue = 255;
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_Image: {
                            Touch_Image Pb = (Touch_Image)OverLay.ControlToZise;                            
                            Pb.ImagePath = Info.ImageOff;
                            Pb.Image = Info.BitmapOff;
                            if (Info.BitmapOff != null) {
                                // SaveTpImage keeps only the file name, so the chosen image is
                                // copied into the project folder as JPEG under that name.
                                SaveTpImage(Info.BitmapOff, Info.ImageOff);
                            }
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_SignalImage: {
                            Touch_SignalImage Pb = (Touch_SignalImage)OverLay.ControlToZise;
                            //Only Store the actual image names
                            string[] FileNameElements = null;
                            // Only bare file names are stored, e.g. "C:\\img\\lamp_on.png" becomes
                            // "lamp_on.png". The matching image file is written into the project
                            // folder just below.
                            if (Info.ImageOn != null && Info.ImageOn.Split(new char[] { '\\' }).Length > 1) {
                                //This is a project not yet saved, and the image with patch is stored in the project, so make it relative
                                FileNameElements = Info.ImageOn.Split(new char[] { '\\' });
                                Info.ImageOn = FileNameElements[FileNameElements.Length - 1];
                            }

                            string[] ItemPath = null;
                            if (Info.ImageOff != null && Info.ImageOff.Split(new char[] { '\\' }).Length > 1) {
                                ItemPath = Info.ImageOff.Split(new char[] { '\\' });
                                Info.ImageOff = ItemPath[ItemPath.Length - 1];
                            }

                            Pb.ImageOn = Info.ImageOn;
                            Pb.ImageOff = Info.ImageOff;

                            Pb.PictureOn.Image = Info.BitmapOn;
                            Pb.PictureOff.Image = Info.BitmapOff;

                            // The editor shows the Off image; PictureOn and PictureOff keep both
                            // bitmaps for the control.
                            Pb.Image = Info.BitmapOff;
                            Pb.SignalSource = Info.SignalSource;
                            Pb.SignalTarget = Info.SignalTarget;

                            if ((Info.BitmapOff != null && !Info.ImageOff.Equals(""))) {
                                SaveTpImage(Info.BitmapOff, Info.ImageOff);
                            }
                            if ((Info.BitmapOn != null && !Info.ImageOn.Equals(""))) {
                                SaveTpImage(Info.BitmapOn, Info.ImageOn);
                            }
                            // Builds full paths from the static On and Off folder prefixes and the
                            // bare names set above.
                            Pb.SetConfig(TouchButtonPathON + "\\" + Info.ImageOn, TouchButtonPathOFF + "\\" + Info.ImageOff, Info.SignalSource, Info.SignalTarget);
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_NavigateButton: {
                            Touch_NavigateButton Pb = (Touch_NavigateButton)OverLay.ControlToZise;
                            Pb.Text = Info.TextOff;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            Pb.GotoPageName = Info.PageTargetName;
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_UrlButton: {
                            Touch_URLButton Pb = (Touch_URLButton)OverLay.ControlToZise;
                            // For URL buttons the caption comes from TextOn and the target address
                            // from TextOff.
                            Pb.Text = Info.TextOn;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            Pb.TargetUrl = Info.TextOff;
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_SignalButton: {
                            Touch_SignalButton Pb = (Touch_SignalButton)OverLay.ControlToZise;
                            Pb.Text = Info.TextOff;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            Pb.TargetSignal = Info.SignalTarget;
                            Pb.FunctionType = Info.SetFxType;
                            // Only the "Fx_CarHeating" function type copies TargetPropertyNumber
                            // into TargetSignalValue, which then carries the on/off value; other
                            // function types leave it unchanged.
                            if (Info.SetFxType.Equals("Fx_CarHeating")) {//We use the target index for on off signal
                                Pb.TargetSignalValue = Info.TargetPropertyNumber;
                            }
                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                    case TpObjType.Touch_ValueSet: {
                            Touch_ValueSet Pb = (Touch_ValueSet)OverLay.ControlToZise;
                            Pb.Text = Pb.TextOnCaption = Info.TextOff;
                            Pb.ForeColor = Info.ForeColor;
                            Pb.BackColor = Info.BackColor;
                            Pb.Font = Info.ObjFont;
                            Pb.SettingType = Info.SettingType;
                            Pb.TargetFxId = Info.TargetFxId;
                            Pb.TargetPropertyNumber = Info.TargetPropertyNumber;
                            Pb.TargetPropertyIndex = Info.TargetPropertyIndex;
                            // Temperature-control setters always use property index 0, overriding
                            // what the panel supplied.
                            if (Pb.SettingType == Touch_ValueSet.SetTypes.TempControl) {
                                Pb.TargetPropertyIndex = 0;
                            }
                            Pb.AnalinkRangeMin = Info.MinRange;
                            Pb.AnaLinkRangeMax = Info.MaxRange;
                            Pb.AnaLinkScaleFactor = Info.Scalef;
                            Pb.EngUnit = Info.EngUnit;
                            Pb.TempCtrl_Min = Info.SetRangeMin;
                            Pb.TempCtrl_Max = Info.SetRangeMax;

                            OverLay.ControlToZise = Pb;
                            OverLay.DoRefresh();
                            break;
                        }
                }
            }
            // Marks the configuration dirty and enables Save, the same as setChanged.
            TouchCfgChanged = true;
            TouchIsSaved = false;
            toolStripSaveMenu.Enabled = true;
        }

        /// <summary>
        /// Captions are read first so the status-strip texts built during setupTouchPanel are
        /// filled. Choosing an index in the panel combo fires ToolStrip_CommonEvent, which loads
        /// that panel through SelectNewPanel.
        /// </summary>
        private void TouchSc_Editor_Load(object sender, EventArgs e) {
            ReadCaptions();
            statusStrip1.Renderer = new Renderers.WindowsVistaRenderer();
            toolStrip1.Renderer = new Renderers.WindowsVistaRenderer();
            setupTouchPanel();

            ts_SelectPanel.Items.Clear();
            string[] TouchPanels = myMainTouchConfig.GetTouchPanelNames();
            if (TouchPanels != null) {
                ts_SelectPanel.Items.AddRange(TouchPanels);

                // A single panel is always preselected. With several, the last used index is
                // reused if it is below the count, e.g. 3 panels and a stored 5 fall back to 0,
                // while a stored -1 leaves nothing selected.
                if (TouchPanels.Length == 1) {
                    ts_SelectPanel.SelectedIndex = 0;
                } else {
                    if (TouchPanels.Length > StartForm.lastSelectedTouch) {
                        ts_SelectPanel.SelectedIndex = StartForm.lastSelectedTouch;
                    } else {
                        ts_SelectPanel.SelectedIndex = 0;
                    }
                }
            }
            // Cleared until an object is selected and show_ObjectProperties names its type.
            ts_ObjectType.Text = "";
        }

        void TouchSc_Editor_FormClosed(object sender, FormClosedEventArgs e) {
            // StartForm.ComReply is static, so this removal on every close stops the closed form
            // from receiving communication status.
            StartForm.ComReply -= StartForm_ComReply;
        }

        /// <summary>
        /// Reports whether the touch configuration has unsaved or untransferred edits.
        /// </summary>
        public bool tcChanged() {
            return TouchCfgChanged;
        }

        /// <summary>
        /// Single entry point for marking edits, called from nearly every edit path in this form.
        /// </summary>
        public void setChanged() {
            TouchIsSaved = false;
            TouchCfgChanged = true;
            toolStripSaveMenu.Enabled = true;
        }

        #endregion

        #region Touch Settings

        /// <summary>
        /// Reacts only to tab, height and width changes; other causes are ignored. PagePanel takes
        /// the new pixel size, the layout is redone for the tab setting, and each page background
        /// is rewritten stretched to the new resolution.
        /// </summary>
        void PanelSetupChanged(object a, UC_TouchPanelConfig.ChangeInfo info) {
            switch (info.PCause) {
                case UC_TouchPanelConfig.PanelEvents.PanelTabbed:
                case UC_TouchPanelConfig.PanelEvents.PanelHeight:
                case UC_TouchPanelConfig.PanelEvents.PanelWidth: {
                        CurrentTouchScreen.Panel = info.PDat;
                        PagePanel.Height = info.PDat.PanelPixelHeight;
                        CurrentTouchScreen.Panel = info.PDat;
                        PagePanel.Width = info.PDat.PanelPixelWith;
                        CurrentTouchScreen.Panel.PanelTabbedPages = info.PDat.PanelTabbedPages;
                        setChanged();
                        setPageSizeTab();

                        foreach (Touch_Page CurPage in CurrentTouchScreen.Panel_Pages) {
                            if (CurPage.PageData.BackImageName != "") {
                                if (CurPage.PageData.BackGroundImage != null) {
                                    // The file on disk is overwritten with the stretched copy,
                                    // e.g. changing to 800x480 rewrites each background as an
                                    // 800x480 JPEG.
                                    SaveTpImage(CurPage.PageData.BackGroundImage, CurPage.PageData.BackImageName, info.PDat.PanelPixelWith, info.PDat.PanelPixelHeight);
                                }
                            }
                        }
                        break;
                    }
            }
        }


        /// <summary>
        /// Builds the chosen control at (startX, startY). Nothing is created unless a page is
        /// selected, and the final check also depends on CurrentPage.
        /// </summary>
        void AddNewPageObject(object a, UC_Touch_Objects.ChangeInfo info) {
            object objToAdd = new object();
            switch (info.PCause) {
                case UC_Touch_Objects.AddEvents.Label: {
                        if (CurrentPage != null) {
                            Touch_Label newTpLabel = new Touch_Label();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.OnOffLabel: {
                        if (CurrentPage != null) {
                            Touch_SignalLabel newTpLabel = new Touch_SignalLabel();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.ValueLabel: {
                        if (CurrentPage != null) {
                            Touch_ValueLabel newTpLabel = new Touch_ValueLabel();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.GotoButton: {
                        if (CurrentPage != null) {
                            Touch_NavigateButton newTpLabel = new Touch_NavigateButton();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.SignalButton: {
                        if (CurrentPage != null) {
                            Touch_SignalButton newTpLabel = new Touch_SignalButton();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.UrlButton: {
                        if (CurrentPage != null) {
                            Touch_URLButton newTpLabel = new Touch_URLButton();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.StaticImage: {
                        if (CurrentPage != null) {
                            Touch_Image newTpLabel = new Touch_Image();
                            // Image objects start with the NoImage placeholder from the image list
                            // until the user picks a file.
                            newTpLabel.Image = imageList.Images["NoImage"];
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.SignalImage: {
                        if (CurrentPage != null) {
                            Touch_SignalImage newTpLabel = new Touch_SignalImage();

                            newTpLabel.PictureOn.Image = imageList.Images["NoImage"];

                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
                case UC_Touch_Objects.AddEvents.ValueAdjust: {
                        if (CurrentPage != null) {
                            Touch_ValueSet newTpLabel = new Touch_ValueSet();
                            newTpLabel.Left = startX;
                            newTpLabel.Top = startY;
                            objToAdd = newTpLabel;
                        }
                        break;
                    }
            }

            //Update the config
            if (objToAdd != null && CurrentPage != null) {
                // The object goes into the page model first and then onto PagePanel. The next
                // start position is then advanced, and the new object is selected in the overlay
                // so its properties open at once.
                CurrentPage.ObjectsOnPage.Add(objToAdd);
                AddObjToPagePanel(objToAdd);
                //Set default starting position
                setNextStartPos();
                sendControlToSizer(objToAdd);
            }
        }

        /// <summary>
        /// Moves the next placement 20 pixels down and right and wraps each axis separately. For a
        /// 320x240 panel, Y runs 20, 40 … 240 and then returns to 20, while X continues to 260
        /// before it wraps.
        /// </summary>
        void setNextStartPos() {
            startX += 20;
            startY += 20;
            if (startY > CurrentTouchScreen.Panel.PanelPixelHeight) {
                startY = 20;
            }
            if (startX > CurrentTouchScreen.Panel.PanelPixelWith) {
                startX = 20;
            }
        }

        #endregion

        /// <summary>
        /// The grid size is also written to the user settings, so it is kept for later sessions.
        /// </summary>
        private void GridSettingChanged(object a, uc_SetGrid.ChangeInfo info) {
            SetSnapToGrid = info.SnapGrid;
            GridSize = info.GridSize;
            myInf.TouchGridSetting = info.GridSize;
        }
        /// <summary>
        /// Handle all events from the menu
        /// </summary>
        private void ToolStrip_CommonEvent(object sender, EventArgs e) {
            // Only the combo boxes set IndexUpdateFromList, which tells SelectPage whether the
            // page combo or the hidden tab strip changed.
            bool IndexUpdateFromList = false;
            string strtag = "";
            if (sender is ToolStripButton) {//true if any button on the toolstrip calls
                ToolStripButton b = (ToolStripButton)sender;
                strtag = (string)b.Tag;
            }
            if (sender is ToolStripMenuItem) {//true if any button on the menu calls
                ToolStripMenuItem b = (ToolStripMenuItem)sender;
                strtag = (string)b.Tag;
            }
            if (sender is ToolStripComboBox) {//true if any button on the toolstrip calls
                ToolStripComboBox b = (ToolStripComboBox)sender;
                strtag = (string)b.Tag;
                IndexUpdateFromList = true;
            }
            if (sender is TabControl) {
                TabControl T = (TabControl)sender;
                strtag = (string)T.Tag;
            }

            // Any held object is returned from the overlay to PagePanel before every action except
            // RemoveObject. RemoveObject needs the overlay to still hold the object it deletes.
            if (strtag != "RemoveObject") {
                getControlFromSizer();
            }
            GlobalConfiguration TpConfig;
            switch (strtag) {
                case "SelectPanel": {
                        SelectNewPanel();
                        break;
                    }
                case "PanelSetup": {
                        showPanelConfig();
                        break;
                    }
                case "SelectPage": {
                        SelectPage(IndexUpdateFromList);
                        break;
                    }
                case "AddNewPage": {
                        AddNewPage();
                        break;
                    }
                case "EditPageBackGround": {
                        EditPageBackGround();
                        break;
                    }
                case "RemovePage": {
                        RemovePage();
                        break;
                    }
                case "MovePageDownRight": {
                        MovePageDownRight();
                        break;
                    }
                case "MovePageUpLeft": {
                        MovePageUpLeft();
                        break;
                    }
                case "AddObject": {
                        AddObject();
                        break;
                    }
                case "RemoveObject": {
                        RemoveObject();
                        break;
                    }
                case "ShowOutline": {
                        ShowOutline();
                        break;
                    }

                case "HideOutline": {
                        hideOutline();
                        break;
                    }
                case "SnapToGrid": {
                        SnapToGrid();
                        break;
                    }
                case "HelpTouchEditor": {
                        TouchHelp();
                        break;
                    }
                case "Copy": {
                        ObjCopy();
                        break;
                    }
                case "Paste": {
                        Paste();
                        break;
                    }
                // Clears NewProject and, when UploadProjectFromController is set, raises command 2
                // before saving. If AbortSave is set at that point it is reset and the save is
                // skipped, leaving the dirty state as it was.
                case "Save": {
                        TpConfig = GlobalConfiguration.GetInstance();
                        TpConfig.NewProject = false;
                        if (TpConfig.UploadProjectFromController) {
                            RaiseEvent(2);
                        }
                        if (TpConfig.AbortSave) {
                            TpConfig.AbortSave = false;
                            break;
                        }
                        SavePanelConfig(CurrentTouchScreen);
                        TouchIsSaved = true;
                        toolStripSaveMenu.Enabled = false;
                        break;
                    }
                // Marks the project as new, saves, clears every dirty flag and disables both Save
                // and Transfer; Transfer is enabled again by the next Info_DateTime status.
                // Command 1 is then raised.
                case "Transfer": {
                        GlobalConfiguration Tp = GlobalConfiguration.GetInstance();
                        Tp.NewProject = true;
                        SavePanelConfig(CurrentTouchScreen);
                        TouchIsSaved = true;
                        SavePanelConfig(CurrentTouchScreen);
                        TouchIsSaved = true;
                        toolStripSaveMenu.Enabled = false;
                        ts_Transfer.Enabled = false;
                        getControlFromSizer();
                        TouchCfgChanged = false;
                        RaiseEvent(1); //Request

                        break;
                    }

                // Returns any held object to the page and saves. Unlike Save, it leaves the Save
                // button and TouchCfgChanged as they are.
                case "SaveExit": {
                        getControlFromSizer();
                        SavePanelConfig(CurrentTouchScreen);
                        TouchIsSaved = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Opens the "touch_screen_setup.htm" topic of the help file from the user settings. Any
        /// exception is reported as missing help for the selected language.
        /// </summary>
        void TouchHelp() {
            try {
                Help.ShowHelp(this, myInf.GetHelpFileUrl(), "touch_screen_setup.htm");
            } catch {
                MessageBox.Show(s_NoHelpFound + " :" + myInf.SelectedLanguage, s_MissingHelp);
            }
        }

        /// <summary>
        /// The current panel is saved before the new one loads. The order matters because
        /// LoadPanelConfig replaces m_Tpfile, and saving afterwards would write the old panel into
        /// the new panel's folder.
        /// </summary>
        void SelectNewPanel() {
            // Rebuilding the page clears the dirty flags, so the Save button's state is captured
            // here and restored at the end.
            bool Changed = toolStripSaveMenu.Enabled;
            if (ts_SelectPanel.SelectedIndex >= 0) {
                SavePanelConfig(CurrentTouchScreen);
                PagePanel.BackgroundImage = null;
                PagePanel.Controls.Clear();
                CurrentTouchScreen = LoadPanelConfig(ts_SelectPanel.Text);
                if (CurrentTouchScreen != null) {
                    setupTouchPanel();
                    EnableMenuControls(true);
                    showPanelConfig();
                    ts_PageSetup.Enabled = true;
                    // A panel without pages cannot take objects or page settings, so both buttons
                    // follow the page count.
                    if (CurrentTouchScreen.Panel_Pages.Count > 0) {
                        ts_AddObjects.Enabled = true;
                        ts_PageSetup.Enabled = true;
                    } else {
                        ts_AddObjects.Enabled = false;
                        ts_PageSetup.Enabled = false;
                    }
                } else {
                    ts_PageSetup.Enabled = false;
                    ts_AddNewPage.Enabled = false;
                    MessageBox.Show(ts_TpFileError, ts_ErrorTPconfig, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    setupTouchPanel();
                    GlobalConfiguration myConfig = GlobalConfiguration.GetInstance();
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch touchProjectRoot: " + myConfig.TouchProjectRoot);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch ProjectName: " + myConfig.ProjectName);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch projectRoot:  " + myConfig.ProjectRoot);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch LastOpenProjectRootForTouch: " + myConfig.LastOpenProjectRootForTouch);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch SCC_file: " + myConfig.SCC_file);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch TouchProjectRoot_loadedeFromSCC: " + myConfig.TouchProjectRoot_loadedeFromSCC);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch TouchProjectRoot_loadFromCtr_DefaultLoadDirectori: " + myConfig.TouchProjectRoot_loadFromCtr_DefaultLoadDirectori);
                    Common.AppLogger.GetInstance().LogInfo("Error non trova il file touch UploadProjectFromController: " + myConfig.UploadProjectFromController);

                }
            }
            //Restore change-flags
            if (Changed) {
                toolStripSaveMenu.Enabled = true;
                TouchIsSaved = false;
                TouchCfgChanged = true;
            }
        }

        /// <summary>
        /// Shows the panel-properties editor alone, filled from the current panel.
        /// </summary>
        void showPanelConfig() {
            HideUserControls();
            myPanelConfig.setConfig(CurrentTouchScreen.Panel);
            myPanelConfig.Visible = true;
        }

        /// <summary>
        /// Keeps the page combo and the hidden tab strip showing the same page. Their handlers are
        /// detached while one is set from the other, so the change does not fire this method again.
        /// </summary>
        void SelectPage(bool TsCombo) {
            bool Changed = toolStripSaveMenu.Enabled; //Save change-flags
            TabControl_Hidden.SelectedIndexChanged -= ToolStrip_CommonEvent;
            ts_SelectPage.SelectedIndexChanged -= ToolStrip_CommonEvent;
            int PageIndex = -1;
            if (TsCombo) {
                PageIndex = ts_SelectPage.SelectedIndex;
                TabControl_Hidden.SelectedIndex = PageIndex;
            } else {
                PageIndex = TabControl_Hidden.SelectedIndex;
                ts_SelectPage.SelectedIndex = PageIndex;
            }
            // An index of -1 (selection cleared) or a panel with no pages changes nothing.
            if (PageIndex >= 0 && CurrentTouchScreen.Panel_Pages.Count > 0) {
                SelectedPageIndex = PageIndex;
                CurrentPage = CurrentTouchScreen.Panel_Pages[SelectedPageIndex];
                // The background is reloaded from the project folder on every page switch, so the
                // image shown is the stored JPEG. A missing file gives null and no background.
                CurrentPage.PageData.BackGroundImage = GetTpImage(CurrentPage.PageData.BackImageName);

                setObjectsOnPage();
                setPageBackground();
                setStatusStrip();
            }
            TabControl_Hidden.SelectedIndexChanged += ToolStrip_CommonEvent;
            ts_SelectPage.SelectedIndexChanged += ToolStrip_CommonEvent;
            //Restore change-flags
            if (Changed) {
                toolStripSaveMenu.Enabled = true;
                TouchCfgChanged = true;
                TouchIsSaved = false;
            }
        }

        /// <summary>
        /// Opens PU_PageName for a new page at the panel's pixel size. A null result means the
        /// dialog was cancelled and nothing changes.
        /// </summary>
        void AddNewPage() {
            Touch_Page newTpPage = new Touch_Page();
            Size PageSize = new Size(CurrentTouchScreen.Panel.PanelPixelWith, CurrentTouchScreen.Panel.PanelPixelHeight);
            PU_PageName QueryPopup = new PU_PageName(popuptxt, newTpPage.PageData, PageSize, true);
            QueryPopup.ShowDialog();
            PageData SelectedPageData = QueryPopup.GetResult();
            if (SelectedPageData != null) {
                newTpPage.PageData = SelectedPageData;
                CurrentTouchScreen.AddPage(newTpPage);
                // The chosen background is stored stretched to the panel size under its page image
                // name. setupTouchPanel then rebuilds the selectors so the new page appears.
                SaveTpImage(SelectedPageData.BackGroundImage, SelectedPageData.BackImageName, PageSize.Width, PageSize.Height);
                setupTouchPanel();
                setChanged();
            }
        }

        /// <summary>
        /// Returns page names in page order, the same order SavePanelConfig numbers them. The
        /// result is null when there are no pages.
        /// </summary>
        public string[] GetPageTargets() {
            if (CurrentTouchScreen.Panel_Pages.Count > 0) {
                int length = 0;
                string[] PageNames = new string[CurrentTouchScreen.Panel_Pages.Count];

                foreach (Touch_Page OnePage in CurrentTouchScreen.Panel_Pages) {
                    PageNames[length] = OnePage.PageData.PageName;
                    length++;
                }

                return PageNames;
            } else {
                return null;
            }
        }

        /// <summary>
        /// Same dialog as AddNewPage with the current page's data and false as the last argument.
        /// On OK the page data is replaced, the background is resaved at panel size and shown at
        /// once, and the selectors are refreshed for a possible rename.
        /// </summary>
        void EditPageBackGround() {
            Size PageSize = new Size(CurrentTouchScreen.Panel.PanelPixelWith, CurrentTouchScreen.Panel.PanelPixelHeight);
            if (CurrentPage != null) {
                PU_PageName QueryPopup = new PU_PageName(popuptxt, CurrentPage.PageData, PageSize, false);
                QueryPopup.ShowDialog();
                PageData SelectedPageData = QueryPopup.GetResult();
                if (SelectedPageData != null) {
                    CurrentPage.PageData = SelectedPageData;
                    SaveTpImage(SelectedPageData.BackGroundImage, SelectedPageData.BackImageName, PageSize.Width, PageSize.Height);
                    PagePanel.BackgroundImage = SelectedPageData.BackGroundImage;
                    PagePanel.BackColor = SelectedPageData.BackColor;
                    setChanged();
                    setPageSelectors();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation first. Each object's signals are released in MainConfig before the
        /// page is dropped, so removed objects no longer count as using them.
        /// </summary>
        void RemovePage() {
            if (SelectedPageIndex >= 0 &&
                SelectedPageIndex <= CurrentTouchScreen.Panel_Pages.Count &&
                CurrentPage != null) {
                DialogResult Answer = MessageBox.Show(Ts_WarnRemovePage, "Remove Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Answer == DialogResult.Yes) {
                    //first we need to un-use all the references from the main config
                    for (int i = 0; i < CurrentPage.ObjectsOnPage.Count; i++) {
                        MainConfig aConfig = MainConfig.GetConfiguration();
                        aConfig.UnUseObjectSignals(CurrentPage.ObjectsOnPage[i], false);
                    }

                    CurrentTouchScreen.Panel_Pages.Remove(CurrentPage);
                    CurrentTouchScreen.Panel_Pages.Remove(CurrentPage);
                    // The rebuild relies on setPageSelectors: when the old index is now past the
                    // end it moves to the previous page. For example, removing page 2 of 3 leaves
                    // 2 pages and selects index 1.
                    setupTouchPanel();
                    setChanged();
                }
            }
        }

        /// <summary>
        /// Reverse(i, 2) swaps the page with the one after it. For pages A, B, C with index 0 the
        /// order becomes B, A, C and the index moves to 1, so the same page stays selected. The
        /// last page cannot move right.
        /// </summary>
        void MovePageDownRight() {
            if (CurrentTouchScreen.Panel_Pages.Count >= 2 && SelectedPageIndex >= 0 && SelectedPageIndex < (CurrentTouchScreen.Panel_Pages.Count - 1)) {
                CurrentTouchScreen.Panel_Pages.Reverse(SelectedPageIndex, 2);
                SelectedPageIndex++;
                setChanged();
                setPageSelectors();
            }
        }

        /// <summary>
        /// Swaps the page with the one before it and lowers the index with it. The first page
        /// (index 0) cannot move left.
        /// </summary>
        void MovePageUpLeft() {
            if (CurrentTouchScreen.Panel_Pages.Count >= 2 && SelectedPageIndex >= 1 && SelectedPageIndex <= (CurrentTouchScreen.Panel_Pages.Count)) {
                CurrentTouchScreen.Panel_Pages.Reverse(SelectedPageIndex - 1, 2);
                SelectedPageIndex--;
                setChanged();
                setPageSelectors();
            }
        }

        /// <summary>
        /// Shows the object-adder panel alone with its localised captions; the chosen type arrives
        /// through AddNewPageObject.
        /// </summary>
        void AddObject() {
            HideUserControls();
            myObjectAdder.setCaptions(AddObjCaptions);
            myObjectAdder.Visible = true;
        }

        /// <summary>
        /// Deletes only the object held by the overlay. The object was already taken off PagePanel
        /// when selected, so removing the overlay removes it from view; the loop stops at once
        /// because PagePanel.Controls has just changed.
        /// </summary>
        void RemoveObject() {
            foreach (Control cr in PagePanel.Controls) {
                if (cr is UC_ControlSizeMove) {
                    if (cr == OverLay) {
                        Control ZiseCopy = OverLay.ControlToZise;
                        if (ZiseCopy != null) {
                            Cursor = Cursors.Default;
                            MainConfig aConfig = MainConfig.GetConfiguration();
                            // Releases the object's signals in MainConfig before the object leaves
                            // the page model.
                            aConfig.UnUseObjectSignals(ZiseCopy, false);
                            myObjectConfig.Visible = false;
                            PagePanel.Controls.Remove(cr);
                            CurrentPage.ObjectsOnPage.Remove(ZiseCopy);
                            setChanged();
                            break;
                        }
                    }
                }
            }
            setStatusStrip();
        }

        /// <summary>
        /// Hides outlines: buttons and setters return to standard style and labels and images lose
        /// their border.
        /// </summary>
        void hideOutline() {
            foreach (Control cr in PagePanel.Controls) {
                if (cr is Touch_SignalButton) {
                    Touch_SignalButton cPr = (Touch_SignalButton)cr;
                    cPr.FlatStyle = FlatStyle.Standard;
                }
                if (cr is Touch_NavigateButton) {
                    Touch_NavigateButton cPr = (Touch_NavigateButton)cr;
                    cPr.FlatStyle = FlatStyle.Standard;
                }
                if (cr is Touch_Label) {
                    Touch_Label cPr = (Touch_Label)cr;
                    cPr.BorderStyle = BorderStyle.None;
                }
                if (cr is Touch_ValueLabel) {
                    Touch_ValueLabel cPr = (Touch_ValueLabel)cr;
                    cPr.BorderStyle = BorderStyle.None;
                }
                if (cr is Touch_SignalLabel) {
                    Touch_SignalLabel cPr = (Touch_SignalLabel)cr;
                    cPr.BorderStyle = BorderStyle.None;
                }
                if (cr is Touch_Image) {
                    Touch_Image cPr = (Touch_Image)cr;
                    cPr.BorderStyle = BorderStyle.None;
                }
                if (cr is Touch_SignalImage) {
                    Touch_SignalImage cPr = (Touch_SignalImage)cr;
                    cPr.BorderStyle = BorderStyle.None;
                }
                if (cr is Touch_ValueSet) {
                    Touch_ValueSet cPr = (Touch_ValueSet)cr;
                    cPr.FlatStyle = FlatStyle.Standard;
                }
            }
        }

        /// <summary>
        /// Shows an outline on every object so invisible ones can be found. It also pulls objects
        /// lying off the page back into view.
        /// </summary>
        void ShowOutline() {
            foreach (Control cr in PagePanel.Controls) {
                if (cr is Touch_SignalButton) {
                    Touch_SignalButton cPr = (Touch_SignalButton)cr;
                    cPr.FlatStyle = FlatStyle.Flat;
                }
                if (cr is Touch_NavigateButton) {
                    Touch_NavigateButton cPr = (Touch_NavigateButton)cr;
                    cPr.FlatStyle = FlatStyle.Flat;
                }
                if (cr is Touch_Label) {
                    Touch_Label cPr = (Touch_Label)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_SignalLabel) {
                    Touch_SignalLabel cPr = (Touch_SignalLabel)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_ValueLabel) {
                    Touch_ValueLabel cPr = (Touch_ValueLabel)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_SignalLabel) {
                    Touch_SignalLabel cPr = (Touch_SignalLabel)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_Image) {
                    Touch_Image cPr = (Touch_Image)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_SignalImage) {
                    Touch_SignalImage cPr = (Touch_SignalImage)cr;
                    cPr.BorderStyle = BorderStyle.FixedSingle;
                }
                if (cr is Touch_ValueSet) {
                    Touch_ValueSet cPr = (Touch_ValueSet)cr;
                    cPr.FlatStyle = FlatStyle.Flat;
                }
                // Only an object starting at or beyond the right edge moves. On a 320-wide page,
                // one at Left 330 and 50 wide moves to 270, while one at Left 300 stays partly
                // outside.
                if (cr.Left >= PagePanel.Width) {
                    cr.Left = PagePanel.Width - cr.Width;
                }
                if (cr.Left < 0) {
                    cr.Left = 0;
                }
                if (cr.Top < 0) {
                    cr.Top = 0;
                }
                if (cr.Top > PagePanel.Height) {
                    cr.Top = PagePanel.Height - cr.Height;
                }
                setChanged();
            }
        }

        /// <summary>
        /// Opens the grid editor with the stored grid size and the current snap setting.
        /// </summary>
        void SnapToGrid() {
            HideUserControls();
            GridSize = myInf.TouchGridSetting;
            myGridControl.setConfig(SetSnapToGrid, GridSize, s_GridSetting, ts_SnapToGrid, ts_GridSize);
            myGridControl.Visible = true;
            setChanged();
        }

        /// <summary>
        /// Hides every side-panel editor and stacks them at (10, ControlTop), so the caller can
        /// show exactly one.
        /// </summary>
        void HideUserControls() {
            foreach (Control cr in UserControlPanel.Controls) {
                cr.Visible = false;
                cr.Left = 10;
                cr.Top = ControlTop;
            }
        }

        /// <summary>
        /// Copy and Paste are disabled whatever the argument is; selecting an object enables Copy
        /// and copying enables Paste.
        /// </summary>
        void EnableMenuControls(bool enable) {
            ts_PanelSetup.Enabled = enable;
            ts_PageSetup.Enabled = enable;
            ts_AddObjects.Enabled = enable;
            ts_AddNewPage.Enabled = enable;

            ts_hideOutline.Enabled = enable;
            ts_showOutline.Enabled = enable;
            ts_SnapGrid.Enabled = enable;

            ts_SelectPage.Enabled = enable;
            ts_PageLeft.Enabled = enable;
            ts_PageRight.Enabled = enable;
            ts_PageSetup.Enabled = enable;

            ts_Copy.Enabled = false;
            ts_Paste.Enabled = false;
        }

        /// <summary>
        /// The other editors are hidden only when the properties panel is not already open, so
        /// selecting another object keeps it in place. The status strip then names the object's
        /// type using the adder captions.
        /// </summary>
        void show_ObjectProperties() {
            if (myObjectConfig.Visible == false) {
                HideUserControls();
            }

            myObjectConfig.SetConfig(ControlToEdit, CurrentTouchScreen);//ref Control to edit
            string FoundType = TpUtils.getTouchObjectType(ControlToEdit);
            switch (FoundType) {
                case "Touch_SignalButton": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_Signal];
                        break;
                    }
                case "Touch_NavigateButton": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_GotoPage];
                        break;
                    }
                case "Touch_URLButton": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_UrlButton];
                        break;
                    }
                case "Touch_Label": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_TextLabel];
                        break;
                    }
                case "Touch_SignalLabel": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_OnOffLabel];
                        break;
                    }
                case "Touch_ValueSet": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_SetValue];
                        break;
                    }
                case "Touch_ValueLabel": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_ValueLabel];
                        break;
                    }
                case "Touch_Image": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_Image];
                        break;
                    }
                case "Touch_SignalImage": {
                        ts_ObjectType.Text = AddObjCaptions[(int)CaptionsAddObject.tt_ActiveImage];
                        break;
                    }
                default:
                    ts_ObjectType.Text = "";
                    break;
            }
            myObjectConfig.Visible = true;
        }

        /// <summary>
        /// Full rebuild of the page area. Selectors run first because they choose CurrentPage,
        /// which the object, background and status steps then use.
        /// </summary>
        void setupTouchPanel() {
            PagePanel.Controls.Clear();
            if (CurrentTouchScreen != null) {
                setPageSelectors();
                setPageSizeTab();
                setObjectsOnPage();
                setPageBackground();
                setStatusStrip();
            } else {
                setPageSizeTab();
            }
        }

        /// <summary>
        /// Handlers are detached so that clearing items and setting SelectedIndex here do not fire
        /// SelectPage. Both selectors are refilled with the page names in list order.
        /// </summary>
        void setPageSelectors() {
            ts_SelectPage.SelectedIndexChanged -= ToolStrip_CommonEvent;
            TabControl_Hidden.SelectedIndexChanged -= ToolStrip_CommonEvent;
            TabControl_Hidden.TabPages.Clear();
            ts_SelectPage.Items.Clear();
            ts_SelectPage.Text = "";

            int PageCount = CurrentTouchScreen.Panel_Pages.Count;
            if (PageCount > 0) {
                string Curname = "";
                foreach (Touch_Page Oname in CurrentTouchScreen.Panel_Pages) {
                    Curname = Oname.PageData.PageName;
                    TabControl_Hidden.TabPages.Add(Curname);
                    ts_SelectPage.Items.Add(Curname);
                }

                ts_PageSetup.Enabled = true;
                ts_PageSetup.Enabled = true;
                ts_SelectPage.Enabled = true;
                ts_RemovePage.Enabled = true;
                TabControl_Hidden.Enabled = true;
                ts_AddObjects.Enabled = true;

                // A valid index is kept. Otherwise the previous index is tried and then page 0,
                // e.g. after removing the last of 3 pages index 2 becomes 1, and an index of -1
                // becomes 0.
                if (SelectedPageIndex >= 0 && SelectedPageIndex < PageCount) {
                    CurrentPage = CurrentTouchScreen.Panel_Pages[SelectedPageIndex];

                    ts_SelectPage.SelectedIndex = SelectedPageIndex;
                    TabControl_Hidden.SelectedIndex = SelectedPageIndex;
                } else {
                    int OldPageIndex = SelectedPageIndex - 1;
                    if (OldPageIndex >= 0 && OldPageIndex < PageCount) {
                        SelectedPageIndex = OldPageIndex;
                        CurrentPage = CurrentTouchScreen.Panel_Pages[SelectedPageIndex];
                        ts_SelectPage.SelectedIndex = SelectedPageIndex;
                        TabControl_Hidden.SelectedIndex = SelectedPageIndex;
                    } else {
                        CurrentPage = CurrentTouchScreen.Panel_Pages[0];
                        SelectedPageIndex = 0;
                        ts_SelectPage.SelectedIndex = SelectedPageIndex;
                        TabControl_Hidden.SelectedIndex = SelectedPageIndex;
                    }
                }
            } else {
                CurrentPage = null;
                setStatusStrip();
                ts_PageSetup.Enabled = false;
                ts_RemovePage.Enabled = false;
                ts_SelectPage.Enabled = false;
                ts_AddObjects.Enabled = false;
                TabControl_Hidden.Enabled = false;
            }
            ts_SelectPage.SelectedIndexChanged += ToolStrip_CommonEvent;
            TabControl_Hidden.SelectedIndexChanged += ToolStrip_CommonEvent;
        }

        /// <summary>
        /// Sizes PagePanel to the panel resolution, less the tab strip for tabbed panels. For an
        /// 800x480 tabbed panel, PagePanel becomes 800x459 at (20, 41) with the tab strip at (20,
        /// 20).
        /// </summary>
        void setPageSizeTab() {
            if (CurrentTouchScreen != null) {
                if (CurrentTouchScreen.Panel.m_PanelTabbedPages) {
                    TabPageHeight = c_TabPageHeight;   //a line with tabs at top is added
                    ControlTop = c_ControlTop_Tabbed;
                    TabControl_Hidden.Width = CurrentTouchScreen.Panel.m_PanelPixelWith;
                    TabControl_Hidden.Height = c_TabPageHeight;
                    TabControl_Hidden.Left = 20;
                    TabControl_Hidden.Top = 20;
                    TabControl_Hidden.Visible = true;
                } else {
                    TabPageHeight = 0;   //no tab line
                    ControlTop = c_ControlTop_NonTabbed;
                    TabControl_Hidden.Visible = false;
                }
                PagePanel.Width = CurrentTouchScreen.Panel.m_PanelPixelWith;
                PagePanel.Height = CurrentTouchScreen.Panel.m_PanelPixelHeight - TabPageHeight;
            }

            PagePanel.Left = c_ScrenAreaLeft;
            PagePanel.Top = c_ScrenAreaTop + TabPageHeight;

            // After a paste of a Touch_SignalImage the next layout pass moves PagePanel (and the
            // tab strip when tabbed) to the top of panel2, then clears fromCopy so the shift
            // happens once.
            if (fromCopy && CurrentTouchScreen != null && !CurrentTouchScreen.Panel.m_PanelTabbedPages) {
                PagePanel.Left = 0;
                PagePanel.Top = 0;
                fromCopy = false;
            }
            if (fromCopy && CurrentTouchScreen != null && CurrentTouchScreen.Panel.m_PanelTabbedPages) {
                TabControl_Hidden.Top = 0;
                TabControl_Hidden.Left = 20;
                PagePanel.Top = TabPageHeight;
                fromCopy = false;
            }
        }

        /// <summary>
        /// Events are detached from old controls before the panel is cleared, and the panel stays
        /// hidden while the page's objects are added.
        /// </summary>
        void setObjectsOnPage() {
            ControlToEdit = null;
            PagePanel.Visible = false;
            PagePanel.BackgroundImage = null;
            foreach (Control cr in PagePanel.Controls) {
                RemoveEvents(cr);
            }
            PagePanel.Controls.Clear();
            if (CurrentPage != null) {
                if (CurrentPage.ObjectsOnPage != null) {
                    foreach (object item in CurrentPage.ObjectsOnPage) {
                        AddObjToPagePanel(item);
                    }
                    // AddObjToPagePanel marks the page changed for every object it adds, so the
                    // flags are reset here to show that simply viewing a page is not an edit.
                    TouchIsSaved = true;
                    TouchCfgChanged = false;
                    toolStripSaveMenu.Enabled = false;
                }
            } else {
                PagePanel.BackColor = Color.Transparent;
                PagePanel.BackgroundImage = null;
            }
            setStatusStrip();
            PagePanel.Visible = true;
        }

        /// <summary>
        /// The page object itself becomes the control on PagePanel, so moving or editing it on
        /// screen changes the stored object directly. Types not listed are not shown.
        /// </summary>
        void AddObjToPagePanel(object PageObj) {
            Control ControlToAdd = null;
            string objType = PageObj.GetType().ToString();
            switch (objType) {
                case "Touch_SignalButtonON":
                case "Touch_SignalButtonOFF":
                case "Touch_SignalButton": {
                        ControlToAdd = new Touch_SignalButton();
                        ControlToAdd = (Touch_SignalButton)PageObj;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_NavigateButton": {
                        ControlToAdd = new Touch_NavigateButton();
                        ControlToAdd = (Touch_NavigateButton)PageObj;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_URLButton": {
                        ControlToAdd = new Touch_URLButton();
                        ControlToAdd = (Touch_URLButton)PageObj;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_Label": {
                        ControlToAdd = new Touch_Label();
                        ControlToAdd = (Touch_Label)PageObj;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_SignalLabel": {
                        Touch_SignalLabel CurPage = (Touch_SignalLabel)PageObj;
                        // Editor previews: on/off objects are shown with signal value 1 and value
                        // labels with 255, whatever their live state.
                        CurPage.SignalValue = 1;
                        ControlToAdd = (Control)CurPage;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_ValueLabel": {
                        Touch_ValueLabel CurPage = (Touch_ValueLabel)PageObj;
                        CurPage.SignalValue = 255;
                        ControlToAdd = (Control)CurPage;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_Image": {
                        ControlToAdd = new Touch_Image();
                        ControlToAdd = (Touch_Image)PageObj;
                        // Static images go to the back of the stacking order so buttons and labels
                        // drawn over them stay clickable.
                        ControlToAdd.SendToBack();
                        break;
                    }
                case "Touch_SignalImage": {
                        Touch_SignalImage CurPage = (Touch_SignalImage)PageObj;
                        CurPage.SignalValue = 1;
                        ControlToAdd = (Control)CurPage;
                        ControlToAdd.BringToFront();
                        break;
                    }
                case "Touch_ValueSet": {
                        ControlToAdd = new Touch_ValueSet();
                        ControlToAdd = (Touch_ValueSet)PageObj;
                        ControlToAdd.BringToFront();
                        break;
                    }
            }
            if (ControlToAdd != null) {
                // TabStop is turned off so Tab does not move focus into page objects. The mouse
                // handlers added here make the object selectable and draggable.
                ControlToAdd.TabStop = false;
                AddEvents(ControlToAdd);
                PagePanel.Controls.Add(ControlToAdd);
                setChanged();
            }
        }

        /// <summary>
        /// Click selects an object into the overlay; the three mouse handlers let it be dragged
        /// without selecting it first.
        /// </summary>
        void AddEvents(Control cr) {
            cr.Click += new EventHandler(PrimeCtrl_Click);
            cr.MouseDown += new MouseEventHandler(PrimeCtrl_MouseDown);
            cr.MouseMove += new MouseEventHandler(PrimeCtrl_MouseMove);
            cr.MouseUp += new MouseEventHandler(PrimeCtrl_MouseUp);
        }

        /// <summary>
        /// Removal works with freshly built delegates because delegates to the same method on the
        /// same instance compare equal.
        /// </summary>
        void RemoveEvents(Control cr) {
            cr.Click -= new EventHandler(PrimeCtrl_Click);
            cr.MouseDown -= new MouseEventHandler(PrimeCtrl_MouseDown);
            cr.MouseMove -= new MouseEventHandler(PrimeCtrl_MouseMove);
            cr.MouseUp -= new MouseEventHandler(PrimeCtrl_MouseUp);
        }



        void PrimeCtrl_Click(object sender, EventArgs e) {
            sendControlToSizer(sender);
        }

        void PrimeCtrl_MouseUp(object sender, MouseEventArgs e) {
            PrimeCtrlmove = false;
            Cursor = Cursors.Default;
        }

        private int dHitPosX = 0, dHitPosY = 0;
        private Point dHitPoint;
        private bool PrimeCtrlmove = false;

        /// <summary>
        /// The press point is stored negated so that during the drag the control's top-left keeps
        /// the same distance from the cursor. For a grab at (12, 5) and a cursor at (100, 60), the
        /// control goes to (88, 55) before snapping.
        /// </summary>
        void PrimeCtrl_MouseDown(object sender, MouseEventArgs e) {
            ControlToEdit = (Control)sender;
            setStatusStrip();
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left) {
                dHitPoint = e.Location;
                dHitPosX = -e.X;
                dHitPosY = -e.Y;
                PrimeCtrlmove = true;
            }
        }

        /// <summary>
        /// The control follows the cursor only while the cursor is strictly inside PagePanel.
        /// Outside it the control stays put and the cursor shows No.
        /// </summary>
        void PrimeCtrl_MouseMove(object sender, MouseEventArgs e) {
            if (PrimeCtrlmove) {
                setChanged();
                ControlToEdit = (Control)sender;
                Point PosTp = PagePanel.PointToClient(Cursor.Position);
                tss_MousePos.Text = "Mouse pos:" + PosTp.ToString();
                if (PosTp.X > 0 && PosTp.X < PagePanel.Width && PosTp.Y > 0 && PosTp.Y < PagePanel.Height) {
                    PosTp.Offset(dHitPosX, dHitPosY);
                    PosTp = SnapToGrid(PosTp);
                    ControlToEdit.Location = PosTp;
                    ControlToEdit.BringToFront();
                    setStatusStrip();
                    Cursor = Cursors.Default;
                } else {
                    Cursor = Cursors.No;
                }
            }
        }

        /// <summary>
        /// A page with an image name shows its background stretched to the panel; if assigning it
        /// throws, the NoImage placeholder is centred instead. Without an image name only the
        /// colour is shown.
        /// </summary>
        void setPageBackground() {
            if (CurrentPage != null) {
                PagePanel.BackColor = CurrentPage.PageData.BackColor;

                if (CurrentPage.PageData.BackImageName != "") {
                    try {
                        PagePanel.BackgroundImageLayout = ImageLayout.Stretch;
                        PagePanel.BackgroundImage = CurrentPage.PageData.BackGroundImage;
                    } catch {
                        PagePanel.BackgroundImageLayout = ImageLayout.Center;
                        PagePanel.BackgroundImage = imageList.Images["NoImage"];
                    }
                } else {
                    PagePanel.BackgroundImage = null;
                }
            }
        }

        /// <summary>
        /// Looks up the port at the panel combo's index, so the combo items must keep the same
        /// order as MainTouchConfig. The window title becomes the panel name.
        /// </summary>
        void setStatusStrip() {
            if (ts_SelectPanel.SelectedIndex >= 0) {
                tss_IpPort.Text = ts_Port + ": " + myMainTouchConfig.MainTouchConfig[ts_SelectPanel.SelectedIndex].IpConnectionPort;
            }
            tss_Resolution.Text = ts_ScreenResolution + ": " + CurrentTouchScreen.Panel.m_PanelPixelWith + " x " + CurrentTouchScreen.Panel.m_PanelPixelHeight + " " + ts_pixels;
            if (ControlToEdit != null) {
                tss_ObjectPos.Text = ts_Position + " X:" + ControlToEdit.Left + " Y:" + ControlToEdit.Top;
                tss_ObjectSize.Text = ts_Size + " H: " + ControlToEdit.Height + " W:" + ControlToEdit.Width;
            } else {
                tss_ObjectSize.Text = "";
                tss_ObjectPos.Text = "";
            }
            if (CurrentTouchScreen != null) {
                Text = CurrentTouchScreen.Panel.m_PanelName;
            }

        }

        /// <summary>
        /// Any object already in the overlay is returned first. The new one's size is stored for
        /// proportional resizing, then it is hidden and taken off PagePanel while the overlay takes
        /// its place.
        /// </summary>
        void sendControlToSizer(object s) {
            getControlFromSizer();
            if (s != null) {
                ControlToEdit = (Control)s;
                setStatusStrip();
                orgWidth = ControlToEdit.Width;
                orgHeight = ControlToEdit.Height;
                ControlToEdit.Visible = false;
                OverLay.setMaxSize(PagePanel.ClientRectangle);
                OverLay.ControlToZise = ControlToEdit;
                PagePanel.Controls.Add(OverLay as Control);
                OverLay.BringToFront();
                PagePanel.Controls.Remove(ControlToEdit);
                // Focus goes to the overlay so arrow keys reach OverLay_KeyUp for nudging.
                OverLay.Select();
                myObjectConfig.Enabled = true;
                show_ObjectProperties();
                ts_RemoveObject.Enabled = true;
                ts_Copy.Enabled = true;
            }
        }

        /// <summary>
        /// Puts the held object back on PagePanel, visible, and removes the overlay. The loop stops
        /// after the first match because the collection has just changed.
        /// </summary>
        void getControlFromSizer() {
            foreach (Control cr in PagePanel.Controls) {
                if (cr is UC_ControlSizeMove) {//Look for the User_control 
                    if (cr == OverLay) {
                        Control ZiseCopy = OverLay.ControlToZise;
                        if (ZiseCopy != null) {
                            PagePanel.Controls.Add(ZiseCopy);
                            ZiseCopy.Visible = true;
                            Cursor = Cursors.Default;
                            PagePanel.Controls.Remove(cr);
                            break;
                        }
                    }
                }
            }
            ts_RemoveObject.Enabled = false;
        }

        void OverLay_Leave(object sender, EventArgs e) {
        }

        void OverLay_MouseHover(object sender, EventArgs e) {
        }

        void OverLay_Click(object sender, EventArgs e) {
        }

        void OverLay_MouseDoubleClick(object sender, MouseEventArgs e) {
        }

        private int HitPosX = 0, HitPosY = 0;
        private int MoveAction = 0;
        private int orgWidth = 0, orgHeight = 0, orgRightSide = 0, orgBottomSide = 0;
        private bool Dragging = false;

        /// <summary>
        /// Only the left button starts a drag, and the handle code is taken at press time so it
        /// stays fixed for the whole drag.
        /// </summary>
        void SizePanel_MouseDown(object sender, MouseEventArgs e) {
            if (Dragging == false && (e.Button & MouseButtons.Left) == MouseButtons.Left) {
                Dragging = true;
                HitPosX = -e.X;
                HitPosY = -e.Y;
                MoveAction = OverLay.ToDoOnMove;
            }
        }

        /// <summary>
        /// Moves or resizes the overlay while dragging. The cursor point is shifted by the press
        /// offset and the overlay's resize offset, snapped to the grid, and then shifted by 5 so it
        /// matches the overlay's handle test point.
        /// </summary>
        void SizePanel_MouseMove(object sender, MouseEventArgs e) {
            if (Dragging) {
                Point AcPos = new Point();
                Point RepPos = new Point();

                AcPos = RepPos = PagePanel.PointToClient(Cursor.Position);
                tss_Resolution.Text = "(PP)" + AcPos.ToString();
                if (AcPos.X > 0 && AcPos.X < PagePanel.Width && AcPos.Y > 0 && AcPos.Y < PagePanel.Height) {
                    RepPos.Offset(HitPosX, HitPosY);
                    Point ResizeOffset = OverLay.getResizeOffset();
                    RepPos.Offset(ResizeOffset.X, ResizeOffset.Y);
                    RepPos = SnapToGrid(RepPos);

                    //Need Capture heights to build a smooth resize function
                    int ReportPosX = RepPos.X + 5;     //the test point is point - 5 on both sides
                    int ReportPosY = RepPos.Y + 5;

                    // Edges of the held control are recomputed on every move, so the fixed side of
                    // a resize follows the overlay's current position.
                    Point B = OverLay.getControlRealSize();
                    orgBottomSide = OverLay.Top + B.Y;
                    orgRightSide = OverLay.Left + B.X;
                    int NewWidth = B.X;
                    int NewHeight = B.Y;
                   
                    switch (MoveAction) {
                           
                                // Handle code 0 moves the overlay to the cursor point and keeps
                                // its size.
                                case 0: {
                                   
                                        OverLay.resizeControl(ReportPosX, ReportPosY, OverLay.Width, OverLay.Height,MoveAction);
                                        OverLay.BringToFront();
                                        setChanged();
                                        break;
                                    }
                                // Top-left handle: right and bottom edges stay fixed and the size
                                // keeps its proportions, scaled along the longer side. With right
                                // 200, bottom 150, size 100x50 and cursor (120, 90): width 80,
                                // scale 0.8, height 40, so the top is set to 110 and the bottom
                                // stays at 150.
                                case 1: {
                                        //Top-left
                                        Cursor = Cursors.SizeNWSE;
                                        // Each handle requires the new size to stay above 15
                                        // pixels; moves that would shrink it further are ignored.
                                        if (ReportPosX < (orgRightSide - 15) && ReportPosY < (orgBottomSide - 15)) {
                                            NewWidth = orgRightSide - ReportPosX;
                                            NewHeight = orgBottomSide - ReportPosY;
                                            float wScale = 0;float hScale = 0;int lDiff = 0;int tDiff = 0;
                                            if (orgWidth > orgHeight) {
                                                wScale = (float)NewWidth / (float)orgWidth;
                                                tDiff = NewHeight;
                                                NewHeight = Convert.ToInt32(orgHeight * wScale);
                                                tDiff = tDiff - NewHeight;
                                            } else {
                                                hScale = (float)NewHeight / (float)orgHeight;
                                                lDiff = NewWidth;
                                                NewWidth = Convert.ToInt32(orgWidth * hScale);
                                                lDiff = lDiff - NewWidth;
                                            }
                                            OverLay.resizeControl(ReportPosX + lDiff, ReportPosY + tDiff, NewWidth, NewHeight, MoveAction);
                                            // The applied size becomes the reference for the next
                                            // move, so the proportions carry through the whole
                                            // drag.
                                            orgHeight = NewHeight;
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 2: width runs from the cursor to the fixed right edge,
                                // height from the fixed top edge down to the cursor, and the
                                // result is scaled proportionally.
                                case 2: {
                                        //Top-right
                                        Cursor = Cursors.SizeNESW;
                                        if (ReportPosX < (orgRightSide - 15) && ReportPosY > OverLay.Top + 15) {
                                            NewWidth = orgRightSide - ReportPosX;
                                            NewHeight = ReportPosY - OverLay.Top;
                                            float wScale = 0; float hScale = 0; int lDiff = 0; int tDiff = 0;
                                            if (orgWidth > orgHeight) {
                                                wScale = (float)NewWidth / (float)orgWidth;
                                                tDiff = NewHeight;
                                                NewHeight = Convert.ToInt32(orgHeight * wScale);
                                                tDiff = tDiff - NewHeight;
                                            } else {
                                                hScale = (float)NewHeight / (float)orgHeight;
                                                lDiff = NewWidth;
                                                NewWidth = Convert.ToInt32(orgWidth * hScale);
                                                lDiff = lDiff - NewWidth;
                                            }
                                            OverLay.resizeControl(ReportPosX + lDiff, OverLay.Top, NewWidth, NewHeight, MoveAction);
                                            orgHeight = NewHeight;
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 4: width runs from the fixed left edge to the cursor,
                                // height from the cursor to the fixed bottom edge, and the result
                                // is scaled proportionally.
                                case 4: {
                                        //Bottom-left
                                        Cursor = Cursors.SizeNESW;
                                        if (ReportPosX > OverLay.Left + 15 && ReportPosY < orgBottomSide - 15) {
                                            NewWidth = ReportPosX - OverLay.Left;
                                            NewHeight = orgBottomSide - ReportPosY;
                                            float wScale = 0; float hScale = 0; int lDiff = 0; int tDiff = 0;
                                            if (orgWidth > orgHeight) {
                                                wScale = (float)NewWidth / (float)orgWidth;
                                                tDiff = NewHeight;
                                                NewHeight = Convert.ToInt32(orgHeight * wScale);
                                                tDiff = tDiff - NewHeight;
                                            } else {
                                                hScale = (float)NewHeight / (float)orgHeight;
                                                lDiff = NewWidth;
                                                NewWidth = Convert.ToInt32(orgWidth * hScale);
                                                lDiff = lDiff - NewWidth;
                                            }
                                            OverLay.resizeControl(OverLay.Left, ReportPosY + tDiff, NewWidth, NewHeight, MoveAction);
                                            orgHeight = NewHeight;
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 7: the top-left corner stays fixed and the size is measured
                                // to the cursor, then scaled proportionally. With Left 40, Top 30,
                                // size 100x50 and cursor (160, 80): width 120, scale 1.2, height
                                // 60.
                                case 7: {
                                        //Bottom-Right
                                        Cursor = Cursors.SizeNWSE;
                                        if (ReportPosX > OverLay.Left + 15 && ReportPosY > OverLay.Top + 15) {
                                            NewWidth = ReportPosX - OverLay.Left;
                                            NewHeight = ReportPosY - OverLay.Top;
                                            float wScale = 0; float hScale = 0; int lDiff = 0; int tDiff = 0;
                                            if (orgWidth > orgHeight) {
                                                wScale = (float)NewWidth / (float)orgWidth;
                                                tDiff = NewHeight;
                                                NewHeight = Convert.ToInt32(orgHeight * wScale);
                                                tDiff = tDiff - NewHeight;
                                            } else {
                                                hScale = (float)NewHeight / (float)orgHeight;
                                                lDiff = NewWidth;
                                                NewWidth = Convert.ToInt32(orgWidth * hScale);
                                                lDiff = lDiff - NewWidth;
                                            }
                                            OverLay.resizeControl(OverLay.Left, OverLay.Top, NewWidth, NewHeight, MoveAction);
                                            orgHeight = NewHeight;
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 5 changes only the height, measured from the cursor to the
                                // fixed bottom edge, and moves the top to the cursor.
                                case 5: {
                                        //Top
                                        Cursor = Cursors.SizeNS;
                                        if (ReportPosY < (orgBottomSide - 15)) {
                                            NewHeight = orgBottomSide - ReportPosY;
                                            OverLay.resizeControl(OverLay.Left, ReportPosY, orgWidth, NewHeight, MoveAction);
                                            orgHeight = NewHeight;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 6 changes only the height, measured from the fixed top edge
                                // down to the cursor.
                                case 6: {
                                        //Bottom
                                        Cursor = Cursors.SizeNS;
                                        if (ReportPosY > OverLay.Top + 15) {
                                            NewHeight = ReportPosY - OverLay.Top;
                                            OverLay.resizeControl(OverLay.Left, OverLay.Top, orgWidth, NewHeight, MoveAction);
                                            orgHeight = NewHeight;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 3 changes only the width, measured from the fixed left edge
                                // to the cursor, and only while the cursor is within PagePanel's
                                // width.
                                case 3: {
                                        //Left
                                        Cursor = Cursors.SizeWE;
                                        if (ReportPosX > OverLay.Left + 15 && ReportPosX <= PagePanel.Width) {
                                            NewWidth = ReportPosX - OverLay.Left;
                                            OverLay.resizeControl(OverLay.Left, OverLay.Top, NewWidth, orgHeight,MoveAction);
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }
                                // Code 8 moves the left edge to the cursor and keeps the right
                                // edge fixed, so the width changes from that side.
                                case 8: {
                                        //Right
                                        Cursor = Cursors.SizeWE;
                                        if (ReportPosX < (orgRightSide - 15) && ReportPosX >= 0) {
                                            NewWidth = orgRightSide - ReportPosX;
                                            OverLay.resizeControl(ReportPosX, OverLay.Top, NewWidth, orgHeight, MoveAction);
                                            orgWidth = NewWidth;
                                            setChanged();
                                        }
                                        break;
                                    }

                        
                    }
                } else {
                    Cursor = Cursors.No;
                }
                setStatusStrip();
            }
        }


        /// <summary>
        /// Ends the drag and repaints PagePanel to clear any drawing left from the moves.
        /// </summary>
        void SizePanel_MouseUp(object sender, MouseEventArgs e) {
            Dragging = false;
            PagePanel.Invalidate();
            Cursor = Cursors.Default;
        }


        bool checkBounds(bool PlaceObject) {
            // Check for out of boundery
            bool BoundsChanged = false;
            int CurLeft = OverLay.Left;
            int CurTop = OverLay.Top;

            if (OverLay.Left < -8) {
                BoundsChanged = true;
                CurLeft = 0;
            }
            if (OverLay.Top < -8) {
                BoundsChanged = true;
                CurTop = 0;
            }
            if (OverLay.Width + OverLay.Left > PagePanel.Width) {
                BoundsChanged = true;
                CurLeft = PagePanel.Width - OverLay.Width;
            }
            if (OverLay.Height + OverLay.Top > PagePanel.Height) {
                BoundsChanged = true;
                CurTop = PagePanel.Height - OverLay.Height;
            }

            if (PlaceObject) {
                OverLay.Left = CurLeft;
                OverLay.Top = CurTop;
            }

            return BoundsChanged;
        }

        /// <summary>
        /// Rounds each axis to the nearest multiple of GridSize, halves rounding up. With GridSize
        /// 20, 29 becomes 20 and 30 becomes 40. An axis outside 0 to the panel size is returned as
        /// 0; with snapping off the point is returned unchanged.
        /// </summary>
        Point SnapToGrid(Point ObjPosition) {
            if (SetSnapToGrid) {
                //Snap object to grid
                Point ObjSnapped = new Point();

                if ((ObjPosition.X >= 0) && (ObjPosition.X <= PagePanel.Width)) {
                    int Checkpos = ObjPosition.X % GridSize;
                    if (Checkpos >= GridSize / 2) {
                        ObjSnapped.X = ObjPosition.X + (GridSize - Checkpos);
                    } else {
                        ObjSnapped.X = ObjPosition.X - Checkpos;
                    }
                }
                if ((ObjPosition.Y >= 0) && (ObjPosition.Y <= PagePanel.Height)) {
                    int Checkpos = ObjPosition.Y % GridSize;
                    if (Checkpos >= GridSize / 2) {
                        ObjSnapped.Y = ObjPosition.Y + (GridSize - Checkpos);
                    } else {
                        ObjSnapped.Y = ObjPosition.Y - Checkpos;
                    }
                }
                return ObjSnapped;
            } else {
                return ObjPosition;
            }
        }

        /// <summary>
        /// Arrow keys move the overlay and the held control together by NudgeStep, so the object
        /// keeps its new place when it returns to the page. Moving left or up stops once only
        /// NudgeStep pixels or less of it remain visible. Moving right or down stops once it starts
        /// at or beyond the far edge.
        /// </summary>
        void OverLay_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Left) {
                if ((OverLay.ControlToZise.Left + OverLay.ControlToZise.Width) > NudgeStep) {
                    OverLay.Left -= NudgeStep;
                    OverLay.ControlToZise.Left -= NudgeStep;
                    setStatusStrip();
                    setChanged();
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Right) {
                if (OverLay.ControlToZise.Left < PagePanel.Width) {
                    OverLay.Left += NudgeStep;
                    OverLay.ControlToZise.Left += NudgeStep;
                    setStatusStrip();
                    setChanged();
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Up) {
                if ((OverLay.ControlToZise.Top + OverLay.ControlToZise.Height) > NudgeStep) {
                    OverLay.Top -= NudgeStep;
                    OverLay.ControlToZise.Top -= NudgeStep;
                    setStatusStrip();
                    setChanged();
                    e.Handled = true;
                }
            }
            if (e.KeyCode == Keys.Down) {
                if (OverLay.ControlToZise.Top < PagePanel.Height) {
                    OverLay.Top += NudgeStep;
                    OverLay.ControlToZise.Top += NudgeStep;
                    setStatusStrip();
                    setChanged();
                    e.Handled = true;
                }
            }
        }

        void disableControls() {
            foreach (Control cr in PagePanel.Controls) {
                if (cr is UC_ControlSizeMove) {
                    cr.Enabled = true;
                } else {
                    cr.Enabled = false;
                }
            }
        }

        void EnableControls() {
            foreach (Control cr in PagePanel.Controls) {
                cr.Enabled = true;
            }
        }

        /// <summary>
        /// Each text is looked up by key with an English default. Chained assignments fill a
        /// tooltip and a stored caption from one lookup.
        /// </summary>
        void ReadCaptions() {
            ts_SelectPage.ToolTipText = LanguageHolder.GetText("ts_SelectPage", "Select Page");
            ts_SelectPanel.ToolTipText = LanguageHolder.GetText("ts_SelectPanel", "Select Touch Panel");
            ts_PanelSetup.ToolTipText = LanguageHolder.GetText("ts_PanelSetup", "Edit Touch Panel properties");
            ts_RemovePage.ToolTipText = s_RemovePage = LanguageHolder.GetText("ts_RemovePage", "Remove Page");
            ts_Copy.ToolTipText = LanguageHolder.GetText("ts_Copy", "Copy Object");
            ts_Paste.ToolTipText = LanguageHolder.GetText("ts_Paste", "Paste Object");
            toolStripSaveMenu.ToolTipText = LanguageHolder.GetText("ts_SaveTouch", "Save Touch configuration");
            ts_PageLeft.ToolTipText = LanguageHolder.GetText("ts_PageLeft", "Move page left");
            ts_PageRight.ToolTipText = LanguageHolder.GetText("ts_PageRight", "Move page right");
            ts_AddObjects.ToolTipText = LanguageHolder.GetText("ts_AddObjects", "Add control element");
            ts_RemoveObject.ToolTipText = LanguageHolder.GetText("ts_RemoveObject", "Remove control element");
            ts_PageSetup.ToolTipText = LanguageHolder.GetText("ts_PageSetup", "Page Setup");
            ts_showOutline.ToolTipText = LanguageHolder.GetText("ts_showOutline", "Show Outline");
            ts_hideOutline.ToolTipText = LanguageHolder.GetText("ts_hideOutline", "Hide Outline");
            ts_SnapGrid.ToolTipText = s_GridSetting = LanguageHolder.GetText("ts_GridSetting", "Grid setting");
            ts_Transfer.ToolTipText =  LanguageHolder.GetText("mFileWriteController", "Write project To Controller...");


            ts_Port = LanguageHolder.GetText("ts_IpPort", "Port");
            ts_ObjCount = LanguageHolder.GetText("ts_ObjCount", "Object count");
            ts_Position = LanguageHolder.GetText("ts_Position", "Position");
            ts_Size = LanguageHolder.GetText("ts_Size", "Size");
            ts_Page = LanguageHolder.GetText("ts_Page", "Page");

            ts_Panelproperties = LanguageHolder.GetText("ts_Panelproperties", "Touch Panel properties");
            ts_PanelName = LanguageHolder.GetText("ts_PanelName", "Panel name");           
            ts_AdjustPanelSize = LanguageHolder.GetText("ts_AdjustPanelSize", "Adjust Panel Size");
            ts_Height = LanguageHolder.GetText("ts_Height", "Height");
            ts_Width = LanguageHolder.GetText("ts_Width", "Width");
            ts_TabbedPages = LanguageHolder.GetText("ts_TabbedPages", "Tabbed pages");
            ts_pixels = LanguageHolder.GetText("ts_Pixels", "Pixels");
            ts_PanelInfo = LanguageHolder.GetText("ts_PanelInfo", "Screen sizes from 320 x 280 pixels to Max. 1920 x 1080 pixels");
            ts_AddNewPage.ToolTipText = s_AddNewPage = LanguageHolder.GetText("s_AddNewPage", "Add new page");
            ts_ScreenResolution = LanguageHolder.GetText("ts_ScreenResolution", "Screen resolution");

            ts_PageOrder = LanguageHolder.GetText("ts_PageOrder", "Change page order");
            ts_NewPage = LanguageHolder.GetText("ts_NewPage", "New page");
            ts_ImageNotFound = LanguageHolder.GetText("ts_ImageNotFound", "Image not found");
            ts_OpenBackImage = LanguageHolder.GetText("ts_OpenBackImage", "Open background image");
            ts_SelectBackCol = LanguageHolder.GetText("ts_SelectBackCol", "Select background color");

            ts_PageProperties = LanguageHolder.GetText("ts_PageProperties", "Page properties");
            ts_PageName = LanguageHolder.GetText("ts_PageName", "Page name");
            ts_PageBackground = LanguageHolder.GetText("ts_PageBackground", "Page background");

            ts_TouchStreenEditorSave = LanguageHolder.GetText("sFileAskSave", "Do you want to save the changes ?");
            ts_RemovePageTitle = LanguageHolder.GetText("ts_RemovePage", "Remove Page");
            ts_SaveConfigFile = LanguageHolder.GetText("ts_SaveTouch", "Save Touch configuration");
            ts_FileSaveProject = LanguageHolder.GetText("mFileSaveProject", "Save Project");

            ts_NoImage = LanguageHolder.GetText("ts_NoImage", "No image");
            ts_Color = LanguageHolder.GetText("ts_Color", "Color");

            s_Ok = LanguageHolder.GetText("s_Ok", "Ok");
            s_Cancel = LanguageHolder.GetText("s_Cancel", "Cancel");

            ts_Preview = LanguageHolder.GetText("ts_Preview", "Preview");

            ts_Image = AddObjCaptions[(int)CaptionsAddObject.tt_Image] = LanguageHolder.GetText("ts_Image", "Image");
            AddObjCaptions[(int)CaptionsAddObject.GroupAddObject] = LanguageHolder.GetText("ts_AddControls", "Add controls");
            AddObjCaptions[(int)CaptionsAddObject.lbl_Buttons] = LanguageHolder.GetText("ts_Buttons", "Buttons");
            AddObjCaptions[(int)CaptionsAddObject.lbl_Labels] = LanguageHolder.GetText("ts_TextContainers", "Text containers");
            AddObjCaptions[(int)CaptionsAddObject.lbl_Images] = LanguageHolder.GetText("ts_ImageContainers", "Image containers");
            AddObjCaptions[(int)CaptionsAddObject.lbl_setValue] = LanguageHolder.GetText("ts_Adjustments", "Adjustments");
            AddObjCaptions[(int)CaptionsAddObject.lbl_AdjustVal] = LanguageHolder.GetText("ts_AdjustValue", "Adjust value");
            AddObjCaptions[(int)CaptionsAddObject.tt_GotoPage] = LanguageHolder.GetText("ts_GotoPage", "Goto page");
            AddObjCaptions[(int)CaptionsAddObject.tt_Signal] = LanguageHolder.GetText("ts_Signal", "Control an On/Off signal");
            AddObjCaptions[(int)CaptionsAddObject.tt_SetValue] = LanguageHolder.GetText("ts_SetValue", "Set a value");
            AddObjCaptions[(int)CaptionsAddObject.tt_TextLabel] = LanguageHolder.GetText("ts_ShowText", "Show a text");
            AddObjCaptions[(int)CaptionsAddObject.tt_OnOffLabel] = LanguageHolder.GetText("ts_OnOffLabel", "Show On/Off status");
            AddObjCaptions[(int)CaptionsAddObject.tt_ValueLabel] = LanguageHolder.GetText("ts_ValueLabel", "Show analog value");
            AddObjCaptions[(int)CaptionsAddObject.tt_ActiveImage] = LanguageHolder.GetText("ts_ActiveImage", "Control image");
            AddObjCaptions[(int)CaptionsAddObject.tt_UrlButton] = LanguageHolder.GetText("ts_UrlButton", "Goto Internet URL");
            ts_SnapToGrid = LanguageHolder.GetText("ts_SnapToGrid", "Snap to grid");
            ts_GridSize = LanguageHolder.GetText("ts_GridSize", "Grid size");

            Ts_WarnRemovePage = LanguageHolder.GetText("ts_WarnRemovePage", "Remove selected page ?");
            ts_ErrorTPconfig = LanguageHolder.GetText("ts_ErrorTPconfig", "Error reading Touch-screen configuration");
            ts_TpFileError = LanguageHolder.GetText("ts_TpFileError", "The current directory does not hold the requested Touch configuration ! For a new project, you should save the configuration first.");

            s_NoHelpFound = LanguageHolder.GetText("s_NoHelpFound", "No Help Available on selected language");
            s_MissingHelp = LanguageHolder.GetText("s_MissingHelp", "Missing Help");


            // The panel-properties editor receives its captions in a fixed order of arguments.
            myPanelConfig.setCaptions(ts_Panelproperties, ts_PanelName,
                                        ts_AdjustPanelSize, ts_Height, ts_Width
                                        , ts_TabbedPages, ts_pixels
                                        , ts_PanelInfo, s_AddNewPage, s_RemovePage);

            // Slot positions are what PU_PageName reads. Slot 5 (transparent) is looked up here
            // and not kept in a field.
            popuptxt[0] = ts_PageProperties;
            popuptxt[4] = s_Cancel;
            popuptxt[3] = s_Ok;
            popuptxt[2] = ts_Color;
            popuptxt[1] = ts_Image;
            popuptxt[7] = ts_PageName;
            popuptxt[5] = LanguageHolder.GetText("ts_Transparant", "Transparent");
            popuptxt[6] = ts_NoImage;
            popuptxt[8] = ts_Preview;
            popuptxt[9] = ts_OpenBackImage;
            popuptxt[10] = ts_NewPage;

        }

        /// <summary>
        /// Only a reference is kept; the copy is made at paste time, so changes to the object
        /// between copying and pasting appear in the pasted copy.
        /// </summary>
        void ObjCopy() {
            ToCopy = OverLay.ControlToZise;
            ts_Paste.Enabled = true;
        }

        Control ToCopy, ToPaste;

        /// <summary>
        /// Makes a new object of the copied type through MakeCopy. For types that name a signal, it
        /// parses that signal and marks it used, so the paste counts as another user of the same
        /// signal. The copy is then centred and added like a new object.
        /// </summary>
        void Paste() {
            if (ToCopy != null) {
                // OldPageBeforeCopy receives the panel combo index and OldTouchBeforeCopy the page
                // combo index; both are restored after a Touch_SignalImage paste.
                OldPageBeforeCopy = ts_SelectPanel.SelectedIndex;
                OldTouchBeforeCopy = ts_SelectPage.SelectedIndex;
                Fx_Signal namedSignal = new Fx_Signal();
                Fx_Signal newSignal = new Fx_Signal();
                Cursor = Cursors.Default;

                if (ToCopy is Touch_Image) {
                    Touch_Image tpCopy = new Touch_Image();
                    ToPaste = tpCopy.MakeCopy((Touch_Image)ToCopy);
                }
                if (ToCopy is Touch_SignalImage) {
                    Touch_SignalImage tpCopy = new Touch_SignalImage();
                    ToPaste = tpCopy.MakeCopy((Touch_SignalImage)ToCopy);
                    tpCopy = (Touch_SignalImage)ToPaste;
                    newSignal = namedSignal.ParseXferString((tpCopy).SignalTarget);
                    namedSignal.SetSignalUsed(newSignal, true, -1);
                }
                if (ToCopy is Touch_NavigateButton) {
                    Touch_NavigateButton tpCopy = new Touch_NavigateButton();
                    ToPaste = tpCopy.MakeCopy((Touch_NavigateButton)ToCopy);
                }
                if (ToCopy is Touch_SignalButton) {
                    Touch_SignalButton tpCopy = new Touch_SignalButton();
                    ToPaste = tpCopy.MakeCopy((Touch_SignalButton)ToCopy);
                    tpCopy = (Touch_SignalButton)ToPaste;
                    newSignal = namedSignal.ParseXferString((tpCopy).TargetSignal);
                    namedSignal.SetSignalUsed(newSignal, true, -1);
                }
                if (ToCopy is Touch_URLButton) {
                    Touch_URLButton tpCopy = new Touch_URLButton();
                    ToPaste = tpCopy.MakeCopy((Touch_URLButton)ToCopy);
                }

                if (ToCopy is Touch_ValueSet) {
                    Touch_ValueSet tpCopy = new Touch_ValueSet();
                    ToPaste = tpCopy.MakeCopy((Touch_ValueSet)ToCopy);
                    tpCopy = (Touch_ValueSet)ToPaste;
                    // Value setters carry a function ID in place of a signal string, so the used
                    // signal is built from TargetFxId with origin 1.
                    newSignal.Fx_ID = (tpCopy).TargetFxId;
                    newSignal.Signal_Origin = 1;
                    namedSignal.SetSignalUsed(newSignal, true, -1);
                }

                if (ToCopy is Touch_Label) {
                    Touch_Label tpCopy = new Touch_Label();
                    ToPaste = tpCopy.MakeCopy((Touch_Label)ToCopy);
                }
                if (ToCopy is Touch_SignalLabel) {
                    Touch_SignalLabel tpCopy = new Touch_SignalLabel();
                    ToPaste = tpCopy.MakeCopy((Touch_SignalLabel)ToCopy);
                    tpCopy = (Touch_SignalLabel)ToPaste;
                    newSignal = namedSignal.ParseXferString((tpCopy).SignalSource);
                    namedSignal.SetSignalUsed(newSignal, true, -1);
                }
                if (ToCopy is Touch_ValueLabel) {
                    Touch_ValueLabel tpCopy = new Touch_ValueLabel();
                    ToPaste = tpCopy.MakeCopy((Touch_ValueLabel)ToCopy);
                    tpCopy = (Touch_ValueLabel)ToPaste;
                    newSignal = namedSignal.ParseXferString((tpCopy).SignalSource);
                    namedSignal.SetSignalUsed(newSignal, true, -1);
                }

                // Centres the copy on the page. A 100x40 copy on a 320x240 page lands at Left 110,
                // Top 100.
                ToPaste.Top = (PagePanel.Height / 2) - (ToPaste.Height / 2);
                ToPaste.Left = (PagePanel.Width / 2) - (ToPaste.Width / 2);

                // The same steps as adding a new object: model first, then PagePanel, then the
                // start position, then selection in the overlay.
                if (ToPaste != null && CurrentPage != null) {
                    CurrentPage.ObjectsOnPage.Add(ToPaste);
                    AddObjToPagePanel(ToPaste);
                    setNextStartPos();
                    sendControlToSizer(ToPaste);
                }

            }
            setChanged();
            // After a Touch_SignalImage paste the previous panel and page indexes are set again
            // and SelectNewPanel runs, which saves and then reloads the panel from its file.
            // fromCopy is set afterwards, so the layout shift happens on the next setPageSizeTab
            // call.
            if (ToCopy is Touch_SignalImage) {
                ts_SelectPanel.SelectedIndex = OldPageBeforeCopy;
                ts_SelectPage.SelectedIndex = OldTouchBeforeCopy;
                SelectNewPanel();
                fromCopy = true;
            }

        }



        /// <summary>
        /// Only an unsaved project asks before closing. Yes saves, No discards and Cancel keeps the
        /// form open. Handlers are detached here only on Yes or No; FormClosed detaches ComReply on
        /// every close. The selected panel index is stored in every case, even when closing is
        /// cancelled.
        /// </summary>
        private void TouchSc_Editor_FormClosing(object sender, FormClosingEventArgs e) {
            if (!TouchIsSaved) {
                // The held object goes back onto the page first, so a Yes saves it at its final
                // position.
                getControlFromSizer();
                DialogResult Answer = MessageBox.Show(ts_TouchStreenEditorSave, ts_FileSaveProject, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (Answer == DialogResult.Yes) {
                    SavePanelConfig(CurrentTouchScreen);
                    TouchIsSaved = true;
                }
                if (Answer == DialogResult.Cancel) {
                    e.Cancel = true;
                } else {
                    //Remove Event linkage
                    myPanelConfig.TouchConfigChanged -= PanelSetupChanged;
                    myObjectAdder.PageObjectAdded -= AddNewPageObject;
                    myGridControl.GridSettingChanged -= GridSettingChanged;
                    myObjectConfig.ChangedObjectData -= myObjectConfig_ChangedObjectData;
                    StartForm.ComReply -= StartForm_ComReply;

                    //Set variables to default
                    CurrentTouchScreen = null;
                    // Clearing these references after the handlers are detached leaves nothing
                    // more for the closing form to act on.
                    OverLay = null;
                    CurrentPage = null;
                    ControlToEdit = null;
                }
            }
            StartForm.lastSelectedTouch = ts_SelectPanel.SelectedIndex;
        }

        /// <summary>
        /// Delete removes the object held by the overlay, like the RemoveObject button, and any
        /// exception, such as no page being selected, is ignored. Copy and paste need Ctrl alone,
        /// so Ctrl+Shift+C does not copy.
        /// </summary>
        private void touchScreenEditorKeyUP(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete && AllowCancKey) {
                try {
                    foreach (Control cr in PagePanel.Controls) {
                        if (cr is UC_ControlSizeMove) {
                            if (cr == OverLay) {
                                Control ZiseCopy = OverLay.ControlToZise;
                                if (ZiseCopy != null) {
                                    Cursor = Cursors.Default;
                                    MainConfig aConfig = MainConfig.GetConfiguration();
                                    aConfig.UnUseObjectSignals(ZiseCopy, false);
                                    myObjectConfig.Visible = false;
                                    PagePanel.Controls.Remove(cr);
                                    CurrentPage.ObjectsOnPage.Remove(ZiseCopy);
                                    setChanged();
                                    break;
                                }
                            }
                        }
                    }
                    setStatusStrip();
                } catch { }
            }
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C) {
                ObjCopy();
            }

            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V) {
                Paste();
            }
        }
    }
}
